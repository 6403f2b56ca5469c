using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One component instance is one object: enn picks its behaviour, ena holds that behaviour's own
/// parameters and state, and the shared fields below carry position, velocity, life and timers,
/// which other objects read and overwrite through the getters and setters.
/// </summary>
public class Game_EnemyCtrl : MonoBehaviour {
    //================================================private変数
    private int enid;                      //ID
    private int enn;                       //番号
    private float enx, eny;                //座標
    private float envx, envy;              //現在速度
    /// <summary>
    /// encvx/encvy is the commanded per-frame velocity a routine keeps between frames; envx/envy is
    /// cleared to zero at the start of each routine and rebuilt from it, so only encv* carries
    /// motion from one frame to the next.
    /// </summary>
    private float encvx, encvy;            //入力しておくと直後に動く速度
    /// <summary>
    /// Set by DamageEnemy when life runs out; the routine's else branch then runs the matching
    /// Dead* routine, or removes the object directly, on the next unpaused Update.
    /// </summary>
    private bool endie;                    //死亡判定
    private int ent;                       //タイマー
    private bool eng;                      //ガード状態

    private int enlife;                    //耐久力
    /// <summary>
    /// Counts down once per unpaused Update; while it is above zero, OnTriggerStay2D skips damage
    /// from the blast object (type 18), which limits how often one blast can hurt this object.
    /// </summary>
    private int enmutd_bl;                 //ブラスト中無敵
    /// <summary>
    /// -1 when neither player is usable, otherwise 0 or 1 as an index into bgFJ.myMC; every aimed
    /// shot checks entarg &gt;= 0 before reading a player position.
    /// </summary>
    private int entarg;                    //ターゲット
    private GameObject enp;                //親オブジェクト

    private int anic;                      //アニメの画像選択用
    /// <summary>
    /// Index 0 governs contact with players: 1 means touching a player kills that player (or
    /// collects an item), 2 marks this object as a player attack that others take damage from, 0
    /// means neither. Index 1 nonzero lets player attacks damage this object. EBorn replaces the
    /// array for each type.
    /// </summary>
    private int[] enhitt = new int[2];     //当たり判定の属性

    /// <summary>
    /// Hitbox offset and size in pixels; EBorn sets them, and Update and OnTriggerStay2D recompute
    /// them from the BoxCollider2D each frame so scaled objects report their scaled size through
    /// GetColP.
    /// </summary>
    private float px, py, w, h;            //当たり判定パラメータ
    /// <summary>
    /// Lets Update stop right after a routine has destroyed this object, because Unity only removes
    /// the GameObject at the end of the frame and the remaining steps of Update would otherwise
    /// still move and time it.
    /// </summary>
    private bool destroyf;                 //削除されましたフラグ

    //========================================PUBLIC
    //生成パラメータ
    public void SetID (int val) { enid = val; }
    public void SetNum (int val) { enn = val; }
    public void SetHitType (int pt, int val) { enhitt[pt] = val; }
    public void SetPos (Vector2 val) { enx = val.x; eny = val.y; }
    public void SetVec (Vector2 val) { envx = val.x; envy = val.y; }
    public void SetCVec (Vector2 val) { encvx = val.x; encvy = val.y; }
    public void SetDie (bool val) { endie = val; }
    public void SetTimer (int val) { ent = val; }
    /// <summary>
    /// SetAct/GetAct index ena, which EBorn replaces with a five-element array for every type, so
    /// indexes 0 to 4 are the valid range once EBorn has run.
    /// </summary>
    public void SetAct (int pt, float val) { ena[pt] = val; }
    public void SetGuard (bool val) { eng = val; }
    public void SetLife (int val) { enlife = val; }
    public void SetMutekiBlast (int val) { enmutd_bl = val; }
    public void SetTarget (int val) { entarg = val; }
    public void SetParent (GameObject val) { enp = val; }

    public int GetID () { return enid; }
    public int GetNum () { return enn; }
    public int GetHitType (int pt) { return enhitt[pt]; }
    public Vector2 GetPos () { return new Vector2(enx, eny); }
    public Vector2 GetVec () { return new Vector2(envx, envy); }
    public Vector2 GetCVec () { return new Vector2(encvx, encvy); }
    public bool GetDie () { return endie; }
    public int GetTimer () { return ent; }
    public float GetAct (int pt) { return ena[pt]; }
    public bool GetGuard () { return eng; }
    public int GetLife () { return enlife; }
    public int GetMutekiBlast () { return enmutd_bl; }
    public int GetTarget () { return entarg; }
    public GameObject GetParent () { return enp; }

    /// <summary>
    /// Hitbox parameters by index: 0 and 1 are the offset, 2 and 3 the width and height, any other
    /// index returns 0. OnTriggerStay2D uses 0 and 1 of the attacker to place the hit flower
    /// between two colliders.
    /// </summary>
    public float GetColP (int pt) {
        switch (pt) {
            case 0: return px;
            case 1: return py;
            case 2: return w;
            case 3: return h;
            default: return 0;
        }
    }

    /// <summary>
    /// Common removal path for the routines: it frees this object's slot in Game_StageInit.fldenf
    /// when it has one, raises destroyf so Update returns early, and queues the GameObject for
    /// destruction.
    /// </summary>
    public void DestroyEnemy (bool beatf) {
        if (enid != -1) {
            // Every spawn made in this file passes id -1, so those objects own no slot and the
            // check keeps -1 from being used as an index.
            Game_StageInit.fldenf[enid] = false;
        }

        destroyf = true;
        Destroy(gameObject);
    }

    //********************************************
    private float[] ena = new float[5];     //特有パラメータ
    /// <summary>
    /// Single animation counter; EBorn sets it to -1 so the first (anit[0] + 1) % n step yields
    /// frame 0. The ena array above is filled by EBorn per type: slot 0 holds a direction sign, the
    /// angle-mode flag 2, an item or shot kind, a boss number or a bullet angle, depending on enn.
    /// </summary>
    private int[] anit = new int[1];        //アニメ処理用タイマー

    //========================================sprites
    Sprite[] Chr;

    //========================================Components
    SpriteRenderer enSR;
    /// <summary>
    /// Sized and offset in EBorn; Update and OnTriggerStay2D read its offset and size back every
    /// frame.
    /// </summary>
    BoxCollider2D enBC;

    //========================================Scripts
    Game_EnemyBorn enpEB;
    BGParent mainBGP;
    /// <summary>
    /// bgFJ supplies myMC, the player objects whose positions aimed shots read, and the gauge
    /// drawing and item flash used in DamageEnemy.
    /// </summary>
    Game_FinishJudge bgFJ;

    //========================================Sounds
    SoundManager soundM;

    /// <summary>
    /// Per-frame driver. Nothing happens unless gamef is 1; the hitbox and target are refreshed
    /// even while paused, but the type routine, off-screen removal, transform sync, timer and blast
    /// cooldown only advance when unpaused. The routine sees ent before it is incremented, so ent
    /// == 0 is the type's first frame.
    /// </summary>
    void Update () {
        if(Game_FinishJudge.gamef == 1) {
            //判定パラメータ
            px = enBC.offset.x;
            py = enBC.offset.y;
            w = enBC.size.x;
            h = enBC.size.y;
            // A local scale of exactly 0.01 counts as unscaled; otherwise the collider size is
            // multiplied by scale times 100. Example: the blast sets x scale 4, so its 1-unit-wide
            // collider reports 1 * 4 * 100 = 400 pixels, wider than the 240-pixel field.
            if(transform.localScale.x != 0.01f) {
                w = w * transform.localScale.x * 100;
            }
            if(transform.localScale.y != 0.01f) {
                h = h * transform.localScale.y * 100;
            }

            //狙う標的を判定
            if(Game_FinishJudge.mychara[0] >= 0 && Game_FinishJudge.mylife[0] > 0) {       //生存していれば1P
                // Target rule: with both players alive the current entarg is kept, so the random
                // pick made in EBorn persists; with only 1P alive it becomes 0.
                if(Game_FinishJudge.mychara[1] < 0 || Game_FinishJudge.mylife[1] <= 0) {   //2Pがいない
                    entarg = 0;
                }
            } else {
                // 1P is dead or absent here, so the target falls to 2P, or to -1 if 2P is unusable
                // too, which turns off aiming in every routine.
                if(Game_FinishJudge.mychara[1] >= 0 && Game_FinishJudge.mylife[1] > 0) {   //１Pが死んでて２Pが生きている
                    entarg = 1;
                } else {                                                            //どちらも生存してない
                    entarg = -1;
                }
            }

            if(!Game_FinishJudge.pausef) {
                //番号ごとの処理
                switch (enn) {
                    // Type numbers 0 to 22 map one to one onto the routines; an enn outside that
                    // range runs no routine but is still culled, synced and timed below.
                    case 0: Kuroen(); break;
                    case 1: Shapen(); break;
                    case 2: Keshi(); break;
                    case 3: Akaen(); break;
                    case 4: Shuniku(); break;
                    case 5: Nori(); break;
                    case 6: Aoen(); break;
                    case 7: Hochi(); break;
                    case 8: Jougi(); break;
                    case 9: Katta(); break;
                    case 10: Bigshot(); break;
                    case 11: Kezuri(); break;
                    case 12: Hasami(); break;
                    case 13: Memo(); break;
                    case 14: Item(); break;
                    case 15: Boss(); break;
                    case 16: My_Shot(); break;
                    case 17: My_Bomb_Pot(); break;
                    case 18: My_Bomb_Storm(); break;
                    case 19: En_Shot(); break;
                    case 20: Effect_Hit(); break;
                    case 21: Effect_Clash(); break;
                    case 22: Effect_Escape(); break;
                }

                // A routine that destroyed itself (Bigshot after bursting, shots on impact,
                // effects at their end, every Dead* routine) returns here before the object is
                // moved again.
                if(destroyf) return;

                //ボスとボム以外は画面外に出たら消滅
                if(enn != 15 && enn != 17 && enn != 18) {
                    // Off-screen cull with a 72-pixel margin around the 240 by 400 field: x must
                    // stay within -72..312 and y within -72..472. Bosses (15), the bomb (17) and
                    // the blast (18) are exempt.
                    if(enx < -72 || 312 < enx || eny < -72 || 472 < eny) {
                        DestroyEnemy(false);
                        return;
                    }
                }

                //pos
                transform.position = new Vector3(Mathf.Round((enx - 120) * 2) * 0.005f, Mathf.Round((eny - 200) * 2) * 0.005f, 0);
                // The transform assigned just above maps field pixels to world units: offset from
                // (120, 200), snapped to half pixels, 0.01 units per pixel. Example: enx 130.3
                // gives round(20.6) = 21, times 0.005 = 0.105. ent is then incremented, so frame
                // checks in the routines count from the first Update.
                ent++;

                //ブラスト中無敵時間処理
                if(enmutd_bl > 0) enmutd_bl--;
            }
        }
    }

