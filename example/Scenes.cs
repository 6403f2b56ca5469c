// The host's part of Unity's scene files: every scene of GAME.md and the prefabs, built in code.
// Positions are given in game pixels of the 240 x 400 field (origin bottom left).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds every scene and prefab from code: Register gives Host one builder per scene name and one
/// factory per prefab path, and the stub Resources.Load returns what was registered under a prefab
/// path.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Collider layers; masks are 1 &lt;&lt; layer, so ButtonLayer 8 gives 256, and
    /// Physics2D.OverlapPoint skips every object whose layer bit is not in the mask.
    /// </summary>
    public const int ButtonLayer = 8, TitleEnemyLayer = 9, FieldLayer = 10, ShotLayer = 11, BombLayer = 12, PauseLayer = 13;

    public static void Register()
    {
        Host.AddScene("rogo", Rogo);
        Host.AddScene("title", Title);
        Host.AddScene("titlesel", TitleSel);
        Host.AddScene("ready", Ready);
        Host.AddScene("game", Game);
        Host.AddScene("map", Map);
        Host.AddScene("over", Over);
        Host.AddScene("staff", Staff);
        // The bad ending gets only the shared camera, sound manager and fade, with no other
        // objects.
        Host.AddScene("badend", Common);

        Host.AddPrefab("Prefabs/My_1P", () => Player("My_1P", "1P"));
        Host.AddPrefab("Prefabs/My_2P", () => Player("My_2P", "2P"));
        Host.AddPrefab("Prefabs/Game_Enemy", () =>
        {
            // (120, 200) is world (0, 0), and the 0.01 scale shrinks the sprite and collider a
            // hundredfold.
            GameObject go = Obj("Game_Enemy", 120, 200, null, 0.01f);
            go.tag = "Enemy";
            go.AddComponent<SpriteRenderer>();
            go.AddComponent<BoxCollider2D>();
            go.AddComponent<Game_EnemyCtrl>();
            return go;
        });
        Host.AddPrefab("Prefabs/TitleSel_Enemy", () =>
        {
            GameObject go = Obj("TitleSel_Enemy", 120, 200);
            go.layer = TitleEnemyLayer;
            go.AddComponent<SpriteRenderer>();
            // 0.24 x 0.24 at scale 1 is 24 x 24 game pixels.
            go.AddComponent<BoxCollider2D>().size = new Vector2(0.24f, 0.24f);
            var ec = go.AddComponent<TitleSel_EnemyCtrl>();
            ec.Chr = Blank("tenemy", 4);
            // Two masks, one for the menu buttons and one for other title enemies.
            ec.ckLM = new LayerMask[] { 1 << ButtonLayer, 1 << TitleEnemyLayer };
            return go;
        });
        Host.AddPrefab("Prefabs/TitleSel_Clash", () =>
        {
            GameObject go = Obj("TitleSel_Clash", 120, 200);
            go.AddComponent<SpriteRenderer>();
            go.AddComponent<TitleSel_ClashCtrl>().Chr = Blank("clash", 4);
            return go;
        });
    }

    static GameObject Player(string name, string tag)
    {
        GameObject go = Obj(name, 120, 200, null, 0.01f);
        go.tag = tag;
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<Game_MyCtrl>();
        return go;
    }

    // ---- pieces

    public static Sprite[] Blank(string name, int n)
    {
        // Blank sprites carry only a name: Blank("num", 3) gives num_0, num_1 and num_2, and n of
        // 0 gives an empty array.
        return Enumerable.Range(0, n).Select(i => new Sprite(name + "_" + i)).ToArray();
    }

    static GameObject Obj(string name, float x, float y, Transform parent = null, float scale = 1f)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        // Pixels become world units at 100 per unit with (120, 200) as the origin, so (8, 390)
        // becomes (-1.12, 1.9). It is a world position set after the parent, so under Gauge's
        // 0.01-scaled parent a child 4 px to the left gets localPosition x of -4.
        go.transform.position = new Vector3((x - 120) * 0.01f, (y - 200) * 0.01f, 0f);
        // Local scale, so a child of a 0.01-scaled parent that keeps scale 1 is still drawn at
        // 0.01.
        go.transform.localScale = new Vector3(scale, scale, 1f);
        return go;
    }

    static SpriteRenderer Sprite(string name, float x, float y, Transform parent = null, float scale = 1f)
    {
        var sr = Obj(name, x, y, parent, scale).AddComponent<SpriteRenderer>();
        // The renderer's sprite carries the same name as the object.
        sr.sprite = new Sprite(name);
        return sr;
    }

    static Text Label(string name, float x, float y, Transform parent = null)
    {
        return Obj(name, x, y, parent).AddComponent<Text>();
    }

    static GameObject Box(string name, float x, float y, float w, float h, int layer, Transform parent = null)
    {
        GameObject go = Obj(name, x, y, parent);
        go.layer = layer;
        // Width and height in pixels for a box whose parents have scale 1, e.g. a menu button of
        // 200 x 30 gives a 2 x 0.3 collider.
        go.AddComponent<BoxCollider2D>().size = new Vector2(w * 0.01f, h * 0.01f);
        return go;
    }

    // Button_n of a menu: 200 x 30 px at screen (120, 340 - 36 n).
    public static float ButtonY(int n) { return 340 - 36 * n; }

    static void Buttons(Transform parent, int count)
    {
        // Each box is tagged with its own name; a count of 3 gives Button_0 at y 340, Button_1 at
        // 304 and Button_2 at 268.
        for (int n = 0; n < count; n++)
            Box("Button_" + n, 120, ButtonY(n), 200, 30, ButtonLayer, parent).tag = "Button_" + n;
    }

    static GameObject Menu(string name, int buttons)
    {
        // The menu root sits at world (0, 0) with scale 1, so its buttons keep the pixel positions
        // given.
        GameObject m = Obj(name, 120, 200);
        Buttons(m.transform, buttons);
        return m;
    }

    static void SelectCircle()
    {
        Sprite("SelectCircle", 120, 200).gameObject.AddComponent<SelectCircleCtrl>().Chr = Blank("circle", 3);
    }

    // Every scene: the camera, the sound manager and the fade.
    static void Common()
    {
        Obj("Main Camera", 120, 200).AddComponent<Camera>();
        GameObject so = Obj("SoundManager", 120, 200);
        var sm = so.AddComponent<SoundManager>();
        sm.bgmSource = so.AddComponent<AudioSource>();
        sm.seSource = so.AddComponent<AudioSource>();
        // D2 names the clips bgm_00 to bgm_12 and se_00 to se_18.
        sm.bgmtrack = Enumerable.Range(0, 13).Select(i => new AudioClip("bgm_" + i.ToString("D2"))).ToArray();
        sm.setrack = Enumerable.Range(0, 19).Select(i => new AudioClip("se_" + i.ToString("D2"))).ToArray();
        // One loop flag per BGM track, all set.
        sm.bgmloopf = Enumerable.Repeat(true, 13).ToArray();
        SpriteRenderer fade = Sprite("Fade", 120, 200);
        // 2.4 x 4 world units cover the whole 240 x 400 field.
        fade.size = new Vector2(2.4f, 4f);
        fade.sortingOrder = 1000;
        fade.gameObject.AddComponent<FadeChange>();
    }

    // ---- scenes

    static void Rogo()
    {
        Common();
        Sprite("rogo", 120, 200);
        Obj("RogoTimer", 120, 200).AddComponent<RogoTimer>().Chr = Blank("rogo", 12);
    }

    static void Title()
    {
        Common();
        Obj("Title_ButtonCtrl", 120, 200).AddComponent<Title_ButtonCtrl>().Chr = Blank("title_chara", 4);
        Label("T_Press", 120, 120);
        Label("T_Copyright", 120, 40);
        Sprite("Tadoru", 72, 160);
        Sprite("Rei", 168, 160);
        // Layer 0, a 120 x 16 strip at the bottom edge, outside every layer mask built in this
        // file.
        Box("PrivacyLink", 120, 12, 120, 16, 0).AddComponent<Title_PrivacyLink>();
    }

    static void TitleSel()
    {
        Common();
        var bc = Obj("TitleSel_ButtonCtrl", 0, 0).AddComponent<TitleSel_ButtonCtrl>();
        bc.grapChr = Blank("menu_graphic", 5);
        bc.ckLM = 1 << ButtonLayer;
        Obj("BGParent", 0, 0).AddComponent<BGParent>();
        SelectCircle();
        GameObject main = Menu("Menu_Main", 3);
        // Menu_G is a child of Menu_B, which is a child of Menu_Main, so both sprites move with
        // the menu.
        Sprite("Menu_G", 120, 200, Sprite("Menu_B", 120, 200, main.transform).transform);
        GameObject file = Menu("Menu_File", 9);
        GameObject canvas = Obj("Menu_Canvas", 120, 200, file.transform);
        // Labels for the even buttons 0, 2, 4 and 6, each placed at its button's height.
        for (int i = 0; i < 4; i++) Label("T_Button_" + (i * 2), 120, ButtonY(i * 2), canvas.transform);
        Menu("Menu_Option_A", 4);
        Menu("Menu_Option_P", 4);
        Menu("Menu_KConfig", 6);
        // The question menu and the waiting menu each hold their own T_Title_0, told apart only by
        // their parent.
        Label("T_Title_0", 120, 380, Menu("Menu_KConfigQ", 2).transform);
        Label("T_Title_0", 120, 380, Menu("Menu_KConfiging", 0).transform);
        Menu("Menu_Volume", 9);
        GameObject st = Menu("Menu_STest", 7);
        Label("T_Title_1", 220, ButtonY(1), st.transform);
        Label("T_Title_3", 220, ButtonY(4), st.transform);
        Menu("Menu_Player", 3);
    }

    static void Ready()
    {
        Common();
        SpriteRenderer sr = Sprite("Ready_ButtonCtrl", 120, 200);
        sr.gameObject.AddComponent<Ready_ButtonCtrl>().Chr = Blank("num", 8);
        Sprite("Num", 120, 200);
        Sprite("Extra", 150, 200);
    }

    static void Game()
    {
        Common();
        // Pixel (0, 0) is world (-1.2, -2), so BGParent's chips, 0.24 apart per column and row,
        // start at the field's bottom-left corner until OfsBG moves the parent.
        GameObject bg = Obj("BGParent_Main", 0, 0);
        bg.AddComponent<BGParent>();
        bg.AddComponent<Game_FinishJudge>().stChr = Blank("item", 6);
        bg.AddComponent<Game_StageInit>().bgChr = Blank("backg", 8);
        bg.AddComponent<Game_FieldScrl>();
        Sprite("backg", 0, 0);
        Obj("EnemyParent", 120, 200).AddComponent<Game_EnemyBorn>();
        SpriteRenderer pause = Sprite("Pause", 120, 200);
        // Hidden at first: only the renderer is turned off, and the object stays active.
        pause.enabled = false;
        pause.gameObject.AddComponent<Game_PauseDraw>().Chr = Blank("pause", 4);
        // One mask per layer, in the order shot, bomb, pause, field.
        Obj("Game_GetButton", 120, 200).AddComponent<Game_GetButton>().ckLM =
            new LayerMask[] { 1 << ShotLayer, 1 << BombLayer, 1 << PauseLayer, 1 << FieldLayer };
        // The field box covers the whole 240 x 400 screen, so it also holds points that lie on the
        // three buttons below.
        Box("Field", 120, 200, 240, 400, FieldLayer);
        Box("ShotButton", 40, 20, 72, 36, ShotLayer).AddComponent<SpriteRenderer>();
        Box("BombButton", 120, 20, 72, 36, BombLayer).AddComponent<SpriteRenderer>();
        Box("PauseButton", 200, 20, 72, 36, PauseLayer).AddComponent<SpriteRenderer>();
        // the gauges: a bar (G) between two caps (L, R), counted in pixels under a 0.01 scale
        for (int i = 0; i < 2; i++)
        {
            // Player i's gauges start at x 8 or 128; life is at y 390 and bombs 16 px below.
            Gauge("Life_" + i, "Life", "_" + i, 8 + 120 * i, 390);
            Gauge("Bomb_" + i, "Bomb", "_" + i, 8 + 120 * i, 374);
        }
        Transform ip = Obj("IPower", 8, 358, null, 0.01f).transform;
        Sprite("IPowerF_G", 8, 358, ip);
        Sprite("IPowerF_M", 120, 200, ip);
        Sprite("IPowerB_M", 4, 358, ip);
    }

    static void Gauge(string name, string part, string n, float x, float y)
    {
        // With the parent at scale 0.01, the caps and bar placed here get local positions in
        // pixels: L at -4, G and R at 0. For example, Gauge("Life_0", "Life", "_0", 8, 390) makes
        // LifeL_0, LifeG_0 and LifeR_0.
        Transform p = Obj(name, x, y, null, 0.01f).transform;
        Sprite(part + "L" + n, x - 4, y, p);
        Sprite(part + "G" + n, x, y, p);
        Sprite(part + "R" + n, x, y, p);
    }

    static void Map()
    {
        Common();
        var mc = Obj("Map_ButtonCtrl", 120, 200).AddComponent<Map_ButtonCtrl>();
        mc.backChr = Blank("map", 8);
        mc.ckLM = 1 << ButtonLayer;
        Label("T_Title_0", 120, 380);
        Sprite("backg", 120, 200);
        Buttons(null, 4);
        SelectCircle();
    }

    static void Over()
    {
        Common();
        SpriteRenderer sr = Sprite("Over_ButtonCtrl", 120, 200);
        var oc = sr.gameObject.AddComponent<Over_ButtonCtrl>();
        oc.backChr = Blank("over", 8);
        oc.ckLM = 1 << ButtonLayer;
        Sprite("Fade_Gray", 120, 200);
        Obj("BGParent", 0, 0).AddComponent<BGParent>();
        Buttons(null, 2);
        SelectCircle();
    }

    static void Staff()
    {
        Common();
        Obj("Staff_ButtonCtrl", 0, 0).AddComponent<Staff_ButtonCtrl>().Chr = Blank("staff_chara", 4);
        Obj("BGParent", 0, 0).AddComponent<BGParent>();
        Sprite("Tadoru", 72, 120);
        Sprite("Rei", 168, 120);
        Label("Talk_Lines", 120, 280);
    }
}
