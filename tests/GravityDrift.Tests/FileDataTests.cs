/*
 * Checks FileData's saving and loading against a prefs file of its own, separate from Game's. Each
 * test starts from an empty file and a fresh FileData.init, and restart rereads the file the way a
 * new start would.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("game")]
public class FileDataTests : IDisposable
{
	static readonly string prefsFile = Path.Combine(Path.GetTempPath(), "gravitydrift-filedata.prefs");
	/// <summary>
	/// Kept so that Dispose can give the path back to the other tests of the same collection.
	/// </summary>
	readonly string gamePrefs = PlayerPrefs.path;

	public FileDataTests()
	{
		PlayerPrefs.path = prefsFile;
		// Deleting the file means each test starts with nothing saved.
		File.Delete(prefsFile);
		PlayerLoop.reset();
		FileData.init();
	}

	public void Dispose()
	{
		PlayerPrefs.path = gamePrefs;
	}

	// a new start of the game: prefs come back from the file, MainUI reads them with FileData.init
	static void restart(string file)
	{
		PlayerPrefs.path = file;
		PlayerLoop.reset();
		PlayerPrefs.Reload();
		FileData.init();
	}

	[Fact]
	public void progressAndSettingsSurviveARestart()
	{
		FileData.coinCount = 1234; FileData.saveCoin();
		FileData.starCount = 7; FileData.saveStar();
		FileData.getMotor(2); FileData.chooseMotor(2);
		FileData.levelMotor(2, 1, 3);
		FileData.unlockBigMap(1);
		FileData.setSmallMapSituation(1, 2, 5);
		FileData.setSmallMapLessTime(1, 2, 42.5f);
		FileData.setSmallMapLessCount(1, 2, 3);
		FileData.music = 0; FileData.saveMusic();
		FileData.sounds = 0; FileData.saveSound();
		FileData.isUseGravity = 1; FileData.saveIsUseGravity();

		restart(prefsFile);

		Assert.Equal(1234, FileData.coinCount);
		Assert.Equal(7, FileData.starCount);
		Assert.True(FileData.isMotorBuy(2));
		// Motor 2 is the chosen one, so the level 3 given by levelMotor(2, 1, 3) comes back as
		// GameData.motorAccLevel.
		Assert.Equal(2, GameData.motorIndex);
		Assert.Equal(3, GameData.motorAccLevel);
		Assert.True(FileData.checkBigMapCanPlay(1));
		Assert.True(FileData.checkSmallMapCanPlay(1, 4));
		Assert.Equal(5, FileData.smallMapSituation[1, 2]);
		Assert.Equal(42.5f, FileData.smallMapLessTime[1, 2]);
		Assert.Equal(3, FileData.smallMapLessCount[1, 2]);
		Assert.Equal(0, FileData.music);
		Assert.Equal(0, FileData.sounds);
		Assert.True(GameData.isGravity);
	}

	[Fact]
	public void starUnlocksOpenLevelsInBlocksOfFive()
	{
		// On a fresh save, map 0 opens levels 0 to 9 and map 1 is closed.
		Assert.True(FileData.checkSmallMapCanPlay(0, 9));
		Assert.False(FileData.checkSmallMapCanPlay(0, 10));
		Assert.False(FileData.checkBigMapCanPlay(1));

		// CT_Result.setStar: map 0 +20 stars, then map 1 reached, then map 1 +10 stars
		FileData.unlockSmallMap(0, 9);
		FileData.unlockBigMap(1);
		// unlockSmallMap(0, 9) opens five more levels, 10 to 14, and unlockBigMap(1) opens map 1's
		// first five, 0 to 4.
		Assert.True(FileData.checkSmallMapCanPlay(0, 14));
		Assert.True(FileData.checkSmallMapCanPlay(1, 4));
		Assert.False(FileData.checkSmallMapCanPlay(1, 5));
		Assert.Equal(1, FileData.getBigMapMax());

		FileData.unlockSmallMap(1, 4);
		FileData.unlockBigMap(1);
		// The second unlockBigMap(1) does not close what unlockSmallMap(1, 4) opened, so levels 5
		// to 9 stay playable.
		Assert.True(FileData.checkSmallMapCanPlay(1, 9));
		Assert.False(FileData.checkSmallMapCanPlay(1, 10));
	}

	[Fact]
	public void onlyBetterTimesAndFewerDeathsAreRecords()
	{
		Assert.True(FileData.setSmallMapLessTime(0, 3, 50f));
		// A time is a record only when it is lower: 60 after 50 is not, and 40 is.
		Assert.False(FileData.setSmallMapLessTime(0, 3, 60f));
		Assert.True(FileData.setSmallMapLessTime(0, 3, 40f));
		Assert.True(FileData.setSmallMapLessCount(0, 3, 4));
		// An equal death count is not a record, while 0 is fewer than 4 and counts.
		Assert.False(FileData.setSmallMapLessCount(0, 3, 4));
		Assert.True(FileData.setSmallMapLessCount(0, 3, 0));
	}
}
