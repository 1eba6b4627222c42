using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Android.Content;
using Calcium;
using Lanrabex.Browser.FileServer;
using Lanrabex.Browser.Services;

namespace Lanrabex.Browser.Views
{
	public sealed partial class DownloadsViewModel
	{
		private HttpListener fileServer;

		/// <summary>
		/// Opens the downloaded file in the app the system picks for its type.
		/// </summary>
		private void OpenFile( TransferInfo transferInfo )
		{
			var intent = new Intent( Intent.ActionView )
				.SetDataAndType( Android.Net.Uri.FromFile( new Java.IO.File( transferInfo.Path ) ), MimeTypeUtility.GetMimeTypeName( transferInfo.Path ) )
				.AddFlags( ActivityFlags.NewTask );
			Dependency.Resolve<Context>().StartActivity( intent );
		}

		/// <summary>
		/// Offers the downloaded file to the app the user picks to send it.
		/// </summary>
		private void ShareFile( TransferInfo transferInfo )
		{
			var intent = new Intent( Intent.ActionSend )
				.SetType( MimeTypeUtility.GetMimeTypeName( transferInfo.Path ) ?? "application/octet-stream" )
				.PutExtra( Intent.ExtraStream, Android.Net.Uri.FromFile( new Java.IO.File( transferInfo.Path ) ) );
			Dependency.Resolve<Context>().StartActivity( Intent.CreateChooser( intent, AppResources.DownloadsView_ContextMenu_ShareFile ).AddFlags( ActivityFlags.NewTask ) );
		}

		private void ExportToMediaLibrary( TransferInfo transferInfo )
		{
			_ = ExportToMediaLibraryPictureDirectory( transferInfo );
		}

		/// <summary>
		/// Copies the file into the app's folder under Pictures, where the gallery finds it.
		/// </summary>
		private async Task ExportToMediaLibraryPictureDirectoryCore( TransferInfo transferInfo )
		{
			var path = CopyToPublicDirectory( transferInfo, Android.OS.Environment.DirectoryPictures, transferInfo.FileName );
			await DialogService.ShowToastAsync( path );
		}

		/// <summary>
		/// Copies the file into the app's folder under Music with the .m4a extension, so players
		/// list it as audio (the MP4 container with its sound track); no transcoding is done.
		/// </summary>
		private async void ConvertToAudioCore( TransferInfo transferInfo )
		{
			try
			{
				var path = CopyToPublicDirectory( transferInfo, Android.OS.Environment.DirectoryMusic, Path.ChangeExtension( transferInfo.FileName, ".m4a" ) );
				await DialogService.ShowToastAsync( path );
			}
			catch( Exception exception )
			{
				Log.Warn( "Error raised while converting file to audio. " + transferInfo.Path, exception );
			}
		}

		/// <summary>
		/// Copies the file into the app's folder under Documents, where file managers find it.
		/// </summary>
		private void SaveFileTo( TransferInfo transferInfo )
		{
			var path = CopyToPublicDirectory( transferInfo, Android.OS.Environment.DirectoryDocuments, transferInfo.FileName );
			_ = DialogService.ShowToastAsync( path );
		}

		private static string CopyToPublicDirectory( TransferInfo transferInfo, string directoryType, string fileName )
		{
			var directory = Path.Combine( Android.OS.Environment.GetExternalStoragePublicDirectory( directoryType ).Path, exportDirectoryName );
			Directory.CreateDirectory( directory );
			var path = Path.Combine( directory, fileName );
			File.Copy( transferInfo.Path, path, true );
			return path;
		}

		/// <summary>
		/// Serves the finished downloads over HTTP to browsers on the same network, at ServerUrl;
		/// each request must carry the PassCode (?code=).
		/// </summary>
		private void LaunchFileServer( object arg )
		{
			if( fileServer != null )
				return;

			const int port = 8080;
			PassCode = new Random().Next( 1000, 10000 ).ToString();
			fileServer = new HttpListener();
			fileServer.Prefixes.Add( $"http://*:{port}/" );
			fileServer.Start();
			var address = Dns.GetHostAddresses( Dns.GetHostName() ).FirstOrDefault( a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback( a ) ) ?? IPAddress.Loopback;
			ServerUrl = $"http://{address}:{port}/?code={PassCode}";
			_ = ServeFilesAsync( fileServer );
		}

		private async Task ServeFilesAsync( HttpListener server )
		{
			while( server.IsListening )
			{
				var context = await server.GetContextAsync();
				var query = context.Request.QueryString;
				var response = context.Response;
				var transfers = Transfers.Where( t => t.DownloadComplete ).ToList();
				var file = transfers.FirstOrDefault( t => t.Id == query["id"] );

				if( query["code"] != PassCode )
				{
					response.StatusCode = 403;
				}
				else if( file != null )
				{
					response.ContentType = MimeTypeUtility.GetMimeTypeName( file.Path ) ?? "application/octet-stream";
					using( var stream = File.OpenRead( file.Path ) )
						await stream.CopyToAsync( response.OutputStream );
				}
				else
				{
					var links = transfers.Select( t => $"<a href=\"?code={PassCode}&id={WebUtility.UrlEncode( t.Id )}\">{WebUtility.HtmlEncode( t.FileName )}</a><br>" );
					var bytes = Encoding.UTF8.GetBytes( "<html><body>" + string.Concat( links ) + "</body></html>" );
					response.ContentType = "text/html; charset=utf-8";
					await response.OutputStream.WriteAsync( bytes, 0, bytes.Length );
				}

				response.Close();
			}
		}
	}
}
