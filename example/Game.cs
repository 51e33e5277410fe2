/*
 * Main calls Start, which sizes the screen, hands Build to Host and builds the menu, then reads
 * commands until input ends or a script quits. Run turns each command into one or more calls to
 * Frame. Each call fills Input with at most one touch and the Escape key for a single Host.Frame,
 * and counts it in frames. Host calls Build again whenever a script asks for another level, so
 * Build must make a whole scene from nothing each time. Show prints what Host recorded during the
 * last frame, with y flipped to count from the top.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part and no more: a 1024x640 screen, scenes 0 to 2 built in code with only the
/// objects the scripts look up or act on, and frames run from typed commands. Points are screen
/// pixels from the top left, as the GUI draws.
/// </summary>
public static class Game
{
	/// <summary>
	/// Counts every Frame call since Start; loading a scene does not reset it.
	/// </summary>
	public static int frames;

	public static void Main()
	{
		Start();
		// The loop ends when input runs out or a script has set Host.quit through
		// Application.Quit.
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) Run(line, Console.Out);
	}

	public static void Start()
	{
		Screen.width = 1024;
		Screen.height = 640;
		// Must be set before Load, which calls it; Host calls it again for each
		// Application.LoadLevel.
		Host.build = Build;
		Host.Load(0);
	}

	static GameObject Make(string name, Transform parent = null, Vector3 position = default)
	{
		var o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.localPosition = position;
		return o;
	}

	static ParticleSystem Particles(GameObject o, float duration, bool loop = false)
	{
		var p = o.AddComponent<ParticleSystem>();
		p.duration = duration;
		p.loop = loop;
		return p;
	}

	/// <summary>Scene 0 is the menu; scenes 1 and 2 are the two maps, with the same objects.</summary>
	public static void Build(int scene)
	{
		if (scene == 0)
		{
			var menu = Make("MainMenu");
			menu.AddComponent<sound>();
			menu.AddComponent<MainMenu>();
			foreach (var model in new[] { "gewehr43", "MCarabine", "m1garand", "mosin" }) Make(model);
			var soldier = Make("Soldier");
			soldier.AddComponent<Animator>();
			soldier.AddComponent<playanimator>();
			return;
		}
		// Made before Camera1, so Show takes this camera whenever it is active and enabled.
		var player = Make("Camera", null, new Vector3(0, -1.5f, 0));
		player.AddComponent<Camera>();
		player.AddComponent<CharacterController>();
		player.AddComponent<control_look>();
		player.AddComponent<animations>();
		player.AddComponent<sound>();
		Make("Camera1", player.transform).AddComponent<Camera>();
		var flash = Make("MuzzleFlash", player.transform, new Vector3(0.3f, -0.2f, 1));
		Particles(flash, 0.05f);
		flash.AddComponent<startfire>();
		var blood = Make("Blood_Explosion");
		Particles(blood, 0.5f);
		blood.AddComponent<HitParticleEffect>();
		string[] soldiers = { "Charactera", "Characterb", "Characterc", "Characterd" };
		for (int i = 0; i < soldiers.Length; i++)
		{
			// For i = 0 to 3 this gives x = -9, -3, 3 and 9, six apart across the view at z 25.
			var s = Make(soldiers[i], null, new Vector3(-9 + 6 * i, -2, 25));
			// Layer 9 is bit 1 << 9 = 512 in a Physics.Raycast mask.
			s.layer = 9;
			s.AddComponent<Animator>();
			s.AddComponent<CharacterController>().height = 2.5f;
			s.AddComponent<LineRenderer>();
			s.AddComponent<EnemyCharacter>();
			Transform bone = s.transform;
			// Builds ten nested objects, so a path from the soldier's name down to MuzzleFlash
			// reaches the last one, which alone gets particles.
			foreach (var part in "Root/Hips/Spine/Spine1/RightShoulder/RightArm/RightForeArm/RightHand/RifleBase/MuzzleFlash".Split('/'))
				bone = Make(part, bone).transform;
			Particles(bone.gameObject, 0.2f);
		}
		foreach (var name in new[] { "FemaleZombie", "MaleZombiea", "FatZombiea" })
		{
			var z = Make(name, null, new Vector3(0, -2, 30));
			z.layer = 9;
			var animation = z.AddComponent<Animation>();
			// Each clip lasts one second, which is 60 frames at the fixed deltaTime.
			foreach (var clip in new[] { "run", "fallBack", "hit1", "attack1", "attack2" }) animation.AddClip(clip, 1);
			z.AddComponent<CharacterController>();
			z.AddComponent<zombie>();
		}
		var helicopter = Make("Helicopter", null, new Vector3(0, 5, 40));
		Make("Object01", helicopter.transform, new Vector3(0, 1, 0));
		Make("Box05", helicopter.transform, new Vector3(0, 0.5f, -4));
		helicopter.AddComponent<moveplane>();
		var fire = Make("Fire", null, new Vector3(5, -2, 15));
		Particles(fire, 1, true);
		fire.AddComponent<ParticleAlwaysPlay>();
	}

	/// <summary>One frame with the given touch (none when phase is null) and Escape key.</summary>
	static void Frame(TouchPhase? phase = null, float x = 0, float y = 0, float dx = 0, float dy = 0, bool escape = false)
	{
		// Cleared first so that a touch or key lasts exactly one frame and wait frames carry none.
		Input.touches.Clear();
		Input.keysDown.Clear();
		// Commands give y from the top and touches count from the bottom, so tap 100 40 puts the
		// touch at (100, 600); dy is negated the same way.
		if (phase is TouchPhase p)
			Input.touches.Add(new Touch { phase = p, position = new Vector2(x, Screen.height - y), deltaPosition = new Vector2(dx, -dy) });
		if (escape) Input.keysDown.Add(KeyCode.Escape);
		Host.Frame();
		frames++;
	}

	/// <summary>Plays one command: tap X Y, drag X1 Y1 X2 Y2, escape, wait N or show.</summary>
	public static void Run(string line, TextWriter output)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// float.Parse throws on a word that is not a number, and the exception ends Main.
		float[] n = words.Skip(1).Select(float.Parse).ToArray();
		// Kept to report a level change, which Host applies at the end of a frame.
		int scene = Host.level;
		switch (words[0])
		{
			case "tap" when n.Length == 2:
				Frame(TouchPhase.Began, n[0], n[1]);
				Frame(TouchPhase.Ended, n[0], n[1]);
				break;
			case "drag" when n.Length == 4:
				const int steps = 6;
				// Example: drag 100 100 160 130 gives steps of (10, 5). That is Began at (100,
				// 100), six Moved frames ending at (160, 130), then Ended there: eight frames in
				// all.
				float dx = (n[2] - n[0]) / steps, dy = (n[3] - n[1]) / steps;
				Frame(TouchPhase.Began, n[0], n[1]);
				for (int i = 1; i <= steps; i++) Frame(TouchPhase.Moved, n[0] + dx * i, n[1] + dy * i, dx, dy);
				Frame(TouchPhase.Ended, n[2], n[3]);
				break;
			case "escape":
				Frame(escape: true);
				break;
			case "wait" when n.Length == 1:
				// wait 2.5 runs three frames; zero or a negative count runs none.
				for (int i = 0; i < n[0] && !Host.quit; i++) Frame();
				break;
			case "show":
				Show(output);
				break;
			default:
				// Also reached by a known word with the wrong count of numbers, such as tap 5.
				output.WriteLine("commands: tap X Y, drag X1 Y1 X2 Y2, escape, wait N, show");
				break;
		}
		if (Host.level != scene) output.WriteLine($"scene {Host.level}");
		if (Host.quit) output.WriteLine("quit");
	}

	static string Root(Transform t) => t.parent == null ? t.name : Root(t.parent);

	/// <summary>What the last frame drew, the sounds since the last show, the particle systems
	/// playing, the camera in use and the enemies in its view.</summary>
	static void Show(TextWriter output)
	{
		output.WriteLine($"frame {frames}, scene {Host.level}");
		// Color is printed only when alpha or green is below 1, so the 0.4-alpha red flash shows
		// and plain white does not.
		foreach (var (what, rect, color, angle) in Host.drawn)
			output.WriteLine($"  {what} {rect}" + (angle != 0 ? $" turned {angle:0}" : "") + (color.a < 1 || color.g < 1 ? $" color {color}" : ""));
		output.WriteLine("sounds: " + string.Join(", ", Host.played));
		// Clearing here makes each show list every sound since the previous show, not just the
		// last frame's.
		Host.played.Clear();
		// A child is named by its top ancestor and itself only, such as Camera/MuzzleFlash or
		// Charactera/MuzzleFlash.
		output.WriteLine("particles: " + string.Join(", ", Host.objects.Where(o => o.GetComponent<ParticleSystem>()?.isPlaying == true).Select(o => o.transform.parent == null ? o.name : Root(o.transform) + "/" + o.name)));
		// Takes the first active, enabled camera in creation order.
		var camera = Host.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.isActiveAndEnabled);
		if (camera == null) return;
		output.WriteLine($"camera: {camera.name}");
		foreach (var o in Host.objects.Where(o => o.GetComponent<EnemyCharacter>() != null || o.GetComponent<zombie>() != null))
		{
			Vector3 feet = camera.WorldToScreenPoint(o.transform.position);
			Vector3 top = camera.WorldToScreenPoint(o.transform.position + Vector3.up * o.GetComponent<CharacterController>().height);
			// Screen y here counts from the bottom. An enemy is skipped if it is behind the
			// camera, if its top is off either side, or if it lies wholly above the screen (feet
			// past the top edge) or wholly below it (top under the bottom edge).
			if (feet.z <= 0 || top.x < 0 || top.x > Screen.width || feet.y > Screen.height || top.y < 0) continue;
			output.WriteLine($"  {o.name}: feet ({feet.x:0}, {Screen.height - feet.y:0}) top ({top.x:0}, {Screen.height - top.y:0}) distance {Vector3.Distance(camera.transform.position, o.transform.position):0.0}");
		}
	}
}
