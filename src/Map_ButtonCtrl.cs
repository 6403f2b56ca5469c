/*
 * Runs the stage select screen. A click or select-circle confirm on a tagged collider either steps
 * the shared stage index through its 16 values and redraws the background and title, or starts a
 * fade and, 46 frames later, loads the ready or title scene. Start resumes menu music only when
 * none is playing, so music carried over from the previous scene keeps going. The stage index
 * lives in Game_FinishJudge.stage, so the choice made here is what the game-over and ready screens
 * read.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Map_ButtonCtrl : MonoBehaviour
{
    /// <summary>
    /// -1 while waiting for input; 0 or 1 records the chosen exit and stops further clicks from
    /// being handled.
    /// </summary>
    int pbn;
    int pbc;
    Vector2 tp;
    Collider2D col;
    public Sprite[] backChr;
    public LayerMask ckLM;
    SoundManager soundM;

    void Start()
    {
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        if (!soundM.bgmCheck())
        {
            soundM.bgmPlay(0, 0.25f * Title_ButtonCtrl.bgmvol);
        }
        pbn = -1;
        // Countdown for the exit: the first decrement makes it 45, which starts the fade-out, and
        // it reaches 0 and loads the scene 45 frames later.
        pbc = 46;
        ChangeBG(Game_FinishJudge.stage);
        FadeChange.isFadeIn = true;
    }
    void Update()
    {
        if (pbn == -1) //処理開始前
        {
            if (Input.GetMouseButtonDown(0) || SelectCircleCtrl.GetSelectCircleDown(0))
            {
         
                if (Input.GetMouseButtonDown(0))
                {
                    tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                }
                else
                {
                    tp = SelectCircleCtrl.SelectCirclePosition();
                }
                // Only colliders on the ckLM layers are hit, so a click on empty space does
                // nothing.
                col = Physics2D.OverlapPoint(tp, ckLM);
                
                if (col != null)
                {
                    
                    if (col.gameObject.tag == "Button_0")
                    {
                        soundM.sePlay(0, 0.375f * Title_ButtonCtrl.sevol);
                        // Adding 15 modulo 16 steps back one with wrap-around, e.g. stage 0
                        // becomes 15, and avoids a negative remainder.
                        Game_FinishJudge.stage = (Game_FinishJudge.stage + 15) % 16;
                        ChangeBG(Game_FinishJudge.stage);
                    }
                    else if (col.gameObject.tag == "Button_1")
                    {
                        soundM.sePlay(0, 0.375f * Title_ButtonCtrl.sevol);
                        Game_FinishJudge.stage = (Game_FinishJudge.stage + 1) % 16;
                        ChangeBG(Game_FinishJudge.stage);
                    }
                    else if (col.gameObject.tag == "Button_2")
                    {
                        soundM.sePlay(2, 0.375f * Title_ButtonCtrl.sevol);
                        pbn = 0;
                    }
                    else if (col.gameObject.tag == "Button_3")
                    {
                        soundM.sePlay(3, 0.375f * Title_ButtonCtrl.sevol);
                        pbn = 1;
                    }
                }
            }
        }
        else
        {
            pbc--;
            if (pbc == 45)
            {
                FadeChange.isFadeOut = true;
            }
            else if (pbc <= 0)
            {
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                switch (pbn)
                {
                    case 0:
                        // Music is stopped only on the way to the ready scene; going to the title
                        // scene keeps it playing.
                        soundM.bgmStop();
                        SceneManager.LoadScene("ready");
                        break;
                    case 1:
                        SceneManager.LoadScene("title");
                        break;
                }
            }
        }
    }
    void ChangeBG(int stage)
    {
        // Stages 0-7 and their EX counterparts 8-15 share a background sprite; only the tint and
        // the label differ.
        GameObject.Find("backg").GetComponent<SpriteRenderer>().sprite = backChr[stage % 8];
        if (stage < 8)
        {
            GameObject.Find("T_Title_0").GetComponent<Text>().text = "ステージ" + (stage+1).ToString();
            GameObject.Find("backg").GetComponent<SpriteRenderer>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
        }
        else
        {
            // EX stages are numbered from 1 again: stage 8 shows 1EX, and stage 15 shows 8EX.
            GameObject.Find("T_Title_0").GetComponent<Text>().text = "ステージ" + (stage-7).ToString() + "EX";
            GameObject.Find("backg").GetComponent<SpriteRenderer>().color = new Color(0.7529412f, 0.5019608f, 0.2509804f, 1f);
        }
    }
}
