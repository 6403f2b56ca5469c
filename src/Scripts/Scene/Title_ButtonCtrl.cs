/*
 * Runs the title screen. Start loads saved key, pad and volume settings into static fields that
 * other scripts read, sets the prompt text, and starts music. Update waits for Enter, pad button
 * 0, or a click on empty space. After that it makes the two characters rise while counting down to
 * a fade-out and a load of the titlesel scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Title_ButtonCtrl : MonoBehaviour
{
    /// <summary>
    /// Volume levels act as multipliers: the default level 2 plays music at 0.25*2 = 0.5 and title
    /// effects at 0.375*2 = 0.75.
    /// </summary>
    public static int bgmvol;
    public static int sevol;

    /// <summary>
    /// Two sets each of key and pad bindings, filled in Start from PlayerPrefs with fallback
    /// values.
    /// </summary>
    public static int[,] keyconf = new int[2, 7];
    public static int[,] padconf = new int[2, 3];

    /// <summary>
    /// Frame counters for the two figures, indexed like myTR and mySR.
    /// </summary>
    private int[] anic = new int[2];
    private Transform[] myTR = new Transform[2];
    private SpriteRenderer[] mySR = new SpriteRenderer[2];

    public Sprite[] Chr;

    /// <summary>
    /// pbn is -1 while waiting for input and 0 afterwards. pbc counts frames down from 86 once
    /// input has arrived.
    /// </summary>
    private int pbn;
    private int pbc;

    private Vector2 tp;
    private Collider2D col;

    private SoundManager soundM;

    void Start()
    {
        // Mobile players are told to tap, others to click or press Enter.
        if ((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer))
        {
            GameObject.Find("T_Press").GetComponent<Text>().text = "画面をタップだ！";
        }
        else
        {
            GameObject.Find("T_Press").GetComponent<Text>().text = "画面をクリックだ！<size=\"11\">\nＥｎｔｅｒでもＯＫ！\n</size> ";
        }

        // The end year of the notice comes from the clock at each launch.
        GameObject.Find("T_Copyright").GetComponent<Text>().text = "(C) BRINOBEX 2020-" + System.DateTime.Now.Year.ToString();

        keyconf[0, 0] = PlayerPrefs.GetInt("KeyConfig_0_0", 96);
        keyconf[0, 1] = PlayerPrefs.GetInt("KeyConfig_0_1", 30);
        keyconf[0, 2] = PlayerPrefs.GetInt("KeyConfig_0_2", 62);
        keyconf[0, 3] = PlayerPrefs.GetInt("KeyConfig_0_3", 82);
        keyconf[0, 4] = PlayerPrefs.GetInt("KeyConfig_0_4", 99);
        keyconf[0, 5] = PlayerPrefs.GetInt("KeyConfig_0_5", 101);
        keyconf[0, 6] = PlayerPrefs.GetInt("KeyConfig_0_6", 80);

        keyconf[1, 0] = PlayerPrefs.GetInt("KeyConfig_1_0", 51);
        keyconf[1, 1] = PlayerPrefs.GetInt("KeyConfig_1_1", 45);
        keyconf[1, 2] = PlayerPrefs.GetInt("KeyConfig_1_2", 47);
        keyconf[1, 3] = PlayerPrefs.GetInt("KeyConfig_1_3", 49);
        keyconf[1, 4] = PlayerPrefs.GetInt("KeyConfig_1_4", 46);
        keyconf[1, 5] = PlayerPrefs.GetInt("KeyConfig_1_5", 44);
        keyconf[1, 6] = PlayerPrefs.GetInt("KeyConfig_1_6", 52);

        padconf[0, 0] = PlayerPrefs.GetInt("KeyConfig_2_0", 3);
        padconf[0, 1] = PlayerPrefs.GetInt("KeyConfig_2_1", 2);
        padconf[0, 2] = PlayerPrefs.GetInt("KeyConfig_2_2", 8);

        padconf[1, 0] = PlayerPrefs.GetInt("KeyConfig_3_0", 23);
        padconf[1, 1] = PlayerPrefs.GetInt("KeyConfig_3_1", 22);
        padconf[1, 2] = PlayerPrefs.GetInt("KeyConfig_3_2", 28);

        bgmvol = PlayerPrefs.GetInt("BGMVolume", 2);
        sevol = PlayerPrefs.GetInt("SEVolume", 2);

        myTR[0] = GameObject.Find("Tadoru").transform;
        myTR[1] = GameObject.Find("Rei").transform;
        mySR[0] = GameObject.Find("Tadoru").GetComponent<SpriteRenderer>();
        mySR[1] = GameObject.Find("Rei").GetComponent<SpriteRenderer>();

        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        // Music starts only when bgmCheck returns false.
        if (!soundM.bgmCheck())
        {
            soundM.bgmPlay(0, 0.25f * bgmvol);
        }

        for (int i = 0; i < 2; i++)
        {
            // Starting at -1 means the first increment shows frame 0.
            anic[i] = -1;
        }
        pbn = -1;
        pbc = 86;
        FadeChange.isFadeIn = true;
    }

    void Update()
    {
        if (pbn == 0)
        {
            for (int i = 0; i < 2; i++)
            {
                anic[i]++;
                if (anic[i] >= 40)
                {
                    anic[i] -= 40;
                }
                // Each figure has two sprites, Chr[i*2] and Chr[i*2+1], switched every 20 frames
                // of the 40-frame cycle. Meanwhile it climbs 0.12 units per frame.
                mySR[i].sprite = Chr[i * 2 + (anic[i] / 20)];
                myTR[i].position = new Vector3(myTR[i].position.x, myTR[i].position.y + 0.12f, 0f);
            }
        }

        if (pbn == -1)
        {
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Joystick1Button0))
            {
                soundM.sePlay(2, 0.375f * sevol);
                soundM.sePlay(16, 0.375f * sevol);
                pbn = 0;
            }
            else if (Input.GetMouseButtonDown(0))
            {
                tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // A click starts the game only when it hits no collider, so a click on an object
                // such as the privacy link is left to that object.
                col = Physics2D.OverlapPoint(tp);
                if (!col)
                {
                    soundM.sePlay(2, 0.375f * sevol);
                    soundM.sePlay(16, 0.375f * sevol);
                    pbn = 0;
                }
            }
        }
        else
        {
            // Counting from 86, the fade-out begins 41 frames later at 45, and the scene loads 45
            // frames after that, when pbc reaches 0.
            pbc--;
            if (pbc == 45)
            {
                FadeChange.isFadeOut = true;
            }
            else if (pbc <= 0)
            {
                // SoundManager is kept across the load so the next scene's scripts can still find
                // it by name.
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                SceneManager.LoadScene("titlesel");
            }
        }
    }
}
