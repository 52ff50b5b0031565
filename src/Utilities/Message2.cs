/*
 * Holds a message body and subject, either in a backing MessageStore when Native is set, or
 * otherwise in the Properties dictionary under the keys "Body" and "Subject". Both properties'
 * getters and setters make that same choice on each call. CopyFrom copies between instances of the
 * exact same runtime type. The remaining static helpers forward directly to framework calls.
 */
using System.Drawing;
using System.Net;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;
namespace Utilities {
	[XmlType(IncludeInSchema=false)]
	public sealed class Message2 : NodeWrapper {
		public Message2() : base() {
		}
		/// <summary>
		/// Assigns through the property setters, so the values take the same route as any later
		/// assignment.
		/// </summary>
		public Message2(string body, string subject) {
			Body = body;
			Subject = subject;
		}
		internal Message2(MessageStore store) {
			Native = store;
		}
		[XmlElement("Body")]
		public string Body
		{
			get
			{
				if (Native != null) {
					return ((MessageStore)(object) Native).h();
				}
				// Returns null when the key has never been set, instead of throwing.
				return ((Properties.ContainsKey("Body")) ? ((string) Properties["Body"]) : (null));
			}
			set
			{
				if (Native != null) {
					((MessageStore)(object) Native).A(value);
				} else {
					Properties["Body"]=value;
				}
			}
		}
		public string Subject
		{
			get
			{
				if (Native != null) {
					return ((MessageStore)(object) Native).B();
				}
				return ((Properties.ContainsKey("Subject")) ? ((string) Properties["Subject"]) : (null));
			}
			set
			{
				if (Native != null) {
					((MessageStore)(object) Native).M(value);
				} else {
					Properties["Subject"]=value;
				}
			}
		}
		protected override void CopyFrom(NodeWrapper source) {
			// This requires an exact type match, so a source of any other type leaves this
			// instance unchanged.
			if (source.GetType()==GetType()) {
				base.CopyFrom(source);
				// The values go through this instance's own setters, so they land in its store or
				// in its Properties.
				Subject = ((Message2) source).Subject;
				Body = ((Message2) source).Body;
			}
		}
		public override string ToString() {
			return StaticHolder.O<string, object, object, object>(TextResources.GetJoinText(), Subject, Body, Id, 934, 964);
		}
		internal static int ComputeWidth(ref Size size, int seedA, int seedB) {
			return size.Width;
		}
		internal static byte[] ComputeDigest<THash>(THash algorithm, byte[] data, int seedA, int seedB) where THash : HashAlgorithm {
			return algorithm.ComputeHash(data);
		}
		internal static IWebProxy GetDefaultProxy(int seedA, short seedB) {
			return WebRequest.DefaultWebProxy;
		}
		internal static int GetImageWidth<TImage>(TImage image, int seedA, char seedB) where TImage : Image {
			return image.Width;
		}
		internal static void BeginListUpdate<TList>(TList list, char seedA, int seedB) where TList : ListBox {
			list.BeginUpdate();
		}
		internal sealed class Binding {
			internal ControlLocator Handle;
			internal CacheSession Policy;
			internal IEntryCollection State;
			internal Binding() {
			}
		}
	}
}
