/*
 * Waits two seconds after Start inside a coroutine, then loads the scene named "nivs" by name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class gotonivs : MonoBehaviour {
private AsyncOperation async;



public void Start()
		{
		StartCoroutine(WaitAndPrint2(2.0f));

	}


public string destination;
public float loadProgress;


IEnumerator WaitAndPrint2(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        Application.LoadLevel("nivs");
    }





}
