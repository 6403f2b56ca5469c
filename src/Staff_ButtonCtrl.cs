/*
 * Runs the credits. Two character sprites animate while the backdrop and this object scroll
 * vertically in loops, and timed captions from b_staff appear one after another, faster while a
 * key is held. When the captions end, a closing message shows, and the next key press fades out,
 * stops the music and loads the map scene. Start builds the scrolling backdrop from the title
 * stage CSV and repeats its rows so that the scroll can wrap.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Staff_ButtonCtrl : MonoBehaviour
{

    string[] b_staff = {"スタッフ",
                        "企画\nＰＬＡＹＤＥＶ",
                        "プログラム\nＰＬＡＹＤＥＶ",
                        "美術\nＰＬＡＹＤＥＶ",
                        "キャラクター\nＰＬＡＹＤＥＶ",
                        "ステージ\nＰＬＡＹＤＥＶ",
                        "デモシナリオ\nＰＬＡＹＤＥＶ",
                        "効果音\n（Ｃ）\u3000効果音ラボ\u3000さん",
                        "音楽\n（Ｃ）\u3000ＴＡＭ\u3000ＭＵＳＩＣ ＦＡＣＴＯＲＹ\u3000さん",
                        "その他感謝\nＴｉｌｅ\u3000Ｐａｌ\u3000さん\nＨｅｌｐｅｒ１２３４\u3000さん",
                        "製作・著作\nＴＥＡＭ－ＰＬＡＹＤＥＶ"};

    int pbn;
    int pbc;
    int srn;
    int srt;

    bool endf;

    /// <summary>
    /// Animation counters for the two characters, cycling through 0..39.
    /// </summary>
    int[] anic = new int[2];
    /// <summary>
    /// Scroll positions in hundredths of a unit, one for the backdrop and one for this object; both
    /// start at -200.
    /// </summary>
    float[] scry = new float[2];
    CSVReader csvCB = new CSVReader();

    public Sprite[] Chr;
    SpriteRenderer[] mySR = new SpriteRenderer[2];

    KeyCodeSetter configKCS = new KeyCodeSetter();

    BGParent mainBGP;

    Text srTX;

    SoundManager soundM;

    void Start()
    {
        mainBGP = GameObject.Find("BGParent").GetComponent<BGParent>();

        mySR[0] = GameObject.Find("Tadoru").GetComponent<SpriteRenderer>();
        mySR[1] = GameObject.Find("Rei").GetComponent<SpriteRenderer>();
        srTX = GameObject.Find("Talk_Lines").GetComponent<Text>();

        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        soundM.bgmPlay(10, 0.25f * Title_ButtonCtrl.bgmvol);

        for (int i = 0; i < 2; i++)
        {
            anic[i] = -1;
        }
        for (int i = 0; i < 2; i++)
        {
            scry[i] = -200f;
        }

        pbn = -1;
        pbc = 46;
        srn = 0;
        srt = 0;

        endf = false;
        csvCB.CSVRead("Stages/title");
        int stageWidth = int.Parse(csvCB.csvDatas[0][1]);
        int stageHeight = int.Parse(csvCB.csvDatas[0][2]);
        // Seventeen extra rows are allocated beyond the stage height so that the top of the
        // backdrop repeats its bottom rows.
        mainBGP.ChangeScr(stageWidth, stageHeight + 17, 0);
        for (int j = 0; j < stageHeight + 17; j++)
        {
            for (int i = 0; i < stageWidth; i++)
            {
                // Rows wrap with j % stageHeight and are flipped, skipping header row 0. With
                // stageHeight 20, j = 0 reads row 20, j = 19 reads row 1, and j = 20 reads row 20
                // again.
                mainBGP.SetChip(i, j, int.Parse(csvCB.csvDatas[(stageHeight - 1) - j % stageHeight + 1][i * 3 + 1]), 1f, 1f, 1f);
            }
        }
        mainBGP.PrioBG(20);

        FadeChange.isFadeIn = true;
    }
    void Update()
    {

        //アニメおしりふり
        for (int i = 0; i < 2; i++)
        {
            anic[i]++;
            if (anic[i] >= 40)
            {
                anic[i] -= 40;
            }
            // Frames 0-19 show sprite i * 2 and frames 20-39 show i * 2 + 1, so each character
            // swaps between its own pair of sprites every 20 frames.
            mySR[i].sprite = Chr[i * 2 + anic[i] / 20];
        }


        //スクロールおしり
        for (int i = 0; i < 2; i++)
        {
            scry[i] -= 0.1875f;
        }
        // At 0.1875 per frame, the backdrop goes from -200 to -1256 in 5632 frames and then jumps
        // back by 1056, to -200.
        if (scry[0] <= -1256f)
        {
            scry[0] += 1056f;
            mainBGP.OfsBG(new Vector3(-1.2f, ((scry[0] + 1) * 0.01f), 0));
        }
        // The same wrap over a span of 24: it takes 128 frames to go from -200 to -224, then it
        // returns to -200.
        if (scry[1] <= -224f)
        {
            scry[1] += 24f;
        }

        mainBGP.OfsBG(new Vector3(-1.2f, ((scry[0] + 0) * 0.01f), 0));
        transform.position = new Vector3(-1.2f, ((scry[1] + 0) * 0.01f), 0);



        //処理
        if (endf)
        {
            if (pbn == -1)
            {
                if (Input.anyKeyDown)
                {
                    soundM.sePlay(3, 0.375f * Title_ButtonCtrl.sevol);
                    pbn = 0;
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
                    soundM.bgmStop();
                    SceneManager.LoadScene("map");
                }
            }
        }
        else
        {
            if (Input.anyKey)
            {
                // Holding a key rounds srt up to the next even number (5 becomes 6, and 6 becomes
                // 8), so from an even value it advances 2 per frame. Staying even keeps it from
                // skipping the exact caption times, which are all multiples of 60.
                srt = (srt+2)/2*2;
            }
            else
            {
                srt++;
            }

            if (srt < 68 * 60)
            {
                // Caption n shows from frame (6n + 2) * 60 until (6n + 7) * 60. For example,
                // caption 0 runs from 120 to 420, and the last of the 11, index 10, runs from 3720
                // to 4020.
                if (srt == (srn * 6 + 2) * 60)
                {
                    srTX.text = b_staff[srn];
                }
                else if (srt == (srn * 6 + 7) * 60)
                {
                    srTX.text = "";
                    srn++;
                }
            }
            else if(srt >= 68*60 + 30)
            {
                // Caption timing stops at 4080 frames; the closing message appears once srt
                // reaches 4110, and only after that does input lead to the exit.
                endf = true;
                srTX.text = "デュアルマンネン\nお\u3000し\u3000ま\u3000い";
            }
        }
    }
}
