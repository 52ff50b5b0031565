/*
 * Splits a list of link strings into those whose host equals the host of a given URL and all the
 * rest. Split appends to the two lists without clearing them, so each call adds every item again.
 */
using System;
using System.Collections;

namespace Utilities
{
    public class LinkSplitter : SpiderBase
    {
        protected ArrayList items;
        protected string baseUrl;
        protected ArrayList matchedLinks;
        protected ArrayList otherLinks;

        public LinkSplitter(ArrayList links, string url)
        {
            items = links;
            baseUrl = new Uri(url).Host;
            matchedLinks = new ArrayList();
            otherLinks = new ArrayList();
        }

        public void Split()
        {
            Uri uri;
            for (int i = 0; i < items.Count; i++)
            {
                try
                {
                    uri = new Uri(Convert.ToString(items[i]));
                    if (uri.Host == baseUrl)
                    {
                        matchedLinks.Add(items[i]);
                        continue;
                    }
                }
                catch
                {
                }

                otherLinks.Add(items[i]);
            }
        }
        public ArrayList GetMatchedLinks()
        {
            // The live list is returned, so a caller's changes alter the splitter's own results.
            return matchedLinks;
        }
        public ArrayList GetOtherLinks()
        {
            return otherLinks;
        }

        internal static long GetContentLength<T0>(T0 response, int key1, int key2) where T0 : System.Net.WebResponse
        {
            return response.ContentLength;
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct StateHolder
        {
            internal IIndexedCollection state;
        }
    }
}
