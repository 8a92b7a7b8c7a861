// The first scene and the small timing jobs that rest on the player loop.
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void LogoGoesOnToTheTitleWhenItsAnimationEnds()
	{
		Load("logo");
		Assert.Equal("logo", Application.loadedLevelName);
		// Playing 80 frames lets the logo finish; the loaded levels must then be exactly logo
		// followed by new_start, and the logo object must be gone.
		Scenes.Play(80);
		Assert.Equal(new[] { "logo", "new_start" }, levels);
		Assert.Null(GameObject.Find("logo"));
	}

	[Fact]
	public void ParticleDestroysItsObjectAfterDeadtime()
	{
		GameObject effect = new GameObject("effect");
		parti_destroy_self self = effect.AddComponent<parti_destroy_self>();
		self.my_object = effect;
		self.my_parti = new[] { effect.AddComponent<ParticleSystem>() };
		effect.AddComponent<MeshRenderer>();
		self.deadtime = 0.5f;
		// With deadtime 0.5, the object survives 20 frames with its renderer's sorting order set
		// to 2, and is destroyed by frame 30.
		Engine.Run(20);
		Assert.True(effect != null);
		Assert.Equal(2, effect.GetComponent<Renderer>().sortingOrder);
		Engine.Run(10);
		Assert.True(effect == null);
	}

	[Fact]
	public void ParticleWithNoDeadtimeStays()
	{
		GameObject effect = new GameObject("effect");
		parti_destroy_self self = effect.AddComponent<parti_destroy_self>();
		self.my_object = effect;
		self.my_parti = new ParticleSystem[0];
		// A deadtime of zero never destroys the object, even after 100 frames.
		self.deadtime = 0f;
		Engine.Run(100);
		Assert.True(effect != null);
	}

	[Fact]
	public void TimeCheckTurnsTrueOnceItsTimeHasPassed()
	{
		Load("empty");
		DuTimeCheck check = new DuTimeCheck();
		check.Set_timeCount(1f);
		check.Update_TimeCheck();
		// Set to one second, the check stays false at 45 frames and turns true by 55.
		Engine.Run(45);
		Assert.False(check.TimeCheck());
		Engine.Run(10);
		Assert.True(check.TimeCheck());
	}
}
