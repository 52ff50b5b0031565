/*
 * Holds the crawler's parsing and connection settings, plus two per-session counters that are not
 * serialized. The constructor runs ResetToDefaults, and OnDeserialization puts both counters back
 * to -1 because deserialization leaves them at 0. The getters turn a -1 or out-of-range counter
 * into a CacheLimits value, and Clone copies each field, cloning the reference members.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Threading;
using Velrinia.Utility.Data;
using Utilities;

namespace Velrinia.WebSpider
{
	[Serializable()]
	public class ParsingPreference : PreferenceBase, System.ICloneable, System.Runtime.Serialization.IDeserializationCallback
	{
		//defaults
		private struct Defaults
		{
			/// <summary>
			/// DisabledValue and UnsetValue are both -1 and mark a counter as not set; the getters
			/// compare against them.
			/// </summary>
			public static readonly ThreadPriority DefaultPriority = ThreadPriority.Normal;
			public static readonly int DefaultTimeoutSec = 30;
			public static readonly int DefaultRetries = 1;
			public static readonly int DefaultPauseSec = 0;
			public static readonly int DisabledValue = -1;
			public static readonly int UnsetValue = -1;
		}

		internal sealed class oS
		{
		}

		//flds
		public ThreadPriority threadPriority;
		public int connectionTimeoutSec;
		public int connectionRetries;
		public int connectionPauseSec;

		public PageInfo pageInfo;
		public LinkTagCollection linkTagCollection;
		public bool shouldParseScripts;
		public ScriptTagAttributeCollection scriptTagAttributeCollection;
		public object tag;
		[NonSerialized()] private int linksATimeGet;
		[NonSerialized()] private int linksATimeCpAll;

		public ParsingPreference() : base()
		{
			this.ResetToDefaults ();
		}

		/// <summary>
		/// scriptTagAttributeCollection is not touched, so it is null on a new instance and keeps
		/// its value across a reset.
		/// </summary>
		public void ResetToDefaults ()
		{
			//defaults
			this.threadPriority = Defaults.DefaultPriority;
			this.connectionTimeoutSec = Defaults.DefaultTimeoutSec;
			this.connectionRetries = Defaults.DefaultRetries;
			this.connectionPauseSec = Defaults.DefaultPauseSec;

			//defaults
			this.shouldParseScripts = true;

			//these classes tries to always have valid non-null values
			///////////////////////////////////////////////////////////////
			this.pageInfo = new PageInfo();
			this.linkTagCollection = new LinkTagCollection();
			this.tag = new ObjectWarehouse();

			// this has to be called in the default ctor to make it behave respectively
			// when simply a default ctor is called vs. this defaultMe being called
			this.linksATimeGet = Defaults.DisabledValue;
			this.linksATimeCpAll = Defaults.UnsetValue;
		}

		void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(object sender)
		{
			this.linksATimeGet = Defaults.DisabledValue;
			this.linksATimeCpAll = Defaults.UnsetValue;
		}



		/// <summary>
		/// Unset (-1) or above MaxCacheBytes yields MinCacheBytes; any other value is returned as
		/// stored, so after SetCurrentValue(-1) the result is MinCacheBytes.
		/// </summary>
		public int GetStoredValue()
		{
			if (this.linksATimeCpAll == Defaults.UnsetValue)
				return CacheLimits.MinCacheBytes;
			if (this.linksATimeCpAll > CacheLimits.MaxCacheBytes)
				return CacheLimits.MinCacheBytes;
			return this.linksATimeCpAll;
		}

		public int H()
		{
			return this.GetStoredValue();
		}
		
		public void SetCurrentValue(int count)
		{
			this.linksATimeCpAll = count;
		}
		
		/// <summary>
		/// Same pattern with other limits: -1 or anything above PageSize yields MaxAttempts.
		/// </summary>
		public int GetSavedValue()
		{
			if (this.linksATimeGet == Defaults.DisabledValue)
				return CacheLimits.MaxAttempts;
			if (this.linksATimeGet > CacheLimits.PageSize)
				return CacheLimits.MaxAttempts;
			return this.linksATimeGet;
		}

		public int GetRowsToDisplay()
		{
			return this.GetSavedValue();
		}

		public int Q()
		{
			return this.GetSavedValue();
		}
		
		public void SetSavedValue(int count)
		{
			this.linksATimeGet = count;
		}

		public void H(int count)
		{
			this.SetSavedValue(count);
		}



		//Object
		public object Clone()
		{
			// The copy starts with defaults, so a null tag on the source leaves the copy holding a
			// new ObjectWarehouse rather than null.
			ParsingPreference pref = new ParsingPreference();
			pref.threadPriority = this.threadPriority;
			pref.connectionTimeoutSec = this.connectionTimeoutSec;
			pref.connectionRetries = this.connectionRetries;
			pref.connectionPauseSec = this.connectionPauseSec;
			// pageInfo and linkTagCollection are cloned without a null check and must be non-null.
			pref.pageInfo = (PageInfo)this.pageInfo.Clone();
			pref.linkTagCollection = (LinkTagCollection)this.linkTagCollection.Clone();
			pref.shouldParseScripts = this.shouldParseScripts;

			if (this.scriptTagAttributeCollection != null)
				pref.scriptTagAttributeCollection = (ScriptTagAttributeCollection)this.scriptTagAttributeCollection.Clone();

			// tag must implement ICloneable, or the cast throws InvalidCastException.
			if (this.tag != null)
				pref.tag = ((ICloneable)this.tag).Clone();

			pref.linksATimeGet = this.linksATimeGet;
			pref.linksATimeCpAll = this.linksATimeCpAll;

			return pref;
		}
	}
}
