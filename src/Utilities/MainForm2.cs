/*
 * Checks the licence state of the main form and starts follow-up work once it is known. Encrypted
 * key and value strings live as byte values under a current-user registry subkey.
 * LoadRegistryValues, SaveRegistryValues and ResetRegistryKey share the static LocalMachineKey
 * handle, so the subkey must be opened before either value is read or written. SaveState strips
 * the dashes from the stored key and checks its hash suffix. It then verifies a signed record and
 * a blocked-hash list, and on success clears the trial flag isBusy, which StartWorkerThread later
 * reads. VerifySavedFile separately compares a stored, encrypted number with the executable's byte
 * length.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
namespace Utilities
{
	internal sealed partial class MainForm2 : Form, ProjectHost2, HostBase, ISynchronizeInvoke, IDesignerContext, IWin32Window, IAppHost
	{
		/// <summary>
		/// Root hive for the subkey that ResetRegistryKey creates; LocalMachineKey, despite its
		/// name, is opened under this key.
		/// </summary>
		internal static readonly RegistryKey CurrentUserKey = Registry.CurrentUser;
		/// <summary>
		/// Shared handle used by the load, save and reset paths; it is null until ResetRegistryKey
		/// or InitializeRegistry assigns it, and reading through a null handle throws inside
		/// LoadRegistryValues' catch, leaving the caller's key null.
		/// </summary>
		internal static RegistryKey LocalMachineKey;
		internal static readonly string AppFolderName = typeof(MainForm2).Assembly.GetName().Name;
		internal static readonly string AppVersion = typeof(MainForm2).Assembly.GetName().Version.ToString(3);
		/// <summary>
		/// Also serves as the password when VerifySavedFile decrypts the stored executable length.
		/// </summary>
		internal static readonly string ConfigFileName = AppFolderName;
		internal static readonly string CombinedKey = AppFolderName;
		internal static readonly string CacheFolder = "Path";
		internal static string RegistryEntryName;
		internal static string EmptyPlaceholder;
		internal static string DefaultTypeName;
		internal static string CopyrightText;
		internal static string HeaderText;
		internal static string FooterText;
		internal static string ConfigFile;
		internal static string Caption;
		internal static string CacheKey;
		internal static string BackupKey;
		internal static string AboutText;
		internal static string CultureTag;
		// The trial lasts ViewMode / CheckIntervalStep days. Past MaxDepth / ParsingDivisor parsed
		// pages or PortNumber / DefaultStyle downloaded files a trial project is stopped.
		private const int ViewMode = 30;
		private const int CheckIntervalStep = 1;
		private const int MaxDepth = 1000;
		private const int ParsingDivisor = 2;
		private const int PortNumber = 200;
		private const int DefaultStyle = 2;
		private const int Capacity = 1;
		private const int BufferSize = 100;
		private const int ViewIndex = 2;
		private const bool IsDebugMode = false;
		internal static int InstanceCounter;
		private static ThreadExceptionEventHandler ThreadExceptionHandler;
		private static FavoriteOptionMap ActiveSession;
		private readonly ConnectionManager.FormState Components = new ConnectionManager.FormState();
		private readonly object SyncRoot = new object();
		/// <summary>
		/// The trial flag: only a licence that verifies in SaveState clears it.
		/// </summary>
		private bool isBusy = true;
		private bool Finished;
		private bool exiting;
		private int ConsentState;
		private int SelectedIndex;
		private Velrinia.WebSpider.ProjectContext projectContext;
		private Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext AppState;
		private ArgumentParser Crawler;
		private ReflectionHelpers.ContentLoader SpiderSettings;
		private ReflectionHelpers.ConfigModel Configuration;
		private ReflectionHelpers.JobCallback FilterRules;
		private ReflectionHelpers.ImageCatalog HistoryStore;
		/// <summary>
		/// BindToType throws for every type it is asked to resolve, and the SerializationException
		/// lands in VerifySavedFile's outer catch.
		/// </summary>
		private sealed class NoTypeBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				throw new SerializationException();
			}
		}
		internal sealed class PageLoadTracker
		{
		}
		internal sealed class NavigationHandler
		{
		}
		/// <summary>
		/// Returns true only when the executable-path check passes, the app-data file exists, and
		/// its decrypted content equals the executable's length; any exception falls back to mere
		/// existence of that file.
		/// </summary>
		private bool VerifySavedFile()
		{
			bool result;
			try
			{
				if (!StringCompareHelper.AreEqual<string, string>(StringTrimmer.Trim<string>(PropertyStore.GetExecutablePath('ı', 359), 344, 'İ'), ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 1, 1L, 296618128), 516, 'ɰ'))
					return false;
				string path = GetAppDataPath();
				if (!TimeoutOptions.FileExists<string>(path, 519, 'ɯ'))
					return false;
				var formatter = new BinaryFormatter();
				formatter.Binder = new NoTypeBinder();
				IntPtr handle = IntPtr.Zero;
				object stream = Equality.ControlFinder.OpenFile(ref path, ref handle, FileAccess.Read, FileMode.Open);
				var text = (string)ReflectionHelpers.Deserialize<Stream, BinaryFormatter>(formatter, stream as FileStream, 661, '˕');
				// The stream is processed before its handle is closed; closing the handle first
				// would leave ProcessStream working on a released file.
				ConstraintBuilder.ProcessStream<Stream>((FileStream)stream, 730, 696);
				Equality.ControlFinder.CloseHandle(ref handle);
				var crypto = new SymmetricCrypto(SymmetricCrypto.SymmetricCryptographyProviderEnum.Rijndael);
				// For example, an executable of 1048576 bytes matches only a stored text that
				// decrypts to "1048576"; a non-numeric decryption makes long.Parse throw and sends
				// control to the fallback.
				result = new FileInfo(PropertyStore.GetExecutablePath('Ƣ', 500)).Length == long.Parse(crypto.Decrypt(text, ConfigFileName));
			}
			catch
			{
				try
				{
					// Fallback when reading or decrypting fails: the result then depends only on
					// the file being present, and a second failure yields false.
					result = File.Exists(GetAppDataPath());
				}
				catch
				{
					result = false;
				}
			}
			return result;
		}
		/// <summary>
		/// Handed to PageLoader as a callback: it clears the stored registry values, calls
		/// Terminate, and then starts the executable as a new process.
		/// </summary>
		private void OpenHelp(MachineProfile profile)
		{
			ResetRegistryKey();
			ShutdownHelper.Terminate(913, 976);
			Process.Start(PropertyStore.GetExecutablePath('ʙ', 719));
		}
		/// <summary>
		/// Background job that builds a MachineProfile from the stored key and value, the product
		/// version and the system uptime, then loads it through PageLoader; every exception is
		/// swallowed so the thread ends quietly.
		/// </summary>
		private void RunSetupThread()
		{
			try
			{
				string key = null;
				string value = null;
				LoadRegistryValues(ref key, ref value);
				SessionContext context = SessionContext.Default;
				var loader = new PageLoader(context, new MachineProfile(context, ConfigFileName, AppVersion, ProjectSettingsForm.GetProductVersion<Control>(this, '¦', 170), null, key, MachineProfile.GetSystemUptime(), null, value, null), null, new MethodHandler(OpenHelp), null, new MethodHandler(EnsureRegistryKey));
				loader.Load(true);
			}
			catch
			{
			}
		}
		/// <summary>
		/// The setup thread is considered only after SaveState has cleared isBusy, and then only
		/// when the random draw returns 8; it is marked background so it does not keep the process
		/// alive at exit.
		/// </summary>
		private void StartWorkerThread()
		{
			if (!isBusy)
			{
				var random = new Random();
				if (LoginForm2.NextInRange<Random>(random, 1, 9, 'ʰ', 701) == 8)
				{
					Thread worker = new Thread(new ThreadStart(RunSetupThread));
					IdentityWrapper.SetBackground<Thread>(worker, true, 121, 97);
					worker.Start();
				}
			}
			// Runs on every call, whatever the licence state, replacing any earlier session map.
			ActiveSession = new FavoriteOptionMap();
		}
		/// <summary>
		/// Always returns 0; registry setup errors are ignored so InitProcessWatcher still runs.
		/// </summary>
		private int FlushSettings()
		{
			int result = 0;
			try
			{
				if (LocalMachineKey == null)
					InitializeRegistry();
			}
			catch (Exception)
			{
			}
			InitProcessWatcher();
			return result;
		}
		/// <summary>
		/// Command 2 validates the given ticks and any other command computes a delay; an
		/// AbortException clears the title and status label before ConfirmReset, and the finally
		/// block creates HistoryStore on every path, so the method always returns 0.
		/// </summary>
		private int ProcessCommand(int command, long ticks)
		{
			int result = 0;
			try
			{
				if (command == 2)
					ValidateStoredTicks(ticks);
				else
					ComputeDelay();
			}
			catch (AbortException)
			{
				UpdateTitle(null);
				SetStatusLabel(null);
				ConfirmReset();
			}
			catch (Exception)
			{
			}
			finally
			{
				InitRegistryWatcher();
			}
			return result;
		}
		private bool IsCallbackUnset()
		{
			return FilterRules == null;
		}
		private void InitWorkerCallback()
		{
			this.FilterRules = new ReflectionHelpers.JobCallback(ProcessJob);
		}
		private void InitProcessWatcher()
		{
			this.Configuration = new ReflectionHelpers.ConfigModel(AddJobNode);
		}
		private void InitRegistryWatcher()
		{
			this.HistoryStore = new ReflectionHelpers.ImageCatalog(RenameJob);
		}
		/// <summary>
		/// Paired with InitWatcherA in SaveState so the ContentLoader delegate is built once and
		/// reused.
		/// </summary>
		private bool IsWatcherAUnset()
		{
			return SpiderSettings == null;
		}
		private void InitWatcherA()
		{
			SpiderSettings = new ReflectionHelpers.ContentLoader(AddJobsToTree);
		}
		/// <summary>
		/// The sequence is copied out before the signature check, so the caller sees it even when
		/// verification fails. For the corporate channel the licensee joins the source and owner
		/// around decoded separators. A hash built from the key and value is then compared with
		/// each blocked entry, and RecordBase.IsReady is set only after a signature that verifies.
		/// </summary>
		private bool TryValidateLicense(string key, string value, ref string licensee, ref long sequence)
		{
			SignedRecord record = SignedRecord.ParseRecord(key, MachineProfile.GetSystemUptime(), value);
			var verifier = new RsaSignedRecord(record);
			sequence = record.Sequence;
			if (!verifier.Verify())
				return false;
			if (record.Channel != RecordChannel.Corporate)
				licensee = record.Source;
			else
				licensee = NodeWrapper.JoinStrings<string, string, string, string>(record.Source, ExtensionHelpers.Decode(387216533, 10, 4), record.Owner, CollectionCloner.Lookup(2, 31, 425939921, null), 107, 51);
			bool valid = true;
			// Twenty-three blocked hash strings, decoded at call time.
			string[] blocked = new string[]
			{
				StringDecoder3.DecodeString(3, 1820860271, null),
				StringCodec.ResolveString(1, '`', 1527786107),
				StringDecoder3.DecodeString(1, 1820860238, null),
				StringCodec.ResolveString(1, 'W', 1527786006),
				StringDecoder3.DecodeString(2, 1820860072, null),
				StringCodec.ResolveString(1, 'Â', 1527786033),
				StringDecoder3.DecodeString(2, 1820860039, null),
				StringCodec.ResolveString(4, '\u0081', 1527786217),
				StringDecoder3.DecodeString(7, 1820860135, null),
				StringCodec.ResolveString(1, '\u001F', 1527786127),
				StringDecoder3.DecodeString(7, 1820860100, null),
				StringCodec.ResolveString(5, 'l', 1527786158),
				StringDecoder3.DecodeString(4, 1820859962, null),
				StringCodec.ResolveString(3, 'p', 1527785799),
				StringDecoder3.DecodeString(3, 1820859930, null),
				StringCodec.ResolveString(4, 'K', 1527785829),
				StringDecoder3.DecodeString(0, 1820860020, null),
				StringCodec.ResolveString(4, 'P', 1527785734),
				StringDecoder3.DecodeString(7, 1820859984, null),
				StringCodec.ResolveString(6, '@', 1527785785),
				StringDecoder3.DecodeString(7, 1820856757, null),
				StringCodec.ResolveString(6, 's', 1527785950),
				StringDecoder3.DecodeString(4, 1820856809, null),
			};
			string hash = HashHelper.ComputeFileHash(HashHelper.HashAlgorithmKind.Default, HashHelper.HashFormat.Hex, StringConcatenator.Concat<string, string, string>(key, CollectionCloner.Lookup(0, 29, 425940126, value), StringCodec.ResolveString(5, 'ß', 1527787336), 373, 381));
			foreach (string entry in blocked)
			{
				if (OptionsPanel.MatchesText<string, string>(hash, entry, 995, 981))
				{
					// valid starts true, so a match flips it to false and the break stops a second
					// flip from turning it back.
					valid = !valid;
					break;
				}
			}
			RecordBase.IsReady = true;
			return valid;
		}
		/// <summary>
		/// The value is encrypted with the first 11 characters of the plain key, then the key with
		/// the last 13 characters of the encrypted value; DecryptValues depends on this exact
		/// order. A value ciphertext shorter than 13 characters makes the Substring throw.
		/// </summary>
		private static void EncryptValues(ref string key, ref string value)
		{
			var crypto = new SymmetricCrypto(SymmetricCrypto.SymmetricCryptographyProviderEnum.Rijndael);
			value = crypto.Encrypt(value, ParsingCoordinator.ExtractSubstring<string>(key, 0, 11, 126, 14));
			key = crypto.Encrypt(key, value.Substring(JobClient.ParseLength<string>(value, 766, '˄') - 13));
		}
		/// <summary>
		/// Reverses EncryptValues: the key is decrypted first, using the tail of the
		/// still-encrypted value, then the value with the first 11 characters of the recovered key;
		/// a recovered key shorter than 11 characters throws.
		/// </summary>
		private static void DecryptValues(ref string key, ref string value)
		{
			var crypto = new SymmetricCrypto(SymmetricCrypto.SymmetricCryptographyProviderEnum.Rijndael);
			key = crypto.Decrypt(key, SessionSettings.SliceText<string>(value, JobClient.ParseLength<string>(value, 584, 'ɲ') - 13, 644, 651));
			value = crypto.Decrypt(value, key.Substring(0, 11));
		}
		/// <summary>
		/// Result codes are 0 when no key is stored, 1 for a key that fails checks, and 2 for a
		/// valid one; the ref outputs are filled only by TryValidateLicense.
		/// </summary>
		private int SaveState(ref string licensee, ref long sequence)
		{
			int result = 0;
			try
			{
				string key = null;
				string value = null;
				LoadRegistryValues(ref key, ref value);
				if (IsWatcherAUnset())
					InitWatcherA();
				// With no stored key the subkey is recreated empty and the form Tag is cleared.
				if (key == null)
				{
					ResetRegistryKey();
					Equality.TypeHolderB.SetTag<Control, object>(this, null, 339, 343);
				}
				else if (VerifyHash(StringCodec.ResolveString(5, '\0', 1527787336), key) && TryValidateLicense(key, value, ref licensee, ref sequence))
				{
					// On success the last toolbar button and the last small image are removed, so
					// an empty collection would throw into the general catch.
					ControlHelpers2.GetToolBarButtons<ToolBar>(Components.Connector, 882, 870).RemoveAt(ControlHelpers2.GetToolBarButtons<ToolBar>(Components.Connector, 720, 708).Count - 1);
					IdentityWrapper.GetImages<ImageList>(Components.SmallImages, 391, 456).RemoveAt(IdentityWrapper.GetImages<ImageList>(Components.SmallImages, 338, 285).Count - 1);
					if (PropertyStore.GetControlTag<Control>(this, 427, 447) != null)
						Equality.TypeHolderB.SetTag<Control, object>(this, (int)PropertyStore.GetControlTag<Control>(this, 780, 792) * -1, 410, 414);
					result += 2;
					// Clearing the trial flag is what lets StartWorkerThread consider the setup
					// thread.
					this.isBusy = false;
				}
				else
				{
					result++;
					ResetRegistryKey();
					Equality.TypeHolderB.SetTag<Control, object>(this, null, 339, 343);
				}
			}
			catch (StringDecoder.HelperException)
			{
				string tag = BuildVersionTag();
				// Yes calls OnAccept and No calls OnDecline; any other answer calls neither, and
				// the stored values are reset either way.
				DialogResult answer = MessageDialog.ShowPromptDialog(SampleTypeC.GetOwnerWindow(105, 42), ExpressionHelpers.GetSystemIcon('\u000E', 103), tag, StringDecoder2.DecodeAlternateString(tag), null, StringDecoder3.DecodeString(3, 1820856779, null), StringCodec.ResolveString(2, ']', 1527785975), false, StringCodec.ResolveString(6, '\u009B', 1527785856));
				if (answer == DialogResult.Yes)
					ShutdownHelper.OnAccept();
				else if (answer == DialogResult.No)
					ShutdownHelper.OnDecline();
				ResetRegistryKey();
				this.Tag = null;
			}
			catch (Exception)
			{
				ResetRegistryKey();
				this.Tag = null;
			}
			// Multiplying by -1 and then dividing by -1 leaves the code unchanged, for example 2
			// becomes -2 and then 2 again.
			result *= -1;
			StaticHolder.FlagHolder.initialized = true;
			result /= -1;
			return result;
		}
		/// <summary>
		/// Closes any open handle, recreates the subkey named by BuildTitle, and deletes both
		/// stored values; passing false means a missing value raises no error. All failures are
		/// swallowed, so the handle may be left closed or unassigned.
		/// </summary>
		internal static void ResetRegistryKey()
		{
			try
			{
				if (LocalMachineKey != null)
					HoverToolBar.CloseKey<RegistryKey>(LocalMachineKey, 510, 438);
				LocalMachineKey = CultureScope.CreateSubKey<string, RegistryKey>(CurrentUserKey, BuildTitle(), '˟', 724);
				StringDecoder.HelperException.DeleteValue<RegistryKey, string>(LocalMachineKey, CollectionCloner.Lookup(6, 7, 425940124, null), false, 453, 403);
				LocalMachineKey.DeleteValue(CollectionCloner.Lookup(8, 6, 425940127, null), false);
			}
			catch
			{
			}
		}
		/// <summary>
		/// The key bytes are decoded with the ConfigEntry encoding and normalised, while the value
		/// bytes are read as UTF-8 and trimmed. A failure leaves each ref holding whatever was
		/// assigned before the throw; because DecryptValues sets key first, key can already hold
		/// plain text when the value decryption fails.
		/// </summary>
		internal static void LoadRegistryValues(ref string key, ref string value)
		{
			try
			{
				byte[] keyBytes = (byte[])MessageDialog.GetRegistryValue<RegistryKey, string>(LocalMachineKey, CollectionCloner.Lookup(8, 29, 425940127, null), 'ċ', 371);
				byte[] valueBytes = (byte[])MessageDialog.GetRegistryValue<RegistryKey, string>(LocalMachineKey, CollectionCloner.Lookup(7, 19, 425940125, null), '\'', 95);
				key = NetworkUtilities.NormalizePathText<string>(Equality.GetString<Encoding>(ConfigEntry.GetEncoding('Ȧ', 634), keyBytes, 924, 945), 179, 'á');
				value = Encoding.UTF8.GetString(valueBytes).Trim();
				DecryptValues(ref key, ref value);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Mirror of LoadRegistryValues: it reopens the subkey, encrypts both strings, and writes
		/// the key with the ConfigEntry encoding and the value as UTF-8; errors are discarded.
		/// </summary>
		internal static void SaveRegistryValues(string key, string value)
		{
			try
			{
				if (LocalMachineKey != null)
					HoverToolBar.CloseKey<RegistryKey>(LocalMachineKey, 185, 241);
				InitializeRegistry();
				EncryptValues(ref key, ref value);
				ConstraintBuilder.DecodeHelpers.SetRegistryValue<RegistryKey, object, string>(LocalMachineKey, CollectionCloner.Lookup(1, 29, 425940118, null), DateInputControl.GetEncodedBytes<string, Encoding>(ConfigEntry.GetEncoding('ŉ', 277), key, '˅', 678), 994, 931);
				LocalMachineKey.SetValue(CollectionCloner.Lookup(0, 3, 425940122, null), Encoding.UTF8.GetBytes(value));
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Passed to PageLoader as a callback. When the root is not the local-machine hive, it
		/// stores manufacturer and hostname as the key and value pair; otherwise it runs the
		/// executable with both as arguments.
		/// </summary>
		internal static void EnsureRegistryKey(MachineProfile profile)
		{
			if (CurrentUserKey != Registry.LocalMachine)
			{
				SaveRegistryValues(profile.Manufacturer, profile.Hostname);
				return;
			}
			int exitCode = 0;
			// The executable path is split at its last separator, so dir<sep>tool.exe gives
			// directory dir and fileName tool.exe.
			string directory = ParsingCoordinator.ExtractSubstring<string>(PropertyStore.GetExecutablePath('ʐ', 710), 0, RegistryHelper.IndexOfLastChar<string>(PropertyStore.GetExecutablePath('ě', 333), PathConstants.Separator, 612, 597), 38, 86);
			string fileName = SessionSettings.SliceText<string>(PropertyStore.GetExecutablePath('̃', 853), RegistryHelper.IndexOfLastChar<string>(PropertyStore.GetExecutablePath('\u001F', 73), PathConstants.Separator, 269, 316) + 1, 841, 838);
			Equality.RunProcess(directory, fileName, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(14, 1361768550, 6, 0) + profile.Manufacturer + ExtensionHelpers.Decode(387219340, 12, 4) + profile.Hostname, true, out exitCode);
		}
		/// <summary>
		/// After the dashes are removed, the first nine characters are hashed with the seed using
		/// SHA-1 and encoded as Base32. Eleven characters from index 9 of that text are reversed
		/// and must equal the rest of the key. For example, "ABCDE-FGHI-JKLMNOPQRST" becomes prefix
		/// "ABCDEFGHI" and tail "JKLMNOPQRST".
		/// </summary>
		private bool VerifyHash(string seed, string key)
		{
			byte offset = 0;
			var builder = new StringBuilder();
			string source = key;
			for (int index = 0; index < JobClient.ParseLength<string>(source, 11, '1'); index++)
			{
				char current = RoundedPanel.GetCharAt<string>(source, index, 967, 939);
				if (current != '-')
					ExtensionHelpers.Append<StringBuilder>(builder, current, 183, 130);
			}
			key = TextCodec.ConvertToString<object>(builder, 801, '̋');
			offset += 2;
			string prefix = ParsingCoordinator.ExtractSubstring<string>(key, 0, 9, 976, 928);
			string expected = TextCodec.ReverseString(ParsingCoordinator.ExtractSubstring<string>(Base32Encoder.EncodeBase32(PreferencePanel.ComputeHash<HashAlgorithm>(new SHA1CryptoServiceProvider(), TextCodec.EncodeToBytes(ErrorBase.ConcatStrings<string, string>(seed, prefix, 'ǲ', 'Ǔ')), 'Ŷ', 'Œ')), 9, 11, 52, 68));
			offset += 5;
			// offset reaches 0+2+5+2 = 9, the prefix length, and is both the depth passed to
			// RandomizeBytes and the start of the compared tail.
			offset += 2;
			// With depth 9, RandomizeBytes always returns true, so the Tag is rewritten before the
			// comparison whether or not the key matches.
			if (!RandomizeBytes(offset))
				return false;
			return key.Substring(offset).Equals(expected);
		}
		private bool RandomizeBytes(byte depth)
		{
			if (depth == 3)
			{
				RandomizeBytes(depth--);
			}
			else if (depth == 9)
			{
				var random = new Random();
				// Sets the form Tag to a random integer bounded by the window location's X and its
				// Y plus one.
				Equality.TypeHolderB.SetTag<Control, object>(this, LoginForm2.NextInRange<Random>(random, RoundedPanel.GetPointX(ref Components.WindowLocation, 10, 'w'), ControlHelpers8.GetPointY(ref Components.WindowLocation, 'ʦ', 721) + 1, 'ϐ', 989), 803, 807);
			}
			else
			{
				depth--;
				RandomizeBytes(depth++);
			}
			return true;
		}
	}
}
