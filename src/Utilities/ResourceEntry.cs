/*
 * Holds a resource entry's name, location and description, plus static helpers that share no
 * state. Each helper performs a Windows Forms, reflection or COM action only when two key
 * arguments XOR to a fixed value, and otherwise does nothing or returns a fallback.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Web;

namespace Utilities
{
public class ResourceEntry : Velrinia.WebSpider.JobType
{
	public string Name;
	public string Location;
	public string Description;

	public ResourceEntry()
	{
	}

	public override object Clone()
	{
		return null;
	}

	/// <summary>
	/// When key XOR fallback equals 116, returns the reference count that ReleaseComObject reports;
	/// for example, key 100 with fallback 16 gives 116 and releases the object.
	/// </summary>
	internal static int ReleaseCom<T0>(T0 target, int key, int fallback)
	{
		// With mismatched keys, or a target that is not a COM object, no COM reference is released
		// and fallback is returned unchanged.
		if ((key ^ fallback) - 116 == 0 && System.Runtime.InteropServices.Marshal.IsComObject(target))
			return System.Runtime.InteropServices.Marshal.ReleaseComObject(target);

		return fallback;
	}

	internal static void SetDropDownStyle<T0>(T0 comboBox, ComboBoxStyle style, char key1, short key2) where T0 : ComboBox
	{
		if ((key1 ^ key2) - 108 == 0)
			comboBox.DropDownStyle = style;
	}

	/// <summary>
	/// Callers must handle the null returned whenever the chars do not XOR to 4.
	/// </summary>
	internal static System.Reflection.Assembly CurrentAssembly(char key1, char key2)
	{
		if ((key2 ^ key1) - 4 == 0)
			return System.Reflection.Assembly.GetExecutingAssembly();

		return null;
	}

	internal static void SetVisible<T0>(T0 control, bool visible, short key1, char key2) where T0 : Control
	{
		if ((key1 ^ key2) - 43 == 0)
			control.Visible = visible;
	}

	/// <summary>
	/// The url is cast to string, so a non-string T0 throws InvalidCastException once the keys
	/// match.
	/// </summary>
	internal static void NavigateTo<T0, T1>(T1 browser, T0 url, int key1, int key2) where T0 : class where T1 : WebBrowser
	{
		if ((key2 ^ key1) - 72 == 0)
			browser.Navigate((string)(object)url);
	}

	internal static void ApplyGridColors<T0>(T0 tableStyle, Color color, char key1, int key2) where T0 : DataGridTableStyle
	{
		// Subtracting 120 maps the XOR results 120 and 121 onto the two cases: key1 'x' (120) with
		// key2 0 sets GridLineColor, and with key2 1 sets HeaderBackColor. Any other result
		// changes nothing.
		switch ((key1 ^ key2) - 120)
		{
			case 0:
				tableStyle.GridLineColor = color;
				break;
			case 1:
				tableStyle.HeaderBackColor = color;
				break;
		}
	}

	internal static void SetAlternatingBackColor<T0>(T0 grid, Color color, short key1, char key2) where T0 : DataGrid
	{
		if ((key2 ^ key1) - 38 == 0)
			grid.AlternatingBackColor = color;
	}

	internal static void SetBorderStyle<T0>(T0 grid, BorderStyle style, int key1, char key2) where T0 : DataGrid
	{
		if ((key2 ^ key1) - 93 == 0)
			grid.BorderStyle = style;
	}

	internal static void ApplyHeaderColors<T0>(T0 grid, Color color, char key1, int key2) where T0 : DataGrid
	{
		// An XOR of 105 sets HeaderForeColor, 106 sets ParentRowsBackColor, and any other value
		// leaves the grid unchanged.
		switch ((key1 ^ key2) - 105)
		{
			case 0:
				grid.HeaderForeColor = color;
				break;
			case 1:
				grid.ParentRowsBackColor = color;
				break;
		}
	}

	/// <summary>
	/// The constructor sets neither field, so Id stays Guid.Empty and Pattern stays null until
	/// assigned.
	/// </summary>
	internal sealed class UrlMatcher
	{
		internal Guid Id;
		internal Regex Pattern;

		internal UrlMatcher()
		{
		}
	}
}


} // namespace
