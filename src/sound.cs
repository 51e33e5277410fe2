/*
 * Plays one-shot sound effects that other scripts request by setting the public static int flags
 * to a nonzero value. Each frame, Update checks the flags in a fixed order, passes the matching
 * resource name to Play and sets the flag back to 0. Play loads the clip by that name and plays it
 * on an AudioSource that belongs to that name alone. The source is added to this GameObject the
 * first time the name is played and is reused after that.
 */
using System;
using UnityEngine;

public class sound : MonoBehaviour
{
	/// <summary>
	/// Every static field is a one-shot request. Setting it several times before the next Update
	/// still gives only one playback, because Update clears it after playing.
	/// </summary>
	public static int hitsound = 0;
	public static int enemy = 0;
	public static int jump = 0;
	public static int ready = 0;
	public static int hited = 0;
	public static int passsound = 0;
	public static int deadsound = 0;
	public static int headsound = 0;
	public static int PlayGo = 0;
	public static int button = 0;
	/// <summary>
	/// There is one source field per clip name. Different sounds can overlap, but starting the same
	/// sound again restarts its own source and cuts off the earlier playback.
	/// </summary>
	private AudioSource source;
	private AudioSource source1;
	private AudioSource source2;
	private AudioSource source3;
	private AudioSource mainhited;
	private AudioSource passscore;
	private AudioSource deadscore;
	private AudioSource headhot;
	private AudioSource gos;
	private AudioSource buttons;
	private void Start()
	{
	}
	private void Update()
	{
		// All raised flags are handled in the same frame, each on its own source, so the order
		// here only decides which Play call runs first.
		if(sound.button != 0)
		{
			this.Play("button");
			sound.button = 0;
		}
		if(sound.PlayGo != 0)
		{
			this.Play("go");
			sound.PlayGo = 0;
		}
		if(sound.headsound != 0)
		{
			this.Play("headhot");
			sound.headsound = 0;
		}
		if(sound.passsound != 0)
		{
			this.Play("spass");
			sound.passsound = 0;
		}
		if(sound.deadsound != 0)
		{
			this.Play("sdead");
			sound.deadsound = 0;
		}
		if(sound.hitsound != 0)
		{
			this.Play("gunhit");
			sound.hitsound = 0;
		}
		if(sound.enemy != 0)
		{
			this.Play("Enemydead");
			sound.enemy = 0;
		}
		if(sound.jump != 0)
		{
			this.Play("jump");
			sound.jump = 0;
		}
		if(sound.ready != 0)
		{
			this.Play("ready");
			sound.ready = 0;
		}
		if(sound.hited != 0)
		{
			this.Play("hited");
			sound.hited = 0;
		}
	}
	/// <summary>
	/// The clip is loaded from Resources on every call. A name that matches none of the ten
	/// branches still loads a clip but plays nothing.
	/// </summary>
	public void Play(string str)
	{
		AudioClip audioClip = (AudioClip)Resources.Load(str, typeof(AudioClip));
		if(str.Equals("gunhit"))
		{
			if(this.source == null)
			{
				this.source = base.gameObject.AddComponent<AudioSource>();
			}
			this.source.transform.position = base.transform.position;
			this.source.clip = audioClip;
			this.source.Play();
		}
		if(str.Equals("Enemydead"))
		{
			if(this.source1 == null)
			{
				this.source1 = base.gameObject.AddComponent<AudioSource>();
			}
			this.source1.transform.position = base.transform.position;
			this.source1.clip = audioClip;
			this.source1.Play();
		}
		if(str.Equals("jump"))
		{
			if(this.source2 == null)
			{
				this.source2 = base.gameObject.AddComponent<AudioSource>();
			}
			this.source2.transform.position = base.transform.position;
			this.source2.clip = audioClip;
			this.source2.Play();
		}
		if(str.Equals("ready"))
		{
			if(this.source3 == null)
			{
				this.source3 = base.gameObject.AddComponent<AudioSource>();
			}
			this.source3.transform.position = base.transform.position;
			this.source3.clip = audioClip;
			this.source3.Play();
		}
		if(str.Equals("hited"))
		{
			if(this.mainhited == null)
			{
				this.mainhited = base.gameObject.AddComponent<AudioSource>();
			}
			this.mainhited.transform.position = base.transform.position;
			this.mainhited.clip = audioClip;
			this.mainhited.Play();
		}
		if(str.Equals("spass"))
		{
			if(this.passscore == null)
			{
				this.passscore = base.gameObject.AddComponent<AudioSource>();
			}
			this.passscore.transform.position = base.transform.position;
			this.passscore.clip = audioClip;
			this.passscore.Play();
		}
		if(str.Equals("sdead"))
		{
			if(this.deadscore == null)
			{
				this.deadscore = base.gameObject.AddComponent<AudioSource>();
			}
			this.deadscore.transform.position = base.transform.position;
			this.deadscore.clip = audioClip;
			this.deadscore.Play();
		}
		if(str.Equals("headhot"))
		{
			if(this.headhot == null)
			{
				this.headhot = base.gameObject.AddComponent<AudioSource>();
			}
			this.headhot.transform.position = base.transform.position;
			this.headhot.clip = audioClip;
			this.headhot.Play();
		}
		if(str.Equals("go"))
		{
			if(this.gos == null)
			{
				this.gos = base.gameObject.AddComponent<AudioSource>();
			}
			this.gos.transform.position = base.transform.position;
			this.gos.clip = audioClip;
			this.gos.Play();
		}
		if(str.Equals("button"))
		{
			if(this.buttons == null)
			{
				this.buttons = base.gameObject.AddComponent<AudioSource>();
			}
			this.buttons.transform.position = base.transform.position;
			this.buttons.clip = audioClip;
			this.buttons.Play();
		}
	}
}
