/*
 * Hits an object tagged "ego" when it enters the trigger: two sounds, a two-second "sange_hit"
 * effect and 20 taken from the react mark. Here once counts exits instead of being a plain flag.
 */
using UnityEngine;

public class arma_guard : MonoBehaviour {
	
	public float inPush;
	public int once;
	public react scr;
	public int vatamarea;
	public counting ctg;
	public ParticleSystem stars;
	public sunete snt;
	public int cut_01;
	
	// Use this for initialization
	void Start () {
		once = 0;
		inPush = 0;
		scr = GameObject.Find ("points").GetComponent<react> ();
		GameObject starsPrefab = (GameObject)Resources.Load ("sange_hit", typeof(GameObject));
		stars = starsPrefab.GetComponent<ParticleSystem> ();
		ctg = GameObject.Find ("morti").GetComponent<counting> ();
		vatamarea = ctg.enn_02_raneste_cu;
		snt = GameObject.Find ("sounder").GetComponent<sunete>();
		cut_01 = 1;
	}
	
	
	void OnTriggerEnter(Collider collision)
	{
		if (collision.tag == "ego") {
			if(once == 0){
				snt.musca_02();
				snt.cut_viking();
				ParticleSystem cur = Instantiate(stars, collision.transform.position, transform.rotation);
				Destroy(cur.gameObject, 2.0f);
				scr.mark = scr.mark - 20;
				once = 1;
			}
		}
	}
	
	void OnTriggerExit(Collider collision)
	{
		if (collision.tag == "ego") {
			// Example: a hit sets once to 1. The first exit makes it 2, so the next entry does
			// nothing. The second exit makes it 3, which wraps to 0 and arms the next hit.
			once = once + 1;
			if(once == 3){
				once = 0;
			}
		}
	}
	// Update is called once per frame
	void Update () {
		// cut_01 drops to 0 below height 0.2 and returns to 1 only at 0.7 or above. Between those
		// heights it keeps its last value.
		if (transform.position.y >= 0.7 && cut_01 == 0) {
			cut_01 = 1;
		}
		if (transform.position.y < 0.2) {
			cut_01 = 0;
		}
	}
	
	
}
