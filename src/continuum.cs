/*
 * Keeps one background audio source alive across scene loads. The static AudioBegin lets only the
 * first instance start playing and persist. The static once switches the music between playing in
 * the menu scenes and stopped in the numbered gameplay scenes.
 */
using UnityEngine;

public class continuum : MonoBehaviour {
	
	static bool AudioBegin = false;
	public static int once;
	
	void Awake () 
	{
		if ( !AudioBegin ) 
		{
			GetComponent<AudioSource>().Play();
			DontDestroyOnLoad(gameObject);
			AudioBegin = true;
		}
	}
	
	void Update () 
	{
		if(Application.loadedLevelName == "main_menu" || Application.loadedLevelName == "nivs" || Application.loadedLevelName == "fin"){
			if(once == 1){
		 		GetComponent<AudioSource>().volume = 0.3f;
	  			GetComponent<AudioSource>().Play();
				AudioBegin = true;
				once = 0;
			}
			}

		// i runs from 0 to 8, so the names matched are scena_00 through scena_08.
		for (int i = 0; i < 9; i++) 
		{
		
		if (Application.loadedLevelName == "scena_0"+i && once == 0) 
		{
		  	GetComponent<AudioSource>().volume = 0.0f;
		  	GetComponent<AudioSource>().Stop();
			once = 1;
		}
			}
	}
}
