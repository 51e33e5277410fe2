/*
 * Plays the Animator state New State 1 on this object every frame, putting it back into that state
 * each time.
 */
using UnityEngine;

public class playanimator : MonoBehaviour
{
public Animator currentAnimator;

public static Vector3 mainlo;
private new GameObject camera;

private GameObject test;

void Start() {
currentAnimator=GetComponent<Animator>();
camera=GameObject.Find("Camera");


test=GameObject.Find("Capsule");
}

void Update () {

currentAnimator.Play("New State 1");
}
}
