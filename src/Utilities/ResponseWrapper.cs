/*
 * Adapts a SocketWebRequest into a WebResponse. Length and URI come from the connection, content
 * type and headers are stored locally, and the body is read through the connection's data socket.
 * Close shuts the connection's sockets and then any stream that GetResponseStream made.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;

namespace Utilities {
    public class ResponseWrapper : WebResponse {
        protected Uri RequestUri;
        protected long declaredLength = -1;
        protected string mediaType = "text/html";
        protected WebHeaderCollection HeaderStore = new WebHeaderCollection();
        protected SocketWebRequest Connection;
        protected NetworkStream ResponseStream;

        public ResponseWrapper(SocketWebRequest connection) {
            this.Connection = connection;
        }

        /// <summary>
        /// The setter only stores declaredLength, while the getter always reports the connection's
        /// length.
        /// </summary>
        public override long ContentLength {
            get { return Connection.ContentLength; }
            set { declaredLength = value; }
        }
        public override string ContentType {
            get { return mediaType; }
            set { mediaType = value; }
        }
        public override Uri ResponseUri {
            get { return Connection.RequestUri; }
        }
        public override WebHeaderCollection Headers {
            get { return HeaderStore; }
        }
        public override void Close() {
            if (Connection != null) Connection.CloseSockets();
            if (ResponseStream != null) ResponseStream.Close();
        }
        public override System.IO.Stream GetResponseStream() {
            // Each call wraps the data socket in a new NetworkStream and overwrites the field, so
            // Close closes only the latest stream.
            ResponseStream = new NetworkStream(Connection.GetDataSocket());
            return ResponseStream;
        }

        /// <summary>
        /// Only reader and name affect the result. Name is cast through object to string, so a
        /// non-string T1 throws InvalidCastException.
        /// </summary>
        internal static bool HasAttribute<T0, T1>(T0 reader, T1 name, int key1, int key2) where T0 : System.Xml.XmlReader where T1 : class {
            return reader.MoveToAttribute((string)(object)name);
        }
    }
}
