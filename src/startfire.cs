/*
 * Restarts the attached particle system once per shot. When EnemyCharacter.fired is 1, bullets
 * remain and no effect is playing, Update arms havefire; the next frame replays the particles and
 * clears fired.
 */
using UnityEngine;

public class startfire : MonoBehaviour
{
	public int havefire = 0;
	private ParticleSystem particleSystems;
	private void Start()
	{
		this.particleSystems = base.GetComponent<ParticleSystem>();
		this.particleSystems.Stop();
	}
	private void Update()
	{
		if(this.havefire == 1)
		{
			this.particleSystems.Stop();
			this.particleSystems.Play();
			this.havefire = 0;
			EnemyCharacter.fired = 0;
		}
		if(EnemyCharacter.fired == 1 && this.havefire == 0 && !this.particleSystems.isPlaying && animations.bullets > 0)
		{
			this.havefire = 1;
		}
	}
}
