using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using HtmlAgilityPack;

namespace Lanrabex.Browser.Views.Favourites
{
    class FavouritesImporter
    {
		/// <summary>
		/// A bookmarks file in the HTML format browsers export, which the Import command reads.
		/// </summary>
		internal const string sample = "<!DOCTYPE NETSCAPE-Bookmark-file-1>\n<TITLE>Bookmarks</TITLE>\n<H1>Bookmarks</H1>\n<DL><p>\n"
			+ "<DT><H3 ADD_DATE=\"1\">Work</H3>\n<DL><p>\n<DT><A HREF=\"http://example.com/\" ADD_DATE=\"1\">Example</A>\n</DL><p>\n</DL><p>\n";

		public async Task Import(string xml)
		{
			// First of all, we need to trim off all the old HTML-related rubbish
			string htmlClean = xml.Replace("<p>", string.Empty).Replace("</p>", string.Empty).Replace("</DD>", string.Empty).Replace("</HR>", string.Empty);

			var aStringBuilder = new StringBuilder();
			int folderDepth = 0;
			using (StringReader reader = new StringReader(htmlClean))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					var trimmedStart = line.Trim();
					if (trimmedStart.StartsWith("<DT><H3"))
					{
						// The heading line opens a Folder and its title, and the matching </DL>
						// later closes it. For example, <DT><H3 ADD_DATE="1">Work</H3> becomes
						// <Folder ADD_DATE="1"><Title>Work</Title>. If a line has no </H3>,
						// LastIndexOf returns -1 and Substring throws.
						line = "<Folder " + trimmedStart.Substring("<DT><H3".Length);

						int lastIndexOfDt = line.LastIndexOf("</H3>");
						string heading = line.Substring(0, lastIndexOfDt);
						int lastIndexOfHeading = heading.LastIndexOf(">");
						string opening = heading.Substring(0, lastIndexOfHeading + 1);
						string closing = heading.Substring(lastIndexOfHeading + 1);

						line = opening + "<Title>" + closing + "</Title>";
						folderDepth++;
					}
					else if (trimmedStart.StartsWith("<DT><A"))
					{
						// <DT><A HREF="x">Site</A> becomes <Bookmark HREF="x">Site</A></Bookmark>.
						line = "<Bookmark" + trimmedStart.Substring("<DT><A".Length) + "</Bookmark>";
					}
					else if (trimmedStart.StartsWith("<DL>"))
					{
						// An opening <DL> inside a folder is dropped because the Folder opened on the
						// heading line already holds its children. The outermost <DL> is kept as the root.
						if (folderDepth > 0)
						{
							continue;
						}
					}
					else if (trimmedStart.EndsWith("</DL>") && folderDepth > 0)
					{
						folderDepth--;
						// EndsWith keeps any text before </DL> on the same line and swaps only the
						// tag.
						line = trimmedStart.Substring(0, trimmedStart.Length - "</DL>".Length) + "</Folder>";
					}
					aStringBuilder.AppendLine(line);
				}
			}
			var rewrittenXml = aStringBuilder.ToString();

			var doc = new HtmlAgilityPack.HtmlDocument();
			doc.LoadHtml(rewrittenXml);

			// Starting point
			var rootNode = doc.DocumentNode.ChildNodes.FirstOrDefault(x => x.Name == "dl");

			if (rootNode == null)
			{
				throw new System.FormatException("DL element missing.");
			}

			var nodes = rootNode.ChildNodes;
			int count = nodes?.Count ?? 0;

			for (int i = 0; i < count; i++)
			{
				var node = nodes[i];

				if (node.Name == "dt")
				{
					// Only proceed further if we're not on the last item.
					if (i + 1 < count)
					{
						// Try to find a 'p'
						var parent = nodes[i + 1].ChildNodes.FirstOrDefault(x => x.Name == "p");
						if (parent != null)
						{
							var children = parent.ChildNodes.Where(x => x.Name == "DT");
							foreach (var child in children)
							{
								var nameOfFirstChild = child.FirstChild.Name;
							}
						}
					}
				}
			}
		}

		private void ProcessRootElement(XElement rootElement)
		{
			if (rootElement.Name == "DT")
			{

			}
		}
	}
}
