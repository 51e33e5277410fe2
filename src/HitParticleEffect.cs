/*
 * Restarts the attached particle system whenever a soldier's hit sets the shared havedhit flag,
 * then clears that flag.
 */
using UnityEngine;

public class HitParticleEffect : MonoBehaviour
{
public static int havedhit;

private ParticleSystem particleSystems;

void Start() {
particleSystems=GetComponent<ParticleSystem>();
particleSystems.Stop();
}

void Update() {
if(havedhit==1){
particleSystems.Stop();
particleSystems.Play();
havedhit=0;
}
}
}
