/*
 * Tracks a start date and stops the program once a fixed number of days have passed or the clock
 * reads earlier than that date. The date is written once as a Rijndael-encrypted string,
 * serialized with BinaryFormatter, to a file under the local application data folder, and read
 * back through a binder that refuses every type. ConfirmClose compares completed parsing or
 * download job counts with a threshold, shows a Yes/No message built by BuildStatusMessage, offers
 * to save the project and shuts down. Other methods write the executable path and a name/value
 * setting under the program's registry key, verify a DSA signature, and exit at random while the
 * last-run date is recent.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Velrinia.WebSpider;

namespace Utilities
{
    internal sealed partial class MainForm2
    {
        /// <summary>
        /// Joins 13 parts with ConfigHolder.ConcatAll; parsingLimit picks the texts and the
        /// threshold shown, which is the same quotient that ConfirmClose compares against the job
        /// count, so the two must change together.
        /// </summary>
        private string BuildStatusMessage(bool parsingLimit)
        {
            var parts = new object[13];

            parts[0] = ExecAction.DecryptString(0, null, 531693739, 7);
            parts[1] = BuildVersionTag();
            parts[2] = ExecAction.DecryptString(2, null, 531693710, 3);
            parts[3] = parsingLimit
                ? ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 13, 5L, 296618126)
                : ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 6, 15L, 296618142);
            parts[4] = ControlHelpers2.ResourceDecoder.DecodeString(0, 1336372716, 2L);
            parts[5] = parsingLimit ? MaxDepth / ParsingDivisor : PortNumber / DefaultStyle;
            parts[6] = parsingLimit
                ? ExecAction.DecryptString(12, null, 531694441, 3)
                : ExecAction.DecryptString(10, null, 531694435, 0);
            parts[7] = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(26, 1361768558, 7, 0);
            parts[8] = ConfigFile;
            parts[9] = ExtensionHelpers.DecodeString(387217419, 31, 3);
            parts[10] = HeaderText;
            parts[11] = ExtensionHelpers.DecodeString(387217423, 26, 7);
            parts[12] = FooterText;

            return ConfigHolder.ConcatAll(parts, 659, 726);
        }
        /// <summary>
        /// The two file-download modes clear Components.IsBusy and every other mode sets it; with
        /// no mode stored, the flag keeps its old value. ConfirmClose uses this flag to decide
        /// whether parsing or download jobs are counted.
        /// </summary>
        void ApplyProjectMode()
        {
            object mode = projectContext.GetAdditionalProperty(ProjectContext.ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE);

            if (mode == null)
            {
                return;
            }

            switch ((ProjectContext.PROJECT_MODE_ENUM)mode)
            {
                case ProjectContext.PROJECT_MODE_ENUM.CRAWL_WEBSITE_FOR_FILES:
                case ProjectContext.PROJECT_MODE_ENUM.DOWNLOAD_FILES_AT_KNOWN_ADDRESSES:
                    Components.IsBusy = false; break;
                default:
                    Components.IsBusy = true; break;
            }
        }
        /// <summary>
        /// Returns false when isBusy is false or the counted jobs do not exceed their threshold,
        /// and true once the message has been shown, whatever the answer. The test is strictly
        /// greater: with a threshold of 50, the 51st completed job triggers the message and the
        /// 50th does not.
        /// </summary>
        public bool ConfirmClose()
        {
            if (!isBusy)
            {
                return false;
            }

            string message = null;

            // True picks the parsing caption; only the download branch clears it, so the caption
            // matches the message chosen below.
            bool flag = true;

            if (Components.IsBusy)
            {
                if (projectContext.completedParsingJobs.GetCount() > MaxDepth / ParsingDivisor)
                {
                    message = BuildStatusMessage(true);
                }
            }
            else if (projectContext.completedDownloadJobs.GetCount() > PortNumber / DefaultStyle)
            {
                message = BuildStatusMessage(false);
                flag = false;
            }

            if (message == null)
            {
                return false;
            }

            // Runs before any dialog, so the project state changes even when the user answers No.
            ProjectStateMachine.SetStateReady(this);

            // The middle part is chosen by flag, and the caption ends with the program's folder
            // name.
            string caption = NodeWrapper.JoinStrings<string, string, string, string>(
                ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 2, 3L, 296618163),
                flag ? StringDecoder3.DecodeString(4, 1820856621, null) : StringDecoder3.DecodeString(3, 1820856789, null),
                StringCodec.ResolveString(1, '\u0092', 1527785887),
                AppFolderName,
                992, 952);

            // Any answer but Yes returns true without saving or shutting down.
            if (DialogResult.Yes != StringDecoder3.ShowMessage<string, string, IWin32Window>(this, message, caption, MessageBoxButtons.YesNo, 'ɺ', 543))
            {
                return true;
            }

            // Saving is offered only after the user confirmed, and happens before the order page
            // and the registration dialog open.
            if (DialogResult.Yes == GetProjectState().GetOptionsView().ShowSavePrompt(true))
            {
                MainForm.SaveProject(projectContext, Components.Router, this);
            }

            // Shutdown is called before Run; ValidateStoredTicks uses the same order.
            ShutdownHelper.Shutdown();
            ShutdownHelper.Run();

            return true;
        }
        /// <summary>
        /// RegisterStartup runs first. SaveTimestamp writes only when the data file is missing, so
        /// later calls keep the first start date.
        /// </summary>
        private static void InitializeRegistry()
        {
            RegisterStartup();
            SaveTimestamp();
        }
        /// <summary>
        /// Despite its name, this writes the executable path under the CacheFolder value of the
        /// program's key. A missing key leaves nothing to do, and every exception is swallowed.
        /// </summary>
        public static void DeleteStartupEntry()
        {
            RegistryKey registryKey = null;

            try
            {
                registryKey = DownloadManager.OpenRegistryKey<string, RegistryKey>(CurrentUserKey, BuildTitle(), true, 640, 744) as RegistryKey;

                if (registryKey != null)
                {
                    ConstraintBuilder.DecodeHelpers.SetRegistryValue<RegistryKey, object, string>(registryKey, CacheFolder, PropertyStore.GetExecutablePath('Ą', 338), 767, 702);
                    registryKey.Close();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Passes the part of the executable path that PathHelper.SubstringAfterColon returns on to
        /// RegistryHelper.TrySetStoredValue.
        /// </summary>
        public static void OpenSupportPage()
        {
            RegistryHelper.TrySetStoredValue(PathHelper.SubstringAfterColon(PropertyStore.GetExecutablePath('˜', 650)));
        }
        /// <summary>
        /// The program's key below CurrentUserKey: its own name inside the key that RegisterStartup,
        /// ReadInstallPath and SaveSetting open.
        /// </summary>
        internal static string BuildTitle()
        {
            // The backslash makes this path one level below the parent key that RegisterStartup
            // opens by the same first part.
            return ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 14, 12L, 296618149) + @"\" + BuildBaseTitle();
        }
        /// <summary>
        /// The program's name as a registry key and value name.
        /// </summary>
        internal static string BuildBaseTitle()
        {
            return AppFolderName;
        }
        /// <summary>
        /// Returns early when the target root is LocalMachine and the process lacks elevated
        /// rights. Otherwise it removes the old value named after the program from the parent key,
        /// then creates or opens the program's own subkey and stores the executable path there.
        /// </summary>
        private static void RegisterStartup()
        {
            if (CurrentUserKey == Microsoft.Win32.Registry.LocalMachine && !Equality.HasElevatedRights())
            {
                return;
            }

            RegistryKey registryKey = DownloadManager.OpenRegistryKey<string, RegistryKey>(
                CurrentUserKey, ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 14, 12L, 296618149), true, 251, 147) as RegistryKey;

            try
            {
                // A null key or a value that does not exist throws here; the catch ignores it so
                // registration goes on.
                PropertyStore.DeleteRegistryValue<string, RegistryKey>(registryKey, BuildBaseTitle(), 378, 294);
            }
            catch
            {
            }

            // The key is absent until CreateSubKey below has made the program's key inside it.
            if (registryKey != null)
            {
                HoverToolBar.CloseRegistryKey<RegistryKey>(registryKey, 58, 114);
            }

            // CreateSubKey also opens an existing key. The writable key stays open in
            // LocalMachineKey and is not closed here.
            LocalMachineKey = CurrentUserKey.CreateSubKey(BuildTitle());

            LocalMachineKey.SetValue(CacheFolder, System.Windows.Forms.Application.ExecutablePath);
        }
        /// <summary>
        /// Uses 512-bit DSA with a public key loaded from XML, the data as ASCII bytes and the
        /// signature as hex text. Any exception, such as malformed hex or key XML, gives false.
        /// </summary>
        public bool VerifySignature(string data, string signature)
        {
            ICspAsymmetricAlgorithm dsa = null;
            try
            {
                dsa = new DSACryptoServiceProvider(512);
                XmlHelpers.LoadKeyFromXml<string, AsymmetricAlgorithm>((DSACryptoServiceProvider)dsa, ExtensionHelpers.DecodeString(387216548, 26, 8), '˂', 674);
                // ASCIIEncoding turns every non-ASCII character into '?', so data that differs
                // only in such characters yields the same bytes.
                Encoding encoding = new ASCIIEncoding();
                // Each verification also draws a new InstanceCounter.
                SeedRandom();
                return TextResources.VerifyData<DSACryptoServiceProvider>(
                    (DSACryptoServiceProvider)dsa,
                    DateInputControl.GetEncodedBytes<string, Encoding>(encoding, data, 'y', 26),
                    HexConverter.HexToBytes(signature),
                    805, 832);
            }
            catch
            {
            }
            return (false);
        }
        /// <summary>
        /// Creates a new time-seeded Random on every call and stores the value NextInRange returns
        /// for the range Capacity to BufferSize in InstanceCounter.
        /// </summary>
        public static void SeedRandom()
        {
            var random = new Random();
            InstanceCounter = LoginForm2.NextInRange<Random>(random, Capacity, BufferSize, 'Ȗ', 539);
        }
        /// <summary>
        /// g becomes 2.2, so the result is always 2.2 / 11 = 0.2. Any failure in ValidateLicense,
        /// including a missing or unreadable timestamp file, reaches the caller as an
        /// AbortException with a message.
        /// </summary>
        private double ComputeDelay()
        {
            var g = -2.2d;

            g = g * -1;

            try
            {
                try
                {
                    ValidateLicense();
                }
                catch
                {
                    throw new AbortException(StringCodec.ResolveString(4, 'c', 1527787337));
                }
            }
            finally
            {
                // Set in finally, so Finished is true whether validation passes or throws.
                Finished = true;
            }

            return g / 11;
        }
        /// <summary>
        /// Throws a bare AbortException when the date check reports expiry and returns normally
        /// otherwise.
        /// </summary>
        private void ValidateLicense()
        {
            if (ValidateTrialDate(LoadTimestamp()))
            {
                throw new AbortException();
            }
        }
        /// <summary>
        /// The end date is the start plus ViewMode / CheckIntervalStep days. The result is true
        /// when that end lies before the reference date from ColumnSettings.ParseDate, or when the
        /// start lies after it. For example, start on day 1 with 30 days gives an end on day 31, so
        /// a reference date on day 32 returns true.
        /// </summary>
        private bool ValidateTrialDate(DateTime start)
        {
            SeedRandom();

            DateTime end = ReflectionHelpers.AddDaysToDate(ref start, ViewMode / CheckIntervalStep, 292, 292);

            if (end.CompareTo(ColumnSettings.ParseDate(117, '\u000B')) < 0
                || start.CompareTo(ColumnSettings.ParseDate(465, 'Ư')) > 0)
            {
                // Replaces the content of the same data file that LoadTimestamp reads; write
                // errors are swallowed.
                WriteLogFile();
                return (true);
            }

            return (false);
        }
        /// <summary>
        /// Yes calls ShutdownHelper.Run. ConsentState becomes 188 whichever button is pressed.
        /// </summary>
        private void ConfirmReset()
        {
            if (DialogResult.Yes == StringDecoder3.ShowMessage<string, string, IWin32Window>(
                    SampleTypeC.GetOwnerWindow(149, 214),
                    CacheKey,
                    ErrorBase.ConcatStrings<string, string>(BuildVersionTag(), ControlHelpers2.ResourceDecoder.DecodeString(0, 1336372726, 12L), 'ȑ', 'Ȱ'),
                    MessageBoxButtons.YesNo,
                    'î', 139))
            {
                ShutdownHelper.Run();
            }

            ConsentState = 188;
        }
        /// <summary>
        /// Zero ticks means nothing is stored and returns at once; a negative value makes the
        /// DateTime constructor throw ArgumentOutOfRangeException.
        /// </summary>
        private void ValidateStoredTicks(long ticks)
        {
            if (ticks == 0)
            {
                return;
            }

            var stored = new DateTime(ticks);

            // A stored date before the reference date gets its own dialog. Yes there shuts down,
            // runs and sets ConsentState, and the method ends either way.
            if (stored.CompareTo(ColumnSettings.ParseDate(668, 'ˢ')) < 0)
            {
                string versionTag = BuildVersionTag();

                if (DialogResult.Yes == MessageDialog.ShowMessageDialog(
                        SampleTypeC.GetOwnerWindow(689, 754),
                        ExpressionHelpers.GetSystemIcon('˞', 695),
                        ErrorBase.ConcatStrings<string, string>(versionTag, ConfigHolder.TypeLookup.GetConstant(7, typeof(Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext.AppConstants), null, 2095205925), 'ƍ', 'Ƭ'),
                        StringDecoder2.DecodeString(versionTag),
                        null,
                        StringCodec.ResolveString(3, 'ú', 1527785974),
                        StringCodec.ResolveString(2, '\u0010', 1527785860)))
                {
                    ShutdownHelper.Shutdown();
                    ShutdownHelper.Run();
                    ConsentState = 188;
                }

                return;
            }

            string title = BuildVersionTag();

            TimeSpan elapsed = PatternMatcher.GetElapsed(ref stored, ColumnSettings.ParseDate(759, 'ʉ'), 647, 693);

            // For example, a stored date 10 days before the reference date gives 10, which passes
            // the test below and opens the dialog showing that count. Seven days or fewer return
            // silently.
            int days = ColumnSettings.GetDays(ref elapsed, 'ņ', 'ĺ');

            if (days < 8)
            {
                return;
            }

            if (DialogResult.Yes == MessageDialog.ShowMessageDialog(
                    SampleTypeC.GetOwnerWindow(515, 576),
                    ExpressionHelpers.GetSystemIcon('ƈ', 481),
                    title + StringCodec.ResolveString(6, '\u0099', 1527785903),
                    StringDecoder2.DecodeStringWithOffset(title, days),
                    null,
                    StringCodec.ResolveString(4, '¶', 1527785969),
                    StringCodec.ResolveString(8, 'ó', 1527785870)))
            {
                // Unlike the first dialog, Yes here only calls Shutdown, without Run or
                // ConsentState.
                ShutdownHelper.Shutdown();
            }
        }
        /// <summary>
        /// Opens the parent key for writing, creates or opens the program's subkey, writes the name
        /// under RegistryEntryName and the value under EmptyPlaceholder, and closes the child
        /// before the parent. Nothing is caught, so a failure leaves keys open and DefaultTypeName
        /// unchanged.
        /// </summary>
        public void SaveSetting(string name, string value)
        {
            var rootKey = DownloadManager.OpenRegistryKey<string, RegistryKey>(
                CurrentUserKey, ConstraintBuilder.DecodeHelpers.DecodeEntry(5, 14, 2L, 296618148), true, 569, 593) as RegistryKey;

            var settingsKey = CultureScope.CreateRegistrySubKey<string, RegistryKey>(rootKey, BuildBaseTitle(), 'é', 226) as RegistryKey;

            ConstraintBuilder.DecodeHelpers.SetRegistryValue<RegistryKey, object, string>(settingsKey, RegistryEntryName, name, 453, 388);

            settingsKey.SetValue(EmptyPlaceholder, value);

            settingsKey.Close();

            rootKey.Close();

            // The name is cached only after both keys are closed.
            DefaultTypeName = name;
        }
        /// <summary>
        /// LoadTimestamp, SaveTimestamp and WriteLogFile all use this path, so they share one file.
        /// </summary>
        private static string GetDataFilePath()
        {
            var path = PageResults.FilteredEnumerator.ConcatOrReplace<string, string, string>(
                OptionsPanel2.GetSpecialFolderPath(System.Environment.SpecialFolder.LocalApplicationData, '¿', 251),
                ExtensionHelpers.DecodeString(387217052, 30, 3),
                CombinedKey,
                671, 764);

            return (path as string);
        }
        /// <summary>
        /// The file that holds the executable's length, encrypted, for VerifySavedFile.
        /// </summary>
        private static string GetAppDataPath()
        {
            return GetAppDataFolder() + PathConstants.Separator + ConfigFileName;
        }
        private static DateTime LoadTimestamp()
        {
            return (DeserializeTimestamp(GetDataFilePath()));
        }
        private static void SaveTimestamp()
        {
            SerializeTimestamp(GetDataFilePath());
        }
        /// <summary>
        /// Opens with append set to false, so earlier content is overwritten. All errors are
        /// ignored.
        /// </summary>
        private static void WriteLogFile()
        {
            try
            {
                var writer = new StreamWriter(GetDataFilePath(), false);

                Equality.MemberKeys.WriteText<TextWriter, string>(writer, CollectionCloner.DecodeString(2, 0, 425940114, null), 545, 628);

                TextResources.CloseWriter<TextWriter>(writer, 'R', 10);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Opens the file through Equality.NativeFile, reads one string, releases the stream and
        /// handle, decrypts the string and parses it as a date. A missing, overwritten or
        /// undecryptable file throws to the caller.
        /// </summary>
        private static DateTime DeserializeTimestamp(string path)
        {
            var formatter = new BinaryFormatter();
            // Any object that needs a type lookup makes the binder throw, so only data without
            // one, such as the single string SerializeTimestamp writes, deserializes.
            formatter.Binder = new TimestampBinder();

            IntPtr handle = IntPtr.Zero;

            Stream stream = Equality.NativeFile.Open(ref path, ref handle, FileAccess.Read, FileMode.Open);

            var encrypted = (string)ReflectionHelpers.ReadObject<Stream, BinaryFormatter>(formatter, stream as FileStream, 683, '˫');

            ConstraintBuilder.ProcessStream<Stream>(stream as FileStream, 100, 6);
            Equality.NativeFile.Release(ref handle);

            var crypto = new SymmetricCrypto(SymmetricCrypto.SymmetricCryptographyProviderEnum.Rijndael);

            // Parsed with the current culture, as ToString in SerializeTimestamp writes it, so
            // both must run under the same culture settings.
            return (DateTime.Parse(
                crypto.Decrypt(encrypted, ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 15, 0L, 296618148))
                ));
        }
        private static void SerializeTimestamp(string path)
        {
            // An existing file is kept, which preserves the first recorded date;
            // FileMode.CreateNew below would throw IOException for it anyway.
            if (TimeoutOptions.FileExists<string>(path, 555, 'Ƀ'))
            {
                return;
            }

            Equality.NativeFile.Prepare(path);

            var formatter = new BinaryFormatter();

            IntPtr handle = IntPtr.Zero;

            var stream = Equality.NativeFile.Open(ref path, ref handle, FileAccess.Write, FileMode.CreateNew);

            var crypto = new SymmetricCrypto(SymmetricCrypto.SymmetricCryptographyProviderEnum.Rijndael);

            // The date from ColumnSettings.ParseDate is written as text, encrypted, then
            // serialized as one string.
            DateTime now = ColumnSettings.ParseDate(501, 'Ƌ');

            var encrypted = (string)crypto.Encrypt(now.ToString(), ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 5, 4L, 296618152));

            OptionsPanel.WriteObject<object, Stream, BinaryFormatter>(formatter, (FileStream)stream, encrypted, '͑', '͛');

            ((FileStream)stream).Close();

            Equality.NativeFile.Release(ref handle);
        }
        /// <summary>
        /// Returns IsDebugMode.
        /// </summary>
        public bool CanRun()
        {
            if (IsDebugMode)
            {
                return (true);
            }

            return (false);
        }
        /// <summary>
        /// Returns when the last-run date plus 33 days is on or before the reference date; an
        /// unreadable date records a failure file and returns. Otherwise, when NextInRange gives 1,
        /// it reports 27 times (count 1 through 27) and exits the application and process.
        /// </summary>
        public void ExitOnRandomCheck()
        {
            DateTime lastRun;

            try
            {
                lastRun = ReadLastRun();

                if (ReflectionHelpers.AddDaysToDate(ref lastRun, 33d, 307, 307).CompareTo(ColumnSettings.ParseDate(535, 'ɩ')) <= 0)
                {
                    return;
                }
            }
            catch
            {
                // RecordFailure writes through SerializeTimestamp, which leaves an existing file
                // untouched.
                RecordFailure();
                return;
            }

            var random = new Random();

            if (LoginForm2.NextInRange<Random>(random, 1, 3, 'ǖ', 475) != 1)
            {
                return;
            }

            for (int count = 1; count < 28; count++)
            {
                RelationLink.Report<string>(StringCodec.ResolveString(7, '*', 1527785905), 250, 192);
            }

            System.Windows.Forms.Application.Exit();
            Equality.MemberKeys.Terminate(true);
        }
        public void RecordFailure()
        {
            var path = PageResults.FilteredEnumerator.ConcatOrReplace<string, string, string>(
                OptionsPanel2.GetSpecialFolderPath(System.Environment.SpecialFolder.LocalApplicationData, '˶', 690),
                ExtensionHelpers.DecodeString(387217052, 2, 3),
                Components.StatusText,
                32, 67);

            SerializeTimestamp(path as string);
        }
        public DateTime ReadLastRun()
        {
            var path = PageResults.FilteredEnumerator.ConcatOrReplace<string, string, string>(
                OptionsPanel2.GetSpecialFolderPath(System.Environment.SpecialFolder.LocalApplicationData, 'Ϣ', 934),
                ExtensionHelpers.DecodeString(387217048, 27, 7),
                Components.StatusText,
                117, 22);

            // Throws when the file is missing or unreadable; ExitOnRandomCheck catches this.
            return (DeserializeTimestamp(path as string));
        }
        public string GetProjectName()
        {
            return BuildVersionTag();
        }
        /// <summary>
        /// Product name and version, the caption of the program's messages.
        /// </summary>
        public static string BuildVersionTag()
        {
            return AppFolderName + " " + AppVersion;
        }
        /// <summary>
        /// Compares two dotted version texts part by part; a text that is no version throws.
        /// </summary>
        public static int CompareVersions(string first, string second)
        {
            // Parts compare as numbers: "1.10" is greater than "1.9", and "1.0" is less than
            // "1.0.0" because a missing part counts lower.
            return new Version(first).CompareTo(new Version(second));
        }
        public string GetVersion()
        {
            return ConfigFileName;
        }
        public string GetDisplayName()
        {
            return AppVersion;
        }
        public string GetTitleText()
        {
            return ProjectSettingsForm.GetProductVersion<System.Windows.Forms.Control>(this, 'ǀ', 460);
        }
        public string GetDescription()
        {
            return BackupKey;
        }

        /// <summary>
        /// Rejects every type name so DeserializeTimestamp can create no object from the file's
        /// data.
        /// </summary>
        private sealed class TimestampBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                throw new SerializationException("Unexpected type in timestamp data.");
            }
        }
    }
}
