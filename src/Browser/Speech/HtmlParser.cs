/*
 * Turns an HTML string into plain reading text. HtmlAgilityPack parses it, and AppendText walks
 * the body depth-first, writing decoded text nodes and putting line breaks around block elements.
 * GetReadingText then squeezes whitespace within each line and drops empty lines.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace Lanrabex.Browser.Speech
{
	public class GetReadingTextResult
	{
		public bool Successful { get; set; }
		public string Text { get; set; }
	}

	/// <summary>
	/// Takes the text to read aloud from a page: the body's visible text, a line per block.
	/// </summary>
	public class HtmlParser
	{
		/// <summary>
		/// Elements dropped with everything inside them, so script code, styles and navigation
		/// labels never reach the text.
		/// </summary>
		static readonly string[] skippedElements = { "script", "style", "noscript", "head", "nav", "iframe", "svg", "select", "button", "template" };
		static readonly string[] blockElements = { "p", "div", "br", "li", "tr", "h1", "h2", "h3", "h4", "h5", "h6", "article", "section", "blockquote", "pre", "td", "dt", "dd", "header", "footer" };

		public GetReadingTextResult GetReadingText(string html)
		{
			var result = new GetReadingTextResult();
			try
			{
				var document = new HtmlDocument();
				document.LoadHtml(html);
				// A fragment without a body element is read from the document root instead.
				var root = document.DocumentNode.SelectSingleNode("//body") ?? document.DocumentNode;
				var builder = new StringBuilder();
				AppendText(root, builder);
				var lines = builder.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
					.Select(line => Regex.Replace(line, @"\s+", " ").Trim()).Where(line => line.Length > 0);
				result.Text = string.Join(Environment.NewLine, lines);
				result.Successful = result.Text.Length > 0;
			}
			catch (Exception)
			{
				// Text stays null on failure.
				result.Successful = false;
			}

			return result;
		}

		static void AppendText(HtmlNode node, StringBuilder builder)
		{
			foreach (var child in node.ChildNodes)
			{
				if (child.NodeType == HtmlNodeType.Text)
				{
					builder.Append(WebUtility.HtmlDecode(child.InnerText));
				}
				else if (child.NodeType == HtmlNodeType.Element && !skippedElements.Contains(child.Name))
				{
					// Breaks before and after a block element put "<p>a</p><p>b</p>" on two lines;
					// the doubled breaks between them become empty entries that the split removes.
					bool block = blockElements.Contains(child.Name);
					if (block) builder.AppendLine();
					AppendText(child, builder);
					if (block) builder.AppendLine();
				}
			}
		}
	}
}
