using System.Reflection;
using UnityEngine;
using Xunit;

// The bike as CT_Motor drives it; the test plays the physics engine by sending the parts' collision messages.
[Collection("game")]
public class MotorTests
{
	static Controler controler;

	// The scripts CT_Motor reaches in the play scene; the ones it only calls wait on an inactive holder.
	static CT_Motor ride()
	{
		Program.setup();
		FileData.init();
		CT_Motor ct_motor = null;
		PlayerLoop.scenes[1] = () =>
		{
			GameObject holder = new GameObject("play");
			holder.active = false;
			controler = holder.AddComponent<Controler>();
			holder.AddComponent<Curve>().flushPushCuve = new AnimationCurve();
			holder.AddComponent<CT_Game>();
			holder.AddComponent<Audio>();
			holder.AddComponent<CT_Audio>();
			holder.AddComponent<CT_Biker>();
			holder.AddComponent<BaseBiker>();
			holder.AddComponent<CT_BikerAnimation>();
			holder.AddComponent<CT_MotorCheck>();
			holder.AddComponent<CT_Particle>();
			holder.AddComponent<FollowMotor>();
			holder.AddComponent<FlameShake>();
			holder.AddComponent<GamingDisplayUI>();
			holder.AddComponent<Motor_Biker>();
			ct_motor = new GameObject("ct_motor").AddComponent<CT_Motor>();
		};
		PlayerLoop.loadScene(1);
		ct_motor.init();
		GameData.isGravity = false;
		controler.ct_game.isGetReady = true;
		return ct_motor;
	}

	static void collide(MotorContact part, string message)
	{
		Collision collision = new Collision { contacts = new[] { new ContactPoint { point = part.transform.position } } };
		typeof(MotorContact).GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(part, new object[] { collision });
	}

	static void onGround(Motor motor)
	{
		collide(motor.backWheel, "OnCollisionEnter");
		collide(motor.frontWheel, "OnCollisionEnter");
	}

	static float speed(CT_Motor ct_motor) { return ct_motor.myMotor.motorRigidbody.velocity.z; }

	[Fact]
	public void ThrottleDrivesOnlyWithTheBackWheelOnTheGround()
	{
		CT_Motor ct_motor = ride();
		ct_motor.startAcc();
		PlayerLoop.run(0.5f);
		Assert.Equal(0, speed(ct_motor));
		collide(ct_motor.myMotor.backWheel, "OnCollisionEnter");
		PlayerLoop.run(0.5f);
		Assert.True(speed(ct_motor) > 2);
		collide(ct_motor.myMotor.backWheel, "OnCollisionExit");
		float inAir = speed(ct_motor);
		PlayerLoop.run(0.5f);
		Assert.Equal(inAir, speed(ct_motor));
	}

	[Fact]
	public void BrakeSlowsTheBikeMoreThanRolling()
	{
		CT_Motor ct_motor = ride();
		onGround(ct_motor.myMotor);
		ct_motor.startAcc();
		PlayerLoop.run(0.5f);
		ct_motor.endAcc();
		float driven = speed(ct_motor);
		PlayerLoop.run(0.5f);
		float rolled = speed(ct_motor);
		Assert.True(rolled > driven / 2);
		ct_motor.startBrake();
		PlayerLoop.run(0.5f);
		Assert.True(speed(ct_motor) > 0);
		Assert.True(speed(ct_motor) < rolled / 4);
	}

	[Fact]
	public void NitroPushesOnlyWhileTheGaugeLasts()
	{
		CT_Motor ct_motor = ride();
		GamingStorageData.addFlamePush(0.3f);
		ct_motor.startFlamePush();
		PlayerLoop.run(0.2f);
		float pushing = speed(ct_motor);
		Assert.True(pushing > 1);
		PlayerLoop.run(0.3f);
		Assert.False(ct_motor.isFlamePush);
		Assert.Equal(0, GamingStorageData.flamePushTime);
		float spent = speed(ct_motor);
		Assert.True(spent > pushing);
		PlayerLoop.run(0.5f);
		Assert.Equal(spent, speed(ct_motor));
	}

	[Fact]
	public void GarageLevelsRaiseTopSpeedAndLives()
	{
		CT_Motor ct_motor = ride();
		float topSpeed = ct_motor.myMotor.maxVelocity;
		controler.gamingDisplayUI.displayLifves();
		Assert.Equal("4", controler.gamingDisplayUI.retryCount.text);
		FileData.levelMotor(0, 0, 3);
		FileData.levelMotor(0, 4, 2);
		controler.ct_particle.reset();
		ct_motor.reset();
		ct_motor.init();
		Assert.True(ct_motor.myMotor.maxVelocity > topSpeed);
		controler.gamingDisplayUI.displayLifves();
		Assert.Equal("6", controler.gamingDisplayUI.retryCount.text);
	}

	[Fact]
	public void OverStopsTheDrive()
	{
		CT_Motor ct_motor = ride();
		onGround(ct_motor.myMotor);
		ct_motor.over();
		ct_motor.startAcc();
		PlayerLoop.run(0.5f);
		Assert.True(ct_motor.isAccrate);
		Assert.True(speed(ct_motor) <= 0);
	}
}
