using UnityEngine;

public class SelectedFollow : MonoBehaviour {

  public Transform target;

	// Update is called once per frame
	void Update () {
	    if (target != null) {
  	    // Sits one unit back from the target along this object's forward axis.
  	    transform.position = target.position - transform.forward;
	    }
	}
}
