/*
 * Drives one player ship, with behaviour chosen each frame by the shared flag
 * Game_FinishJudge.gamef: a still sprite at 0, a rising two-frame animation at 2, and full play at
 * 1. During play it turns buttons or the mouse into movement clamped to a 240 by 360 field, fires
 * shots and blasts through Game_EnemyBorn, and counts down the shot, invulnerability and blast
 * timers. On death it plays a burst, takes a life, and then either respawns through ResetStatus or
 * removes itself through SetChara. SetID must come first, because the start position and every
 * shared array index use myid. ResetStatus must then run before Update, since it caches the
 * components and scene objects Update uses.
 */
using UnityEngine;
using System.Collections.Generic;

public class Game_MyCtrl : MonoBehaviour
{
    private int myid;
    private int mysht;
    private int mymutd;
    private int mymutb;
    private int mydie;

    private float myx;
    private float myy;
    private float myvx;
    private float myvy;
    private float mycvx;
    private float mycvy;

    private int anic;
    /// <summary>
    /// Frames left in which a blast press still counts: a press sets it to 6, so a blast fires on
    /// any of the next frames once blaster stock is above zero.
    /// </summary>
    private int[] btn_hojoc = new int[1];
    /// <summary>
    /// Animation counter cycling 0 to 39; starting at -1 makes the first increment give 0.
    /// </summary>
    private int[] anit = { -1 };

    /// <summary>
    /// Copy of the collider offset and size, refreshed every play frame; spawns are placed at the
    /// ship position plus px,py, and GetColP returns these.
    /// </summary>
    private float px, py, w, h;

    private Sprite[] Chr = new Sprite[4];
    /// <summary>
    /// Sprite sets shared by all instances, one four-sprite array per character, filled once by the
    /// first SetChara call and indexed by Game_FinishJudge.mychara.
    /// </summary>
    public static List<Sprite[]> b_Chr = new List<Sprite[]>(2);

    private SpriteRenderer mySR;
    private BoxCollider2D myBC;

    private Game_EnemyBorn enpEB;
    private Game_FinishJudge bgFJ;

    private SoundManager soundM;

