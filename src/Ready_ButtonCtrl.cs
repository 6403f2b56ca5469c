/*
 * Shows the stage intro card for about six seconds, then fades out and loads the game scene; any
 * key press cuts the wait short. Start picks the stage number sprite, shows the extra marker only
 * for EX stages, tints the card and stops the music.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Ready_ButtonCtrl : MonoBehaviour
{
    int pbn;
    int pbc;
    Vector2 tp;
    Collider2D col;
    public Sprite[] Chr;

    SoundManager soundM;

    KeyCodeSetter configKCS = new KeyCodeSetter();

    void Start()
    {
        GameObject.Find("Num").GetComponent<SpriteRenderer>().sprite = Chr[Game_FinishJudge.stage%8];
        GameObject.Find("Extra").GetComponent<SpriteRenderer>().enabled = (Game_FinishJudge.stage >= 8);
        if (Game_FinishJudge.stage < 8)
        {
            GetComponent<SpriteRenderer>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
        }
        else
        {
            GetComponent<SpriteRenderer>().color = new Color(0.7529412f, 0.5019608f, 0.2509804f, 1f);
        }

        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        soundM.bgmStop();

        pbn = -1;
        // Starting at 361, the count passes 45 on its 316th decrement and reaches 0 on its 361st,
        // which leaves the fade 45 frames.
        pbc = 361;
        FadeChange.isFadeIn = true;
    }

    void Update()
    {
        pbc--;
        if (pbc > 45)
        {
            if (Input.anyKeyDown)
            {
                // Setting 46 makes the next frame's decrement land on 45, so skipping still plays
                // the full fade-out.
                pbc = 46;
            }
        }
        else if (pbc == 45)
        {
            FadeChange.isFadeOut = true;
        }
        else if (pbc <= 0)
        {
            DontDestroyOnLoad(GameObject.Find("SoundManager"));
            SceneManager.LoadScene("game");
        }
        
    }
}
