/*
 * Sorts a list of URLs by the size each server reports. FetchPages requests every URL in turn,
 * reads the response's ContentLength, and files the URL into the pages list when the size falls
 * within the range, or into the Fragments list otherwise. GetPages and GetFailures only return
 * those lists, so they hold filtered results only after FetchPages has run. MeasureDownload totals
 * the reported sizes of a separate list. The static helpers each pass their arguments to one
 * library member.
 */
using System;
using System.Collections;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace Utilities
{
	public class UrlFetcher : SpiderBase
	{
		public UrlFetcher(ArrayList _sourceURLs, Velrinia.WebSpider.SizeRange sr)
		{
			this.urls.Segments = _sourceURLs;
			this.sizeRange = sr;
			this.pages = new ArrayList();
			this.urls.Fragments = new ArrayList();
		}

		public void FetchPages()
		{
			// A range of -1 to -1 turns filtering off: the source list becomes the result and no
			// requests are made.
			if (this.sizeRange.GetFromBytes() == -1L && this.sizeRange.GetToBytes() == -1L)
			{
				this.pages = this.urls.Segments;
				return;
			}
			long num = (long)this.urls.Segments.Count;
			long num2 = this.sizeRange.GetFromBytes();
			long num3 = this.sizeRange.GetToBytes();
			for (int i = 0; i < num; i++)
			{
				// A URL whose request throws ends up in neither list, because the empty catch
				// swallows the error.
				try
				{
					string text = Convert.ToString(this.urls.Segments[i]);
					HttpWebResponse httpWebResponse = (HttpWebResponse)WebRequest.Create(text).GetResponse();
					long contentLength = httpWebResponse.ContentLength;
					httpWebResponse.Close();
					// ContentLength is -1 when the server sends no length. For example, with a
					// range of 1000 to -1, a 5000-byte page is kept because -1 leaves the top of
					// the range open, while a 500-byte page goes to Fragments.
					if (num2 <= contentLength && (num3 == -1L || num3 >= contentLength))
					{
						this.pages.Add(text);
					}
					else
					{
						this.urls.Fragments.Add(text);
					}
				}
				catch
				{
				}
			}
		}

		public ArrayList GetPages()
		{
			return this.pages;
		}

		public ArrayList GetFailures()
		{
			return this.urls.Fragments;
		}

		public long MeasureDownload(ArrayList _sourceURLs)
		{
			long num = (long)_sourceURLs.Count;
			long num2 = 0L;
			for (int i = 0; i < num; i++)
			{
				try
				{
					HttpWebResponse httpWebResponse = (HttpWebResponse)WebRequest.Create(Convert.ToString(_sourceURLs[i])).GetResponse();
					long contentLength = httpWebResponse.ContentLength;
					// Unknown lengths add nothing to the total. Any request error is rethrown,
					// which ends the whole measurement.
					if (contentLength != -1L)
					{
						num2 += contentLength;
					}
					httpWebResponse.Close();
				}
				catch
				{
					throw;
				}
			}
			return num2;
		}

		internal static void ApplyDialogOptions<T0>(T0 dialog, bool checkFileExists, short token, int seed) where T0 : FileDialog
		{
			dialog.CheckFileExists = checkFileExists;
		}

		internal static void StoreEntry<T0, T1, T2>(T1 table, T2 key, T0 value, short token, int seed) where T1 : Hashtable
		{
			table[key] = value;
		}

		internal static string ReadAttribute<T0, T1>(T1 reader, T0 name, int seed, short token) where T0 : class where T1 : XmlReader
		{
			return reader[name as string];
		}

		internal static int CompareStrings<T0, T1>(T1 first, T0 second, bool ignoreCase, int seed, int token) where T0 : class where T1 : class
		{
			return string.Compare(first as string, second as string, ignoreCase);
		}

		internal static object GetItemAt<T0>(T0 list, int index, int seed, short token) where T0 : ArrayList
		{
			return list[index];
		}

		internal static SecurityProtocolType GetSecurityProtocol(short token, char seed)
		{
			return ServicePointManager.SecurityProtocol;
		}

		internal static Cursor GetDefaultCursor(short token, short seed)
		{
			return Cursors.Default;
		}

		internal static IPHostEntry ResolveHost<T0>(T0 hostName, int seed, char token) where T0 : class
		{
			return Dns.Resolve(hostName as string);
		}

		/// <summary>
		/// Holds the bounds in bytes, where -1 marks an open bound, as FetchPages checks.
		/// </summary>
		private Velrinia.WebSpider.SizeRange sizeRange;

		private ArrayList pages;

		private PathHelper.PathBuffer urls = new PathHelper.PathBuffer();

		[StructLayout(LayoutKind.Auto)]
		internal struct ParserState
		{
			internal string i;

			internal int D;

			internal int U;

			internal bool o;

			internal int L;

			internal string F;
		}
	}
}
