/*
 * Turns this object toward the camera, found once by name, each frame, with world down as the up
 * hint.
 */
using UnityEngine;

public class rots : MonoBehaviour
{
	public GameObject cam;
	
	void Start()
	{
		cam = GameObject.Find("Camera");
		transform.LookAt(cam.transform.position, -Vector3.up);
	}
	
	void Update()
	{
		transform.LookAt(cam.transform.position, -Vector3.up);
	}
}
