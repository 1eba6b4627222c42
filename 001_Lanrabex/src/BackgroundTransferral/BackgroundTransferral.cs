using System;
using Android.App;
using Android.Content;
using System.Collections.Generic;
using Calcium;
using Lanrabex.Storage;

namespace Lanrabex.BackgroundTransferral
{
    public class BackgroundDownloader
    {
        /// <summary>
        /// Only fills in the operation's fields. Nothing is transferred here.
        /// </summary>
        public DownloadOperation CreateDownload(Uri sourceUri, StorageFile targetFile)
        {
            var result = new DownloadOperation();
            result.Guid=Guid.NewGuid();
            result.RequestedUri=sourceUri;
            result.ResultFile=targetFile;
            return result;
        }
    }

    /// <summary>
    /// Pause and Resume do nothing, and Progress is never assigned, so it keeps its default value.
    /// </summary>
    public sealed class DownloadOperation : IBackgroundTransferOperation, IBackgroundTransferOperationPriority
    {
        public void Pause() 
        {
        }

        public void Resume() 
        {
        }

        public BackgroundDownloadProgress Progress { get; }
        public StorageFile ResultFile { get; internal set; }
        public BackgroundTransferCostPolicy CostPolicy { get; set; }
        public string Group { get; internal set; }
        public Guid Guid { get; internal set; }
        public string Method { get; internal set; }
        public Uri RequestedUri { get; internal set; }

        public BackgroundTransferPriority Priority { get; set; }

        public System.IO.Stream GetResultStreamAt(ulong position)
        {
            var stream = System.IO.File.OpenRead(ResultFile.Path);
            stream.Position = (long)position;
            return stream;
        }

        public ResponseInformation GetResponseInformation() => new ResponseInformation();
    }

    /// <summary>
    /// Every property is get-only and none is set in this class, so each one keeps its default
    /// value.
    /// </summary>
    public sealed class ResponseInformation
    {
        public Uri ActualUri { get; }
        public IReadOnlyDictionary<string, string> Headers { get; }
        public bool IsResumable { get; }
        public uint StatusCode { get; }
    }

    public static class AsyncOperationWithProgressExtensions
    {
    }
}
