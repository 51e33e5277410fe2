/*
 * Calls Play every frame, so the particle system keeps running.
 */
using UnityEngine;

public class ParticleAlwaysPlay : MonoBehaviour
{
private ParticleSystem particleSystems;

void Start() {
particleSystems=GetComponent<ParticleSystem>();
particleSystems.Stop();
}

void Update() {
particleSystems.Play();
}
}
