/*
 * Destroys its own object on the first step it stays in any trigger while once is 0, the value
 * Start sets.
 */
using UnityEngine;

public class bull : MonoBehaviour {
	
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

	void OnTriggerStay(Collider collision)
	{
		if(once == 0){
			Destroy(gameObject,0.0f);
		}
	}
}
