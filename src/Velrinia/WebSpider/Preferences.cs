#region Using

using System;
using System.Net;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;

using Velrinia.Utility.Data;
#endregion
namespace Velrinia.WebSpider {
    #region Class

    /// <summary>
    /// This class is used to store the application preferences as serialized object.
    /// It is also used to get and set application preference.
    /// </summary>
    /// 
    [Serializable]
    public class Preferences:ICloneable { 

        #region Constructor
        public Preferences() {
            this.InitializePreferences();
        }

        public void InitializePreferences() {
            this.savePreference = new SavePreference();
            this.parsingPreference = new ParsingPreference();
            this.downloadPreference = new DownloadPreference();
            this.privacyPreference = new PrivacyPreference();
            // reset leaves a new store holding defaults only for Cookie, Mirroring and
            // FollowRedirects. UserAgent and Headers stay absent, so their getters return null
            // until they are set.
            this.reset();
        }
        #endregion
        #region Variable Declaration

        //実データーの保存箱
        public enum PreferenceKey:short {
            /// <summary>
            /// Each member is cast to short and used as the key in the ObjectWarehouse, so the
            /// values must stay unique and within the short range.
            /// </summary>
            Cookie = 0,
            Mirroring = 1, 
            FollowRedirects = 1000,
            UserAgent = 1001,
            Headers = 1002,
        }

        //HTML、画像、ドキュメント等のファイルの保存オプションを保存するオブジェクト
        public SavePreference savePreference;
        //HTML、画像、ドキュメント等のファイルの解析オプションを保存するオブジェクト
        public ParsingPreference parsingPreference;
        //HTML、画像、ドキュメント等のファイルのダウンロードオプションを保存するオブジェクト
        public DownloadPreference downloadPreference;
        //ファイルにクッキーを含める、含めずに保存するオプション等を保存するオブジェクト
        public PrivacyPreference privacyPreference;

        //クッキーの使用オプションを保存するオブジェクト
        [NonSerialized]
        private CookiePreference __cp;
        //ミラーリングオプションを保存するオブジェクト
        [NonSerialized]
        private MirroringPreference __mp;
        /// <summary>
        /// Cached copy of the FollowRedirects flag, filled by LoadCachedValues and written back by
        /// SaveCachedValues.
        /// </summary>
        [NonSerialized]
        private bool __it;
        //対象サイトの識別用のユーザーエージェントを保存するオブジェクト
        [NonSerialized]
        private string __ua;
        //対象サイトの識別用の追加HTTPヘッダーデータを保存するオブジェクト
        [NonSerialized]
        private string __hd;

        //設定値を保持するObjectWarehouseのインスタンスを保存するオブジェクト
        public object tag;
        #endregion
        #region Current Preference Backup Management
        /// <summary>
        /// Takes current preference storred in the application into memory.
        /// </summary>
        public void LoadCachedValues() {
            // With no store, nothing is read and the cached fields keep whatever they held before.
            if ( this.tag != null ) {
                this.__cp = this.GetCookiePreference();
                this.__mp = this.GetMirroringPreference();
                this.__it = this.GetFollowRedirects();
                this.__ua = this.GetUserAgent();
                this.__hd = this.GetHeaders();
            }//End of if
        }//End of function

