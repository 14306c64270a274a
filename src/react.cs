/*
 * Drives the in-game HUD and both ways a level can end. Start finds named scene objects, caches
 * each slider's full size, loads two particle prefabs from Resources and zeroes the score. Update
 * then redraws the bars, clock, score and sliding panels every frame. Other scripts report events
 * through the public methods, many of which only set flags such as miscare_indicator,
 * miscare_particles or kill_show, and Update acts on those flags over later frames. Death and
 * level exit run as frame-counted sequences that end in preia_scor and a scene load.
 */
using UnityEngine;
using UnityEngine.UI;

public class react : MonoBehaviour
{
	/// <summary>
	/// Health, from 0 to 200: the life bar is full at 200, cresc_life caps it there, and Update
	/// starts the death sequence at 0 or below.
	/// </summary>
	public int mark;
	public int castiga;
	
	public int mort;

	public float posRez_a;
	public float posRez_b;

	/// <summary>
	/// fps component on the player's child object; Update reads its ammo count, laser level and
	/// weapon level, and hides its shadow on death.
	/// </summary>
	public fps cobos;

	public float nrg;
	public float lrg;

	private GameObject life;
	public Text textLife;
	public RectTransform slideLife;
	public float slideLifeH_val;
	public float slideLifeW_val;
	public float life_val;

	private GameObject bullet;
	public Text textBull;
	public Text textBull_count;
	public RectTransform slideBull;
	public float slideBullH_val;
	public float slideBullW_val;
	public float bull_val;

	private GameObject laser;
	public Text textLaser;
	public RectTransform slideLaser;
	public float slideLaserH_val;
	public float slideLaserW_val;
	public float laser_val;

	public Text textTimer_hou;
	public Text textTimer_min;
	public Text textTimer_sec;

	public Text textPoints;

	public Text textFullScreen;
	public Text textFullScreenOut;

	public Text textKills;
	public Text textLeft;
	
	public Text textIndications;
	public RectTransform cadruIndications;

	string timedis;
	float sec;
	int min;
	int hou;
	private TextMesh text;
	public string ore;
	public string minute;
	public string secunde;

	public bool startime = true;

	//numar enemy 
	public int numar_enns;

	public int lives_gen;

	/// <summary>
	/// 1 slides the indications panel in. Update counts those frames in lov and sets this back to 0
	/// after 200, which slides the panel out.
	/// </summary>
	public int miscare_indicator;

	public int miscare_particles;

	RectTransform bgCanvas;

	RectTransform indicatii;

	RectTransform indicatii_kill;
	
	float pos_indications_kill;

	RectTransform indicatiiPause;
	private float posPause_indications;
	public int miscare_Pause;
	public int lovP;

	float pos_indications;

	public int lov;
	public int lovp;

	int castiga_back;

	public int once_end;

	public ParticleSystem die;
	public ParticleSystem level_left;
	public GameObject ego;
	public GameObject bulearca;
	public int pause;
	/// <summary>
	/// Local position of bulearca taken in Start. Update writes it back every frame, so lowering
	/// bul_yini by 0.02 moves the object down that much per frame.
	/// </summary>
	public float bul_xini, bul_yini, bul_zini;

	public int nivel;

	public MainMenu cam;

	
	/// <summary>
	/// The kills panel eases in only while this is 1 and the enemy count is non-zero.
	/// </summary>
	public int kill_show;
	
	public int chl;

	public int niv;
	
