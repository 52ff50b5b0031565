/*
 * Static pass-through helpers that each perform one property read, property write, event
 * subscription or call on a Windows Forms control, XML serializer, header collection or primitive
 * value, plus small state holders. FinishAsyncRead completes an asynchronous stream read described
 * by an AsyncStreamState: when bol is false it stores the value ShutdownHelper.G returns for the
 * stream and its IAsyncResult, when bol is true it stores -1, and in either case it signals
 * Completed so a thread waiting on that event can then read Result.
 */
namespace Utilities
{
   using System;
   using System.IO;
   using System.Net;
   using System.Runtime.InteropServices;
   using System.Threading;
   using System.Windows.Forms;
   using System.Xml;
   using System.Xml.Serialization;

   public class ControlHelpers2
   {
      public static void FinishAsyncRead(object a, bool bol)
      {
         // If a is not an AsyncStreamState, the `as` cast yields null and the first field access
         // throws NullReferenceException before Completed is signaled.
         ControlHelpers2.AsyncStreamState aL = a as ControlHelpers2.AsyncStreamState;
         if (!bol)
         {
            try
            {
               // Any exception from G is swallowed, leaving Result unchanged, so a waiter cannot
               // tell a failed read from an untouched result.
               aL.Result = ShutdownHelper.G<IAsyncResult, Stream>(aL.Stream, aL.AsyncResult, 401, 486);
            }
            catch
            {
            }
         }
         else
            aL.Result = -1;
         // Reached on both branches and after a swallowed exception, so a waiter is still
         // released.
         aL.Completed.Set();
      }
      internal static ToolBar.ToolBarButtonCollection GetToolBarButtons<T>(T t, short a, short c) where T : ToolBar
      {
         return t.Buttons;
      }
      internal static bool CheckLetter(char b, char c, short a)
      {
         return char.IsLetter(b);
      }
      internal static object DeserializeObject<T, R>(R r, T t, short a, char c) where T : XmlReader where R : XmlSerializer
      {
         return r.Deserialize(t);
      }
      internal static void SetColumnWidth<T>(T t, int a, short b, short c) where T : ListBox
      {
         t.ColumnWidth = a;
      }
      /// <summary>
      /// h is cast to EventHandler, so an object of any other type throws InvalidCastException
      /// here.
      /// </summary>
      internal static void t<T, R>(R r, T h, int a, char c) where T : class where R : RadioButton
      {
         r.CheckedChanged += (EventHandler)(object)h;
      }
      /// <summary>
      /// Shared between the code that starts a read and FinishAsyncRead: Completed starts
      /// unsignaled, and Result should be read only after it is set.
      /// </summary>
      public class AsyncStreamState
      {
         public Stream Stream;
         public int Result;
         public IAsyncResult AsyncResult;
         /// <summary>
         /// A ManualResetEvent stays signaled once set, so later waits return at once.
         /// </summary>
         public ManualResetEvent Completed = new ManualResetEvent(false);
         public AsyncStreamState(Stream a, IAsyncResult b)
         {
            this.Stream = a;
            AsyncResult = b;
         }
         internal static string FormatGuid<T>(ref Guid a, T b, int d, char c) where T : class
         {
            // b is the Guid format string, and a null b gives the default "D" format.
            return a.ToString((string)(object)b);
         }
         internal static TimeSpan ToTimeSpan(double b, char a, int c)
         {
            // b counts days, so 1.5 gives 36 hours.
            return System.TimeSpan.FromDays(b);
         }
         internal static DialogResult ShowDialogResult<T>(T t, int a, char b) where T : Form
         {
            return t.ShowDialog();
         }
         internal static TreeNode GetSelectedNode<T>(T t, char a, int b) where T : TreeView
         {
            return t.SelectedNode;
         }
         [StructLayout(LayoutKind.Auto)]
         internal struct NodePair
         {
            internal MethodHandler First;
            internal MethodHandler Second;
         }
      }
      public class ResourceDecoder : Exception
      {
         public ResourceDecoder()
         {
         }
         internal static string DecodeString(int a, int id, long c)
         {
            // The lookup key is id XOR a, so id 5 with a 3 passes 6.
            return StringCodec.Placeholder("Rd", id ^ a);
         }
         internal static void SetFilterIndex<T>(T t, int a, char c, int d) where T : FileDialog
         {
            t.FilterIndex = a;
         }
         internal static void AddHeader<T, R>(T t, R r, short c, char a) where T : WebHeaderCollection where R : class
         {
            // WebHeaderCollection.Add(string) expects a single "name:value" string.
            t.Add((string)(object)r);
         }
         internal static nint ToIntPtr(long a, char d, char c)
         {
            // On a 32-bit process, a value outside the int range throws OverflowException.
            return (IntPtr)a;
         }
         internal static void SetVisualStyleBackColor<T>(T t, bool c, char d, int b) where T : TabPage
         {
            t.UseVisualStyleBackColor = c;
         }
         internal static bool GetHeadersVisible<T>(T t, int a, char c) where T : DataGridTableStyle
         {
            return t.RowHeadersVisible;
         }
         internal static DataGridColumnStyle GetColumnStyle<T>(T t, int b, int a, char c) where T : GridColumnStylesCollection
         {
            // b is a zero-based position into the collection.
            return t[b];
         }
      }
      internal sealed class ContextHolder
      {
         internal HostBase Context;
         internal ContextHolder()
         {
         }
      }
      internal sealed class ToolbarControls
      {
         internal ToolBarButton ButtonOne;
         internal ToolBarButton ButtonTwo;
         internal ToolBarButton ButtonThree;
         internal Panel ButtonPanel;
         internal ImageList ImageList;
         internal ToolBarButton ButtonFour;
         internal ToolBarButton ButtonFive;
         internal PictureBox Picture;
         internal object Tag;
         internal ToolbarControls()
         {
         }
      }
   }
}
