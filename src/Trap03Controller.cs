/*
 * A component whose Start and Update are empty, adding no behaviour.
 */
using UnityEngine;

public class Trap03Controller : MonoBehaviour {

    void Start () {
	
	}
    
    void Update () {
	
	}
}
