/*
 * Plays command lines through Example.Run on a freshly loaded scene and checks the objects' state
 * afterwards. xUnit makes a new instance for each test, so the constructor rebuilds the scene
 * every time, and Dead and HasKey read the flags through the objects Load wired up.
 */
using UnityEngine;
using Xunit;

public class GameTests {
	public GameTests () { Example.Load(); }

	static void Play (params string[] lines) { foreach (var line in lines) Example.Run(line); }
	static GameObject Tagged (string tag) { return GameObject.FindGameObjectWithTag(tag); }
	/// <summary>
	/// ray6 and the phone call share one PausePanel, so either way of dying shows here.
	/// </summary>
	static bool Dead { get { return Example.ray6.sendDie.DiePanel.activeSelf; } }
	static bool HasKey { get { return rayCastBala7.Ray7.Inventory.hasKey; } }

	[Fact]
	public void HandOnThePhotoSetsItStraightOnce () {
		Play("look Photo");
		Assert.True(Example.ray1.handUseIt2.activeSelf);
		Play("hand");
		Assert.Equal(new Vector3(0, 0, 0), Tagged("Photo").transform.eulerAngles);
		// Physics.Raycast only tests colliders, so once the collider is gone the photo can't be
		// used again.
		Assert.Null(Tagged("Photo").GetComponent<Collider>());
	}

	[Fact]
	public void ARayBeyondRayLengthChangesNothing () {
		Play("look Photo 5", "hand");
		Assert.Equal(15, Tagged("Photo").transform.eulerAngles.z);
		Assert.False(Example.ray1.handUseIt2.activeSelf);
	}

	[Fact]
	public void HandOnTheTorchPicksItUp () {
		Play("look Torch", "hand");
		Assert.Null(Tagged("Torch"));
		Assert.True(Example.ray3.gameObject.destroyed);
		Assert.True(Example.ray3.HandTorch.activeSelf);
	}

	[Fact]
	public void TheGramophoneShowsTheEnemyThenDestroysIt () {
		var enemy = Tagged("Enemy");
		// Because Hand is held across the look frame, it is not a new press on the hand frame:
		// GetButton is true there, but GetButtonDown is false.
		Input.held.Add("Hand");
		Play("look GramoPhone", "hand");
		Assert.True(Example.ray6.GramoPhoneMusicTrig.activeSelf);
		Assert.True(Example.ray6.HangingEvil.destroyed);
		Assert.True(enemy.activeSelf);
		// DestroyAfter began its wait on the hand frame, and this five-second frame passes that
		// mark.
		Play("wait 5");
		Assert.True(enemy.destroyed);
	}

	[Fact]
	public void LookingAtTheEnemyKillsAndKeepsIt () {
		Play("look GramoPhone", "hand", "look Enemy");
		Assert.False(Example.ray6.GramoPhoneMusicTrig.activeSelf);
		Assert.True(Dead);
		Play("wait 5");
		Assert.False(Tagged("Enemy").destroyed);
	}

	[Fact]
	public void TheRightNumberGivesTheKey () {
		Play("dial 4913");
		Assert.False(HasKey);
		Play("look Phone", "hand", "dial 49143");
		Assert.False(HasKey);
		Play("dial 4913");
		Assert.True(HasKey);
		Assert.False(rayCastBala7.Ray7.Pad.activeSelf);
	}

	[Fact]
	public void AWrongDigitKillsFourSecondsLater () {
		var heard = new System.IO.StringWriter();
		Engine.log = heard;
		// By now one 0.02 frame and 3.5 seconds have passed since the digit, 3.52 in all, which is
		// under the four in the test's name.
		Play("look Phone", "hand", "dial 2", "wait 3.5");
		Assert.False(Dead);
		Assert.Single(heard.ToString().Split('\n'), "sound: GngToDie");
		Play("wait 1");
		Assert.True(Dead);
		Assert.False(rayCastBala7.Ray7.Pad.activeSelf);
	}

	[Theory]
	[InlineData("1")]
	[InlineData("3")]
	[InlineData("4")]
	[InlineData("9")]
	public void ARightDigitInTimeSavesThePlayer (string digit) {
		Play("look Phone", "hand", "dial 8", "wait 3", "dial " + digit, "wait 4");
		Assert.False(Dead);
	}

	[Fact]
	public void SixDisarmsWithoutADeath () {
		Play("look Phone", "hand", "dial 46913", "wait 4");
		Assert.False(HasKey);
		Assert.False(Dead);
	}

	[Fact]
	public void ThePlayerInTheTriggerDropsThePhoto () {
		// Entering with the torch's collider must leave the photo as it is; walk enters with the
		// player's collider.
		Engine.Enter(Example.fall.gameObject, Tagged("Torch").GetComponent<Collider>());
		Assert.Null(Example.fall.PhotoToFall.GetComponent<Rigidbody>());
		Play("walk");
		Assert.NotNull(Example.fall.PhotoToFall.GetComponent<Rigidbody>());
		Play("wait 2");
		Assert.True(Example.fall.gameObject.destroyed);
	}
}
