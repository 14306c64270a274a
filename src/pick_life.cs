/*
 * A life pickup. On contact with "ego" it plays the pickup sound and calls cresc_life on the
 * points object's react component. It then destroys itself and spawns an IcySmoke effect that is
 * removed after five seconds.
 */
using UnityEngine;

public class pick_life : MonoBehaviour {

private ParticleSystem stars2;

public sunete snt;
public react scr;
public int once ;




public fps cobos;




public pick_life ()
	{

	}





private void Start()
	{
	GameObject stars2Object = Resources.Load ("IcySmoke", typeof(GameObject)) as GameObject;
	stars2 = stars2Object.GetComponent <ParticleSystem> ();

    cobos = GameObject.Find("Capsule").transform.Find("Capsule_GameObject").GetComponent<fps>();
    snt = GameObject.Find("sounder").GetComponent<sunete>();
	scr = GameObject.Find("points").GetComponent<react>();

	}







private void OnTriggerEnter(Collider collision)
	{


    if (collision.tag == "ego")
		{
        snt.ridica();


		scr.cresc_life();


		// Destroy waits until the end of the frame, so transform is still valid for placing the
		// effect below.
		Destroy(gameObject);
		ParticleSystem sistem = Instantiate(stars2, transform.position, transform.rotation);
		Destroy(sistem.gameObject, 5f);
		}



	}
}
