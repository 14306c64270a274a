/*
 * inPush is 1 while any collider stays in this trigger and drops to 0 as soon as any collider
 * leaves, even if others remain inside.
 */
using UnityEngine;

public class env_contact : MonoBehaviour {

public float inPush;

	// Use this for initialization
	void Start () {
		inPush = 0;
	}
	

    void OnTriggerStay(Collider collision) {
	 		inPush = 1;
    } 

    void OnTriggerExit(Collider collision) {
  			inPush = 0;     
  }
}
