/*
 * Drives a profile screen. Each frame it shows level, points and best from req. While logged in,
 * those values come from IdnetSample's stored data; otherwise they come from req's local logs,
 * with level 0 shown as 1. After login it waits 50 frames and then loads stored user data once,
 * and logging out rearms that step. Once achieve has run while logged out, the login state decides
 * whether the submit panel or the achievements button shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class exchange : MonoBehaviour {

 public GameObject text_toSubmit;
 public Text text_identity;
 public Text text_x;
 public Text text_y;
 public Text text_z;
 public GameObject achievment_butt;
 public int once;
 public int kost;
 public int subs;

	// Use this for initialization
	void Start () {
	text_toSubmit = GameObject.Find("submit_score");
	text_identity = GameObject.Find("log_data_0").GetComponent<Text>();
	text_x = GameObject.Find("log_data_2").GetComponent<Text>();
	text_y = GameObject.Find("log_data_3").GetComponent<Text>();
	text_z = GameObject.Find("log_data_4").GetComponent<Text>();
	achievment_butt = GameObject.Find("Button_achievements");
	// The submit panel stays hidden until subs is set by achieve.
	text_toSubmit.SetActive(false);
	}
	
	public void submit()
	{
	if(req.levelLog > IdnetSample.get_levelLog)
    {
    IdnetSample.save_levelLog = req.levelLog;
    }
    
	// Points are always overwritten, while level and best above and below are saved only when
	// higher than the stored value.
	IdnetSample.save_pointsLog = req.pointsLog;
	
	if(req.bestLog > IdnetSample.get_bestLog)
    {
    IdnetSample.save_bestLog = req.bestLog;
    }
	IdnetSample.SaveUserDataFromTheStart();
	Application.LoadLevel("save_sb");
	}
	
	public void achieve()
	{

		Idnet.I.Leaderboard(null, null, null, null);
		
		if(!Idnet.User.LoggedIn())
		{
		subs = 1;
		}
	
	}
	
	public void laMenu()
	{
	Application.LoadLevel("main_menu");
	}
	
	// Update is called once per frame
	void Update () {
    
	text_x.text = req.nivele.ToString();
	text_y.text = req.puncte.ToString();
	text_z.text = req.best.ToString();	
	
	

		
		if(!Idnet.User.LoggedIn())
		{
		text_identity.text = "Guest";
		once = 0;
		}
		
		if(Idnet.User.LoggedIn())
		{
		text_identity.text = Idnet.User.Current.Nickname;
			if(once==0)
			{
			// kost counts frames while logged in; at 50 it fetches data, and once then blocks
			// further fetches until logout.
			kost = kost + 1;
				if(kost>=50)
				{
				IdnetSample.GetUserDataFromTheStart();
				kost = 0;
				once = 1;
				}
			}
		} 
		
		if(Idnet.User.LoggedIn())
		{
	
		req.nivele = IdnetSample.get_levelLog;
			if(req.nivele == 0)
			{
			req.nivele = 1;
			}
	
		req.puncte = IdnetSample.get_pointsLog;
		req.best = IdnetSample.get_bestLog;
		}
		
		if(!Idnet.User.LoggedIn())
		{
	
		req.nivele = req.levelLog;
			if(req.nivele == 0)
			{
			req.nivele = 1;
			}
	
		req.puncte = req.pointsLog;
		req.best = req.bestLog;
		}
		
			if(subs==1)
			{
				if(!Idnet.User.LoggedIn())
				{
				text_toSubmit.SetActive(false);
				achievment_butt.SetActive(true);
				}
				
				if(Idnet.User.LoggedIn())
				{
				text_toSubmit.SetActive(true);
				achievment_butt.SetActive(false);
				}
			}
	
	}
}
