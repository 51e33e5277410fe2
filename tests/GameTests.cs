/*
 * Drives the game scene through Play's text commands and then checks three things: the scripts'
 * shared statics, the host's records of what was drawn and played, and the scene objects. Each
 * test begins with Play.Fresh, which restores every static field, deletes saved prefs, seeds the
 * random generator with 1 and restarts the game. Play.ToGame then walks the menus into map 0 in
 * the mode given. Taps and drags name screen points, and waits count frames. Tests must run one at
 * a time because all of this state is static.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Moves the named enemy's object to a chosen spot and returns its EnemyCharacter, so the test
	/// decides what a shot meets.
	/// </summary>
	static EnemyCharacter Soldier(string name, Vector3 position)
	{
		GameObject.Find(name).transform.position = position;
		return Play.Get<EnemyCharacter>(name);
	}

	[Fact]
	public void DragTurnsTheViewAndTheRadarArrowWithinThePitchLimit()
	{
		Play.Fresh();
		Play.ToGame(0);
		// A 200-pixel sideways drag gives 20 degrees of yaw. The camera's forward x is then sin
		// 20° ≈ 0.342, and the radar's "me" marker is drawn at the same 20 degrees.
		Play.Run("drag 400 300 600 300");
		Assert.Equal(20f, control_look.rotationX, 3);
		Assert.Equal(0.342f, Play.Get<Camera>("Camera").transform.forward.x, 2);
		Assert.Contains(Host.drawn, d => d.what == "me" && System.Math.Abs(d.angle - 20) < 0.01f);
		// A 600-pixel vertical drag would pass the pitch limit, so rotationY stops at 60.
		Play.Run("drag 400 600 400 0");
		Assert.Equal(60f, control_look.rotationY);
		// A drag that begins on a button does not turn the view.
		Play.Run("drag 900 450 600 450");
		Assert.Equal(20f, control_look.rotationX, 3);
	}

	[Fact]
	public void FireShootsOncePerTapWithFlashAndRefillsAnEmptyClip()
	{
		Play.Fresh();
		Play.ToGame(0);
		// Each tap spends one of the three rounds. The loop expects 2, 1 and then 0 left, and for
		// each shot the gunhit sound, the muzzle flash object and a "left/3" label in the shown
		// text.
		for (int left = 2; left >= 0; left--)
		{
			string shown = Play.Run("tap 900 450", "show");
			Assert.Equal(left, animations.bullets);
			Assert.Contains("gunhit", shown);
			Assert.Contains("Camera/MuzzleFlash", shown);
			Assert.Contains($"{left}/3", shown);
			Play.Run("wait 3");
		}
		// Cleared so the assertion sees only what the tap on the empty clip plays.
		Host.played.Clear();
		// With 0 rounds left, the tap refills the clip to 3 and plays only "ready", without
		// firing.
		Play.Run("tap 900 450");
		Assert.Equal(3, animations.bullets);
		Assert.Equal(new[] { "ready" }, Host.played);
		Assert.Equal(0, EnemyCharacter.fired);
	}

	[Fact]
	public void BodyShotCostsTwoHeadShotKillsAndTheDeadNoLongerBlock()
	{
		Play.Fresh();
		Play.ToGame(0);
		// Soldier a stands in the line of fire at z 8, while b stands aside at x 5.
		var a = Soldier("Charactera", new Vector3(0, -2.5f, 8));
		var b = Soldier("Characterb", new Vector3(5, -2.5f, 9.5f));
		// A body hit leaves life at 2 and gold at 4. The blood burst appears at z 7.5, just in
		// front of the soldier.
		Play.Run("tap 900 450", "wait 1");
		Assert.Equal(2, a.npcarry[0].life);
		Assert.Equal(4, MainMenu.golden);
		Assert.Contains("Enemydead", Host.played);
		Assert.True(Play.Get<ParticleSystem>("Blood_Explosion").isPlaying);
		Assert.Equal(7.5f, GameObject.Find("Blood_Explosion").transform.position.z, 2);
		// Lowered to y -3.7 so the next shot meets the head. Life drops below zero, the headshot
		// and kill counts each become 1, and gold rises to 6.
		GameObject.Find("Charactera").transform.position = new Vector3(0, -3.7f, 8);
		Play.Run("wait 3", "tap 900 450");
		Assert.True(a.npcarry[0].life < 0);
		Assert.Equal(1, EnemyCharacter.headhot);
		Assert.Equal(1, EnemyCharacter.kill);
		Assert.Equal(6, MainMenu.golden);
		Assert.Contains("headhot", Host.played);
		// b is moved behind the corpse of a, to z 9.5 on the same line. The shot reaches b (life
		// 2), and the kill count stays 1.
		Soldier("Characterb", new Vector3(0, -2.5f, 9.5f));
		Play.Run("wait 3", "tap 900 450");
		Assert.Equal(2, b.npcarry[0].life);
		Assert.Equal(1, EnemyCharacter.kill);
	}

	[Fact]
	public void SoldiersSpawnByLevelWalkInFireBurstsAndKillThePlayer()
	{
		// The five points where a level-0 soldier may appear.
		Vector3[] spawns = { new(-21, -2, 35.4f), new(31, 1.2f, 52.6f), new(36, -2, -23), new(4, -4, -32.7f), new(-44, -1.9f, 7.4f) };
		Play.Fresh();
		Play.ToGame(0);
		var a = GameObject.Find("Charactera").transform;
		Assert.Contains(spawns, s => Vector3.Distance(s, a.position) < 0.1f);
		// At level 0, Characterc is parked out of play at x -1000.
		Assert.Equal(-1000, GameObject.Find("Characterc").transform.position.x);
		float far = Vector3.Distance(a.position, GameObject.Find("Camera").transform.position);
		// Within 120 frames soldier a has closed at least 5 units on the camera. Its fire has cost
		// life, played "hited" and drawn a line away from the parked x 1000.
		Play.Run("wait 120");
		Assert.True(Vector3.Distance(a.position, GameObject.Find("Camera").transform.position) < far - 5);
		Assert.InRange(control_look.life, 1, 15);
		Assert.Contains("hited", Host.played);
		Assert.Contains(Play.Get<LineRenderer>("Charactera").positions, p => p.x != 1000) ;
		// With 1 life left, the next hit within 300 frames ends the player at 0 and plays "sdead".
		control_look.life = 1;
		Play.Run("wait 300");
		Assert.Equal(0, control_look.life);
		Assert.Contains("sdead", Host.played);
		var animator = Play.Get<Animator>("Charactera");
		// A negative life marks the soldier dead, and one frame later its animator is in "New
		// State".
		Play.Get<EnemyCharacter>("Charactera").npcarry[0].life = -1;
		Play.Run("wait 1");
		Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("New State"));
		// With saved "lever" set to 1, Characterc also takes one of the spawn points.
		Play.Fresh();
		PlayerPrefs.SetInt("lever", 1);
		Play.ToGame(0);
		Assert.Contains(spawns, s => Vector3.Distance(s, GameObject.Find("Characterc").transform.position) < 0.1f);
	}

	[Fact]
	public void ZombiesChaseAfterTheIntroAttackAndFall()
	{
		Play.Fresh();
		Play.ToGame(1);
		var zombie = GameObject.Find("FemaleZombie").transform;
		Assert.Equal(-1000, GameObject.Find("MaleZombiea").transform.position.x);
		Vector3 start = zombie.position;
		// For 190 frames the zombie stays where it started, though the radar's "obj" marker is
		// already drawn. By 20 frames later it has moved.
		Play.Run("wait 190");
		Assert.Equal(start, zombie.position);
		Assert.True(Play.Drew("obj"));
		Play.Run("wait 20");
		Assert.NotEqual(start, zombie.position);
		// Placed at (0,-2,2), the zombie plays an attack clip within 160 frames and the player
		// loses life.
		zombie.position = new Vector3(0, -2, 2);
		int life = control_look.life;
		Play.Run("wait 160");
		Assert.Contains(Play.Get<Animation>("FemaleZombie").Cast<AnimationState>(), s => s.name.StartsWith("attack"));
		Assert.True(control_look.life < life);
		// Moved into the shot, the zombie falls back after one tap and a kill is counted.
		zombie.position = new Vector3(0, -3.2f, 6);
		Play.Run("tap 900 450", "wait 1");
		Assert.True(Play.Get<Animation>("FemaleZombie").IsPlaying("fallBack"));
		Assert.Equal(1, EnemyCharacter.kill);
		// Back after 300 frames with every zombie dead, however many there are.
		Play.Run("wait 290");
		// The "obj" markers are gone after 290 waited frames and drawn again 10 frames later.
		Assert.False(Play.Drew("obj"));
		Play.Run("wait 10");
		Assert.True(Play.Drew("obj"));
	}

	[Fact]
	public void ThreeWavesThenThePassScreenWhosePlayRaisesTheLevel()
	{
		Play.Fresh();
		Play.ToGame(0);
		for (int wave = 1; wave <= 3; wave++)
		{
			// Killing both soldiers ends the wave.
			foreach (var name in new[] { "Charactera", "Characterb" }) Play.Get<EnemyCharacter>(name).npcarry[0].life = -1;
			// 300 frames, however many soldiers lie dead.
			Play.Run("wait 300");
			Assert.True(Play.Get<EnemyCharacter>("Charactera").npcarry[0].life < 0);
			Assert.False(Play.Drew("PASS!"));
			// Eleven more frames bring the "WAVE n" banner after waves 1 and 2. After the third
			// wave they bring the pass screen instead.
			Play.Run("wait 11");
			if (wave < 3) Assert.Contains(Host.drawn, d => d.what == $"WAVE {wave + 1}");
		}
		// wave counts from 0, so three waves leave it at 2.
		Assert.Equal(2, EnemyCharacter.wave);
		Assert.Contains("spass", Host.played);
		Assert.True(Play.Drew("PASS!") && Play.Drew("HEADSHOTS:") && Play.Drew("KILLED:") && Play.Drew("GOLDENS:") && Play.Drew("MENU"));
		// The pass screen's play button saves "lever" as 1. Two frames later wave is back to 0,
		// the soldiers live again and the pass screen is gone.
		Play.Run("tap 700 460");
		Assert.Equal(1, PlayerPrefs.GetInt("lever"));
		Play.Run("wait 2");
		Assert.Equal(0, EnemyCharacter.wave);
		Assert.True(Play.Get<EnemyCharacter>("Charactera").npcarry[0].life >= 0);
		Assert.False(Play.Drew("PASS!"));
	}

	[Fact]
	public void PassScreenMenuGoesBackToTheMenu()
	{
		Play.Fresh();
		Play.ToGame(0);
		// wave 2 with dead_amery at 350, past the 300-frame wait, puts the pass screen one frame
		// away. Its MENU tap then loads scene 0.
		EnemyCharacter.wave = 2;
		EnemyCharacter.dead_amery = 350;
		foreach (var name in new[] { "Charactera", "Characterb" }) Play.Get<EnemyCharacter>(name).npcarry[0].life = -1;
		Assert.Contains("scene 0", Play.Run("wait 1", "tap 340 460"));
	}

	[Fact]
	public void HudShowsTimerRadarAndBulletsAndTimeRunsOut()
	{
		Play.Fresh();
		Play.ToGame(0);
		int start = EnemyCharacter.time;
		Play.Run("wait 120");
		// One count a frame, however many soldiers there are.
		Assert.Equal(start + 120, EnemyCharacter.time);
		// 120 frames show as "00:02", so the timer is read at 60 counts a second.
		Assert.True(Play.Drew("times") && Play.Drew("00:02") && Play.Drew("map") && Play.Drew("obj") && Play.Drew("me") && Play.Drew("3/3"));
		// 36000 counts is ten minutes at that rate, and one frame later the player's life is 0.
		EnemyCharacter.time = 36000;
		Play.Run("wait 1");
		Assert.Equal(0, control_look.life);
	}

	[Fact]
	public void ScopeOnTheVssZoomsCameraOneWithinItsRange()
	{
		Play.Fresh();
		// With 80 gold, "tap 50 320" steps back to the VSS and "tap 830 455" unlocks it, so the
		// game starts with gunflag 3.
		PlayerPrefs.SetInt("golden", 80);
		Play.ToGame(0, "tap 50 320", "tap 830 455");
		Assert.Equal(3, animations.gunflag);
		Soldier("Charactera", new Vector3(0, -2.5f, 20));
		Soldier("Characterb", new Vector3(0, -2.5f, 50));
		// On the VSS, the tap at 900 350 switches to Camera1 and draws the scope overlays. Camera1
		// starts 5 units from the main camera.
		string shown = Play.Run("tap 900 350", "show");
		Assert.Contains("camera: Camera1", shown);
		Assert.True(Play.Drew("aims") && Play.Drew("scals") && Play.Drew("sbutton"));
		Transform camera = GameObject.Find("Camera").transform, camera1 = GameObject.Find("Camera/Camera1").transform;
		Assert.Equal(5, Vector3.Distance(camera.position, camera1.position), 2);
		// A drag down the zoom bar sets movedd to 190 and puts Camera1 at 0.7 of the distance to
		// the hit point.
		Play.Run("drag 28 200 28 600", "wait 1");
		Assert.Equal(190, control_look.movedd);
		Assert.Equal(0.7f * (EnemyCharacter.hits - camera.position).magnitude, Vector3.Distance(camera.position, camera1.position), 2);
		// A tap at the top of the bar alone leaves movedd unchanged.
		Play.Run("tap 28 100");
		Assert.Equal(190, control_look.movedd);
		// A second tap leaves the scope and shows the main Camera again.
		Play.Run("tap 900 350");
		Assert.Contains("camera: Camera" + System.Environment.NewLine, Play.Run("show"));
		// With gunflag 0, the same tap does not aim.
		animations.gunflag = 0;
		Play.Run("tap 900 350");
		Assert.Equal(0, control_look.aimflag);
	}

	[Fact]
	public void HitFlashShowsRedAndEnds()
	{
		Play.Fresh();
		Play.ToGame(0);
		// While hitlab is set, "white" is drawn with no green. hitlab is 0 again 29 frames later.
		control_look.hitlab = 1;
		Play.Run("wait 1");
		Assert.Contains(Host.drawn, d => d.what == "white" && d.color.g == 0);
		Play.Run("wait 29");
		Assert.Equal(0, control_look.hitlab);
	}

	[Fact]
	public void EachSoundRequestPlaysItsClipOnceAndIsCleared()
	{
		Play.Fresh();
		Play.ToGame(0);
		// Every int field of sound is set to 2. Two frames later ten distinct clips have played
		// once each, and every field is back to 0.
		var flags = typeof(sound).GetFields().Where(f => f.FieldType == typeof(int)).ToList();
		foreach (var f in flags) f.SetValue(null, 2);
		Host.played.Clear();
		Play.Run("wait 2");
		Assert.Equal(10, Host.played.Distinct().Count());
		Assert.Equal(10, Host.played.Count);
		Assert.All(flags, f => Assert.Equal(0, f.GetValue(null)));
	}

	[Fact]
	public void HelicopterRisesForItsIntroAndEffectsKeepPlaying()
	{
		Play.Fresh();
		Play.ToGame(0);
		var helicopter = GameObject.Find("Helicopter").transform;
		// After 400 frames the helicopter hovers at y 10 with Box05 turned, and the fire keeps
		// playing.
		Play.Run("wait 400");
		Assert.Equal(10f, helicopter.position.y, 1);
		Assert.NotEqual(0f, (GameObject.Find("Helicopter/Box05").transform.rotation * Vector3.up).x, 2);
		Assert.True(Play.Get<ParticleSystem>("Fire").isPlaying);
		// One frame after havedhit is set, the blood burst plays and the flag is cleared.
		HitParticleEffect.havedhit = 1;
		Play.Run("wait 1");
		Assert.True(Play.Get<ParticleSystem>("Blood_Explosion").isPlaying);
		Assert.Equal(0, HitParticleEffect.havedhit);
		// Without ToGame, 100 frames after a new start put Soldier's animator in "New State 1".
		Play.Fresh();
		Play.Run("wait 100");
		Assert.True(Play.Get<Animator>("Soldier").GetCurrentAnimatorStateInfo(0).IsName("New State 1"));
	}
}
