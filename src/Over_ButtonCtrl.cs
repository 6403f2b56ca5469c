/*
 * Shows the game-over screen for the current stage. Start draws that stage's background, tints an
 * overlay gray for stages 0-7 or orange for EX stages, and rebuilds a 10 by 17 tile backdrop from
 * the stage's CSV file. Input then works as on the stage select screen: a tagged button plays a
 * sound and starts a 46-frame countdown, which fades out at 45 and then loads the ready scene to
 * retry or the title scene. Music that is already playing is left alone.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Over_ButtonCtrl : MonoBehaviour
{
    int pbn;
    int pbc;
    Vector2 tp;
    Collider2D col;
    public Sprite[] backChr;

    BGParent mainBGP;
    SoundManager soundM;

    CSVReader csvCB = new CSVReader();

    public LayerMask ckLM;

    void Start()
    {
        GetComponent<SpriteRenderer>().sprite = backChr[Game_FinishJudge.stage % 8];
        if (Game_FinishJudge.stage < 8)
        {
            GameObject.Find("Fade_Gray").GetComponent<SpriteRenderer>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 0.6666667f);
        }
        else
        {
            GameObject.Find("Fade_Gray").GetComponent<SpriteRenderer>().color = new Color(1f, 0.5019608f, 0f, 0.6666667f);
        }

        mainBGP = GameObject.Find("BGParent").GetComponent<BGParent>();

        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        if (!soundM.bgmCheck())
        {
            soundM.bgmPlay(0, 0.25f * Title_ButtonCtrl.bgmvol);
        }

        pbn = -1;
        pbc = 46; //暗転加味
        // Normal and EX stages read the same file, f0 to f7, because the index is taken modulo 8.
        csvCB.CSVRead("Stages/f" + (Game_FinishJudge.stage % 8).ToString());
        mainBGP.ChangeScr(10, 17, Game_FinishJudge.stage % 8);
        for (int j = 0; j < 17; j++)
        {
            for (int i = 0; i < 10; i++)
            {
                // Row 0 of the CSV is skipped and rows are flipped, so tile row j reads CSV row 17
                // - j: j = 0 takes row 17 and j = 16 takes row 1. Within a row, each tile's number
                // sits in every third column, starting at column 1.
                mainBGP.SetChip(i, j, int.Parse(csvCB.csvDatas[16 - j + 1][i * 3 + 1]), 1f, 1f, 1f);
            }
        }
        mainBGP.PrioBG(20);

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
                col = Physics2D.OverlapPoint(tp, ckLM);

                if (col != null)
                {
                    if (col.gameObject.tag == "Button_0")
                    {
                        soundM.sePlay(2, 0.375f * Title_ButtonCtrl.sevol);
                        pbn = 0;
                    }
                    else if (col.gameObject.tag == "Button_1")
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
                // Keeps the SoundManager alive across the scene load, so the next scene can find
                // it and its music continues.
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                switch (pbn)
                {
                    case 0:
                        SceneManager.LoadScene("ready");
                        break;
                    case 1:
                        SceneManager.LoadScene("title");
                        break;
                }
            }
        }
    }
}