    //========================================
    //黒雑魚
    //========================================
    //体力 1
    //設定された方向に2ピクセル/フレームで、向きを回しながら進む。
    //一定間隔で自機狙い弾を撃つ。
    void Kuroen () {
        // Starts horizontally at speed 2 in the direction ena[0] gives, then turns its heading one
        // 48th of a turn every second frame and reverses the turning sense whenever the heading
        // reaches a horizontal, so it weaves in alternating half circles while firing aimed
        // bullets.
        int n = 0;
        int a = 0;

        //初期化
        if(ent == 0) {
            enlife = 1;

            ena[1] = 0;

            // ena[0] is EBorn's vertical edge sign (1 from the bottom edge, -1 from the top, 0
            // elsewhere), so a bottom spawn starts moving right and a top spawn starts moving
            // left.
            encvx = ena[0] * 2;
            encvy = 0;
        }

        // Every routine clears env* like this; only encv* persists, which is why the move step
        // below adds encv* into a freshly zeroed envx/envy.
        envx = 0;
        envy = 0;

        //アニメ
        if(!endie) {

            //画像選択
            int tmp;
            // Heading quantised to 16 directions: atan2 / PI * 8 rounds to -8..8 and negatives
            // wrap by 16, giving 0..15 with 0 = right and 4 = up.
            tmp = Mathf.RoundToInt(Mathf.Atan2(encvy, encvx) / Mathf.PI * 8);
            if(tmp < 0) tmp += 16;
            // Table entries encode sprite index plus 100 for a horizontal flip and 200 for a
            // vertical flip, so five drawings (0 to 4) cover all 16 headings by mirroring.
            switch(tmp) {
                case 0: anic = 0; break;
                case 1: anic = 1; break;
                case 2: anic = 2; break;
                case 3: anic = 3; break;
                case 4: anic = 4; break;
                case 5: anic = 103; break;
                case 6: anic = 102; break;
                case 7: anic = 101; break;
                case 8: anic = 100; break;
                case 9: anic = 301; break;
                case 10: anic = 302; break;
                case 11: anic = 303; break;
                case 12: anic = 204; break;
                case 13: anic = 203; break;
                case 14: anic = 202; break;
                case 15: anic = 201; break;
            }
            enSR.sprite = Chr[anic % 100];
            // Decoding example: 303 gives sprite 303 % 100 = 3, flipX because 303 / 100 = 3 is
            // odd, and flipY because 303 / 200 = 1 is odd; 102 gives sprite 2 with only flipX.
            enSR.flipX = anic / 100 % 2 == 1;
            enSR.flipY = anic / 200 % 2 == 1;
        }

        if(!endie) {
            //向きを回す
            if(ent % 2 == 0) {
                // Heading in steps of PI/24 (7.5 degrees); this 48-step unit is used for every
                // angle in this class, with 0 = right, 12 = up, 24 = left and 36 = down.
                n = Mathf.RoundToInt(Mathf.Atan2(encvy, encvx) / Mathf.PI * 24);
                if(n < 0) n += 48;
                // Adding 1 mod 48 turns one step counterclockwise; adding 47 mod 48 turns one step
                // clockwise without ever going negative.
                if(ena[1] == 0) n = (n + 1) % 48;   //左回り
                else            n = (n + 47) % 48;  //右回り
                // Rebuilding the velocity from the rounded step keeps the speed at exactly 2 and
                // the heading on the 48-step grid, so the n % 24 test below can land on 0 and 24
                // exactly.
                encvx = Mathf.Cos(n / 24f * Mathf.PI) * 2;
                encvy = Mathf.Sin(n / 24f * Mathf.PI) * 2;
                // Example: starting at heading 0, 24 turn steps (48 frames) bring it to 24,
                // pointing the other way; the flag then flips and the next 24 steps bring it back
                // to 0.
                if(n % 24 == 0) ena[1] = (ena[1] + 1) % 2;  //左回り右回りの切り替え
            }

            //自機狙い弾を撃つ(1Pか2Pが存在しないなら撃たない)
            if(entarg >= 0) {
                //ステージ７（１～７）
                if(Game_FinishJudge.stage < 8) {
                    // Stages 1 to 7: one aimed bullet every 320 frames, first at frame 90. Bullets
                    // are type 19 with kind 0, the rounded aim angle a and speed 1.5.
                    if(ent % 320 == 90) {
                        // Aim angle from this enemy to the target's position in the same 48-step
                        // unit, wrapped into 0..47 on the next line.
                        a = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);
                        if(a < 0) a += 48;
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, a, 1.5f });
                    }
                }
                //ステージ８以降（８～１６）
                else {
                    // From stage 8 the interval drops to 40 frames, starting at frame 10.
                    if(ent % 40 == 10) {
                        a = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);
                        if(a < 0) a += 48;
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, a, 1.5f });
                    }
                }
            }

            //移動
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }
        else {
            // A dead enemy no longer runs its behaviour; DeadZako moves it one last step, spawns
            // the burst effect and destroys it.
            DeadZako();
        }
    }

    //体力 ６
    //起動時に4.625ピクセル/フレームで縦に進み、画面中央から140を越えると減速して折り返す。
    //ステージ８以降は減速中に自機狙い弾を撃つ。
    void Shapen () {
        // Travels vertically at 4.625 per frame; once it is more than 140 pixels past the field
        // centre in its travel direction it brakes by 0.25 per frame until it moves at the same
        // speed the opposite way.
        int a = 0;

        //初期化
        if(ent == 0) {
            enlife = 6;

            encvx = 0;
            encvy = ena[0] * 4.625f;

            enSR.flipX = false;
        }

        envx = 0;
        envy = 0;

        //アニメ
        if(!endie) {

            //画像選択
            if(encvy >= 4.5f) anic = 0;
            else if(encvy >= 1.5f) anic = 1;
            else if(encvy >= -1.5f) anic = 2;
            else if(encvy >= -4.5f) anic = 201;
            else anic = 200;

            enSR.sprite = Chr[anic % 100];
            enSR.flipY = anic / 200 % 2 == 1;
        }

        if(!endie) {
            //加速
            if(ena[0] * (eny - 200f) > 140f || encvy != ena[0] * 4.625f) {
                // Once begun, braking continues every frame because encvy no longer equals the
                // start speed, and it stops at -ena[0] * 4.625, which takes 9.25 / 0.25 = 37
                // frames. All speeds here are multiples of 0.125, so the float equality tests are
                // exact.
                if(encvy != -ena[0] * 4.625f) encvy -= ena[0] * 0.25f;
            }

            //弾を撃つ　ステージ１～７には撃たず、ステージ８以降に撃つ
            if(entarg >= 0 && Game_FinishJudge.stage >= 8) {
                // Each listed speed is reached once during braking (after 3, 9, 15, 23, 29 and 35
                // steps of 0.25), so from stage 8 one turnaround fires six aimed bullets.
                if(
                    encvy == ena[0] * 3.875f || encvy == ena[0] * 2.375f || encvy == ena[0] * 0.875f ||
                    encvy == ena[0] * -1.125f || encvy == ena[0] * -2.625f || encvy == ena[0] * -4.125f
                ) {
                    a = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);
                    if(a < 0) a += 48;
                    enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, a, 2.25f });
                }
            }
            
            //移動
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }
        else {
            DeadZako();
        }
    }

    //体力 1
    //起動時に真下または真上方向に4ピクセル/フレームで進む。
    //60フレームで停止し、120フレームで自機に向かって4ピクセル/フレームで進む。
    void Keshi () {
        // Flies vertically at 4 per frame, halts at frame 60, and at frame 120 launches toward the
        // target's current position at speed 4, keeping that heading from then on.
        int a = 0;
        int n = 0;

        //初期化
        if(ent == 0) {
            enlife = 1;

            encvx = 0;
            encvy = ena[0] * 4;
        }

        envx = 0;
        envy = 0;

        //アニメ
        if(!endie) {

            //自機の方を向く　自機がいない場合は進行方向
            if(entarg >= 0) {
                // Facing follows the target in 16 directions using the same sprite table encoding
                // as Kuroen; with no target, ena[0] picks the vertical facing.
                n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 8);  //0～15のどれか
                if(n < 0) n += 16;
            }
            else {
                n = ((int)ena[0] * -4) + 8; //12か4
            }

            //画像選択
            switch(n) {
                case 0: anic = 0; break;
                case 1: anic = 1; break;
                case 2: anic = 2; break;
                case 3: anic = 3; break;
                case 4: anic = 4; break;
                case 5: anic = 103; break;
                case 6: anic = 102; break;
                case 7: anic = 101; break;
                case 8: anic = 100; break;
                case 9: anic = 301; break;
                case 10: anic = 302; break;
                case 11: anic = 303; break;
                case 12: anic = 204; break;
                case 13: anic = 203; break;
                case 14: anic = 202; break;
                case 15: anic = 201; break;
            }
            enSR.sprite = Chr[anic % 100];
            enSR.flipX = anic / 100 % 2 == 1;
            enSR.flipY = anic / 200 % 2 == 1;
        }

        if(!endie) {
            //フレーム60で停止
            if(ent == 60) encvy = 0;
            //フレーム120で目標に向かって移動
            if(ent == 120) {
                //目標がいない場合は元の向きに移動
                if(entarg >= 0) {
                    // The launch heading is taken once, so after frame 120 the enemy flies
                    // straight and does not home.
                    a = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);
                    if(a < 0) a += 48;
                    encvx = Mathf.Cos(a / 24f * Mathf.PI) * 4;
                    encvy = Mathf.Sin(a / 24f * Mathf.PI) * 4;
                }
                else {
                    encvx = 0;
                    encvy = ena[0] * 4;
                }
            }

            //弾を撃つ(1Pか2Pが存在しないなら撃たない)　ステージ１～７には２way弾をフレーム７０に一回、ステージ８～１６には２way弾をフレーム６０～１８０の間に１５ｆ毎
            if(entarg >= 0) {
                if(Game_FinishJudge.stage < 8) {
                    if(ent == 70) {
                        a = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);    //角度受け取り
                        if(a < 0) a += 48;
                        // Two-way shot: (a + 44) % 48 and (a + 4) % 48 are 4 steps (30 degrees)
                        // either side of the aim, so neither bullet flies straight at the target.
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, (a + 44) % 48, 1.5f });
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, (a + 4) % 48, 1.5f });
                    }
                }
                else {
                    // Stage 8 and later: frames 70, 85, 100, ..., 175 inside the 60..179 window,
                    // eight two-way bursts in all.
                    if(60 <= ent && ent < 180 && ent % 15 == 10) {
                        a = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);    //角度受け取り
                        if(a < 0) a += 48;
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, (a + 44) % 48, 1.5f });
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, (a + 4) % 48, 1.5f });
                    }
                }
            }

            //移動
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }
        else {
            DeadZako();
        }
    }

    //体力 1
    //起動時に縦方向に4ピクセル/フレームで進む。
    //自機の高さに近づくと自機側へ旋回し、半周したら離脱する。
    //一定間隔で自機狙い弾を撃つ。
    void Akaen () {
        // Three-state plan in ena[1]: 0 flies vertically until it nears the target's height, 1 or
        // 2 turns toward the target's side, and 3 keeps its last velocity and leaves.
        int a = 0;
        int b = 0;
        int n = 0;

        //初期化
        if(ent == 0) {
            enlife = 1;

            ena[1] = 0;

            encvx = 0;
            encvy = ena[0] * 4;
        }

        envx = 0;
        envy = 0;

        //アニメ
        if(!endie) {

            //画像選択
            b = Mathf.RoundToInt(Mathf.Atan2(encvy, encvx) / Mathf.PI * 8);
            if(b < 0) b += 16;
            switch(b) {
                case 0: anic = 0; break;
                case 1: anic = 1; break;
                case 2: anic = 2; break;
                case 3: anic = 3; break;
                case 4: anic = 4; break;
                case 5: anic = 103; break;
                case 6: anic = 102; break;
                case 7: anic = 101; break;
                case 8: anic = 100; break;
                case 9: anic = 301; break;
                case 10: anic = 302; break;
                case 11: anic = 303; break;
                case 12: anic = 204; break;
                case 13: anic = 203; break;
                case 14: anic = 202; break;
                case 15: anic = 201; break;
            }
            enSR.sprite = Chr[anic % 100];
            enSR.flipX = anic / 100 % 2 == 1;
            enSR.flipY = anic / 200 % 2 == 1;
        }

        if(!endie) {
            switch((int)ena[1]) {
                case 0: //行動開始
                    //位置チェック
                    if(entarg >= 0) {
                        // Triggers 48 pixels before reaching the target's height along the travel
                        // direction; ena[0] flips the comparison for downward movers. Example with
                        // ena[0] = 1 and the target at y 150: eny - 200 > -50 - 48 holds once eny
                        // > 102.
                        if(ena[0] * (eny - 200) > ena[0] * (bgFJ.myMC[entarg].GetPos().y - 200) - 48) {
                            // For upward movers, being to the right of the target picks
                            // counterclockwise turn 1, which bends it toward the target; otherwise
                            // clockwise turn 2. ena[0] mirrors this for downward movers.
                            if(ena[0] * (enx - 120) > ena[0] * (bgFJ.myMC[entarg].GetPos().x - 120)) {
                                ena[1] = 1;
                            }
                            else {
                                ena[1] = 2;
                            }
                        }
                    }
                    else {
                        // No target: skip the turn and leave straight away.
                        ena[1] = 3;
                    }
                    break;
                case 1:
                case 2: //旋回
                    // Turning is 2 steps (15 degrees) per frame at speed 2; the first turning
                    // frame also drops the speed from 4 to 2.
                    n = Mathf.RoundToInt(Mathf.Atan2(encvy, encvx) / Mathf.PI * 24); //0～47のどれかの値が帰ってくる
                    if(n < 0) n += 48;
                    if(ena[1] == 1) n = (n + 2) % 48;  //左回り
                    else            n = (n + 46) % 48; //右回り
                    encvx = Mathf.Cos(n / 24f * Mathf.PI) * 2;
                    encvy = Mathf.Sin(n / 24f * Mathf.PI) * 2;

                    //撤退
                    if(ena[0] == -1) {           //下向き
                        // Each exit heading lies 18 steps (135 degrees, 9 frames) from the start
                        // heading. Example, down-mover turning counterclockwise: 36, 38, ..., 46,
                        // 0, 2, 4, 6. The start and the step are even, so the equality is reached
                        // exactly.
                        if(ena[1] == 1) {       //左回転
                            if(n == 6) ena[1] = 3;
                        }
                        else {                   //右回転
                            if(n == 18) ena[1] = 3;
                        }
                    }
                    else {                       //上向き
                        if(ena[1] == 1) {
                            if(n == 30) ena[1] = 3;
                        }
                        else {
                            if(n == 42) ena[1] = 3;
                        }
                    }
                    break;
                case 3: //離脱
                    //処理なし
                    break;
            }

            //自機狙い弾を撃つ(1Pか2Pが存在しないなら撃たない)
            if(entarg >= 0) {
                //ステージ７（１～７）
                if(Game_FinishJudge.stage < 8) {
                    // Stages 1 to 7 fire one aimed bullet every 60 frames at frames 20, 80, 140,
                    // ...; from stage 8 every 15 frames starting at frame 10.
                    if(ent % 60 == 20) {
                        a = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);    //角度受け取り
                        if(a < 0) a += 48;
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, a, 1.5f });
                    }
                }
                //ステージ８以降（８～１６）
                else {
                    if(ent % 15 == 10) {
                        a = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);    //角度受け取り
                        if(a < 0) a += 48;
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, a, 1.5f });
                    }
                }
            }

            //移動
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }
        else {
            DeadZako();
        }
    }

    //体力 6
    //スクロール中はスクロールに合わせて下に進む。
    //一定間隔で自機狙い弾を撃つ。
    void Shuniku () {
        // Turret that only drifts down at 1 pixel per frame while the scroll conditions below
        // hold, shooting at the target on a timer; its first 8 frames play an opening animation
        // during which it does not fire.
        int n = 0;

        //初期化
        if(ent == 0) {
            enlife = 6;

            encvx = 0;
            encvy = 0;

            enSR.flipX = false;
            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        //アニメ
        if(!endie) {

            //画像選択
            if(ent < 4) anic = 0;
            else if(ent < 8) anic = 1;
            else anic = 2;

            enSR.sprite = Chr[anic % 100];
        }

        if(!endie) {
            //スクロールに追従
            if(Game_FieldScrl.scrywc == 3 && Game_FieldScrl.scry < Game_StageInit.fldh * 24 - 400) {
                encvy = -1;
            }
            else {
                encvy = 0;
            }

            //弾を撃つ(1Pか2Pが存在しないなら撃たない)
            if(entarg >= 0) {
                //ステージ７（１～７）　単発
                if(Game_FinishJudge.stage < 8) {
                    // ent >= 8 keeps it from firing during the opening animation; stages 1 to 7
                    // fire once every 120 frames, at frames 40, 160, 280, ...
                    if(ent >= 8 && ent % 120 == 40) {
                        n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);    //角度受け取り
                        if(n < 0) n += 48;
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, n, 1.5f });
                    }
                }
                //ステージ８以降（８～１６）
                else {
                    if(ent >= 8 && ent % 60 == 10) {
                        //3方向撃ち
                        n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);    //角度受け取り
                        if(n < 0) n += 48;
                        // Three-way fan: the aimed bullet plus one 3 steps (22.5 degrees) to each
                        // side, every 60 frames from frame 10.
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, (n + 45) % 48, 1.5f });
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, n, 1.5f });
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, (n + 3) % 48, 1.5f });
                    }
                }
            }

            //移動
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }
        else {
            DeadZako();
        }
    }

    //体力 12
    //停止と自機への突進を繰り返す。
    //ステージ８以降は突進中に進行方向の逆へ弾を撃つ。
    void Nori () {
        // Alternates stops and dashes. ena[1] cycles 0..3 (odd = dash, even = stop; stops 0 and 2
        // spin the sprite in opposite senses), and ena[2] counts down the current phase. It begins
        // in dash phase 1 for 30 frames along its vertical spawn direction.
        int n = 0;

        //初期化
        if(ent == 0) {
            enlife = 12;

            ena[1] = 1;
            ena[2] = 30;

            encvx = 0;
            encvy = ena[0] * 4;
        }

        envx = 0;
        envy = 0;

        //アニメ
        if(!endie) {

            //画像選択
            switch((int)ena[1]) {
                case 0: //回転
                    // During stops the sprite spins through the 16 headings: anit counts 0..31 and
                    // n = anit / 2 advances one heading every 2 frames; stop 2 counts with +31 mod
                    // 32 to spin the other way.
                    anit[0] = (anit[0] + 1) % 32;
                    n = anit[0] / 2;
                    break;
                case 2: //逆回転
                    anit[0] = (anit[0] + 31) % 32;
                    n = anit[0] / 2;
                    break;
                case 1:
                case 3: //移動方向
                    n = Mathf.RoundToInt(Mathf.Atan2(encvy, encvx) / Mathf.PI * 8);
                    if(n < 0) n += 16;
                    break;
            }
            switch(n) {
                case 0: anic = 0; break;
                case 1: anic = 1; break;
                case 2: anic = 2; break;
                case 3: anic = 3; break;
                case 4: anic = 4; break;
                case 5: anic = 103; break;
                case 6: anic = 102; break;
                case 7: anic = 101; break;
                case 8: anic = 100; break;
                case 9: anic = 301; break;
                case 10: anic = 302; break;
                case 11: anic = 303; break;
                case 12: anic = 204; break;
                case 13: anic = 203; break;
                case 14: anic = 202; break;
                case 15: anic = 201; break;
            }
            enSR.sprite = Chr[anic % 100];
            enSR.flipX = anic / 100 % 2 == 1;
            enSR.flipY = anic / 200 % 2 == 1;
        }

        if(!endie) {
            // The phase timer is decremented before the test, so a phase set to 60 lasts 60
            // frames.
            ena[2]--;
            switch((int)ena[1] % 2) {
                case 0:
                    //停止　タイマー0で突進へ
                    if(ena[2] <= 0) {
                        // Stop ends: the dash velocity is the offset to the target divided by the
                        // dash length, so the enemy arrives where the target stood after exactly
                        // ena[2] frames. Example: target 90 pixels right and 60 below with a
                        // 30-frame dash gives velocity (3, -2).
                        ena[1] = (ena[1] + 1) % 4;
                        //ステージ１～７は60f、ステージ８～１６は30フレーム掛けて自機の位置へ
                        if(Game_FinishJudge.stage < 8)  ena[2] = 60;
                        else                            ena[2] = 30;

                        //自機の位置へ向かう速度にする
                        if(entarg >= 0) {
                            encvx = (bgFJ.myMC[entarg].GetPos().x - enx) / ena[2];
                            encvy = (bgFJ.myMC[entarg].GetPos().y - eny) / ena[2];
                        }
                        else {
                            //自機がいない場合は縦方向
                            encvx = 0;
                            encvy = ena[0] * 4f;
                        }
                    }
                    break;
                case 1:
                    //突進　タイマー0で停止へ
                    if(ena[2] <= 0) {
                        // Dash ends: hold still for 180 frames in stages 1 to 7, 60 from stage 8.
                        ena[1] = (ena[1] + 1) % 4;
                        //ステージ１～７は180f、ステージ８～１６は60f
                        if(Game_FinishJudge.stage < 8)  ena[2] = 180;
                        else                            ena[2] = 60;

                        //停止する
                        encvx = 0;
                        encvy = 0;
                    }

                    //弾生成　ステージ８以降、タイマーを4で割った余りが3のとき
                    if(Game_FinishJudge.stage >= 8 && (int)ena[2] % 4 == 3) {
                        // Dash bullets fly backward: atan2 of the negated velocity gives the
                        // opposite heading. (int)ena[2] % 4 == 3 fires on every fourth dash frame,
                        // for a 30-frame dash at timer 27, 23, ..., 3.
                        n = Mathf.RoundToInt(Mathf.Atan2(-encvy, -encvx) / Mathf.PI * 24); //今の速度の真逆に撃つ
                        if(n < 0) n += 48;
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, n, 1.5f });
                    }
                    break;
            }
            
            //移動
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }
        else {
            DeadZako();
        }
    }

    //体力 4
    //起動時にena[0]が2ならena[1]の方向へ、それ以外は自機の方向へ2ピクセル/フレームで進む。
    //自機を追尾する。自機がいない場合は直進(1.25ピクセル/フレーム「ステージ７まで」or 2.5ピクセル/フレーム「ステージ８～１６」)。
    void Aoen () {
        // Homing enemy. Its first heading comes from ena[1] in angle mode (ena[0] = 2, as the boss
        // summons spawn it) or points at the target otherwise; each frame it steers its velocity
        // toward a desired velocity by at most 0.125 per axis.
        float e1, e2;
        int n, m;

        //初期化
        if(ent == 0) {
            enlife = 4;

            // Angle mode: EBorn already stored settei[0] - 1 in ena[1], so ena[1] is a ready
            // 48-step heading.
            if(ena[0] == 2) {
                n = (int)ena[1]; //角度
                encvx = Mathf.Cos(n / 24f * Mathf.PI) * 2;
                encvy = Mathf.Sin(n / 24f * Mathf.PI) * 2;
            }
            else {
                //自機の方向、どっちもいないなら縦方向
                if(entarg >= 0) {
                    n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);
                    if(n < 0) n += 48;
                    encvx = Mathf.Cos(n / 24f * Mathf.PI) * 2;
                    encvy = Mathf.Sin(n / 24f * Mathf.PI) * 2;
                }
                else {
                    //ステージ７までなら1.25px/frame、ステージ８以降は2.5 px/frame
                    if(Game_FinishJudge.stage < 8) {
                        encvx = 0;
                        encvy = ena[0] * 1.25f;
                    }
                    else {
                        encvx = 0;
                        encvy = ena[0] * 2.5f;
                    }
                }
            }
        }

        envx = 0;
        envy = 0;

        //アニメ
        if(!endie) {

            //画像選択
            int tmp;
            tmp = Mathf.RoundToInt(Mathf.Atan2(encvy, encvx) / Mathf.PI * 8);
            if(tmp < 0) tmp += 16;
            switch(tmp) {
                case 0: anic = 0; break;
                case 1: anic = 1; break;
                case 2: anic = 2; break;
                case 3: anic = 3; break;
                case 4: anic = 4; break;
                case 5: anic = 103; break;
                case 6: anic = 102; break;
                case 7: anic = 101; break;
                case 8: anic = 100; break;
                case 9: anic = 301; break;
                case 10: anic = 302; break;
                case 11: anic = 303; break;
                case 12: anic = 204; break;
                case 13: anic = 203; break;
                case 14: anic = 202; break;
                case 15: anic = 201; break;
            }
            enSR.sprite = Chr[anic % 100];
            enSR.flipX = anic / 100 % 2 == 1;
            enSR.flipY = anic / 200 % 2 == 1;
        }

        if(!endie) {
            //自機狙い。mは目標の角度とする
            if(entarg >= 0) {
                // Desired velocity points at the target at 2.5 (stages 1 to 7) or 3.75. Because
                // each axis moves at most 0.125 per frame, turns are gradual. Example: from (0, 2)
                // toward a target straight to the right at 2.5, x needs 20 frames to reach 2.5
                // while y needs 16 to fall to 0.
                m = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);
                if(m < 0) m += 48;

                if(Game_FinishJudge.stage < 8) {
                    e1 = Mathf.Cos(m / 24f * Mathf.PI) * 2.5f;
                    e2 = Mathf.Sin(m / 24f * Mathf.PI) * 2.5f;
                }
                else {
                    e1 = Mathf.Cos(m / 24f * Mathf.PI) * 3.75f;
                    e2 = Mathf.Sin(m / 24f * Mathf.PI) * 3.75f;
                }

                //調整
                if(encvx > e1) { encvx = Mathf.Max(encvx - 0.125f, e1); }
                else if(encvx < e1) { encvx = Mathf.Min(encvx + 0.125f, e1); }
                if(encvy > e2) { encvy = Mathf.Max(encvy - 0.125f, e2); }
                else if(encvy < e2) { encvy = Mathf.Min(encvy + 0.125f, e2); }
            }
            else {
                //いない場合は方向を定めた直進
                if(ena[0] == 2) {
                    // Without a target, angle-mode spawns keep their given heading and others go
                    // vertical, at 1.25 or 2.5 per frame depending on the stage.
                    n = (int)ena[1]; //角度
                    //ステージ７までなら1.25px/frame、ステージ８以降は2.5 px/frame
                    if(Game_FinishJudge.stage < 8) {
                        encvx = Mathf.Cos(n / 24f * Mathf.PI) * 1.25f;
                        encvy = Mathf.Sin(n / 24f * Mathf.PI) * 1.25f;
                    }
                    else {
                        encvx = Mathf.Cos(n / 24f * Mathf.PI) * 2.5f;
                        encvy = Mathf.Sin(n / 24f * Mathf.PI) * 2.5f;
                    }
                }
                else {
                    //縦方向
                    //ステージ７までなら1.25px/frame、ステージ８以降は2.5 px/frame
                    if(Game_FinishJudge.stage < 8) {
                        encvx = 0;
                        encvy = ena[0] * 1.25f;
                    }
                    else {
                        encvx = 0;
                        encvy = ena[0] * 2.5f;
                    }
                }
            }

            //移動
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }
        else {
            DeadZako();
        }
    }

    //体力 8
    //45フレーム毎に2.5ピクセル/フレーム、5ピクセル/フレーム、停止を繰り返して縦に進む。
    //自機と高さが近いとき左右に弾を撃つ。
    void Hochi () {
        //初期化
        if(ent == 0) {
            // Walks vertically on a 45-frame cycle (2.5 per frame from frame 0, 5 from frame 15,
            // stopped from frame 30) and only shoots sideways while the target is within 96 pixels
            // vertically. The sprite is fixed at spawn.
            enlife = 8;

            encvx = 0;
            encvy = ena[0] * 2.5f;

            enSR.sprite = Chr[0];
            enSR.flipX = false;
            // Only the vertical flip depends on direction: a spawn moving down (ena[0] = -1) is
            // drawn upside down.
            enSR.flipY = ena[0] == -1;
        }

        envx = 0;
        envy = 0;

        if(!endie) {
            if(ent % 45 == 0) {
                encvy = ena[0] * 2.5f;
            }
            if(ent % 45 == 15) {
                encvy = ena[0] * 5;
            }
            if(ent % 45 == 30) {
                encvy = 0;
            }

            //弾を撃つ(1Pか2Pが存在しないなら撃たない)　ステージ１～７は停止時、ステージ８以降は15F毎
            if(entarg >= 0 && Mathf.Abs(bgFJ.myMC[entarg].GetPos().y - eny) < 96f) {
                // Bullets go left and right at angles 24 and 0. Stages 1 to 7 fire once per cycle
                // when it stops (frame 30 of 45); later stages every 15 frames.
                if(Game_FinishJudge.stage < 8) {
                    // 停止時　30
                    if(ent % 45 == 30) {
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, 0, 1.5f });
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, 24, 1.5f });
                    }
                }
                else {
                    if(ent % 15 == 0) {
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, 0, 1.5f });
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, 24, 1.5f });
                    }
                }
            }

            //移動
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }
        else {
            DeadZako();
        }
    }

    //体力 4
    //起動時に4ピクセル/フレームで縦に進む。
    //縦移動と自機側への横移動を繰り返す。
    //ステージ８以降は進行方向に弾を撃つ。
    void Jougi () {
        //初期化
        if(ent == 0) {
            // Alternates a vertical run and a sideways slide toward the target's x at speed 3.
            // Stages 1 to 7 use a 60-frame cycle (run from 0 at 2.5, slide from 45); stage 8 and
            // later a 45-frame cycle (run from 0 at 3.75, slide from 30) with bullets.
            enlife = 4;

            encvx = 0;
            encvy = ena[0] * 4;

            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        //アニメ
        if(!endie) {
            // A zero horizontal speed shows sprite 0; sliding plays a four-picture loop at 2
            // frames each, in reverse order for the other direction.
            if(encvx == 0) {
                anic = 0;
            }
            else {
                if(encvx < 0) {
                    anit[0] = (anit[0] + 1) % 8;
                    switch(anit[0] / 2) {
                        case 0: anic = 0; break;
                        case 1: anic = 1; break;
                        case 2: anic = 2; break;
                        case 3: anic = 101; break;
                    }
                }
                else {
                    anit[0] = (anit[0] + 1) % 8;
                    switch(anit[0] / 2) {
                        case 0: anic = 0; break;
                        case 1: anic = 101; break;
                        case 2: anic = 2; break;
                        case 3: anic = 1; break;
                    }
                }
            }
            enSR.sprite = Chr[anic % 100];
            enSR.flipX = anic / 100 % 2 == 1;
        }

        if(!endie) {
            if(Game_FinishJudge.stage < 8) {
                if(ent % 60 == 0) {
                    encvx = 0;
                    encvy = ena[0] * 2.5f;
                }
                if(ent % 60 == 45) {
                    if(entarg >= 0) {
                        // Unity's Mathf.Sign returns 1 for zero, so a target directly above or
                        // below makes it slide right.
                        encvx = Mathf.Sign(bgFJ.myMC[entarg].GetPos().x - enx) * 3;
                        encvy = 0;
                    }
                    else {
                        encvx = 0;
                        encvy = 0;
                    }
                }
            }
            else {
                if(ent % 45 == 0) {
                    encvx = 0;
                    encvy = ena[0] * 3.75f;
                }
                if(ent % 45 == 30) {
                    if(entarg >= 0) {
                        encvx = Mathf.Sign(bgFJ.myMC[entarg].GetPos().x - enx) * 3;
                        encvy = 0;
                    }
                    else {
                        encvx = 0;
                        encvy = 0;
                    }
                }

                //弾を撃つ　タイマー0/30/35/40に２連
                if(ent % 45 == 0 || ent % 45 == 30 || ent % 45 == 35 || ent % 45 == 40) {
                    for(int i = 0; i < 2; i++) {
                        // ena[0] * -12 + 24 is 12 (up) for ena[0] = 1 and 36 (down) for -1, along
                        // its vertical travel; two bullets at 1.5 and 2.25 fly in a line at frames
                        // 0, 30, 35 and 40 of each cycle.
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, ena[0] * -12 + 24, i * 0.75f + 1.5f });
                    }
                }
            }

            //移動
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }
        else {
            DeadZako();
        }
    }

    //体力 4
    //起動時に2ピクセル/フレームで縦に進む。
    //進行方向に弾を撃つ。
    void Katta () {
        //初期化
        if(ent == 0) {
            // Moves vertically at 2 per frame and shoots kind-2 bullets along its travel
            // direction; a spawn moving down is mirrored both ways.
            enlife = 4;

            encvx = 0;
            encvy = ena[0] * 2;

            enSR.sprite = Chr[0];
            enSR.flipX = ena[0] == -1;
            enSR.flipY = ena[0] == -1;
        }

        envx = 0;
        envy = 0;

        if(!endie) {
            //弾を撃つ(1Pか2Pが存在しないなら撃たない)　ステージ１～７なら90フレーム中６０、ステージ８では６０フレーム中５０
            if(entarg >= 0) {
                // Stages 1 to 7: a single bullet at frame 60 of every 90; stage 8 and later: a
                // pair at frame 50 of every 60.
                if(Game_FinishJudge.stage < 8) {
                    //単発
                    if(ent % 90 == 60) {
                        soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 2, ena[0] * -12 + 24, 1.5f });
                    }
                }
                else {
                    //左右に２発
                    if(ent % 60 == 50) {
                        soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                        // i takes -1 and 1, placing the pair 8 pixels left and right of centre.
                        for(int i = -1; i < 2; i += 2) {
                            enpEB.EnemyBorn(-1, 19, enx + 8 * i, eny, null, new float[] { 2, ena[0] * -12 + 24, 1.5f });
                        }
                    }
                }
            }

            //移動
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }
        else {
            DeadZako();
        }
    }
	
    //体力 8
    //起動時にena[0]が2ならena[1]の方向へ、それ以外は下方向に2ピクセル/フレームで進む。
    //一定時間で全方位に弾を撒いて消える。
    void Bigshot () {
        // Drifts at speed 2 (straight down, or along ena[1] in angle mode) and bursts into a ring
        // of bullets at frame 180, or frame 90 in angle mode, removing itself in the same frame.
        int a;

        //初期化
        if(ent == 0) {
            enlife = 8;

            if(ena[0] == 2) {
                a = (int)ena[1]; //角度
                encvx = Mathf.Cos(a / 24f * Mathf.PI) * 2;
                encvy = Mathf.Sin(a / 24f * Mathf.PI) * 2;
            }
            else {
                //下方向に2
                encvx = 0;
                encvy = -2;
            }

            enSR.flipX = false;
            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        //アニメ
        if(!endie) {

            //画像選択
            anit[0] = (anit[0] + 1) % 8;
            // Eight-tick loop at 2 ticks per picture, showing 0, 1, 2, 1.
            switch(anit[0] / 2) {
                case 0: anic = 0; break;
                case 2: anic = 2; break;
                default: anic = 1; break;
            }
            enSR.sprite = Chr[anic];
        }

        if(!endie) {
            //撃つ フレーム180、ena[0]が2ならフレーム90
            if(ent >= 180 || (ent >= 90 && ena[0] == 2)) {
                soundM.sePlay(8, 0.375f * Title_ButtonCtrl.sevol);
                // Twelve bullets at i * 4 steps, one every 30 degrees; from stage 8 a second ring
                // offset by 2 steps (15 degrees) flies faster at 2.25.
                for(int i = 0; i < 12; i++) {
                    if(Game_FinishJudge.stage < 8) {
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 3, i * 4, 1.5f });
                    }
                    else {
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, i * 4, 1.5f });
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, i * 4 + 2, 2.25f });
                    }
                }
                // Bursting is not a kill: it goes straight to DestroyEnemy, so DamageEnemy's
                // gauge, item and revenge logic does not run.
                DestroyEnemy(false);
                return;
            }

            //移動
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }
        else {
            DeadZako();
        }
    }
	
    //体力 20(ステージ８以降は60)
    //下方向に0.5ピクセル/フレームで進む。
    void Kezuri () {
        //初期化
        if(ent == 0) {
            // Slow, tough block that never shoots; only its life depends on the stage.
            // OnTriggerStay2D also exempts it from the blast entirely.
            if(Game_FinishJudge.stage < 8) {
                enlife = 20;
            }
            else {
                enlife = 60;
            }

            encvx = 0;
            encvy = -0.5f;

            enSR.sprite = Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        if(!endie) {
            //移動
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }
        else {
            DeadZako();
        }
    }
	
    //体力 6
    //縦に進みながら左右に揺れる。
    void Hasami () {
        //初期化
        if(ent == 0) {
            // Starts drifting sideways toward the target's side (or by ena[0] with no target) at 2
            // per frame while moving vertically at 4.5 or 6.75 depending on the stage.
            enlife = 6;

            if(entarg >= 0) {
                encvx = Mathf.Sign(bgFJ.myMC[entarg].GetPos().x - enx) * 2;
            }
            else {
                encvx = ena[0] * 2;
            }
            if(Game_FinishJudge.stage < 8) {
                encvy = ena[0] * 4.5f;
            }
            else {
                encvy = ena[0] * 6.75f;
            }

            enSR.flipY = ena[0] == -1;
        }

        envx = 0;
        envy = 0;

        //アニメ
        if(!endie) {
            anit[0] = (anit[0] + 1) % 8;
            if(encvx == 0) {
                anic = 0;
            }
            else {
                if(encvx < 0) {
                    switch(anit[0] / 2) {
                        case 0: anic = 0; break;
                        case 1: anic = 1; break;
                        case 2: anic = 2; break;
                        case 3: anic = 101; break;
                    }
                }
                else {
                    switch(anit[0] / 2) {
                        case 0: anic = 0; break;
                        case 1: anic = 101; break;
                        case 2: anic = 2; break;
                        case 3: anic = 1; break;
                    }
                }
            }
            enSR.sprite = Chr[anic % 100];
            enSR.flipX = anic / 100 % 2 == 1;
        }

        if(!endie) {
            //24フレーム周期で横速度を変える
            if(ent % 24 == 4) {
                // 24-frame weave: horizontal speed doubles at frame 4, halves back at 12 and
                // reverses at 20. Example: 2 becomes 4 at frame 4, 2 at frame 12 and -2 at frame
                // 20, then -4 at frame 28.
                encvx *= 2;
            }
            if(ent % 24 == 12) {
                encvx /= 2;
            }
            if(ent % 24 == 20) {
                encvx = -encvx;
            }

            //移動
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }
        else {
            DeadZako();
        }
    }
	
    //体力 50
    //起動時に6ピクセル/フレームで縦に進み、縦位置340で止まる。
    //多方位弾を撃つ。
    void Memo () {
        //初期化
        if(ent == 0) {
            // Flies in vertically at 6 per frame, parks at y 340, then fires rings; when killed it
            // runs DeadMidz instead of DeadZako.
            enlife = 50;

            encvx = 0;
            encvy = ena[0] * 6;

            enSR.sprite = Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        if(!endie) {
            //位置情報チェック
            if(encvy != 0 && ena[0] * (eny - 200) > ena[0] * 140) {
                eny = 340;
                encvy = 0;
            }

            //弾を撃つ(1Pか2Pが存在しないなら撃たない)　多方位弾
            if(entarg >= 0) {
                //ステージ７までは8方位弾
                if(Game_FinishJudge.stage < 8) {
                    if(ent % 90 == 80) {
                        for(int i = 0; i < 8; i++) {
                            // Eight bullets 6 steps (45 degrees) apart. From stage 8 a ring fires
                            // at frame 30 and a ring rotated by 3 steps at frame 70 of every 80.
                            enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 3, i * 6, 1.5f });
                        }
                    }
                }
                else {
                    if(ent % 80 == 30) {
                        for(int i = 0; i < 8; i++) {
                            enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, i * 6, 1.5f });
                        }
                    }
                    if(ent % 80 == 70) {
                        for(int i = 0; i < 8; i++) {
                            enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, i * 6 + 3, 1.5f });
                        }
                    }
                    //追加射撃
                    if(ent % 120 == 5 || ent % 120 == 15 || ent % 120 == 25) {
                        soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                        // Plus kind-2 bullets straight down (angle 36) at frames 5, 15 and 25 of
                        // every 120.
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 2, 36, 1.5f });
                    }
                }
            }

            //移動
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }
        else {
            DeadMidz();
        }
    }
	
    //アイテム
    //ena[1]の方向に2ピクセル/フレームで進み、画面端で跳ね返る。
    void Item () {
        //初期化
        if(ent == 0) {
            //ena[1]の方向に移動
            encvx = Mathf.Cos(ena[1] / 24f * Mathf.PI) * 2;
            // Speed 2 along ena[1]; DamageEnemy spawns items at one of twelve angles 2, 6, ...,
            // 46.
            encvy = Mathf.Sin(ena[1] / 24f * Mathf.PI) * 2;

            enSR.flipX = false;
            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        //アニメ
        anit[0] = (anit[0] + 1) % 16;
        // Four pictures, four frames each; items have no life or death handling and simply keep
        // bouncing until collected.
        anic = anit[0] / 4;
        enSR.sprite = Chr[anic];

        //移動判定
        if(Mathf.Abs(enx - 120) > 108) {
            // Bounce: outside x 12..228 the item is clamped to the edge and its horizontal speed
            // is pointed back inward. Example: enx 230 gives sign +1, so enx becomes 228 and encvx
            // becomes -|encvx|.
            enx = Mathf.Sign(enx - 120) * 108 + 120;
            encvx = -Mathf.Sign(enx - 120) * Mathf.Abs(encvx);
        }
        //移動判定
        if(Mathf.Abs(eny - 200) > 148) {
            // The same for y against the range 52..348.
            eny = Mathf.Sign(eny - 200) * 148 + 200;
            encvy = -Mathf.Sign(eny - 200) * Mathf.Abs(encvy);
        }

        //移動
        envx += encvx;
        envy += encvy;
        enx += envx;
        eny += envy;
    }

    //体力 300～450(ステージ８以降は1.5倍)
    void Boss () {
        //初期化
        if(ent == 0) {
            // First frame only: switches the music, records the track in Game_StageInit.obgm and
            // sets life from the boss number in ena[0].
            soundM.bgmPlay(9, 0.25f * Title_ButtonCtrl.bgmvol);
            Game_StageInit.obgm = 9;

            //ena[0]はボスの番号
            if(ena[0] == 7) {
                enlife = 450;
            }
            else {
                enlife = 300;
            }
            if(Game_FinishJudge.stage >= 8) {
                // Stage 8 and later multiply life by 3/2 in integers: 300 becomes 450 and 450
                // becomes 675.
                enlife *= 3; enlife /= 2;
            }

            //登場中
            ena[1] = -2;

            // ena[1] = -2 marks the entry: the boss flies down at 6 per frame from its spawn
            // point.
            encvx = 0;
            encvy = -6;

            enSR.sprite = Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;
            // Full opacity is restored because boss 7's animation changes the colour.
            enSR.color = new Color(1, 1, 1, 1);
        }

        envx = 0;
        envy = 0;

        //アニメ
        if(!endie) {
            if(ena[0] == 7) Boss_7_Anime();
        }

        if(!endie) {
            //縦位置340で停止
            if(ena[1] == -2) {
                // Entry ends below y 340: the boss snaps to 340 and ena[1] = -1 tells the pattern
                // routine to set itself up on its next call.
                if(eny < 340) {
                    ena[1] = -1;
                    eny = 340;
                    encvy = 0;
                }
            }
            else {
                // Every Boss_N shares the convention that ena[1] == -1 means set up timers and
                // speeds and then start; they keep ena[1] at 0 or above afterwards, so Boss keeps
                // calling them.
                switch((int)ena[0]) {
                    case 0: Boss_0(); break;
                    case 1: Boss_1(); break;
                    case 2: Boss_2(); break;
                    case 3: Boss_3(); break;
                    case 4: Boss_4(); break;
                    case 5: Boss_5(); break;
                    case 6: Boss_6(); break;
                    case 7:
                        //ステージ７までなら
                        if(Game_FinishJudge.stage < 8) {
                            Boss_7_No();
                        }
                        else {
                            Boss_7_Ex();
                        }
                        break;
                }
            }

            //移動
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }
        else {
            DeadBoss();
        }
    }

    //========================================
    //ボス0
    //========================================
    void Boss_0() {
        // Sways left and right on a 240-frame cycle and fires on a separate 225-frame shot timer.
        if(ena[1] == -1) {
            //初期化
            ena[1] = 0;                //行動モード
            // The shot timer counts 224 down to 0: the side pair fires at 0 and the fan at 150 and
            // 75.
            ena[2] = 15 * 15;          //射撃タイマー 225
            ena[3] = 0;                //未使用
            ena[4] = 30 * 8;           //移動タイマー 240

            encvx = 1.875f;
            encvy = 0;
        }
        else if(ena[1] >= 0) {
            ena[2] -= 1;
            if(Game_FinishJudge.stage < 8) {
                //タイマー0で左右から下向きの弾
                if(ena[2] == 0) {
                    soundM.sePlay(11, 0.375f * Title_ButtonCtrl.sevol);
                    for(int i = 0; i < 2; i++) {
                        // Two downward kind-2 bullets from 26 pixels either side of centre.
                        enpEB.EnemyBorn(-1, 19, enx - 26 + i * 52, eny, null, new float[] { 2, 36, 2.25f });
                    }
                }

                //75f毎　5方位弾と4方位弾
                else if(ena[2] % 75 == 0) {
                    soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                    for(int i = 0; i < 5; i++) {
                        // Five bullets at 24, 30, 36, 42 and 0 cover the lower half from left to
                        // right, and four slower ones at 27, 33, 39 and 45 fill the gaps between
                        // them.
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 3, (i * 6 + 24) % 48, 2.25f });
                    }
                    for(int i = 0; i < 4; i++) {
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 3, i * 6 + 27, 1.5f });
                    }
                }
            }
            else {
                //ステージ８以降
                if(ena[2] == 0) {
                    soundM.sePlay(11, 0.375f * Title_ButtonCtrl.sevol);
                    for(int i = 0; i < 2; i++) {
                        for(int j = 0; j < 3; j++) {
                            // From stage 8 each side fires three bullets in a line at speeds 1.5,
                            // 2.25 and 3.
                            enpEB.EnemyBorn(-1, 19, enx - 26 + i * 52, eny, null, new float[] { 2, 36, j * 0.75f + 1.5f });
                        }
                    }
                }
                else if(ena[2] % 45 == 0) {
                    soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                    // Thirteen bullets every 2 steps from 24 to 48 (wrapped to 0) plus twelve
                    // slower ones on the odd steps 25..47 form a dense lower half-ring every 45
                    // frames.
                    for(int i = 0; i < 13; i++) {
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, (i * 2 + 24) % 48, 2.25f });
                    }
                    for(int i = 0; i < 12; i++) {
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, i * 2 + 25, 1.5f });
                    }
                }
            }
            
            if(ena[2] <= 0) {
                ena[2] = 15 * 15;
            }

            ena[4]--;
            // Sway: encvx starts at 1.875 and loses 0.03125 per frame for 120 frames, reaching
            // -1.875, then gains it back over the next 120, so it swings right, then left, and is
            // back at the start speed when the timer resets.
            if(ena[4] >= 30 * 4) {
                encvx -= 0.03125f;    //減速
            }
            else {
                encvx += 0.03125f;    //加速
            }
            if(ena[4] <= 0) {
                ena[4] = 30 * 8;
            }
        }
    }
    
    //========================================
    //ボス1
    //========================================
    void Boss_1() {
        // Drifts with a vertical bob on a 180-frame movement cycle while firing aimed volleys
        // every 180 frames and rings every 90 (45 from stage 8).
        int n;

        if(ena[1] == -1) {
            //初期化
            ena[1] = 0;            //行動モード
            ena[2] = 12 * 15;      //射撃タイマー
            ena[3] = 0;            //未使用
            ena[4] = 12 * 15;      //移動タイマー

            // Horizontal speed 1.40625 drops by 0.03125 for 90 frames to -1.40625, then climbs
            // back; the 0.25 vertical speed flips sign every 45 frames.
            encvx = 1.40625f;  //入場速度
            encvy = 0.25f;
        }
        else if(ena[1] >= 0) {
            // Timer counts 179 down to 0: the aimed volley fires at 0, and the ring test ena[2] %
            // 90 fires at 90 and at 0, so both patterns fire together at 0.
            ena[2] -= 1;
            if(Game_FinishJudge.stage < 8) {
                //自機狙い弾
                if(ena[2] == 0 && entarg >= 0) {
                    soundM.sePlay(11, 0.375f * Title_ButtonCtrl.sevol);
                    n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);    //角度受け取り

                    if(n < 0) n += 48;
                    //速度違いの３発
                    for(int i = 0; i < 3; i++) {
                        // Three bullets on one line at speeds 1.5, 2.25 and 3.
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, n, i * 0.75f + 1.5f });
                    }
                }

                //90f毎 6方位弾
                if(ena[2] % 90 == 0) {
                    soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                    for(int i = 0; i < 6; i++) {
                        // Six bullets at 26, 30, ..., 46 in 4-step (30 degree) spacing cover the
                        // lower half without the exact horizontals.
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, i * 4 + 26, 1.5f });
                    }
                }
            }
            else {
                //ステージ８以降
                if(ena[2] == 0 && entarg >= 0) {
                    soundM.sePlay(11, 0.375f * Title_ButtonCtrl.sevol);
                    n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);    //角度受け取り

                    if(n < 0) n += 48;
                    //速度違いの５発と左右
                    for(int i = 0; i < 5; i++) {
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, n, i * 0.75f + 1.5f });
                    }
                    // From stage 8 two fast bullets are added 3 steps either side of the aim.
                    enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, (n + 45) % 48, 3f });
                    enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, (n + 3) % 48, 3f });
                }
                //45f毎 12方位弾
                if(ena[2] % 45 == 0) {
                    soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                    for(int i = 0; i < 12; i++) {
                        for(int j = 0; j < 2; j++) {
                            // Twelve directions on the odd steps 25..47, each fired at speeds 1.5
                            // and 2.25.
                            enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, i * 2 + 25, j * 0.75f + 1.5f });
                        }
                    }
                }
            }

            if(ena[2] <= 0) {
                ena[2] = 12 * 15;				//タイマー初期化
            }
            ena[4]--;
            if(ena[4] >= 90) {
                encvx -= 0.03125f;         //減速
            }
            else {
                encvx += 0.03125f;         //加速
            }
            if(ena[4] % 45 == 0) {
                encvy = -encvy;         //上下反転
            }
            if(ena[4] <= 0) {
                ena[4] = 12 * 15;				//タイマー初期化
            }
        }
    }

    //========================================
    //ボス2
    //========================================
    void Boss_2() {
        // Alternates two firing phases every 180 frames (ena[1]) and, independently, two movement
        // phases every 180 frames (ena[3]); cpo lists eight muzzle offsets on a 24-pixel ring.
        int n;
        // Points 45 degrees apart counterclockwise from the right; 17 approximates 24 * cos 45
        // degrees.
        Vector2[] cpo = new Vector2[]{
            new Vector2(24, 0), new Vector2(17, 17), new Vector2(0, 24), new Vector2(-17, 17),
            new Vector2(-24, 0), new Vector2(-17, -17), new Vector2(0, -24), new Vector2(17, -17)
        };

        if(ena[1] == -1) {
            //初期化
            ena[1] = 0;            //行動モード
            ena[2] = 12 * 15;      //行動モードのタイマー
            ena[3] = 0;            //移動モード
            ena[4] = 12 * 15;      //移動タイマー

            encvx = -2.109375f; //入場速度
            encvy = 0;
        }
        else if(ena[1] >= 0) {
            ena[2] -= 1;
            
            switch((int)ena[1]) {
                case 0:
                    if(Game_FinishJudge.stage < 8) {
                        //周囲5か所から自機狙い弾
                        if(ena[2] % 90 == 75) {
                            if(entarg >= 0) {
                                soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                                for(int i = 0; i < 5; i++) {
                                    // Stages 1 to 7 use the first five muzzles (right, over the
                                    // top, to left) and aim each bullet from its own muzzle
                                    // position.
                                    n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - (eny + cpo[i].y), bgFJ.myMC[entarg].GetPos().x - (enx + cpo[i].x)) / Mathf.PI * 24);    //角度受け取り
                                    if(n < 0) n += 48;

                                    enpEB.EnemyBorn(-1, 19, enx + cpo[i].x, eny + cpo[i].y, null, new float[] { 1, n, 1.5f });
                                }
                            }
                        }
                        //下向きの弾を右・中・左に
                        else if(ena[2] % 30 == 15) {
                            soundM.sePlay(11, 0.375f * Title_ButtonCtrl.sevol);
                            for(int i = 0; i < 3; i++) {
                                // Three downward bullets at -16, 0 and +16 pixels from centre.
                                enpEB.EnemyBorn(-1, 19, enx - 16 + i * 16, eny, null, new float[] { 2, 36, 2.25f });
                            }
                        }
                    }
                    else {
                        //ステージ８以降（８～１６）
                        if(ena[2] % 90 == 75) {
                            if(entarg >= 0) {
                                soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                                for(int i = 0; i < 8; i++) {
                                    n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - (eny + cpo[i].y), bgFJ.myMC[entarg].GetPos().x - (enx + cpo[i].x)) / Mathf.PI * 24);    //角度受け取り
                                    if(n < 0) n += 48;

                                    enpEB.EnemyBorn(-1, 19, enx + cpo[i].x, eny + cpo[i].y, null, new float[] { 1, n, 2.25f });
                                }
                            }
                        }
                        //6方位弾と下向きの弾を右・中・左に
                        else if(ena[2] % 30 == 15) {
                            soundM.sePlay(11, 0.375f * Title_ButtonCtrl.sevol);

                            for(int i = 0; i < 6; i++) {
                                enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, i * 4 + 26, 1.5f });
                            }
                            for(int i = 0; i < 3; i++) {
                                for(int j = 0; j < 3; j++) {
                                    enpEB.EnemyBorn(-1, 19, enx - 16 + i * 16, eny, null, new float[] { 2, 36, j * 0.75f + 1.5f });
                                }
                            }
                        }
                    }
                    // Phase switch after 180 frames.
                    if(ena[2] <= 0) {
                        ena[1] = 1;
                        ena[2] = 12 * 15;
                    }
                    break;
                case 1:
                    if(Game_FinishJudge.stage < 8) {
                        //12方位弾
                        if(ena[2] == 20) {
                            // Firing phase 1 in stages 1 to 7 fires once, at timer 20: twelve
                            // bullets at 2, 6, ..., 46.
                            soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                            for(int i = 0; i < 12; i++) {
                                enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 3, i * 4 + 2, 2.25f });
                            }
                        }
                    }
                    else {
                        //２４方位
                        if(ena[2] == 20) {
                            soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                            for(int i = 0; i < 24; i++) {
                                // From stage 8: a 24-way ring at timer 20, and 12-way rings
                                // alternating between even angles and angles offset by 2 at timers
                                // 160, 140, ..., 40.
                                enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, i * 2, 2.25f });
                            }
                        }
                        //１２方位
                        else if(ena[2] > 0 && ena[2] % 40 == 0) {
                            soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                            for(int i = 0; i < 12; i++) {
                                enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, i * 4, 2.25f });
                            }
                        }
                        else if(ena[2] > 0 && ena[2] % 40 == 20) {
                            soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                            for(int i = 0; i < 12; i++) {
                                enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, i * 4 + 2, 2.25f });
                            }
                        }
                    }

                    if(ena[2] <= 0) {
                        ena[1] = 0;
                        ena[2] = 12 * 15;
                    }
                    break;
            }
            ena[4]--;
            switch((int)ena[3]) {
                case 0: //横移動
                    // Horizontal phase: speed starts at -2.109375, gains 0.046875 per frame for 90
                    // frames to +2.109375, then loses it again, swinging out and back.
                    if(ena[4] >= 90) {
                        encvx += 0.046875f;			//加速
                    }
                    else {
                        encvx -= 0.046875f;			//減速
                    }
                    if(ena[4] <= 0) {
                        ena[3] = 1;
                        ena[4] = 12 * 15;
                        encvx = 0;
                        // Vertical phase: starts at -2.796875 and gains 0.03125 per frame,
                        // crossing zero after about 90 frames, so it dips down and climbs back
                        // within its 180 frames.
                        encvy = -2.796875f;
                    }
                    break;
                case 1: //縦移動
                    encvy += 0.25f * 0.125f;				//加速
                    if(ena[4] <= 0) {
                        ena[3] = 0;
                        ena[4] = 12 * 15;
                        encvx = -2.109375f; //入場速度
                        encvy = 0;
                    }
                    break;
            }
        }
    }

    //========================================
    //ボス3
    //========================================
    void Boss_3() {
        // Cycles wait (30 frames) and fire (216 frames) in ena[1], and separately slides to a
        // random x in 30 frames then stands 216 frames in ena[3]; both start together with equal
        // lengths, so it moves while waiting and stands while firing.
        int n = 0;
        if(ena[1] == -1) {
            //初期化
            ena[1] = 0;            //行動モード
            ena[2] = 2 * 15;       //行動モードのタイマー 30
            ena[3] = 0;            //移動モード
            ena[4] = 2 * 15;       //移動タイマー

            // Integer Random.Range excludes its upper bound, so the x goal is 40..199; dividing by
            // the 30-frame timer makes it arrive exactly when the slide ends.
            encvx = (Random.Range(40, 200) - enx) / ena[4];       //ランダムな横位置へ向かう速さ
            encvy = 0;
        }
        else if(ena[1] >= 0) {

            //行動モード別処理
            ena[2] -= 1;

            switch ((int)ena[1]) {
                case 0: //待機
                    //タイマー終了で次の状態へ
                    if(ena[2] <= 0) {
                        ena[1] = 1;
                        ena[2] = 18 * 12;   //216
                    }
                    break;
                case 1: //射撃
                    if(Game_FinishJudge.stage < 8) {
                        //自機狙い4方向弾
                        if(ena[2] == 6 * 18 && entarg >= 0) {
                            soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                            // Stages 1 to 7: at timer 108 a four-way spread at -3, -1, +1 and +3
                            // steps from the aim, leaving the aim line itself open. Angles above
                            // 47 are fine because En_Shot only takes their cosine and sine.
                            n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);
                            if(n < 0) n += 48;
                            enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 3, n + 45, 2.25f });
                            enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 3, n + 47, 2.25f });
                            enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 3, n + 1, 2.25f });
                            enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 3, n + 3, 2.25f });
                        }

                        //16f毎に左右対称の弾
                        if(ena[2] % 16 == 2) {
                            // Mirror fan every 16 frames. ena[2] / 72 picks the third of the
                            // phase, and k, the offset from straight down (36), runs 17 to 0, then
                            // 0 to 17, then 17 to 0 as the timer runs down. Adding 84 (36 + 48)
                            // keeps the value non-negative before %, since C# % keeps the sign of
                            // a negative left operand.
                            switch((int)ena[2] / (18 * 4)) {
                                case 0:
                                    for(int i = -1; i < 2; i += 2) {
                                        // Example: timer 66 (66 % 16 == 2) gives k = 16, so the
                                        // pair flies at (84 - 16) % 48 = 20 and (84 + 16) % 48 =
                                        // 4.
                                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, ((int)ena[2] / 4 * i + 84) % 48, 1.5f });
                                    }
                                    break;
                                case 1:
                                    for(int i = -1; i < 2; i += 2) {
                                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, ((17 - ((int)ena[2] / 4 - 18)) * i + 84) % 48, 1.5f });
                                    }
                                    break;
                                case 2:
                                    for(int i = -1; i < 2; i += 2) {
                                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, (((int)ena[2] / 4 - 36) * i + 84) % 48, 1.5f });
                                    }
                                    break;
                            }
                        }
                    }
                    else {
                        //自機狙い4方向弾
                        if(ena[2] % (18 * 4) == 0 && entarg >= 0) {
                            // From stage 8 the four-way spread fires at timer 144, 72 and 0, and
                            // only the one at 0 passes the ena[2] / 72 == 0 test and adds the
                            // centre bullet.
                            soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                            n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);
                            if(n < 0) n += 48;
                            enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, n + 45, 2.25f });
                            enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, n + 47, 2.25f });
                            enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, n + 1, 2.25f });
                            enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, n + 3, 2.25f });
                            //５方位
                            if((int)ena[2] / 72 == 0) {
                                enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, n, 2.25f });
                            }
                        }
                        //4f毎に左右対称の弾
                        if(ena[2] % 4 == 2) {
                            // Mirror fan every 4 frames instead of 16; in the middle third the
                            // constant is 18, so its offsets run 1..18.
                            switch((int)ena[2] / (18 * 4)) {
                                case 0:
                                    for(int i = -1; i < 2; i += 2) {
                                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, ((int)ena[2] / 4 * i + 84) % 48, 1.5f });
                                    }
                                    break;
                                case 1:
                                    for(int i = -1; i < 2; i += 2) {
                                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, ((18 - ((int)ena[2] / 4 - 18)) * i + 84) % 48, 1.5f });
                                    }
                                    break;
                                case 2:
                                    for(int i = -1; i < 2; i += 2) {
                                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, (((int)ena[2] / 4 - 36) * i + 84) % 48, 1.5f });
                                    }
                                    break;
                            }
                        }
                    }

                    if(ena[2] <= 0) {
                        ena[1] = 0;
                        ena[2] = 2 * 15;            //待機に戻る
                    }
                    break;
            }
            ena[4]--;

            //常時移動処理
            switch((int)ena[3]) {
                case 0: //左右へ移動
                    if(ena[4] <= 0) {
                        ena[3] = 1;
                        ena[4] = 12 * 18;
                        encvx = 0;
                        break;
                    }
                    break;
                case 1: //停止状態
                    if(ena[4] <= 0) {
                        ena[3] = 0;
                        ena[4] = 2 * 15;
                        // A new random slide target is drawn each time the standing phase ends.
                        encvx = (Random.Range(40, 200) - enx) / ena[4];
                    }
                    break;
            }
        }
    }

    //========================================
    //ボス4
    //========================================
    void Boss_4() {
        // Jumps to random points (40 frames to a spot in x 40..199, y 160..319) and pauses 144
        // frames, firing rotating rings on its own timer and aimed bursts while paused.
        int n;

        if(ena[1] == -1) {
            //初期化
            ena[1] = 0;            //行動モード
            // Starting the shot timer at 1 makes the first ring fire on the first running frame: 1
            // - 1 = 0 and 0 % 60 == 0.
            ena[2] = 1;			   //射撃タイマー
            ena[3] = 0;            //移動モード
            ena[4] = 40;           //移動タイマー

            encvx = (Random.Range(40, 200) - enx) / ena[4];    //ランダムな位置へ
            encvy = (Random.Range(160, 320) - eny) / ena[4];
        }
        else if(ena[1] >= 0) {

            //射撃処理
            ena[2]--;

            if(Game_FinishJudge.stage < 8) {
                //8方位弾
                if(ena[2] % 60 == 0) {
                    soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                    for(int i = 0; i < 8; i++) {
                        // Eight bullets 6 steps apart; (ena[2] / 60) * 3 rotates every other ring
                        // by 3 steps. Example: timer 60 adds 3, timer 0 adds 0.
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, i * 6 + ((int)ena[2] / 60) * 3, 2.25f });
                    }
                }
                //タイマー初期化
                if(ena[2] <= 0) {
                    ena[2] = 4 * 30;
                }
            }
            else {
                //16方位弾
                if(ena[2] % 60 == 0) {
                    soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                    for(int i = 0; i < 16; i++) {
                        // From stage 8: sixteen bullets 3 steps apart, rotated by 2, 1 and 0 steps
                        // at timers 120, 60 and 0 of the 180-frame cycle.
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, i * 3 + (int)ena[2] / 60, 2.25f });
                    }
                }
                //タイマー初期化
                if(ena[2] <= 0) {
                    ena[2] = 6 * 30;
                }
            }

            ena[4]--;

            //常時移動処理
            switch((int)ena[3]) {
                case 0: //移動
                    if(ena[4] <= 0) {
                        ena[3] = 1;
                        // The pause timer counts 143 down to 0: aimed shots fire at 112, 80, 48
                        // and 16 in stages 1 to 7 (the last adds bullets 2 steps to each side), or
                        // every 16 frames from 136 down to 8 from stage 8 as three-way spreads at
                        // -5, 0, +5 steps (the last adds two more for five).
                        ena[4] = 4 * 30 + 24;	//144F
                        encvx = 0;
                        encvy = 0;
                        break;
                    }
                    break;
                case 1: //停止状態
                    if(Game_FinishJudge.stage < 8) {
                        //停止中の自機狙い弾
                        if(ena[4] % 32 == 16 && entarg >= 0) {
                            soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                            n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);
                            if(n < 0) n += 48;
                            enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, n, 2.25f });
                            //最後は3方向
                            if((int)ena[4] / 32 == 0) {
                                enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, n + 46, 2.25f });
                                enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, n + 2, 2.25f });
                            }
                        }
                    }
                    else {
                        //ステージ８以降は3方向、最後は5方向
                        if(ena[4] % 16 == 8 && entarg >= 0) {
                            soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                            n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);
                            if(n < 0) n += 48;

                            enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, n + 43, 2.25f });
                            enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, n, 2.25f });
                            enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, n + 5, 2.25f });
                            if((int)ena[4] / 16 == 0) {
                                enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, n + 46, 2.25f });
                                enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, n + 2, 2.25f });
                            }
                        }
                    }

                    if(ena[4] <= 0) {
                        ena[3] = 0;
                        ena[4] = 40;						//移動時間
                        encvx = (Random.Range(40, 200) - enx) / ena[4];
                        encvy = (Random.Range(160, 320) - eny) / ena[4];
                    }
                    break;
            }
        }
    }

    //========================================
    //ボス5
    //========================================
    void Boss_5() {
        // Wanders slowly to random points in x 80..159, y 240..319 over 247 frames, summons homing
        // enemies at the end of each leg, and launches bursting enemies or aimed bullets on a
        // separate shot timer.
        int n;

        if(ena[1] == -1) {
            //初期化
            ena[1] = 0;            //行動モード
            ena[2] = 4;			   //射撃タイマー
            // Shot timer: 4 * 30 = 120 frames in stages 1 to 7, 4 * 120 = 480 from stage 8.
            if(Game_FinishJudge.stage < 8) ena[2] *= 30;
            else ena[2] *= 120;
            ena[3] = 0;            //召喚位置の切り替え
            ena[4] = 247;          //移動タイマー

            encvx = (Random.Range(80, 160) - enx) / ena[4];    //速度決め
            encvy = (Random.Range(240, 320) - eny) / ena[4];
        }
        else if(ena[1] >= 0) {

            //射撃処理
            ena[2]--;
            if(Game_FinishJudge.stage < 8) {
                if(entarg >= 0) {
                    if(ena[2] == 0) {
                        soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                        n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);
                        if(n < 0) n += 48;
                        // Spawns a Bigshot (type 10) in angle mode. EBorn subtracts 1 from
                        // settei[0] and only accepts values of 1 or more, so the + 1 here is
                        // cancelled there and the heading ends up n + 6 or n + 42, 45 degrees to
                        // one side of the aim, chosen at random.
                        enpEB.EnemyBorn(-1, 10, enx, eny, null, new float[] { n + Random.Range(0, 2) * 36 + 6 + 1 });

                    }
                    else if(ena[2] % 60 == 0) {
                        soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                        n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);
                        if(n < 0) n += 48;
                        // Every 60 frames in between, a two-way shot 2 steps either side of the
                        // aim.
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 3, n + 46, 2.25f });
                        enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 3, n + 2, 2.25f });
                    }
                }
                //タイマー初期化
                if(ena[2] <= 0) {
                    ena[2] = 4 * 30;
                }
            }
            else {
                if(ena[2] == 0) {
                    if(entarg >= 0) {
                        soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                        n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);
                        if(n < 0) n += 48;
                        // From stage 8: at timer 0 two Bigshots at n - 6 and n + 6, and every 60
                        // frames one at Random.Range(20, 52) % 48, which is 20..47 or 0..3.
                        enpEB.EnemyBorn(-1, 10, enx, eny, null, new float[] { n + 42 + 1 });
                        enpEB.EnemyBorn(-1, 10, enx, eny, null, new float[] { n + 6 + 1 });
                    }
                }
                else if(ena[2] % (2 * 30) == 0) {
                    soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                    enpEB.EnemyBorn(-1, 10, enx, eny, null, new float[] { Random.Range(20, 52) % 48 + 1 });
                }
                //タイマー初期化
                if(ena[2] <= 0) {
                    ena[2] = 4 * 120;
                }
            }
            
            ena[4]--;

            // At the end of each leg, homing enemies (type 6) appear on a small ring around the
            // boss; their position and starting heading share one angle, so they start moving
            // outward from the boss.
            if(ena[4] == 0 && entarg >= 0) {
                soundM.sePlay(11, 0.375f * Title_ButtonCtrl.sevol);
                n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);
                if(n < 0) n += 48;
                if(Game_FinishJudge.stage < 8) {
                    // Stages 1 to 7: one summon 16 pixels out at n + 20, or n + 28 on alternate
                    // legs through ena[3]. From stage 8 four appear at n + 14, 18, 30 and 34, the
                    // middle two 24 pixels out and the others 16.
                    enpEB.EnemyBorn(-1, 6, enx + Mathf.Cos((n + 20 + ena[3] * 8) / 24f * Mathf.PI) * 16, eny + Mathf.Sin((n + 20 + ena[3] * 8) / 24f * Mathf.PI) * 16, null, new float[] { n + 20 + ena[3] * 8 + 1 });
                }
                else {
                    enpEB.EnemyBorn(-1, 6, enx + Mathf.Cos((n + 14) / 24f * Mathf.PI) * 16, eny + Mathf.Sin((n + 14) / 24f * Mathf.PI) * 16, null, new float[] { n + 14 + 1 });
                    enpEB.EnemyBorn(-1, 6, enx + Mathf.Cos((n + 18) / 24f * Mathf.PI) * 24, eny + Mathf.Sin((n + 18) / 24f * Mathf.PI) * 24, null, new float[] { n + 18 + 1 });
                    enpEB.EnemyBorn(-1, 6, enx + Mathf.Cos((n + 30) / 24f * Mathf.PI) * 24, eny + Mathf.Sin((n + 30) / 24f * Mathf.PI) * 24, null, new float[] { n + 30 + 1 });
                    enpEB.EnemyBorn(-1, 6, enx + Mathf.Cos((n + 34) / 24f * Mathf.PI) * 16, eny + Mathf.Sin((n + 34) / 24f * Mathf.PI) * 16, null, new float[] { n + 34 + 1 });
                }
            }

            if(ena[4] <= 0) {
                // ena[3] toggles between 0 and 1 to alternate the summon angle.
                ena[3] = (ena[3] + 1) % 2;
                ena[4] = 247;
                //速度決め
                encvx = (Random.Range(80, 160) - enx) / ena[4];
                encvy = (Random.Range(240, 320) - eny) / ena[4];
            }
        }
    }

    //========================================
    //ボス6
    //========================================
    void Boss_6() {
        // Moves to random spots (x 40..199, y 200..279) and stands 260 frames; ena[3] cycles 0..3
        // with even = moving and odd = standing, and ena[3] / 2 picks one of two mirrored firing
        // patterns. A summon timer in ena[2] spawns homing enemies, and ena[1], which stays 0 or
        // 1, alternates their side.
        float p = 0;
        int n;

        if(ena[1] == -1) {
            //初期化
            ena[1] = 0;            			//召喚位置の切り替え
            // Summons every 180 frames in stages 1 to 7 and every 45 frames later; moves take 40
            // or 20 frames.
            if(Game_FinishJudge.stage < 8)  ena[2] = 6 * 30;//召喚タイマー
            else                            ena[2] = 45;
            ena[3] = 0;          		 		//移動モード
            //移動タイマー
            if(Game_FinishJudge.stage < 8) ena[4] = 40;
            else ena[4] = 20;

            encvx = (Random.Range(40, 200) - enx) / ena[4];    //ランダムな位置へ
            encvy = (Random.Range(200, 280) - eny) / ena[4];
        }
        else if(ena[1] >= 0) {

            //召喚処理
            ena[2]--;

            if(ena[2] <= 0) {
                if(entarg >= 0) {
                    soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                    n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);
                    if(n < 0) n += 48;
                    // Summon position and heading at n + 20 or n + 28 from the aim, 16 pixels out,
                    // as in Boss_5; the side flips even when no target exists.
                    enpEB.EnemyBorn(-1, 6, enx + Mathf.Cos((n + 20 + ena[1] * 8) / 24f * Mathf.PI) * 16, eny + Mathf.Sin((n + 20 + ena[1] * 8) / 24f * Mathf.PI) * 16, null, new float[] { n + 20 + ena[1] * 8 + 1 });
                }
                ena[1] = (ena[1] + 1) % 2;
                //タイマー初期化
                if(Game_FinishJudge.stage < 8) ena[2] = 6 * 30;
                else ena[2] = 45;
            }

            ena[4]--;

            switch((int)ena[3] % 2) {
                case 0://移動
                    if(ena[4] <= 0) {
                        //停止時間
                        ena[3] = (ena[3] + 1 ) % 4;
                        ena[4] = 260;
                        encvx = 0;
                        encvy = 0;
                    }
                    break;
                case 1://停止状態
                    // The standing pattern uses k = ena[4] - 30 for k from 1 to 200: k in 50..99
                    // and 150..199 fire a rotating stream, the other values fire downward pairs.
                    // Since the timer counts down, 199..150 comes first.
                    if(230 >= ena[4] && ena[4] > 30) {
                        if(((int)ena[4] - 30) / 50 % 2 == 1) {
                            //回転する方向弾
                            if(Game_FinishJudge.stage < 8 && ((int)ena[4] - 30) % 6 == 1 || Game_FinishJudge.stage >= 8 && ((int)ena[4] - 30) % 2 == 1) {
                                // Speed alternates between 2.25 and 1.5 every two values of k.
                                if(((int)ena[4] - 30) / 2 % 2 == 0) p = 2.25f;
                                else p = 1.5f;

                                switch(((int)ena[4] - 30) / 100) {
                                    case 0:
                                        switch((int)ena[3] / 2) {
                                            // Example: k = 99 gives (49 - 25 + 72) % 48 = 0 and k
                                            // = 51 gives 24, so as k falls the stream sweeps from
                                            // 0 down through 36 to 24; the second variant uses 24
                                            // minus that offset to mirror it. The + 72 keeps the
                                            // operand non-negative before %.
                                            case 0: enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, (((int)ena[4] - 30) / 2 - 25 + 72) % 48, p }); break;
                                            case 1: enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, (24 - (((int)ena[4] - 30) / 2 - 25) + 72) % 48, p }); break;
                                        }
                                        break;
                                    case 1:
                                        switch((int)ena[3] / 2) {
                                            // In the 150..199 band the offset is reversed, so
                                            // within one stand the stream sweeps across in one
                                            // sense and later back in the other.
                                            case 0: enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, (24 - (((int)ena[4] - 30) / 2 - 75) + 72) % 48, p }); break;
                                            case 1: enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, (((int)ena[4] - 30) / 2 - 75 + 72) % 48, p }); break;
                                        }
                                        break;
                                }
                            }
                        }
                        else {
                            //ステージ８以降は下向きの４連
                            if((int)ena[4] - 30 == 5 && Game_FinishJudge.stage >= 8) {
                                // From stage 8 four fast downward bullets are added at k = 5.
                                enpEB.EnemyBorn(-1, 19, enx - 12, eny, null, new float[] { 2, 36, 5.25f });
                                enpEB.EnemyBorn(-1, 19, enx - 2, eny, null, new float[] { 2, 36, 5.25f });
                                enpEB.EnemyBorn(-1, 19, enx + 2, eny, null, new float[] { 2, 36, 5.25f });
                                enpEB.EnemyBorn(-1, 19, enx + 12, eny, null, new float[] { 2, 36, 5.25f });
                            }
                            // Pairs fire at k = 145, 125, 105 and 45, 25, 5.
                            if(((int)ena[4] - 30) % 20 == 5) {
                                soundM.sePlay(11, 0.375f * Title_ButtonCtrl.sevol);
                                switch(((int)ena[4] - 30) / 100) {
                                    case 0:
                                        switch((int)ena[3] / 2) {
                                            case 0:
                                                //左右に1発ずつ下向き
                                                for(int i = 0; i < 2; i++) {
                                                    // Pair positions with s = k / 20: left x = enx - 34
                                                    // + s * 8, right = left + 68 - s * 16. Example: k 45
                                                    // (s 2) gives enx - 18 and enx + 18, k 5 (s 0) gives
                                                    // enx - 34 and enx + 34, so the pair spreads outward
                                                    // over time; the other variant starts at plus or
                                                    // minus 34 and closes in to 18.
                                                    enpEB.EnemyBorn(-1, 19, enx - 18 - 16 + ((int)ena[4] - 30) / 20 * 8 + i * (68 - ((int)ena[4] - 30) / 20 * 16), eny, null, new float[] { 2, 36, 4.5f });
                                                }
                                                break;
                                            case 1:
                                                //左右に1発ずつ下向き
                                                for(int i = 0; i < 2; i++) {
                                                    enpEB.EnemyBorn(-1, 19, enx - 18 - ((int)ena[4] - 30) / 20 * 8 + i * (36 + ((int)ena[4] - 30) / 20 * 16), eny, null, new float[] { 2, 36, 4.5f });
                                                }
                                                break;
                                        }
                                        break;
                                    case 1:
                                        switch((int)ena[3] / 2) {
                                            case 0:
                                                //左右に1発ずつ下向き
                                                for(int i = 0; i < 2; i++) {
                                                    enpEB.EnemyBorn(-1, 19, enx - 18 - 16 + (((int)ena[4] - 30) / 20 - 5) * 8 + i * (68 - (((int)ena[4] - 30) / 20 - 5) * 16), eny, null, new float[] { 2, 36, 4.5f });
                                                }
                                                break;
                                            case 1:
                                                //左右に1発ずつ下向き
                                                for(int i = 0; i < 2; i++) {
                                                    enpEB.EnemyBorn(-1, 19, enx - 18 - (((int)ena[4] - 30) / 20 - 5) * 8 + i * (36 + (((int)ena[4] - 30) / 20 - 5) * 16), eny, null, new float[] { 2, 36, 4.5f });
                                                }
                                                break;
                                        }
                                        break;
                                }
                            }
                        }
                    }

                    if(ena[4] <= 0) {
                        ena[3] = (ena[3] + 1 ) % 4;
                        //ステージ１～７：４０　８～１６：２０
                        if(Game_FinishJudge.stage < 8) ena[4] = 40;
                        else ena[4] = 20;
                        encvx = (Random.Range(40, 200) - enx) / ena[4];    //ランダムな位置へ
                        encvy = (Random.Range(200, 280) - eny) / ena[4];
                    }
                    break;
            }
        }
    }

    //========================================
    //ボス7(ステージ１～７仕様)
    //========================================
    void Boss_7_No() {
        // Teleporting boss for stages 1 to 7. ena[3] runs 0..5, and ena[3] % 3 selects fade-out
        // (30 frames), fade-in (60) and shooting (90 to 300); separately ena[2] counts a 187-frame
        // cycle whose last frames drop bullets from the top or bottom edge at the target's x.
        int n = 0;
        if(ena[1] == -1) {
            //初期化
            ena[1] = 0;            //上下の切り替え
            ena[2] = 11 * 17;		//射撃タイマー 187
            ena[3] = 0;        //移動モード
            ena[4] = 5 * 6;        //移動タイマー

            encvx = 0;
            encvy = 0;
        }
        else if(ena[1] >= 0) {

            //射撃処理
            ena[2]--;
            //自機の横位置に上下から弾
            if(ena[2] % 15 == 0 && 45 > ena[2] && entarg >= 0) {
                soundM.sePlay(11, 0.375f * Title_ButtonCtrl.sevol);
                // Fires at timer 30, 15 and 0: with ena[1] = 0 from y 416 heading down (angle 36),
                // with ena[1] = 1 from y -16 heading up (angle 12); the edge flips right after the
                // shot at 0.
                enpEB.EnemyBorn(-1, 19, bgFJ.myMC[entarg].GetPos().x, 416 - ena[1] * 432, null, new float[] { 2, 36 - ena[1] * 24, 3.75f });
            }

            if(ena[2] <= 0) {
                ena[1] = (ena[1] + 1) % 2;			//画面上下を切り替える
                ena[2] = 11 * 17;					//タイマー初期化　187
            }

            ena[4]--;

            //消滅・出現・射撃
            switch((int)ena[3] % 3) {
                case 0: //消滅してワープ
                    // Fade-out: contact with players is switched off on its first frame (timer 29)
                    // and damage from player attacks 4 frames before the warp, so it cannot be
                    // hurt while invisible.
                    if(ena[4] == 29) enhitt[0] = 0;
                    if(ena[4] == 4) enhitt[1] = 0;
                    if(ena[4] <= 0) {
                        ena[3] = (ena[3] + 1) % 6;
                        ena[4] = 2 * 30;
                        // Warp target: x 40..199, and y 80..199 with chance 1 in 4
                        // (Random.Range(0, 4) == 0), otherwise 200..319.
                        enx = Random.Range(40, 200);
                        if(Random.Range(0, 4) == 0) eny = Random.Range(80, 200);
                        else                        eny = Random.Range(200, 320);
                    }
                    break;
                case 1: //出現
                    // Fade-in: player attacks count again from timer 25, contact with players only
                    // at 0.
                    if(ena[4] == 25) enhitt[1] = 1;
                    if(ena[4] == 0) enhitt[0] = 1;
                    if(ena[4] <= 0) {
                        ena[3] = (ena[3] + 1) % 6;
                        // Shooting lasts Random.Range(3, 11) * 30, that is 90 to 300 frames in
                        // steps of 30.
                        ena[4] = Random.Range(3, 11) * 30;
                    }
                    break;
                case 2: //射撃
                    if(entarg >= 0) {
                        //弾射出
                        if(ena[4] == 30 - 1) {
                            soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                            n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);
                            if(n < 0) n += 48;
                            for(int i = 0; i < 9; i++) {
                                // Timer 29 is the last volley of the shooting state: nine bullets
                                // every 3 steps from n - 12 to n + 12, a 180-degree fan centred on
                                // the aim. Earlier volleys at 59, 89, ... are three-way at n - 4,
                                // n and n + 4.
                                enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, (n + 36 + i * 3) % 48, 2.25f });
                            }
                        }
                        else if(ena[4] % 30 == 30 - 1) {
                            soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                            n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);
                            if(n < 0) n += 48;
                            for(int i = 0; i < 3; i++) {
                                enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, (n + 44 + i * 4) % 48, 2.25f });
                            }
                        }
                    }

                    if(ena[4] <= 0) {
                        ena[3] = (ena[3] + 1) % 6;
                        // The next state is fade-out with 30 frames, matching Boss_7_Anime's
                        // division by 30.
                        ena[4] = 30;
                    }
                    break;
            }
        }
    }

    //========================================
    //ボス7(ステージ８以降仕様)
    //========================================
    void Boss_7_Ex() {
        // Stage 8 and later version of the teleport pattern: shorter fades (20 out, 40 in), a
        // fixed 147-frame shooting state with a rotating stream whose number of arms grows as life
        // falls, and aimed shots every 30 frames.
        int n = 0;
        if(ena[1] == -1) {
            //初期化
            ena[1] = 0;            //上下の切り替え
            ena[2] = 11 * 17;		//タイマー 187
            ena[3] = 0;        //移動モード
            ena[4] = 5 * 4;        //移動タイマー

            encvx = 0;
            encvy = 0;
        }
        else if(ena[1] >= 0) {

            ena[2]--;

            if(ena[2] <= 0) {
                ena[1] = (ena[1] + 1) % 2;			//画面上下を切り替える
                ena[2] = 11 * 17;					//タイマー初期化
            }

            ena[4]--;

            //消滅・出現・射撃
            switch((int)ena[3] % 3) {
                case 0: //消滅してワープ
                    if(ena[4] == 19) enhitt[0] = 0;
                    if(ena[4] == 4) enhitt[1] = 0;
                    if(ena[4] <= 0) {
                        ena[3] = (ena[3] + 1) % 6;
                        ena[4] = 2 * 20;
                        enx = Random.Range(40, 200);
                        if(Random.Range(0, 4) == 0) eny = Random.Range(80, 200);
                        else                        eny = Random.Range(200, 320);
                    }
                    break;
                case 1: //出現
                    if(ena[4] == 15) enhitt[1] = 1;
                    if(ena[4] == 0) enhitt[0] = 1;
                    if(ena[4] <= 0) {
                        ena[3] = (ena[3] + 1) % 6;
                        ena[4] = 49 * 3;
                    }
                    break;
                case 2: //射撃
                    // Every sixth frame (timer % 6 == 2) the stream angle moves with the timer;
                    // ena[3] / 3 chooses the rotation sense, and + 84 keeps the operand positive
                    // before %.
                    if(ena[4] % 6 == 2) {
                        //回転する多方向弾　残り体力が少ないほど方向が増える
                        if((int)ena[3] / 3 == 0) n = (int)ena[4] / 3 + 84;
                        else                          n = 48 - (int)ena[4] / 3 + 84;

                        // Arm count from remaining life against the 675 maximum: floor((life - 1)
                        // / 675 * 5). Examples: 675 gives 4 (one arm), 400 gives 2 (three arms),
                        // 100 gives 0 (six arms, about 9.6 steps apart, rounded).
                        switch(Mathf.FloorToInt(((enlife - 1) / 675f) * 5)) {
                            case 4:
                                enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, n % 48, 1.5f });
                                break;
                            case 3:
                                for(int i = 0; i < 2; i++) {
                                    enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, (n + i * 24) % 48, 1.5f });
                                }
                                break;
                            case 2:
                                for(int i = 0; i < 3; i++) {
                                    enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, (n + i * 16) % 48, 1.5f });
                                }
                                break;
                            case 1:
                                for(int i = 0; i < 4; i++) {
                                    enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, (n + i * 12) % 48, 1.5f });
                                }
                                break;
                            default:
                                for(int i = 0; i < 6; i++) {
                                    enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, (n + Mathf.RoundToInt(i * 9.6f)) % 48, 1.5f });
                                }
                                break;
                        }
                    }

                    if(entarg >= 0) {
                        //弾射出
                        if(ena[4] == 30 - 1) {
                            soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                            n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);
                            if(n < 0) n += 48;
                            for(int i = 0; i < 3; i++) {
                                // The volley at timer 29 sends three bullets along the aim at
                                // 2.25, 3.75 and 5.25; the earlier ones at 119, 89 and 59 send a
                                // single bullet at 4.5.
                                enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, n % 48, i * 1.5f + 2.25f });
                            }
                        }
                        else if(ena[4] % (30) == 30 - 1) {
                            soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                            n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);
                            if(n < 0) n += 48;
                            enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, n % 48, 4.5f });
                        }
                    }

                    if(ena[4] <= 0) {
                        ena[3] = (ena[3] + 1) % 6;
                        ena[4] = 20;
                    }
                    break;
            }
        }
    }

    //透明度操作
    void Boss_7_Anime() {
        // Two pictures alternating every 4 frames. The colour fades with the same timer the
        // teleport states use, scaling RGB and alpha together so the boss darkens as it vanishes.
        anit[0] = (anit[0] + 1) % 8;
        anic = anit[0] / 4;
        enSR.sprite = Chr[anic];

        if(ena[1] >= 0) {
            if(Game_FinishJudge.stage < 8) {
                switch((int)ena[3] % 3) {
                    case 0://消滅
                        // Fade-out: the timer running from 30 to 0 gives a factor falling from 1
                        // to 0.
                        enSR.color = new Color(ena[4] / 30f, ena[4] / 30f, ena[4] / 30f, ena[4] / 30f);
                        break;
                    case 1://出現
                        // Fade-in: 1 - ena[4] / 60 rises from 0 to 1 over the 60-frame state.
                        enSR.color = new Color(1 - ena[4] / 60f, 1 - ena[4] / 60f, 1 - ena[4] / 60f, 1 - ena[4] / 60f);
                        break;
                    case 2://射撃
                        enSR.color = new Color(1, 1, 1, 1);
                        break;
                }
            }
            else {
                switch((int)ena[3] % 3) {
                    case 0://消滅
                        // From stage 8 the divisors 20 and 40 match Boss_7_Ex's state lengths.
                        enSR.color = new Color(ena[4] / 20f, ena[4] / 20f, ena[4] / 20f, ena[4] / 20f);
                        break;
                    case 1://出現
                        enSR.color = new Color(1 - ena[4] / 40f, 1 - ena[4] / 40f, 1 - ena[4] / 40f, 1 - ena[4] / 40f);
                        break;
                    case 2://射撃
                        enSR.color = new Color(1, 1, 1, 1);
                        break;
                }
            }
        }
        else {
            // During the entry (ena[1] below 0) it stays fully opaque.
            enSR.color = new Color(1, 1, 1, 1);
        }
    }
	
    //自機ショット
    //上方向に進む。命中したら花のエフェクトを出して消える。
    void My_Shot() {
        //初期化
        if(ent == 0) {
            // The shot variant in ena[0] sets life and speed; that life is the damage
            // OnTriggerStay2D deals to non-boss targets.
            switch((int)ena[0]) {
                case 0: enlife = 2; encvy = 8; break;
                case 1: enlife = 3; encvy = 8; break;
                case 2: enlife = 4; encvy = 8; break;
                case 3: enlife = 2; encvy = 16; break;
            }

            encvx = 0;

            enSR.sprite = Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;
        }

        //移動
        envx = 0;
        envy = 0;
        envx += encvx;
        envy += encvy;
        enx += envx;
        eny += envy;

        //命中時
        if(encvx == 100) {
            // A horizontal speed of exactly 100 is read as the hit signal: the flower effect
            // appears at the collider centre and the shot removes itself.
            enpEB.EnemyBorn(-1, 20, enx + px, eny + py, null, new float[1]);
            DestroyEnemy(false);
            return;
        }
    }

    //自機ボム
    //18フレームで画面中央へ移動し、ブラストを生成して消える
    void My_Bomb_Pot () {
        //初期化
        if(ent == 0) {
            // Velocity that covers the distance to the field centre (120, 200) in exactly 18
            // frames.
            encvx = (120 - enx) / 18f;
            encvy = (200 - eny) / 18f;
        }

        envx = 0;
        envy = 0;

        //ブラスト生成
        if(ent == 18) {
            soundM.sePlay(7, 0.375f * Title_ButtonCtrl.sevol);
            // On frame 18 it spawns the blast at the centre and removes itself; frames 0 to 17
            // show pictures ent / 2 = 0 to 8.
            enpEB.EnemyBorn(-1, 18, 120, 200, null, new float[1]);
            DestroyEnemy(false);
            return;
        }
        else {
            enSR.sprite = Chr[ent / 2];
        }

        //移動
        envx += encvx;
        envy += encvy;
        enx += envx;
        eny += envy;
    }

    //自機ブラスト
    //60フレームの間広がって敵弾を消し、縮んで消える
    void My_Bomb_Storm () {
        // Grows vertically over 13 frames, holds for 36, shrinks over 12 and is removed at frame
        // 61, clearing enemy bullets every 5 frames meanwhile.
        float n = 0;
        //初期化
        if(ent == 0) {
            // Width is set once to 4; only the height scale is animated below.
            transform.localScale = new Vector3(4, transform.localScale.y, 1);

            enSR.sprite = Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;

            // Drawn half transparent.
            enSR.color = new Color(1, 1, 1, 0.5f);
        }

        envx = 0;
        envy = 0;

        //ボム効果
        if(!endie) {
            if(ent >= 6 * 10 + 1) {
                DestroyEnemy(false);
                return;
            }
            else {
                // DestroyShots(true) is called at frames 0, 5, ..., 60.
                if(ent % 5 == 0) enpEB.DestroyShots(true);
            }

            //比率
            if(ent < 6 + 7) {
                // Height in percent: (ent + 1) / 6 * 100, so frame 5 gives 100 and frame 12 about
                // 217.
                n = (ent + 1) / 6f * 100;
            }
            else if(ent < 6 + 7 + 36) {
                n = 200;
            }
            else {
                // Shrinks from 200 at frame 49 to about 17 at frame 60.
                n = (13 - (ent - 48)) / 6f * 100;
            }
            // Multiplied by 0.01 to a local scale, so n = 100 means scale 1.
            transform.localScale = new Vector3(transform.localScale.x, n * 0.01f, 1);
        }
        else {
            DestroyEnemy(false);
            return;
        }
    }

    //敵弾
    //ena[0]の方向にena[1]の速度で進む
    void En_Shot () {
        //初期化
        if(ent == 0) {
            // Enemy bullet: ena[0] is the angle and ena[1] the speed, which EBorn copied from
            // settei[1] and settei[2].
            enlife = 1;

            // Example: angle 36 and speed 1.5 give cos(1.5 PI) = 0 and sin(1.5 PI) = -1, moving
            // 1.5 pixels down per frame.
            encvx = Mathf.Cos(ena[0] / 24f * Mathf.PI) * ena[1];
            encvy = Mathf.Sin(ena[0] / 24f * Mathf.PI) * ena[1];

            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        if(!endie) {
            //アニメ
            anit[0] = (anit[0] + 1) % 8;
            switch(anit[0] / 2) {
                case 0: anic = 0; break;
                case 1: anic = 1; break;
                case 2: anic = 2; break;
                case 3: anic = 101; break;
            }
            enSR.sprite = Chr[anic % 100];
            enSR.flipX = anic / 100 % 2 == 1;

            // Once OnTriggerStay2D has set encvx to 100 after touching a player, movement stops
            // and this Update spawns the flower and removes the bullet.
            if(encvx != 100) {
                //移動
                envx += encvx;
                envy += encvy;
                enx += envx;
                eny += envy;
            }

            //命中時
            if(encvx == 100) {
                enpEB.EnemyBorn(-1, 20, enx + px, eny + py, null, new float[1]);
                DestroyEnemy(false);
                return;
            }
        }
        else {
            // A bullet marked dead is removed without an effect.
            DestroyEnemy(false);
            return;
        }
    }

    //命中時の花のエフェクト
    void Effect_Hit () {
        //6フレームで消滅
        if(ent == 6) {
            // Removed when ent reaches 6; frames 0 to 5 show pictures 0 and 1 (ent / 3).
            DestroyEnemy(false);
            return;
        }

        //アニメーション
        enSR.sprite = Chr[ent / 3];
    }

    //撃破時の衝突エフェクト
    void Effect_Clash () {
        //初期化
        if(ent == 0) {
            //散布角度、速度
            encvx = Mathf.Cos(ena[0] / 24f * Mathf.PI) * ena[1];
            // ena[0] is the spread angle and ena[1] the speed; DeadZako passes zeros, so its burst
            // stays in place.
            encvy = Mathf.Sin(ena[0] / 24f * Mathf.PI) * ena[1];
        }
        
        envx = 0;
        envy = 0;

        //フレーム12で消滅
        if(ent == 12) {
            // Lives 12 frames, showing pictures 0 to 3.
            DestroyEnemy(false);
            return;
        }

        //アニメーション
        enSR.sprite = Chr[ent / 3];

        //移動
        envx += encvx;
        envy += encvy;
        enx += envx;
        eny += envy;
    }

    //ボス撃破後の退場エフェクト
    //3秒後に上昇し、画面上端を越えたらゲーム終了判定へ
    void Effect_Escape() {
        //初期化処理
        if(ent == 0) {
            // 90-frame wait before rising.
            ena[2] = 30 * 3;                        //待ち時間 90

            //ena[0]が0の時のみ表示
            enSR.enabled = ena[0] == 0;

            // Only ena[0] == 0 is drawn; DeadBoss passes 1 when stage % 8 is 7, so that escape is
            // invisible but still runs the end check below.
            enSR.flipX = false;
            enSR.flipY = false;
        }

        envx = 0;
        envy = 0;

        //アニメーション
        anit[0] = (anit[0] + 1) % 8;
        anic = anit[0] / 4;
        enSR.sprite = Chr[anic];

        if(ena[2] > 0) ena[2] -= 1;				//３秒待ち

        if(ena[2] <= 0) {
            // Rising at 2 per frame, it crosses y 440 before the 472 cull line; setting gamef to 2
            // then stops the Update body of every object of this class, so this one is never
            // culled.
            if(eny >= 440) {
                Game_FinishJudge.gamef = 2;
                Game_FinishJudge.clearc = 141;
            }
            //上昇開始
            encvy = 2;
        }
        else {
            encvy = 0;
        }//停止

        envx += encvx;
        envy += encvy;
        enx += envx;
        eny += envy;
    }

    //========================================
    //撃墜処理
    //========================================
    void DeadZako () {
        // Final move with the last commanded velocity, which DamageEnemy sets to zero on a kill,
        // so a killed enemy bursts where it was hit.
        envx += encvx;
        envy += encvy;
        enx += envx;
        eny += envy;

        soundM.sePlay(13, 0.375f * Title_ButtonCtrl.sevol);
        // Burst effect at the collider centre with a zeroed settings array: angle 0, speed 0 and
        // player-contact type 0, so it touches nothing.
        enpEB.EnemyBorn(-1, 21, enx + px, eny + py, null, new float[3]);
        // DestroyEnemy frees the slot and sets destroyf, so Update stops right after this routine.
        DestroyEnemy(true);
    }

    void DeadMidz() {
        envx += encvx;
        envy += encvy;
        enx += envx;
        eny += envy;

        soundM.sePlay(8, 0.375f * Title_ButtonCtrl.sevol);
        for(int i = 0; i < 6; i++) {
            // Six clash effects at angles 4, 12, ..., 44 flying out at 2.25.
            enpEB.EnemyBorn(-1, 21, enx + px, eny + py, null, new float[] { i * 8 + 4, 2.25f, 0 });
        }
        DestroyEnemy(true);
    }

    void DeadBoss () {
        int n = 0;

        envx += encvx;
        envy += encvy;
        enx += envx;
        eny += envy;

        soundM.sePlay(8, 0.375f * Title_ButtonCtrl.sevol);
        //最終ボスなら1
        if(Game_FinishJudge.stage % 8 == 7) n = 1;
        else n = 0;
        // Escape effect; its ena[0] is 1 when stage % 8 is 7, which hides its sprite.
        enpEB.EnemyBorn(-1, 22, enx + px, eny + py, null, new float[] { n });
        
        //全方位に衝突エフェクト
        for(int i = 0; i < 12; i++) {
            // Twenty-four clashes: fast ones every 30 degrees at speed 9 and slower ones halfway
            // between at 4.5.
            enpEB.EnemyBorn(-1, 21, enx + px, eny + py, null, new float[] { i * 4, 9, 0 });
            enpEB.EnemyBorn(-1, 21, enx + px, eny + py, null, new float[] { i * 4 + 2, 4.5f, 0 });
        }
        // Clears enemy shots once, with the false flag where the blast passes true.
        enpEB.DestroyShots(false);

        DestroyEnemy(true);
    }

    //========================================
    //接触判定
    //========================================
    void OnTriggerStay2D (Collider2D col) {
        // Handles two directions of contact: this object touching a player (kill or item pickup)
        // and a player attack touching this object (damage). Objects on their frame 0 are skipped,
        // so their per-type setup in the first Update has already run.
        bool bk = false;

        if(col.gameObject == null) return;

        //生成直後の判定
        if(col.gameObject.tag == "Enemy") {
            // Against another object of this class both sides must have had their first Update
            // (timer above 0); against anything else only this side.
            if(col.gameObject.GetComponent<Game_EnemyCtrl>().GetTimer() <= 0 || ent <= 0) return;
        }
        else {
            if(ent <= 0) return;
        }

        if(Game_FinishJudge.gamef == 1) {
            //判定パラメータ
            px = enBC.offset.x;
            py = enBC.offset.y;
            w = enBC.size.x;
            h = enBC.size.y;
            if(transform.localScale.x != 0.01f) {
                w = w * transform.localScale.x * 100;
            }
            if(transform.localScale.y != 0.01f) {
                h = h * transform.localScale.y * 100;
            }

            if(!Game_FinishJudge.pausef) {
                if(enhitt[0] == 1) {
                    //自機との判定
                    if(col.gameObject.tag == "1P" || col.gameObject.tag == "2P") {
                        // Only objects tagged 1P or 2P count as players and must carry
                        // Game_MyCtrl; GetDie() must be 0 for anything to happen.
                        Game_MyCtrl mC = col.gameObject.GetComponent<Game_MyCtrl>();
                        if(mC.GetDie() == 0) {
                            if(enn == 14) {
                                //アイテムの取得
                                if(mC.GetMuteki() <= 90 && ent >= 10) {
                                    // Pickup needs the player's GetMuteki() at 90 or below and the
                                    // item at least 10 frames old.
                                    soundM.sePlay(9, 0.375f * Title_ButtonCtrl.sevol);
                                    switch((int)ena[0]) {
                                        case 0://レベル
                                            // Level caps at 3, bombs at 99 and life at 100.
                                            Game_FinishJudge.mylevel[mC.GetID()] = Mathf.Min(Game_FinishJudge.mylevel[mC.GetID()] + 1, 3);
                                            break;
                                        case 1://ボム
                                            Game_FinishJudge.myblaster[mC.GetID()] = Mathf.Min(Game_FinishJudge.myblaster[mC.GetID()] + 1, 99);
                                            //ゲージを描写
                                            bgFJ.DrawGuage(mC.GetID() + 2);
                                            break;
                                        case 2://ライフ
                                            Game_FinishJudge.mylife[mC.GetID()] = Mathf.Min(Game_FinishJudge.mylife[mC.GetID()] + 1, 100);
                                            //ゲージを描写
                                            bgFJ.DrawGuage(mC.GetID());
                                            break;
                                    }

                                    // The item is removed at once and the return ends handling of
                                    // this contact.
                                    Destroy(gameObject);
                                    return;
                                }
                            }
                            else if(!endie) {
                                // A player with both invincibility counters at zero dies and
                                // stops; the enemy itself is not harmed by the contact. An enemy
                                // bullet (type 19) then marks itself hit through encvx = 100.
                                if(mC.GetMuteki() <= 0 && mC.GetMutekiBlast() <= 0) {
                                    soundM.sePlay(8, 0.375f * Title_ButtonCtrl.sevol);
                                    mC.SetDie(1);
                                    mC.SetCVec(new Vector2(0, 0));
                                }

                                //敵弾なら命中処理へ
                                if(enn == 19) encvx = 100;
                            }
                        }
                    }
                }

                //自機の攻撃との判定
                if(enhitt[1] != 0 && !endie) {
                    // Player attacks are other objects of this class whose hit type 0 is 2: EBorn
                    // gives that to the player shot (16) and the blast (18).
                    if(col.gameObject.tag == "Enemy") {
                        Game_EnemyCtrl enC = col.gameObject.GetComponent<Game_EnemyCtrl>();
                        if(enC.GetHitType(0) == 2) {
                            // Kezuri (11) ignores the blast completely.
                            if(!(enn == 11 && enC.GetNum() == 18)) {
                                //ブラストかどうか
                                bk = enC.GetNum() == 18;
                                if(enC.GetNum() != 18) {
                                    // The flower appears midway between the two collider centres,
                                    // except for the blast.
                                    enpEB.EnemyBorn(-1, 20, (enC.GetPos().x + enC.GetColP(0) + enx + px) / 2, (enC.GetPos().y + enC.GetColP(1) + eny + py) / 2, null, new float[1]);
                                }

                                // Damage needs hit type 1 not equal to 2 and no guard; during
                                // blast cooldown the blast deals nothing, while shots still land.
                                if(enhitt[1] != 2 && !eng) {
                                    if(!endie) {
                                        if(!(enC.GetNum() == 18 && enmutd_bl > 0)) {
                                            //ボスに対しては２減らす
                                            if(enn == 15) {
                                                DamageEnemy(enC, bk, 2);
                                            }
                                            else {
                                                // Damage equals the attacker's life: 2 to 4 for
                                                // shots by variant, and 1 for the blast, since
                                                // My_Bomb_Storm never changes the 1 set by EBorn.
                                                // Bosses lose 2 per hit instead.
                                                DamageEnemy(enC, bk, enC.GetLife());
                                            }
                                        }
                                    }
                                }

                                //自機ショットは消す
                                if(enC.GetNum() == 16) enC.DestroyEnemy(false);
                                // One attack is handled per callback; a player shot is consumed
                                // even when it dealt no damage.
                                return;
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Subtracts minusl from life. A survivor plays the hit sound and, if the hit came from the
    /// blast, gets 3 frames of blast cooldown. A kill stops movement and sets endie; a boss also
    /// stops the music and skips the rest, while other kills feed the item gauge, may drop items
    /// and from stage 8 fire revenge bullets.
    /// </summary>
    public void DamageEnemy(Game_EnemyCtrl clEC, bool blastf, int minusl) {
        int n = 0;
        // charitem[0] is the item kind (0 level, 1 bomb, 2 life) and charitem[1] one of twelve
        // launch directions.
        int[] charitem = new int[2];

        //ダメージ処理
        enlife = enlife - minusl;

        //倒されなかった時の処理
        if(enlife > 0) {
            soundM.sePlay(12, 0.375f * Title_ButtonCtrl.sevol);

            //バスターブラスト無敵
            if(blastf == true) enmutd_bl = 3;
        }
        else {
            //ボス撃破
            if(enn == 15) {
                soundM.bgmStop();
                encvx = 0;
                encvy = 0;
                endie = true;
                return;
            }

            //アイテムゲージ蓄積
            if(enn == 13) {
                // Type 13 adds 10 to the gauge; types 0 to 12 add 1, except Aoen (6) and Bigshot
                // (10) spawned in angle mode (ena[0] == 2), as the boss summons are.
                Game_FinishJudge.dfguage += 10;
            }
            else if(enn < 13) {
                if(enn != 6 || ena[0] != 2)
                    if(enn != 10 || ena[0] != 2)
                        Game_FinishJudge.dfguage += 1;
            }

            //ゲージが１５以上になることで自機アイテム生成
            if(Game_FinishJudge.dfguage >= 15) {
                soundM.sePlay(14, 0.375f * Title_ButtonCtrl.sevol);
                // dfitem counts 0..9: 9 gives a life, 2, 5 and 8 a bomb and the other six a level,
                // so every ten items hold one life, three bombs and six levels.
                if(Game_FinishJudge.dfitem == 9) {
                    //１０個に一個ライフ
                    charitem[0] = 2;
                }
                else if(Game_FinishJudge.dfitem % 3 == 2) {
                    //ボム
                    charitem[0] = 1;
                }
                else {
                    //レベル
                    charitem[0] = 0;
                }
                charitem[1] = Random.Range(0, 12);   //射出角度

                //ゲージとアイテムカウンタを更新
                Game_FinishJudge.dfguage = Game_FinishJudge.dfguage - 15;
                // The line above subtracts 15 and keeps the remainder, so a gauge of 22 leaves 7.
                // A kill adds at most 10, so a gauge that was below 15 gets back under 15 with
                // this one subtraction.
                Game_FinishJudge.dfitem = (Game_FinishJudge.dfitem + 1) % 10;

                //発射 ２Pも生存していたら２つ発射
                if(Game_FinishJudge.mychara[0] >= 0 && Game_FinishJudge.mylife[0] > 0) {
                    // Each living player gets a copy; 2P's leaves 6 of the 12 directions later,
                    // opposite to 1P's. Example: charitem[1] = 3 gives angles 14 and 38.
                    enpEB.EnemyBorn(-1, 14, enx + px, eny + py, null, new float[] { charitem[0], charitem[1] * 4 + 2 });
                }
                if(Game_FinishJudge.mychara[1] >= 0 && Game_FinishJudge.mylife[1] > 0) {
                    enpEB.EnemyBorn(-1, 14, enx + px, eny + py, null, new float[] { charitem[0], (charitem[1] + 6) % 12 * 4 + 2 });
                }

                //アイテム表示
                bgFJ.StartItemFlash(charitem[0]);
            }
            //ゲージを描写
            bgFJ.DrawGuage(4);

            //ステージ８以降は撃ち返し
            if(Game_FinishJudge.stage >= 8 && entarg >= 0) {
                //5方向
                if(enn == 13) {
                    // Stage 8 revenge from type 13: five bullets at -6, -3, 0, +3 and +6 steps
                    // around the aim.
                    n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);
                    if(n < 0) n += 48;
                    enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, n + 42, 2.25f });
                    enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, n + 45, 2.25f });
                    enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, n, 2.25f });
                    enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, n + 3, 2.25f });
                    enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 1, n + 6, 2.25f });
                }
                //単発
                else if(enn < 13) {
                    // Types 0 to 12 fire one aimed bullet, with the same angle-mode exceptions as
                    // the gauge.
                    if(enn != 6 || ena[0] != 2)
                        if(enn != 10 || ena[0] != 2) {
                            n = Mathf.RoundToInt(Mathf.Atan2(bgFJ.myMC[entarg].GetPos().y - eny, bgFJ.myMC[entarg].GetPos().x - enx) / Mathf.PI * 24);
                            if(n < 0) n += 48;
                            enpEB.EnemyBorn(-1, 19, enx, eny, null, new float[] { 0, n, 2.25f });
                        }
                }
            }
            
            //撃破状態へ
            encvx = 0;
            encvy = 0;
            // The matching Dead* routine runs on the next unpaused Update.
            endie = true;
        }
    }

    /// <summary>
    /// The entering frame gets the same handling as continued contact.
    /// </summary>
    void OnTriggerEnter2D (Collider2D col) {
        if(col.gameObject == null) return;
        OnTriggerStay2D(col);
    }
    
    //========================================
    //生成処理
    //========================================
    //オブジェクト生成時の初期化
    public void EBorn(int id, int num, float x, float y, GameObject parent, float[] settei) {
        // Call right after instantiation, before the first Update: caches components and scene
        // objects, sets hitbox, hit types, ena and sprites for type num, then resets the shared
        // state and picks a target. settei carries spawn settings that each type reads
        // differently.
        int n = 0;

        enSR = GetComponent<SpriteRenderer>();
        enBC = GetComponent<BoxCollider2D>();
        enBC.enabled = true;

        // GameObject.Find returns null for a name missing from the scene, which would make the
        // GetComponent call throw, so these four objects must exist whenever anything spawns.
        enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
        mainBGP = GameObject.Find("BGParent_Main").GetComponent<BGParent>();
        bgFJ = GameObject.Find("BGParent_Main").GetComponent<Game_FinishJudge>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        
        switch (num) {
            case 0:
            case 1:
            case 2:
            case 3:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 12:
                // Common 20 by 20 box for the small enemies.
                px = 0;
                py = 0;
                w = 20;
                h = 20;
                enBC.offset = new Vector2(px, py);
                enBC.size = new Vector2(w, h);

                // Aoen (6) with settei[0] in 1..360 switches to angle mode: ena[0] = 2 and ena[1]
                // = settei[0] - 1, drawn above the others at sorting order 200.
                if(num == 6 && 1 <= settei[0] && settei[0] < 361) {
                    //角度指定で生成
                    x += 0;
                    y += 0;
                    ena = new float[] { 2, settei[0] - 1, 0, 0, 0 };    //[2]は符号ではない;
                    enSR.sortingOrder = 200;
                }
                else {
                    //画面端からの生成位置の調整と向きの決定
                    if(232 < x) {
                        //右端判定
                        x += 20;
                    }
                    else if(x < 8) {
                        //左端判定
                        x -= 20;
                    }
                    // Edge spawns are pushed 20 pixels further out so they enter from off-screen,
                    // and ena[0] records the vertical sign: -1 from the top (moving down), 1 from
                    // the bottom (moving up), 0 otherwise. Example: y 400 becomes 420 with ena[0]
                    // = -1.
                    if(392 < y) {
                        //上端判定
                        y += 20;
                        n = -1;
                    }
                    else if(y < 8) {
                        //下端判定
                        y -= 20;
                        n = 1;
                    }
                    else {
                        n = 0;
                    }

                    ena = new float[] { n, 0, 0, 0, 0 };        //[0]は符号
                }

                // Small enemies both hurt players on contact and can be damaged.
                enhitt = new int[] { 1, 1 };
                anit = new int[] { -1 };
                break;
            case 4:
                px = 0;
                py = 0;
                w = 20;
                h = 20;
                enBC.offset = new Vector2(px, py);
                enBC.size = new Vector2(w, h);

                x += 0;
                y += 0;
                
                // Type 4 does not hurt on contact (hit type 0 is 0) but can be shot, and is drawn
                // at sorting order 195.
                enhitt = new int[] { 0, 1 };
                ena = new float[5];
                anit = new int[] { -1 };
                enSR.sortingOrder = 195;
                break;
            case 10:
            case 11:
                px = 0;
                py = 0;
                w = 20;
                h = 20;
                enBC.offset = new Vector2(px, py);
                enBC.size = new Vector2(w, h);

                // Bigshot (10) supports the same angle mode as Aoen; otherwise it spawns 20 pixels
                // higher.
                if(num == 10 && 1 <= settei[0] && settei[0] < 361) {
                    //角度指定で生成
                    x += 0;
                    y += 0;
                    ena = new float[] { 2, settei[0] - 1, 0, 0, 0 };    //[2]は符号ではない;
                    enSR.sortingOrder = 200;
                }
                else {
                    x += 0;
                    y += 20;
                    ena = new float[5];
                }

                enhitt = new int[] { 1, 1 };
                anit = new int[] { -1 };
                break;
            case 13:
                px = 0;
                py = 0;
                w = 44;
                h = 60;
                enBC.offset = new Vector2(px, py);
                enBC.size = new Vector2(w, h);

                // Type 13 uses a 44 by 60 box and a larger push-out: 24 pixels horizontally and 32
                // vertically.
                if(232 < x) { x += 28 - 4; }
                else if(x < 8) { x -= 28 - 4; }
                if(392 < y) { y += 44 - 12; n = -1; }
                else if(y < 8) { y -= 44 - 12; n = 1; }
                else { n = 0; }

                enhitt = new int[] { 1, 1 };
                ena = new float[] { n, 0, 0, 0, 0 };
                anit = new int[] { -1 };
                break;
            case 14://アイテム
                px = 0;
                py = 0;
                w = 36;
                h = 36;
                enBC.offset = new Vector2(px, py);
                enBC.size = new Vector2(w, h);

                x += 0;
                y += 0;
                
                // Items can be collected but not shot; ena[0] is the item kind and ena[1] its
                // launch angle.
                enhitt = new int[] { 1, 0 };
                ena = new float[] { settei[0], settei[1], 0, 0, 0 };
                anit = new int[] { -1 };
                break;
            case 15://ボス
                px = 0;
                py = 0;
                w = 56;
                h = 56;
                enBC.offset = new Vector2(px, py);
                enBC.size = new Vector2(w, h);

                x += 0;
                // The boss spawns 32 pixels higher, and its ena[0] = stage % 8 picks both the
                // pattern and the sprite set.
                y += 32;
                
                enhitt = new int[] { 1, 1 };
                ena = new float[] { Game_FinishJudge.stage % 8, 0, 0, 0, 0 };
                anit = new int[] { -1 };
                break;
            case 16://自機ショット
                px = 0;
                py = 0;
                // Shot box per variant, then enlarged by 8 pixels each way.
                switch((int)settei[0]) {
                    //自機0
                    case 0: w = 20; h = 24; break;
                    //自機1
                    case 1: w = 28; h = 30; break;
                    //自機2
                    case 2: w = 36; h = 30; break;
                    //共通
                    case 3: w = 56; h = 48; break;
                }
                //当たり判定を８ｐｘ大きくする
                w += 8;
                h += 8;
                enBC.offset = new Vector2(px, py);
                enBC.size = new Vector2(w, h);

                x += 0;
                y += 0;
                
                // Player attacks mark hit type 0 as 2 and cannot themselves be damaged.
                enhitt = new int[] { 2, 0 };
                ena = new float[] { settei[0], 0, 0, 0, 0 };
                anit = new int[] { -1 };
                enSR.sortingOrder = 202;
                break;
            case 17://自機ボム
                px = 0;
                py = 0;
                w = 2;
                h = 2;
                enBC.offset = new Vector2(px, py);
                enBC.size = new Vector2(w, h);

                x += 0;
                y += 0;

                enhitt = new int[2];
                ena = new float[5];
                anit = new int[] { -1 };
                enSR.sortingOrder = 203;
                break;
            case 18://自機ブラスト
                px = 0;
                py = 0;
                // The blast box is 1 by 8 in local units, widened by the x scale of 4 that
                // My_Bomb_Storm sets.
                w = 1;
                h = 8;
                enBC.offset = new Vector2(px, py);
                enBC.size = new Vector2(w, h);

                x += 0;
                y += 0;

                enhitt = new int[] { 2, 0 };
                ena = new float[5];
                anit = new int[] { -1 };
                enSR.sortingOrder = 181;
                break;
            case 19: //敵弾
                px = 0;
                py = 0;
                // Bullet box by kind; only kind 3 can be shot down (hit type 1 = 1).
                switch((int)settei[0]) {
                    case 0: w = 6; h = 6; break;
                    case 1: w = 12; h = 12; break;
                    case 2: w = 6; h = 36; break;
                    case 3: w = 12; h = 12; break;
                }
                enBC.offset = new Vector2(px, py);
                enBC.size = new Vector2(w, h);

                x += 0;
                y += 0;

                if(settei[0] == 3) {
                    enhitt = new int[] { 1, 1 };
                }
                else {
                    enhitt = new int[] { 1, 0 };
                }
                // ena[0] = settei[1] is the angle and ena[1] = settei[2] the speed; settei[0] is
                // the kind.
                ena = new float[] { settei[1], settei[2], 0, 0, 0 };
                anit = new int[] { -1 };
                enSR.sortingOrder = 200;
                break;
            case 20://花のエフェクト
                px = 0;
                py = 0;
                w = 2;
                h = 2;
                enBC.offset = new Vector2(px, py);
                enBC.size = new Vector2(w, h);

                x += 0;
                y += 0;

                enhitt = new int[] { 0, 0 };
                ena = new float[5];
                anit = new int[] { -1 };
                enSR.sortingOrder = 205;
                break;
            case 21://衝突エフェクト
                px = 0;
                py = 0;
                w = 2;
                h = 2;
                enBC.offset = new Vector2(px, py);
                enBC.size = new Vector2(w, h);

                x += 0;
                y += 0;

                // Clash effects take their player-contact type from settei[2]; every call in this
                // class passes 0.
                enhitt = new int[] { (int)settei[2], 0 };
                ena = new float[] { settei[0], settei[1], 0, 0, 0 };
                anit = new int[] { -1 };
                enSR.sortingOrder = 204;
                break;
            case 22://退場エフェクト
                px = 0;
                py = 0;
                w = 2;
                h = 2;
                enBC.offset = new Vector2(px, py);
                enBC.size = new Vector2(w, h);

                x += 0;
                y += 0;

                enhitt = new int[2];
                ena = new float[] { settei[0], 0, 0, 0, 0 };
                anit = new int[] { -1 };
                break;
        }

        //画像指定
        switch (num) {
            case 13:
                // Sprite sets: type 13 changes every three stages within each group of eight
                // ((stage % 8) / 3 gives 0..2), bosses by stage % 8, items, shots and bullets by
                // their kind.
                Chr = enpEB.ChrPreset(num, (Game_FinishJudge.stage % 8) / 3);
                break;
            case 14:
            case 16:
            case 19:
                Chr = enpEB.ChrPreset(num, (int)settei[0]);
                break;
            case 15:
                Chr = enpEB.ChrPreset(num, (Game_FinishJudge.stage % 8));
                break;
            default:
                Chr = enpEB.ChrPreset(num, 0);
                break;
        }
        //その他パラメータ初期化
        transform.position = new Vector3(Mathf.Round((x - 120) * 2) * 0.005f, Mathf.Round((y - 200) * 2) * 0.005f, 0);
        // Shared state is reset after the per-type setup, so each routine starts from clean values
        // at ent == 0; enlife 1 stays the default until the routine sets the real life.
        enid = id;
        enn = num;
        enx = x;
        eny = y;
        envx = 0;
        envy = 0;
        encvx = 0;
        encvy = 0;
        endie = false;
        ent = 0;
        eng = false;
        enlife = 1;
        enmutd_bl = 0;
        //生成された時の1Pと2Pの生存状態からターゲットを決定
        if(Game_FinishJudge.mychara[0] >= 0 && Game_FinishJudge.mylife[0] > 0) {
            // With both players alive the target is random and Update keeps it; otherwise 1P if
            // alive, else 2P. If 2P is not alive either, Update changes this to -1 before the
            // first routine call.
            if(Game_FinishJudge.mychara[1] >= 0 && Game_FinishJudge.mylife[1] > 0) {
                entarg = Random.Range(0, 2);
            }
            else {
                entarg = 0;
            }
        }
        else {
            entarg = 1;
        }

        enp = parent;
        // Cleared last, once the object is fully set up.
        destroyf = false;
    }
}
