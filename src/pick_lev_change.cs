/*
 * On contact with the "ego"-tagged collider, sets the score script's pause to 1, plays the pickup
 * sound and adds 500 points. It then shows the go-to-planet-4 indication, spawns a five-second
 * IcySmoke effect and destroys itself.
 */
using UnityEngine;

public class pick_lev_change : MonoBehaviour {

private ParticleSystem stars2;

public sunete snt;
public react scr;
public int once ;




public pick_lev_change ()
	{

	}





private void Start()
	{
	GameObject stars2Object = Resources.Load ("IcySmoke", typeof(GameObject)) as GameObject;
	stars2 = stars2Object.GetComponent <ParticleSystem> ();

    snt = GameObject.Find("sounder").GetComponent<sunete>();
	scr = GameObject.Find("points").GetComponent<react>();

	}







private void OnTriggerEnter(Collider collision)
	{


    if (collision.tag == "ego")
		{
		scr.pause = 1;
        snt.ridica();
		scr.cresc_scor(500);
		scr.indications_go_planet_4();
		ParticleSystem sistem = Instantiate(stars2, transform.position, transform.rotation);
		Destroy(sistem.gameObject, 5f);
		// Only this object is destroyed, unlike the coin and chest pickups, which remove their
		// parent.
		Destroy(gameObject);
		}







	}
}
