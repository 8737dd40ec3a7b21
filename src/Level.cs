using System;

/// <summary>
/// One level's parameters; Params.updateLevel copies them into the statics the game scene reads.
/// </summary>
[Serializable]
public class Level{
	public float rotateTime_1, rotateTime_2, rotateSpeed_1, rotateSpeed_2;
	public int initBallNum, ballNum, type;

	public Level(int type, int initBallNum, int ballNum, float rotateSpeed_1, float rotateTime_1, float rotateSpeed_2, float rotateTime_2){
		this.type = type;
		this.initBallNum = initBallNum;
		this.ballNum = ballNum;
		this.rotateSpeed_1 = rotateSpeed_1;
		this.rotateTime_1 = rotateTime_1;
		this.rotateSpeed_2 = rotateSpeed_2;
		this.rotateTime_2 = rotateTime_2;
	}
}
