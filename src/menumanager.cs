/// <summary>
/// Drives a menu screen by sliding this object's transform between panel positions with HOTween
/// tweens, and handles button signals for play, quit, the external store pages and audio mute. Mute
/// state lives in three places: an instance field, a static flag and the PlayerPrefs key "vol",
/// where 1 means muted and 1 is also the default when unset. The static inhiscore flag makes Awake
/// open at the high-score panel. In that case, if a Game Jolt user name is present, Awake posts the
/// score from the static manager fields and shows the leaderboard. Navigation signals are gated by
/// intrans, which udah clears one second later, matching the tween length.
/// </summary>
public class menumanager : UnityEngine.MonoBehaviour
{
    public bool intrans;
    public bool mute;
    public UnityEngine.GameObject insertname;
    public UnityEngine.GameObject backbutton;
    public UnityEngine.GameObject plastore;
    public UnityEngine.GameObject ichio;

    public static bool ismute;
    public static bool inhiscore;
    void Awake()
    {
        ismute = (UnityEngine.PlayerPrefs.GetInt("vol", 1) == 1) ? true : false;
        mute = ismute;
        GetComponent<UnityEngine.AudioSource>().mute = mute;
        if (inhiscore)
        {
            transform.position = new UnityEngine.Vector3(-320, 0, 0);
            // Clearing the flag here makes the next load of this scene open at the menu position.
            inhiscore = false;
            backbutton.SetActive(false);
            GameJoltAPIManager gjapi = UnityEngine.Object.FindObjectOfType<GameJoltAPIManager>(); // dari game jolt

            // With no user name, the name-entry object stays visible and the back button stays
            // hidden.
            if (gjapi.userName == string.Empty)
            {
                backbutton.SetActive(false);
            }
            else
            {
                insertname.SetActive(false);
                backbutton.SetActive(true);
                posthiscore();
            }
        }
        else
        {
            insertname.SetActive(false);
            backbutton.SetActive(true);
        }
        // Deactivating and reactivating in the same frame runs the OnDisable and OnEnable handlers
        // of both objects.
        plastore.SetActive(false);
        ichio.SetActive(false);
        plastore.SetActive(true);
        ichio.SetActive(true);
    }
    void Start()
    {
    }
    [Signal]
    void goplay()
    {
        LoadingScreen.show();
        UnityEngine.Application.LoadLevel("zzz");
    }
    [Signal]
    void exit()
    {
        UnityEngine.Application.Quit();
    }
    [Signal]
    void gotplaystore()
    {
        UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }
    [Signal]
    void gotoichio()
    {
        UnityEngine.Application.OpenURL("http://games.example/game");
    }
    [Signal]
    void gohiscore()
    {
        if (!intrans)
        {
            
            // While intrans is set, further navigation taps are ignored until udah resets it after
            // the 1 second slide.
            intrans = true;
            Holoville.HOTween.HOTween.To(transform, 1f, "position", new UnityEngine.Vector3(-320, 0, 0));
            StartCoroutine(udah());
        }
    }
    [Signal]
    void gocredit()
    {
        if (!intrans)
        {
            
            intrans = true;
            Holoville.HOTween.HOTween.To(transform, 1f, "position", new UnityEngine.Vector3(320, 0, 0));
            StartCoroutine(udah());
        }
    }
    [Signal]
    void gooptions()
    {
        if (!intrans)
        {
            intrans = true;
            Holoville.HOTween.HOTween.To(transform, 1f, "position", new UnityEngine.Vector3(0, -480, 0));
            StartCoroutine(udah());
        }
    }
    [Signal]
    void mutetoogle()
    {
        if (!mute)
        {
            mute = true;
        }
        else
        {
            mute = false;
        }
        GetComponent<UnityEngine.AudioSource>().mute = mute;
        ismute = mute;
        // Writes 1 when muted, the same encoding Awake reads back.
        UnityEngine.PlayerPrefs.SetInt("vol", (ismute) ? 1 : 0);
    }
    [Signal]
    void gomenu()
    {
        if (!intrans)
        {
            intrans = true;
            Holoville.HOTween.HOTween.To(transform, 1f, "position", new UnityEngine.Vector3(0, 0, 0));
            StartCoroutine(udah());
        }
    }
    System.Collections.IEnumerator udah()
    {
        yield return new UnityEngine.WaitForSeconds(1f);
        intrans = false;
    }
    void posthiscore()
    {
        GameJoltAPIManager gjapi = UnityEngine.Object.FindObjectOfType<GameJoltAPIManager>();
        float time = manager.waktu;
        // The score is sent both as display text and as the uint sort value, and the extra data is
        // "level,mm:ss".
        GJAPI.Scores.Add(manager.score.ToString(), (uint)manager.score, (uint)gjapi.hiscoretable, manager.level + "," + tmconv(time));
        // Resetting the shared score means any later post sends 0 rather than repeating this
        // score.
        manager.score = 0;
        UnityEngine.Object.FindObjectOfType<GameJoltAPIManager>().OnShowLeaderboard();
    }
    string tmconv(float f)
    {
        // For 125.7 s, minutes is 2 and seconds is floor(5.7) = 5, giving "02:05". Minutes above
        // 99 print with more digits.
        float minutes = UnityEngine.Mathf.Floor(f / 60);
        float seconds = UnityEngine.Mathf.Floor(f - minutes * 60);

        return minutes.ToString("00") + ":" + seconds.ToString("00");
    }
    void Update()
    {

    }
}
