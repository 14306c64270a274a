/*
 * Holds shared game values as public fields: scene counters, mark, camDist and, for enemy types 01
 * to 06, vieti, ranit_cu and raneste_cu. Start and Update are empty, so other components read
 * these values from the object named "morti".
 */
using UnityEngine;

public class counting : MonoBehaviour {

	public int mr;
	public int schimb_scena;
	public int mark;
	public float camDist;

	public int enn_01_vieti;
	public int enn_01_ranit_cu;
	public int enn_01_raneste_cu;
	/// <summary>
	/// Only enemy type 01 has these max_ counterparts.
	/// </summary>
	public int enn_01_max_vieti;
	public int enn_01_max_ranit_cu;
	public int enn_01_max_raneste_cu;

	public int enn_02_vieti;
	public int enn_02_ranit_cu;
	public int enn_02_raneste_cu;

	public int enn_03_vieti;
	public int enn_03_ranit_cu;
	public int enn_03_raneste_cu;

	public int enn_04_vieti;
	public int enn_04_ranit_cu;
	public int enn_04_raneste_cu;
	
	public int enn_05_vieti;
	public int enn_05_ranit_cu;
	public int enn_05_raneste_cu;
	
	public int enn_06_vieti;
	public int enn_06_ranit_cu;
	public int enn_06_raneste_cu;
	
	// Use this for initialization
	void Start () {
	
	}

	

	// Update is called once per frame
	void Update () {
	
	}
}
