/*
 * Tracks which of eight levels are unlocked, using static flags shared by every logo instance.
 * Start restores the flags from the saved index "levButs", and corect_2 to corect_8 unlock levels
 * and save them. Index k unlocks levels 1 to k+1, so corect_N saves N-1. Update copies the static
 * flags into n_1 to n_8 every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class logo : MonoBehaviour {

/// <summary>
/// Level 1 starts unlocked. Static fields keep their values across scene loads, so unlocks made
/// earlier in the session survive.
/// </summary>
public static int nivelulDesfacut_1 = 1;
public static int nivelulDesfacut_2 = 0;
public static int nivelulDesfacut_3 = 0;
public static int nivelulDesfacut_4 = 0;
public static int nivelulDesfacut_5 = 0;
public static int nivelulDesfacut_6 = 0;
public static int nivelulDesfacut_7 = 0;
public static int nivelulDesfacut_8 = 0;

public static int levButt;
public int takeLevButt;


public int interms;

public int n_1;
public int n_2;
public int n_3;
public int n_4;
public int n_5;
public int n_6;
public int n_7;
public int n_8;

public string nivPlayer;
public int SavedColor ;

public int setus;




public logo ()
	{

	}





private void Start()
	{
	SavedColor = PlayerPrefs.GetInt ("levButs");

	// Start only sets flags to 1 and never clears them. For example, a saved index of 2 unlocks
	// levels 1 to 3. An index above 7 sets nothing beyond the defaults.
	if (SavedColor == 0)
		{
			nivelulDesfacut_1 = 1;
		}
	if (SavedColor == 1)
		{
			nivelulDesfacut_1 = 1;
			nivelulDesfacut_2 = 1;

		}

	if (SavedColor == 2)
		{
			nivelulDesfacut_1 = 1;
			nivelulDesfacut_2 = 1;
			nivelulDesfacut_3 = 1;

		}

		if (SavedColor == 3)
		{
			nivelulDesfacut_1 = 1;
			nivelulDesfacut_2 = 1;
			nivelulDesfacut_3 = 1;
			nivelulDesfacut_4 = 1;

		}

		if (SavedColor == 4)
		{
			nivelulDesfacut_1 = 1;
			nivelulDesfacut_2 = 1;
			nivelulDesfacut_3 = 1;
			nivelulDesfacut_4 = 1;
			nivelulDesfacut_5 = 1;

		}

		if (SavedColor == 5)
		{
			nivelulDesfacut_1 = 1;
			nivelulDesfacut_2 = 1;
			nivelulDesfacut_3 = 1;
			nivelulDesfacut_4 = 1;
			nivelulDesfacut_5 = 1;
			nivelulDesfacut_6 = 1;

		}

		if (SavedColor == 6)
		{
			nivelulDesfacut_1 = 1;
			nivelulDesfacut_2 = 1;
			nivelulDesfacut_3 = 1;
			nivelulDesfacut_4 = 1;
			nivelulDesfacut_5 = 1;
			nivelulDesfacut_6 = 1;
			nivelulDesfacut_7 = 1;

		}

		if (SavedColor == 7)
		{
			nivelulDesfacut_1 = 1;
			nivelulDesfacut_2 = 1;
			nivelulDesfacut_3 = 1;
			nivelulDesfacut_4 = 1;
			nivelulDesfacut_5 = 1;
			nivelulDesfacut_6 = 1;
			nivelulDesfacut_7 = 1;
			nivelulDesfacut_8 = 1;

		}





	}






/// <summary>
/// corect_5, for example, unlocks level 5 and saves index 4, so the next Start unlocks levels 1 to
/// 5.
/// </summary>
public void corect_2 ()
	{
	nivelulDesfacut_2 = 1;
	salveaza (1);
	}


public void corect_3()
	{
	nivelulDesfacut_3 = 1;
	salveaza (2);
	}


public void corect_4()
	{
	nivelulDesfacut_4 = 1;
	salveaza (3);

	}


public void corect_5()
	{
	nivelulDesfacut_5 = 1;
	salveaza (4);

	}


public void corect_6()
	{
	nivelulDesfacut_6 = 1;
	salveaza (5);

	}


public void corect_7()
	{
	nivelulDesfacut_7 = 1;
	salveaza (6);

	}


public void corect_8()
	{
	nivelulDesfacut_8 = 1;
	salveaza (7);

	}



public void salveaza (int culoarea)
	{
	// Keeps the maximum, so calling a lower corect_N later does not lower the saved index.
	PlayerPrefs.SetInt("levButs",Mathf.Max(culoarea, PlayerPrefs.GetInt("levButs")));
	}




void Update ()
	{



	// The copies are refreshed each frame, so they trail a change to the statics by at most one
	// frame.
	n_1 = nivelulDesfacut_1;
	n_2 = nivelulDesfacut_2;
	n_3 = nivelulDesfacut_3;
	n_4 = nivelulDesfacut_4;
	n_5 = nivelulDesfacut_5;
	n_6 = nivelulDesfacut_6;
	n_7 = nivelulDesfacut_7;
	n_8 = nivelulDesfacut_8;

	}



}
