/*
 * Drives the login screen. Each frame it shows the welcome text and the login, logout and continue
 * buttons that match the Idnet login state. After login it requests the user's data once. login
 * and logout reset the shared progress in IdnetSample and req to level 1 with zero points and best
 * before calling Idnet. guest and continua load main_menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class operate : MonoBehaviour {
public GameObject login_butt;
public GameObject logout_butt;
public GameObject continua_butt;
public Text text_welcome;

public int once;
public int onceOwn;
public int kost;




public operate ()
	{






	}





private void Start()
	{
	// once starts from req.fromGuest, and Update clears it to 0 on the first logged-in frame.
	once = req.fromGuest;

	text_welcome = GameObject.Find("text_identity").GetComponent<Text>();

	// The buttons are found once by name and toggled in Update. GameObject.Find only sees active
	// objects, so all three must be active when Start runs.
	login_butt = GameObject.Find("Button_login");
	logout_butt = GameObject.Find("Button_logout");
	continua_butt = GameObject.Find("Button_continue");




	}





public void sendit ()
	{

	}





public void getit ()
	{

	}


public void login()
	{

	// Both the read copies and the save copies are reset to level 1 with zero points and best
	// before the login dialog opens.
	IdnetSample.get_levelLog = 1;
	IdnetSample.get_pointsLog = 0;
	IdnetSample.get_bestLog = 0;

	IdnetSample.save_levelLog= 1;
	IdnetSample.save_pointsLog= 0;
	IdnetSample.save_bestLog= 0;



	req.levelLog = 1;
	req.pointsLog = 0;
	req.bestLog = 0;


	req.nivele = 1;
	req.puncte = 0;
	req.best = 0;


	req.nivele = 1;
	req.puncte = 0;
	req.best = 0;


	Idnet.I.LoginRegister();

	}




public void guest()
	{

	// A logged-in user is logged out before main_menu loads, so guest play starts logged out.
	if (Idnet.User.LoggedIn())
		{
		Idnet.I.Logout();
		}

	Application.LoadLevel("main_menu");



	}



public void logout()
	{

	if (Idnet.User.LoggedIn())
		{

		IdnetSample.get_levelLog = 1;
		IdnetSample.get_pointsLog = 0;
		IdnetSample.get_bestLog = 0;

		IdnetSample.save_levelLog= 1;
		IdnetSample.save_pointsLog= 0;
		IdnetSample.save_bestLog= 0;



		req.levelLog = 1;
		req.pointsLog = 0;
		req.bestLog = 0;

		req.nivele = 1;
		Idnet.I.Logout();

		}


	// Runs when no user is logged in, and also resets the displayed puncte and best.
	if (Idnet.User.LoggedIn() == false)
		{
		req.levelLog = 1;
		req.pointsLog = 0;
		req.bestLog = 0;

		req.nivele = 1;
		req.puncte = 0;
		req.best = 0;
		}



	}


public void continua ()
	{
	Application.LoadLevel("main_menu");
	}







void Update()
	{
	if (Idnet.User.LoggedIn() ==false)
		{
		text_welcome.text = "Login \n to keep your achievements \n on cloud";
		login_butt.SetActive(true);
		logout_butt.SetActive(false);
		continua_butt.SetActive(false);
		}
	if (Idnet.User.LoggedIn() )
		{
		text_welcome.text = "You are fighting as :\n" + Idnet.User.Current.Nickname;
		login_butt.SetActive(false);
		logout_butt.SetActive(true);
		continua_butt.SetActive(true);
		}




	if (Idnet.User.LoggedIn())
	{
	if (onceOwn == 0)
		{
		kost = kost + 1;
		// Waits 50 logged-in frames before making the single data request. onceOwn then stays 1
		// for this instance.
		if (kost >= 50)
			{
			IdnetSample.GetUserDataFromTheStart();
			kost = 0;
			onceOwn = 1;
			}
		}
	if (once == 1)
		{
		once = 0;
		}

	}



	}
}
