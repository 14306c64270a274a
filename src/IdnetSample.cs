using UnityEngine;

public class IdnetSample : MonoBehaviour
{
    /// <summary>
    /// Filled from the "Position" key in PosX, PosY, PosZ order.
    /// </summary>
    public static int get_levelLog;
    public static int get_pointsLog;
    public static int get_bestLog;


    /// <summary>
    /// Mirrors of the get_ values; SaveUserDataFromTheStart posts these.
    /// </summary>
    public static int save_levelLog;
    public static int save_pointsLog;
    public static int save_bestLog;

    /// <summary>
    /// Not assigned in this class; SaveUserDataFromTheSubmit posts them as they stand.
    /// </summary>
    public static int submit_levelLog;
    public static int submit_pointsLog;
    public static int submit_bestLog;

    public static int fromGuest;

    private bool _allowErroneousApiCalls;

    private const int BORDER = 10; //Border for where the buttons are to be drawn on screen
    private const int BORDER_X2 = 20;
    private const int BOX_WIDTH = 600; //Box Width for where the buttons are to be drawn on screen
    private const int BOX_WIDTH_SMALL = 400; //Box Width for where the buttons are to be drawn on screen
    private const int BOX_HEIGHT_SMALL = 90; //Box Height for where the buttons are to be drawn on screen
    private const float BUTTON_HEIGHT = 30f; //Height of each button

    private bool _minimized;

    private PlayerLevel _testLevel = null;


    private void Awake()
    {
        // Initialize comes before AutoLogin, so keep this order.
        Idnet.I.Initialize("YOUR_IDNET_APP_ID",false);
        // Null callback: the outcome of the automatic login is not handled here.
        Idnet.I.AutoLogin(null, null);
    }

    static void AutoLoginExampleCode()
    {
        Idnet.I.AutoLogin((user, autoLoginException) =>
        {
            if (autoLoginException != null)
            {
               
                Debug.LogError("Autologin failed,probably user not logged-in to https://www.id.net");
            }
            else
            {
                // Even without an exception, LoggedIn is checked before User.Current is read.
                if (Idnet.User.LoggedIn())
                {
                    Debug.Log("Auto login success. Nickname " + Idnet.User.Current.Nickname);
                }
            }

        });
    }

    static void LoginRegisterExampleCode()
    {
        Idnet.I.LoginRegister((loginRegisterException) =>
        {
            // The exception is ignored; success is judged only by the login state after the
            // prompt.
            if (Idnet.User.LoggedIn())
            {
                /*
                 * This scope is executed after the user reponds the prompt. Three possible cases can happen here:
                 * 
                 * 1) User already logged-in to https://www.id.net. The username and password are the same we are registering 
                 * or use the id.net credentials
                 * 
                 * 2) User logged-in to https://www.id.net but we are registering with a different username and password
                 * 
                 * 3) User not logged-in to https://www.id.net
                 * 
                 */
                Debug.Log("User logged in: Nickname " + Idnet.User.Current.Nickname);
            }
        });
    }

    static void ShowNickname()
    {
        if (Idnet.User.LoggedIn())
        {
            Debug.Log("Welcome: " + Idnet.User.Current.Nickname);
        }
        else
        {
            Debug.Log("Not logged-in to idnet");
        }
    }

    static void ProfileExampleCode()
    {
        // Calls that need a signed-in user return silently when there is none.
        if (!Idnet.User.LoggedIn())
            return;

        Idnet.I.Profile(null);
    }

    static void LogoutExampleCode()
    {
        if (!Idnet.User.LoggedIn())
            return;

        Idnet.I.Logout(null);
    }

    static void PostScoreExampleCode()
    {
        if (!Idnet.User.LoggedIn())
            return;

        // Use random score so can see score being saved
        int score = 1001 + Random.Range(0, 1000); // Current 'high score'

        // score lies in 1001..2000, because the int overload of Random.Range excludes its upper
        // bound.
        Idnet.I.PostHighscore(score, null);
    }

    static void LeaderboardExampleCode()
    {

        Idnet.I.Leaderboard(null,null,null,null);
    }

