/*
 * Holds static state that is shared across scenes: the stop, game-over and passed flags, two-phase
 * rotation times and speeds, a type value and ball counts. updateLevel clears the flags and copies
 * one Level's values from LevelFactory.levels.
 */
using UnityEngine;
using System;


[Serializable]
public class Params{
	public static bool isStop = false;
	public static bool isGameOver = false;
	public static bool isPassed = false;
	
	public static bool closedLevel = false;
	
	public static float rotateSpeed = 50f;
	public static float rotateTime_1 = 3f;
	public static float rotateSpeed_1 = 50f;
	public static float rotateTime_2 = 3f;
	public static float rotateSpeed_2 = 100f;
	
	public static int type = 0;
	
	public static int initBallNum = 10;
	public static int ballNum = 10;

	public static void updateLevel(){
		isStop = false;
		isGameOver = false;
		isPassed = false;
		closedLevel = false;
		
		// Levels are 1-based. The index is clamped to at least 0 and at most passLevel - 1, so
		// currentLevel 5 with passLevel 3 gives index 2, and currentLevel 0 gives index 0.
		int index = Settings.currentLevel - 1;
		
		index = Mathf.Max (0, index);
		index = Mathf.Min (index, Settings.passLevel - 1);
		
		Level level = LevelFactory.levels [index];
		
		rotateTime_1 = level.rotateTime_1;
		rotateTime_2 = level.rotateTime_2;
		rotateSpeed_1 = level.rotateSpeed_1;
		rotateSpeed_2 = level.rotateSpeed_2;
		initBallNum = level.initBallNum;
		ballNum = level.ballNum;
		
		type = level.type;
		// Rotation starts at the first phase's speed.
		rotateSpeed = rotateSpeed_1;
	}
}
