/*
 * Drives Engine.run with the commands a player would type, then checks the screen text it returns
 * or the statics left behind in Engine.scene, Settings, Params and Application. Each test loads
 * its own scene first, because Engine keeps the objects of whichever scene was loaded last.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The menu and passed-level screens, through the scenes and frames of the example; the scripts
/// keep state in statics, so each test starts anew with nothing saved.
/// </summary>
public class SceneTests {

	/// <summary>
	/// Engine.Main never runs here, so PlayerPrefs.path stays null: DeleteAll empties the prefs
	/// held in memory, and no file is read or written.
	/// </summary>
	public SceneTests(){
		PlayerPrefs.DeleteAll ();
		Settings.sound = true;
		Settings.currentLevel = Settings.passLevel = 1;
		// A quit flag left over from backQuits would make every later frame append quit to the
		// screen.
		Application.quit = false;
	}

	[Fact]
	public void menuOpensOnSavedValues(){
		Settings.currentLevel = 3;
		Settings.passLevel = 5;
		Settings.sound = false;
		Settings.saveCurrentLevel ();
		Settings.savePassLevel ();
		Settings.saveSoundSettings ();
		// The values in memory go back to the defaults, so the screen can show 3, 5 and Off only
		// if the menu reads the saved prefs.
		Settings.currentLevel = Settings.passLevel = 1;
		Settings.sound = true;

		string screen = Engine.run ("load 0");

		Assert.Contains ("playText: PLAY GAME\n  chooseText: CHOOSE LEVEL\n  levelText: LEVEL 3\n  passedLevelText: PASSED LEVEL 5\n  soundBt: Sound is Off\n", screen);
		// Read directly because the dialog starts closed, and screen lists no text of an inactive
		// object.
		Assert.Equal ("Do you want to reset\nlevel?", Engine.find ("resetDialogText").GetComponent<TextMesh> ().text);
	}

	[Fact]
	public void playLoadsTheGameFromTheCurrentLevel(){
		Engine.run ("load 0");
		// These are set after the load, so the expected levels[2] shows that the play button reads
		// currentLevel when it is tapped.
		Settings.currentLevel = 3;
		Settings.passLevel = 5;

		Assert.Contains ("click sound played", Engine.run ("tap playBt"));
		Assert.Equal (1, Engine.scene);
		Assert.Equal ((LevelFactory.levels [2].initBallNum, LevelFactory.levels [2].ballNum), (Params.initBallNum, Params.ballNum));
	}

	[Fact]
	public void soundFlipsAndIsReadAtTheNextStart(){
		Engine.run ("load 0");
		Assert.Contains ("soundBt: Sound is Off\n  click sound played", Engine.run ("tap soundBt"));

		Settings.sound = true;
		// The screen shows Off although sound was set true in memory, because Start reads the
		// saved setting.
		Assert.Contains ("soundBt: Sound is Off", Engine.run ("load 0"));
		string screen = Engine.run ("tap soundBt");
		Assert.Contains ("soundBt: Sound is On", screen);
		Assert.DoesNotContain ("click", screen);
	}

	[Fact]
	public void resetDialogActsOnlyOnYesAndNo(){
		Settings.currentLevel = Settings.passLevel = 4;
		Engine.run ("load 0");
		GameObject dialog = Engine.find ("resetDialog");

		Engine.run ("tap resetBt");
		Assert.True (dialog.activeSelf);
		// While the dialog is open, the other buttons give no click.
		Assert.DoesNotContain ("click", Engine.run ("tap resetBt") + Engine.run ("tap playBt"));
		Assert.Contains ("LEVEL 4\n  passedLevelText: PASSED LEVEL 4", Engine.run ("tap noBt"));
		Assert.False (dialog.activeSelf);

		Engine.run ("tap resetBt");
		// Back closes the open dialog rather than quitting.
		Engine.run ("back");
		Assert.False (dialog.activeSelf || Application.quit);

		Engine.run ("tap resetBt");
		Assert.Contains ("LEVEL 1\n  passedLevelText: PASSED LEVEL 1", Engine.run ("tap yesBt"));
		Assert.False (dialog.activeSelf);
		// The reload shows 1 even though memory was put back to 4, so yes saved the reset.
		Settings.currentLevel = Settings.passLevel = 4;
		Assert.Contains ("LEVEL 1\n  passedLevelText: PASSED LEVEL 1", Engine.run ("load 0"));
	}

	[Fact]
	public void chooseLevelLoadsItsScene(){
		Engine.run ("load 0");
		Engine.run ("tap chooseBt");
		Assert.Equal (2, Engine.scene);
	}

	[Fact]
	public void rateAndMoreOpenTheStore(){
		Engine.run ("load 0");
		Assert.Contains ("opened market://details?id=com.example.wheelgame", Engine.run ("tap rateBt"));
		Assert.Contains ("opened market://search?q=pub:Example%20Publisher", Engine.run ("tap moreBt"));
	}

	[Fact]
	public void backQuits(){
		Engine.run ("load 0");
		Assert.Contains ("quit", Engine.run ("back"));
		Assert.True (Application.quit);
	}

	[Fact]
	public void buttonFiresOnlyOnPressAndReleaseOverIt(){
		Engine.run ("load 0");
		Assert.Contains ("playBt drawn larger", Engine.run ("press playBt"));
		// Released over another button: neither button fires, and playBt returns to rest.
		string screen = Engine.run ("release soundBt");
		Assert.DoesNotContain ("larger", screen);
		Assert.DoesNotContain ("click", screen);

		Engine.run ("tap soundBt");
		// levelText has no box, so the press lands on nothing, and the later release over soundBt
		// leaves sound off.
		Engine.run ("press levelText");
		Assert.Contains ("Sound is Off", Engine.run ("release soundBt"));
		Assert.Equal (0, Engine.scene);
	}

	[Fact]
	public void passedLevelScreen(){
		Settings.currentLevel = 3;
		Settings.passLevel = 5;
		Assert.Contains ("playGameText: PLAY GAME\n  passedLevelText: PASSED LEVEL 5\n  currentLevelText: LEVEL 3\n  chooseLevelBt: Choose Level\n", Engine.run ("load 3"));
		Assert.Contains ("opened market://details?id=com.example.jumpgame", Engine.run ("tap superJumpBt"));
		Engine.run ("press playGameText");
		Assert.DoesNotContain ("opened", Engine.run ("release superJumpBt"));

		// Zeroed so that the expected ballNum can only come from the tap reloading the parameters
		// for level 3.
		Params.ballNum = 0;
		Engine.run ("tap playBt");
		Assert.Equal ((1, LevelFactory.levels [2].ballNum), (Engine.scene, Params.ballNum));
		// Each command starts from a fresh scene 3; here back leads to the menu rather than
		// quitting.
		foreach ((string command, int scene) in new[] { ("tap chooseLevelBt", 2), ("tap homeBt", 0), ("back", 0) }) {
			Engine.run ("load 3");
			Engine.run (command);
			Assert.Equal (scene, Engine.scene);
		}
	}

	[Fact]
	public void bgMusicFollowsTheSoundSetting(){
		AudioSource music = new GameObject ("music").AddComponent<AudioSource> ();
		Settings.sound = false;
		Settings.playBgMusic (music);
		Assert.False (music.isPlaying);
		Settings.sound = true;
		Settings.playBgMusic (music);
		Assert.True (music.isPlaying);
		Settings.sound = false;
		// stopBgMusic leaves the music playing while sound is off.
		Settings.stopBgMusic (music);
		Assert.True (music.isPlaying);
		Settings.sound = true;
		Settings.stopBgMusic (music);
		Assert.False (music.isPlaying);
	}
}
