/*
 * Walks the title, map, weapon and quit screens by tapping screen points. It checks MainMenu's
 * statics, saved prefs, draws, sounds and which scene loads. Each test starts from Play.Fresh, so
 * gold, unlocks and saved levels are only what the test sets. MainMenu.lever is 1 on the map
 * screen and 2 on the weapon screen. On those screens "tap 900 50" moves forward and "tap 50 50"
 * goes back.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void TitleDrawsAndItsTapOpensTheMapScreenWithTheButtonSound()
	{
		Play.Fresh();
		Play.Run("wait 1");
		Assert.True(Play.Drew("bgac") && Play.Drew("TAP TO START") && Play.Drew("ZOMBIES FIRE"));
		// The title tap lies over map 1, but taps in the first frames are not map picks.
		Play.Run("tap 300 250");
		// The tap reaches the map screen, and scenekind stays 0, so no map was picked.
		Assert.Equal(1, MainMenu.lever);
		Assert.Equal(0f, MainMenu.scenekind);
		Assert.Contains("button", Host.played);
	}

	[Fact]
	public void MapScreenPicksMapAndModeAndOpensLevelsUpToTheSavedOne()
	{
		Play.Fresh();
		// With lever1 saved as 3, mode 0 opens levels 1 to 4, drawing four level buttons and eight
		// locks.
		PlayerPrefs.SetInt("lever1", 3);
		// "tap 300 250" picks map 1 and "tap 100 350" picks mode 0.
		Play.Run("tap 500 300", "tap 300 250", "tap 100 350");
		Assert.Equal(1f, MainMenu.scenekind);
		Assert.Equal(0, EnemyCharacter.gamemode);
		Play.Run("wait 1");
		Assert.Equal(4, Host.drawn.FindAll(d => d.what == "lever").Count);
		Assert.True(Play.Drew("4") && !Play.Drew("5"));
		Assert.Equal(8, Host.drawn.FindAll(d => d.what == "lock").Count);
		int blinks = 0;
		// The "chooses" highlight blinks and is drawn in exactly half of 100 frames.
		for (int i = 0; i < 100; i++) { Play.Run("wait 1"); if (Play.Drew("chooses")) blinks++; }
		Assert.Equal(50, blinks);
		// Mode 1 draws a single level button.
		Play.Run("tap 100 470");
		Assert.Equal(1, EnemyCharacter.gamemode);
		Play.Run("wait 1");
		Assert.Single(Host.drawn.FindAll(d => d.what == "lever"));
		Play.Run("tap 900 50");
		Assert.Equal(2, MainMenu.lever);
	}

	[Fact]
	public void QuitDialogOpensWithEscapeOrBackClosesAndQuits()
	{
		Play.Fresh();
		// Escape opens the "dig" dialog, and "tap 600 440" closes it. Back opens it too, and
		// escape closes it again. "tap 450 440" quits and sets Host.quit.
		Play.Run("tap 500 300", "escape");
		Assert.True(Play.Drew("dig"));
		Play.Run("tap 600 440");
		Assert.False(Play.Drew("dig"));
		Play.Run("tap 50 50");
		Assert.True(Play.Drew("dig"));
		Play.Run("escape");
		Assert.False(Play.Drew("dig"));
		Play.Run("tap 50 50");
		Assert.Contains("quit", Play.Run("tap 450 440"));
		Assert.True(Host.quit);
	}

	[Fact]
	public void WeaponScreenStepsWrapsShowsTheModelScrollsAndGoesBack()
	{
		Play.Fresh();
		// Stepping back from weapon 0 wraps to the VSS (flaggun 3), which shows gewehr43. Stepping
		// forward from it wraps to the rifle, which shows mosin.
		Play.Run("tap 500 300", "tap 900 50", "tap 50 320");
		Assert.Equal(3, MainMenu.flaggun);
		Assert.True(Play.Drew("VSS") && Play.Drew("CLIPS   20"));
		Assert.NotNull(GameObject.Find("gewehr43"));
		Assert.Null(GameObject.Find("mosin"));
		Play.Run("tap 980 320");
		Assert.Equal(0, MainMenu.flaggun);
		Assert.True(Play.Drew("RIFLE") && Play.Drew("CLIPS   3"));
		Assert.NotNull(GameObject.Find("mosin"));
		Assert.Null(GameObject.Find("gewehr43"));
		// Dragging up makes gundy negative, and the longer drag down leaves it at 0, not above.
		Play.Run("drag 100 500 100 300");
		Assert.True(MainMenu.gundy < 0);
		Play.Run("drag 100 200 100 600");
		Assert.Equal(0, MainMenu.gundy);
		// Back and escape both return from the weapon screen to the map screen.
		Play.Run("tap 50 50");
		Assert.Equal(1, MainMenu.lever);
		Play.Run("tap 900 50", "escape");
		Assert.Equal(1, MainMenu.lever);
	}

	[Fact]
	public void UnlockCostsGoldOnlyWhenThereIsEnoughAndOnlyOnce()
	{
		Play.Fresh();
		Play.Run("tap 500 300", "tap 900 50", "tap 980 320");
		MainMenu.golden = 30;
		// With 30 gold, unlocking weapon 1 costs 20. The remaining 10 is saved along with lockgunb
		// 1, and a second tap charges nothing.
		Play.Run("tap 830 455");
		Assert.Equal(1, MainMenu.lockgunb);
		Assert.Equal(10, MainMenu.golden);
		Assert.Equal(1, PlayerPrefs.GetInt("lockgunb"));
		Assert.Equal(10, PlayerPrefs.GetInt("golden"));
		Play.Run("tap 830 455");
		Assert.Equal(10, MainMenu.golden);
		Assert.False(Play.Drew("letter"));
		// Weapon 2 stays locked at 10 gold, and "letter" is drawn for 59 frames.
		Play.Run("tap 980 320", "tap 830 455");
		Assert.Equal(0, MainMenu.lockgunc);
		Assert.Equal(10, MainMenu.golden);
		Assert.True(Play.Drew("letter"));
		Play.Run("wait 58");
		Assert.True(Play.Drew("letter"));
		Play.Run("wait 1");
		Assert.False(Play.Drew("letter"));
	}

	[Fact]
	public void PlayLoadsTheMapsSceneAndResetsTheGame()
	{
		Play.Fresh();
		// Map 0 loads scene 1, plays "go", and sets life to 16 and the clip to 3.
		Play.ToGame(0);
		Assert.Equal(1, Host.level);
		Assert.Contains("go", Host.played);
		Assert.Equal(16, control_look.life);
		Assert.Equal(3, animations.bullets);
		Play.Fresh();
		// Map 1 loads scene 2. The map at 600 250 stays locked, so scene 0 remains and the message
		// is drawn.
		Play.Run("tap 500 300", "tap 300 250", "tap 900 50", "tap 900 50");
		Assert.Equal(2, Host.level);
		Play.Fresh();
		Play.Run("tap 500 300", "tap 600 250", "tap 900 50", "tap 900 50");
		Assert.Equal(0, Host.level);
		Assert.True(Play.Drew("Beat the front levers first!"));
	}

	[Fact]
	public void OnlyABoughtWeaponPickIsUsedInTheGame()
	{
		Play.Fresh();
		PlayerPrefs.SetInt("golden", 20);
		// With 20 gold, weapon 1 is bought and enters the game with a 10-round clip. An unbought
		// VSS pick falls back to gunflag 0 with 3 rounds.
		Play.Run("tap 500 300", "tap 900 50", "tap 980 320", "tap 830 455", "tap 900 50");
		Assert.Equal(1, animations.gunflag);
		Assert.Equal(10, animations.bullets);
		Assert.True(Play.Drew("10/10"));
		Play.Fresh();
		Play.Run("tap 500 300", "tap 900 50", "tap 50 320", "tap 900 50");
		Assert.Equal(0, animations.gunflag);
		Assert.Equal(3, animations.bullets);
	}

	[Fact]
	public void NextUnlockedWeaponWrapsToTheFirst()
	{
		Play.Fresh();
		// With weapon 1 still locked, getGunflag(0) skips to 2, and getGunflag(2) wraps to 0.
		MainMenu.lockgunc = 1;
		Assert.Equal(2, MainMenu.getGunflag(0));
		Assert.Equal(0, MainMenu.getGunflag(2));
	}
}