    static void SaveUserDataExampleCode() 
    {
        if (!Idnet.User.LoggedIn())
            return;

        // These key names must match the ones read back in GetUserDataExampleCode, or the Get
        // finds no value.
        Idnet.I.Post<string>("MessageOfTheDay", "Hello World", null);

        Idnet.I.Post<Vector3>("VectorPos", new Vector3(1.2f, 1.2f, 1.2f), null);

        Idnet.I.Post<UserProgressExampleData>("UserProgress", new UserProgressExampleData(5, 545, 3, 20.5f, "Big Character", true), null);
    }


    static void GetUserDataExampleCode()
    {
        if (!Idnet.User.LoggedIn())
            return;

        Idnet.I.Get<string>("MessageOfTheDay", (keyValuePair, getException) =>
        {
            if (getException != null)
            {
                // On failure only the key is logged; the value is not used.
                Debug.LogError("Get failed for '" + keyValuePair.Key + "'");
            }
            else
            {
                var key = keyValuePair.Key;
                if (string.IsNullOrEmpty(key))
                {
                    //Firstime user . Key is not registered yet
                    return;
                }
                var message_of_theday = keyValuePair.Value;

                Debug.Log("Retrieved '" + key + "' with value '" + message_of_theday);
            }
        });

        Idnet.I.Get<Vector3>("VectorPos", (keyValuePair, getException) =>
        {
            if (getException != null)
            {
                Debug.LogError("Get failed for '" + keyValuePair.Key + "'");
                //Something went wrong ,value is unchanged
            }
            else
            {
                var key = keyValuePair.Key;
                if (string.IsNullOrEmpty(key))
                {
                    //Firstime user . Key is not registered yet
                    return;
                }
                var vectorValue = keyValuePair.Value;

                Debug.Log("Retrieved '" + key + "' with value '" + vectorValue + "'.");
            }
        });
        Idnet.I.Get<UserProgressExampleData>("UserProgress", (keyValuePair, getException) =>
        {
            if (getException != null)
            {
                Debug.LogError("Get failed for '" + keyValuePair.Key + "'");
            }
            else
            {
                var key = keyValuePair.Key;
                if (string.IsNullOrEmpty(key))
                {
                    return;
                }

                var playerProgress = keyValuePair.Value;

                Debug.Log("Retrieved '" + key + "' with value '" + playerProgress);
            }
        });
    }


    /// <summary>
    /// Reads level, points and best score from the "Position" key into the get_ fields. It then
    /// copies them into the save_ fields, so SaveUserDataFromTheStart writes back what was loaded.
    /// A failed request or a missing value leaves both as they are.
    /// </summary>
    public static void GetUserDataFromTheStart()
    {
    Idnet.I.Get<PositionClass>("Position", (keyValuePair, getException) =>
    {
                if (getException != null || keyValuePair.Value == null)
                {
                    return;
                }
                   get_levelLog = keyValuePair.Value.PosX;
                if (get_levelLog == 0  )
                {       //WHEN THE FIELD JUST CREATED FIRST VALUE RETURN ZÝERO THET'S NEW USER SO ASSEGN ONE TO THE LEVEL
                    
                    get_levelLog = 1;

                }
                get_pointsLog = keyValuePair.Value.PosY;
                get_bestLog = keyValuePair.Value.PosZ;

                // Copied after the level check, so a new user whose stored level is 0 is saved
                // with level 1.
                save_levelLog = get_levelLog;
                save_pointsLog= get_pointsLog;
                save_bestLog= get_bestLog;

    });
}


    static void DeleteUserDataExampleCode()
    {
        if (!Idnet.User.LoggedIn())
            return;
        Idnet.I.DeleteKey("MessageOfTheDay", null);
    }

    static void Y8LogoClick() {
        Idnet.I.GameName = "tiny_warrior";
        Idnet.I.Y8LogoClicked();
    }

    static void IdnetLogoClick()
    {
        Idnet.I.IdnetLogoClick();
    }




    void ListAchievementsExampleCode()
    {
        Idnet.I.ListAchievements(null);
    }

    void UnlockAchievementExampleCode() {
        if (!Idnet.User.LoggedIn())
            return;

        Idnet.AchievementUnlocker achievement_badge = new Idnet.AchievementUnlocker("Unity Test Achievement 1", "YOUR_ACHIEVEMENT_KEY");

        Idnet.I.UnlockAchievement(achievement_badge, null);
    }

