/*
 * Stores a run AudioClip and an integer curs that is set from outside. Update checks curs against
 * 1 and 0.
 */
using UnityEngine;

public class mers : MonoBehaviour {
public AudioClip runClip;






public mers ()

	{



	}


private void Start()
	{

	}



public void mergi ()

	{

	}


public void stai ()

	{

	}



public int curs;



private void Update()
	{

	if (curs == 1)
		{
		}


	if (curs == 0)
		{
		}



	}
}
