/*
 * A component whose Start and Update are empty, adding no behaviour.
 */
using UnityEngine;

public class Trap01Controller : MonoBehaviour {

    void Start () {
	
	}
    
    void Update () {
	
	}
}
