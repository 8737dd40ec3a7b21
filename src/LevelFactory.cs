using System;

/// <summary>
/// The level table, first level first: more balls and faster turning as the level rises.
/// </summary>
[Serializable]
public class LevelFactory{
	public static Level[] levels = {
		// type, initBallNum, ballNum, rotateSpeed_1, rotateTime_1, rotateSpeed_2, rotateTime_2
		new Level (0, 2, 8, 50f, 3f, 50f, 3f),
		new Level (0, 3, 9, 60f, 3f, 60f, 3f),
		new Level (0, 4, 10, 70f, 3f, 70f, 3f),
		new Level (1, 4, 11, 70f, 3f, 100f, 2f),
		new Level (1, 5, 12, 80f, 3f, 110f, 2f),
		new Level (1, 6, 13, 90f, 2.5f, 120f, 2f),
		new Level (1, 7, 14, 100f, 2.5f, 130f, 2f),
		new Level (1, 8, 15, 110f, 2f, 140f, 1.5f),
		new Level (1, 9, 16, 120f, 2f, 150f, 1.5f),
		new Level (1, 10, 18, 130f, 2f, 160f, 1.5f),
	};
}
