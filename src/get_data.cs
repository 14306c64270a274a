/*
 * Each frame, copies level, points and best into req.nivele, req.puncte and req.best. The values
 * come from IdnetSample when logged in, or from PlayerPrefs when not.
 */
using UnityEngine;
using UnityEngine.UI;
#pragma warning disable 219,618

public class get_data : MonoBehaviour {
public int once;
public int kost;



public get_data () {

}
void Awake()
	{
	req.alreadyview = 1;
	}



public void getit ()
	{

	}


void Update ()



	{



	if (Idnet.User.LoggedIn() && once == 0)
	{
	kost = kost + 1;
	// Waits 50 logged-in frames before making one data request. once then stays 1, so the request
	// never repeats.
	if (kost >= 50)
		{
		IdnetSample.GetUserDataFromTheStart();
		kost = 0;
		once = 1;
		}

	}


	if (Idnet.User.LoggedIn() == false)
		{
		req.levelLog = PlayerPrefs.GetInt ("levPref");
		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save is raised to level 1.
		if (req.levelLog == 0)
			{
			req.levelLog = 1;
			}
		req.pointsLog = PlayerPrefs.GetInt ("pointsPref");
		req.bestLog = PlayerPrefs.GetInt ("bestPref");
		}



	if (Idnet.User.LoggedIn())
		{
		req.nivele = IdnetSample.get_levelLog;
		req.puncte = IdnetSample.get_pointsLog;
		req.best = IdnetSample.get_bestLog;
		}


	if (Idnet.User.LoggedIn() == false)
		{
		req.nivele = req.levelLog;
		req.puncte = req.pointsLog;
		req.best = req.bestLog;
		}



	}
}
