/*
 * Loads the scene named in destination one second after Start. A coroutine does the wait, so no
 * frame is blocked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class gotolev : MonoBehaviour {
private AsyncOperation async;



public void Start()
		{
		StartCoroutine(WaitAndPrint2(1.0f));
	}


public string destination;
public float loadProgress;


IEnumerator WaitAndPrint2(float waitTime) {
        yield return new WaitForSeconds(waitTime);
		Application.LoadLevel(destination);
    }





}
