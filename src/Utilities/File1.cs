using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Utilities
{
    public class CookieCrawler : SpiderBase
    {
		/// <summary>
		/// The file extensions that an accepted link ends with.
		/// </summary>
		private ArrayList requiresList;

		/// <summary>
		/// A list of valid addresses that match none of the extensions.
		/// </summary>
		private ArrayList ejectedList;

		/// <summary>
		/// Holds the links to analyse and the accepted links.
		/// </summary>
		private PathHelper.PathBuffer buffer = new PathHelper.PathBuffer();

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="list"></param>
		/// <param name="extensions"></param>
		public CookieCrawler(ArrayList list, ArrayList extensions) {
			this.buffer.Segments = list;
			this.requiresList = extensions;
			this.buffer.Fragments = new ArrayList();
			this.ejectedList = new ArrayList();
		}

		/// <summary>
		/// Sort out the links by their extension
		/// </summary>
		public void FilterLinks() {
			// Both sorting methods append to the same accepted and ejected lists, so calling both,
			// or one twice, adds links more than once.
			int tll = this.buffer.Segments.Count;
            int rll = this.requiresList.Count;
			for ( int i = 0; i < tll; i++ ) {
				Uri raw = null;
				try {
					// process as URL
					raw = new Uri( this.buffer.Segments[ i ] as string );
				} catch {
					continue;
				}
				// Only the path is tested, lowercased, so query strings are ignored and extensions
				// must be given in lowercase to match.
				string uni = raw.AbsolutePath.ToLower();
				bool found = false;
				for ( int j = 0; j < rll; j++ ) {
                    // The first matching extension wins, so each link is added at most once per
                    // call.
                    if ( uni.EndsWith( this.requiresList[ j ] as string ) ) {
                        this.buffer.Fragments.Add( this.buffer.Segments[ i ] );
                        found = true;
                        break;
                    }
				}
				if ( !found ) {
					this.ejectedList.Add( this.buffer.Segments[ i ] );
				}
			}
		}

		/// <summary>
		/// Sort out the links, keeping those without a file extension
		/// </summary>
		public void ExtractLinks() {
			int tll = this.buffer.Segments.Count;
			int rll = this.requiresList.Count;
			for ( int i = 0; i < tll; i++ ) {
				Uri raw = null;
				try {
					raw = new Uri( this.buffer.Segments[ i ] as string );
				} catch {
					continue;
				}
				string link = this.buffer.Segments[ i ] as string;
				string uni = raw.AbsolutePath.ToLower();
				// Links ending with this suffix are accepted before any extension test.
				if ( uni.EndsWith( StringDecoder.DecodeString( 1133278898, 8L, 8, 5L ) ) ) {
					this.buffer.Fragments.Add( link );
					continue;
				}
				// A last dot before the last slash, or no dot at all (-1), means the final segment
				// has no extension. For example, "/a.b/page" has its dot at 2 and its slash at 4,
				// so it is accepted.
				if ( uni.LastIndexOf( '.' ) < uni.LastIndexOf( '/' ) ) {
					this.buffer.Fragments.Add( link );
					continue;
				}
				bool found = false;
				for ( int j = 0; j < rll; j++ ) {
					if ( uni.EndsWith( this.requiresList[ j ].ToString() ) ) {
						this.buffer.Fragments.Add( link );
						found = true;
						break;
					}
				}
				if ( !found ) {
					this.ejectedList.Add( link );
				}
			}
		}

		/// <summary>
		/// Returns all accepted links
		/// </summary>
		/// <returns></returns>
		public ArrayList GetOutput() {
			return this.buffer.Fragments;
		}

		/// <summary>
		/// Returns all ejected
		/// </summary>
		/// <returns></returns>
		public ArrayList GetResults() {
			return this.ejectedList;
		}

		/// <summary>
		/// Returns whether the phrase ends with any of the target strings
		/// </summary>
		/// <param name="phrase"></param>
		/// <param name="target"></param>
		/// <returns></returns>
		public static bool ContainsValue(string phrase, ArrayList target) {
			int tll = target.Count;
			// Only the phrase is lowercased, so the targets must already be lowercase.
			phrase = phrase.ToLower();
			for ( int i = 0; i < tll; i++ ) {
				if ( phrase.EndsWith( target[ i ] as string ) ) {
					return true;
				}
			}
			return false;
		}

		internal static void ApplyToolTip<T0, T1, T2>(T2 toolTip, T1 control, T0 text, char key1, int key2) where T0 : class where T1 : Control where T2 : ToolTip
		{
			toolTip.SetToolTip(control, (string)(object)text);
		}

		internal static bool MatchString<T0, T1>(T0 text, T1 value, StringComparison comparison, char key1, int key2) where T0 : class where T1 : class
		{
			// Keys combining to 38 compare the whole text, any other pair tests its ending.
			if ((key1 ^ key2) == 38)
			{
				return ((string)(object)text).Equals((string)(object)value, comparison);
			}
			return ((string)(object)text).EndsWith((string)(object)value, comparison);
		}

		internal static object GetTag<T0>(T0 control, int key1, int key2) where T0 : Control
		{
			return control.Tag;
		}

		internal static void SelectTab<T0, T1>(T1 tabControl, T0 page, int key1, int key2) where T0 : TabPage where T1 : TabControl
		{
			tabControl.SelectedTab = page;
		}

		internal sealed class ToolBarHolder
		{
			internal ToolBarButton button;
		}
	}

	/// <summary>
	/// The layout is sequential with 4-byte packing, so the field order and types must stay as they
	/// are for interop.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Auto)]
	[ComConversionLoss]
	public struct ScreenRegion
	{
		public uint Flags;
		[ComConversionLoss]
		public IntPtr Handle;
		public uint Width;
		public int Offset;
		public uint Length;
	}
}