	/// <summary>
	/// GameObject.Find returns only active objects, and each result here is used without a null
	/// check. Each named object must therefore exist and be active when Start runs, or Start or a
	/// later Update throws.
	/// </summary>
	void Start()
	{
		nivel = 0;
		mark = 200;
		ego = GameObject.Find("Capsule");
		bulearca = GameObject.Find("bulearca");
		bul_xini = bulearca.transform.localPosition.x;
		bul_yini = bulearca.transform.localPosition.y;
		bul_zini = bulearca.transform.localPosition.z;
		
		cobos = GameObject.Find("Capsule").transform.Find("Capsule_GameObject").GetComponent<fps>();
		
		cam = GameObject.Find("Camera").GetComponent<MainMenu>();
		
		life = GameObject.Find("00_life");
		textLife = GameObject.Find("00_text_life").GetComponent<Text>();
		textLife.text = "life";
		slideLife = GameObject.Find("00_slider_life").GetComponent<RectTransform>();
		slideLifeH_val = slideLife.rect.height;
		slideLifeW_val = slideLife.rect.width;

		bullet = GameObject.Find("01_munitie");
		textBull = GameObject.Find("01_text_gloante").GetComponent<Text>();
		textBull.text = "bullets";
		textBull_count = GameObject.Find("01_text_gloante_count").GetComponent<Text>();
		textBull_count.text = "100";
		slideBull = GameObject.Find("01_slider_gloante").GetComponent<RectTransform>();
		slideBullH_val = slideBull.rect.height;
		slideBullW_val = slideBull.rect.width;

		laser = GameObject.Find("02_laser");
		textLaser = GameObject.Find("02_text_laser").GetComponent<Text>();
		textLaser.text = "laser";
		slideLaser = GameObject.Find("02_slider_laser").GetComponent<RectTransform>();
		slideLaserH_val = slideLaser.rect.height;
		slideLaserW_val = slideLaser.rect.width;

		textTimer_hou = GameObject.Find("03_text_time_hou").GetComponent<Text>();
		textTimer_hou.text = "00";
		textTimer_min = GameObject.Find("03_text_time_min").GetComponent<Text>();
		textTimer_min.text = "00";
		textTimer_sec = GameObject.Find("03_text_time_sec").GetComponent<Text>();
		textTimer_sec.text = "00";

		textFullScreen = GameObject.Find("00_comenzi_fullscreen").GetComponent<Text>();
		textFullScreenOut = GameObject.Find("00_comenzi_fullscreen_out").GetComponent<Text>();

		textPoints = GameObject.Find("banner_points_text").GetComponent<Text>();
		textPoints.text = "0 points";

		indicatii_kill = GameObject.Find("00_kills").GetComponent<RectTransform>();
		textKills = GameObject.Find("00_text_number_kills").GetComponent<Text>();

		indicatii = GameObject.Find("01_indications").GetComponent<RectTransform>();
		cadruIndications = GameObject.Find("01_cadru_indications").GetComponent<RectTransform>();
		textIndications = GameObject.Find("01_text_indications").GetComponent<Text>();

		bgCanvas = GameObject.Find("01_slider_menu").GetComponent<RectTransform>();
		
		indicatiiPause = GameObject.Find("01_onPause").GetComponent<RectTransform>();

		// Only the prefabs' ParticleSystem components are kept; the death and exit effects are
		// cloned from them with Instantiate.
		GameObject diePrefab = (GameObject)Resources.Load("groundDark", typeof(GameObject));
		die  = diePrefab.GetComponent<ParticleSystem>();

		GameObject levelLeftPrefab = (GameObject)Resources.Load("groundGlowQuit", typeof(GameObject));
		level_left  = levelLeftPrefab.GetComponent<ParticleSystem>();
		trimite_scor();

		posPause_indications = 2500;
		pos_indications = 1000;
		pos_indications_kill = 900;
	}
	

	public void adauga_enns()
	{
		numar_enns = numar_enns + 1;
	}

	public void scade_enns()
	{
		numar_enns = numar_enns - 1;
	}
	public void cresc_scor(int valoare)
	{
		castiga = castiga + valoare;
	}

	/// <summary>
	/// Adds 100 health capped at 200, e.g. 150 becomes 250, which is cut to 200.
	/// </summary>
	public void cresc_life()
	{
		mark = mark + 100;
		if (mark >= 200)
		{
			mark = 200;	
		}
	}

	public void trimite_scor()
	{
		castiga = 0;
	}

	/// <summary>
	/// Stores the score in IdnetSample when a user is logged in, or else in req and PlayerPrefs.
	/// The best score is replaced only when beaten, e.g. best 3000 and score 2500 leaves 3000.
	/// </summary>
	public void preia_scor()
	{
		if (Idnet.User.LoggedIn())
		{
			IdnetSample.save_pointsLog = castiga;
			
			if (IdnetSample.save_bestLog < castiga)
			{
				IdnetSample.save_bestLog = castiga;
				
			}

			req.nivele = IdnetSample.save_levelLog;
			IdnetSample.SaveUserDataFromTheStart();
		}

		if (!Idnet.User.LoggedIn())
		{
			req.pointsLog = castiga;
			
			if (req.bestLog < castiga)
			{
				req.bestLog = castiga;
				
			}
			
			req.nivele = req.levelLog;
			PlayerPrefs.SetInt("levPref", req.levelLog);
			PlayerPrefs.SetInt("pointsPref", req.pointsLog);
			PlayerPrefs.SetInt("bestPref", req.bestLog);
		}
	}

