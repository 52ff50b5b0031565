/*
 * Writes objects to files that start with a colon-delimited header (user, company, file name, a
 * computed value and a marker letter) and reads them back, checking that header. SerializeToFile
 * builds the header with JoinWithSeparator and writes the header and then the data, either through
 * BinaryFormatter or through generic write methods fetched by reflection. LoadObject first tries
 * the reflective header reader and falls back to BinaryFormatter from offset zero. The field
 * readers split the header so LoadObject can check the user and company, let a PageHandler reject
 * the file, and prompt when the fifth field differs from the marker. After a BinaryFormatter-path
 * load, ArchiveFile copies the file once the stream is closed.
 */
namespace Utilities
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Runtime.Serialization.Formatters.Binary;

    public partial class ConstraintBuilder
    {
        /// <summary>
        /// Every header field is split on this character, so a user, company or file name that
        /// contains ':' shifts the index of every later field.
        /// </summary>
        public const char Delimiter = ':';
        /// <summary>
        /// JoinWithSeparator writes this as the fifth header field, and LoadObject compares
        /// FifthField against it to decide whether to prompt.
        /// </summary>
        public const char DefaultMarker = 'A';
        public const char AltMarkerLetter = 'A';

        /// <summary>
        /// Runs once, before the first use of any static member of the class.
        /// </summary>
        static ConstraintBuilder()
        {
            Bootstrap.Q();
        }

        /// <summary>
        /// The five parts land at indexes 0 to 4, which FirstField, SecondField, ThirdField and
        /// FifthField read back. For example, ("ann", "acme", "p.dat") gives "ann:acme:p.dat:"
        /// followed by the TextCodec value, then ":A". String.Concat turns a null part into an
        /// empty field.
        /// </summary>
        public static string JoinWithSeparator(string p_authenticatedUser, string p_companyName, string p_fileName)
        {
            object[] parts = {
                p_authenticatedUser, Delimiter,
                p_companyName, Delimiter,
                p_fileName, Delimiter,
                TextCodec.ConvertToString<object>(JobClient.GetRuntimeVersion(490, 424), 143, '\u00A5'), Delimiter,
                DefaultMarker
            };
            return (((String.Concat(parts))));
        }

        /// <summary>
        /// Returns everything before the first delimiter, or the whole string if there is none. A
        /// null argument fails inside SplitFields when Split is called on it.
        /// </summary>
        public static string FirstField(string p_msg)
        {
            char[] separators = { Delimiter };
            string t__Rslt__ = (SplitFields<string>(p_msg, separators, '\u00D8', '\u00A4')[0]);
            return (((t__Rslt__)));
        }

        /// <summary>
        /// Unlike ThirdField and FifthField, this has no length check, so a header without a
        /// delimiter throws IndexOutOfRangeException.
        /// </summary>
        public static string SecondField(string b)
        {
            char[] separators = { Delimiter };
            return (((SplitFields<string>(b, separators, '\u0185', '\u01F9')[1])));
        }

        /// <summary>
        /// With fewer than three fields, for example "a:b", this returns an empty string rather
        /// than throwing.
        /// </summary>
        public static string ThirdField(string b)
        {
            char[] separators = { Delimiter };
            var r = SplitFields<string>(b, separators, '\u0217', '\u026B');

            if (r.Length > 2)
            {
                return (((r[2])));
            }
            else
                return (((string.Empty)));
        }

        /// <summary>
        /// Returns null, not an empty string, when there are fewer than five fields; LoadObject
        /// then compares that null with DefaultMarker.
        /// </summary>
        public static string FifthField(string b)
        {
            char[] separators = { Delimiter };
            var r = SplitFields<string>(b, separators, '\u01A7', '\u01DB');

            if (r.Length > 4)
            {
                return (((r[4])));
            }
            else
                return (((null)));
        }

        /// <summary>
        /// Always takes the BinaryFormatter branch of SerializeToFile, because it passes
        /// PageKind.Disabled.
        /// </summary>
        public static void SaveObject<T>(string url, T data, string p_authenticatedUser, string p_companyName, string p_fileName)
        {
            SerializeToFile<T>(PageKind.Disabled, url, data, p_authenticatedUser, p_companyName, p_fileName);
        }

        /// <summary>
        /// The stream is closed and the handle released on both success and failure, with the
        /// original exception rethrown. GC.Collect runs on every exit. Any p_mode other than
        /// Disabled or Enabled throws before anything is written.
        /// </summary>
        public static void SerializeToFile<T>(PageKind p_mode, string url, T data, string p_authenticatedUser, string p_companyName, string p_fileName)
        {
            IntPtr msl_ptr_main_FileKey = IntPtr.Zero;
            Stream fs__main_FileKey = null;

            try
            {
                try
                {
                    ErrorBase.CollectGarbage('\u0349', '\u031C');
                    // The header is built before the file is opened, so an exception here leaves
                    // any existing file untouched.
                    string header = JoinWithSeparator(p_authenticatedUser, p_companyName, p_fileName);

                    ControlFinder.ControlFinder.g(url);

                    // Both url and the handle are passed by ref; the handle filled here is the one
                    // ControlFinder.c releases later. Because FileMode.Create is used, an existing
                    // file is truncated.
                    fs__main_FileKey = ControlFinder.ControlFinder.O(ref url, ref msl_ptr_main_FileKey, FileAccess.Write, FileMode.Create);

                    // The header and the data are written as two consecutive formatter calls.
                    // LoadObject's fallback depends on this order: it reads the header, then calls
                    // Deserialize for the data.
                    if (p_mode == PageKind.Disabled)
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        OptionsPanel.x<object, Stream, BinaryFormatter>(formatter, fs__main_FileKey as FileStream, header, '\\', 'V');
                        OptionsPanel.x<object, Stream, BinaryFormatter>(formatter, fs__main_FileKey as FileStream, data, '\u0270', '\u027A');
                    }
                    else if (PageKind.Enabled == p_mode)
                    {
                        // The setter is made generic over string and invoked with a null target (a
                        // static call). It receives the header with the arguments 1 and 1, the
                        // same pair LoadObject passes when it reads the header.
                        FieldPredicateFactory.EnsureLoaded<T>();
                        MethodInfo method_ = (MethodInfo)FieldPredicateFactory.GetSetterMethod();
                        MethodInfo mi = (MethodInfo)ParsingCoordinator.GetGenericMethod<MethodInfo>(method_, new Type[] { typeof(string) }, 625, '\u0257');
                        ControlHelpers4.InvokeMethod<object, MethodBase>(mi, null, new object[] { fs__main_FileKey as FileStream, header, 1, 1 }, 325, 333);

                        Type type = typeof(T);
                        // ProjectContext goes through DecodeHelpers.ProcessProject; LoadObject
                        // reads it back with the matching LoadProject.
                        if (type == typeof(Velrinia.WebSpider.ProjectContext))
                        {
                            DecodeHelpers projCtx = new DecodeHelpers();
                            projCtx.ProcessProject((FileStream)fs__main_FileKey, (Velrinia.WebSpider.ProjectContext)(object)data);
                        }
                        else
                        {
                            mi = (MethodInfo)ParsingCoordinator.GetGenericMethod<MethodInfo>(method_, new Type[] { type }, 299, '\u010D');
                            // The field number is 4 for ApplicationContext and 2 for every other
                            // type; LoadObject picks the number the same way so the reader asks
                            // for the field that was written.
                            int fieldNumber = type == typeof(Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext) ? 4 : 2;
                            ControlHelpers4.InvokeMethod<object, MethodBase>(mi, null, new object[] { fs__main_FileKey as FileStream, data, 1, fieldNumber }, 251, 243);
                        }
                    }
                    else
                        throw new Exception(ExtensionHelpers.k(387214912, 21, 3));

                    // The stream is closed before the handle is released; the catch block repeats
                    // the same order, then uses a bare throw to keep the original stack trace.
                    if (fs__main_FileKey is FileStream)
                        (fs__main_FileKey as FileStream).Close();

                    ControlFinder.ControlFinder.c(ref msl_ptr_main_FileKey);
                }
                catch
                {
                    if (fs__main_FileKey is FileStream)
                        (fs__main_FileKey as FileStream).Close();
                    ControlFinder.ControlFinder.c(ref msl_ptr_main_FileKey);
                    throw;
                }
            }
            finally
            {
                // Runs after the catch block's rethrow as well as after a normal return.
                GC.Collect();
            }
        }

        /// <summary>
        /// Returns null when p_statusforUser rejects the header or the user cancels the prompt.
        /// Throws LookupException for a user mismatch, but only when p_assertUser is set. Throws
        /// MissingPageException for a company mismatch unless p_skipCompanyCheck is set.
        /// </summary>
        public static object LoadObject<T>(string url, string p_authenticatedUser, string p_companyName, string p_fileName,
            bool p_assertUser, bool p_skipCompanyCheck, PageHandler p_statusforUser)
        {
            IntPtr msl_ptr_ = IntPtr.Zero;
            Stream fs__main_FileKey = null;
            bool convertedFromLegacy = false;

            try
            {
                ErrorBase.CollectGarbage('\u0241', '\u0214');
                fs__main_FileKey = ControlFinder.ControlFinder.O(ref url, ref msl_ptr_, FileAccess.Read, FileMode.Open);

                string status = null;
                BinaryFormatter formatter = null;
                MethodInfo miFict = null;

                // Any exception from the reflective header read switches to the BinaryFormatter
                // path, and a non-null formatter marks that path from here on.
                try
                {
                    FieldPredicateFactory.EnsureLoaded<T>();
                    miFict = (MethodInfo)FieldPredicateFactory.GetGetterMethod();
                    MethodInfo miHeader = (MethodInfo)ParsingCoordinator.GetGenericMethod<MethodInfo>(miFict, new Type[] { typeof(string) }, 351, '\u0179');
                    status = (string)ControlHelpers4.InvokeMethod<object, MethodBase>(miHeader, null, new object[] { fs__main_FileKey as FileStream, 1, 1 }, 888, 880);
                }
                catch (Exception)
                {
                    formatter = new BinaryFormatter();
                    // The stream is rewound because the failed reflective read may already have
                    // moved past the start.
                    TextResources.SeekStream<Stream>((FileStream)fs__main_FileKey, 0L, 611, 565);
                    status = (string)ReflectionHelpers.W<Stream, BinaryFormatter>(formatter, fs__main_FileKey as FileStream, 342, '\u0116');
                }

                // SecondField throws when the header has no delimiter, before either identity
                // check runs.
                string userField = FirstField(status);
                string companyField = SecondField(status);

                if (p_assertUser && !OptionsPanel.MatchesText<string, string>(userField, p_authenticatedUser, 736, 726))
                {
                    throw new LookupException(userField);
                }

                if (!p_skipCompanyCheck && !OptionsPanel.MatchesText<string, string>(companyField, p_companyName, 714, 764))
                {
                    throw new MissingPageException(companyField);
                }

                if (p_statusforUser != null)
                {
                    // The handler receives the whole header. Only an explicit false cancels the
                    // load; a null result lets loading continue.
                    object accepted = ItemCollection.InvokeDelegate<Delegate>(p_statusforUser, new object[] { status }, 1008, '\u03BF');
                    if (accepted != null && !(bool)accepted)
                    {
                        return null;
                    }
                }

                // The same formatter that read the header deserializes the data from the current
                // position, with PageBinder set as its Binder. This path returns before the marker
                // prompt, and the flag tells the finally block to call ArchiveFile.
                if (formatter != null)
                {
                    formatter.Binder = new PageBinder();
                    object legacyValue = formatter.Deserialize(fs__main_FileKey);
                    convertedFromLegacy = true;
                    if (legacyValue is Velrinia.WebSpider.ProjectContext)
                    {
                        ((Velrinia.WebSpider.ProjectContext)legacyValue).BeginProject();
                    }
                    return legacyValue;
                }

                // The prompt appears only when a handler was supplied and the fifth field is not
                // the marker.
                if (p_statusforUser != null
                    && !OptionsPanel.MatchesText<string, string>(DefaultMarker.ToString(), FifthField(status), 290, 276))
                {
                    string[] lines = {
                        DecodeHelpers.DecodeEntry(4, 7, 4L, 296617337),
                        MainForm2.AppFolderName,
                        ExtensionHelpers.k(387214940, 0, 8),
                        SecondField(status),
                        ConfigHolder.TypeLookup.h(0, typeof(ISettingsBlock), url, 2095203998)
                    };

                    var rslt = MessageDialog.ShowMessage(null, ExpressionHelpers.GetSystemIcon('\u018C', 485), MainForm2.BuildVersionTag(),
                        PreferencePage.JoinLines(lines, 161, '\u00F2'), null, ControlHelpers2.ResourceDecoder.DecodeString(0, 1336371571, 6L));

                    // Only Cancel stops the load; any other dialog result continues.
                    if ((int)rslt == (int)DialogResult.Cancel)
                    {
                        return null;
                    }
                }

                T returnValue;
                Type type = typeof(T);
                if (type == typeof(Velrinia.WebSpider.ProjectContext))
                {
                    DecodeHelpers projCtx = new DecodeHelpers();
                    returnValue = (T)(object)projCtx.LoadProject(fs__main_FileKey as FileStream);
                }
                else
                {
                    // miFict is non-null here, because a null formatter means the reflective
                    // header read completed without throwing.
                    MethodInfo miFictGeneric = (MethodInfo)ParsingCoordinator.GetGenericMethod<MethodInfo>(miFict, new Type[] { type }, 585, '\u026F');
                    int fieldNumber = type == typeof(Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext) ? 4 : 2;
                    returnValue = (T)miFictGeneric.Invoke(null, new object[] { fs__main_FileKey as FileStream, 1, fieldNumber });
                }
                return (((returnValue)));
            }
            finally
            {
                // This also runs on the early null returns and on exceptions. ArchiveFile is
                // called only after the stream is closed, and only when Deserialize succeeded.
                if (fs__main_FileKey is FileStream)
                {
                    ((FileStream)fs__main_FileKey).Close();
                }
                ControlFinder.ControlFinder.c(ref msl_ptr_);

                if (convertedFromLegacy)
                {
                    ArchiveFile(url, typeof(T));
                }
                GC.Collect();
            }
        }

        /// <summary>
        /// Does nothing for types other than ApplicationContext and ProjectContext. An existing
        /// copy is never overwritten, and every exception is swallowed so a failed copy cannot
        /// affect the loaded result.
        /// </summary>
        private static void ArchiveFile(string url, Type p_projContextType)
        {
            if (p_projContextType == typeof(Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext))
            {
                try
                {
                    // pos is -1 when url has no '.'; the suffix is then appended to the end of url
                    // instead of being inserted before the extension.
                    var pos = RegistryHelper.IndexOfLastChar<string>(url, '.', 929, 912);
                    var bkpM = CollectionCloner.V(4, 11, 425942325, url);
                    var ext = pos == -1
                        ? ErrorBase.ConcatStrings<string, string>(url, bkpM as string, '\u0197', '\u01B6')
                        : MissingPageException.InsertText<string, string>(url, pos, bkpM as string, 582, 594);

                    // The copy is made only once: later loads find the target and skip it.
                    if (!TimeoutOptions.FileExists<string>(ext as string, 838, '\u032E'))
                    {
                        XmlObjectSerializer.CopyFile<string, string>(url, ext as string, 885, 852);
                    }
                }
                catch
                {
                }
            }
            else
            {
                if (p_projContextType == typeof(Velrinia.WebSpider.ProjectContext))
                {
                    try
                    {
                        // The target directory sits under MainForm.DefaultDirectory, and the file
                        // name comes from the part of url after the colon.
                        string resources_ = ErrorBase.ConcatStrings<string, string>(MainForm.DefaultDirectory, ExtensionHelpers.k(387215043, 9, 6), '\u03C9', '\u03E8');
                        string tempStatesPath = string.Concat(resources_, PathConstants.Separator, PathHelper.SubstringAfterColon(url));

                        if (!File.Exists(tempStatesPath))
                        {
                            // CreateDirectory does nothing when the directory already exists.
                            Directory.CreateDirectory(resources_);
                            File.Copy(url, tempStatesPath);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// A handler returns false to make LoadObject return null without reading the data.
        /// </summary>
        public delegate bool PageHandler(string status);

        internal static void W<T0, T1, T2>(T0 builder, T2 format, T1 arg, char key1, int key2) where T0 : class where T2 : class
        {
            ((System.Text.StringBuilder)(object)builder).AppendFormat((string)(object)format, arg);
        }

        internal static string[] D<T0>(T0 key, int key1, int key2) where T0 : class
        {
            return ((Microsoft.Win32.RegistryKey)(object)key).GetValueNames();
        }

        /// <summary>
        /// The key arguments are ignored. value must be a string at runtime, and String.Split keeps
        /// empty entries, so "a::b" yields three fields.
        /// </summary>
        internal static string[] SplitFields<T0>(T0 value, char[] separators, char key1, char key2) where T0 : class
        {
            return ((string)(object)value).Split(separators);
        }

        /// <summary>
        /// The explicit conversion widens a 32-bit pointer value and passes a 64-bit one through
        /// unchanged.
        /// </summary>
        internal static long ToLongValue(IntPtr value, char key1, int key2)
        {
            return (long)value;
        }

        /// <summary>
        /// Blocks until the form closes; the key arguments are ignored.
        /// </summary>
        internal static DialogResult ShowDialogResult<T0, T1>(T0 form, T1 owner, char key1, short key2)
            where T0 : Form
            where T1 : IWin32Window
        {
            return form.ShowDialog(owner);
        }
    }
}