        /// <summary>
        /// Apply the preference to current program.
        /// </summary>
        public void SaveCachedValues() {
            // A null cached value removes its key instead of storing null. The FollowRedirects
            // flag is a bool, so it is always stored, even when false.
            this.StoreValue(PreferenceKey.Cookie, this.__cp);
            this.StoreValue(PreferenceKey.Mirroring, this.__mp);
            this.StoreValue(PreferenceKey.FollowRedirects, this.__it);
            this.StoreValue(PreferenceKey.UserAgent, this.__ua);
            this.StoreValue(PreferenceKey.Headers, this.__hd);
        }//End of function
        #endregion
        #region Reset
        /// <summary>
        /// Clears the tag variable and resets the entries to their defaults.
        ///   PreferenceKey.Cookie, PreferenceKey.Mirroring, PreferenceKey.FollowRedirects
        /// </summary>
        private void reset() {
            // The store is dropped first so the InitializeEntry calls below build a new one, not
            // one shared with an earlier state.
            this.tag = null;
            this.InitializeEntry(PreferenceKey.Cookie);
            this.InitializeEntry(PreferenceKey.Mirroring);
            this.InitializeEntry(PreferenceKey.FollowRedirects);
        }//End of function
        #endregion
        #region Preference Object CRUD Methods
        /// <summary>
        /// Returns an object for a preference identified by the key parameter.
        /// The method returns null if the tag variable holds no storage.
        /// </summary>
        /// <param name="key">ポインターを特定するために使われるキー</param>
        /// <returns>実データーを返します</returns>
        public object FetchValue(PreferenceKey key) {
            if ( this.tag != null ) {
                // tag is a public object field, so this cast throws if anything other than an
                // ObjectWarehouse has been assigned to it.
                return ( (ObjectWarehouse)this.tag ).Get( (short)key );
            }//End of if
            return null;
        }//End of function
        /// <summary>
        /// Stores the key-value pair in the storage of the tag variable, or removes it when obj is null.
        /// </summary>
        /// <param name="key">ポインターを特定するために使われるキー</param>
        /// <param name="obj">保存するオブジェクト</param>
        public void StoreValue(PreferenceKey key, object obj) {
            ObjectWarehouse __procTag = null;
            if ( this.tag != null ) {
                __procTag = (ObjectWarehouse)this.tag;
            }else {
                // The store is created on first write, so StoreValue also works right after reset
                // or when tag was cleared from outside.
                this.tag = new ObjectWarehouse();
                __procTag = (ObjectWarehouse)this.tag;
            }//End of if
            // Passing null deletes the entry, so the matching getter later returns its fallback
            // (null, or false for FollowRedirects).
            if ( obj != null ) {
                __procTag.Put( (short)key, obj );
            }else {
                __procTag.Remove( (short)key );
            }//End of if
        }//End of function
        /// <summary>
        /// Stores the default value for the key in the storage of the tag variable.
        ///   FollowRedirects
        ///     OFF:false
        /// </summary>
        /// <param name="key">ポインターを特定するために使われるキー</param>
        public void InitializeEntry(PreferenceKey key) {
            ObjectWarehouse __procTag = null;
            if ( this.tag == null ) {
                this.tag = new ObjectWarehouse();
            }//End of if
            __procTag = (ObjectWarehouse)this.tag;
            switch ( key ) {
            case PreferenceKey.Cookie:
                __procTag.Put( (short)key, new CookiePreference() );
                break;
            case PreferenceKey.Mirroring:
                __procTag.Put( (short)key, new MirroringPreference() );
                break;
            case PreferenceKey.FollowRedirects:
                __procTag.Put( (short)key, false );
                break;
            default:
                // Only Cookie, Mirroring and FollowRedirects have defaults. Calling this with
                // UserAgent or Headers throws, and the store may already have been created by
                // then.
                throw new Exception( "Inappropriate key value." );
            }//End of switch 

        }//End of function
        #endregion
        #region Get Preference Object Methods
        /// <summary>
        /// Returns a value indicating cookie preference from stored applicatoin object.
        /// </summary>
        public CookiePreference GetCookiePreference() {
            CookiePreference __ret;
            //Getting stored value
            object __obj = FetchValue( PreferenceKey.Cookie );
            if ( __obj != null ) {
                __ret = (CookiePreference)__obj;
            }else {
                //If threre is no stored value, returns null as the preference value
                __ret = null;
            }
            return __ret;
        }//End of function

        public CookiePreference l() { return this.GetCookiePreference(); }

        public CookiePreference GetSpecialDownloadPreference() { return this.GetCookiePreference(); }

        /// <summary>
        /// Returns a value indicating mirroring preference from stored applicatoin object.
        /// </summary>
        public MirroringPreference GetMirroringPreference() {
            MirroringPreference __ret;
            //Getting stored value
            object __obj = this.FetchValue( PreferenceKey.Mirroring );
            if ( __obj != null ) {
                __ret = (MirroringPreference)__obj;
            }else {
                //If threre is no stored value, returns null as the preference value
                __ret = null;
            }
            return __ret;
        }//End of function