	/// <summary>
	/// Adds each frame's deltaTime to sec. When its floor reaches 60, sec restarts from 0, dropping
	/// the fraction past 60, and a minute is added; 60 minutes roll into an hour. Values below 10
	/// get a leading zero, e.g. sec 7.4 shows "07".
	/// </summary>
	public void time_indicator()
	{
		if (startime)
		{
			sec += Time.deltaTime;

			if (Mathf.Floor(sec) >= 60)
			{
				sec = 0;
				min = min + 1;
			}
			if (min >= 60)
			{
				min = 0;
				hou = hou + 1;
			}

			//ore
			if (hou < 10)
			{
				ore = "0" + hou.ToString();
			}
			if (hou >= 10)
			{
				ore = hou.ToString();
			}
			//min
			if (min < 10)
			{
				minute = "0" + min.ToString();
			}
			if (min >= 10)
			{
				minute = min.ToString();
			}
			//sec
			if (sec < 10)
			{
				secunde = "0" + Mathf.Floor(sec).ToString();
			}
			if (sec > 10)
			{
				secunde = Mathf.Floor(sec).ToString();
			}

			textTimer_hou.text = ore;
			textTimer_min.text = minute;
			textTimer_sec.text = secunde;
		}
	}

	/// <summary>
	/// Each message method like this one sets the text, restarts the lov frame count and slides the
	/// panel in for 200 frames.
	/// </summary>
	public void indications_go_planet_1()
	{
		lov =0;
		textIndications.text = "null";
		miscare_indicator = 1;
	}

	public void indications_go_planet_2()
	{
		lov = 0;
		textIndications.text = "Bravos nene !!";
		miscare_indicator = 1;
	}
	
	public void indications_go_planet_3()
	{
		lov = 0;
		textIndications.text = "Oh, no ! The beasts were smarter and stronger than you ";
		miscare_indicator = 1;
	}

	public void indications_go_planet_4()
	{
		lov = 0;
		textIndications.text = "Good! Local people will be grateful you forever.";
		miscare_indicator = 1;
		miscare_particles = 1;
	}
	
	public void indications_change_weapons()
	{
		lov = 0;
		textIndications.text = "You can change the weapons with right click";
		miscare_indicator = 1;
	}

	public void indications_go_planet_5()
	{
		lov = 0;
		textIndications.text = "Change it with right click, or use it to break things";
		miscare_indicator = 1;
	}
	
	public void indications_go_planet_6()
	{
		lov = 0;
		textIndications.text = "Use it to hit from distance";
		miscare_indicator = 1;
	}
	public void indications_go_planet_7()
	{
		lov = 0;
		textIndications.text = "Use it to cut everything.Take care, its power is limited !";
		miscare_indicator = 1;
	}
	public void apuca_tot()
	{
		lov = 0;
		textIndications.text = "Good ! Find and collect all the hidden treasures";
		miscare_indicator = 1;
	}

	public void indications_go_planet_8()
	{
		lovP = 0;
		miscare_Pause = 1;
	}
	
