/*
 * While an object tagged "ego" stays in this trigger, the first step of each contact plays
 * musca_01, spawns a two-second "sange_hit" effect at the object and takes 10 from the "points"
 * react mark. once blocks repeats until OnTriggerExit clears it.
 */
using UnityEngine;

public class arma_pawns : MonoBehaviour {
	
	public float inPush;
	public int once;
	public react scr;
	public int vatamarea;
	public counting ctg;
	public ParticleSystem stars;
	public sunete snt;
	public int musca_once;
	
	// Use this for initialization
	void Start () {
		inPush = 0;
		scr = GameObject.Find ("points").GetComponent<react> ();
		GameObject starsPrefab = (GameObject)Resources.Load ("sange_hit", typeof(GameObject));
		stars = starsPrefab.GetComponent<ParticleSystem> ();
		ctg = GameObject.Find ("morti").GetComponent<counting> ();
		// Fixed at 100 here. The other weapon triggers read this value from the counting component
		// instead.
		vatamarea = 100;
		snt = GameObject.Find ("sounder").GetComponent<sunete>();
	}
	
	
	void OnTriggerStay(Collider collision)
	{
		if (collision.tag == "ego") {
			if(once == 0){
				snt.musca_01();
				ParticleSystem cur = Instantiate(stars, collision.transform.position, transform.rotation);
				Destroy(cur.gameObject, 2.0f);
				scr.mark = scr.mark - 10;
				once = 1;
			}
		}
	}
	
	void OnTriggerExit(Collider collision)
	{
		if (collision.tag == "ego") {
			once = 0;
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
	
	
}
