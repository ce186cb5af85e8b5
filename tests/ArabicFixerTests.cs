// ArabicFixer (first commit) over the ArabicFixerTool stand-in: letters joined into presentation forms, right to left.
using ArabicSupport;
using Xunit;

public class ArabicFixerTests
{
	[Fact]
	public void FixJoinsLettersRightToLeftWithHinduDigitsWhenAsked()
	{
		// seen initial, lam-alef final, meem isolated; the number keeps its reading order.
		Assert.Equal("\u0661\u0662 \uFEE1\uFEFC\uFEB3", ArabicFixer.Fix("سلام 12"));
		Assert.Equal("12 \uFEE1\uFEFC\uFEB3", ArabicFixer.Fix("سلام 12", false, false));
	}

	[Fact]
	public void FixWithoutRtlKeepsLatinWordsAndShapesTheArabicRuns()
	{
		// beh initial, yeh medial, teh final, reversed, then the Latin word as it was.
		Assert.Equal(" \uFE96\uFEF4\uFE91Home  \uFEE1\uFEFC\uFEB3", ArabicFixer.Fix("بيت Home سلام", false));
	}
}
