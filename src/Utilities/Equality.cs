using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Utilities
{
    internal static class Equality
    {
        internal static string y<T0>(T0 encoding, byte[] bytes, int key1, int key2) where T0 : Encoding
        {
            return encoding.GetString(bytes);
        }

        internal static string GetString<T0>(T0 encoding, byte[] bytes, int key1, int key2) where T0 : Encoding
        {
            return y(encoding, bytes, key1, key2);
        }

        /// <summary>
        /// Starts fileName from directory with the given arguments and waits for it to end; with
        /// elevated set it is started with the administrator verb.
        /// </summary>
        internal static void RunProcess(string directory, string fileName, string arguments, bool elevated, out int exitCode)
        {
            ProcessStartInfo info = new ProcessStartInfo(Path.Combine(directory, fileName), arguments);
            info.WorkingDirectory = directory;
            if (elevated)
            {
                info.Verb = "runas";
            }
            using (Process process = Process.Start(info))
            {
                process.WaitForExit();
                exitCode = process.ExitCode;
            }
        }

        internal static bool HasElevatedRights()
        {
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// True on the Windows NT family.
        /// </summary>
        internal static bool r()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT;
        }

        /// <summary>
        /// True from Windows Vista on.
        /// </summary>
        internal static bool d()
        {
            return Environment.OSVersion.Version.Major >= 6;
        }

        internal sealed class KeyHolder
        {
        }

        internal sealed class yK
        {
        }

        /// <summary>
        /// Files opened by path; the handle stands for the open stream until it is released.
        /// </summary>
        internal static class NativeFile
        {
            internal static FileStream Open(ref string path, ref IntPtr handle, FileAccess access, FileMode mode)
            {
                FileStream stream = new FileStream(path, mode, access);
                handle = GCHandle.ToIntPtr(GCHandle.Alloc(stream));
                return stream;
            }

            /// <summary>
            /// Closes the stream behind the handle; a zero handle is left alone.
            /// </summary>
            internal static void Release(ref IntPtr handle)
            {
                if (handle == IntPtr.Zero)
                {
                    return;
                }
                GCHandle gcHandle = GCHandle.FromIntPtr(handle);
                ((FileStream)gcHandle.Target).Close();
                gcHandle.Free();
                handle = IntPtr.Zero;
            }

            /// <summary>
            /// Creates the folder the file goes into.
            /// </summary>
            internal static void Prepare(string path)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            }
        }

        internal static class ControlFinder
        {
            internal static FileStream OpenFile(ref string path, ref IntPtr handle, FileAccess access, FileMode mode)
            {
                return NativeFile.Open(ref path, ref handle, access, mode);
            }

            internal static void CloseHandle(ref IntPtr handle)
            {
                NativeFile.Release(ref handle);
            }

            internal static Array p<T0>(T0 enumType, char key1, char key2) where T0 : Type
            {
                return Enum.GetValues(enumType);
            }
        }

        internal static class ControlTextReader
        {
            internal static string GetText<T0>(T0 control, int key1, int key2) where T0 : Control
            {
                return control.Text;
            }
        }

        internal static class yt
        {
            internal static string R<T0>(T0 control, int key1, int key2) where T0 : Control
            {
                return control.Text;
            }

            internal static DateTime G<T0>(T0 info, char key1, int key2) where T0 : FileSystemInfo
            {
                return info.LastWriteTime;
            }

            internal static class yE
            {
                internal static Uri v<T0>(T0 request, int key1, int key2) where T0 : WebRequest
                {
                    return request.RequestUri;
                }
            }
        }

        internal static class TypeHolderB
        {
            internal static void SetTag<T0, T1>(T0 control, T1 tag, int key1, int key2) where T0 : Control
            {
                control.Tag = tag;
            }

            internal static void W<T0, T1>(T0 control, T1 tag, int key1, int key2) where T0 : Control
            {
                control.Tag = tag;
            }

            internal sealed class TypeHolderC
            {
            }
        }

        internal static class RequestSettings
        {
            internal static void Enable<T0>(T0 request, bool pipelined, int key1, int key2) where T0 : HttpWebRequest
            {
                request.Pipelined = pipelined;
            }
        }

        /// <summary>
        /// Power actions for the end of a run, in the order of the options list: log off,
        /// hibernate, sleep, shut down, restart and power off. force closes programs that do
        /// not answer.
        /// </summary>
        internal static class MemberKeys
        {
            private const int LogOff = 0;
            private const int ShutDown = 1;
            private const int Reboot = 2;
            private const int Force = 4;
            private const int PowerOff = 8;

            internal static Type P<T0>(T0 value, int key1, int key2)
            {
                return OptionsPanel.GetTypeOf(value, key1, (short)key2);
            }

            internal static int GetY<T0>(T0 args, int key1, int key2) where T0 : MouseEventArgs
            {
                return args.Y;
            }

            internal static void WriteText<T0, T1>(T0 writer, T1 text, int key1, int key2) where T0 : TextWriter where T1 : class
            {
                writer.Write((string)(object)text);
            }

            internal static void Terminate(bool force)
            {
                Environment.Exit(0);
            }

            internal static void A(bool force)
            {
                PowerManagement.ExitWindowsEx(LogOff | (force ? Force : 0), 0);
            }

            internal static void p(bool force)
            {
                PowerManagement.SetSuspendState(true, force, false);
            }

            internal static void q(bool sleep, bool force)
            {
                if (sleep)
                {
                    PowerManagement.SetSuspendState(false, force, false);
                }
                else
                {
                    PowerManagement.ExitWindowsEx(Reboot | (force ? Force : 0), 0);
                }
            }

            internal static void A()
            {
                PowerManagement.ExitWindowsEx(ShutDown, 0);
            }

            internal static void Q(bool force)
            {
                PowerManagement.ExitWindowsEx(PowerOff | (force ? Force : 0), 0);
            }
        }
    }
}
