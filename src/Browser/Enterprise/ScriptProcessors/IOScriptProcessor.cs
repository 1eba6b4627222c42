/*
 * Dispatches file-system calls from page script to JSFileService. For most calls, Parameter01
 * carries the script's promise identifier and the operation is handed to a PromiseFulfiller built
 * over the browser's InvokeScriptAsync. ProcessCall then returns an empty ScriptCallResult at
 * once, and the result reaches the page later. The size, offset, seek, touch and
 * directory-location calls run synchronously and return their value directly. Files opened here
 * are registered with this processor as owner and are closed again on page load and on disposal.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading.Tasks;

using Calcium;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.BrowserModel.Scripting;
using Lanrabex.Browser.Enterprise.FileSystem;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors
{
    /// <summary>
    /// The instance itself is the owner key for opened files, so the openFile calls and the later
    /// CloseOwnedFiles cleanup are tied to the same instance.
    /// </summary>
    internal class IOScriptProcessor : IScriptCallProcessor, IDisposable
    {
        public ScriptCallResult ProcessCall(string methodName, ScriptGetResultParameter message, EnterpriseExtension extension)
        {
            var scriptHandlers = new IOScriptHandlers(extension);
            var promiseFulfiller = new PromiseFulfiller(extension.BrowserViewModel.browserProxy.InvokeScriptAsync);
            var fileService = Dependency.Resolve<JSFileService>();

            switch (methodName)
            {
                case "copyFile":
                    // Parameter02 and Parameter03 are the source and destination paths. The third
                    // argument is true only when Parameter04 is present and converts to true. The
                    // paths are read inside the lambda, so a null path throws when the factory
                    // runs, not in ProcessCall.
                    promiseFulfiller.Fulfill<object>(
                        message.Parameter01,
                        () => fileService.CopyFileAsync(
                            message.Parameter02.ToString(), message.Parameter03.ToString(), message.Parameter04 != null && Convert.ToBoolean(message.Parameter04)));

                    return new ScriptCallResult(); // We don't wait for a result

                case "moveFile":
                    promiseFulfiller.Fulfill<object>(
                        message.Parameter01,
                        () => fileService.MoveFileAsync(message.Parameter02.ToString(), message.Parameter03.ToString()));

                    return new ScriptCallResult();

                case "deleteFile":
                    promiseFulfiller.Fulfill<object>(
                        message.Parameter01,
                        () => fileService.DeleteFileAsync(message.Parameter02.ToString()));

                    return new ScriptCallResult();

                case "fileExists":
                    promiseFulfiller.Fulfill(
                        message.Parameter01,
                        () => fileService.FileExistsAsync(message.Parameter02.ToString()));

                    return new ScriptCallResult();

                case "directoryExists":
                    promiseFulfiller.Fulfill(
                        message.Parameter01,
                        () => fileService.DirectoryExistsAsync(message.Parameter02.ToString()));

                    return new ScriptCallResult();

                case "openFile":
                {
                    // FileMode.Open is the default when Parameter03 is absent or blank. Otherwise
                    // its number is cast to System.IO.FileMode; for example, 4 gives OpenOrCreate
                    // and 6 gives Append.
                    var fileMode = FileMode.Open;
                    if (!string.IsNullOrWhiteSpace(message.Parameter03?.ToString()))
                        fileMode = (FileMode)Convert.ToInt32(message.Parameter03);

                    // Passing this records the processor as the file's owner, which is what
                    // CloseOwnedFiles(this) later uses to close the file.
                    promiseFulfiller.Fulfill(
                        message.Parameter01,
                        () => fileService.OpenFileAsync(message.Parameter02.ToString(), fileMode, this));

                    return new ScriptCallResult();
                }

                case "closeFile":
                    // Parameter02 is the numeric file handle, converted to long. The read, write,
                    // seek and offset calls use the same handle form.
                    promiseFulfiller.Fulfill(
                        message.Parameter01,
                        () => fileService.CloseFileAsync(Convert.ToInt64(message.Parameter02)));

                    return new ScriptCallResult();

                case "createDirectory":
                    promiseFulfiller.Fulfill<object>(
                        message.Parameter01,
                        () => fileService.CreateDirectoryAsync(message.Parameter02.ToString()));

                    return new ScriptCallResult();

                case "deleteDirectory":
                    // A missing Parameter03 becomes false before conversion, so the flag stays
                    // false unless the script passes a true value.
                    promiseFulfiller.Fulfill<object>(
                        message.Parameter01,
                        () => fileService.DeleteDirectoryAsync(
                            message.Parameter02.ToString(), Convert.ToBoolean(message.Parameter03 ?? false)));

                    return new ScriptCallResult();

                case "getFiles":
                    // Parameter03 is an optional filter that may reach the service as null, and a
                    // missing Parameter04 is treated as false.
                    promiseFulfiller.Fulfill(
                        message.Parameter01,
                        () => fileService.GetFilesAsync(
                            message.Parameter02.ToString(), message.Parameter03?.ToString(), Convert.ToBoolean(message.Parameter04 ?? false)));

                    return new ScriptCallResult();

                case "getDirectories":
                    promiseFulfiller.Fulfill(
                        message.Parameter01,
                        () => fileService.GetDirectoriesAsync(
                            message.Parameter02.ToString(), message.Parameter03?.ToString(), Convert.ToBoolean(message.Parameter04 ?? false)));

                    return new ScriptCallResult();

                case "getFileInfo":
                    promiseFulfiller.Fulfill(
                        message.Parameter01,
                        () => fileService.GetFileInfoAsync(message.Parameter02.ToString()));

                    return new ScriptCallResult();

                case "readBytes":
                {
                    // Length and offset are converted here, before Fulfill, so a malformed value
                    // throws from ProcessCall itself. A null Parameter04 becomes a null offset,
                    // while the handle in Parameter02 is converted only when the factory runs.
                    var length = Convert.ToInt64(message.Parameter03);
                    long? offset = message.Parameter04 != null ? Convert.ToInt64(message.Parameter04) : (long?)null;

                    promiseFulfiller.Fulfill(
                        message.Parameter01,
                        () => fileService.ReadBytesAsync(
                            Convert.ToInt64(message.Parameter02), offset, length));

                    return new ScriptCallResult();
                }

                // Same layout as readBytes: handle in Parameter02, length in Parameter03, optional
                // offset in Parameter04.
                case "readBase64":
                {
                    var length = Convert.ToInt64(message.Parameter03);
                    long? offset = message.Parameter04 != null ? Convert.ToInt64(message.Parameter04) : (long?)null;

                    promiseFulfiller.Fulfill(
                        message.Parameter01,
                        () => fileService.ReadBase64Async(
                            Convert.ToInt64(message.Parameter02), offset, length));

                    return new ScriptCallResult();
                }

                case "readText":
                {
                    var length = Convert.ToInt64(message.Parameter03);
                    long? offset = message.Parameter04 != null ? Convert.ToInt64(message.Parameter04) : (long?)null;

                    promiseFulfiller.Fulfill(
                        message.Parameter01,
                        () => fileService.ReadTextAsync(
                            Convert.ToInt64(message.Parameter02), offset, length));

                    return new ScriptCallResult();
                }

                case "readAllText":
                    // Unlike the handle-based reads, this call takes a path in Parameter02 and
                    // needs no open file.
                    promiseFulfiller.Fulfill(
                        message.Parameter01,
                        () => fileService.ReadAllTextAsync(message.Parameter02.ToString()));

                    return new ScriptCallResult();

                case "readLine":
                    promiseFulfiller.Fulfill(
                        message.Parameter01,
                        () => fileService.ReadLineAsync(Convert.ToInt64(message.Parameter02)));

                    return new ScriptCallResult();

                case "writeBase64":
                    // Parameter02 is the handle and Parameter03 the Base64 text. writeText below
                    // uses the same layout with plain text.
                    promiseFulfiller.Fulfill<object>(
                        message.Parameter01,
                        () => fileService.WriteBase64Async(
                            Convert.ToInt64(message.Parameter02), message.Parameter03.ToString()));

                    return new ScriptCallResult();

                case "writeText":
                    promiseFulfiller.Fulfill<object>(
                        message.Parameter01,
                        () => fileService.WriteTextAsync(Convert.ToInt64(message.Parameter02), message.Parameter03.ToString()));

                    return new ScriptCallResult();

                case "getFileSizeBytes":
                    // These calls run synchronously, so Parameter01 is the file handle rather than
                    // a promise identifier, and the value goes back in the ScriptCallResult.
                    return new ScriptCallResult(fileService.GetFileSizeBytes(Convert.ToInt64(message.Parameter01)));

                case "getFileOffset":
                    return new ScriptCallResult(fileService.GetFileOffset(Convert.ToInt64(message.Parameter01)));

                case "seek":
                    // Parameter01 is the handle and Parameter02 the target position, both
                    // converted to long.
                    fileService.Seek(Convert.ToInt64(message.Parameter01), Convert.ToInt64(message.Parameter02));
                    return new ScriptCallResult();

                case "touch":
                    fileService.Touch(message.Parameter01?.ToString());
                    return new ScriptCallResult();

                case "getAppFilesDirectory":
                    return new ScriptCallResult(fileService.GetAppFilesDirectory());

                case "getExternalStorageDirectory":
                    return new ScriptCallResult(fileService.GetExternalStorageDirectory());

                default:
                    return new ScriptCallResult(null, false); // Not handled
            }
        }

        public Task HandleBrowserLoadedAsync()
        {
            // Each page load closes every file this instance opened, so handles from the previous
            // page do not carry over.
            return RemoveFilesFromFileService();
        }

        private async Task RemoveFilesFromFileService()
        {
            var fileService = Dependency.Resolve<JSFileService>();
            await fileService.CloseOwnedFiles(this);
        }

        /// <summary>
        /// Because Dispose is async void, it returns to its caller at the first unfinished await,
        /// so files may still be closing afterwards. The catch is needed because an exception
        /// escaping an async void method is raised on the synchronization context that was current
        /// when Dispose started, not returned to the caller.
        /// </summary>
        public async void Dispose()
        {
            try
            {
                await RemoveFilesFromFileService();
            }
            catch (Exception x)
            {
                // A failure is only written to the console, and the debugger break happens only
                // when a debugger is attached.
                Console.WriteLine(x);
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
        }
    }
}
