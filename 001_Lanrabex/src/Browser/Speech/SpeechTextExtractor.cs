using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Lanrabex.Browser.Speech
{
    class SpeechTextExtractor
    {
        /// <summary>
        /// Matches a period that is not between digits, so decimals like 3.5 are not taken as
        /// sentence ends. RightToLeft makes Match return the last such period.
        /// </summary>
        static readonly Regex lastPeriodRegex = new Regex(@"(?<!\d)\.(?!\d)", RegexOptions.Compiled | RegexOptions.RightToLeft);

        internal static IEnumerable<string> SplitSentences(string text, int chunkSize, bool splitAtSpaces)
        {
            List<string> res = new List<string>();
            string[] lines = text.Split(new string[] { System.Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries);
            var lines1 = new List<string>();
            StringBuilder errorSb = new StringBuilder();
            int errorSbLength = 0;
            // Filter short lines
            foreach (string l in lines)
            {
                if (string.IsNullOrWhiteSpace(l))
                    continue;
                int lineLength = l.Length;
                bool isShortLine = lineLength < 30;
                if (isShortLine)
                {
                    errorSbLength += lineLength;
                    errorSb.AppendLine(l);
                }

                // Flushes gathered short lines once they pass chunkSize - 10 characters. With
                // chunkSize 200, the flush happens after 190 characters.
                if (errorSbLength > chunkSize - 10)
                {
                    lines1.Add(errorSb.ToString());
                    errorSb.Clear();
                    errorSbLength = 0;
                }
                else if (!isShortLine)
                {
                    // A long line that follows pending short lines joins them in one entry, so the
                    // short lines are not read out alone.
                    if (errorSbLength > 0)
                    {
                        errorSb.AppendLine(l);
                        lines1.Add(errorSb.ToString());
                        errorSb.Clear();
                        errorSbLength = 0;
                    }
                    else
                        lines1.Add(l);
                }
                
            }
            // Short lines still pending at the end would otherwise be lost.
            if (errorSbLength > 0)
            {
                lines1.Add(errorSb.ToString());
                errorSb.Clear();
            }

            // Split up at chunkSize
            foreach (string line in lines1)
            {
                var line2 = line.Trim();
                int lineLength = line2.Length;
                int nextLastIndex;
                // A line is cut into pieces of at most chunkSize characters. The loop advances by
                // the chunk actually taken.
                for (int i = 0; i < lineLength; i = nextLastIndex)
                {
                    nextLastIndex = i + chunkSize;
                    if (nextLastIndex >= lineLength)
                        nextLastIndex = lineLength;
                    else if (splitAtSpaces)
                    {
                        var textToAnalyze = line2.Substring(i, chunkSize);
                        var lastPeriodRegexMatch = lastPeriodRegex.Match(textToAnalyze);
                        int lastPeriod = -1;
                        if (lastPeriodRegexMatch.Success)
                            lastPeriod = lastPeriodRegexMatch.Index;
                        if (lastPeriod > -1 && lastPeriod > i - nextLastIndex - 150)
                        {
                            // Cuts just after the period, so the period stays with its sentence.
                            nextLastIndex = i + lastPeriod + 1;
                        }
                        else
                        {
                            int lastSpace = textToAnalyze.LastIndexOf(' ');
                            if (lastSpace > -1)
                                nextLastIndex = i + lastSpace;
                        }
                    }
                    int count = nextLastIndex - i;
                    // A zero-length chunk, such as a space at position 0, would never advance i.
                    // This stops the current line instead of looping.
                    if (count <= 0)
                        break;

                    var line3 = line2.Substring(i, count).Trim();
                    if (line3.Length > 0)
                        res.Add(line3.Trim());
                }
            }
            return res;
        }

        internal static string EscapeTextForXml(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            return text.Replace(">", " greater than ").Replace("<", " less than ").Replace("&", " an ");
        }
    }
}
