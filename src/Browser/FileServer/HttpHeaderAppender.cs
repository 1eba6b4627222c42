/*
 * Writes HTTP/1.0 status and header lines into a StringBuilder, ending each block with an empty
 * line so the body can follow. Most helpers pass a fixed content type to AppendHeader, which
 * closes the connection. The text helper asks for keep-alive instead, and the binary helper sends
 * a download attachment with a length. The enum overload gets its MIME string from
 * MimeTypeUtility.
 */
using System;
using System.Text;
using Calcium;

namespace Lanrabex.Browser.FileServer
{
	internal class HttpHeaderAppender
	{
		internal static void AppendTextHeader(StringBuilder sb)
		{
			sb.AppendLine("HTTP/1.0 200 OK");
			sb.AppendLine("Content-Type: text/html");
			sb.AppendLine("Connection: Keep-Alive");
			// The empty line ends the header block; whatever is written after it is the body.
			sb.AppendLine("");
		}

		internal static void AppendJavaScriptHeader(StringBuilder sb)
		{
			AppendHeader(sb, "text/javascript");
		}

		internal static void AppendPngHeader(StringBuilder sb)
		{
			AppendHeader(sb, "image/png");
		}

		internal static void AppendJpgHeader(StringBuilder sb)
		{
			AppendHeader(sb, "image/jpg");
		}

		internal static void AppendFaviconHeader(StringBuilder sb)
		{
			AppendHeader(sb, "image/x-icon");
		}

		internal static void AppendJsonHeader(StringBuilder sb)
		{
			AppendHeader(sb, "application/json");
		}

		internal static void AppendAudioMp3Header(StringBuilder sb)
		{
			AppendHeader(sb, "audio/mpeg");
		}

		internal static void AppendCssHeader(StringBuilder sb)
		{
			AppendHeader(sb, "text/css");
		}

		internal static void AppendVideoMp4Header(StringBuilder sb)
		{
			AppendHeader(sb, "video/mp4");
		}

		internal static void AppendBinaryHeader(StringBuilder sb, String fileName, Int64 fileSizeInBytes)
		{
			sb.AppendLine("HTTP/1.0 200 OK");
			sb.AppendLine("Content-Transfer-Encoding: binary");
			sb.AppendLine("Content-Disposition: attachment; filename=\"" + fileName + "\"");
			sb.AppendLine("Content-Length: " + fileSizeInBytes.ToString());
			sb.AppendLine("");
		}

		internal static void AppendHeader(StringBuilder sb, String contentType)
		{
			sb.AppendLine("HTTP/1.0 200 OK");
			sb.AppendLine("Content-Type: " + contentType);
			sb.AppendLine("Connection: close");
			sb.AppendLine("");
		}

		internal static void AppendHeader(StringBuilder sb, LocalServerContentType contentType)
		{
			// An unmapped type yields null here, which the concatenation writes as an empty
			// Content-Type value.
			var contentHeader = MimeTypeUtility.GetContentHeader(contentType);
			AppendHeader(sb, contentHeader);
		}
	}
}
