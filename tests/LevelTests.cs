/*
 * Checks that Params.updateLevel clears the four flags and takes the table entry at passLevel
 * minus one (index 3 for passLevel 4), even though currentLevel 7 is higher.
 */
using Xunit;

public class LevelTests {

	[Fact]
	public void updateLevelLoadsTheHighestPassedLevel(){
		Settings.currentLevel = 7;
		Settings.passLevel = 4;
		Params.isStop = Params.isGameOver = Params.isPassed = Params.closedLevel = true;

		Params.updateLevel ();

		Level level = LevelFactory.levels [3];
		Assert.False (Params.isStop || Params.isGameOver || Params.isPassed || Params.closedLevel);
		// The last pair expects rotateSpeed to start equal to rotateSpeed_1.
		Assert.Equal ((level.type, level.initBallNum, level.ballNum, level.rotateSpeed_1, level.rotateTime_1, level.rotateSpeed_2, level.rotateTime_2, level.rotateSpeed_1),
			(Params.type, Params.initBallNum, Params.ballNum, Params.rotateSpeed_1, Params.rotateTime_1, Params.rotateSpeed_2, Params.rotateTime_2, Params.rotateSpeed));
	}
}
