/*
 * Keeps global settings and progress in statics and persists them through PlayerPrefs: the current
 * level, the highest passed level, and the sound flag stored as 1 or 0. It also holds the scene
 * indices and audio helpers that do nothing while sound is off.
 */
using UnityEngine;
using System;

[Serializable]
public class Settings {
	
	/// <summary>
	/// Set when the class initializes, from the length of the level table.
	/// </summary>
	public static int TOTAL_LEVEL = LevelFactory.levels.Length;

	/// <summary>
	/// Scene build indices passed to Application.LoadLevel.
	/// </summary>
	public static int MENU = 0;
	public static int GAME = 1;
	public static int CHOOSE = 2;
	public static int PASSED = 3;
	public static int FAILED = 4;

	public static bool sound = true;

	public static int currentLevel = 1;
	public static int passLevel = 1;

	private static string currentLevelKey = "com.minigame.aa.currentLevelKey";
	private static string passLevelKey = "com.minigame.aa.passLevelKey";
	private static string soundSettingsKey = "com.minigame.aa.soundSettingsKey";

	public static void playSound(AudioSource au){
		if (sound) {
			au.Play (); 
		}
	}

	/// <summary>
	/// Starts only when the source is not already playing, so repeated calls do not restart the
	/// music.
	/// </summary>
	public static void playBgMusic(AudioSource au){
		if (sound) {
			if (!au.isPlaying){
				au.Play();
			}
		}
	}

	public static void stopBgMusic(AudioSource au){
		if (sound) {
			if (au.isPlaying){
				au.Stop();
			}
		}
	}
	
	/// <summary>
	/// Only keys that exist overwrite the defaults, so a first run keeps level 1 and sound on. Any
	/// nonzero stored sound value reads as on.
	/// </summary>
	public static void readDataSaved(){
		if(PlayerPrefs.HasKey(currentLevelKey)){
			currentLevel = PlayerPrefs.GetInt(currentLevelKey);
		}
		
		if(PlayerPrefs.HasKey(passLevelKey)){
			passLevel = PlayerPrefs.GetInt(passLevelKey);
		}
		
		if(PlayerPrefs.HasKey(soundSettingsKey)){
			int value = PlayerPrefs.GetInt(soundSettingsKey);
			sound = value == 0 ? false : true;
		}
	}
	
	/// <summary>
	/// The save methods only write the current static value, so callers set the field first.
	/// </summary>
	public static void saveCurrentLevel(){
		PlayerPrefs.SetInt(currentLevelKey, currentLevel);
	}
	
	public static void savePassLevel(){
		PlayerPrefs.SetInt(passLevelKey, passLevel);
	}
	
	public static void saveSoundSettings(){
		int value = sound ? 1 : 0;
		PlayerPrefs.SetInt(soundSettingsKey, value);
	}
}
