/*
 * Gathers static helpers: null-tolerant conversion between strings and bytes through an encoding
 * obtained from ConfigEntry, a character reversal, and one-line wrappers around framework members
 * such as PictureBox.Image, DateTime.Kind, Type.IsPrimitive, Attribute.IsDefined and
 * TreeNode.Parent, whose trailing int, short and char parameters are never read. Two nested
 * classes only hold fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Reflection;

using System.Text;
using System.Text.RegularExpressions;

using Microsoft.Win32;

namespace Utilities
{
	public sealed class TextCodec
	{
        public static byte[] EncodeToBytes(string text)
        {
            // A null argument returns null without reaching the encoder, and DecodeToString
            // handles null the same way.
            if (text != null)
                return DateInputControl.GetEncodedBytes<string, Encoding>(ConfigEntry.GetEncoding('ư', 492), text, 'Ǔ', 432);
            else
                return null;
        }
		
		public static string DecodeToString(byte[] bytes)
        {
            if (bytes != null)
                return Equality.y<Encoding>(ConfigEntry.GetEncoding('ˈ', 660), bytes, 720, 765);
            else
                return null;
        }
		

        public static string ReverseString(string data)
        {
            data = NetworkUtilities.NormalizePathText<string>(data, 750, 'ʼ');
            // The swap count is half the length, rounded down: for "abcde" it is 2, so indices 0↔4
            // and 1↔3 swap and the middle character stays put.
            int lengths = JobClient.ParseLength<string>(data, 213, 'ï') / 2;

            char[] Box1 = PathHelper.ToCharArrayOrNull<string>(data, 'ô', 211);
            for (int i = 0; i < lengths; i++)
            {
                // j mirrors i from the end of the array, so each pair is swapped exactly once.
                int j = (Box1.Length - i - 1);

                char tempch = Box1[i];
                Box1[i] = Box1[j];
                Box1[j] = tempch;
            }
            return new string(Box1);
        }

        /// <summary>
        /// The result is just value.ToString(), which throws for a null reference value.
        /// </summary>
        internal static string ConvertToString<T0>(T0 value, int arg1, char arg2)
        {
            return value.ToString();
        }

        internal static void SetPictureImage<T0, T1>(T1 pictureBox, T0 image, char arg1, char arg2) where T0 : Image where T1 : PictureBox
        {
            pictureBox.Image = image;
        }

        internal static DateTimeKind GetDateTimeKind(ref DateTime value, int arg1, short arg2)
        {
            return value.Kind;
        }

        internal static Group GetGroupByName<T0, T1>(T0 groups, T1 name, int arg1, int arg2) where T0 : GroupCollection where T1 : class
        {
            // The cast through object compiles for any class T1 but throws InvalidCastException at
            // run time unless name is actually a string.
            return groups[(string)(object)name];
        }

        internal static IContainer GetContainer<T0>(T0 component, short arg1, int arg2) where T0 : Component
        {
            return component.Container;
        }

        internal static bool IsPrimitiveType<T0>(T0 type, char arg1, short arg2) where T0 : Type
        {
            return type.IsPrimitive;
        }

        internal static bool HasAttribute<T0, T1>(T1 member, T0 attributeType, bool inherit, char arg1, short arg2) where T0 : Type where T1 : MemberInfo
        {
            return Attribute.IsDefined(member, attributeType, inherit);
        }

        internal static TreeNode GetParentNode<T0>(T0 node, short arg1, char arg2) where T0 : TreeNode
        {
            return node.Parent;
        }

        internal static void SetBorderStyle<T0>(T0 panel, BorderStyle style, short arg1, int arg2) where T0 : Panel
        {
            panel.BorderStyle = style;
        }

      internal sealed class PreferenceHolder
      {
         internal EntityBase Data;
      }

      /// <summary>
      /// Plain field holder with no behaviour.
      /// </summary>
      internal sealed class SettingsControls
      {
         internal Velrinia.WebSpider.Preferences Settings;
         internal IContainer Components;
         internal Button ActionButton;
		}
    }
}
