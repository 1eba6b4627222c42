/*
 * Tracks and runs HTTP downloads into local files. CreateDownload fills a DownloadOperation with a
 * new Guid, source and target, then adds it to a static list guarded by a lock, which
 * GetCurrentDownloadsAsync copies. StartAsync or AttachAsync wraps DownloadAsync in an
 * AsyncOperationWithProgress, which does nothing until the AsTask extension runs it with a
 * cancellation token and a progress sink. DownloadAsync streams the response body into the file
 * and updates Progress after each chunk. However it ends, it then sets the final status and
 * removes the operation from the list.
 */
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
            // The list is static and shared by every downloader, and Remove runs from download
            // code on other threads, so each access takes the same lock.
            lock (current)
                current.Add(result);
            return result;
        }

        static readonly List<DownloadOperation> current = new List<DownloadOperation>();

        /// <summary>
        /// The operations created and not yet completed, failed or cancelled.
        /// </summary>
        public static System.Threading.Tasks.Task<IReadOnlyList<DownloadOperation>> GetCurrentDownloadsAsync()
        {
            // Returns a copied array, so later adds or removes do not change the list the caller
            // holds.
            lock (current)
                return System.Threading.Tasks.Task.FromResult<IReadOnlyList<DownloadOperation>>(current.ToArray());
        }

        internal static void Remove(DownloadOperation operation)
        {
            lock (current)
                current.Remove(operation);
        }
    }

    /// <summary>
    /// Pause and Resume do nothing. StartAsync downloads RequestedUri into ResultFile, reporting
    /// Progress; AttachAsync awaits the download already started (or starts it).
    /// </summary>
    public sealed class DownloadOperation : IBackgroundTransferOperation, IBackgroundTransferOperationPriority
    {
        public void Pause() 
        {
        }

        public void Resume() 
        {
        }

        public BackgroundDownloadProgress Progress { get; private set; }

        /// <summary>
        /// Set only when AsTask runs the delegate, not when StartAsync or AttachAsync is called.
        /// </summary>
        System.Threading.Tasks.Task<DownloadOperation> run;

        /// <summary>
        /// Each run of this operation assigns a fresh DownloadAsync task, so a second StartAsync
        /// downloads again and replaces the stored task.
        /// </summary>
        public IAsyncOperationWithProgress<DownloadOperation, DownloadOperation> StartAsync()
            => new AsyncOperationWithProgress<DownloadOperation, DownloadOperation>((token, progress) => run = DownloadAsync(token, progress));

        /// <summary>
        /// Reuses the stored task when a download has already run, so attaching twice gives the
        /// same task instead of a second transfer.
        /// </summary>
        public IAsyncOperationWithProgress<DownloadOperation, DownloadOperation> AttachAsync()
            => new AsyncOperationWithProgress<DownloadOperation, DownloadOperation>((token, progress) => run ?? (run = DownloadAsync(token, progress)));

        async System.Threading.Tasks.Task<DownloadOperation> DownloadAsync(System.Threading.CancellationToken token, IProgress<DownloadOperation> progress)
        {
            // Status stays Running for the whole transfer. Only the try, catch and finally blocks
            // below change it.
            var state = new BackgroundDownloadProgress { Status = BackgroundTransferStatus.Running };
            try
            {
                using (var client = new System.Net.Http.HttpClient())
                using (var response = await client.GetAsync(RequestedUri, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, token))
                {
                    // A non-success HTTP status throws here and is handled by the general catch,
                    // which sets Error.
                    response.EnsureSuccessStatusCode();
                    // A response without Content-Length gives 0 here, so the total is then unknown
                    // rather than the real size.
                    state.TotalBytesToReceive = (ulong)(response.Content.Headers.ContentLength ?? 0);
                    // True only for this first report after the headers. Each chunk report below
                    // sets it to false.
                    state.HasResponseChanged = true;
                    Progress = state;
                    progress?.Report(this);
                    using (var source = await response.Content.ReadAsStreamAsync(token))
                    using (var target = System.IO.File.Create(ResultFile.Path))
                    {
                        var buffer = new byte[81920];
                        int read;
                        // ReadAsync returns 0 at end of stream, which ends the loop. Each pass
                        // writes exactly the bytes read.
                        while ((read = await source.ReadAsync(buffer, 0, buffer.Length, token)) > 0)
                        {
                            await target.WriteAsync(buffer, 0, read, token);
                            // Running total; for example, reads of 81920, 81920 and 10 bytes give
                            // 163850.
                            state.BytesReceived += (ulong)read;
                            state.HasResponseChanged = false;
                            Progress = state;
                            progress?.Report(this);
                        }
                    }
                }
                state.Status = BackgroundTransferStatus.Completed;
                return this;
            }
            catch (OperationCanceledException)
            {
                state.Status = BackgroundTransferStatus.Canceled;
                // Rethrowing makes the awaited task end as cancelled or faulted instead of
                // returning this.
                throw;
            }
            catch (Exception)
            {
                state.Status = BackgroundTransferStatus.Error;
                throw;
            }
            finally
            {
                // Runs on success, error and cancel alike, so Progress always ends with the final
                // status and the operation leaves the current list.
                Progress = state;
                BackgroundDownloader.Remove(this);
            }
        }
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
            // The caller owns the returned stream and must dispose it. The position is cast from
            // ulong to long.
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

    /// <summary>
    /// An operation that starts when awaited through AsTask.
    /// </summary>
    public sealed class AsyncOperationWithProgress<TResult, TProgress> : IAsyncOperationWithProgress<TResult, TProgress>
    {
        readonly Func<System.Threading.CancellationToken, IProgress<TProgress>, System.Threading.Tasks.Task<TResult>> start;
        System.Threading.Tasks.Task<TResult> task;

        internal AsyncOperationWithProgress(Func<System.Threading.CancellationToken, IProgress<TProgress>, System.Threading.Tasks.Task<TResult>> start) => this.start = start;

        /// <summary>
        /// Each call invokes the stored delegate again and keeps only the newest task. GetResults
        /// reads that task.
        /// </summary>
        internal System.Threading.Tasks.Task<TResult> Run(System.Threading.CancellationToken token, IProgress<TProgress> progress) => task = start(token, progress);

        /// <summary>
        /// Result blocks until the task finishes and needs Run to have been called first.
        /// </summary>
        public TResult GetResults() => task.Result;
        public AsyncOperationWithProgressCompletedHandler<TResult, TProgress> Completed { get; set; }
        public AsyncOperationProgressHandler<TResult, TProgress> Progress { get; set; }
    }

    public static class AsyncOperationWithProgressExtensions
    {
        /// <summary>
        /// The cast means this works only on AsyncOperationWithProgress instances; any other
        /// implementation throws InvalidCastException.
        /// </summary>
        public static System.Threading.Tasks.Task<TResult> AsTask<TResult, TProgress>(this IAsyncOperationWithProgress<TResult, TProgress> operation,
            System.Threading.CancellationToken cancellationToken, IProgress<TProgress> progress)
            => ((AsyncOperationWithProgress<TResult, TProgress>)operation).Run(cancellationToken, progress);
    }
}
