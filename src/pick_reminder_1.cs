/*
 * A one-shot trigger. The first time "ego" enters it, it asks the points object's react component
 * to show the change-weapons indication.
 */
using UnityEngine;

public class pick_reminder_1 : MonoBehaviour {

private ParticleSystem stars2;

public sunete snt;
public react scr;
public int once ;




public pick_reminder_1 ()
	{

	}





private void Start()
	{

	scr = GameObject.Find("points").GetComponent<react>();

	}







private void OnTriggerEnter(Collider collision)
	{


    if (collision.tag == "ego" && once == 0)
		{

		scr.indications_change_weapons();
		// once stays 1 and this object is not destroyed, so the hint never repeats here.
		once = 1;
		}







	}
}
