using UnityEngine;

/// <summary>
/// Helicopter that rises for its first 300 frames, counted by stmove from 0 in Start, and spins
/// two rotor parts each frame.
/// </summary>
public class moveplane : MonoBehaviour
{
public static int stmove;
private GameObject flya;
private GameObject flyb;


void Start() {

stmove=0;
flya=GameObject.Find("Helicopter/Object01");
flyb=GameObject.Find("Helicopter/Box05");
}


void Update () {

if(stmove<300){
transform.Translate(Vector3.up*1*Time.deltaTime);
}
stmove++;
// Rotation is per frame, not scaled by deltaTime, so rotor speed follows frame rate.
flya.transform.Rotate(new Vector3(0,0,7));
flyb.transform.Rotate(new Vector3(0,0,4));

}
}
