/*
 * Plays looping background music from the 98th Update, and fades it 0.001 per frame once an
 * ego-tagged object enters the trigger. stopSound toggles between half volume and silence, and
 * stopSoundReput re-arms the toggle.
 */
using UnityEngine;

public class stop_fond : MonoBehaviour {

	public AudioClip bg;
	public int onceV;

	public float mute;
	public float final;
	public float sn;

	public int lace;
	public int stb;
	

	// Use this for initialization
	void Start () {
		GetComponent<AudioSource>().loop = true;
		stb = 100;
		mute = 1f;
		lace = 2;
		GetComponent<AudioSource>().Stop();
	}
	
	void OnTriggerEnter(Collider collision)
	{
		if (collision.tag == "ego")
		{
			lace = 1;
			final = 0.001f;
		}
	}

	public void stopSound()
	{
		if (onceV == 0)
		{
			mute = mute - 1f;
						
			// mute flips between 1 and 0: 1 minus 1 gives 0, and 0 minus 1 gives -1, which is
			// reset to 1.
			if (mute == -1)
			{
				mute = 1f;
			}
			onceV = 1;
		}
	}

	public void stopSoundReput()
	{
		onceV = 0;
	}





	
	
	// Update is called once per frame
	void Update () {
		
		stb = stb - 1;
		
		if (stb == 2)
		{
			lace = 0;
			GetComponent<AudioSource>().Play();
			stb = 0;
		}
		if (lace == 0)
		{
			GetComponent<AudioSource>().volume = mute /2 ;
		}
		if (lace == 1)
		{
			GetComponent<AudioSource>().loop = false;
			GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume - final;
		}
		
		
	}
}
