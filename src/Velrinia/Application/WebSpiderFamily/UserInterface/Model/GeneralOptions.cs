namespace Velrinia.Application.WebSpiderFamily.UserInterface.Model
{
    #region Using directives.
    #region GeneralOptions references.
    using System;
    using Microsoft.Win32;
    using Utilities;
    #endregion GeneralOptions references.
    #endregion Using directives.

    #region GeneralOptions implementation.
    /// <summary>
    ///   Contains general application options.
    /// </summary>
    [Serializable]
    public class GeneralOptions : ICloneable
    {
        #region General options declarations.
        #region General options assignments.
        /// <summary>
        ///   Gets or sets whether to automatically run the open project.
        /// </summary>
        public bool autoRunOpenedProject = false;

        /// <summary>
        ///   Gets or sets whether to automatically exit the program after the
        ///   current open project job is finished.
        /// </summary>
        public bool autoExitProgramOnCompletion = false;

        /// <summary>
        ///   Gets and sets wether to automatically shut the user's computer down
        ///   when the current open project job is finished.
        /// </summary>
        public bool autoShutdownSystemOnCompletion = false;

        /// <summary>
        ///   Gets and sets wether we automatically save the current project every given amount of time in minutes.
        /// </summary>
        public bool autoSaveProject = true;

        /// <summary>
        ///   Gets and sets the number of minutes interval between each succeeding auto saving of the
        ///   current project settings; is applicable only when <see cref="autoSaveProject"/> is set to true.
        /// </summary>
        public uint autoSaveProjectMinutes = GeneralOptionDefaults.DefaultAutoSaveMinutes;

        /// <summary>
        ///   Gets or sets whether to keep a list of projects recently created or opened before.
        /// </summary>
        public bool recentProjectHistoryEnabled = true;
        #endregion General options assignments.
        #endregion General options declarations.
        #region Storage extras.
        #region AutoActionOptionOnProjectOpened.
        /// <summary>
        ///   Gets or sets the option for automatically doing something after the project has been opened.
        /// </summary>
        [NonSerialized]
        public GeneralOptions.OpenedAction autoActionOptionOnProjectOpened;
        #endregion AutoActionOptionOnProjectOpened.

        #region AutoSaveOnProjectCompletion.
        /// <summary>
        /// Marked NonSerialized, like the fields below, so it is kept only through SaveToRegistry
        /// and LoadFromRegistry.
        /// </summary>
        [NonSerialized]
        public bool autoSaveOnProjectCompletion = true;
        #endregion AutoSaveOnProjectCompletion.

        #region AutoShutdownActionOptionOnProjectCompletion.
        /// <summary>
        ///   Gets or sets the action to take after the project is finished processing.
        /// </summary>
        [NonSerialized]
        public GeneralOptions.CompletionAction autoShutdownActionOptionOnProjectCompletion;
        #endregion AutoShutdownActionOptionOnProjectCompletion.

        #region AutoForceProcessToExitOnShutdownComputer.
        /// <summary>
        ///   Gets or sets wether to force the current processes to exit.
        /// </summary>
        [NonSerialized]
        public bool autoForceProcessToExitOnShutdownComputer = false;
        #endregion AutoForceProcessToExitOnShutdownComputer.

        #region AutoNotificationSettings.
        /// <summary>
        ///   Gets or sets the notification settings.
        /// </summary>
        [NonSerialized]
        public GeneralOptions.NotificationSettings autoNotificationSettings = new GeneralOptions.NotificationSettings();
        #endregion AutoNotificationSettings.
        #endregion Storage extras.

        /// <summary>
        ///   Gets the clone of this object as a new object.
        /// </summary>
        public object Clone()
        {
            // Each field is copied by hand, so a newly added field must be added here too or
            // clones will keep its default.
            var clone = new GeneralOptions();
            clone.autoRunOpenedProject = this.autoRunOpenedProject;
            clone.autoExitProgramOnCompletion = this.autoExitProgramOnCompletion;
            clone.autoShutdownSystemOnCompletion = this.autoShutdownSystemOnCompletion;
            clone.autoSaveProject = this.autoSaveProject;
            clone.autoSaveProjectMinutes = this.autoSaveProjectMinutes;
            clone.recentProjectHistoryEnabled = this.recentProjectHistoryEnabled;
            //
            clone.autoActionOptionOnProjectOpened = this.autoActionOptionOnProjectOpened;
            clone.autoSaveOnProjectCompletion = this.autoSaveOnProjectCompletion;
            clone.autoShutdownActionOptionOnProjectCompletion = this.autoShutdownActionOptionOnProjectCompletion;
            clone.autoForceProcessToExitOnShutdownComputer = this.autoForceProcessToExitOnShutdownComputer;

            // The notification settings are cloned deeply so that edits to the copy leave the
            // source unchanged; a null value here throws.
            clone.autoNotificationSettings = this.autoNotificationSettings.Clone() as GeneralOptions.NotificationSettings;
            //
            return clone;
        }

        #region Conversions.
        /// <summary>
        ///   Resolves the opened project action that matches the given name.
        /// </summary>
        public static GeneralOptions.OpenedAction ParseOpenedAction(string text)
        {
            // The first matching name wins, so an input that matches more than one entry resolves
            // to the lowest index.
            for (int index = 0; index < GeneralOptionDefaults.OpenedActionNames.Length; index++)
            {
                if (OptionsPanel.MatchesText<string, string>(text, GeneralOptionDefaults.OpenedActionNames[index], 85, 99))
                {
                    // The array index doubles as the enum value, so OpenedActionNames must stay in
                    // the same order as OpenedAction; reordering either one maps a name to the
                    // wrong action.
                    return (GeneralOptions.OpenedAction)(byte)index;
                }
            }

            // Text that matches no name is an error rather than a fallback to DoNothing.
            throw new Exception(ExtensionHelpers.k(387214481, 29, 7) + text);
        }

        /// <summary>
        ///   Gets the numeric code of the given opened project action.
        /// </summary>
        internal static short GetOpenedActionCode(GeneralOptions.OpenedAction action)
        {
            // These codes are a separate numbering from the enum values, for example ReopenLast is
            // 2 as an enum but 5 here, so neither may be substituted for the other.
            switch (action)
            {
                case GeneralOptions.OpenedAction.DoNothing:
                    return 0;

                case GeneralOptions.OpenedAction.Prompt:
                    return 4;

                case GeneralOptions.OpenedAction.ReopenLast:
                    return 5;

                case GeneralOptions.OpenedAction.OpenDefault:
                    return 7;

                case GeneralOptions.OpenedAction.Skip:
                    return 8;

                // Any byte that is not a declared member, such as one cast from stored data, ends
                // up here and throws.
                default:
                    throw new Exception(ControlHelpers2.ResourceDecoder.DecodeString(6, 1336369592, 9L) + action);
            }
        }

        /// <summary>
        ///   Gets the display name of the given completion action.
        /// </summary>
        public static string GetCompletionActionName(GeneralOptions.CompletionAction action)
        {
            // Each member maps to its own name here, while the CompletionActionNames array holds
            // five entries for six members, so that array cannot be indexed by this enum.
            switch (action)
            {
                case GeneralOptions.CompletionAction.DoNothing:
                    return ControlHelpers2.ResourceDecoder.DecodeString(8, 1336371262, 14L);

                case GeneralOptions.CompletionAction.Prompt:
                    return ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 2, 11L, 296619736);

                case GeneralOptions.CompletionAction.Suspend:
                    return ControlHelpers2.ResourceDecoder.DecodeString(4, 1336371263, 1L);

                case GeneralOptions.CompletionAction.Shutdown:
                    return ConstraintBuilder.DecodeHelpers.DecodeEntry(6, 15, 5L, 296619719);

                case GeneralOptions.CompletionAction.Hibernate:
                    return ControlHelpers2.ResourceDecoder.DecodeString(4, 1336371211, 0L);

                case GeneralOptions.CompletionAction.Logoff:
                    return ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 14, 12L, 296619712);

                default:
                    throw new Exception(ExecAction.DecryptString(1, null, 531695510, 0) + action);
            }
        }
        #endregion Conversions.

        #region Registry storage.
        /// <summary>
        ///   Writes the options that are not serialized to the given registry key.
        /// </summary>
        public void SaveToRegistry(RegistryKey key)
        {
            try
            {
                // Each value is written in turn, so an exception on any call silently drops the
                // writes after it while keeping those already made.
                key.SetValue(StringDecoder3.DecodeString(1, 1820855556, null), (int)autoActionOptionOnProjectOpened);
                key.SetValue(ExecAction.DecryptString(4, null, 531695615, 0), autoSaveOnProjectCompletion ? 1 : 0);
                key.SetValue(StringDecoder3.DecodeString(6, 1820855572, null), (int)autoShutdownActionOptionOnProjectCompletion);
                key.SetValue(ExecAction.DecryptString(12, null, 531695572, 5), autoForceProcessToExitOnShutdownComputer ? 1 : 0);

                // The field is public and may have been set to null, so a fresh default instance
                // is made first; this replaces the null on the object itself, not only for this
                // write.
                if (autoNotificationSettings == null)
                {
                    autoNotificationSettings = new GeneralOptions.NotificationSettings();
                }

                // Flags are stored as 1 or 0 integers, matching the int casts used when loading.
                key.SetValue(StringDecoder.DecodeString(1133279541, 9L, 4, 15L), autoNotificationSettings.Enabled ? 1 : 0);
                key.SetValue(ExecAction.DecryptString(0, null, 531695560, 7), autoNotificationSettings.Options.UseProxy ? 1 : 0);
                key.SetValue(StringDecoder3.DecodeString(0, 1820855664, null), autoNotificationSettings.Options.Limit);
                UiHelpers.SetRegistryValue(key, ExecAction.DecryptString(2, null, 531695520, 1), autoNotificationSettings.Options.UserName);
                // The certificate data and signature are stored as encoded bytes and decoded back
                // to strings on load.
                UiHelpers.SetRegistryValue(key, StringDecoder.DecodeString(1133279544, 6L, 3, 2L), TextCodec.EncodeToBytes(autoNotificationSettings.Options.CertificateData));
                UiHelpers.SetRegistryValue(key, ControlHelpers2.ResourceDecoder.DecodeString(8, 1336369577, 1L), TextCodec.EncodeToBytes(autoNotificationSettings.Options.Signature));

                string password = autoNotificationSettings.Options.Password;
                // A null password is written as null unchanged; only a present password is
                // encrypted, with Rijndael.
                if (password != null)
                {
                    SymmetricCrypto crypto = new SymmetricCrypto(SymmetricCrypto.SymmetricCryptographyProviderEnum.Rijndael);
                    // The same key must be used in LoadFromRegistry, or the stored password cannot
                    // be read back.
                    password = crypto.Encrypt(password, ControlHelpers2.ResourceDecoder.DecodeString(2, 1336369588, 13L));
                }

                UiHelpers.SetRegistryValue(key, ConfigHolder.TypeLookup.h(3, typeof(JobClient), null, 2095202367), password);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///   Reads the options that are not serialized from the given registry key.
        /// </summary>
        public void LoadFromRegistry(RegistryKey key)
        {
            try
            {
                // The stored value is read back as an int and narrowed to the byte-backed enum; a
                // value of another registry type makes the cast throw, and the empty catch then
                // leaves this field and every later one with whatever they held before the call.
                autoActionOptionOnProjectOpened = (GeneralOptions.OpenedAction)(byte)(int)key.GetValue(StringDecoder3.DecodeString(8, 1820855565, null), 0);
                // A missing value defaults to 1, matching the field's initial true.
                autoSaveOnProjectCompletion = (int)key.GetValue(ExecAction.DecryptString(8, null, 531695613, 2), 1) != 0;
                autoShutdownActionOptionOnProjectCompletion = (GeneralOptions.CompletionAction)(byte)(int)key.GetValue(StringDecoder3.DecodeString(7, 1820855573, null), 0);
                autoForceProcessToExitOnShutdownComputer = (int)key.GetValue(ExecAction.DecryptString(12, null, 531695572, 5), 0) != 0;

                if (autoNotificationSettings == null)
                {
                    autoNotificationSettings = new GeneralOptions.NotificationSettings();
                }

                autoNotificationSettings.Enabled = UiHelpers.IntToBool((int)key.GetValue(StringDecoder.DecodeString(1133279542, 11L, 7, 15L), 0));
                autoNotificationSettings.Options.UseProxy = UiHelpers.IntToBool((int)key.GetValue(ExecAction.DecryptString(13, null, 531695566, 1), 0));
                // A missing value falls back to DefaultLimit, 25, the same value a new instance
                // starts with.
                autoNotificationSettings.Options.Limit = (int)key.GetValue(StringDecoder3.DecodeString(5, 1820855669, null), GeneralOptions.NotificationSettings.NotificationOptions.DefaultLimit);
                autoNotificationSettings.Options.UserName = (string)key.GetValue(ExecAction.DecryptString(7, null, 531695522, 3), null);
                // A missing value passes null to DecodeToString.
                autoNotificationSettings.Options.CertificateData = TextCodec.DecodeToString((byte[])key.GetValue(StringDecoder.DecodeString(1133279550, 15L, 5, 3L), null));
                autoNotificationSettings.Options.Signature = TextCodec.DecodeToString((byte[])key.GetValue(ControlHelpers2.ResourceDecoder.DecodeString(6, 1336369575, 1L), null));
                autoNotificationSettings.Options.Password = (string)key.GetValue(ConfigHolder.TypeLookup.h(8, typeof(ChoiceDialog), null, 2095202356), null);

                // Only a stored value is decrypted; a missing password stays null.
                if (autoNotificationSettings.Options.Password != null)
                {
                    SymmetricCrypto crypto = new SymmetricCrypto(SymmetricCrypto.SymmetricCryptographyProviderEnum.Rijndael);
                    autoNotificationSettings.Options.Password = crypto.Decrypt(autoNotificationSettings.Options.Password, ControlHelpers2.ResourceDecoder.DecodeString(7, 1336369585, 5L));
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion Registry storage.

        #region General options of the program.
        #region Structure constants declarations.
        #region Structure constants implementations.
        /// <summary>
        ///   Contains the default values and display names of the general options.
        /// </summary>
        internal sealed class GeneralOptionDefaults
        {
            #region Specialized implementation.
            #region Static fields.
            /// <summary>
            ///   The default number of minutes between automatic project saves.
            /// </summary>
            public static readonly uint DefaultAutoSaveMinutes = 20u;

            /// <summary>
            ///   A string array that indexes each row according to <see cref="GeneralOptions.OpenedAction"/>.
            /// </summary>
            internal static readonly string[] OpenedActionNames = new string[]
            {
                StringCodec.ResolveString(2, '\u00C8', 1527784747),
                ConfigHolder.TypeLookup.h(7, typeof(tj), null, 2095202353),
                ControlHelpers2.ResourceDecoder.DecodeString(7, 1336369493, 13L),
                StringDecoder.DecodeString(1133279564, 11L, 4, 5L),
                ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(31, 1361771715, 3, 4)
            };

            /// <summary>
            ///   A string array of the completion action names.
            /// </summary>
            internal static readonly string[] CompletionActionNames = new string[]
            {
                ExecAction.DecryptString(14, null, 531695734, 5),
                ConstraintBuilder.DecodeHelpers.DecodeEntry(0, 13, 6L, 296619720),
                ExecAction.DecryptString(12, null, 531695741, 8),
                ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(9, 1361769653, 6, 2),
                ExecAction.DecryptString(13, null, 531695719, 0)
            };
            #endregion Static fields.
            #endregion Specialized implementation.
        }
        #endregion Structure constants implementations.

        #region Structure constants enumerations.
        /// <summary>
        ///   An action to take when a project has been opened.
        /// </summary>
        public enum OpenedAction : byte
        {
            /// <summary>
            /// The numeric values are persisted to the registry and used as indexes into
            /// OpenedActionNames, so existing members must keep their numbers.
            /// </summary>
            DoNothing = 0,
            Prompt = 1,
            ReopenLast = 2,
            OpenDefault = 3,
            Skip = 4
        }

        /// <summary>
        ///   An action to take after the project is completed.
        /// </summary>
        public enum CompletionAction : byte
        {
            /// <summary>
            /// The numeric values are persisted to the registry, so existing members must keep
            /// their numbers.
            /// </summary>
            DoNothing = 0,
            Prompt = 1,
            Suspend = 2,
            Shutdown = 3,
            Hibernate = 4,
            Logoff = 5
        }
        #endregion Structure constants enumerations.
        #endregion Structure constants declarations.

        #region AutoNotification Settings class.
        /// <summary>
        ///   Holds the notification settings.
        /// </summary>
        public class NotificationSettings : ICloneable
        {
            /// <summary>
            ///   Value that indicates wether notification is enabled.
            /// </summary>
            public bool Enabled;

            public bool playSoundAfterDownloadingComplete { get { return Enabled; } set { Enabled = value; } }

            /// <summary>
            ///   Clones itself as another object and returns it.
            /// </summary>
            public object Clone()
            {
                var clone = new GeneralOptions.NotificationSettings();
                clone.Enabled = this.Enabled;
                // A null Options makes this line throw.
                clone.Options = this.Options.Clone() as GeneralOptions.NotificationSettings.NotificationOptions;
                //
                return clone;
            }

            /// <summary>
            ///   Holds the notification options of this object.
            /// </summary>
            public NotificationOptions Options = new NotificationOptions();

            #region Notification options class.
            /// <summary>
            ///   The notification options container that is embedded inside this
            ///   structure.
            /// </summary>
            public class NotificationOptions : ICloneable
            {
                /// <summary>
                ///   The default value of <see cref="Limit"/>.
                /// </summary>
                public const int DefaultLimit = 25;

                public bool UseProxy;

                public string UserName;

                public string CertificateData;

                public string Password;

                public string Signature;

                /// <summary>
                ///   Clones itself as another object and returns it.
                /// </summary>
                public object Clone()
                {
                    // A new field added to this class must also be copied here.
                    var clone = new GeneralOptions.NotificationSettings.NotificationOptions();
                    //
                    clone.UseProxy = this.UseProxy;
                    clone.Signature = this.Signature;
                    clone.Limit = this.Limit;
                    clone.Password = this.Password;
                    clone.UserName = this.UserName;
                    clone.CertificateData = this.CertificateData;
                    //
                    return clone;
                }

                /// <summary>
                /// The limit starts at DefaultLimit, so a new instance and a registry key with no
                /// stored value agree.
                /// </summary>
                public int Limit = DefaultLimit;

                public bool V { get { return UseProxy; } set { UseProxy = value; } }

                public string R { get { return UserName; } set { UserName = value; } }

                public int P { get { return Limit; } set { Limit = value; } }

                public string C { get { return CertificateData; } set { CertificateData = value; } }

                public string k { get { return Password; } set { Password = value; } }

                public string L { get { return Signature; } set { Signature = value; } }
            }
            #endregion Notification options class.
        }
        #endregion AutoNotification Settings class.
        #endregion General options of the program.
    }

    #endregion GeneralOptions implementation.
}
