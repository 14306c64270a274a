using UnityEngine;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;
using UnityEngine.UI;
using System.Xml.Serialization;

/// <summary>
/// Sends the player's level, points and best score to the server under pathLog.
/// </summary>
public class refresh : MonoBehaviour {
	
	public string postDataURL; 
	
	//login datas
	public string player_identity;
	public string player_name;
	public string player_pass;
	
	//data 1 for player
	public string player_data_1;
	public Text textData_1;
	
	//data 2 for player
	public string player_data_2;
	public Text textData_2;
	
	//data 3 for player
	public string player_data_3;
	public Text textData_3;

	// Use this for initialization
	void Start ()
	{
		// Values are copied from req once at scene start; later changes are not sent.
		postDataURL = req.pathLog + "/data/refresh.php?";

		player_identity = req.identittyLog;
		player_name = req.nameLog;
		player_pass = req.passLog;
		
		player_data_1 = req.levelLog.ToString();
		player_data_2 = req.pointsLog.ToString();
		player_data_3 = req.bestLog.ToString();
	}

	IEnumerator PostData(string identity, string name, string pass, string data_1, string data_2, string data_3)
	{
		// Each value is URL-escaped, so spaces or & in a name do not break the query.
		string post_url = postDataURL + "&identity=" + WWW.EscapeURL(identity) + "&name=" + WWW.EscapeURL(name) + "&data_1="+ WWW.EscapeURL(data_1) + "&data_2="+ WWW.EscapeURL(data_2) + "&data_3="+ WWW.EscapeURL(data_3);
		// The password goes in the POST body, out of the address that servers and proxies log.
		WWWForm form = new WWWForm();
		form.AddField("pass", pass);
		WWW data_post = new WWW(post_url, form);
		// Waits for the request to finish; the response is never read.
		yield return data_post;
	}

	public void getData()
	{
		// The "guestnone" identity is never sent.
		if (req.identittyLog != "guestnone") 
		{
			StartCoroutine(PostData (player_identity, player_name, player_pass, player_data_1, player_data_2, player_data_3));
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
