/*
 * Static fields shared across scenes: login details plus the saved level, points and best score,
 * which react and refresh read and write directly.
 */
using UnityEngine;

public class req : MonoBehaviour
{
	public static string pathLog;
	
	public static string identittyLog; 
	public static string nameLog;
	public static string passLog;
	
	public static int levelLog;
	public static int pointsLog;
	public static int bestLog;

	public static int retain;
	public static int alreadyview;

	public static int nivele;
	public static int puncte;
	public static int best;

	public static int fromGuest;

	void Start()
	{
	}
}
