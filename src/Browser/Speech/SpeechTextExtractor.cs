/*
 * Prepares text for speech by cutting it into chunks of at most a given length and replacing XML
 * markup characters with words. SplitSentences first merges lines shorter than 30 characters into
 * blocks, so brief fragments are not read alone. It then cuts each block into windows of
 * chunkSize. When splitAtSpaces is set, it prefers to end a window after its last period that is
 * not part of a number, and otherwise at its last space.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Lanrabex.Browser.Speech
{
    class SpeechTextExtractor
    {
        /// <summary>
        /// Matches a period without a digit on either side, so "3.5" is never a cut point;
        /// RightToLeft makes Match find the last such period.
        /// </summary>
        static readonly Regex lastPeriodRegex = new Regex(@"(?<!\d)\.(?!\d)", RegexOptions.Compiled | RegexOptions.RightToLeft);

        /// <summary>
        /// Returns trimmed, non-empty chunks, each no longer than chunkSize; lines are split only
        /// on Environment.NewLine.
        /// </summary>
        internal static IEnumerable<string> SplitSentences(string text, int chunkSize, bool splitAtSpaces)
        {
            List<string> res = new List<string>();
            string[] lines = text.Split(new string[] { System.Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries);
            var mergedLines = new List<string>();
            StringBuilder shortLinesBuilder = new StringBuilder();
            int shortLinesLength = 0;
            // Filter short lines
            foreach (string l in lines)
            {
                if (string.IsNullOrWhiteSpace(l))
                    continue;
                int lineLength = l.Length;
                // Short lines accumulate in the buffer until their total length passes chunkSize -
                // 10, e.g. 90 when chunkSize is 100, and then the buffer is emitted as one block.
                bool isShortLine = lineLength < 30;
                if (isShortLine)
                {
                    shortLinesLength += lineLength;
                    shortLinesBuilder.AppendLine(l);
                }

                if (shortLinesLength > chunkSize - 10)
                {
                    mergedLines.Add(shortLinesBuilder.ToString());
                    shortLinesBuilder.Clear();
                    shortLinesLength = 0;
                }
                else if (!isShortLine)
                {
                    // A long line that follows buffered short lines joins them in one block, which
                    // keeps the original order.
                    if (shortLinesLength > 0)
                    {
                        shortLinesBuilder.AppendLine(l);
                        mergedLines.Add(shortLinesBuilder.ToString());
                        shortLinesBuilder.Clear();
                        shortLinesLength = 0;
                    }
                    else
                        mergedLines.Add(l);
                }
                
            }
            // Emits short lines still buffered after the last line.
            if (shortLinesLength > 0)
            {
                mergedLines.Add(shortLinesBuilder.ToString());
                shortLinesBuilder.Clear();
            }

            // Split up at chunkSize
            foreach (string line in mergedLines)
            {
                // Trimming drops the trailing newline added by AppendLine.
                var trimmedLine = line.Trim();
                int lineLength = trimmedLine.Length;
                int nextLastIndex;
                for (int i = 0; i < lineLength; i = nextLastIndex)
                {
                    nextLastIndex = i + chunkSize;
                    if (nextLastIndex >= lineLength)
                        nextLastIndex = lineLength;
                    else if (splitAtSpaces)
                    {
                        var textToAnalyze = trimmedLine.Substring(i, chunkSize);
                        var lastPeriodRegexMatch = lastPeriodRegex.Match(textToAnalyze);
                        int lastPeriod = -1;
                        if (lastPeriodRegexMatch.Success)
                            lastPeriod = lastPeriodRegexMatch.Index;
                        if (lastPeriod > -1 && lastPeriod > i - nextLastIndex - 150)
                        {
                            // With chunkSize 100 and the last period at index 60, the chunk is 61
                            // characters long and ends with the period.
                            nextLastIndex = i + lastPeriod + 1;
                        }
                        else
                        {
                            // The space starts the next window and is trimmed from it; with no
                            // space, the window is cut at exactly chunkSize.
                            int lastSpace = textToAnalyze.LastIndexOf(' ');
                            if (lastSpace > -1)
                                nextLastIndex = i + lastSpace;
                        }
                    }
                    int count = nextLastIndex - i;
                    // A space at index 0 of the window gives a zero-length step, so the line is
                    // abandoned here rather than looping forever.
                    if (count <= 0)
                        break;

                    var chunk = trimmedLine.Substring(i, count).Trim();
                    if (chunk.Length > 0)
                        res.Add(chunk.Trim());
                }
            }
            return res;
        }

        /// <summary>
        /// Null or empty text is returned unchanged; otherwise &gt;, &lt; and &amp; become spaced
        /// words, so the result contains none of them.
        /// </summary>
        internal static string EscapeTextForXml(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            return text.Replace(">", " greater than ").Replace("<", " less than ").Replace("&", " an ");
        }
    }
}
