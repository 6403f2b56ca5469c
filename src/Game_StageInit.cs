/*
 * Loads one stage from two CSV resources into static arrays, then rebuilds the scene from them.
 * MapLoad picks the tile file "Stages/f" and the table file "Stages/o" by stage%8, so the layouts
 * repeat every eight stages. MapInit calls it, clears the appeared flags and enemies, resets the
 * scroll, lays the tiles onto BGParent and respawns living players. It then redraws the gauges and
 * changes music only when the track differs from the one already playing.
 */
using UnityEngine;

public class Game_StageInit : MonoBehaviour
{
    public static int bgm;
    public static int bpal;
    public static int fldw;
    public static int fldh;
    public static int fldenc;
    public static int obgm;
    public Sprite[] bgChr;

    private CSVReader csvCB = new CSVReader();

    /// <summary>
    /// Tile grid stored row by row with fldw columns; row 0 holds the last CSV row.
    /// </summary>
    public static int[] fld = new int[128 * 128 - 1];
    /// <summary>
    /// One row per table entry, six ints each; fldenf marks entries that have appeared.
    /// </summary>
    public static int[,] flden = new int[300, 6];
    public static bool[] fldenf = new bool[300];

    private BGParent mainBGP;
    private Transform backTR;
    private SpriteRenderer backSR;

    private Game_EnemyBorn enpEB;
    private Game_FinishJudge bgFJ;

    private SoundManager soundM;

    void Awake()
    {
        mainBGP = GameObject.Find("BGParent_Main").GetComponent<BGParent>();
        backTR = GameObject.Find("backg").transform;
        backSR = GameObject.Find("backg").GetComponent<SpriteRenderer>();

        enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
        bgFJ = GameObject.Find("BGParent_Main").GetComponent<Game_FinishJudge>();

        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
    }

    public void MapInit(int stage)
    {
        int i, j;
        Vector2 mypos; //自機の座標を一時保存

        Game_MyCtrl my1p = null;
        Game_MyCtrl my2p = null;

        // Players are found before loading, and only when they have a character and lives left;
        // the rest stay null and are skipped.
        if (Game_FinishJudge.mychara[0] >= 0 && Game_FinishJudge.mylife[0] > 0) { my1p = GameObject.Find("My_1P(Clone)").GetComponent<Game_MyCtrl>(); }
        if (Game_FinishJudge.mychara[1] >= 0 && Game_FinishJudge.mylife[1] > 0) { my2p = GameObject.Find("My_2P(Clone)").GetComponent<Game_MyCtrl>(); }

        MapLoad(stage);

        for (i = 0; i < 300; i++) fldenf[i] = false; //出現しているかどうか
        enpEB.DestroyEnemys();
        Game_FieldScrl.scry = 0;
        Game_FieldScrl.scrywc = 0;
        mainBGP.ChangeScr(fldw, fldh, bpal); //BG配置
        for (i = 0; i < fldh; i++)
            for (j = 0; j < fldw; j++)
                mainBGP.SetChip(j, i, fld[i * fldw + j], 1.0f, 1.0f, 1.0f); //BG書き換え
        mainBGP.PrioBG(179);
        if (stage % 8 == 0) mainBGP.PrioBG_S0(180);
        backSR.sprite = bgChr[bpal];

        // ResetStatus runs after the tiles are laid, and the transforms set below use the same
        // snapping as Game_MyCtrl.Update, so ships show at their start spots before their next
        // Update.
        if (my1p != null) my1p.ResetStatus();
        if (my2p != null) my2p.ResetStatus();

        GameObject.Find("BGParent_Main").GetComponent<Game_FieldScrl>().BGScr(true);

        bgFJ.DrawGuage(4);

        if (my1p != null)
        {
            bgFJ.DrawGuage(0);
            bgFJ.DrawGuage(2);
            mypos = my1p.GetPos();
            GameObject.Find("My_1P(Clone)").transform.position = new Vector3(Mathf.Round((mypos.x - 120) * 2) * 0.005f, Mathf.Round((mypos.y - 200) * 2) * 0.005f, 0f);
        }
        if (my2p != null)
        {
            bgFJ.DrawGuage(1);
            bgFJ.DrawGuage(3);
            mypos = my2p.GetPos();
            GameObject.Find("My_2P(Clone)").transform.position = new Vector3(Mathf.Round((mypos.x - 120) * 2) * 0.005f, Mathf.Round((mypos.y - 200) * 2) * 0.005f, 0f);
        }

        // obgm keeps the last track, so stages sharing a track keep playing without a restart; -1
        // stops the music.
        if (bgm != obgm)
        {
            if (bgm == -1) soundM.bgmStop();
            else soundM.bgmPlay(bgm, 0.25f * Title_ButtonCtrl.bgmvol);
            obgm = bgm;
        }
    }

    public void MapLoad(int stage)
    {
        int i, j;
        // Example: stage 9 gives bgm 2, bpal 1, and files f1 and o1.
        bgm = stage % 8 + 1;
        bpal = stage % 8;
        csvCB.CSVRead("Stages/f" + (stage % 8));
        fldw = int.Parse(csvCB.csvDatas[0][1]);
        fldh = int.Parse(csvCB.csvDatas[0][2]);
        // Header row 0 holds the width in column 1 and the height in column 2. CSV row i+1 goes to
        // fld row fldh-1-i, reading every third column from 1 (1, 4, 7, ...). With fldh 50, CSV
        // row 1 fills fld row 49.
        for (i = 0; i < fldh; i++)
            for (j = 0; j < fldw; j++)
                fld[(fldh - 1 - i) * fldw + j] = int.Parse(csvCB.csvDatas[i + 1][j * 3 + 1]);
        // On stages where stage%8 is 0, the tile at row 46, column 6 gets 0 to 3 added, since the
        // integer Random.Range excludes its maximum.
        if (stage % 8 == 0) fld[46 * fldw + 6] += Random.Range(0, 4);
        csvCB.CSVRead("Stages/o" + (stage % 8));
        // Every row of the table file is one entry, so the entry count is the row count.
        fldenc = csvCB.csvDatas.Count;
        for (i = 0; i < fldenc; i++)
        {
            flden[i, 0] = int.Parse(csvCB.csvDatas[i][0]);
            flden[i, 1] = int.Parse(csvCB.csvDatas[i][1]);
            flden[i, 2] = int.Parse(csvCB.csvDatas[i][2]);
            flden[i, 3] = int.Parse(csvCB.csvDatas[i][3]);
            flden[i, 4] = int.Parse(csvCB.csvDatas[i][4]);
            flden[i, 5] = int.Parse(csvCB.csvDatas[i][5]);
        }
    }
}
