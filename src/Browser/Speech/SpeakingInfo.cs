/*
 * Holds the sentences to be spoken and a settable position within them.
 */
using System.Collections.Generic;
using Calcium;

namespace Lanrabex.Browser.Speech
{
    class SpeakingInfo
    {
        public IList<string> SentenceList { get; }

        public int CurrentSentence { get; set; }

        /// <summary>
        /// This is the last valid index into SentenceList: a three-sentence list gives 2, and an
        /// empty list gives -1.
        /// </summary>
        public int EndIndex => SentenceList == null ? -1 : SentenceList.Count - 1;

        public SpeakingInfo(IList<string> sentenceList)
        {
            this.SentenceList = AssertArg.IsNotNull(sentenceList, nameof(sentenceList));
        }
    }
}
