/*
 * Slides the "txt" UI element in two eased stages over frames, then loads the "meniu" scene at
 * frame 300.
 */
using UnityEngine;
using UnityEngine.UI;

public class intros : MonoBehaviour {

public RectTransform logos;
public float  logos_pos;


public int dec;


public intros ()
	{

	}





private void Start()
	{
	logos_pos = -180f;

	logos = GameObject.Find("txt").GetComponent<RectTransform>();



	}

private void Update()
	{
	dec = dec + 1;
	logos.anchoredPosition = new Vector2 (0f, logos_pos);

	if (dec >= 100 && dec < 200 )
		{
		// Each frame moves a fifth of the gap toward -120. From -180 this gives -180, then -168,
		// then -158.4.
		logos_pos = logos_pos - ((logos_pos + 120f)/5f);
		}

	if (dec >= 200 && dec < 300 )
		{
		logos_pos = logos_pos - ((logos_pos + 60f)/5f);
		}




	if (dec == 300)
		{
		Application.LoadLevel("meniu");
		// Pushing dec past 300 stops LoadLevel from being called again on later frames.
		dec = 301;
		}







	}
}
