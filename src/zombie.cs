/*
 * Drives one enemy each frame. It parks the enemy when gamemode is 0 or when its name needs a
 * higher lever value, picks animations, and damages the player while an attack clip plays. It also
 * detects shots with a ray from the screen centre, walks the enemy toward the camera and respawns
 * it once all enemies have stayed dead long enough. zombienpc holds health in [0] (10 for
 * FemaleZombie, 8 otherwise, negative means dead), a pending hit reaction in [1] and whether
 * fallBack has started in [2]. State is shared through static fields of EnemyCharacter,
 * control_look, sound and MainMenu.
 */
using System;
using UnityEngine;

public class zombie : MonoBehaviour
{
	private Vector3 dir = new Vector3(0f, 0f, 0f);
	private int distance_attack = 3;
	private int ishit = 0;
	private int[] zombienpc = new int[3];
	public Animation anim;
	public static Camera camera;
	public static Camera camera1;
	public static string hitname = string.Empty;
	public static string hitnames;
	private CharacterController characterController;
	private GameObject blood;
	private float speed = 7f;
	public static Vector3 hits;
	private int times = 0;
	public static Vector3 temp;
	/// <summary>
	/// These are spawn points for MainMenu.scenekind 0; per_ocean below serves scenekind 1, and
	/// intalnpc picks one of the five at random.
	/// </summary>
	private Vector3[] per = new Vector3[]
	{
		new Vector3(-21f, -2f, 35.4f),
		new Vector3(31f, 1.2f, 52.6f),
		new Vector3(36f, -2f, -23f),
		new Vector3(4f, -4f, -32.7f),
		new Vector3(-44f, -1.9f, 7.4f)
	};
	private Vector3[] per_ocean = new Vector3[]
	{
		new Vector3(20f, -2.5f, 38f),
		new Vector3(0f, -2.5f, 38f),
		new Vector3(2f, 0.3f, 5.5f),
		new Vector3(-13.8f, -1f, 5.5f),
		new Vector3(-13.8f, -1f, -11f)
	};
	private float ty;
	private Vector3 b;
	private Vector3 offset;
	public Font font;
	private void Start()
	{
		this.anim = base.transform.GetComponent<Animation>();
		this.anim.Stop();
		if(base.transform.name.Equals("FemaleZombie"))
		{
			this.zombienpc[0] = 10;
		}
		else
		{
			this.zombienpc[0] = 8;
		}
		this.characterController = base.GetComponent<CharacterController>();
		this.blood = GameObject.Find("Blood_Explosion");
		zombie.camera = GameObject.Find("Camera").GetComponent<Camera>();
		zombie.camera1 = GameObject.Find("Camera/Camera1").GetComponent<Camera>();
		zombie.camera1.enabled = false;
		this.zombienpc[1] = 0;
		// Health becomes 0 here, not negative. intalnpc then moves the enemy to a spawn point and
		// resets its health, so Update applies this parking again every frame.
		if(EnemyCharacter.gamemode == 0)
		{
			this.zombienpc[0] = 0;
			base.transform.position = new Vector3(1000f, 1000f, 1000f);
		}
		this.zombienpc[2] = 0;
		this.intalnpc();
	}
	private void Update()
	{
		if(EnemyCharacter.gamemode == 0)
		{
			this.zombienpc[0] = 0;
			base.transform.position = new Vector3(1000f, 1000f, 1000f);
		}
		// Health -1 marks the enemy as dead, so the fallBack check below starts its death
		// animation once.
		if(base.transform.name.Equals("MaleZombiea") && EnemyCharacter.lever < 1)
		{
			base.transform.position = new Vector3(-1000f, -1000f, -1000f);
			this.zombienpc[0] = -1;
		}
		if(base.transform.name.Equals("FatZombiea") && EnemyCharacter.lever < 2)
		{
			base.transform.position = new Vector3(-1000f, -1000f, -1000f);
			this.zombienpc[0] = -1;
		}
		// A new clip is chosen only when nothing is playing. A pending hit plays hit1 once and
		// clears [1].
		if(!this.anim.isPlaying)
		{
			if(this.zombienpc[0] >= 0 && this.zombienpc[1] == 0)
			{
				this.anim.Play("run");
			}
			else if(this.zombienpc[0] < 0 && this.zombienpc[2] == 0)
			{
				this.anim.Play("fallBack");
				this.zombienpc[2] = 1;
			}
			else if(this.zombienpc[1] == 1)
			{
				this.anim.Play("hit1");
				this.zombienpc[1] = 0;
			}
			if(this.zombienpc[0] >= 0 && Vector3.Distance(base.transform.position, this.b) < this.distance_attack && this.zombienpc[1] == 0)
			{
				// Random.Range(0, 3) returns 0, 1 or 2, so attack1 is picked one time in three and
				// attack2 two times in three.
				int ran = UnityEngine.Random.Range(0, 3);
				if(ran == 0)
				{
					this.anim.Play("attack1");
				}
				else
				{
					this.anim.Play("attack2");
				}
			}
		}
		// This sits outside the idle check, so a death interrupts any running clip at once, and
		// [2] stops fallBack from restarting.
		if(this.zombienpc[0] < 0 && this.zombienpc[2] == 0)
		{
			this.anim.Play("fallBack");
			this.zombienpc[2] = 1;
		}
		if(!this.GetAnimationClipName().Equals("hit1"))
		{
			this.zombienpc[1] = 0;
		}
		// times counts this enemy's frames, so damage lands on every 80th frame while an attack
		// clip plays; at 60 fps that is one life point about every 1.3 seconds.
		if(this.GetAnimationClipName().Contains("attack") && this.times % 80 == 0 && control_look.life >= 0)
		{
			control_look.life--;
			sound.hited = 1;
			if(control_look.hitlab == 0)
			{
				control_look.hitlab = 1;
			}
			if(control_look.life <= 0)
			{
				sound.deadsound = 1;
			}
		}
		this.times++;
		this.detecthitnpc();
		// Turning and walking begin only once moveplane.stmove reaches 200.
		if(moveplane.stmove >= 200)
		{
			if(this.zombienpc[0] >= 0)
			{
				base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.LookRotation(this.b - base.transform.position), 1f * Time.deltaTime);
			}
			Vector3 a = base.transform.position;
			this.offset = -a + zombie.camera.transform.position;
			this.DectRact(a, this.offset.normalized);
		}
		this.zombiedead();
	}
	/// <summary>
	/// Returns the first playing state's name, or the literal string "null" when nothing plays, so
	/// callers can compare it without a null check.
	/// </summary>
	public string GetAnimationClipName()
	{
		foreach(AnimationState animationState in this.anim)
		{
			if(this.anim.IsPlaying(animationState.name))
			{
				return animationState.name;
			}
		}
		return "null";
	}
	/// <summary>
	/// Moves the enemy toward the camera only while it is alive and at least distance_attack (3)
	/// from b. On every call it still publishes the direction to control_look.local and increments
	/// control_look.flag.
	/// </summary>
	private void DectRact(Vector3 origin, Vector3 direction)
	{
		this.ishit = 0;
		this.dir.x = 0f;
		this.dir.y = 0f;
		this.dir.z = 0f;
		zombie.hitnames = "null";
		if(this.zombienpc[0] >= 0 && Vector3.Distance(base.transform.position, this.b) >= this.distance_attack)
		{
			this.characterController.SimpleMove(direction.normalized * 2f);
			this.characterController.SimpleMove(direction.normalized);
			this.dir.x = direction.normalized.x;
			this.dir.y = direction.normalized.y;
			this.dir.z = direction.normalized.z;
		}
		this.ishit = 1;
		control_look.local = direction.normalized;
		control_look.flag++;
	}
	/// <summary>
	/// Casts a ray from the screen centre through whichever camera is active, moving that camera to
	/// EnemyCharacter.camera's position for the cast and restoring it afterward. Mask 768 is bits 8
	/// and 9, so only those layers are hit. b keeps the camera position from before the move and is
	/// the target for walking and attack range.
	/// </summary>
	private void detecthitnpc()
	{
		Vector2 position = new Vector2(Screen.width / 2, Screen.height / 2);
		Camera camera;
		if (zombie.camera.isActiveAndEnabled)
		{
			camera = zombie.camera;
		}
		else
		{
			camera = zombie.camera1;
		}
		Vector3 saved = camera.transform.position;
		this.b = camera.transform.position;
		camera.transform.position = EnemyCharacter.camera.transform.position;
		RaycastHit raycastHit;
		if(Physics.Raycast(camera.ScreenPointToRay(position), out raycastHit, 5000f, 768))
		{
			zombie.hitname = raycastHit.transform.name;
			zombie.hits = raycastHit.point;
			// The ray's first hit must carry this enemy's name, so a shot counts only for an enemy
			// whose name no other hit object shares.
			if(zombie.hitname.Equals(base.transform.name) && EnemyCharacter.fired == 1 && this.zombienpc[0] >= 0)
			{
				Vector3 normal = raycastHit.normal;
				float maxRadiansDelta = this.speed * Time.deltaTime;
				Vector3 forward = Vector3.RotateTowards(this.blood.transform.forward, normal, maxRadiansDelta, 0f);
				this.blood.transform.rotation = Quaternion.LookRotation(forward);
				this.blood.transform.position = raycastHit.point;
				HitParticleEffect.havedhit = 1;
				if(this.zombienpc[0] >= 0)
				{
					sound.enemy = 1;
					this.ty = raycastHit.point.y;
					// A hit point under 1.7 above the enemy's origin is a body shot: health drops
					// by 2 and the player gets 4 gold. A higher hit is a headshot: health is set
					// to -2 and the player gets 2 gold. A FemaleZombie therefore takes six body
					// shots (10, 8, 6, 4, 2, 0, -2), and other enemies take five.
					if(raycastHit.point.y - base.transform.position.y < 1.7f)
					{
						this.zombienpc[1] = 1;
						this.zombienpc[0] -= 2;
						MainMenu.golden += 4;
						EnemyCharacter.levergolden += 4;
					}
					else
					{
						this.zombienpc[1] = 1;
						this.zombienpc[0] = -2;
						MainMenu.golden += 2;
						EnemyCharacter.levergolden += 2;
						sound.headsound = 1;
						EnemyCharacter.headhot++;
					}
					// The enclosing check requires health of at least 0, so each death adds one
					// kill.
					if(this.zombienpc[0] < 0)
					{
						EnemyCharacter.kill++;
					}
				}
			}
		}
		camera.transform.position = saved;
		// Dead enemies get a collider radius of 0; zombiedead sets it back to 0.5 on respawn.
		if(this.zombienpc[0] < 0)
		{
			this.characterController.radius = 0f;
		}
	}
	private void OnGUI()
	{
		this.drawhud();
	}
	private void drawhud()
	{
		if(EnemyCharacter.gamemode == 0)
		{
			return;
		}
		// Each world unit of x/z offset from the camera becomes 0.8 minimap units times scal, with
		// x negated, and the result is clamped to ±16*scal. For example, at scal 1 an enemy 10
		// units to the camera's right gives dotx = -8.
		float dotx = -(base.transform.position.x - zombie.camera.transform.position.x) / 20f * 16f * EnemyCharacter.scal;
		float doty = (base.transform.position.z - zombie.camera.transform.position.z) / 20f * 16f * EnemyCharacter.scal;
		if(dotx > 16f * EnemyCharacter.scal)
		{
			dotx = 16f * EnemyCharacter.scal;
		}
		if(dotx < -16f * EnemyCharacter.scal)
		{
			dotx = -16f * EnemyCharacter.scal;
		}
		if(doty > 16f * EnemyCharacter.scal)
		{
			doty = 16f * EnemyCharacter.scal;
		}
		if(doty < -16f * EnemyCharacter.scal)
		{
			doty = -16f * EnemyCharacter.scal;
		}
		if((base.transform.name.Equals("FemaleZombie") && control_look.life > 0 && EnemyCharacter.hadpass == 0))
		{
			if(control_look.aimflag == 1)
			{
				GUI.color = new Color(1f, 1f, 1f, 1f);
				if(animations.gunflag != 3)
				{
					control_look.aimflag = 0;
				}
			}
		}
		// Each living enemy draws a 10×10 dot around the minimap centre at (60, 80)*scal.
		if(this.zombienpc[0] >= 0 && control_look.life > 0 && EnemyCharacter.hadpass == 0)
		{
			GUI.DrawTexture(new Rect(60f * EnemyCharacter.scal - 5f * EnemyCharacter.scal + dotx, 80f * EnemyCharacter.scal - 5f * EnemyCharacter.scal + doty, 10f * EnemyCharacter.scal, 10f * EnemyCharacter.scal), control_look.obj, ScaleMode.ScaleToFit, true, 0f);
		}
		if(control_look.life > 0 && EnemyCharacter.hadpass == 0)
		{
			// The player marker is rotated by rotationX about the minimap centre, and the rotation
			// is undone right after so later GUI drawing stays upright.
			GUIUtility.RotateAroundPivot(control_look.rotationX, new Vector2(60f * EnemyCharacter.scal, 80f * EnemyCharacter.scal));
			GUI.DrawTexture(new Rect(60f * EnemyCharacter.scal - 7f * EnemyCharacter.scal, 80f * EnemyCharacter.scal - 7f * EnemyCharacter.scal, 14f * EnemyCharacter.scal, 14f * EnemyCharacter.scal), control_look.me, ScaleMode.ScaleToFit, true, 0f);
			GUIUtility.RotateAroundPivot(-control_look.rotationX, new Vector2(60f * EnemyCharacter.scal, 80f * EnemyCharacter.scal));
		}
	}
	private void zombiedead()
	{
		// Only FemaleZombie counts and any living enemy resets dead_amery to 0, so it counts the
		// frames in which every enemy is dead; after more than 300 of them the enemy respawns.
		if(this.zombienpc[0] < 0 && EnemyCharacter.gamemode == 1)
		{
			if(base.transform.name.Equals("FemaleZombie"))
			{
				EnemyCharacter.dead_amery++;
			}
		}
		else if(EnemyCharacter.gamemode == 1)
		{
			EnemyCharacter.dead_amery = 0;
			EnemyCharacter.passflag = 0;
		}
		// Once wave reaches 2, enemies no longer respawn.
		if(EnemyCharacter.wave >= 2)
		{
			return;
		}
		// After more than 300 all-dead frames, every enemy restores its health and radius and
		// moves to a new spawn point, and the gold total is saved to PlayerPrefs. Only
		// FemaleZombie advances wave.
		if(EnemyCharacter.dead_amery > 300 && EnemyCharacter.gamemode == 1)
		{
			this.characterController.radius = 0.5f;
			if(base.transform.name.Equals("FemaleZombie"))
			{
				this.zombienpc[0] = 10;
			}
			else
			{
				this.zombienpc[0] = 8;
			}
			this.intalnpc();
			PlayerPrefs.SetInt("golden", MainMenu.golden);
			if(EnemyCharacter.passflag == 0)
			{
				if(base.transform.name.Equals("FemaleZombie"))
				{
					EnemyCharacter.wave++;
				}
				if(EnemyCharacter.wave < 3)
				{
					EnemyCharacter.wavenum = 1;
				}
			}
		}
	}
	private void intalnpc()
	{
		// The x offset here is (r+2)%5, so r = 4 gives 1 and the offset stays in 0 to 4. The ocean
		// branch adds 2r, giving 0 to 8. Any other scenekind leaves the position unchanged.
		if(MainMenu.scenekind == 0f)
		{
			base.transform.position = this.per[UnityEngine.Random.Range(0, 5)] + new Vector3((UnityEngine.Random.Range(0, 5) + 2) % 5, 0f, 0f);
		}
		else if(MainMenu.scenekind == 1f)
		{
			base.transform.position = this.per_ocean[UnityEngine.Random.Range(0, 5)] + new Vector3(2 * UnityEngine.Random.Range(0, 5), 0f, 0f);
		}
		if(base.transform.name.Equals("FemaleZombie"))
		{
			this.zombienpc[0] = 10;
		}
		else
		{
			this.zombienpc[0] = 8;
		}
		this.zombienpc[1] = 0;
		this.zombienpc[2] = 0;
		// In scene 0, a respawn resets the player's rotationX once gamestart is nonzero, and
		// rotationY before that.
		if(MainMenu.scenekind == 0f)
		{
			if(EnemyCharacter.gamestart != 0)
			{
				control_look.rotationX = 0f;
			}
			else
			{
				control_look.rotationY = 0f;
			}
		}
	}
}
