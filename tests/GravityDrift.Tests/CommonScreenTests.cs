/*
 * Drives the menu's shared coin bar and the settings panel through Game's typed taps and keys. It
 * checks the components' flags, the show output and the prefs file that Game.saved reads, and each
 * test starts from the prefs lines it passes to Game.launch.
 */
using UnityEngine;
using Xunit;

// The coin bar with its store, and the settings panel, from the prefabs the start builds.
[Collection("game")]
public class CommonScreenTests
{
	[Fact]
	public void AddCoinOpensTheStoreAndHoldsTheMenuUntilItCloses()
	{
		Game.launch();
		MainUI main = Game.find<MainUI>();
		Game.run("tap addCoinPic");
		Assert.True(main.commonClickUI.isPurchase);
		Assert.True(main.commonClickUI.storeUi.isDisplay);
		// While the store is open the career tap has no effect, so the state stays main until
		// Escape closes the store.
		Game.run("tap career", "wait 1");
		Assert.Equal(MainUI.STATE.main, main.state);
		Game.run("key Escape");
		Assert.False(main.commonClickUI.isPurchase);
		Assert.False(main.commonClickUI.storeUi.isDisplay);
	}

	[Fact]
	public void OnlyTheStoresReportAddsBoughtCoins()
	{
		Game.launch("coinCount=100");
		Game.run("tap addCoinPic", "tap purchasePic1", "wait 0.5");
		// Tapping a purchase button alone leaves the saved 100 coins; only the billing callback
		// pays, 100 + 36400 = 36500, written to prefs and shown in the coin text.
		Assert.Equal("100", Game.saved("coinCount"));
		BillManager.instance.onPurcaseSuccess("product_2");
		Assert.Equal(36500, FileData.coinCount);
		Assert.Equal("36500", Game.saved("coinCount"));
		Assert.Contains("coinText: 36500", Game.show());
	}

	// already logged in today: the menu shown again has no daily bonus over it
	[Fact]
	public void SettingButtonsChangeAndSaveTheirSettingsThenGoBackToTheMenu()
	{
		Game.launch("platformLastLoginDay=" + System.DateTime.Today.Ticks / System.TimeSpan.TicksPerDay);
		MainUI main = Game.find<MainUI>();
		AudioSource music = main.myAudio.OBJ_GUI_BACKGROUND.audio;
		Assert.True(music.isPlaying);
		Assert.DoesNotContain("gravityPic", Game.show());
		Game.run("tap setting", "wait 0.5", "tap gravityPic");
		Assert.Equal("1", Game.saved("isUseGravity"));
		Assert.Contains("gravityDuihao", Game.show());
		Game.run("tap handlePic");
		Assert.Equal("0", Game.saved("isUseGravity"));
		Assert.False(GameData.isGravity);
		Game.run("tap musicPic", "tap soundPic");
		Assert.Equal("0", Game.saved("music"));
		Assert.Equal("0", Game.saved("sound"));
		Assert.False(music.isPlaying);
		// resetPic puts music and sound back to 1 and gravity back to 0, even though gravityPic
		// was tapped just before.
		Game.run("tap gravityPic", "tap resetPic");
		Assert.Equal("1", Game.saved("music"));
		Assert.Equal("1", Game.saved("sound"));
		Assert.Equal("0", Game.saved("isUseGravity"));
		Assert.True(music.isPlaying);

		Game.run("tap peoplePic");
		Assert.DoesNotContain("gravityPic", Game.show());
		Game.run("tap creditBackPic", "tap backPic", "wait 0.5");
		Assert.Equal(MainUI.STATE.main, main.state);
		Assert.DoesNotContain("backPic", Game.show());
		// With the settings closed, a finger held and lifted on musicPic's spot must not toggle
		// music, so the saved value stays 1.
		Game.press(Game.find<SettingClickUI>().musicPic);
		Game.lift();
		Assert.Equal("1", Game.saved("music"));

		Game.run("tap setting", "wait 0.5", "tap musicPic", "tap gravityPic");
		// The music and gravity choices made just before come back from the prefs file after the
		// relaunch.
		Game.relaunch();
		Assert.Equal(0, FileData.music);
		Assert.True(GameData.isGravity);
	}
}
