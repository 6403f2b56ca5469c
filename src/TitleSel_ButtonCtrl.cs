/*
 * Runs the title-scene menus. Start finds ten menu panels, builds the scrolling background from
 * the "Stages/title" CSV and shows panel 0. Update runs each frame: it spawns decorative enemies
 * at random intervals and scrolls the background and this object. While pbn is -1, it routes
 * clicks or select-circle presses by the hit collider's tag and the current panel in menun[0].
 * Every panel switch goes through ChangeMenu, which also rewrites menun. Settings and the chosen
 * save slot go into static fields of Title_ButtonCtrl and Game_FinishJudge and into PlayerPrefs.
 * Once pbn is set, input stops and a countdown fades out and loads another scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleSel_ButtonCtrl : MonoBehaviour {
    /// <summary>
    /// menun[0] is the index into menuGO of the visible panel. menun[1] and menun[2] are the
    /// sub-selection passed with it: which key or pad set, and which slot within it. Only
    /// ChangeMenu writes them.
    /// </summary>
    private int[] menun=new int[3];
    /// <summary>
    /// Sound-test BGM selector, wrapped to 0..13. 0 means stop, and any other value n plays BGM
    /// n-1.
    /// </summary>
    private int bgmtrack;
    /// <summary>
    /// Sound-test SE selector, wrapped to 0..18. It is passed to sePlay unchanged.
    /// </summary>
    private int setrack;
    /// <summary>
    /// Incremented on each Escape press outside panel 6 and never reset. SelectFile only reacts
    /// when it equals exactly 5.
    /// </summary>
    private int pl2f;
    /// <summary>
    /// Chosen on panel 9, and forced false on mobile. When true, SelectFile fills both character
    /// slots.
    /// </summary>
    private bool dualpf;
    /// <summary>
    /// -1 while menus take input. 0 (set by SelectFile) or 1 (Button_2 on panel 0) starts the
    /// fade-out and picks which scene loads.
    /// </summary>
    private int pbn;
    /// <summary>
    /// Frame countdown used once pbn is set. It reaches 45 on the first frame, which requests the
    /// fade. The scene loads 45 frames later, when it hits 0.
    /// </summary>
    private int pbc;
    /// <summary>
    /// Save slot 0..3 whose delete button is being held, or -1 when no delete is in progress.
    /// </summary>
    private int deln;
    /// <summary>
    /// Frames the delete button has been held. The slot is deleted when this reaches 300.
    /// </summary>
    private int delt;
    /// <summary>
    /// Frames spent on panel 0. From 1800 onward the main graphic animates.
    /// </summary>
    private int grc;
    /// <summary>
    /// Frames left until the next decorative enemy spawns.
    /// </summary>
    private int enbc;
    private Vector2 tp;
    /// <summary>
    /// Scroll offsets in hundredths of a world unit. [0] drives the background through OfsBG, [1]
    /// drives this object's own position.
    /// </summary>
    private float[] scry = new float[2];
    private Collider2D col;
    /// <summary>
    /// Index 0 is the resting sprite. Indices 1..4 are the frames cycled once panel 0 has been
    /// idle.
    /// </summary>
    public Sprite[] grapChr;
    /// <summary>
    /// Restricts the OverlapPoint probes so only colliders on these layers count as buttons.
    /// </summary>
    public LayerMask ckLM;
    private CSVReader csvCB=new CSVReader();
    private BGParent mainBGP;
    /// <summary>
    /// Ten panels indexed by the menu number. The case numbers in Update and ChangeMenu are these
    /// indices.
    /// </summary>
    private GameObject[] menuGO=new GameObject[10];
    private SpriteRenderer grapSR;
    private KeyCodeSetter configKCS=new KeyCodeSetter();
    private SoundManager soundM;

    void Start() {
        mainBGP=GameObject.Find("BGParent").GetComponent<BGParent>();
        // GameObject.Find only returns active objects, so every panel must be active when the
        // scene starts. ChangeMenu(0,0,0) below then hides all but panel 0.
        menuGO[0]=GameObject.Find("Menu_Main");
        menuGO[1]=GameObject.Find("Menu_File");
        menuGO[2]=GameObject.Find("Menu_Option_A");
        menuGO[3]=GameObject.Find("Menu_Option_P");
        menuGO[4]=GameObject.Find("Menu_KConfig");
        menuGO[5]=GameObject.Find("Menu_KConfigQ");
        menuGO[6]=GameObject.Find("Menu_KConfiging");
        menuGO[7]=GameObject.Find("Menu_Volume");
        menuGO[8]=GameObject.Find("Menu_STest");
        menuGO[9]=GameObject.Find("Menu_Player");
        // Resolved here, while panel 0 is still active, because the idle animation in Update swaps
        // this renderer's sprite.
        grapSR=menuGO[0].transform.Find("Menu_B").Find("Menu_G").GetComponent<SpriteRenderer>();
        soundM=GameObject.Find("SoundManager").GetComponent<SoundManager>();
        // Starts title BGM only if nothing is playing. Music from a SoundManager kept alive by
        // DontDestroyOnLoad (see the scene-change branch) keeps playing.
        if(!soundM.bgmCheck()) {
            soundM.bgmPlay(0,0.25f*Title_ButtonCtrl.bgmvol);
        }
        grc=0;
        // Integer Random.Range excludes its upper bound, so the first enemy appears after 5..99
        // frames.
        enbc=Random.Range(5,100);
        for(int i=0;i<2;i++) {
            scry[i]=-200.0f;
        }
        bgmtrack=0;
        setrack=0;
        pl2f=0;
        dualpf=false;
        pbn=-1;
        pbc=46;
        deln=-1;
        delt=0;
        // Must run after menuGO is filled, because it indexes all ten entries.
        ChangeMenu(0,0,0);
        csvCB.CSVRead("Stages/title");
        int j;
        // Row 0 is a header whose columns 1 and 2 give the chip map's width sx and height sy.
        int sx=int.Parse(csvCB.csvDatas[0][1]);
        int sy=int.Parse(csvCB.csvDatas[0][2]);
        // The screen is made 17 rows taller than the map, and the loop below repeats map rows to
        // fill the extra rows.
        mainBGP.ChangeScr(sx,sy+17,0);
        for(int i=0;i<sy+17;i++) {
            for(j=0;j<sx;j++) {
                // The CSV row is sy-i%sy, so data rows sy down to 1 are laid from the bottom up
                // and repeat every sy rows. With sy=10: i=0 reads row 10, i=9 reads row 1, and
                // i=12 reads row 8. Each chip spans three columns, and its id is in column j*3+1.
                mainBGP.SetChip(j,i,int.Parse(csvCB.csvDatas[sy-1-i%sy+1][j*3+1]),1f,1f,1f);
            }
        }
        mainBGP.PrioBG(20);
        FadeChange.isFadeIn=true;
    }
    void Update() {
        int i,j;
        int keynum=-1;

        enbc--;
        if(enbc<0) {
            GameObject go=Instantiate(Resources.Load("Prefabs/TitleSel_Enemy") as GameObject);
            // Random.Range(0,2) yields 0 or 1, so enh is -1 or 1. The start y of -2.12*enh puts
            // enh=1 at the bottom edge and enh=-1 at the top.
            go.GetComponent<TitleSel_EnemyCtrl>().enh=Random.Range(0,2)*2-1;
            // 4..12 times 0.125 gives speeds from 0.5 to 1.5 in steps of 0.125.
            go.GetComponent<TitleSel_EnemyCtrl>().ensp=Random.Range(4,13)*0.125f;
            go.transform.position=new Vector3(Random.Range(-104,104)*0.01f,-2.12f*go.GetComponent<TitleSel_EnemyCtrl>().enh,0f);
            // Later enemies follow every 60..99 frames.
            enbc=Random.Range(60,100);
        }
        for(i=0;i<2;i++) {
            // Both offsets fall 0.1875 per frame.
            scry[i]-=0.1875f;
        }
        // scry[0] wraps from -1256 back to -200 by adding 1056, which is a cycle of 5632 frames.
        if(scry[0]<=-1256) {
            scry[0]+=1056;
            mainBGP.OfsBG(new Vector3(-1.2f,(scry[0]+1f)*0.01f,0.0f));
        }
        // scry[1] wraps from -224 to -200, a 24-unit cycle that repeats every 128 frames.
        if(scry[1]<=-224) {
            scry[1]+=24;
        }
        mainBGP.OfsBG(new Vector3(-1.2f,scry[0]*0.01f,0.0f));
        transform.position=new Vector3(-1.2f,scry[1]*0.01f,0.0f);

        // After 1800 frames on panel 0, SE 17 plays once. The sprite index (grc-1800)/4%4+1 then
        // steps through 1,2,3,4, changing every 4 frames. Example: grc=1813 gives 13/4=3, then
        // 3%4=3, then index 4.
        if(menun[0]==0) {
            grc++;
            if(grc>=1800) {
                if(grc==1800) {
                    soundM.sePlay(17,0.375f*Title_ButtonCtrl.sevol);
                }
                grapSR.sprite=grapChr[(grc-1800)/4%4+1];
            }
        }else{
            // Leaving panel 0 restarts the idle count and restores the resting sprite.
            if(grc>0) {
                grc=0;
                grapSR.sprite=grapChr[0];
            }
        }
        // All menu input is skipped once a scene change is pending.
        if(pbn==-1) {
            // Panel 6 captures the next pressed key or pad button instead of reacting to clicks.
            if(menun[0]==6) {
                if(Input.anyKeyDown) {
                    // menun[1] 0 and 1 are the two keyboard sets, stored in keyconf. 2 and 3 are
                    // the two pad sets, stored in padconf rows 0 and 1.
                    switch(menun[1]) {
                        case 0:
                        case 1:
                            keynum=-1;
                            // Scans every key index KNumToKey knows, and the first one pressed
                            // this frame wins.
                            for(i=0;i<KeyCodeSetter.b_keyc.Length;i++) {
                                if(Input.GetKeyDown(configKCS.KNumToKey(i))) {
                                    keynum=i;    break;
                                }
                            }
                            // An unrecognised key plays SE 4 and leaves the same slot waiting for
                            // another press.
                            if(keynum==-1) {
                                soundM.sePlay(4,0.375f*Title_ButtonCtrl.sevol);    return;
                            }
                            switch(menun[2]) {
                                case 0: soundM.sePlay(2,0.375f*Title_ButtonCtrl.sevol);    break;
                                case 1: soundM.sePlay(13,0.375f*Title_ButtonCtrl.sevol);    break;
                                case 2: soundM.sePlay(12,0.375f*Title_ButtonCtrl.sevol);    break;
                                case 3: soundM.sePlay(9,0.375f*Title_ButtonCtrl.sevol);    break;
                                case 4: soundM.sePlay(6,0.375f*Title_ButtonCtrl.sevol);    break;
                                case 5: soundM.sePlay(7,0.375f*Title_ButtonCtrl.sevol);    break;
                                case 6: soundM.sePlay(5,0.375f*Title_ButtonCtrl.sevol);    break;
                            }
                            Title_ButtonCtrl.keyconf[menun[1],menun[2]]=keynum;
                            // The last slot is 6 for set 0 and 5 for set 1, since set 1 lists six
                            // entries on panel 5. Either way, all seven keyconf values of the set
                            // are saved as KeyConfig_<set>_<slot> before returning to panel 4.
                            if(menun[2]==6-menun[1]) {
                                for(i=0;i<7;i++) {
                                    PlayerPrefs.SetInt("KeyConfig_"+menun[1].ToString()+"_"+i.ToString(),Title_ButtonCtrl.keyconf[menun[1],i]);
                                }
                                PlayerPrefs.Save();    ChangeMenu(4,0,0);
                            }else{
                                // Advances to the next slot. ChangeMenu rewrites the prompt for
                                // it.
                                ChangeMenu(6,menun[1],menun[2]+1);
                            }
                        break;
                        case 2:
                        case 3:
                            keynum=-1;
                            // This scan has no break, so when several buttons are pressed, the
                            // highest matching index wins.
                            for(i=0;i<KeyCodeSetter.b_padc.Length;i++) {
                                if(Input.GetKeyDown(configKCS.PNumToKey(i))) {
                                    keynum=i;
                                }
                            }
                            // A button already assigned to an earlier slot of the same pad is
                            // refused, with SE 4.
                            for(i=0;i<menun[2];i++) {
                                if(keynum==Title_ButtonCtrl.padconf[menun[1]-2,i]) {
                                    keynum=-1;     break;
                                }
                            }
                            if(keynum==-1) {
                                soundM.sePlay(4,0.375f*Title_ButtonCtrl.sevol);
                            }else{
                                switch(menun[2]) {
                                    case 0: soundM.sePlay(6,0.375f*Title_ButtonCtrl.sevol);     break;
                                    case 1: soundM.sePlay(7,0.375f*Title_ButtonCtrl.sevol);     break;
                                    case 2: soundM.sePlay(5,0.375f*Title_ButtonCtrl.sevol);     break;
                                }
                                Title_ButtonCtrl.padconf[menun[1]-2,menun[2]]=keynum;
                                // The last slot is 2 for pad set 2 and 1 for set 3. The saved keys
                                // KeyConfig_2_* and KeyConfig_3_* share a namespace with the
                                // keyboard sets 0 and 1.
                                if(menun[2]==2-(menun[1]-2)) {
                                    for(i=0;i<3;i++) {
                                        PlayerPrefs.SetInt("KeyConfig_"+menun[1].ToString()+"_"+i.ToString(),Title_ButtonCtrl.padconf[menun[1]-2,i]);
                                    }
                                    PlayerPrefs.Save();    ChangeMenu(4,0,0);
                                }else{
                                    ChangeMenu(6,menun[1],menun[2]+1);
                                }
                            }
                        break;
                    }
                }
            }else{
                if(Input.GetKeyDown(KeyCode.Escape)) {
                    pl2f++;
                }else if(Input.GetMouseButtonDown(0)||SelectCircleCtrl.GetSelectCircleDown(0)) {
                    if(Input.GetMouseButtonDown(0)) {
                        tp=Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    } else {
                        tp=SelectCircleCtrl.SelectCirclePosition();
                    }
                    // The hit collider's tag names the button, and its meaning depends on
                    // menun[0].
                    col=Physics2D.OverlapPoint(tp,ckLM);
                    if(col!=null) {
                        switch(col.gameObject.tag) {
                            case "Button_0":
                                switch(menun[0]) {
                                    case 0:
                                        soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol);
                                        // On Android and iOS, panel 9 is skipped and file
                                        // selection starts single-player. Other platforms go
                                        // through panel 9.
                                        if(Application.platform==RuntimePlatform.Android||Application.platform==RuntimePlatform.IPhonePlayer){
                                            dualpf=false;     ChangeMenu(1,0,0);
                                        }else{
                                            ChangeMenu(9,0,0);
                                        }
                                    break;
                                    // The even buttons on panel 1 select a save slot: Button_0, 2,
                                    // 4 and 6 map to slots 0..3.
                                    case 1: SelectFile(0);    break;
                                    case 2:
                                    case 3:
                                        soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol);
                                        ChangeMenu(4,0,0);
                                    break;
                                    case 4:
                                        soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol);
                                        ChangeMenu(5,0,0);
                                    break;
                                    case 5:
                                        soundM.sePlay(3,0.375f*Title_ButtonCtrl.sevol);
                                        ChangeMenu(4,0,0);
                                    break;
                                    case 7:
                                        // On panel 7, Button_0..3 set the BGM level 0..3, and the
                                        // volume applied is 0.25 times the level.
                                        Title_ButtonCtrl.bgmvol=0;    soundM.bgmVolC(0.25f*Title_ButtonCtrl.bgmvol);
                                    break;
                                    case 8:
                                        // Adding 14-1 before the modulo decrements without going
                                        // negative, so 0 wraps to 13.
                                        bgmtrack=(bgmtrack+14-1)%14;    GameObject.Find("T_Title_1").GetComponent<Text>().text=bgmtrack.ToString("D2");
                                    break;
                                    case 9:
                                        soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol);
                                        dualpf=false;    ChangeMenu(1,0,0);
                                    break;
                                }
                            break;
                            case "Button_1":
                                switch(menun[0]) {
                                    case 0:
                                        soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol);
                                        if(Application.platform==RuntimePlatform.Android||Application.platform==RuntimePlatform.IPhonePlayer){
                                            ChangeMenu(2,0,0);
                                        }else{
                                            ChangeMenu(3,0,0);
                                        }
                                    break;
                                    // The odd buttons on panel 1 only arm deletion of a slot. The
                                    // hold check further down performs it.
                                    case 1: deln=0;    delt=0;    break;
                                    case 2:
                                    case 3:
                                        soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol);
                                        ChangeMenu(7,0,0);
                                    break;
                                    case 4:
                                        soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol);
                                        ChangeMenu(5,1,0);
                                    break;
                                    case 5:
                                        soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol);
                                        // Moves from viewing a set on panel 5 to assigning it on
                                        // panel 6, starting at slot 0.
                                        ChangeMenu(6,menun[1],0);
                                    break;
                                    case 7:
                                        Title_ButtonCtrl.bgmvol=1;    soundM.bgmVolC(0.25f*Title_ButtonCtrl.bgmvol);
                                    break;
                                    case 8:
                                        bgmtrack=(bgmtrack+1)%14;    GameObject.Find("T_Title_1").GetComponent<Text>().text=bgmtrack.ToString("D2");
                                    break;
                                    case 9:
                                        soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol);
                                        dualpf=true;    ChangeMenu(1,0,0);
                                    break;
                                }
                            break;
                            case "Button_2":
                                switch(menun[0]) {
                                    case 0:
                                        soundM.sePlay(3,0.375f*Title_ButtonCtrl.sevol);
                                        // pbn=1 makes the countdown reload "title" after the fade.
                                        pbn=1;
                                    break;
                                    case 1: SelectFile(1);    break;
                                    case 2:
                                    case 3:
                                        // Entering the sound test stops the current BGM, so
                                        // previews play alone.
                                        soundM.bgmStop();    soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol);
                                        ChangeMenu(8,0,0);
                                    break;
                                    case 4:
                                        soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol);
                                        ChangeMenu(5,2,0);
                                    break;
                                    case 7:
                                        Title_ButtonCtrl.bgmvol=2;    soundM.bgmVolC(0.25f*Title_ButtonCtrl.bgmvol);
                                    break;
                                    case 8:
                                        // Track 0 is the stop entry, and track n plays BGM n-1.
                                        if(bgmtrack==0) {
                                            soundM.bgmStop();
                                        }else{
                                            soundM.bgmPlay(bgmtrack-1,0.25f*Title_ButtonCtrl.bgmvol);
                                        }
                                    break;
                                    case 9:
                                        soundM.sePlay(3,0.375f*Title_ButtonCtrl.sevol);
                                        ChangeMenu(0,0,0);
                                    break;
                                }
                            break;
                            case "Button_3":
                                switch(menun[0]) {
                                    case 0:
                                    case 9:
                                    break;
                                    case 1: deln=1;    delt=0;    break;
                                    case 2:
                                    case 3:
                                        soundM.sePlay(3,0.375f*Title_ButtonCtrl.sevol);
                                        ChangeMenu(0,0,0);
                                    break;
                                    case 4:
                                        soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol);
                                        ChangeMenu(5,3,0);
                                    break;
                                    case 7:
                                        Title_ButtonCtrl.bgmvol=3;    soundM.bgmVolC(0.25f*Title_ButtonCtrl.bgmvol);
                                    break;
                                    case 8:
                                        setrack=(setrack+19-1)%19;    GameObject.Find("T_Title_3").GetComponent<Text>().text=setrack.ToString("D2");
                                    break;
                                }
                            break;
                            case "Button_4":
                                switch(menun[0]) {
                                    case 0:
                                    case 9:
                                    break;
                                    case 1: SelectFile(2);    break;
                                    case 4:
                                        soundM.sePlay(3,0.375f*Title_ButtonCtrl.sevol);
                                        if(Application.platform==RuntimePlatform.Android||Application.platform==RuntimePlatform.IPhonePlayer){
                                            ChangeMenu(2,0,0);
                                        }else{
                                            ChangeMenu(3,0,0);
                                        }
                                    break;
                                    case 7:
                                        // Each SE level button on panel 7 previews SE 0 at the new
                                        // volume.
                                        Title_ButtonCtrl.sevol=0;     soundM.sePlay(0,0.375f*Title_ButtonCtrl.sevol);
                                    break;
                                    case 8:
                                        setrack=(setrack+1)%19;    GameObject.Find("T_Title_3").GetComponent<Text>().text=setrack.ToString("D2");
                                    break;
                                }
                            break;
                            case "Button_5":
                                switch(menun[0]) {
                                    case 0:
                                    case 9:
                                    break;
                                    case 1: deln=2;    delt=0;    break;
                                    case 4:
                                        soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol);
                                        // Restores both default keyboard sets and both default pad
                                        // sets. It also deletes every saved override, so a later
                                        // load finds no stored values.
                                        Title_ButtonCtrl.keyconf=new int[2,7] {
                                            {96,30,62,82,99,101,80},{51,45,47,49,46,44,52}
                                        };
                                        Title_ButtonCtrl.padconf=new int[2,3] {
                                            {3,2,8},{23,22,28}
                                        };
                                        for(i=0;i<2;i++) {
                                            for(j=0;j<7;j++) {
                                                PlayerPrefs.DeleteKey("KeyConfig_"+i.ToString()+"_"+j.ToString());
                                            }
                                            for(j=0;j<3;j++) {
                                                PlayerPrefs.DeleteKey("KeyConfig_"+(i+2).ToString()+"_"+j.ToString());
                                            }
                                        }
                                        PlayerPrefs.Save();
                                    break;
                                    case 7:
                                        Title_ButtonCtrl.sevol=1;     soundM.sePlay(0,0.375f*Title_ButtonCtrl.sevol);
                                    break;
                                    case 8:
                                        soundM.sePlay(setrack,0.375f*Title_ButtonCtrl.sevol);
                                    break;
                                }
                            break;
                            case "Button_6":
                                switch(menun[0]) {
                                    case 0:
                                    case 9:
                                    break;
                                    case 1: SelectFile(3);    break;
                                    case 7:
                                        Title_ButtonCtrl.sevol=2;    soundM.sePlay(0,0.375f*Title_ButtonCtrl.sevol);
                                    break;
                                    case 8:
                                        // Leaving the sound test restarts BGM 0, which ChangeMenu
                                        // does not do.
                                        soundM.bgmPlay(0,0.25f*Title_ButtonCtrl.bgmvol);    soundM.sePlay(3,0.375f*Title_ButtonCtrl.sevol);
                                        if(Application.platform==RuntimePlatform.Android||Application.platform==RuntimePlatform.IPhonePlayer) {
                                            ChangeMenu(2,0,0);
                                        }else{
                                            ChangeMenu(3,0,0);
                                        }
                                    break;
                                }
                            break;
                            case "Button_7":
                                switch(menun[0]) {
                                    case 0:
                                    case 8:
                                    case 9:
                                    break;
                                    case 1: deln=3;    delt=0;    break;
                                    case 7:
                                        Title_ButtonCtrl.sevol=3;   soundM.sePlay(0,0.375f*Title_ButtonCtrl.sevol);
                                    break;
                                }
                            break;
                            case "Button_8":
                                switch(menun[0]) {
                                    case 0:
                                    case 8:
                                    case 9:
                                    break;
                                    case 1:
                                        // Going back from file selection returns to panel 0 on
                                        // mobile and to panel 9 elsewhere, matching the route
                                        // taken in.
                                        soundM.sePlay(3,0.375f*Title_ButtonCtrl.sevol);
                                        if(Application.platform==RuntimePlatform.Android||Application.platform==RuntimePlatform.IPhonePlayer) {
                                            ChangeMenu(0,0,0);
                                        }else{
                                            ChangeMenu(9,0,0);
                                        }
                                    break;
                                    case 7:
                                        soundM.sePlay(3,0.375f*Title_ButtonCtrl.sevol);
                                        // Volumes are written to PlayerPrefs only when panel 7 is
                                        // closed with Button_8.
                                        PlayerPrefs.SetInt("BGMVolume",Title_ButtonCtrl.bgmvol);
                                        PlayerPrefs.SetInt("SEVolume",Title_ButtonCtrl.sevol);
                                        PlayerPrefs.Save();
                                        if(Application.platform==RuntimePlatform.Android||Application.platform==RuntimePlatform.IPhonePlayer) {
                                            ChangeMenu(2,0,0);
                                        }else{
                                            ChangeMenu(3,0,0);
                                        }
                                    break;
                                }
                            break;
                        }
                    }
                }else if(Input.GetMouseButtonDown(1)||SelectCircleCtrl.GetSelectCircleDown(1)) {
                    if(menun[0]==5) {
                        if(menun[1]==2) {
                            soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol);
                            for(i=0;i<3;i++) {
                                // Swaps this pad's assignments by adding 20 modulo 40, so 3
                                // becomes 23 and 23 becomes 3. Each of the three values is then
                                // saved and the listing redrawn.
                                Title_ButtonCtrl.padconf[0,i]=(Title_ButtonCtrl.padconf[0,i]+20)%40;
                            }
                            for(i=0;i<3;i++) {
                                PlayerPrefs.SetInt("KeyConfig_2_"+i.ToString(),Title_ButtonCtrl.padconf[menun[1]-2,i]);
                            }
                            PlayerPrefs.Save();    ChangeMenu(5,2,0);
                        }else if(menun[1]==3) {
                            soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol);
                            for(i=0;i<3;i++) {
                                Title_ButtonCtrl.padconf[1,i]=(Title_ButtonCtrl.padconf[1,i]+20)%40;
                            }
                            for(i=0;i<3;i++) {
                                PlayerPrefs.SetInt("KeyConfig_3_"+i.ToString(),Title_ButtonCtrl.padconf[menun[1]-2,i]);
                            }
                            PlayerPrefs.Save();    ChangeMenu(5,3,0);
                        }
                    }else if(menun[0]==8) {
                        if(Input.GetMouseButtonDown(1)) {
                            tp=Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        } else {
                            tp=SelectCircleCtrl.SelectCirclePosition();
                        }
                        col=Physics2D.OverlapPoint(tp,ckLM);
                        if(col!=null) {
                            if(col.gameObject.tag=="Button_2") {
                                // On panel 8, a right press on Button_2 picks a random track from
                                // 1..13 and plays it.
                                bgmtrack=Random.Range(1,14);    GameObject.Find("T_Title_1").GetComponent<Text>().text=bgmtrack.ToString("D2");
                                if(bgmtrack==0) {
                                    soundM.bgmStop();
                                }else{
                                    soundM.bgmPlay(bgmtrack-1,0.25f*Title_ButtonCtrl.bgmvol);
                                }
                            }else if(col.gameObject.tag=="Button_5") {
                                // A right press on Button_5 picks a random SE from 0..18 and plays
                                // it.
                                setrack=Random.Range(0,19);    GameObject.Find("T_Title_3").GetComponent<Text>().text=setrack.ToString("D2");
                                soundM.sePlay(setrack,0.375f*Title_ButtonCtrl.sevol);
                            }
                        }
                    }
                }
                // Runs in the same frame as the click that armed it. delt becomes 1 at once, which
                // gives the loud tick.
                if(menun[0]==1) {
                    if(deln!=-1) {
                        if(Input.GetMouseButton(0)||SelectCircleCtrl.GetSelectCircle(0)) {
                            if(Input.GetMouseButton(0)) {
                                tp=Camera.main.ScreenToWorldPoint(Input.mousePosition);
                            } else {
                                tp=SelectCircleCtrl.SelectCirclePosition();
                            }
                            col=Physics2D.OverlapPoint(tp,ckLM);
                            if(col!=null) {
                                // Any odd button keeps the hold going, even one for a different
                                // slot. Deletion still targets deln.
                                if(col.gameObject.tag=="Button_1" || col.gameObject.tag=="Button_3" || col.gameObject.tag=="Button_5" || col.gameObject.tag=="Button_7") {
                                    delt++;
                                    // At 300 held frames the slot is deleted and panel 1 is
                                    // rebuilt. A louder tick plays at frames 1, 61, 121 and so on,
                                    // and a softer one at 16, 31, 46, 76 and so on.
                                    if(delt==300) {
                                        DeleteFile(deln);    deln=-1;    delt=0;    ChangeMenu(1,0,0);
                                    }else if(delt%60==1) {
                                        soundM.sePlay(0,0.375f*Title_ButtonCtrl.sevol);
                                    }else if(delt%15==1) {
                                        soundM.sePlay(0,0.125f*Title_ButtonCtrl.sevol);
                                    }
                                }
                            }else{
                                // Releasing the button, or moving off every button, cancels the
                                // pending delete.
                                deln=-1;
                            }
                        }else{
                            deln=-1;
                        }
                    }
                }
            }
        }else{
            // Reached only after pbn has been set. The countdown replaces menu input.
            pbc--;
            if(pbc==45) {
                FadeChange.isFadeOut=true;
            }else if(pbc<=0) {
                // Keeps the SoundManager alive across the load, so a BGM that is not stopped
                // carries on.
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                switch(pbn) {
                    case 0:
                        // For pbn 0, "ready" loads with BGM stopped unless the selected file's
                        // endinged flag is set. In that case "map" loads and the music continues.
                        if(!Game_FinishJudge.endinged) {
                            soundM.bgmStop();
                            UnityEngine.SceneManagement.SceneManager.LoadScene("ready");
                        }else{
                            UnityEngine.SceneManagement.SceneManager.LoadScene("map");
                        }
                    break;
                    case 1:
                        UnityEngine.SceneManagement.SceneManager.LoadScene("title");
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Hides all ten panels, shows panel numa and fills its texts from numb and numc, then records
    /// all three in menun. Showing the panel first matters, because GameObject.Find skips inactive
    /// objects and the T_Title_* texts live inside panels.
    /// </summary>
    void ChangeMenu(int numa,int numb,int numc) {
        int i;
        int dt=0;
        string st="";

        for(i=0;i<10;i++) {
            menuGO[i].SetActive(false);
        }
        menuGO[numa].SetActive(true);
        switch(numa) {
            case 1:
                // For slots 0..3, the label goes on T_Button_0, 2, 4 and 6. A missing stage (-1)
                // gets the fresh-start label and a set endinged flag gets the cleared label.
                // Otherwise the stage is shown as dt+1 when below 8, and as dt-7 with an EX suffix
                // when 8 or above. Example: dt=9 shows 2EX.
                for(i=0;i<4;i++) {
                    dt=PlayerPrefs.GetInt("File_"+i.ToString()+"_Stage",-1);
                    if(dt==-1) {
                        menuGO[numa].transform.Find("Menu_Canvas").transform.Find("T_Button_"+(i*2).ToString()).GetComponent<Text>().text="["+(i+1).ToString()+"] 始めから";
                    }else if(PlayerPrefs.GetInt("File_"+i.ToString()+"_Endinged",0)==1) {
                        menuGO[numa].transform.Find("Menu_Canvas").transform.Find("T_Button_"+(i*2).ToString()).GetComponent<Text>().text="["+(i+1).ToString()+"] 全クリア";
                    }else if(dt<8) {
                        menuGO[numa].transform.Find("Menu_Canvas").transform.Find("T_Button_"+(i*2).ToString()).GetComponent<Text>().text="["+(i+1).ToString()+"] ステージ"+(dt+1).ToString();
                    }else{
                        menuGO[numa].transform.Find("Menu_Canvas").transform.Find("T_Button_"+(i*2).ToString()).GetComponent<Text>().text="["+(i+1).ToString()+"] ステージ"+(dt-7).ToString()+"EX";
                    }
                }
            break;
            case 5:
                // numb selects the listed set: 0 shows seven key entries, 1 shows six, 2 shows
                // three pad entries and 3 shows two. Values are converted to text through
                // KNumToStr or PNumToStr.
                switch(numb) {
                    case 0:
                        GameObject.Find("T_Title_0").GetComponent<Text>().text=
                            "上　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0,0])+"\n"+
                            "下　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0,1])+"\n"+
                            "左　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0,2])+"\n"+
                            "右　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0,3])+"\n"+
                            "射　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0,4])+"\n"+
                            "爆　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0,5])+"\n"+
                            "停止："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0,6]);
                    break;
                    case 1:
                        GameObject.Find("T_Title_0").GetComponent<Text>().text=
                            "上　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1,0])+"\n"+
                            "下　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1,1])+"\n"+
                            "左　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1,2])+"\n"+
                            "右　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1,3])+"\n"+
                            "射　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1,4])+"\n"+
                            "爆　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1,5]);
                    break;
                    case 2:
                        GameObject.Find("T_Title_0").GetComponent<Text>().text=
                            "射　："+configKCS.PNumToStr(Title_ButtonCtrl.padconf[0,0])+"\n"+
                            "爆　："+configKCS.PNumToStr(Title_ButtonCtrl.padconf[0,1])+"\n"+
                            "停止："+configKCS.PNumToStr(Title_ButtonCtrl.padconf[0,2])+
                            "\n\n<size=8>右クリック、Shift、1ボタンでAB反転</size>";
                    break;
                    case 3:
                        GameObject.Find("T_Title_0").GetComponent<Text>().text=
                            "射　："+configKCS.PNumToStr(Title_ButtonCtrl.padconf[1,0])+"\n"+
                            "爆　："+configKCS.PNumToStr(Title_ButtonCtrl.padconf[1,1])+
                            "\n\n<size=8>右クリック、Shift、1ボタンでAB反転</size>";
                    break;
                }
            break;
            case 6:
                // Builds the prompt for slot numc of set numb. Slot 6 for keys, or slot 2 for
                // pads, gets a different label for each set.
                switch(numb) {
                    case 0:
                    case 1:
                        switch(numc) {
                            case 0: st="「上キー」";     break;
                            case 1: st="「下キー」";     break;
                            case 2: st="「左キー」";     break;
                            case 3: st="「右キー」";     break;
                            case 4: st="「射撃キー」";     break;
                            case 5: st="「爆撃キー」";     break;
                            case 6: st=(numb==0?"「ポーズキー」":"「参加/離脱キー」");     break;
                        }
                        st+="\nを割り当てよう";
                        GameObject.Find("T_Title_0").GetComponent<Text>().text=st;
                    break;
                    case 2:
                    case 3:
                        switch(numc) {
                            case 0: st="「射撃キー」";     break;
                            case 1: st="「爆撃キー」";     break;
                            case 2: st=(numb==2?"「ポーズボタン」":"「参加/離脱ボタン」");     break;
                        }
                        st+="\nを割り当てよう";
                        GameObject.Find("T_Title_0").GetComponent<Text>().text=st;
                    break;
                }
            break;
            case 8:
                // Redisplays both sound-test selectors as two digits, since they keep their values
                // between visits.
                GameObject.Find("T_Title_1").GetComponent<Text>().text=bgmtrack.ToString("D2");
                GameObject.Find("T_Title_3").GetComponent<Text>().text=setrack.ToString("D2");
            break;
        }
        menun[0]=numa;    menun[1]=numb;    menun[2]=numc;
    }
    /// <summary>
    /// Loads slot num into Game_FinishJudge. A missing stage key reads as 0 here, whereas
    /// ChangeMenu reads it as -1. In dual mode, characters 0 and 1 are assigned. Otherwise player
    /// one gets character 1 only when pl2f is exactly 5, else 0, and player two is -1. Life 7,
    /// blaster 3 and level 0 are set for both players either way, and the run counters are cleared.
    /// Setting pbn=0 starts the fade-out on the next Update.
    /// </summary>
    void SelectFile(int num) {
        Game_FinishJudge.stage=PlayerPrefs.GetInt("File_"+num.ToString()+"_Stage",0);
        Game_FinishJudge.endinged=(PlayerPrefs.GetInt("File_"+num.ToString()+"_Endinged",0)==1);
        if(dualpf) {
            for(int i=0;i<2;i++) {
                Game_FinishJudge.mychara[i]=i;
            }
        }else{
            if(pl2f==5) {
                Game_FinishJudge.mychara[0]=1;
            }else{
                Game_FinishJudge.mychara[0]=0;
            }
            Game_FinishJudge.mychara[1]=-1;
        }
        for(int i=0;i<2;i++) {
            Game_FinishJudge.mylife[i]=7;
            Game_FinishJudge.myblaster[i]=3;
            Game_FinishJudge.mylevel[i]=0;
        }
        Game_FinishJudge.dfguage=0;
        Game_FinishJudge.dfitem=0;
        Game_FinishJudge.contc=0;
        Game_FinishJudge.filen=num;
        soundM.sePlay(2,0.375f*Title_ButtonCtrl.sevol);
        pbn=0;
    }
    /// <summary>
    /// Removes both keys of the slot, so ChangeMenu then labels it as a fresh start and SelectFile
    /// loads stage 0 with the endinged flag false.
    /// </summary>
    void DeleteFile(int num) {
        PlayerPrefs.DeleteKey("File_"+num.ToString()+"_Stage");
        PlayerPrefs.DeleteKey("File_"+num.ToString()+"_Endinged");
        PlayerPrefs.Save();
        soundM.sePlay(8,0.375f*Title_ButtonCtrl.sevol);
    }
}
