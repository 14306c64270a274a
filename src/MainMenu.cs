using UnityEngine;

public class MainMenu : MonoBehaviour 
{
    public Texture bgTexture;
    public float myAlpha;// e nivel alfa
    public int sens; //-1 sacadeclarat,  1 sacrescut 
    public int startFade; // fade in / fade out


    void Start ()
    {    
         sens = -1;
        myAlpha = startFade;// fade in / fade out
    }

    void Awake()
    {
        // The fade speed is counted per frame, so this cap sets how long it lasts.
        Application.targetFrameRate = 60;
    }

    void OnGUI()  //  fade in / fade out
    {
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, myAlpha);

        GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), bgTexture);

    }

    public void stopSound()
    {
    }


    // Update is called once per frame
    void Update()
    {
        if (sens == -1)
        {
            // The fade moves 0.02 per frame, so at the 60 fps target a full fade takes 50 frames,
            // about 0.83 s.
            myAlpha -= 0.02f;
            if (myAlpha <= 0)
            {
                myAlpha = 0;
            }
        }

        if (sens == 1)
        {
            myAlpha +=  0.02f;
            if (myAlpha >= 1)
            {
                myAlpha = 1;
            }
        }
    }
}
