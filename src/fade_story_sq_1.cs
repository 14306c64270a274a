/*
 * Fades a story panel by frame count. The image starts transparent, fades in over 1 second when
 * rest reaches delay, and fades out when rest reaches apari. When last is 1, it also sets the menu
 * camera's sens to 1 at apari and, 100 frames later, loads logins if req.alreadyview is 0 or
 * main_menu if it is 1.
 */
using UnityEngine;
using UnityEngine.UI;


    public class fade_story_sq_1 : MonoBehaviour {
	
	
	 public string nivelul;
	 float scX;
	 float scY;
		
	float marSx;
	float marSxmax;
	float marSxmin;
	float marSy;
	float marSymax;
	float marSymin;
		
	float pX;
    float pY;
	
	float psX;
    float psXmax;
    float psXmin;
    float psY;
    float psYmax;
    float psYmin;
    
	Color coll;
	public int rest;
 	public float fade;
	public int delay;
	public int last;
	public MainMenu scr;
	public int apari;
    // Use this for initialization
    void Start()
    {
	scr = GameObject.Find ("Camera").GetComponent<MainMenu> ();
	GetComponent<Image>().CrossFadeAlpha(0,0, false);
	fade = 0;
    }

    // Update is called once per frame
    void Update()
    {
	rest = rest + 1;
	if (rest == delay) {
	GetComponent<Image>().CrossFadeAlpha(1,1, false);
  }
    
	  if(last==1)
	{
	if (rest == apari) {
	scr.sens = 1;
	}

	

	if (rest == (apari +100)) {
	if(req.alreadyview==0)
	{
	
	Application.LoadLevel("logins");
	}
	
	if(req.alreadyview==1)
	{
	
	Application.LoadLevel("main_menu");
	}
	}
	}

	if (rest == apari) {
	GetComponent<Image>().CrossFadeAlpha(0,1, false);
	}
    }
}
