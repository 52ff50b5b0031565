/*
 * Static one-line wrappers, each making a single property set or call on a Windows Forms control,
 * XML reader, data table, attribute or browser and returning its result. The static constructor
 * runs Bootstrap.Q before any member of the class is used.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;

namespace Utilities
{
	public class ControlHelpers
	{
		static ControlHelpers()
		{
			Bootstrap.Q();
		}

        /// <summary>
        /// Returns true only when SslPolicyErrors is None, so a certificate with any name, chain or
        /// availability error is rejected.
        /// </summary>
        public static bool AcceptAnyCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }

		internal static void SetControlText<T0, T1>(T1 control, T0 text, short key1, char key2) where T0 : class where T1 : Control
		{
			// The double cast throws InvalidCastException when T0 is not string; a null text
			// passes through as null.
			control.Text = (string)(object)text;
		}

		internal static void ReadElementStart<T0, T1, T2>(T2 reader, T0 localName, T1 namespaceUri, char key1, char key2) where T0 : class where T1 : class where T2 : XmlReader
		{
			// ReadStartElement throws XmlException unless the current content is an element with
			// this local name and namespace.
			reader.ReadStartElement((string)(object)localName, (string)(object)namespaceUri);
		}

		internal static IEnumerator GetNodeEnumerator<T0>(T0 nodes, int key1, int key2) where T0 : TreeNodeCollection
		{
			return nodes.GetEnumerator();
		}

		internal static char ToUpperChar(char value, short key1, char key2)
		{
			// Uppercases using the current culture's casing rules.
			return char.ToUpper(value);
		}

		internal static void BeginInitTable<T0>(T0 table, char key1, char key2) where T0 : DataTable
		{
			// Puts the table into initialization mode until a matching EndInit call.
			table.BeginInit();
		}

		internal static void SetPickerValue<T0>(T0 picker, DateTime value, short key1, int key2) where T0 : DateTimePicker
		{
			// DateTimePicker throws ArgumentOutOfRangeException for a value outside MinDate and
			// MaxDate.
			picker.Value = value;
		}

		internal static object GetDefaultValue<T0>(T0 attribute, int key1, short key2) where T0 : DefaultValueAttribute
		{
			return attribute.Value;
		}

		internal static void StartSearch<T0>(T0 browser, int key1, char key2) where T0 : WebBrowser
		{
			browser.GoSearch();
		}

		internal static void SetSortingAllowed<T0>(T0 tableStyle, bool allowSorting, char key1, char key2) where T0 : DataGridTableStyle
		{
			tableStyle.AllowSorting = allowSorting;
		}
	}
}
