/*
 * A trigger that acts the first time the "ego"-tagged collider enters it. It resets the kill
 * display on the points object's react component, spawns one enemy prefab chosen by the current
 * scene's name, and destroys itself.
 */
using UnityEngine;

public class levels_check : MonoBehaviour {
public int once;
public int creaza;
public int creatie;
public int baza;




public react scr;

public string respawnul;




public levels_check ()
	{

	}





private void Start()
	{


	scr = GameObject.Find("points").GetComponent<react>();

	// Scenes scena_01 to scena_08 cycle through four prefab names. In any other scene, respawnul
	// keeps its existing value.
	if (Application.loadedLevelName == "scena_01")
		{
		respawnul = "enn_mini_pawns";
		}

	if (Application.loadedLevelName == "scena_02")
		{
		respawnul = "enn_max_pawns";
		}

	if (Application.loadedLevelName == "scena_03")
		{
		respawnul = "enn_ghost";
		}

	if (Application.loadedLevelName == "scena_04")
		{
		respawnul = "enn_guards";
		}

	if (Application.loadedLevelName == "scena_05")
		{
		respawnul = "enn_mini_pawns";
		}

	if (Application.loadedLevelName == "scena_06")
		{
		respawnul = "enn_max_pawns";
		}

	if (Application.loadedLevelName == "scena_07")
		{
		respawnul = "enn_ghost";
		}

	if (Application.loadedLevelName == "scena_08")
		{
		respawnul = "enn_guards";
		}
	}

private void OnTriggerEnter(Collider collision)
	{

	if (collision.tag == "ego" && once == 0)
		{
		scr.kill_show = 0;
		creaza_mini_pawns();

		// Destroy takes effect at the end of the frame, and once blocks a second trigger call
		// before then.
		Destroy(gameObject);
		once = 1;
		}


	}

	public void creaza_mini_pawns()
	{

	// Integer Random.Range excludes the maximum, so valpos runs from 0 to 5. It picks one of the
	// spawn points named reps_<nivel>_0 to reps_<nivel>_5.
	int valpos = Random.Range(0, 6);

		Instantiate(Resources.Load(respawnul, typeof(GameObject)), GameObject.Find ("reps_" + scr.nivel + "_" + valpos).transform.position, transform.rotation);




	}


void Update () {


}

}
