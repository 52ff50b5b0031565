/*
 * Keeps the interface's persisted settings: window placement, a most-recent-first project list
 * that AddRecentProject caps at four entries, and one object per options group. The class is
 * serializable except for savedState. SaveWindowState fills savedState from the live fields and
 * RestoreWindowState copies it back, so they must run in that order for a restore to change
 * anything. InitializeDefaults, called by the constructor and Reload, rebuilds the list, the
 * window fields and the option objects. Clone copies each field and clones the option objects
 * through their own Clone methods.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Utilities;
using System.Collections.Generic;

namespace Velrinia.Application.WebSpiderFamily.UserInterface.Model
{
    [Serializable]
    public class ApplicationContext : ICloneable, IContextProvider
    {
        // Nested Types
        internal sealed class AppConstants
        {
            public static readonly string ApplicationTitle;
            public static readonly int InitialCount;
            public AppConstants()
            {
            }

            static AppConstants()
            {
                Bootstrap.RegisterResourceResolver();
                // The title joins a decoded prefix, a middle part and a suffix looked up with the
                // AccessEntry type. The middle part is a resolved string when
                // OptionsPanel.MatchesText over AppVersion is true, and otherwise a concatenation
                // that contains AppVersion.
                ApplicationTitle = (StringDecoder.DecodeString(1133273995, 13L, 7, 5L) + (OptionsPanel.MatchesText<string, string>(MainForm2.AppVersion,
                    StringCodec.ResolveString(2, '\u0018', 1527787343), 899, 949) ? StringCodec.ResolveString(1, '\u008D', 1527787340) :
                    ErrorBase.ConcatStrings<string, string>(CollectionCloner.V(6, 18, 425940120, null), MainForm2.AppVersion, 'ϱ', 'ϐ')) +
                    ConfigHolder.TypeLookup.h(1, typeof(AccessEntry), null, 2095209179));
                // Serves both as the initial capacity of the recent-project list and as the
                // largest number of entries AddRecentProject keeps.
                InitialCount = 4;
            }
        }

        /// <summary>
        /// Mirror of the window fields and the project history using ints and a generic list; by
        /// default it describes an 800 by 600 window at the origin.
        /// </summary>
        internal sealed class SavedState
        {
            public int PositionX;
            public int PositionY;
            public int width;
            public int height;
            public int winState;
            public IList<string> History;

            public SavedState()
            {
                this.PositionX = 0;
                this.PositionY = 0;
                this.width = 800;
                this.height = 600;
                // 2 is the numeric value of FormWindowState.Maximized, which matches the default
                // set by InitializeDefaults.
                this.winState = 2;
                this.History = new List<string>();
            }

            static SavedState()
            {
                Bootstrap.RegisterResourceResolver();
            }
        }


        // Fields
        protected ArrayList recentProjectHistory;
        public Point windowPosition;
        public Size windowSize;
        public FormWindowState windowState;
        public ViewOptions viewOptions;
        public GeneralOptions generalOptions;
        public MyFavoritesOptions myFavoritesOptions;
        public ProxyServerOptions proxyServerOptions;
        public MemoryOptions memoryOptions;
        public Velrinia.WebSpider.Preferences preferences;

        /// <summary>
        /// Excluded from serialization, so after deserialization it is null and RestoreWindowState
        /// changes nothing until SaveWindowState runs again.
        /// </summary>
        [NonSerialized]
        private SavedState savedState;

        // Methods
        public ApplicationContext()
        {
            this.InitializeDefaults();
        }

        public void SaveWindowState()
        {
            // A fresh SavedState is built on every call, so history from an earlier save is
            // replaced rather than added to.
            this.savedState = new SavedState();
            this.savedState.PositionX = RoundedPanel.GetPointX(ref this.windowPosition, 0x126, 'ś');
            this.savedState.PositionY = ControlHelpers8.GetPointY(ref this.windowPosition, '÷', 0x80);
            this.savedState.width = Message2.ComputeWidth(ref this.windowSize, 0x284, 0x2a5);
            this.savedState.height = SettingsForm.GetHeight(ref this.windowSize, 0x364, '\u0326');
            this.savedState.winState = ((int) this.windowState);

            // Each entry is cast to string, so a non-string item in the list throws
            // InvalidCastException.
            IEnumerator enumerator = PreferencesPanel.ToEnumerator<ArrayList>(this.recentProjectHistory, 250, '¥');
            try
            {
                while (enumerator.MoveNext())
                {
                    string item = (string) enumerator.Current;
                    this.savedState.History.Add(item);
                }
            }
            finally
            {
                // Does what foreach would do: the enumerator is disposed when it supports
                // IDisposable, even if a cast above threw.
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        public void RestoreWindowState()
        {
            if (this.savedState == null)
            {
                return;
            }
            this.windowPosition = new Point(this.savedState.PositionX, this.savedState.PositionY);
            this.windowSize = new Size(this.savedState.width, this.savedState.height);
            this.windowState = ((FormWindowState) this.savedState.winState);
            // Recreates the list when it is null so the loop below has a target; an existing list
            // is kept, not cleared.
            if (this.recentProjectHistory == null)
            {
                this.recentProjectHistory = new ArrayList();
            }
            // The window fields are already restored at this point, so a null history only skips
            // the project list.
            if (this.savedState.History == null)
            {
                return;
            }
            using (IEnumerator<string> enumerator = this.savedState.History.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    string project = enumerator.Current;
                    FormHelpers.AddItem<object, ArrayList>(this.recentProjectHistory, project, 'ü', 203);
                }
            }
        }

        internal void InitializeDefaults()
        {
            // This sets capacity only; the list starts empty.
            this.recentProjectHistory = new ArrayList(AppConstants.InitialCount);
            this.windowPosition = new Point(0, 0);
            this.windowSize = new Size(800, 600);
            this.windowState = FormWindowState.Maximized;
            this.viewOptions = new ViewOptions();
            this.generalOptions = new GeneralOptions();
            this.myFavoritesOptions = new MyFavoritesOptions();
            this.proxyServerOptions = new ProxyServerOptions();
            this.memoryOptions = new MemoryOptions();
            this.preferences = new Velrinia.WebSpider.Preferences();
        }

        public void Reload()
        {
            this.InitializeDefaults();
        }

        /// <summary>
        /// Only the general options go through the registry; these two methods leave the other
        /// option groups untouched.
        /// </summary>
        public void LoadFromRegistry(RegistryKey key)
        {
            this.generalOptions.LoadFromRegistry(key);
        }

        public void SaveToRegistry(RegistryKey key)
        {
            this.generalOptions.SaveToRegistry(key);
        }

        public object Clone()
        {
            // The constructor runs InitializeDefaults, and the assignments below then replace the
            // default objects it built.
            ApplicationContext clone = new ApplicationContext();
            clone.recentProjectHistory = (ArrayList) CollectionCloner.rq<ArrayList>(this.recentProjectHistory, '`', '\0');
            clone.windowPosition = new Point(RoundedPanel.GetPointX(ref this.windowPosition, 453, 'Ƹ'),
                ControlHelpers8.GetPointY(ref this.windowPosition, 'Ú', 173));
            clone.windowSize = new Size(Message2.ComputeWidth(ref this.windowSize, 0x394, 0x38d),
                SettingsForm.GetHeight(ref this.windowSize, 0x9c, 'Þ'));
            clone.windowState = this.windowState;
            clone.viewOptions = (ViewOptions) this.viewOptions.Clone();
            clone.generalOptions = (GeneralOptions) this.generalOptions.Clone();
            clone.myFavoritesOptions = (MyFavoritesOptions) this.myFavoritesOptions.Clone();
            clone.proxyServerOptions = (ProxyServerOptions) this.proxyServerOptions.Clone();
            clone.memoryOptions = (MemoryOptions) this.memoryOptions.Clone();
            clone.preferences = (Velrinia.WebSpider.Preferences) this.preferences.Clone();
            return clone;
        }

        public void AddRecentProject(string project)
        {
            // With history disabled nothing is recorded, but the existing entries stay in the
            // list.
            if (!this.generalOptions.recentProjectHistoryEnabled)
            {
                return;
            }
            // A project matching the first entry, as judged by ValuesEqual, is not added again;
            // only position 0 is checked, so a match further back does not stop the insert.
            if (ReflectionHelpers.GetListCount<ArrayList>(this.recentProjectHistory, 'n', 106) > 0)
            {
                if (ConstraintBuilder.MissingPageException.ValuesEqual<object, object>(project,
                    UrlFetcher.GetItemAt<ArrayList>(this.recentProjectHistory, 0, 390, 388), 358, 342))
                {
                    return;
                }
            }
            JobClient.InsertListItem<ArrayList, object>(this.recentProjectHistory, 0, project, 276, 'œ');
            // Trims to the cap after inserting at the front. With [A, B, C, D], adding E gives
            // five entries, so excess is 1 and RemoveRange(4, 1) drops D, leaving [E, A, B, C].
            int excess = (ReflectionHelpers.GetListCount<ArrayList>(this.recentProjectHistory, '́', 773) -
                AppConstants.InitialCount);
            if (excess <= 0)
            {
                return;
            }
            this.recentProjectHistory.RemoveRange(AppConstants.InitialCount, excess);
        }

        public string GetRecentProject(int index)
        {
            // A negative or too-large index returns null instead of throwing.
            if (index < 0)
            {
                return null;
            }
            if (index < ReflectionHelpers.GetListCount<ArrayList>(this.recentProjectHistory, 'ɥ', 609))
            {
                return (string) this.recentProjectHistory[index];
            }
            return null;
        }

        public int GetRecentProjectCount()
        {
            return ReflectionHelpers.GetListCount<ArrayList>(this.recentProjectHistory, 'ͨ', 876);
        }

        public void ClearRecentProjects()
        {
            LinkEditDialog.ClearList<ArrayList>(this.recentProjectHistory, 350, 290);
        }

        public ProxyOptionsBase GetProxyServerOptions()
        {
            return this.proxyServerOptions;
        }

        /// <summary>
        /// This method and hR both return the same proxy options object held in the field, not a
        /// copy.
        /// </summary>
        public ProxyOptionsBase GetNetworkParameters()
        {
            return this.GetProxyServerOptions();
        }

        public ProxyOptionsBase hR()
        {
            return this.GetProxyServerOptions();
        }

        static ApplicationContext()
        {
            Bootstrap.RegisterResourceResolver();
        }
    }
}
