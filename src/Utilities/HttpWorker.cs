/*
 * Fetches a URL with WebRequest, following redirects by hand and retrying failed attempts, with
 * all settings and mutable progress kept in a RequestState. GetResponseWithRetry builds a fresh
 * request for every attempt and applies the user agent, headers, cookies, proxy, a start offset
 * and any form parts through WriteRequestContent. It then waits on BeginGetResponse until
 * OnResponseWait, running on a thread-pool thread, stores the response or error in the
 * AsyncRequest and signals its DoneEvent. A status above 299 that carries a location header
 * rewrites state.Url and loops, for at most 15 hops. AddRangeHeader uses a non-public header
 * method captured once by the static constructor, and GetFileName pulls a file name out of a
 * response header.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.Text;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Net.Sockets;
using System.Threading;
using System.Security.Cryptography.X509Certificates;

namespace Utilities {
    public class HttpWorker {
        /// <summary>
        /// Non-public instance method of WebHeaderCollection, looked up once by name; if the lookup
        /// finds nothing this stays null and the Invoke in AddRangeHeader throws.
        /// </summary>
        private static System.Reflection.MethodInfo addHeaderMethod;

        static HttpWorker() {
            addHeaderMethod = typeof(System.Net.WebHeaderCollection).GetMethod(ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 15, 8L, 296618946),
                                                                             System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        }

        /// <summary>
        /// Carries one download's settings between calls; GetResponseWithRetry also writes back
        /// into it, replacing Url on redirects, Request and AsyncState on every attempt, and
        /// clamping a negative ContentLength to 0.
        /// </summary>
        public class RequestState {
            public System.Net.WebRequest Request;

            public HttpWorker.AsyncRequest AsyncState;

            public string Url;

            public System.Collections.Generic.List<AccessEntry> FormParts;

            public System.Net.WebProxy Proxy;

            /// <summary>
            /// Used as the first byte of the requested range, but only while StartOffset is nonzero
            /// too; values above int.MaxValue go through AddRangeHeader because
            /// HttpWebRequest.AddRange here takes an int.
            /// </summary>
            public long ContentLength;

            /// <summary>
            /// Only tested against zero, as a gate for sending a range; its value is never sent.
            /// </summary>
            public long StartOffset;

            public int Timeout;

            /// <summary>
            /// Cast to short in GetResponseWithRetry, so values above 32767 wrap negative: 40000
            /// becomes -25536, and after one failure the count is -25537, which allows no retry.
            /// </summary>
            public ushort Retries;

            public int Pause;

            /// <summary>
            /// When true, CookieJar is attached to each HTTP request and the cookies of every
            /// response, redirects included, are added back to it; failures while adding are
            /// swallowed.
            /// </summary>
            public bool KeepCookies;

            public System.Net.CookieContainer CookieJar;

            /// <summary>
            /// Added to every HTTP request an attempt builds; null means no extra headers.
            /// </summary>
            public System.Net.WebHeaderCollection Headers;

            private FileHelpers.PatternMatcher.Payload payload = new FileHelpers.PatternMatcher.Payload();

            /// <summary>
            /// Sent as the User-Agent. The setter maps null to a fixed resolved string and one
            /// particular resolved string to null, and stores anything else unchanged.
            /// </summary>
            public string ExtraInfo {
                get { return payload.Text; }
                set {
                    if (value == null) {
                        payload.Text = StringDecoder3.DecodeString(4, 1820859252, null);
                    } else if (string.Equals(value, StringCodec.ResolveString(2, '¨', 1527787343))) {
                        payload.Text = null;
                    } else {
                        payload.Text = value;
                    }
                }
            }

            /// <summary>
            /// Splits on '\n' and trims each line, which also drops a trailing '\r', then adds it
            /// as a "name:value" header; lines that Add rejects, blank ones included, are skipped
            /// without notice. Empty or null text clears Headers to null.
            /// </summary>
            public void SetHeaders(string text) {
                if (string.IsNullOrEmpty(text)) {
                    this.Headers = null;
                    return;
                }
                string[] lines = text.Split(new char[] { '\n' });
                this.Headers = new System.Net.WebHeaderCollection();
                for (int index = 0; index < lines.Length; index++) {
                    try {
                        this.Headers.Add(lines[index].Trim());
                    } catch {
                    }
                }
            }

            public static string ParseHeaderLines(ref string text, ref System.Net.WebHeaderCollection headers) {
                if (string.IsNullOrEmpty(text)) {
                    return null;
                }
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                headers = new System.Net.WebHeaderCollection();
                string[] lines = text.Split(new char[] { '\n' });
                // Errors start from one resolved string, and the final check compares against
                // another; only a difference counts as having errors.
                string errors = StringCodec.ResolveString(2, '\u001E', 1527787343);
                for (int index = 0; index < lines.Length; index++) {
                    string line = lines[index].Trim();
                    if (string.Equals(line, string.Empty)) {
                        continue;
                    }
                    // The split is limited to two pieces so a value containing colons, such as a
                    // URL, stays whole.
                    string[] parts = line.Split(new char[] { ':' }, 2);
                    if (parts.Length != 2) {
                        // index + 1 turns the array index into a 1-based line number for the
                        // message.
                        errors = errors + string.Format(StringDecoder3.DecodeString(6, 1820859062, null), index + 1, line);
                        continue;
                    }
                    string header = string.Concat(parts[0].Trim(), CollectionCloner.DecodeText(4, 9, 425939444, null), parts[1].Trim());
                    try {
                        headers.Add(header);
                    } catch (System.Exception exception) {
                        string message = StringConcatenator.Compose<string, string, string>(exception.Message, StringDecoder.DecodeString(1133278924, 4L, 1, 11L), ExtensionHelpers.DecodeText(387219339, 3, 3), 339, 347);
                        errors = errors + string.Format(ExecAction.DecryptString(9, null, 531696169, 3), index + 1, message, line);
                        continue;
                    }
                    builder.Append(header);
                    builder.Append(StringDecoder.DecodeString(1133278922, 10L, 7, 5L));
                }
                // Text is rewritten even when errors are returned, so rejected lines are lost from
                // it.
                text = builder.ToString();
                if (!errors.Equals(StringCodec.ResolveString(1, '³', 1527787340))) {
                    return errors;
                }
                return null;
            }
        }

        /// <summary>
        /// Hands one asynchronous attempt between the waiting thread and OnResponseWait: the
        /// callback fills Response or Error and then sets DoneEvent, so those fields may be read
        /// only after DoneEvent is signaled.
        /// </summary>
        public class AsyncRequest {
            public System.Net.WebRequest Request;

            public System.Net.WebResponse Response;

            public System.Exception Error;

            public System.IAsyncResult AsyncResult;

            /// <summary>
            /// Starts unsignaled; DisposeWaitHandle is what closes it.
            /// </summary>
            public System.Threading.ManualResetEvent DoneEvent = new System.Threading.ManualResetEvent(false);

            public AsyncRequest(System.Net.WebRequest request, System.IAsyncResult asyncResult) {
                Request = request;
                this.AsyncResult = asyncResult;
            }

            /// <summary>
            /// Accepts null and swallows any exception from Close, so it can be called during
            /// cleanup without checks.
            /// </summary>
            public static void DisposeWaitHandle(HttpWorker.AsyncRequest request) {
                try {
                    if (request != null && request.DoneEvent != null) {
                        request.DoneEvent.Close();
                    }
                } catch (System.Exception) {
                }
            }
        }

        /// <summary>
        /// Returns null for non-HTTP responses, a missing header, or a file name that is empty or
        /// equal to a resolved string. The header is split on ';' and the first trimmed part that
        /// matches either of two prefixes decides the result; other parts are skipped. The result
        /// is trimmed of quotes and whitespace, and invalid path characters are replaced with '-'.
        /// </summary>
        public static System.String GetFileName(System.Net.WebResponse response) {
            System.Net.HttpWebResponse httpResponse = response as System.Net.HttpWebResponse;
            if (httpResponse == null) {
                return null;
            }
            string disposition = httpResponse.Headers[ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 6, 6L, 296618905)];
            if (disposition == null) {
                return null;
            }
            string[] parts = disposition.Split(new char[] { ';' });
            for (int index = 0; index < parts.Length; index++) {
                string part = parts[index].Trim();
                string name = null;
                if (part.StartsWith(StringCodec.ResolveString(2, '¬', 1527786315))) {
                    // The name starts at index 9, and only if the part is longer than 9 and that
                    // character is not '='; otherwise name stays null and the method returns null.
                    if (part.Length > 9 && part[9] != '=') {
                        name = part.Substring(9);
                    }
                } else if (part.StartsWith(ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 9, 0L, 296618895))) {
                    name = part.Substring(10);
                    // For text such as "abc''file.txt" after the first 10 characters, the name
                    // becomes what follows the pair of single quotes, giving "file.txt".
                    int quote = name.IndexOf('\'');
                    if (quote != -1 && (quote + 2) < name.Length && name[quote + 1] == '\'') {
                        name = name.Substring(quote + 2);
                    }
                } else {
                    continue;
                }
                if (name == null) {
                    return null;
                }
                name = name.Trim(new char[] { '"', ' ' });
                if (name.Equals(StringCodec.ResolveString(6, '`', 1527787339))) {
                    return null;
                }
                return PathHelper.ReplaceInvalidPathChars(name.Trim(new char[] { '"', '\'', ' ', '\t', '\n', '\r' }), '-');
            }
            return null;
        }

        /// <summary>
        /// Through reflection, reads a non-public static field of HttpWebRequest, runs a non-public
        /// static method to fill it if it is null, then sets a non-public bool field on the object
        /// it holds. That object comes from a static field, so the change is shared rather than per
        /// request. Any missing member or failure is swallowed, leaving the call with no effect.
        /// </summary>
        public static void SetInternalFlag(bool value) {
            try {
                System.Type requestType = typeof(System.Net.HttpWebRequest);
                System.Reflection.FieldInfo field = requestType.GetField(ControlHelpers2.ResourceDecoder.DecodeString(7, 1336372373, 11L),
                                                                          System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
                object instance = field.GetValue(requestType);
                if (instance == null) {
                    System.Reflection.MethodInfo initializer = requestType.GetMethod(ConstraintBuilder.DecodeHelpers.DecodeEntry(5, 2, 1L, 296618929),
                                                                                    System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
                    initializer.Invoke(requestType, null);
                    instance = field.GetValue(requestType);
                }
                System.Reflection.FieldInfo flag = instance.GetType().GetField(ExecAction.DecryptString(14, null, 531693999, 8),
                                                                              System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                flag.SetValue(instance, value);
            } catch (System.Exception) {
            }
        }

        public static void AddRangeHeaderFrom(System.Net.HttpWebRequest request, long from) {
            HttpWorker.AddRangeHeader(request, from, -1L);
        }

        /// <summary>
        /// Adds a range starting at from, ending at to or open-ended. Throws on a null request or a
        /// negative from. Any to below from, -1 included, makes the range open-ended: from 5, to 2
        /// gives an open range from 5. Taking long lets offsets above int.MaxValue through.
        /// </summary>
        public static void AddRangeHeader(System.Net.HttpWebRequest request, long from, long to) {
            if (request == null) {
                throw new System.ArgumentNullException(ExtensionHelpers.DecodeText(387216491, 19, 1));
            }
            if (from < 0) {
                throw new System.ArgumentOutOfRangeException(StringDecoder3.DecodeString(4, 1820859403, null), StringCodec.ResolveString(6, '\u0083', 1527786331));
            }
            if (to < from) {
                to = -1L;
            }
            string name = ExtensionHelpers.DecodeText(387216506, 13, 5);
            string range = string.Format(StringDecoder3.DecodeString(8, 1820859407, null), from, (to == -1L) ? StringCodec.ResolveString(6, 'ü', 1527787339) : to.ToString());
            addHeaderMethod.Invoke(request.Headers, new object[] { name, range });
        }

        /// <summary>
        /// Applies FormParts to the current attempt's request and must run before the response is
        /// requested. Full entries match state.Url exactly, or always when Target is null. They
        /// need an HTTP request and non-null Data, and set method, content type and length before
        /// writing Data as the body. Key entries match when Target occurs anywhere in the URL and
        /// assign Credentials, so the last matching Key entry wins.
        /// </summary>
        internal static void WriteRequestContent(HttpWorker.RequestState state, System.Net.HttpWebRequest request) {
            foreach (AccessEntry entry in state.FormParts) {
                switch (entry.Kind) {
                    case AccessKind.Full:
                        if (entry.Target != null) {
                            if (!string.Equals(state.Url, entry.Target)) {
                                continue;
                            }
                        }
                        if (request == null) {
                            continue;
                        }
                        if (entry.Data == null) {
                            continue;
                        }
                        request.Method = StringDecoder3.DecodeString(4, 1820859411, null);
                        request.ContentType = ControlHelpers2.ResourceDecoder.DecodeString(0, 1336372448, 11L);
                        request.ContentLength = entry.Data.Length;
                        using (System.IO.Stream stream = request.GetRequestStream()) {
                            stream.Write(entry.Data, 0, entry.Data.Length);
                        }
                        continue;
                    case AccessKind.Key:
                        if (entry.Target != null) {
                            if (state.Url.IndexOf(entry.Target) == -1) {
                                continue;
                            }
                        }
                        state.Request.Credentials = (System.Net.ICredentials)entry.Credential;
                        continue;
                    default:
                        continue;
                }
            }
        }

        /// <summary>
        /// Returns the first response that is not followed as a redirect. Returns null when the URL
        /// cannot be created, retries run out, Timeout is not positive, or 15 redirects have been
        /// followed. Retries and redirects share one loop, so a retry count is not reset by a
        /// redirect.
        /// </summary>
        public static System.Net.WebResponse GetResponseWithRetry(HttpWorker.RequestState state) {
            state.Url = state.Url.Trim();
            byte redirectsLeft = 15;
            System.Net.WebResponse response = null;
            // Failed attempts are counted against Retries; with Retries 3, up to four attempts
            // are made before null is returned.
            short retriesLeft = (short)state.Retries;
            // Timeout is never decremented here; besides gating the loop, it is passed as the
            // wait timeout in milliseconds to both the synchronous and asynchronous paths.
            while (state.Timeout > 0 && redirectsLeft > 0) {
                // A response left from the previous pass is a redirect being followed; its request
                // is aborted and the response closed before the next request is built.
                if (response != null) {
                    if (state.Request != null) {
                        try {
                            state.Request.Abort();
                        } catch {
                        }
                    }
                    try {
                        response.Close();
                    } catch {
                    }
                }
                try {
                    // A malformed URL or unsupported scheme ends the call with null at once,
                    // without using a retry.
                    state.Request = System.Net.WebRequest.Create(state.Url);
                } catch {
                    return null;
                }
                System.Net.HttpWebRequest request = state.Request as System.Net.HttpWebRequest;
                if (request != null) {
                    // Automatic redirects are off so each hop goes back through this loop and gets
                    // the headers, cookies and redirect count applied here.
                    request.AllowAutoRedirect = false;
                    Equality.RequestSettings.Enable<System.Net.HttpWebRequest>(request, true, 97, 19);
                    ToolbarForm.ConfigureRequest<System.Net.HttpWebRequest>(request, true, 477, 445);
                    request.ProtocolVersion = new System.Version(1, 1);
                    request.UserAgent = state.ExtraInfo;
                    request.Accept = ControlHelpers2.ResourceDecoder.DecodeString(0, 1336371419, 6L);
                    if (state.Headers != null) {
                        try {
                            request.Headers.Add(state.Headers);
                        } catch {
                        }
                    }
                    if (state.KeepCookies) {
                        request.CookieContainer = state.CookieJar;
                    }
                }
                // Clamping writes back into state: a negative ContentLength becomes 0 and still
                // sends a range from 0 on this pass, but on the next attempt the zero fails this
                // test and no range is added. 3000000000, above int.MaxValue, takes the
                // AddRangeHeader path.
                if (state.ContentLength != 0 && state.StartOffset != 0) {
                    if (state.ContentLength < 0) {
                        state.ContentLength = 0;
                    }
                    if (request != null) {
                        if (state.ContentLength > 2147483647L) {
                            AddRangeHeader(request, state.ContentLength, -1L);
                        } else {
                            request.AddRange((int)state.ContentLength);
                        }
                    } else if (state.Request is SocketWebRequest
                               || string.Equals(state.Request.GetType().ToString(), ConstraintBuilder.DecodeHelpers.DecodeEntry(5, 14, 1L, 296618917))) {
                        System.Type requestType = state.Request.GetType();
                        requestType.InvokeMember(ConfigHolder.TypeLookup.DecodeText(0, typeof(ResponseWrapper), null, 2095205998),
                                                 System.Reflection.BindingFlags.SetProperty, null, state.Request, new object[] { state.ContentLength });
                    }
                }
                if (state.Proxy != null) {
                    state.Request.Proxy = state.Proxy;
                }
                try {
                    if (state.Pause > 0) {
                        // A positive Pause is a fixed delay before every attempt, retries and
                        // redirect hops included, not a limit on the response.
                        System.Threading.Thread.Sleep(state.Pause);
                    }
                    // Body and credentials are written again on every attempt because each pass
                    // creates a new request.
                    if (state.FormParts != null) {
                        WriteRequestContent(state, request);
                    }
                    // The blocking path is used only for non-HTTP requests on a runtime with major
                    // version 1; it relies on the request's own Timeout instead of the thread-pool
                    // wait.
                    if (request == null && System.Environment.Version.Major == 1) {
                        state.Request.Timeout = state.Timeout;
                        response = state.Request.GetResponse();
                    } else {
                        // The callback runs once, either on completion or after Timeout
                        // milliseconds, and always sets DoneEvent, so this WaitOne cannot block
                        // forever.
                        System.IAsyncResult result = state.Request.BeginGetResponse(null, null);
                        state.AsyncState = new HttpWorker.AsyncRequest(state.Request, result);
                        System.Threading.ThreadPool.RegisterWaitForSingleObject(result.AsyncWaitHandle, new System.Threading.WaitOrTimerCallback(OnResponseWait),
                                                                                state.AsyncState, state.Timeout, true);
                        state.AsyncState.DoneEvent.WaitOne();
                        response = state.AsyncState.Response;
                        // A stored error is rethrown so the catch below handles it like any other
                        // failure and counts it against the retries.
                        if (state.AsyncState.Error != null) {
                            throw state.AsyncState.Error;
                        }
                    }
                } catch (System.Exception) {
                    if (state.Request != null) {
                        // A wait ended by an interrupt or abort leaves its request open: it is
                        // aborted so its connection is released, as a redirect's is above.
                        try {
                            state.Request.Abort();
                        } catch {
                        }
                        // With Retries 0 the count drops to -1 and the first condition fails, so
                        // the first failure returns null.
                        retriesLeft--;
                        if (state.Retries > 0 && retriesLeft > -1) {
                            continue;
                        }
                    }
                    return null;
                }
                // Non-HTTP responses are returned as they are, with no cookie, status or redirect
                // handling.
                if (request == null) {
                    return response;
                }
                System.Net.HttpWebResponse httpResponse = (System.Net.HttpWebResponse)response;
                if (state.KeepCookies) {
                    try {
                        state.CookieJar.Add(httpResponse.Cookies);
                    } catch {
                    }
                }
                // Any status up to 299 counts as final and is returned to the caller unclosed.
                if ((int)httpResponse.StatusCode <= 299) {
                    return response;
                }
                // A status above 299 without a location header is also returned as the final
                // response.
                string location = httpResponse.Headers[ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 5, 15L, 296618967)];
                if (location == null) {
                    return response;
                }
                // A location that PathHelper does not accept as a drive path is combined with the
                // current URL's directory and file-name parts; otherwise it replaces the URL
                // outright.
                if (!PathHelper.IsValidDrivePath(location)) {
                    state.Url = PathHelper.CombinePaths(PathHelper.GetDirectoryPath(state.Url, false), PathHelper.GetFileName(state.Url), location);
                } else {
                    state.Url = location;
                }
                redirectsLeft--;
            }
            return null;
        }

        /// <summary>
        /// Runs once per attempt on a thread-pool thread, either when the wait handle is signaled
        /// or when Timeout elapses. On timeout it aborts the request and stores a new exception;
        /// otherwise it calls EndGetResponse and stores the response or the exception it throws.
        /// DoneEvent is set last, after Response and Error are written.
        /// </summary>
        private static void OnResponseWait(System.Object context, bool timedOut) {
            HttpWorker.AsyncRequest pending = (HttpWorker.AsyncRequest)context;
            if (timedOut) {
                System.Net.WebRequest request = pending.Request;
                if (request != null) {
                    request.Abort();
                    pending.Request = null;
                }
                pending.Response = null;
                pending.Error = new System.Exception(StringCodec.ResolveString(4, 'Ö', 1527786353));
            } else {
                try {
                    pending.Response = pending.Request.EndGetResponse(pending.AsyncResult);
                } catch (System.Exception exception) {
                    pending.Response = null;
                    pending.Error = exception;
                }
            }
            pending.DoneEvent.Set();
        }
    }
}
