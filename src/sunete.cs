/*
 * Plays the game's sound effects through the single AudioSource on this object. Most public
 * methods fire one clip with PlayOneShot and then set the source volume to 0.1, so other scripts
 * just call the method named for an event. Two methods step through a small set of clips using
 * static counters that are shared by every instance.
 */
using UnityEngine;

public class sunete : MonoBehaviour {

	public AudioClip ct_01;
	public AudioClip ct_02;
	public AudioClip ct_03;

	/// <summary>
	/// Index of the next clip for taie, cycling 0, 1, 2.
	/// </summary>
	public static int nrs;

	/// <summary>
	/// Index of the next clip for musca_05, cycling 0, 1, 2.
	/// </summary>
	public static int nrt;

	public AudioClip pick_01;
	public AudioClip res_good;
	public AudioClip res_bad;

	public AudioClip bite_01;

	public AudioClip bite_05a;
	public AudioClip bite_05b;

	public AudioClip jumpClip;
	public AudioClip exClip;

	public AudioClip hitClip;
	public AudioClip hitClip_02;

	public AudioClip shoot_01;
	public AudioClip shoot_02;
	public AudioClip shoot_03;

	public AudioClip low_imapct;
	public AudioClip impact_not;

	public AudioClip ork_hit;
	public AudioClip boss_hit;
	public AudioClip laser_hit;
	public AudioClip cut_ork;



	public AudioClip wh_01;
	public AudioClip wh_02;
	public AudioClip wh_03;
	public AudioClip starw;

	/// <summary>
	/// While this is non-zero, musca_02 plays nothing.
	/// </summary>
	public int permite_01;

	/// <summary>
	/// Any instance starting resets both shared counters to 1.
	/// </summary>
	void Start()
	{
		nrt = 1;
		nrs = 1;
	}

	public void impact()
	{
		GetComponent<AudioSource>().PlayOneShot (impact_not);
		// The volume stays at 0.1 for later sounds on this source.
		GetComponent<AudioSource>().volume = 0.1f;
	}

	public void cazi()
	{
		GetComponent<AudioSource>().PlayOneShot (low_imapct);
		GetComponent<AudioSource>().volume = 0.1f;
	}
	

	public void trage_01()
	{
		GetComponent<AudioSource>().PlayOneShot (shoot_01);
		GetComponent<AudioSource>().volume = 0.1f;
		
	}

	public void trage_02()
	{
		GetComponent<AudioSource>().PlayOneShot (shoot_02);
		GetComponent<AudioSource>().volume = 0.1f;
		
	}

	public void trage_03()
	{
		GetComponent<AudioSource>().PlayOneShot (shoot_03);
		GetComponent<AudioSource>().volume = 0.1f;
		
	}

	public void woosh_01()
	{
		GetComponent<AudioSource>().PlayOneShot (wh_01);
		GetComponent<AudioSource>().volume = 0.1f;
	}

	public void woosh_02()
	{
		GetComponent<AudioSource>().PlayOneShot (wh_02);
		GetComponent<AudioSource>().volume = 0.1f;
	}
	
	public void woosh_03()
	{
		GetComponent<AudioSource>().PlayOneShot (wh_03);
		GetComponent<AudioSource>().volume = 0.1f;
	}

	public void starSber()
	{
		GetComponent<AudioSource>().PlayOneShot (starw);
		GetComponent<AudioSource>().volume = 0.1f;
	}



	public void loveste_01()
	{
		GetComponent<AudioSource>().PlayOneShot (hitClip);
		GetComponent<AudioSource>().volume = 0.1f;
	}

	public void loveste_02()
	{
		GetComponent<AudioSource>().PlayOneShot (hitClip_02);
		GetComponent<AudioSource>().volume = 0.1f;
	}

	public void mergi()
	{

	}

	public void stai()
	{
		
	}
	
	public void ridica()
	{
		GetComponent<AudioSource>().PlayOneShot (pick_01);
		GetComponent<AudioSource>().volume = 0.1f;
	}

	public void result_good()
	{
		GetComponent<AudioSource>().PlayOneShot (res_good);
		GetComponent<AudioSource>().volume = 0.1f;
	}

	public void sari()
	{
		GetComponent<AudioSource>().PlayOneShot (jumpClip);
		GetComponent<AudioSource>().volume = 0.1f;
		
	}
	

	public void explodezi()
	{
		GetComponent<AudioSource>().PlayOneShot (exClip);
		GetComponent<AudioSource>().volume = 0.1f;
	}

	public void result_bad()
	{
		GetComponent<AudioSource>().PlayOneShot (res_bad);
		GetComponent<AudioSource>().volume = 0.1f;
	}


	public void musca_01()
	{
		GetComponent<AudioSource>().PlayOneShot (bite_01);
		GetComponent<AudioSource>().volume = 0.1f;
	}
	
	public void musca_02()
	{
		if (permite_01 == 0)
		{
		GetComponent<AudioSource>().PlayOneShot (ork_hit);
		GetComponent<AudioSource>().volume = 0.1f;
		}
	}
	
	public void musca_06()
	{
		GetComponent<AudioSource>().PlayOneShot (boss_hit);
		GetComponent<AudioSource>().volume = 0.1f;
	}
	
	public void musca_07()
	{
		GetComponent<AudioSource>().PlayOneShot (laser_hit);
		GetComponent<AudioSource>().volume = 0.1f;
	}

	public void cut_viking()
	{
		GetComponent<AudioSource>().PlayOneShot (cut_ork);
		GetComponent<AudioSource>().volume = 0.1f;
	}
	
	/// <summary>
	/// Index 0 plays bite_05a, while 1 and 2 both play bite_05b, so starting from 1 the calls go b,
	/// b, a, b, b, a.
	/// </summary>
	public void musca_05()
	{
		if (nrt == 0)
		{
			GetComponent<AudioSource>().PlayOneShot (bite_05a);
			GetComponent<AudioSource>().volume = 0.1f;
		}
		if (nrt == 1)
		{
			GetComponent<AudioSource>().PlayOneShot (bite_05b);
			GetComponent<AudioSource>().volume = 0.1f;
		}
		if (nrt == 2)
		{
			GetComponent<AudioSource>().PlayOneShot (bite_05b);
			GetComponent<AudioSource>().volume = 0.1f;
		}
		
		// Incrementing and then wrapping at 3 keeps the counter between 0 and 2 for the next call.
		nrt ++;
		
		if (nrt == 3)
		{
			nrt = 0;
		}
	}
	
	/// <summary>
	/// Plays ct_01, ct_02 and ct_03 in turn. Because Start sets nrs to 1, the first cut after Start
	/// plays ct_02, then ct_03, then ct_01.
	/// </summary>
	public void taie()
	{

		if (nrs == 0)
		{
			GetComponent<AudioSource>().PlayOneShot (ct_01);
			GetComponent<AudioSource>().volume = 0.1f;
		}
			
		
		if (nrs == 1)
		{
			GetComponent<AudioSource>().PlayOneShot (ct_02);
			GetComponent<AudioSource>().volume = 0.1f;
		}

		if (nrs == 2)
		{
			GetComponent<AudioSource>().PlayOneShot (ct_03);
			GetComponent<AudioSource>().volume = 0.1f;
		}

		nrs ++;
		
		if (nrs == 3)
		{
			nrs = 0;
		}

	}



	// Update is called once per frame
	void Update () {

	}
}
