/*
 * Fetches one URL, saves or parses its body according to content type, and closes the streams.
 * ProcessUrl retries the request without a trailing slash while the job is still registered. It
 * returns early when the job's stored lastModified value equals the new header value. It records
 * the final response URL and optionally wraps the body in a GZipStream. It then routes the body to
 * file saving, FetchStart, tag-by-tag link parsing, or ProcessResponse. SplitPath turns a URL's
 * save path into the segments kept in Links2.
 */
using System;
using System.IO.Compression;
using System.Net;
using Velrinia.WebSpider;

namespace Utilities
{
    public partial class SiteCrawler : ControlHelpers3, ICrawlSink
    {
        protected void ProcessUrl(string c)
        {
            while (true)
            {
                // Byte counters and the context offsets are reset on every attempt, so a retried
                // request starts clean; ByteCount stays -1 until a response supplies a length.
                base.BytesReceived = 0L;
                base.ByteCount = -1L;
                Context2.Url = c;
                Context2.ContentLength = 0L;
                Context2.StartOffset = 0L;
                Response = HttpWorker.GetResponseWithRetry(Context2);
                Request = Context2.Request;
                Connection = Context2.AsyncState;
                if (Response != null)
                {
                    break;
                }
                if (c[c.Length - 1] == '/' && Context.mainJobAdapter.ContainsJob(base.Job))
                {
                    c = c.Substring(0, c.Length - 1);
                    continue;
                }
                throw new WebException(ConstraintBuilder.DecodeHelpers.DecodeEntry(2, 13, 5L, 296616309) + c);
            }
            base.ByteCount = Response.ContentLength;
            base.Job.size = (int)base.ByteCount;
            if (base.Job is Job2)
            {
                Job2 job = (Job2)base.Job;
                // On the first fetch the header value is only stored. On later fetches an equal
                // value means the body is not read again.
                if (job.lastModified == null)
                {
                    job.lastModified = Response.Headers[ExecAction.DecryptString(10, null, 531700970, 8)];
                }
                else
                {
                    string text = Response.Headers[ExecAction.DecryptString(7, null, 531700963, 1)];
                    if (string.Equals(job.lastModified, text))
                    {
                        CloseStreams();
                        return;
                    }
                    job.lastModified = text;
                }
            }
            // The final response URL, which can differ from c, is kept in state.i; its directory
            // and file-name parts go into Host and UserAgent.
            state.i = Response.ResponseUri.AbsoluteUri;
            base.Host = PathHelper.GetDirectoryPath(state.i, false);
            base.UserAgent = PathHelper.GetFileName(state.i);
            SplitPath(c);
            ResponseStream = Response.GetResponseStream();
            object obj = Response.Headers[ControlHelpers2.ResourceDecoder.DecodeString(2, 1336376042, 1L)];
            if (obj is string && ((string)obj).Equals(CollectionCloner.V(8, 26, 425935356, c)))
            {
                // leaveOpen is true, so the wrapper does not close the underlying response stream.
                ResponseStream = new GZipStream(ResponseStream, CompressionMode.Decompress, true);
            }
            if (Response.ContentType != null)
            {
                if (Response.ContentType.IndexOf(ControlHelpers2.ResourceDecoder.DecodeString(5, 1336369436, 5L)) != -1)
                {
                    cursor = ContentKind.Image;
                    if (IsSkipped)
                    {
                        CheckUrl();
                    }
                    else
                    {
                        WriteResponseFile(Response, GetLocalPath(base.Job.url));
                    }
                }
                else if (Response.ContentType.IndexOf(CollectionCloner.V(3, 26, 425942117, c)) != -1)
                {
                    cursor = ContentKind.Script;
                    FetchStart();
                }
                else if (Response.ContentType.Length != 0 && Response.ContentType.StartsWith(ExtensionHelpers.k(387216742, 19, 0)))
                {
                    cursor = ContentKind.None;
                    PendingText = Response.ContentType;
                    // When Cancelled is set and the final URL differs from the requested one, the
                    // document is saved under both and the path segments are rebuilt from the
                    // final URL. The final URL is added to the current set unless some set already
                    // holds it.
                    if (Cancelled)
                    {
                        if (!c.Equals(state.i))
                        {
                            SaveDocument(c, state.i);
                            SplitPath(state.i);
                        }
                        if (!jobAdapter.ContainsLinkInAnySet(ref state.i))
                        {
                            jobAdapter.AddLinkToCurrent(ref state.i);
                        }
                    }
                    int temp;
                    // Characters are read until -1; each 60 ('<') starts a tag, which ReadTag
                    // reads and ParseLinks scans for links.
                    while ((temp = ReadStreamLoop()) != -1)
                    {
                        if (temp == 60)
                        {
                            LinkScanState tag = ReadTag();
                            ParseLinks(ref tag);
                        }
                    }
                }
                else
                {
                    cursor = ContentKind.Anchor;
                    ProcessResponse(Response);
                }
            }
            CloseStreams();
        }

        private void SplitPath(string c)
        {
            // Only same-host URLs are split. A null converted path leaves Links2 as it was.
            if (IsSameHost)
            {
                string path = ConvertPath(GetSavePath(c, SaveOptions),
                    StringCodec.ResolveString(8, 'Ñ', 1527787333),
                    false,
                    true,
                    '/',
                    Mirroring);
                if (path != null)
                {
                    Links2 = path.Split('/');
                }
            }
        }
    }
}
