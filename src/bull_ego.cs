/*
 * Destroys its own object on the first collision with anything not tagged "enn". Contacts with
 * "enn" objects leave it in place.
 */
using UnityEngine;

public class bull_ego : MonoBehaviour {
	
	public float inPush;
	public ParticleSystem stars;
	public int once;
	public int arma;
	public int norm_1;
	
	// Use this for initialization
	void Start () {
		once = 0;
	}
	
	public void distruge()
	{

	}

	void OnCollisionEnter(Collision collision)
	{


		if (collision.gameObject.tag != "enn") {
			Destroy (gameObject, 0.0f);
		}
	}
}
