/*
 * Turns a URL into a relative local file path for a mirrored copy of a site. The scheme is cut
 * off, then one pass over the characters maps slashes to the given separator, replaces characters
 * not allowed in file names with '-', and records where the last separator, last dot, query and
 * fragment fall. For documents it may add a default page name or extension. Depending on the
 * mirroring preference, file-name length and handler URLs, it then replaces the name with an
 * unsigned hash of the normalized page URL. pageUrl is edited along with the path, so the hash
 * follows the adjusted address.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Utilities
{
	public partial class SiteCrawler : ControlHelpers3, ICrawlSink
	{
		public static string ConvertPath(string url, string pageUrl, bool isDocument, bool keepName, char separator, Velrinia.WebSpider.MirroringPreference preference)
		{
			if (url == null)
			{
				return null;
			}
			int colon = url.IndexOf(':');
			if (colon != -1 && colon + 3 < url.Length)
			{
				url = url.Substring(colon + 3);
			}
			StringBuilder stringBuilder = new StringBuilder(url);
			int lastSlash = -1;
			int lastDot = -1;
			// The negative starting values mean "not seen"; later tests check them with >= 0 or >
			// 0.
			int fragmentStart = -2;
			int queryStart = -3;
			char previous = '\0';
			for (int i = 0; i < stringBuilder.Length; i++)
			{
				char current = stringBuilder[i];
				if (current == '/' || current == '\\')
				{
					// After a query, slashes become '-' so the query stays inside one file name.
					if (queryStart > 0)
					{
						stringBuilder[i] = '-';
					}
					else if (previous == current)
					{
						stringBuilder.Remove(i, 1);
						i--;
						continue;
					}
					else
					{
						stringBuilder[i] = separator;
						// After a fragment, slashes are dashed and do not move lastSlash.
						if (fragmentStart >= 0)
						{
							stringBuilder[i] = '-';
						}
						else
						{
							lastSlash = i;
						}
					}
				}
				else if (current == '.')
				{
					lastDot = i;
				}
				else if (current == '?')
				{
					queryStart = i;
					stringBuilder[i] = '-';
				}
				else if (current == '%')
				{
					// An escape such as "%20" becomes "---" when two characters follow the '%'; a
					// trailing '%' is dashed alone.
					if (i < stringBuilder.Length - 2)
					{
						stringBuilder[i] = '-';
						stringBuilder[++i] = '-';
						stringBuilder[++i] = '-';
					}
					else
					{
						stringBuilder[i] = '-';
					}
				}
				else if (current == '#')
				{
					// For "?#", the dash left by the '?' is removed, i steps back onto the '#',
					// and the query is forgotten.
					if (previous == '?')
					{
						i--;
						stringBuilder.Remove(i, 1);
						queryStart = -3;
						pageUrl = pageUrl.Remove(pageUrl.IndexOf(StringDecoder3.DecodeString(4, 1820852989, null)), 1);
					}
					fragmentStart = i;
				}
				else if (current == ':' || current == '>' || current == '<' || current == '"' || current == '|' || current == '*' || current == '&' || current == ';')
				{
					stringBuilder[i] = '-';
				}
				previous = current;
			}

			// Matches a name ending in ".axd" with the query right after it, e.g.
			// "WebResource.axd?d=1": dot 11, query 15.
			bool isHandler = lastDot < stringBuilder.Length - 5
				&& queryStart == lastDot + 4
				&& stringBuilder[lastDot + 1] == 'a'
				&& stringBuilder[lastDot + 2] == 'x'
				&& stringBuilder[lastDot + 3] == 'd';

			if (isDocument)
			{
				// The fragment follows the last separator directly, as in "a.com/#top", so the
				// name is empty. A looked-up name is inserted before the fragment in both the path
				// and pageUrl, and the saved positions are shifted.
				if (lastSlash + 1 == fragmentStart)
				{
					stringBuilder.Insert(fragmentStart, ExtensionHelpers.Lookup(387213263, 25, 1));
					pageUrl = pageUrl.Insert(pageUrl.LastIndexOf('#'), ExtensionHelpers.Lookup(387213263, 12, 1));
					fragmentStart += ExtensionHelpers.Lookup(387213259, 18, 5).Length;
					if (lastSlash < lastDot)
					{
						lastDot += ExtensionHelpers.Lookup(387213258, 4, 4).Length;
					}
					else
					{
						lastDot = lastSlash + ConnectionLimit + 1;
					}
				}
				else if (!keepName && queryStart < 0 && (lastSlash == -1 || (lastDot < lastSlash && fragmentStart < lastSlash)))
				{
					if (stringBuilder[stringBuilder.Length - 1] == separator)
					{
						stringBuilder.Append(ExtensionHelpers.Lookup(387213254, 17, 8));
						pageUrl = pageUrl + ExtensionHelpers.Lookup(387213261, 10, 3);
						lastDot = stringBuilder.Length - ExtensionHelpers.Lookup(387213273, 10, 3).Length;
					}
					else
					{
						lastSlash = stringBuilder.Length;
						stringBuilder.Append(separator);
						stringBuilder.Append(ExtensionHelpers.Lookup(387213263, 5, 1));
						pageUrl = pageUrl + '/' + ExtensionHelpers.Lookup(387213254, 9, 8);
						lastDot = stringBuilder.Length - ExtensionHelpers.Lookup(387213277, 18, 7).Length;
					}
				}
				else if (preference.shouldAppendDefaultPageFileExtension)
				{
					// The name is tested up to the fragment only if the fragment lies past the
					// last separator; end >= 5 keeps the index checks in range.
					bool beforeFragment = fragmentStart >= lastSlash;
					int end = beforeFragment ? fragmentStart : stringBuilder.Length;
					bool hasPageExtension = end >= 5
						&& ((stringBuilder[end - 4] == '.' && stringBuilder[end - 3] == 'h' && stringBuilder[end - 2] == 't' && stringBuilder[end - 1] == 'm')
						|| (stringBuilder[end - 5] == '.' && stringBuilder[end - 4] == 'h' && stringBuilder[end - 3] == 't' && stringBuilder[end - 2] == 'm' && stringBuilder[end - 1] == 'l')
						|| (stringBuilder[end - 4] == '.' && stringBuilder[end - 3] == 'c' && stringBuilder[end - 2] == 's' && stringBuilder[end - 1] == 's')
						|| (stringBuilder[end - 3] == '.' && stringBuilder[end - 2] == 'j' && stringBuilder[end - 1] == 's'));
					if (!hasPageExtension)
					{
						if (beforeFragment)
						{
							stringBuilder.Insert(fragmentStart, ExtensionHelpers.Lookup(387213275, 30, 1));
							lastDot = fragmentStart;
							fragmentStart += ExtensionHelpers.Lookup(387213276, 10, 6).Length;
						}
						else
						{
							stringBuilder.Append(ExtensionHelpers.Lookup(387213277, 25, 7));
							lastDot = stringBuilder.Length - ExtensionHelpers.Lookup(387213273, 10, 3).Length;
						}
					}
				}
			}

			// Long names and handler URLs are converted whatever the preference says.
			bool mustConvert = stringBuilder.Length - lastSlash + 1 > PathConstants.MaxFileNameLength || isHandler;
			if (!mustConvert && preference.fileNameConversionPreference == Velrinia.WebSpider.MirroringPreference.FileNameConversionPreference.DoNotConvertAnyFileNames)
			{
				return stringBuilder.ToString();
			}

			string normalizedUrl = CrawlController.NormalizeUrl(pageUrl);
			if (isDocument)
			{
				if (!mustConvert && preference.fileNameConversionPreference == Velrinia.WebSpider.MirroringPreference.FileNameConversionPreference.ConvertOnlyMediaFileNames)
				{
					return stringBuilder.ToString();
				}
				if (fragmentStart >= 0)
				{
					int fragment = pageUrl.LastIndexOf('#');
					stringBuilder.Length = lastSlash + 1;
					// The cast to uint keeps a minus sign out of the file name.
					stringBuilder.Append((uint)normalizedUrl.GetHashCode());
					stringBuilder.Append(ExtensionHelpers.Lookup(387213277, 9, 7));
					// The fragment is taken from pageUrl, so its text is not the dashed copy.
					stringBuilder.Append(pageUrl.Substring(fragment));
				}
				else
				{
					stringBuilder.Length = lastSlash + 1;
					stringBuilder.Append((uint)normalizedUrl.GetHashCode());
					stringBuilder.Append(ExtensionHelpers.Lookup(387213279, 9, 5));
				}
			}
			else
			{
				// Non-documents are left alone when not forced and their last segment has no
				// extension, or when only page names are converted.
				if (!mustConvert && (lastSlash >= lastDot || preference.fileNameConversionPreference == Velrinia.WebSpider.MirroringPreference.FileNameConversionPreference.ConvertOnlyPageFileNames))
				{
					return stringBuilder.ToString();
				}
				if (lastDot <= lastSlash)
				{
					lastDot = stringBuilder.Length;
				}
				if (queryStart > lastDot)
				{
					stringBuilder.Remove(queryStart, stringBuilder.Length - queryStart);
				}
				// The stem between the separator and the dot becomes the hash and the extension is
				// kept, e.g. "img\photo.jpg" becomes "img\<hash>.jpg".
				stringBuilder.Remove(lastSlash + 1, lastDot - lastSlash - 1);
				stringBuilder.Insert(lastSlash + 1, (uint)normalizedUrl.GetHashCode());
			}
			return stringBuilder.ToString();
		}
	}
}
