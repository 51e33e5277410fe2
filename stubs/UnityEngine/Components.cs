// Stand-in for the Unity engine, not the engine: cameras, capsule physics, animation, particles,
// audio and lines, with no rendering. What would be seen or heard is kept for the host to print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Perspective, 60 degrees of vertical field of view, the screen's aspect; screen
	/// pixels from the bottom left.</summary>
	public class Camera : Behaviour
	{
		static readonly float tan = (float)Math.Tan(Math.PI / 6);
		static float aspect => Screen.width * 1f / Screen.height;
		static Vector3 Local(Vector3 p) => new Vector3((2 * p.x / Screen.width - 1) * tan * aspect * p.z, (2 * p.y / Screen.height - 1) * tan * p.z, p.z);
		public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.rotation * Local(new Vector3(position.x, position.y, 1)));
		public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + transform.rotation * Local(position);
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((p.x / (p.z * tan * aspect) + 1) * Screen.width / 2, (p.y / (p.z * tan) + 1) * Screen.height / 2, p.z);
		}
	}

	/// <summary>The only collider: a capsule standing on the object's position.</summary>
	public class CharacterController : Component
	{
		public float height = 2, radius = 0.5f;
		/// <summary>
		/// Unity's SimpleMove applies gravity, collides and returns whether the controller is
		/// grounded; this one slides the object in x and z with no collision and always returns
		/// true.
		/// </summary>
		public bool SimpleMove(Vector3 speed)
		{
			transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
			return true;
		}
		internal Vector3 bottom => transform.position + Vector3.up * Math.Min(radius, height / 2);
		internal Vector3 top => transform.position + Vector3.up * Math.Max(height - radius, height / 2);
		internal Vector3 Nearest(Vector3 p)
		{
			Vector3 axis = top - bottom;
			float t = axis.magnitude < 1e-5f ? 0 : Math.Clamp(Vector3.Dot(p - bottom, axis) / Vector3.Dot(axis, axis), 0, 1);
			return bottom + axis * t;
		}

		/// <summary>Distance along the ray to the capsule, or -1.</summary>
		internal float Intersect(Ray ray)
		{
			Vector3 ba = top - bottom, oa = ray.origin - bottom, rd = ray.direction;
			float baba = Vector3.Dot(ba, ba), bard = Vector3.Dot(ba, rd), baoa = Vector3.Dot(ba, oa);
			float a = baba - bard * bard, b = baba * Vector3.Dot(rd, oa) - baoa * bard;
			float c = baba * Vector3.Dot(oa, oa) - baoa * baoa - radius * radius * baba, h = b * b - a * c;
			if (h < 0) return -1;
			float t = a > 1e-6f ? (-b - (float)Math.Sqrt(h)) / a : -1, y = baoa + t * bard;
			if (t >= 0 && y > 0 && y < baba) return t;
			float best = -1;
			foreach (var end in new[] { bottom, top })
			{
				Vector3 oc = ray.origin - end;
				float sb = Vector3.Dot(rd, oc), sh = sb * sb - Vector3.Dot(oc, oc) + radius * radius;
				float st = sh < 0 ? -1 : -sb - (float)Math.Sqrt(sh);
				if (st >= 0 && (best < 0 || st < best)) best = st;
			}
			return best;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Transform transform;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) =>
			Raycast(new Ray(origin, direction), out hitInfo, float.PositiveInfinity, ~0);

		/// <summary>Nearest CharacterController on the mask's layers; radius 0 is never hit and a
		/// capsule that holds the origin is skipped.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			bool found = false;
			foreach (var o in Host.objects.Where(o => o.activeInHierarchy && (layerMask & (1 << o.layer)) != 0))
			{
				var c = o.GetComponent<CharacterController>();
				if (c == null || c.radius <= 0 || (ray.origin - c.Nearest(ray.origin)).magnitude <= c.radius + 1e-3f) continue;
				float t = c.Intersect(ray);
				if (t < 0 || t > maxDistance || (found && t >= hitInfo.distance)) continue;
				Vector3 point = ray.origin + ray.direction * t;
				hitInfo = new RaycastHit { point = point, normal = (point - c.Nearest(point)).normalized, distance = t, transform = o.transform };
				found = true;
			}
			return found;
		}
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public float normalizedTime { get; internal set; }
		public bool IsName(string name) => name == state;
	}

	public class Animator : Behaviour
	{
		/// <summary>Clip length in seconds, set by the host.</summary>
		public float length = 1;
		AnimatorStateInfo info;
		public void Play(string stateName)
		{
			if (stateName != info.state) info = new AnimatorStateInfo { state = stateName };
		}
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => info;
		internal void Advance(float dt) { if (info.state != null) info.normalizedTime += dt / length; }
	}

	public class AnimationState
	{
		public string name;
		public float length, time;
		public bool enabled;
	}

	/// <summary>Legacy animation: clips that the host adds, each stopping once its length has run.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		/// <summary>
		/// Takes a length in seconds, where Unity's AddClip takes an AnimationClip and a name.
		/// </summary>
		public void AddClip(string name, float length) => states.Add(new AnimationState { name = name, length = length });
		public bool isPlaying => states.Any(s => s.enabled);
		public bool IsPlaying(string name) => states.Any(s => s.enabled && s.name == name);
		public bool Play(string name)
		{
			var state = states.FirstOrDefault(s => s.name == name);
			if (state == null) return false;
			Stop();
			state.enabled = true;
			state.time = 0;
			return true;
		}
		public void Stop() { foreach (var s in states) s.enabled = false; }
		public IEnumerator GetEnumerator() => states.GetEnumerator();
		internal void Advance(float dt)
		{
			foreach (var s in states.Where(s => s.enabled))
				if ((s.time += dt) >= s.length) s.enabled = false;
		}
	}

	/// <summary>Plays for the duration the host sets, again and again when it loops.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 1;
		public bool loop;
		float time;
		public bool isPlaying { get; private set; }
		public void Play() { if (!isPlaying) { isPlaying = true; time = 0; } }
		public void Stop() => isPlaying = false;
		internal void Advance(float dt)
		{
			if (isPlaying && (time += dt) >= duration) { time = 0; isPlaying = loop; }
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() { if (clip != null) Host.played.Add(clip.name); }
	}

	public class LineRenderer : Component
	{
		public Vector3[] positions = new Vector3[0];
		public float startWidth, endWidth;
		public Color startColor, endColor;
		public void SetVertexCount(int count) => positions = new Vector3[count];
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
	}
}
