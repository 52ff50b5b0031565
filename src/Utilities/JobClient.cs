/*
 * A WebClient subclass that adds four fixed request headers, sends UTF-8 text with the default
 * credentials and hands each new request, with the stored timeout, to NodeWrapper.ApplyTimeout. It
 * also turns each request's headers into text kept in ResponseText. The remaining static members
 * are one-line pass-throughs, and the static constructor runs Bootstrap.Q first.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Velrinia.WebSpider;

namespace Utilities
{
	internal sealed class JobClient : WebClient
	{
        /// <summary>
        /// Set on each GetWebRequest call; it keeps its previous value when building the text
        /// fails.
        /// </summary>
        internal string ResponseText;

        /// <summary>
        /// Starts at 100 and is replaced by the constructor argument.
        /// </summary>
        int timeout = 100;

		static JobClient()
		{
			Bootstrap.Q();
		}

        /// <summary>
        /// The argument becomes the timeout and is also passed into the lookup for the second
        /// header's name.
        /// </summary>
        internal JobClient(int b)
		{
			this.timeout = b;
            this.Headers.Add(StringCodec.ResolveString(1, 'S', 1527787119), StringDecoder3.DecodeString(6, 1820859254, null));
            this.Headers.Add(ConstraintBuilder.DecodeHelpers.DecodeEntry(8, b, 12L, 296619979), ControlHelpers2.ResourceDecoder.DecodeString(8, 1336371411, 15L));
            this.Headers.Add(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(4, 1361769967, 13, 3), ExecAction.DecryptString(0, null, 531696129, 0));
            this.Headers.Add(CollectionCloner.V(8, 3, 425938949, null), ConfigHolder.TypeLookup.h(0, typeof(JobType), null, 2095205137));
			// Strings uploaded or downloaded through this client are encoded and decoded as UTF-8.
			base.Encoding = Encoding.UTF8;
			base.UseDefaultCredentials = true;
		}

        protected override WebRequest GetWebRequest(Uri address)
        {
            object obj = base.GetWebRequest(address);
            // The timeout is applied before the request is returned, so every request made by this
            // client gets it.
            NodeWrapper.ApplyTimeout(obj as WebRequest, timeout, 146, 235);
            // Any exception while reading the headers is swallowed so the request is still
            // returned.
            try
            {
                this.ResponseText = TextCodec.ConvertToString(PageResults.FilteredEnumerator.GetHeaders(obj as WebRequest, 'H', 10), 709, '˯');
            }
            catch
            {
            }
            return obj as WebRequest;
        }

		internal static Version GetRuntimeVersion(int key1, short key2)
		{
			// The version of the common language runtime the process is running on.
			return Environment.Version;
		}

		internal static int ParseLength<T0>(T0 value, short key1, char key2) where T0 : class
		{
			// A null value throws NullReferenceException, and a non-string value throws
			// InvalidCastException. Keys combining to 59 parse the text as a number instead.
			if ((key1 ^ key2) == 59)
			{
				return int.Parse((string)(object)value);
			}
			return ((string)(object)value).Length;
		}

		internal static Brush GetTextBrush(char key1, short key2)
		{
			return SystemBrushes.ControlText;
		}

		internal static void SetPushedState<T0>(T0 button, bool pushed, int key1, int key2) where T0 : ToolBarButton
		{
			button.Pushed = pushed;
		}

		internal static int GetItemCount<T0>(T0 collection, char key1, int key2) where T0 : InternalDataCollectionBase
		{
			return collection.Count;
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException when index is below 0 or above Count; an index equal
		/// to Count appends.
		/// </summary>
		internal static void InsertListItem<T0, T1>(T0 list, int index, T1 item, short key1, char key2) where T0 : ArrayList
		{
			list.Insert(index, (object)item);
		}
	}
}