    void OnlineSaveExampleCode() {
        //Set onlinesave mode
        Idnet.I.CurrentMode = Idnet.GameMode.OnlineSave;

        //If user is logged-in get user data from server
        if (!Idnet.User.LoggedIn())
        {
            // Data is fetched only if the prompt ends with a signed-in user. If the prompt is
            // dismissed, the mode stays OnlineSave but nothing is loaded.
            Idnet.I.LoginRegister((loginRegisterException) =>
            {
                if (Idnet.User.LoggedIn())
                {
                    /*
                     * This scope is executed after the user reponds the prompt. Three possible cases can happen here:
                     * 
                     * 1) User already logged-in to https://www.id.net. The username and password are the same we are registering 
                     * or use the id.net credentials
                     * 
                     * 2) User logged-in to https://www.id.net but we are registering with a different username and password
                     * 
                     * 3) User not logged-in to https://www.id.net
                     * 
                     */
                    Debug.Log("User logged in: Nickname " + Idnet.User.Current.Nickname);
                    OnlineSaveGetDataExample();
                }
            });
        }
        else
        {
            //User logged in already
            //Get data from server
            OnlineSaveGetDataExample();
        }
    }

    void LocalSaveExampleCode() {
        // Only switches the mode; nothing is loaded or saved here.
        Idnet.I.CurrentMode = Idnet.GameMode.LocalSave;
	}

    void OnlineSaveGetDataExample() {
        //Get user data
        Idnet.I.Get<UserProgressExampleData>("UserProgress", (keyValuePair, getException) => {
            if (getException != null)
            {
                Debug.LogError("Get failed for '" + keyValuePair.Key + "'");
            }
            else
            {
                var key = keyValuePair.Key;
                if (string.IsNullOrEmpty(key))
                {
                    return;
                }

                var playerProgress = keyValuePair.Value;

                Debug.Log("Retrieved '" + key + "' with value '" + playerProgress);

                //Update the player prefs and display data. It is really important to update all the data that is being
                //given out by the game,from all scenes and parts of the game.
                PlayerPrefs.SetInt("Current_Level", playerProgress.NumOfLevelsUnlocked);
                PlayerPrefs.SetInt("TotalCoins", playerProgress.TotalCoins);
                PlayerPrefs.SetInt("Life", playerProgress.Lives);
                PlayerPrefs.SetFloat("MaxDistanceTravelled", playerProgress.MaxDistanceTravelled);
                PlayerPrefs.SetString("UnlockedCharacterName", playerProgress.UnlockedCharacterName);
                // PlayerPrefs has no bool setter, so the flag is stored as the string "True" or
                // "False".
                PlayerPrefs.SetString("IsTutorialCompleted", playerProgress.IsTutorialCompleted.ToString());


            }
        });
    }


    //This data structure is just an example.You can use your own player data class with Get/Post requests
    internal class UserProgressExampleData 
    {
        public int NumOfLevelsUnlocked;
        public int TotalCoins;
        public int Lives;
        public float MaxDistanceTravelled;
        public string UnlockedCharacterName;
        public bool IsTutorialCompleted;

        public UserProgressExampleData(int numlevels, int totalcoins, int lives, float maxdistance, string charactername, bool istutorialcompleted)
        {
            this.NumOfLevelsUnlocked = numlevels;
            this.TotalCoins = totalcoins;
            this.Lives = lives;
            this.MaxDistanceTravelled = maxdistance;
            this.UnlockedCharacterName = charactername;
            this.IsTutorialCompleted = istutorialcompleted;
        }
    }

        /// <summary>
        /// The names do not match the data: PosX holds the level, PosY the points and PosZ the best
        /// score.
        /// </summary>
        internal class PositionClass
        {
            public int PosX;
            public int PosY;
            public int PosZ;

            public PositionClass(int posX, int posY, int posZ)
            {
                PosX = posX;
                PosY = posY;
                PosZ = posZ;
            }
        }

   public static void SaveUserDataFromTheStart(){

        Idnet.I.Post<PositionClass>("Position", new PositionClass(save_levelLog, save_pointsLog, save_bestLog), null);

       // The best score is also posted as the high score.
       Idnet.I.PostHighscore(save_bestLog, null);
    }

    public static void SaveUserDataFromTheSubmit()
    {

        // The submit_ values go to the same "Position" key, so they overwrite whatever
        // SaveUserDataFromTheStart wrote.
        Idnet.I.Post<PositionClass>("Position", new PositionClass(submit_levelLog, submit_pointsLog, submit_bestLog), null);

        Idnet.I.PostHighscore(submit_bestLog, null);
    }
}
