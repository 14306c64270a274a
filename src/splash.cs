/*
 * Grows a GUITexture from nothing to 700 by 500 pixels, centred on depX and depY, over about 100
 * frames, then loads the scene named in nivelul.
 */
using UnityEngine;

public class splash : MonoBehaviour {

	public float micimea;

	public int currFrame;

	public float depX;
	public float depY;
	public string nivelul;

	// Use this for initialization
	void Start () {

		currFrame = 0;
		micimea = 0;
		
	}

	void Awake (){
		Application.targetFrameRate = 60;
	}

	// Update is called once per frame
	void Update () {

		currFrame = currFrame + 1;

		micimea = micimea + 0.01f;

		if (micimea >= 1)
		{
			Application.LoadLevel(nivelul);
		}
		
		// Offsetting by half the size keeps the image centred as it grows.
		this.GetComponent<GUITexture>().pixelInset = new Rect ( -700*micimea/2 + depX, -500*micimea/2 + depY ,  700*micimea, 500*micimea);
	}
}
