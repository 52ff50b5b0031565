/*
 * Holds save settings: a target directory and a temporary directory, two integer mode settings, an
 * optional tag and a counter. The counter is changed and read through three methods that lock on
 * the instance. Clone copies every field and copies the tag through ICloneable.
 */
using System;
using Utilities;
namespace Velrinia.WebSpider
{
    [
        Serializable()
    ]
    public class SavePreference : PreferenceBase, ICloneable
    {
        public string saveDirectory;
        public string tmpDirectory;
        public int saveMethod;
        public int fileNamePollutionControlMethod;
        protected int fileNamePollutionCount;
        public object tag;

        public SavePreference()
        {
            saveDirectory = SavePreference.DefaultSaveDirectory();
            tmpDirectory = saveDirectory;
            saveMethod = 0;
            fileNamePollutionControlMethod = 0;
            fileNamePollutionCount = 0;
        }

        /// <summary>
        /// Recomputed on every call by joining the app-data folder, PathConstants.Separator and
        /// StringConstants.DefaultLabel through ConcatText; the result is cast to string.
        /// </summary>
        public static string DefaultSaveDirectory()
        {
            object Result;
            Result = SettingsForm.ConcatText<object, object, object>(MainForm2.GetAppDataFolder(), PathConstants.Separator, StringConstants.DefaultLabel, 797, '̊');
            return (string)Result;
        }

        public object Clone()
        {
            SavePreference obj;
            obj = new SavePreference();
            obj.saveDirectory = saveDirectory;
            obj.tmpDirectory = tmpDirectory;
            obj.saveMethod = saveMethod;
            obj.fileNamePollutionControlMethod = fileNamePollutionControlMethod;
            obj.fileNamePollutionCount = fileNamePollutionCount;
            // A null tag stays null in the clone; a non-null tag that does not implement
            // ICloneable throws InvalidCastException.
            if (tag != null)
            {
                obj.tag = ((ICloneable)tag).Clone();
            }
            return obj;
        }

        /// <summary>
        /// The counter starts at zero here, as in the parameterless constructor.
        /// </summary>
        public SavePreference(string directory, int method, int pollutionControlMethod)
        {
            saveDirectory = directory;
            saveMethod = method;
            fileNamePollutionControlMethod = pollutionControlMethod;
            fileNamePollutionCount = 0;
        }

        public string GetSaveDirectory()
        {
            return saveDirectory;
        }

        public string v()
        {
            return GetSaveDirectory();
        }

        public int GetSaveMethod()
        {
            return saveMethod;
        }

        public void SetSaveDirectory(string directory)
        {
            saveDirectory = directory;
        }

        public void SetSaveMethod(int method)
        {
            saveMethod = method;
        }

        public int GetPollutionCount()
        {
            int count;
            // All three counter methods lock the same instance, so concurrent increments are not
            // lost: two threads incrementing from 3 leave 5. The value returned here is a snapshot
            // that may change as soon as the lock is released.
            lock (this)
            {
                count = fileNamePollutionCount;
            }
            return count;
        }

        public void IncrementPollutionCount()
        {
            lock (this)
            {
                fileNamePollutionCount++;
            }
        }

        public void ResetPollutionCount()
        {
            lock (this)
            {
                fileNamePollutionCount = 0;
            }
        }

        static SavePreference()
        {
            Bootstrap.Initialize();
        }
    }
}
