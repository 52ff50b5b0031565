/*
 * Loads localized images from the assembly's embedded resources and provides a few thin wrappers
 * over framework calls. One ResourceManager is created on first use. Every image getter passes
 * that manager and the shared Culture value to ControlUtils.GetResourceObject, then casts the
 * result to Bitmap. The static constructor runs Bootstrap.Initialize before any static member is
 * touched, so that call always comes before the first resource lookup.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System;
namespace Utilities
{
    [
        global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")
    ]
    internal sealed class LocalizedStrings
    {

        /// <summary>
        /// Null until the ResourceManager property is first read; after that, every image lookup
        /// reuses this same instance.
        /// </summary>
        private static ResourceManager resourceMan;
        /// <summary>
        /// Culture passed to every image lookup; it stays null until someone sets Culture, and
        /// nothing in this class resets it.
        /// </summary>
        private static CultureInfo resourceCulture;

        internal LocalizedStrings()
        {
        }

        [
            EditorBrowsable(EditorBrowsableState.Advanced)
        ]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    object obj;
                    // The base name ties the manager to resources embedded under
                    // Utilities.LocalizedStrings in the assembly that GetAssembly returns for this
                    // type.
                    obj = new ResourceManager("Utilities.LocalizedStrings", ComponentCollection.GetAssembly<Type>(typeof(LocalizedStrings), 737, 699));
                    resourceMan = (ResourceManager)obj;
                }
                return resourceMan;
            }
        }

        [
            EditorBrowsable(EditorBrowsableState.Advanced)
        ]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        /// <summary>
        /// Each GetImageN method works the same way: it builds the resource name at call time,
        /// looks it up through the shared manager and culture, and casts the result to Bitmap. A
        /// null result stays null, while a resource of any other type throws InvalidCastException.
        /// </summary>
        internal static Bitmap GetImage1()
        {
            object obj;
            obj = ControlUtils.GetResourceObject<CultureInfo, ResourceManager, string>(ResourceManager, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(12, 1361769620, 14, 6), resourceCulture, 262, 'Ā');
            return (Bitmap)obj;
        }
        internal static Bitmap GetImage2()
        {
            object obj;
            obj = ControlUtils.GetResourceObject<CultureInfo, ResourceManager, string>(ResourceManager, ExecAction.DecryptString(8, null, 531696108, 2), resourceCulture, 89, '_');
            return (Bitmap)obj;
        }
        internal static Bitmap GetImage3()
        {
            object obj;
            obj = ControlUtils.GetResourceObject<CultureInfo, ResourceManager, string>(ResourceManager, StringCodec.ResolveString(6, 'a', 1527787312), resourceCulture, 882, 'ʹ');
            return (Bitmap)obj;
        }
        internal static Bitmap GetImage4()
        {
            object obj;
            obj = ControlUtils.GetResourceObject<CultureInfo, ResourceManager, string>(ResourceManager, CollectionCloner.DecodeString(8, 26, 425939571, null), resourceCulture, 447, 'ƹ');
            return (Bitmap)obj;
        }
        internal static Bitmap GetImage5()
        {
            object obj;
            obj = ControlUtils.GetResourceObject<CultureInfo, ResourceManager, string>(ResourceManager, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(27, 1361769660, 4, 2), resourceCulture, 899, '΅');
            return (Bitmap)obj;
        }

        static LocalizedStrings()
        {
            Bootstrap.Initialize();
        }

        /// <summary>
        /// Directory.CreateDirectory creates every missing directory along the path and returns the
        /// directory even if it already exists. The path must actually be a string, or the cast
        /// throws InvalidCastException.
        /// </summary>
        internal static DirectoryInfo CreateDirectoryInfo<T0>(T0 path, char key, int seed)
            where T0 : class
        {
            FileSystemInfo info;
            info = Directory.CreateDirectory((string)(object)path);
            return info as DirectoryInfo;
        }
        internal static int AddTableStyle<T0, T1>(T1 styles, T0 style, int key, short seed)
            where T0 : DataGridTableStyle
            where T1 : GridTableStylesCollection
        {
            int index;
            index = styles.Add(style);
            return index;
        }
        /// <summary>
        /// Thread.SetApartmentState only succeeds before the thread is started, and the argument
        /// must be a Thread for the cast to work.
        /// </summary>
        internal static void SetApartment<T0>(T0 thread, ApartmentState state, int key, char seed)
            where T0 : class
        {
            ((Thread)(object)thread).SetApartmentState(state);
        }

        /// <summary>
        /// Copying this struct copies the six control references, not the controls themselves.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct RadioPictureGroup
        {
            internal RadioButton FirstOption;
            internal RadioButton SecondOption;
            internal RadioButton ThirdOption;
            internal PictureBox FirstPicture;
            internal PictureBox SecondPicture;
            internal PictureBox ThirdPicture;
        }
    }
}
