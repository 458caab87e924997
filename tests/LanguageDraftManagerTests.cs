/*
 * Checks LanguageDraftManager lookups by key and language index, and checks that an unknown key
 * gives an empty string and a tip index equal to the tip count gives the error text rather than
 * throwing.
 */
using Xunit;

public class LanguageDraftManagerTests
{
	[Fact]
	public void GetLooksUpEachLanguageAndAnswersEmptyForAnUnknownKey()
	{
		Game.Fresh();
		Assert.Equal("BACK", LanguageDraftManager.Get("general_button_back", 0));
		Assert.Equal("VOLTAR", LanguageDraftManager.Get("general_button_back", 1));
		Assert.Equal("", LanguageDraftManager.Get("no_such_draft", 0));
	}

	[Fact]
	public void GetTipPastTheLastTipAnswersTheErrorText()
	{
		Game.Fresh();
		int count = LanguageDraftManager.GetTipCount();
		Assert.Equal(19, count);
		Assert.StartsWith("You always", LanguageDraftManager.GetTip(0, count - 1));
		Assert.Equal("ERROR GETTING TIP. index out of array size.", LanguageDraftManager.GetTip(0, count));
	}
}
