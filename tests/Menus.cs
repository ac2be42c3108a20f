using UnityEngine;
using Xunit;

public class Menus : Play
{
	[Fact]
	public void J1_MainMenu()
	{
		Launch();
		Assert.Contains("ads: banner YOUR_BANNER_AD_UNIT_ID created at TopLeft", Output);
		Assert.Contains("ads: interstitial YOUR_SELECTION_INTERSTITIAL_AD_UNIT_ID loaded at location 2", Output);
		Assert.True(Active("removeadds"));
		Do("click mainMenu OnMore", "key Escape");
		Assert.Contains("phone: opens market://search?q=pub:Example+Game+Publisher", Output);
		Assert.True(Active("exitdialog"));
		Do("click mainMenu OnNo");
		Assert.False(Active("exitdialog"));
		Do("click mainMenu Play");
		Assert.Equal("charecterselection", Application.loadedLevelName);
		Do("click CameraSwitcher1 BackButton", "click mainMenu OnYes");
		Assert.Equal(1, Count("ads: banner YOUR_BANNER_AD_UNIT_ID created"));
		Assert.True(Engine.Quit);
	}
}
