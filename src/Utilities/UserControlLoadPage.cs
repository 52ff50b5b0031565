/*
 * Holds two unrelated groups of helpers. CultureScope switches the current thread's culture and UI
 * culture for the lifetime of the object and restores both on Dispose. It also carries static
 * wrappers for control, color and registry calls. KeyPacket picks a packet subclass from the top
 * four bits of a 64-bit key.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Utilities
{
    internal sealed class CultureScope : IDisposable
    {
        private CultureInfo previousUICulture;
        private LinkTagView.CultureHolder previousCulture;

        #region Constructor

        /// <summary>
        /// Both old values are captured before either property changes, so Dispose can put them
        /// back; dispose on the same thread, since both steps act on Thread.CurrentThread.
        /// </summary>
        public CultureScope(CultureInfo culture)
        {
            previousCulture = new LinkTagView.CultureHolder();
            previousCulture.Culture = Thread.CurrentThread.CurrentCulture;
            previousUICulture = Thread.CurrentThread.CurrentUICulture;

            Thread.CurrentThread.CurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
        }

        /// <summary>
        /// Runs Bootstrap.Q once, before the type is first used.
        /// </summary>
        static CultureScope()
        {
            Bootstrap.Q();
        }

        #endregion

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = previousCulture.Culture;
            Thread.CurrentThread.CurrentUICulture = previousUICulture;
        }

        internal static int GetNativeSize<T0>(T0 type, char key, short check) where T0 : Type
        {
            return Marshal.SizeOf(type);
        }

        internal static Color GetBorderColor(int selector, char key)
        {
            // For example, key ^ selector equal to 73 gives WindowFrame, 74 gives White, and any
            // other value gives an empty Color.
            switch ((key ^ selector) - 73)
            {
                case 0:
                    return SystemColors.WindowFrame;
                case 1:
                    return Color.White;
                default:
                    return default(Color);
            }
        }

        internal static void SetControlName<T0, T1>(T1 control, T0 name, short key, char check) where T0 : class where T1 : Control
        {
            control.Name = name as string;
        }

        internal static void SetActiveControl<T0, T1>(T0 container, T1 control, int key, short check) where T0 : ContainerControl where T1 : Control
        {
            container.ActiveControl = control;
        }

        internal static Microsoft.Win32.RegistryKey V<T0, T1>(T1 key, T0 name, char key1, int key2) where T0 : class where T1 : class
        {
            // key must be a RegistryKey and name a string, or the casts throw; OpenSubKey returns
            // null when the subkey does not exist.
            return ((Microsoft.Win32.RegistryKey)(object)key).OpenSubKey((string)(object)name);
        }

        internal static Microsoft.Win32.RegistryKey OpenSubKey<T0, T1>(T1 key, T0 name, char key1, int key2) where T0 : class where T1 : class
        {
            return V<T0, T1>(key, name, key1, key2);
        }

        internal static Microsoft.Win32.RegistryKey CreateSubKey<T0, T1>(T1 key, T0 name, char key1, int key2) where T0 : class where T1 : class
        {
            // Opens the subkey if it exists and creates it otherwise.
            return ((Microsoft.Win32.RegistryKey)(object)key).CreateSubKey((string)(object)name);
        }

        internal static Microsoft.Win32.RegistryKey CreateRegistrySubKey<T0, T1>(T1 key, T0 name, char key1, int key2) where T0 : class where T1 : class
        {
            return CreateSubKey<T0, T1>(key, name, key1, key2);
        }
    }

    internal abstract class KeyPacket
    {
        internal static byte[] SharedBuffer;
        internal long packedKey;

        public abstract bool Matches(long key);

        public abstract int GetKind();

        /// <summary>
        /// The arithmetic shift keeps the sign, so the tag ranges from -8 to 7; for example,
        /// 0x1000000000000000 gives 1, and any negative key gives a negative tag.
        /// </summary>
        public static int ExtractTag(long key)
        {
            return (int)(key >> 60);
        }

        /// <summary>
        /// True when the packet's own kind differs from the tag carried in key.
        /// </summary>
        public static bool IsDifferentKind(KeyPacket packet, long key)
        {
            return packet.GetKind() != ExtractTag(key);
        }

        /// <summary>
        /// Only tag 0 yields a FlagMatcher, which receives the key; every other tag, negatives
        /// included, yields a ControlStyler, which does not receive it.
        /// </summary>
        public static KeyPacket Create(long key)
        {
            if (ExtractTag(key) != 0)
                return new ControlStyler();

            return new FlagMatcher(key);
        }

        protected KeyPacket()
        {
        }
    }
}