        public MirroringPreference G() { return this.GetMirroringPreference(); }

        /// <summary>
        /// Returns the stored flag for the FollowRedirects key.
        /// </summary>
        public bool GetFollowRedirects() {
            bool __ret;
            //Getting stored value
            object __obj = this.FetchValue( PreferenceKey.FollowRedirects );
            if ( __obj != null ) {
                // This is an unboxing cast, so it throws if something other than a bool was stored
                // under this key through StoreValue.
                __ret = (bool)__obj;
            }else {
                //If threre is no stored value, returns false as the preference value
                __ret = false;
            }
            return __ret; 
        }//End of function

        public bool E() { return this.GetFollowRedirects(); }

        /// <summary>
        /// Stores the flag for the FollowRedirects key.
        /// </summary>
        public void SetFollowRedirects(bool value) {
            // The bool is boxed and never null, so this always stores an entry and never removes
            // one.
            this.StoreValue( PreferenceKey.FollowRedirects, value);
        }//End of function

        public void A(bool value) { this.SetFollowRedirects(value); }

        /// <summary>
        /// Returns a value indicating the identification information of the program as a application type such as "Mozilla/4.0"+"(MSIE 4.0; Windows 95)"
        /// </summary>
        public string GetUserAgent() {
            string __ret;
            //Getting stored value
            object __obj = this.FetchValue( PreferenceKey.UserAgent );
            if ( __obj != null ) {
                __ret = (string)__obj;
            }else {
                //If threre is no stored value, returns null as the preference value
                __ret = null;
            }
            return __ret; 
        }//End of function

        public string u() { return this.GetUserAgent(); }

        public string GetExtraInfo() { return this.GetUserAgent(); }

        /// <summary>
        /// Stores the user agent string.
        /// </summary>
        public void SetUserAgent(string value) {
            // A null value removes the stored user agent, so GetUserAgent returns null afterwards.
            this.StoreValue( PreferenceKey.UserAgent, value);
        }//End of function

        /// <summary>
        /// Returns the additional HTTP header data stored for the target site.
        /// </summary>
        public string GetHeaders() {
            string __ret;
            //Getting stored value
            object __obj = this.FetchValue( PreferenceKey.Headers );
            if ( __obj != null ) {
                __ret = (string)__obj;
            }else {
                //If threre is no stored value, returns null as the preference value
                __ret = null;
            }
            return __ret; 
        }//End of function

        public string s() { return this.GetHeaders(); }

        /// <summary>
        /// Stores the additional HTTP header data.
        /// </summary>
        public void SetHeaders(string value) {
            // A null value removes the stored headers, so GetHeaders returns null afterwards.
            this.StoreValue( PreferenceKey.Headers, value);
        }//End of function
        #endregion
        #region Interface ICloneable Implementation

        public object Clone() {
            // The constructor already builds default sub-preferences and a default store. The
            // lines below replace them with copies from this instance.
            Preferences procPrefereces = new Preferences();
            procPrefereces.savePreference = (SavePreference)this.savePreference.Clone();
            procPrefereces.parsingPreference = (ParsingPreference)this.parsingPreference.Clone();
            procPrefereces.downloadPreference = (DownloadPreference)this.downloadPreference.Clone();
            procPrefereces.privacyPreference = (PrivacyPreference)this.privacyPreference.Clone();
            if ( this.tag != null ) {
                // The store is copied through ICloneable, so the cast throws if tag holds an
                // object that does not implement it. When tag is null, the copy keeps the default
                // store made by its constructor.
                procPrefereces.tag = ( (ICloneable)this.tag ).Clone();
            }//End of if
            //copy backup values
            procPrefereces.__cp = this.__cp;
            procPrefereces.__mp = this.__mp;
            procPrefereces.__it = this.__it;
            // Strings are immutable, so sharing these references between the two instances is
            // enough to copy them.
            procPrefereces.__ua = this.__ua;
            procPrefereces.__hd = this.__hd;
            return procPrefereces;
        }//End of function
        #endregion
    }//End of Class
    #endregion
}//End of namespace
