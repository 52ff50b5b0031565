/*
 * Parses a command line into named values and can rewrite one named argument's value in place.
 * FromCommandLine builds an ArgumentParser. It sets Mode to Explicit when a looked-up text appears
 * anywhere in the line. If the line starts with a looked-up prefix, it fills PrimaryValue and
 * SecondaryValue through ExtractArgumentValue; otherwise it keeps the whole line as PrimaryValue.
 * It then tries one more named value. ExtractArgumentValue and ComposeCommandLine locate an
 * argument the same way: a marker built from the name, then the next delimiter after it.
 */
using System;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Reflection.Emit;
using System.Security;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Web;
using System.Web.Hosting;
using System.Xml.Serialization;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Linq.Expressions;
using System.Security.Policy;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.CodeDom;
namespace Utilities
{
	public class ArgumentParser
	{
		public const string PrefixP = "/P";

		public const string PrefixA = "/A";

		public const string PrefixPs = "/PS";

		public const string PrefixEa = "/EA";

		public const string PrefixTn = "/TN";

		public string PrimaryValue;

		public string SecondaryValue;

		public ArgumentParser.ParseMode Mode;

		public string ExtractedValue;

		/// <summary>
		/// Runs StaticInitializer.Q once, before any member of this class is first used.
		/// </summary>
		static ArgumentParser()
		{
			StaticInitializer.Q();
		}

		/// <summary>
		/// Returns null when the marker for name is absent. Otherwise the value runs from the end
		/// of the marker to the next delimiter, or to the end of the line, and is trimmed of spaces
		/// and both quote kinds at each end, so a raw ` "abc" ` yields abc.
		/// </summary>
		internal static string ExtractArgumentValue(string name, string commandLine)
		{
			string marker = ControlHelpers6.FormatMessage<object, string>(HashProvider.MenuLabelLookup(5, 8, 425941020, null), name, 93, 'i');
			int start = ControlUtilities.IndexOfText<string, string>(commandLine, marker, 620, 'ȝ');
			if (start == -1)
			{
				return null;
			}
			int end = rI.IndexOfString<string, string>(commandLine, StringCodec.ResolveString(7, 'l', 1527785195), start + JobClient.ParseLength<string>(marker, 4, '>'), 156, 218);
			string value;
			if (end != -1)
			{
				// The length subtracts both the start and the marker's length, so only the text
				// between the marker and the delimiter is taken.
				value = commandLine.Substring(start + JobClient.ParseLength<string>(marker, 199, 'ý'), end - JobClient.ParseLength<string>(marker, 567, 'ȍ') - start);
			}
			else
			{
				value = commandLine.Substring(start + marker.Length);
			}
			return value.Trim(new char[]
			{
				' ',
				'"',
				'\''
			});
		}

		/// <summary>
		/// Leaves commandLine unchanged when the marker is absent. Otherwise it rebuilds the line
		/// as the text before the marker, the name, a looked-up separator, the new value, and then
		/// everything from the delimiter on. The old value is dropped and the new one is inserted
		/// without quoting.
		/// </summary>
		internal static string ComposeCommandLine(string name, string commandLine, string value)
		{
			string marker = ControlHelpers6.FormatMessage<object, string>(HashProvider.MenuLabelLookup(3, 1, 425941018, commandLine), name, 794, '̮');
			int start = ControlUtilities.IndexOfText<string, string>(commandLine, marker, 426, 'Ǜ');
			if (start == -1)
			{
				return commandLine;
			}
			int end = rI.IndexOfString<string, string>(commandLine, StringCodec.ResolveString(1, '\u0012', 1527785197), start + JobClient.ParseLength<string>(marker, 46, '\u0014'), 135, 193);
			string[] parts = new string[5];
			parts[0] = ParsingCoordinator.ExtractSubstring<string>(commandLine, 0, start, 25, 105);
			parts[1] = name;
			parts[2] = IntKeyResolver.MenuHeaderSource(387219328, 7, 8);
			parts[3] = value;
			// With no delimiter, a looked-up tail replaces the rest of the line.
			parts[4] = (end == -1) ? StringCodec.ResolveString(2, 'Õ', 1527787343) : commandLine.Substring(end);
			return string.Concat(parts);
		}

		public static string ExtractFirstValue(string commandLine)
		{
			return ExtractArgumentValue(StringDecoder3.DecodeString(1, 1820854290, null), commandLine);
		}

		public static string ExtractAlternateValue(string commandLine)
		{
			return ArgumentParser.ExtractArgumentValue(CharMap.TypeNameLookup.h(5, typeof(IDateValueControl), commandLine, 2095203082), commandLine);
		}

		/// <summary>
		/// Returns null for null input, so callers must check before reading fields.
		/// </summary>
		public static ArgumentParser FromCommandLine(string commandLine)
		{
			if (commandLine == null)
			{
				return null;
			}
			ArgumentParser parser = new ArgumentParser();
			if (ControlUtilities.IndexOfText<string, string>(commandLine, IntKeyResolver.MenuHeaderSource(387214440, 10, 7), 472, 'Ʃ') != -1)
			{
				parser.Mode = ArgumentParser.ParseMode.Explicit;
			}
			if (DelimiterSettingsDialog.StartsWithText<string, string>(commandLine, StringCodec.ResolveString(4, '!', 1527785199), 244, 169))
			{
				parser.PrimaryValue = ArgumentParser.ExtractFirstValue(commandLine);
				parser.SecondaryValue = ArgumentParser.ExtractAlternateValue(commandLine);
			}
			else
			{
				// Without the prefix, SecondaryValue stays null.
				parser.PrimaryValue = commandLine;
			}
			// Set in both branches; null when its marker is not in the line.
			parser.ExtractedValue = ExtractArgumentValue(ConstraintBuilder.DecodeHelpers.DecodeEntry(5, 7, 4L, 296619002), commandLine);
			return parser;
		}

		/// <summary>
		/// A modal form closes with this result when the button is clicked.
		/// </summary>
		internal static void SetButtonResult<T0>(T0 button, DialogResult result, char key, int seed) where T0 : Button
		{
			button.DialogResult = result;
		}

		/// <summary>
		/// The name is cast through object to string, so a non-string name throws
		/// InvalidCastException.
		/// </summary>
		internal static ParameterExpression CreateParameter<T0, T1>(T1 type, T0 name, short key, short seed) where T0 : class where T1 : Type
		{
			return Expression.Parameter(type, (string)(object)name);
		}

		internal static Padding GetControlMargin<T0>(T0 control, char key, int seed) where T0 : Control
		{
			return control.Margin;
		}

		internal static void SetToolTips<T0>(T0 tabControl, bool show, int key, short seed) where T0 : TabControl
		{
			tabControl.ShowToolTips = show;
		}

		/// <summary>
		/// Socket.Connect blocks until connected or throws a SocketException.
		/// </summary>
		internal static void ConnectSocket<T0, T1>(T1 socket, T0 endPoint, short key, int seed) where T0 : EndPoint where T1 : Socket
		{
			socket.Connect(endPoint);
		}

		internal sealed class OptionHolder
		{
			internal IComponentSource Source;

			internal DataContext Target;

			internal IFileCollection Context;

			internal OptionHolder()
			{
			}
		}

		/// <summary>
		/// Default is zero, so a new parser stays Default until FromCommandLine finds the explicit
		/// text.
		/// </summary>
		public enum ParseMode : byte
		{
			Default,

			Explicit
		}
	}
}
