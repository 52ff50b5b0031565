/*
 * Reads response bytes through a 5120-byte buffer using timed, retried asynchronous reads, and
 * uses the content type and download rules to decide whether a response is saved or passed on as a
 * found link. ProcessResponse is the entry point: it checks the type's category and may write the
 * body to a local file. It then derives an extension, files a ConfigEntry through Normalizer and
 * records link bytes in Buffer. The Cancelled flag gates every write, both to disk and to Buffer.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;

using Velrinia.WebSpider;

namespace Utilities{
//------------------------------------------------------//

public partial class SiteCrawler:ControlHelpers3,ICrawlSink
{
  /// <summary>
  /// Returns the next nonzero byte as 1–255, or -1 as soon as a read yields zero bytes; a read
  /// still failing after its retries throws ResourceDecoder. Every byte taken, zeros included, is
  /// counted in BytesReceived and count.
  /// </summary>
  private int ReadStreamLoop()
  {
    byte value;
    do
    {
      // Once the index reaches the byte count of the last read, the buffer is refilled and the
      // index reset to zero.
      if(ReadIndex==state.U)
      {
        ControlHelpers2.AsyncStreamState readState=null;
        // Retries is the retry budget, so a chunk read is tried at most Retries+1 times.
        ushort attemptsLeft=Retries;
        bool retry=true;
        while(retry)
        {
          IAsyncResult result=ResponseStream.BeginRead(readBuffer,0,5120,null,null);
          readState=new ControlHelpers2.AsyncStreamState(ResponseStream,result);
          // The wait callback finishes the read or ends it at base.Timeout milliseconds, and
          // readState.Completed is signalled either way.
          ThreadPool.RegisterWaitForSingleObject(result.AsyncWaitHandle,new WaitOrTimerCallback(ControlHelpers2.FinishAsyncRead),readState,base.Timeout,true);
          readState.Completed.WaitOne();
          // A result of -1 marks a failed or timed-out read. Cancelled2 stops retrying at once,
          // and the sleep of state.D milliseconds happens only before another attempt.
          retry=!Cancelled2&&readState.Result==-1&&attemptsLeft-->0;
          if(retry&&state.D>0)
          {
            Thread.Sleep(state.D);
          }
        }
        if(readState.Result==-1)
        {
          throw new ControlHelpers2.ResourceDecoder();
        }
        if(readState.Result==0)
        {
          return -1;
        }
        state.U=readState.Result;
        ReadIndex=0;
      }
      // When Cancelled is set, every byte, including the skipped zeros, is also copied into
      // Buffer.
      value=readBuffer[ReadIndex++];
      base.BytesReceived++;
      base.count++;
      if(Cancelled)
      {
        Buffer.Add(value);
      }
    }while(value==0);
    return value;
  }

  /// <summary>
  /// Creates the file at path and copies the body in 1024-byte blocks until Read returns zero. Both
  /// streams are closed before the handle is released.
  /// </summary>
  private bool WriteResponseFile(WebResponse response,string path)
  {
    if(!Cancelled)
    {
      return false;
    }
    ControlFinder.ControlFinder.g(path);
    IntPtr handle=IntPtr.Zero;
    Stream output=ControlFinder.ControlFinder.O(ref path,ref handle,FileAccess.Write,FileMode.Create);
    Stream input=response.GetResponseStream();
    int size=1024;
    byte[] buffer=new byte[size];
    int read=0;
    while((read=input.Read(buffer,0,size))>0)
    {
      ((FileStream)output).Write(buffer,0,read);
    }
    input.Close();
    ((FileStream)output).Close();
    ControlFinder.ControlFinder.c(ref handle);
    return true;
  }

  private bool SaveResponseFile(WebResponse response)
  {
    if(!Cancelled)
    {
      return false;
    }
    // For the same host, hyphens in the local path are replaced before the file is written.
    string path=GetLocalPath(base.Job.url);
    if(IsSameHost)
    {
      ReplaceHyphens(ref path);
    }
    return this.WriteResponseFile(response,path);
  }

  protected bool ProcessResponse(WebResponse response)
  {
    string contentType=response.ContentType;
    // With the default category allowed, only types starting with 'i' are saved here; a failed
    // save, or any other type, falls through to the link handling below.
    if(base.DownloadRules.HasFileType(DownloadConstrains.ConstraintKeys.DefaultCategoryKey))
    {
      if(contentType.Length>0&&contentType[0]=='i'&&this.SaveResponseFile(response))
      {
        return true;
      }
    }
    else if(contentType.Length>0&&contentType[0]=='i')
    {
      if(!base.DownloadRules.HasFileType(DownloadConstrains.ConstraintKeys.LookupKeyF))
      {
        return false;
      }
      if(this.SaveResponseFile(response))
      {
        return true;
      }
    }
    else if(contentType.StartsWith(ConstraintBuilder.DecodeHelpers.DecodeEntry(5,2,10L,296616646)))
    {
      if(!base.DownloadRules.HasFileType(DownloadConstrains.ConstraintKeys.LookupKeyX))
      {
        return false;
      }
    }
    else if(contentType.Length>0&&contentType[0]=='v')
    {
      if(!base.DownloadRules.HasFileType(DownloadConstrains.ConstraintKeys.LookupKeyC))
      {
        return false;
      }
    }
    else if(!base.DownloadRules.HasFileType(DownloadConstrains.ConstraintKeys.LookupKeyV)
      &&!base.DownloadRules.HasFileType(DownloadConstrains.ConstraintKeys.LookupKeyO)
      &&!base.DownloadRules.HasFileType(DownloadConstrains.ConstraintKeys.LookupKeyB)
      &&!base.DownloadRules.HasFileType(DownloadConstrains.ConstraintKeys.LookupKeyD)
      &&!base.DownloadRules.HasFileType(DownloadConstrains.ConstraintKeys.LookupKeyA))
    {
      return false;
    }

    string extension=null;
    string fileName=HttpWorker.GetFileName(response);
    bool hasFileName=!string.IsNullOrEmpty(fileName);
    // A file name such as "report.tar.gz" gives "gz", and a name with no dot gives a null
    // extension.
    if(hasFileName)
    {
      int dotIndex=fileName.LastIndexOf('.');
      extension=dotIndex!=-1?fileName.Substring(dotIndex+1):null;
    }
    else
    {
      extension=CrawlController.ExtractPath(response.ResponseUri.AbsoluteUri);
    }
    // For page extensions the subtype after the slash is used instead, so "text/html" yields
    // "html", while "image/svg+xml" keeps the page extension because of the '+'.
    if(CurrentPage.HasExtension(extension))
    {
      string pageExtension=extension;
      int slashIndex=contentType.IndexOf('/');
      extension=slashIndex!=-1?contentType.Substring(slashIndex+1):null;
      if(extension!=null&&(extension.IndexOf('-')!=-1||extension.IndexOf('+')!=-1))
      {
        extension=pageExtension;
      }
    }

    bool redirected=response.ResponseUri.AbsoluteUri!=base.Job.url;
    string responseUrl=Response.ResponseUri.AbsoluteUri;
    string normalizedUrl=CrawlController.NormalizeUrl(responseUrl);
    // The URL is removed from Context unless the response was redirected and also named a file.
    if(!redirected||!hasFileName)
    {
      Context.RemoveUrl(normalizedUrl);
    }
    ConfigEntry entry=new ConfigEntry(responseUrl,base.Job.description,extension,redirected?LinkKind.t:LinkKind.f);
    bool known=false;
    // ProcessJob returning false counts as handled; only then are link bytes appended, and a
    // redirected named file also queues its normalized URL.
    bool handled=!Normalizer.ProcessJob(ref entry,FoundPages,ExcludedRequests,ref known);
    if(handled)
    {
      AppendStringBytes(hasFileName?base.Host+fileName:responseUrl);
      if(redirected&&hasFileName)
      {
        Normalizer.TryEnqueue(normalizedUrl);
      }
    }
    return handled;
  }

  /// <summary>
  /// Writes a prefix, the relative link and a suffix into Buffer at one byte per char, so a char
  /// above 255 keeps only its low byte; nothing is written unless Cancelled is set.
  /// </summary>
  protected void AppendStringBytes(string url)
  {
    if(!Cancelled)
    {
      return;
    }
    string prefix=ExecAction.DecryptString(15,null,531700773,1);
    for(int i=0;i<prefix.Length;i++)
    {
      Buffer.Add((byte)prefix[i]);
    }
    string link=BuildRelativeLink(url,false);
    for(int i=0;i<link.Length;i++)
    {
      Buffer.Add((byte)link[i]);
    }
    string suffix=ConfigHolder.TypeLookup.h(1,typeof(ConstraintBuilder.PageHandler),null,2095208516);
    for(int i=0;i<suffix.Length;i++)
    {
      Buffer.Add((byte)suffix[i]);
    }
  }

  /// <summary>
  /// Resolves a save path from the URL and writes one string: a prefix, the relative link to
  /// target, and a suffix. The writer and file are closed before the handle is released.
  /// </summary>
  protected bool SaveDocument(string url,string target)
  {
    if(!Cancelled)
    {
      return false;
    }
    string path=DownloadWorker.ResolveSavePath(url,SaveOptions,true,DownloadWorker.PathSeparator,Mirroring);
    string link=BuildRelativeLink(target,true);
    ControlFinder.ControlFinder.g(path);
    IntPtr handle=IntPtr.Zero;
    Stream file=ControlFinder.ControlFinder.O(ref path,ref handle,FileAccess.Write,FileMode.Create);
    StreamWriter writer=new StreamWriter((FileStream)file);
    writer.Write(string.Concat(ExecAction.DecryptString(4,null,531700770,6),link,ConfigHolder.TypeLookup.h(8,typeof(jQ),target,2095208525)));
    writer.Close();
    ((FileStream)file).Close();
    ControlFinder.ControlFinder.c(ref handle);
    return true;
  }
}
}
