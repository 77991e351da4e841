/*
 * Plays gameplay scenes through the goat's movement calls and simulated time, checking its state,
 * animation clips, positions, score and the lines the game writes out. Host.Run advances frames,
 * so each check is made after a set span of game time, and props passed to Play replace
 * Scenes.props for that load.
 */
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
	static bool Playing(GoatController goat, string clip)
	{
		return goat.model.animation.IsPlaying(clip);
	}

	[Fact]
	public void GoatWalksRunsTurnsAndStaysInTheLevel()
	{
		GoatController goat = Play("GamePlayScene3", "Rock");
		goat.Walk(new Vector2(90f, 0f));
		Host.Run(1f);
		Assert.Equal(GoatController.GoatState.kGoatStateWalking, goat.State);
		Assert.True(Playing(goat, "walk"));
		// Walking with (90, 0) is expected to turn the goat to a yaw of 90 degrees, within one
		// degree.
		Assert.InRange(goat.transform.eulerAngles.y, 89f, 91f);

		goat.Run(new Vector2(0f, 20f));
		Host.Run(3f);
		Assert.True(Playing(goat, "run"));
		// An exact 47.1 after three seconds of running expects the goat to be held at that x, not
		// still moving.
		Assert.Equal(47.1f, goat.transform.position.x, 0.01f);
		Assert.InRange(goat.transform.position.y, 0f, 0.2f);

		goat.BecomeIdle();
		Host.Run(1f);
		Assert.True(Playing(goat, "idle"));
		Assert.Equal(0f, goat.rigidbody.velocity.x);
		// Ground on the default layer counts: sand under the goat raises its capsule.
		GameObject sand = new GameObject("Sand");
		// A 4 by 1 by 4 box centred 0.45 below zero has its top at 0.05 and spans x 45.1 to 49.1,
		// around the goat's 47.1.
		sand.AddComponent<BoxCollider>().size = new Vector3(4f, 1f, 4f);
		sand.transform.position = new Vector3(47.1f, -0.45f, 0f);
		goat.Walk(new Vector2(90f, 0f));
		Host.Run(0.1f);
		Assert.Equal(1.5f, goat.GetComponent<CapsuleCollider>().center.y);
	}

	[Fact]
	public void JumpRisesForASecondThenLandsIdle()
	{
		GoatController goat = Play();
		goat.Jump();
		Host.Run(1f);
		Assert.Equal(GoatController.GoatState.kGoatStateJumpingDown, goat.State);
		Assert.True(goat.transform.position.y > 1f);
		Host.Run(2f);
		Assert.Equal(GoatController.GoatState.kGoatStateIdle, goat.State);
		Assert.InRange(goat.transform.position.y, 0f, 0.2f);
	}

	[Fact]
	public void AttackHoldsTheGoatThenGoesBackToItsClip()
	{
		GoatController goat = Play();
		goat.Walk(new Vector2(0f, 10f));
		Host.Run(0.2f);
		goat.Attack();
		// Half a second into the attack its clip plays while the state stays walking; by 1.1
		// seconds the walk clip is back.
		Host.Run(0.5f);
		Assert.True(Playing(goat, "attack"));
		Assert.Equal(GoatController.GoatState.kGoatStateWalking, goat.State);
		Host.Run(0.6f);
		Assert.True(Playing(goat, "walk"));
	}

	[Fact]
	public void ExplodeBlowsUpThenDiesOnLandingThenIdles()
	{
		GoatController goat = Play();
		goat.Explode();
		Host.Run(1.5f);
		Assert.True(Playing(goat, "explode"));
		Assert.True(goat.transform.position.y > 20f);
		Host.Run(1.5f);
		Assert.Equal(GoatController.GoatState.kGoatStateExplodingDown, goat.State);
		// Steps in 0.02 s frames until the goat lands; the 20 s clock cap ends the loop if the
		// goat never leaves ExplodingDown, and the next assert then fails instead of hanging.
		while (goat.State == GoatController.GoatState.kGoatStateExplodingDown && Time.time < 20f) {
			Host.Run(0.02f);
		}
		Assert.Equal(GoatController.GoatState.kGoatStateDeath, goat.State);
		Host.Run(2f);
		Assert.Equal(GoatController.GoatState.kGoatStateIdle, goat.State);
		Assert.True(Playing(goat, "idle"));
	}

	[Fact]
	public void HitsScoreByNameWithSoundEffectAndBlood()
	{
		// These three props replace the scene's default ones; running along z meets the barrel
		// first, which scores 1.
		GoatController goat = Play("GamePlayScene1", "Barrel1", "Heart", "woman");
		goat.Run(new Vector2(0f, 10f));
		Host.Run(0.6f);
		Assert.Equal("1", Round.scoreLabel.text);
		Assert.Equal("Barrel", Round.messageLabel.text);
		Assert.Contains("sound: barrel1Sound", Output);
		Assert.True(goat.cityEffects[5].activeSelf);
		Host.Run(1.6f);
		Assert.False(goat.cityEffects[5].activeSelf);
		Assert.Contains("sound: heartClip", Output);
		Assert.True(Round.roundTime > 60f);
		Assert.Equal("17", Round.scoreLabel.text);
		Assert.NotNull(Find("Blood(Clone)"));
	}

	/// <summary>
	/// Cargo1 and Cart1 also contain Car, Bigwoman contains man and Barrel9 contains Bar, so these
	/// rows pass only if the longer names are checked first; a name matching nothing scores 0 with
	/// an empty message.
	/// </summary>
	[Theory]
	[InlineData("Barrel9", 1, "Barrel")]
	[InlineData("BarCounter", 5, "Bar")]
	[InlineData("Bigwoman", 15, "woman")]
	[InlineData("Postman", 15, "Man")]
	[InlineData("Cargo1", 2, "Cargo")]
	[InlineData("Cart1", 2, "Cart")]
	[InlineData("Car1", 10, "Car")]
	[InlineData("StreetlightCopter", 3, "Streetlight")]
	[InlineData("Nothing", 0, "")]
	public void HitNameRulesGoInOrder(string name, int score, string message)
	{
		// Hit is called directly on a bare object, so only its name decides the result and no
		// collision is needed.
		Play().Hit(new GameObject(name));
		Assert.Equal("" + score, Round.scoreLabel.text);
		Assert.Equal(message, Round.messageLabel.text);
	}

	[Fact]
	public void KillMilestonesSoundAtTwenty()
	{
		GoatController goat = Play();
		for (int i = 0; i < 20; i++) {
			goat.Hit(new GameObject("Horse"));
		}
		Assert.Contains("sound: animals20Clip", Output);
	}

	[Fact]
	public void ReachingTheMissionCountCompletesItAndUnlocksTheNext()
	{
		Tap("Map1Button");
		// The props are set before DeerButton, since the scene that it loads is built from
		// Scenes.props.
		Scenes.props = new string[] { "Heart", "Heart", "Heart", "Heart", "Heart" };
		Tap("DeerButton");
		Assert.Equal("0/5", GoatController.SharedController().coinLabel.text);
		GoatController.SharedController().Run(new Vector2(0f, 10f));
		Host.Run(2f);
		Assert.Equal("5/5", GoatController.SharedController().coinLabel.text);
		Assert.Equal("Mission Complete", Round.resultLabel.text);
		Assert.Contains("sound: missionCompleteSound", Output);
		// Completing mission 1 of the set that Map1 opened unlocks that set's mission 2 and level
		// 2, but not mission 2 of the other set.
		Assert.True(Game.IsMissionUnlocked(true, 2) && Game.IsLevelUnlocked(2));
		Assert.False(Game.IsMissionUnlocked(false, 2));
	}

	[Fact]
	public void RoundTimeRunsOutAsGameOverOrFailedMission()
	{
		Play();
		Host.Run(59f);
		Assert.Equal("1", Round.timeLabel.text);
		Host.Run(1f);
		Assert.Equal("Game Over", Round.resultLabel.text);
		Assert.Contains("sound: gameOverClip", Output);

		Game.isMissions = true;
		Game.missionNumber = 1;
		Play();
		Host.Run(60f);
		Assert.Equal("Mission Failed", Round.resultLabel.text);
		Assert.False(Game.IsMissionUnlocked(true, 2));

		AppStore.paidProducts.Add("unlimited_time");
		Game.PurchaseUnlimitedTime();
		Play();
		Host.Run(61f);
		Assert.Equal("", Round.resultLabel.text);
	}

	[Fact]
	public void MusicAlternatesBetweenLoadsAndGoatSoundsEveryThirtySeconds()
	{
		Play();
		Assert.Contains("sound: backgroundMusics1", Output);
		Assert.DoesNotContain("sound: backgroundMusics2", Output);
		Play();
		Assert.Contains("sound: backgroundMusics2", Output);
		// The second load plays the other track and saves 0 back to MusicKey, so the choice
		// alternates between loads.
		Assert.Equal(0, PlayerPrefs.GetInt("MusicKey"));
		Assert.Contains("sound: startingClip", Output);
		Host.Run(60f);
		Assert.Contains("sound: goatSounds2", Output);
		Assert.Contains("sound: goatSounds1", Output);
		Assert.Equal(0, PlayerPrefs.GetInt("RandomSoundKey"));
	}

	[Fact]
	public void SpiderAttacksTheGoatPausesAndWalksOn()
	{
		GoatController goat = Play();
		goat.transform.position = new Vector3(10f, 0.1f, 0f);
		GameObject spider = Find("Spider");
		// With the goat placed at x 10, the spider attacks within 8 s without any score, holds its
		// z for 2 s, then walks on to a larger z.
		Host.Run(8f);
		Assert.True(spider.animation.IsPlaying("attack"));
		Assert.Equal("0", Round.scoreLabel.text);
		float z = spider.transform.position.z;
		Host.Run(2f);
		Assert.Equal(z, spider.transform.position.z);
		Host.Run(1.5f);
		Assert.True(spider.animation.IsPlaying("walk"));
		Assert.True(spider.transform.position.z > z);
	}

	[Fact]
	public void TrainsLeaveParkAtMidStopAndDropAtTheEndForANewOne()
	{
		Play();
		GameObject train = Find("Train");
		Host.Run(2.9f);
		// Parked at x -120 until about 3 s, the train then stops between -86 and -85 for at least
		// 2 s, and by 12 s it falls with a solid collider.
		Assert.Equal(-120f, train.transform.position.x);
		Host.Run(2.1f);
		Assert.InRange(train.transform.position.x, -86f, -85f);
		Host.Run(2f);
		Assert.InRange(train.transform.position.x, -86f, -85f);
		Host.Run(5f);
		Assert.True(train.rigidbody.useGravity);
		Assert.False(train.collider.isTrigger);
		Host.Run(5f);
		Assert.NotNull(Find("Train(Clone)"));
		Assert.True(train == null);
	}

	[Fact]
	public void GoatHittingATrainScoresAndDropsIt()
	{
		GoatController goat = Play();
		goat.transform.position = new Vector3(0f, 0.1f, -19f);
		Host.Run(11f);
		Assert.Equal("30", Round.scoreLabel.text);
		Assert.True(Find("Train").rigidbody.useGravity);
	}

	[Fact]
	public void TruckStopsAtTheEndFallsAndGoes()
	{
		Play();
		GameObject truck = Find("Truck");
		Host.Run(7f);
		// The hoMove path mover is removed at the end of its path, and the truck then falls under
		// gravity.
		Assert.Null(truck.GetComponent<hoMove>());
		Assert.True(truck.rigidbody.useGravity);
		Assert.True(truck.transform.position.y < 0.5f);
		Host.Run(1f);
		Assert.True(truck == null);
	}

	[Fact]
	public void PalletLiftsTheGoatToFiveAndAHalf()
	{
		GoatController goat = Play();
		goat.Walk(new Vector2(-90f, 0f));
		Host.Run(1f);
		goat.Walk(new Vector2(0f, 13f));
		Host.Run(1f);
		goat.BecomeIdle();
		Host.Run(3f);
		// The same range is checked 3 s apart: the pallet holds the goat at about 5.5 instead of
		// letting it fall.
		Assert.InRange(goat.transform.position.y, 5.45f, 5.65f);
		Host.Run(3f);
		Assert.InRange(goat.transform.position.y, 5.45f, 5.65f);
	}
}
