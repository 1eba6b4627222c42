/*
 * Checks that RemoveQueryStringByKey drops only the pair whose key matches, in either letter case,
 * and returns a URL without that key unchanged.
 */
using Lanrabex.Browser.BrowserModel;
using Xunit;

namespace Lanrabex.Tests
{
	public class UrlUtilityTests
	{
		[Theory]
		[InlineData("http://a/p?x=1&k=2&y=3", "http://a/p?x=1&y=3")]
		[InlineData("http://a/p?K=2&y=3", "http://a/p?y=3")]
		[InlineData("http://a/p?x=1", "http://a/p?x=1")]
		public void RemoveQueryStringByKeyDropsOnlyThatPair(string url, string expected)
		{
			Assert.Equal(expected, UrlUtility.RemoveQueryStringByKey(url, "k"));
		}
	}
}
