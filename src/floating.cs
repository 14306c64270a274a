using UnityEngine;

public class floating : MonoBehaviour {


public float force;
public float difs;
public float currentY;
public float gh;

	// Use this for initialization
	void Start () {
	currentY = GetComponent<Rigidbody>().transform.position.y;
	}
	
	// FixedUpdate is called once per physics step
	void FixedUpdate () {
	
	// Spring toward the starting height: 0.5 units below it gives an upward force of 100, applied
	// every physics step without damping.
	force = 200*(currentY - transform.GetComponent<Rigidbody>().position.y);

	
	GetComponent<Rigidbody>().AddForce(0,force,0);
	}


}
