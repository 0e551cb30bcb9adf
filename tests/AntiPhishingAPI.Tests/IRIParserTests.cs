/*
 * Checks that ParseRawContent returns each href once, in page order, whether quoted, unquoted or
 * upper-case.
 */
using System.Collections;
using Xunit;

namespace AntiPhishingAPI.Tests
{
	public class IRIParserTests
	{
		[Fact]
		public void ParseRawContentListsEachLinkOnceInPageOrder()
		{
			ArrayList links=IRIParser.ParseRawContent("<a href=\"http://a.com/x\">x</a> <a HREF=b.html class=x>b</a> <a href=\"\">e</a> <a href=\"http://a.com/x\">again</a>");
			// The empty href and the repeated link must not appear.
			Assert.Equal(new object[] {"http://a.com/x","b.html"},links.ToArray());
		}
	}
}
