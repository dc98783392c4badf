using UnityEngine;
using Xunit;

/// <summary>
/// The credits show their headings, a link opens its URL, back returns to the title.
/// </summary>
public class CreditTests
{
	[Fact]
	public void LinksOpenTheirUrlAndBackReturnsToTitle()
	{
		using (GameRun g = new GameRun()) {
			g.Do("click CreditButton", "wait 1.5");
			string s = g.Do("show");
			Assert.Contains("text PresentedText: " + GlobalData.GetStringData("ST_CREDIT001"), s);
			Assert.Contains("text SoundText: " + GlobalData.GetStringData("ST_CREDIT004"), s);
			Assert.Contains("OpenURL https://www.ac-illust.com", g.Do("click Link" + (int)CREDIT_LINK_ID.CREDIT_LINK_AC_ID));
			Assert.Contains("scene TitleScene", g.Do("click BackButton", "wait 1"));
		}
	}
}
