/*
 * Carries a reading position as a whole percentage, asserting on construction that it lies from 0
 * to 100 before storing it.
 */
using Calcium;

namespace Lanrabex.Browser.Speech
{
    public class ChangeReadingOffsetArgs
    {
        public int UpToPercentage { get; private set; }
        
        public ChangeReadingOffsetArgs(int upToPercentage)
        {
            AssertArg.IsGreaterThanOrEqual(0, upToPercentage, "upToPercentage");
            AssertArg.IsLessThanOrEqual(100, upToPercentage, "upToPercentage");
            this.UpToPercentage = upToPercentage;
        }
    }
}