    void Update()
    {
        if (Game_FinishJudge.gamef == 0)
        {
            mySR.sprite = Chr[0];
            mySR.flipX = false;
            mySR.flipY = false;
            mySR.color = new Color(1f, 1f, 1f, 1f);
        }
        else if (Game_FinishJudge.gamef == 2)
        {
            // Rises 0.04 world units per frame; anit/20 switches between Chr[0] and Chr[1] every
            // 20 frames.
            transform.position = new Vector3(transform.position.x, transform.position.y + 0.04f, 0f);
            anit[0] = (anit[0] + 1) % 40;
            anic = anit[0] / 20;
            mySR.sprite = Chr[anic];
            mySR.flipX = false;
            mySR.flipY = false;
            mySR.color = new Color(1f, 1f, 1f, 1f);
        }
        else if (Game_FinishJudge.gamef == 1)
        {
            px = myBC.offset.x;
            py = myBC.offset.y;
            w = myBC.size.x;
            h = myBC.size.y;

            // Velocity is rebuilt from mycvx/mycvy each frame rather than accumulated, so zeroing
            // it before the pause return leaves GetVec at zero while paused.
            myvx = 0;
            myvy = 0;

            if (Game_FinishJudge.pausef) return;

            if (mydie != 0)
            {
                // mycvx doubles as a started flag here: 0 only on the first dying frame. The loop
                // spawns six kind-21 objects with first parameters 4, 12, ..., 44, and setting
                // mycvx nonzero stops a repeat.
                if (mycvx == 0)
                {
                    for (int i = 0; i < 6; i++)
                        enpEB.EnemyBorn(-1, 21, myx + px, myy + py, null, new float[] { i * 8 + 4, 3, 0 });
                    mycvx = 1 / 128f;
                    mycvy = 0;
                    mySR.color = new Color(1f, 1f, 1f, 0f);
                }
                // Alpha stays 0 while r, g and b drop by 0.01 per frame, so r falls below 0.8
                // after about 21 frames; this fade is the delay before the life is taken.
                mySR.color = new Color(mySR.color.r - 0.01f, mySR.color.g - 0.01f, mySR.color.b - 0.01f, 0f);
                transform.position = new Vector3(Mathf.Round((myx - 120) * 2) * 0.005f, Mathf.Round((myy - 200) * 2) * 0.005f, 0f);
                if (mySR.color.r < 0.8f)
                {
                    enpEB.EnemyBorn(-1, 14, myx + px, myy + py, null, new float[] { 0, Random.Range(0, 12) * 4 + 2 });
                    // Each gauge redraw follows its value change: gauge myid for lives, myid+2 for
                    // blaster stock, which is raised to at least 3 while the level returns to 0.
                    Game_FinishJudge.mylife[myid]--; bgFJ.DrawGuage(myid);
                    Game_FinishJudge.myblaster[myid] = Mathf.Max(3, Game_FinishJudge.myblaster[myid]); bgFJ.DrawGuage(myid + 2);
                    Game_FinishJudge.mylevel[myid] = 0;
                    // SetChara destroys the object once no lives remain; otherwise ResetStatus
                    // respawns the ship with 120 frames of invulnerability.
                    if (Game_FinishJudge.mylife[myid] <= 0) SetChara();
                    else ResetStatus();
                }
            }
            else
            {
                if (btn_hojoc[0] > 0) btn_hojoc[0]--;
                if (Game_GetButton.btn[myid, 1, 5]) btn_hojoc[0] = 6;

                // With the decrement later in the same frame counting the firing frame, a value of
                // 8 gives one shot every 8 frames, and 4 at level 3 gives one every 4.
                if (Game_GetButton.btn[myid, 0, 4] && mysht <= 0)
                {
                    soundM.sePlay(6, 0.375f * Title_ButtonCtrl.sevol);
                    enpEB.EnemyBorn(-1, 16, myx + px, myy + py, null, new float[] { Game_FinishJudge.mylevel[myid] });
                    if (Game_FinishJudge.mylevel[myid] == 3) mysht = 4;
                    else mysht = 8;
                }
                if (btn_hojoc[0] > 0 && Game_FinishJudge.myblaster[myid] > 0)
                {
                    Game_FinishJudge.myblaster[myid]--; bgFJ.DrawGuage(myid + 2);
                    soundM.sePlay(6, 0.375f * Title_ButtonCtrl.sevol);
                    enpEB.EnemyBorn(-1, 17, myx + px, myy + py, null, new float[] { 0 });
                    // Clearing the buffer makes one press give one blast; mymutb starts a
                    // 138-frame count.
                    mymutb = 138; btn_hojoc[0] = 0;
                }

                if (myid == 0 && Game_GetButton.mousectf)
                {
                    // The mouse position is shifted by (1.2, 2) and scaled by 100 into field
                    // units, and the gap to the ship is clamped to ±4.5 per frame. Example:
                    // mousep.x 0 gives target 120; with myx 100 the gap of 20 is clamped to 4.5.
                    mycvx = Mathf.Min(Mathf.Max(-4.5f, (Game_GetButton.mousep.x + 1.2f) * 100 - myx), 4.5f);
                    mycvy = Mathf.Min(Mathf.Max(-4.5f, (Game_GetButton.mousep.y + 2) * 100 - myy), 4.5f);
                }
                else
                {
                    // Fixed speed of 3 units per frame; when both buttons on one axis are held,
                    // index 1 wins over 0 and index 2 wins over 3.
                    if (Game_GetButton.btn[myid, 0, 1]) mycvy = -3;
                    else if (Game_GetButton.btn[myid, 0, 0]) mycvy = 3;
                    else mycvy = 0;
                    if (Game_GetButton.btn[myid, 0, 2]) mycvx = -3;
                    else if (Game_GetButton.btn[myid, 0, 3]) mycvx = 3;
                    else mycvx = 0;
                }

                if (mysht > 0) mysht--;
                if (mymutd > 0)
                {
                    mymutd--;
                    // (mymutd/2)%4 cycles every 8 frames: 0 gives full white, 2 gives half grey, 1
                    // and 3 give 0.75, so the ship blinks while invulnerable.
                    if ((mymutd / 2) % 4 == 0) mySR.color = new Color(1f, 1f, 1f, 1f);
                    else if ((mymutd / 2) % 4 == 2) mySR.color = new Color(0.5f, 0.5f, 0.5f, 1f);
                    else mySR.color = new Color(0.75f, 0.75f, 0.75f, 1f);
                }

                if (mymutb > 0) mymutb--;

                // myvx was zeroed above, so it equals mycvx here; the position then moves and is
                // clamped to x 0..240 and y 40..360.
                myvx += mycvx;
                myvy += mycvy;
                myx += myvx;
                myy += myvy;
                myx = Mathf.Min(Mathf.Max(0, myx), 240);
                myy = Mathf.Min(Mathf.Max(40, myy), 360);
                // Centres the field on (120,200) and snaps to steps of 0.5 field units, with one
                // field unit equal to 0.01 world units.
                transform.position = new Vector3(Mathf.Round((myx - 120) * 2) * 0.005f, Mathf.Round((myy - 200) * 2) * 0.005f, 0f);
                anit[0] = (anit[0] + 1) % 40;
                // A horizontal speed beyond ±0.02 shows tilt sprite 3 (negative) or 2; otherwise
                // the idle pair alternates every 20 frames.
                if (mycvx < -0.02f) anic = 3;
                else if (mycvx > 0.02f) anic = 2;
                else anic = anit[0] / 20;
                // anic%100 picks the sprite and the higher digits pick the flips; with anic from 0
                // to 3 as set above, both flips come out false.
                mySR.sprite = Chr[anic % 100];
                mySR.flipX = (anic / 100) % 2 == 1;
                mySR.flipY = (anic / 200) % 2 == 1;
            }
        }
    }

