/*
 * A MonoBehaviour whose Start and Update bodies do nothing.
 */
using UnityEngine;

public class renderer : MonoBehaviour
{
void Start() {

}

void Update () {

}
}
