/*
 * Shows only the level-select buttons the player has unlocked. Every frame it reads the highest
 * unlocked level into req.nivele, from IdnetSample when logged in or from req.levelLog otherwise.
 * It turns that number into eight flags and activates Button_1 to Button_8 to match. The goto_N
 * handlers each load their own scene, lev_01 to lev_08.
 */
using UnityEngine;
using UnityEngine.UI;

public class levAccessing : MonoBehaviour {

public GameObject b1;
public GameObject b2;
public GameObject b3;
public GameObject b4;
public GameObject b5;
public GameObject b6;
public GameObject b7;
public GameObject b8;


public bool niv_1;
public bool niv_2;
public bool niv_3;
public bool niv_4;
public bool niv_5;
public bool niv_6;
public bool niv_7;
public bool niv_8;





public levAccessing ()
	{

	}





private void Start()
	{
	if (Idnet.User.LoggedIn() ==true)
		{

		}

	if (Idnet.User.LoggedIn() == false)
		{

		}


	// Buttons are looked up by name once, and Update relies on these references. GameObject.Find
	// skips inactive objects, so every button must be active when Start runs.
	b1 = GameObject.Find ("Button_1");
	b2 = GameObject.Find ("Button_2");
	b3 = GameObject.Find ("Button_3");
	b4 = GameObject.Find ("Button_4");
	b5 = GameObject.Find ("Button_5");
	b6 = GameObject.Find ("Button_6");
	b7 = GameObject.Find ("Button_7");
	b8 = GameObject.Find ("Button_8");


	}








/// <summary>
/// Each goto_N is a button handler that loads its own level scene by name.
/// </summary>
public void goto_1()
	{
		Application.LoadLevel("lev_01");

	}


public void goto_2()
	{
		Application.LoadLevel("lev_02");

	}


public void goto_3()
	{
		Application.LoadLevel("lev_03");

	}


public void goto_4()
	{
		Application.LoadLevel("lev_04");

	}

public void goto_5()
	{
		Application.LoadLevel("lev_05");

	}

public void goto_6()
	{
		Application.LoadLevel("lev_06");

	}

public void goto_7()
	{
		Application.LoadLevel("lev_07");

	}

public void goto_8()
	{
		Application.LoadLevel("lev_08");

	}






void Update ()
	{
	if (Idnet.User.LoggedIn())
		{
		req.nivele = IdnetSample.get_levelLog;
		// A logged-in user with no stored level reads 0, which is raised to 1 so the first button
		// still shows.
		if (req.nivele == 0)
		  {
			req.nivele = 1;
		  }
		}


	if (Idnet.User.LoggedIn() == false)
		{
		req.nivele = req.levelLog;
		}





	// Level n enables flags 1 to n. For example, req.nivele 3 shows Button_1 to Button_3 and hides
	// the rest. A value outside 1 to 8 matches no branch and leaves the flags as they were on the
	// previous frame.
	if (req.nivele == 1)
		{
		niv_1 = true ;
		niv_2 = false;
		niv_3 = false;
		niv_4 = false;
		niv_5 = false;
		niv_6 = false;
		niv_7 = false;
		niv_8 = false;
		}

	if (req.nivele == 2)
		{
		niv_1 = true ;
		niv_2 = true ;
		niv_3 = false;
		niv_4 = false;
		niv_5 = false;
		niv_6 = false;
		niv_7 = false;
		niv_8 = false;

		}

	if (req.nivele == 3)
		{
		niv_1 = true ;
		niv_2 = true ;
		niv_3 = true ;
		niv_4 = false;
		niv_5 = false;
		niv_6 = false;
		niv_7 = false;
		niv_8 = false;

		}

	if (req.nivele == 4)
		{
		niv_1 = true ;
		niv_2 = true ;
		niv_3 = true ;
		niv_4 = true ;
		niv_5 = false;
		niv_6 = false;
		niv_7 = false;
		niv_8 = false;

		}

	if (req.nivele == 5)
		{
		niv_1 = true ;
		niv_2 = true ;
		niv_3 = true ;
		niv_4 = true ;
		niv_5 = true ;
		niv_6 = false;
		niv_7 = false;
		niv_8 = false;

		}

	if (req.nivele == 6)
		{
		niv_1 = true ;
		niv_2 = true ;
		niv_3 = true ;
		niv_4 = true ;
		niv_5 = true ;
		niv_6 = true ;
		niv_7 = false;
		niv_8 = false;

		}

	if (req.nivele == 7)
		{
		niv_1 = true ;
		niv_2 = true ;
		niv_3 = true ;
		niv_4 = true ;
		niv_5 = true ;
		niv_6 = true ;
		niv_7 = true ;
		niv_8 = false;

		}

	if (req.nivele == 8)
		{
		niv_1 = true ;
		niv_2 = true ;
		niv_3 = true ;
		niv_4 = true ;
		niv_5 = true ;
		niv_6 = true ;
		niv_7 = true ;
		niv_8 = true ;

		}





	// SetActive runs every frame, so a change to req.nivele made by another script shows on the
	// next frame.
	b1.SetActive(niv_1);
	b2.SetActive(niv_2);
	b3.SetActive(niv_3);
	b4.SetActive(niv_4);
	b5.SetActive(niv_5);
	b6.SetActive(niv_6);
	b7.SetActive(niv_7);
	b8.SetActive(niv_8);



	}
}