    public void SetChara()
    {
        int i, j;
        // Removes the ship when no character is chosen or no lives remain. Otherwise it resets the
        // collider to offset 0, size 1 and points Chr at the chosen character's sprites.
        if (Game_FinishJudge.mychara[myid] == -1 || Game_FinishJudge.mylife[myid] <= 0)
            Destroy(gameObject); //チェンジしない場合完全破棄
        else
        {
            px = 0f; py = 0f; w = 1f; h = 1f;
            myBC.offset = new Vector2(px, py);
            myBC.size = new Vector2(w, h);
            if (b_Chr.Count == 0)
            {
                // Loads sprites named pl00_0 through pl01_3, which gives two characters with four
                // frames each; Array.Find leaves null for any name not found.
                Sprite[] chrs = Resources.LoadAll<Sprite>("Images/gchara/");
                for (i = 0; i < 2; i++)
                {
                    Sprite[] j2 = new Sprite[4];
                    for (j = 0; j < 4; j++)
                        j2[j] = System.Array.Find(chrs, sprite => sprite.name.Equals("pl" + i.ToString("D2") + "_" + j.ToString())); //n番目の要素をs.nameの形で探してくる
                    b_Chr.Add(j2);
                }
            }
            // Copies the four sprite references, so Chr follows the set picked by mychara[myid].
            for (i = 0; i < 4; i++) Chr[i] = b_Chr[Game_FinishJudge.mychara[myid]][i];
        }
    }

    public void ResetStatus()
    {
        // Only the first call caches components and scene objects, so later respawns skip the Find
        // lookups.
        if (mySR == null)
        {
            mySR = GetComponent<SpriteRenderer>();
            myBC = GetComponent<BoxCollider2D>();
            enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
            bgFJ = GameObject.Find("BGParent_Main").GetComponent<Game_FinishJudge>();

            soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        }

        // Unity delays Destroy to the end of the frame, so the resets below still run when
        // SetChara removes the ship.
        SetChara();

        mysht = 0;
        mymutd = 120;
        mymutb = 0;
        mydie = 0;

        // Player 0 starts at x 64, player 1 at x 176, both at y 80.
        myx = myid * 112 + 64;
        myy = 80;
        myvx = 0f;
        myvy = 0f;
        mycvx = 0f;
        mycvy = 0f;
        for (int i = 0; i < 1; i++) btn_hojoc[i] = 0;
    }

    public void SetID(int val) { myid = val; }
    public void SetShotTime(int val) { mysht = val; }
    public void SetMuteki(int val) { mymutd = val; }
    public void SetMutekiBlast(int val) { mymutb = val; }
    public void SetDie(int val) { mydie = val; }

    public void SetPos(Vector2 val) { myx = val.x; myy = val.y; }
    public void SetVec(Vector2 val) { myvx = val.x; myvy = val.y; }
    public void SetCVec(Vector2 val) { mycvx = val.x; mycvy = val.y; }

    public int GetID() { return myid; }
    public int GetShotTime() { return mysht; }
    public int GetMuteki() { return mymutd; }
    public int GetMutekiBlast() { return mymutb; }
    public int GetDie() { return mydie; }

    public Vector2 GetPos() { return new Vector2(myx, myy); }
    public Vector2 GetVec() { return new Vector2(myvx, myvy); }
    public Vector2 GetCVec() { return new Vector2(mycvx, mycvy); }

    /// <summary>
    /// Index 0 to 3 returns px, py, w, h; any other index returns 0.
    /// </summary>
    public float GetColP(int pt) { switch (pt) { case 0: return px; case 1: return py; case 2: return w; case 3: return h; } return 0f; }
}