	public void indications_go_planet_9()
	{
		lovP = 0;
		miscare_Pause = 0;
	}
	void Update()
	{

		bgCanvas.sizeDelta = new Vector2 (2*Screen.width, 2*Screen.height);
		bulearca.transform.localPosition = new Vector3(bul_xini,bul_yini,bul_zini);
		if (chl == 1)
		{
			bul_yini = bul_yini -0.02f;
		}

		// Death sequence, counted in frames rather than seconds. On the first frame it spawns the
		// death effect at the player, removed after 5 seconds, and freezes the player's Rigidbody.
		// At frame 200 it shows the defeat message, and at 400 it saves and loads the save scene.
		// once_end rises every frame while health stays at or below 0, so each step fires once.
		if (mark <= 0)
		{
			pause = 1;
			cobos.umbraHero.SetActive(false);
			bul_yini = bul_yini -0.02f;
			if (once_end == 0)
			{
				pause = 1;
				
				Vector3 pos = ego.transform.position;
				Quaternion rot = ego.transform.rotation;
				ParticleSystem parts = Instantiate(die, pos, rot);
				Destroy (parts.gameObject, 5f);
				ego.GetComponent<Rigidbody>().isKinematic = true;
				ego.GetComponent<Rigidbody>().detectCollisions = false; 
				
			}
			once_end = once_end + 1;
			if (once_end == 200)
			{
				indications_go_planet_3();
			}
			
			if (once_end == 400)
			{	
				preia_scor();
				Application.LoadLevel("save");
				
			}
			
		}

		// The position is applied before easing, so each step shows a frame later. While shown,
		// the panel closes a fifth of its gap to 260 per frame, e.g. 900, 772, 669.6; while
		// hidden, it closes a twentieth of its gap to 900.
		indicatii_kill.anchoredPosition = new Vector2(0,pos_indications_kill);
		if (kill_show == 1 && numar_enns != 0)
		{
			pos_indications_kill = pos_indications_kill - (pos_indications_kill - 260)/5;
		}
		if (kill_show == 0 || numar_enns == 0)
		{
			pos_indications_kill = pos_indications_kill - (pos_indications_kill - 900)/20;
		}



		indicatii.anchoredPosition = new Vector2(0,pos_indications);
		
		// Same easing: a fifth of the gap to 10 while shown, then a twentieth of the gap to 1000
		// once lov reaches 200.
		if (miscare_indicator == 1)
		{
			pos_indications = pos_indications - (pos_indications - 10)/5;
			lov = lov+1;
			if (lov >= 200)
			{
				miscare_indicator = 0;
			}
		}

		if (miscare_indicator == 0)
		{
			pos_indications = pos_indications - (pos_indications - 1000)/20;
		}

		//pause
		indicatiiPause.anchoredPosition = new Vector2(0,posPause_indications);
		
		// Closes a tenth of the gap each frame, toward 1 when shown and toward 3000 when hidden,
		// e.g. 2500 becomes 2250.1.
		if (miscare_Pause == 1)
		{
			posPause_indications = posPause_indications - (posPause_indications - 1)/10;
		}
		
		if (miscare_Pause == 0)
		{
			posPause_indications = posPause_indications - (posPause_indications - 3000)/10;
		}



		// Level-exit sequence, in frames. At 200 the exit effect spawns 1.5 units below the
		// player, at 250 cam.sens is set to 1, and at 350 the score is stored and the save scene
		// loads, or the fin scene once niv is 9.
		if (miscare_particles == 1)
		{
			lovp = lovp + 1;

			if (lovp == 200)
			{
				Vector3 pos = new Vector3(
					ego.transform.position.x,
					ego.transform.position.y-1.5f,
					ego.transform.position.z);
				Quaternion rot = ego.transform.rotation;
				ParticleSystem parts = Instantiate(level_left, pos, rot);
				Destroy (parts.gameObject, 5f);
			}
			if (lovp == 250)
			{
				cam.sens = 1;
			}
			if (lovp == 350)
			{
				miscare_particles = 0;
				lovp = 0;

				if (niv < 9)
				{
					if (Idnet.User.LoggedIn())
					{
						// The saved level rises only when niv is exactly one past it, e.g. saved 3
						// and niv 4 gives 4, while replaying level 2 leaves 3.
						if (IdnetSample.save_levelLog + 1 == niv)
						{
							IdnetSample.save_levelLog++;
						}	
						
						IdnetSample.save_pointsLog = castiga;
						
					}
					
					if (!Idnet.User.LoggedIn())
					{
						if (req.levelLog + 1 == niv)
						{
							req.levelLog++;
						}	
						
						req.pointsLog = castiga;
					}

					preia_scor ();
					Application.LoadLevel("save");
				}
				if (niv == 9)
				{
					preia_scor();
					Application.LoadLevel("fin");
				}
			}
		}

		time_indicator();

		// Width is mark out of 200 of the full width, e.g. mark 100 on a bar 300 wide gives 150.
		if (life)
		{
			life_val = mark * slideLifeW_val / 200;
			slideLife.sizeDelta = new Vector2(life_val,slideLifeH_val);
		}
		
		if (bullet)
		{
			textBull_count.text = cobos.nrGloante.ToString();
			slideBull.sizeDelta = new Vector2(slideBullW_val,slideBullH_val);
		}
		
		if (laser)
		{
			// Laser level is scaled out of 1000, e.g. 250 on a bar 400 wide gives 100.
			laser_val = cobos.nivelLaser * slideLaserW_val / 1000;
			slideLaser.sizeDelta = new Vector2(laser_val,slideLaserH_val);
		}


		// The shown score climbs 20 per frame and snaps down if it overshoots or the real score
		// drops, e.g. a real score of 50 shows 20, 40, 60, then 50.
		if (castiga_back < castiga)
		{
			castiga_back = castiga_back + 20; 
			textPoints.text = castiga_back.ToString();
		}
		if (castiga_back > castiga)
		{
			castiga_back = castiga ; 
			textPoints.text = castiga_back.ToString();
		}
		
		textKills.text = numar_enns.ToString();

		// Weapon level 1 or 11 hides both panels, 2 or 12 shows bullets only, and 3 or 13 shows
		// both; other values leave the panels as they were.
		if (cobos.levGun == 1 || cobos.levGun == 11)
		{
			bullet.SetActive(false);
			laser.SetActive(false);
		}
		
		if (cobos.levGun == 2 || cobos.levGun == 12)
		{
			bullet.SetActive(true);
			laser.SetActive(false);
		}
		
		if (cobos.levGun == 3 || cobos.levGun == 13)
		{
			bullet.SetActive(true);
			laser.SetActive(true);
		}
		
		if (mark <= 0 && mort == 0)
		{
			mark = 0;
			mort = 1;
		}
		

		if (Screen.fullScreen)
		{
			textFullScreen.enabled = false;
			textFullScreenOut.enabled = true;
		}
		if (!Screen.fullScreen)
		{
			textFullScreen.enabled = true;
			textFullScreenOut.enabled = false;
		}

	}
}
