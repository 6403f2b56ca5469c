// One test a job of GAME.md, through example/'s scenes and the scripts as the program joins them.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
    static string Text(string name) { return Play.Find<Text>(name).text; }
    static string Sprite(string name) { return Play.Find<SpriteRenderer>(name).sprite.name; }
    static GameObject[] Named(string name) { return Host.objects.Where(g => g.name == name && g.activeInHierarchy).ToArray(); }
    static string Click(int button) { return "click 120 " + Scenes.ButtonY(button) + "\nwait 1"; }

    [Fact]
    public void Logo_ShowsARandomLogoWhenSavedPlaysTitleMusicFadesAndGoesToTitle()
    {
        Play.Start("rogo");
        PlayerPrefs.SetInt("File_2_Stage", 3);
        Play.Frames(2);
        Assert.StartsWith("rogo_", Sprite("rogo"));
        Assert.Contains("play bgm_00 volume 0.5 loop True", Play.log.ToString());
        Assert.True(FadeChange.isFadeIn);
        Play.Frames(237);
        Assert.Equal("rogo", Host.scene);
        Play.Frames(1);
        Assert.Equal("title", Host.scene);
        Play.Frames(1);
        string log = Play.log.ToString();   // the title music plays on from the logo
        Assert.Equal(log.IndexOf("play bgm_00"), log.LastIndexOf("play bgm_00"));
    }

    [Theory]
    [InlineData("key Return")]
    [InlineData("click 60 300")]
    public void Title_ReadsSettingsShowsTextsAndGoesToTheMenu(string press)
    {
        Play.Start("title");
        PlayerPrefs.SetInt("KeyConfig_0_4", 15);
        PlayerPrefs.SetInt("SEVolume", 3);
        Play.Frames(1);
        Assert.Equal(15, Title_ButtonCtrl.keyconf[0, 4]);
        Assert.Equal(3, Title_ButtonCtrl.sevol);
        Assert.StartsWith("画面をクリックだ！", Text("T_Press"));
        Assert.Equal("(C) BRINOBEX 2020-" + DateTime.Now.Year, Text("T_Copyright"));
        Play.Run(press + "\nwait 85");
        Assert.Equal("title", Host.scene);
        Play.Frames(1);
        Assert.Equal("titlesel", Host.scene);
    }

    [Fact]
    public void PrivacyLink_ClickOpensThePrivacyPageAndStaysOnTitle()
    {
        Play.Start("title");
        Play.Run("wait 1\nclick 120 12\nwait 100");
        Assert.Contains("open https://sites.google.com/view/brinobex/unity/privacy", Play.log.ToString());
        Assert.Equal("title", Host.scene);
    }

    [Theory]
    [InlineData(1, "ready", false)]
    [InlineData(2, "map", true)]
    public void NewGame_FileLabelsAndPickingAFileSetsThePlayersUp(int file, string next, bool endinged)
    {
        Play.Start("titlesel");
        PlayerPrefs.SetInt("File_1_Stage", 9);
        PlayerPrefs.SetInt("File_2_Stage", 0);
        PlayerPrefs.SetInt("File_2_Endinged", 1);
        PlayerPrefs.SetInt("File_3_Stage", 4);
        Play.Run("wait 1\n" + string.Concat(Enumerable.Repeat("key Escape\nwait 1\n", 5)) + Click(0) + "\n" + Click(0));
        Assert.Equal("[1] 始めから", Text("T_Button_0"));
        Assert.Equal("[2] ステージ2EX", Text("T_Button_2"));
        Assert.Equal("[3] 全クリア", Text("T_Button_4"));
        Assert.Equal("[4] ステージ5", Text("T_Button_6"));
        Play.Run(Click(file * 2) + "\nwait 46");
        Assert.Equal(next, Host.scene);
        Assert.Equal(endinged, Game_FinishJudge.endinged);
        Assert.Equal(file, Game_FinishJudge.filen);
        Assert.Equal(new[] { 1, -1 }, Game_FinishJudge.mychara);
        Assert.Equal(new[] { 7, 7 }, Game_FinishJudge.mylife);
    }

    [Fact]
    public void DeleteFile_HoldingItsDeleteButton300FramesDeletesTheSave()
    {
        Play.Start("titlesel");
        PlayerPrefs.SetInt("File_0_Stage", 5);
        Play.Run("wait 1\n" + Click(0) + "\n" + Click(1) + "\nclick 120 " + Scenes.ButtonY(1) + " 299");
        Assert.True(PlayerPrefs.HasKey("File_0_Stage"));
        Play.Run("click 120 " + Scenes.ButtonY(1) + " 1");
        Assert.False(PlayerPrefs.HasKey("File_0_Stage"));
        Assert.Equal("[1] 始めから", Text("T_Button_0"));
    }

    [Fact]
    public void KeyConfig_AssignsKeysSwapsPadsAndResets()
    {
        Play.Start("titlesel");
        // option, key config, keyboard 1P, start assigning
        Play.Run("wait 1\n" + Click(1) + "\n" + Click(0) + "\n" + Click(0));
        Assert.StartsWith("上　：↑", Text("T_Title_0"));
        Play.Run(Click(1) + "\nkey W\nkey S\nkey A\nkey D\nkey J\nkey K\nkey P");
        Assert.Equal(98, PlayerPrefs.GetInt("KeyConfig_0_0", -1));
        Assert.Equal(73, PlayerPrefs.GetInt("KeyConfig_0_6", -1));
        Assert.Equal(98, Title_ButtonCtrl.keyconf[0, 0]);
        Assert.NotNull(GameObject.Find("Menu_KConfig"));
        // pad 1P: a right click swaps pad A and B
        Play.Run(Click(2) + "\nclick 120 200 1 1\nwait 1");
        Assert.Equal(23, PlayerPrefs.GetInt("KeyConfig_2_0", -1));
        Assert.StartsWith("射　：Bパッド-03ボタン", Text("T_Title_0"));
        // back, then reset to the defaults
        Play.Run(Click(0) + "\n" + Click(5));
        Assert.False(PlayerPrefs.HasKey("KeyConfig_0_0"));
        Assert.Equal(96, Title_ButtonCtrl.keyconf[0, 0]);
        Assert.Equal(3, Title_ButtonCtrl.padconf[0, 0]);
    }

    [Fact]
    public void Volume_SetsBgmAndSeAndSavesThem()
    {
        Play.Start("titlesel");
        Play.Run("wait 1\n" + Click(1) + "\n" + Click(1) + "\n" + Click(3) + "\n" + Click(4) + "\n" + Click(8));
        Assert.Equal(3, PlayerPrefs.GetInt("BGMVolume", -1));
        Assert.Contains("volume bgm_00 0.75", Play.log.ToString());   // the playing music at once
        Assert.Equal(0, PlayerPrefs.GetInt("SEVolume", -1));
        Assert.NotNull(GameObject.Find("Menu_Option_P"));
    }

    [Fact]
    public void SoundTest_PicksAndPlaysTracksAndRightClickPicksAtRandom()
    {
        Play.Start("titlesel");
        Play.Run("wait 1\n" + Click(1) + "\n" + Click(2) + "\n" + Click(1) + "\n" + Click(1) + "\n" + Click(2) + "\n" + Click(4) + "\n" + Click(5));
        Assert.Equal("02", Text("T_Title_1"));
        Assert.Equal("01", Text("T_Title_3"));
        string log = Play.log.ToString();
        Assert.Contains("play bgm_01", log);
        Assert.Contains("se se_01", log);
        Play.Run("click 120 " + Scenes.ButtonY(2) + " 1 1\nwait 1");
        int t = int.Parse(Text("T_Title_1"));
        Assert.InRange(t, 1, 13);
        Assert.EndsWith("play bgm_" + (t - 1).ToString("D2") + " volume 0.5 loop True", Play.log.ToString().Trim());
    }

    [Fact]
    public void TitleEnemies_FlyPastAClickPopsOneAndIdleAnimatesTheMenu()
    {
        Play.Start("titlesel");
        GameObject en = null;
        for (int i = 0; i < 600 && en == null; i++)
        {
            Play.Frames(1);
            en = Named("TitleSel_Enemy(Clone)").FirstOrDefault(g => Mathf.Abs(g.transform.position.y) < 1.2f && Mathf.Abs(g.transform.position.x) < 0.9f);
        }
        Assert.NotNull(en);
        Vector3 p = en.transform.position;
        Play.Run(string.Format(System.Globalization.CultureInfo.InvariantCulture, "click {0} {1}\nwait 1", p.x * 100 + 120, p.y * 100 + 200 + 0.5f));
        Assert.False(en);
        Assert.Equal(6, Named("TitleSel_Clash(Clone)").Length);
        Play.Frames(1800);
        Assert.StartsWith("menu_graphic_", Sprite("Menu_G"));
        Assert.NotEqual("menu_graphic_0", Sprite("Menu_G"));
    }

    [Fact]
    public void SelectCircle_ArrowsMoveTheCursorAndReturnClicksWithIt()
    {
        Play.Start("titlesel");
        Play.Run("wait 1\nkey UpArrow 47");
        Assert.True(Play.Find<SpriteRenderer>("SelectCircle").enabled);
        Assert.Equal(1.38f, Play.Find<Transform>("SelectCircle").position.y, 2);
        Play.Run("key Shift\nkey Return\nwait 1");   // a key name that is not one is passed over
        Assert.NotNull(GameObject.Find("Menu_Player"));
    }

    [Fact]
    public void Ready_ShowsTheStageAndExThenGoesToTheGame()
    {
        Game_FinishJudge.stage = 10;
        Play.Start("ready");
        Play.Frames(1);
        Assert.Equal("num_2", Sprite("Num"));
        Assert.True(Play.Find<SpriteRenderer>("Extra").enabled);
        Play.Run("wait 10\nkey Space\nwait 46");
        Assert.Equal("game", Host.scene);
    }

    [Fact]
    public void Stage_ScrollsLaysEnemiesThePlayerMovesShootsTakesItemsIsHitAndBombs()
    {
        Play.Game(0);
        var first = Game_StageInit.flden;
        Assert.True(Game_StageInit.fldenc > 0);
        Play.Run("key UpArrow+X 40");
        Assert.True(Play.Find<Game_MyCtrl>("My_1P(Clone)").GetPos().y > 150);
        Assert.Contains("se se_06", Play.log.ToString());
        while (Game_FieldScrl.scry < first[0, 0]) Play.Frames(1);
        Play.Frames(1);
        Assert.Contains(Named("Game_Enemy(Clone)"), g => g.GetComponent<Game_EnemyCtrl>().GetNum() == first[0, 3]);
        // a shot that hits an enemy kills it, an item is taken, an enemy shot that hits 1P costs a life
        var born = Play.Find<Game_EnemyBorn>("EnemyParent");
        Vector2 me = Play.Find<Game_MyCtrl>("My_1P(Clone)").GetPos();
        born.EnemyBorn(-1, 0, me.x, me.y + 60, null, new float[2]);
        GameObject target = Host.objects.Last();
        Play.Run("key X 20");
        Assert.False(target);
        born.EnemyBorn(-1, 14, me.x, me.y + 20, null, new float[] { 1, 36 });
        Play.Frames(15);
        Assert.Equal(4, Game_FinishJudge.myblaster[0]);
        born.EnemyBorn(-1, 19, me.x, me.y + 30, null, new float[] { 0, 36, 2 });
        Play.Frames(60);
        Assert.Equal(6, Game_FinishJudge.mylife[0]);
        born.EnemyBorn(-1, 19, 120, 300, null, new float[] { 0, 36, 0 });
        Play.Run("key Z\nwait 30");
        Assert.Equal(3, Game_FinishJudge.myblaster[0]);
        Assert.DoesNotContain(Named("Game_Enemy(Clone)"), g => g.GetComponent<Game_EnemyCtrl>().GetNum() == 19);
        // a touch moves 1P as the mouse does, and it stays where the touch ended
        Play.Run("mouse 60 200\ntouch 100 300 60\nwait 60");
        Assert.Equal(new Vector2(100, 300), Play.Find<Game_MyCtrl>("My_1P(Clone)").GetPos());
    }

    [Fact]
    public void Clear_BeatingTheBossSavesTheNextStageAndGoesToReady()
    {
        Play.Game(2);
        Game_FinishJudge.filen = 2;
        Game_FieldScrl.scry = Game_StageInit.fldh * 24 - 400 - 2;
        Play.Frames(12);
        Game_EnemyCtrl boss = Named("Game_Enemy(Clone)").Select(g => g.GetComponent<Game_EnemyCtrl>()).Single(e => e.GetNum() == 15);
        boss.DamageEnemy(null, false, 10000);
        for (int i = 0; i < 600 && Host.scene == "game"; i++) Play.Frames(1);
        Assert.Equal("ready", Host.scene);
        Assert.Equal(3, Game_FinishJudge.stage);
        Assert.Equal(3, PlayerPrefs.GetInt("File_2_Stage", -1));
        Assert.Equal(0, PlayerPrefs.GetInt("File_2_Endinged", -1));
    }

    [Fact]
    public void GameOver_LosingTheLastLifeLeadsToOverAndContinueToReady()
    {
        Play.Game(1);
        Game_FinishJudge.mylife[0] = 1;
        Play.Find<Game_MyCtrl>("My_1P(Clone)").SetDie(1);
        for (int i = 0; i < 600 && Host.scene == "game"; i++) Play.Frames(1);
        Assert.Equal("over", Host.scene);
        Assert.Equal(7, Game_FinishJudge.mylife[0]);
        Play.Run("wait 1\n" + "click 120 " + Scenes.ButtonY(0) + "\nwait 46");
        Assert.Equal("ready", Host.scene);
        Assert.Equal(1, Game_FinishJudge.stage);
    }

    [Fact]
    public void Map_PicksAnyOfTheSixteenStagesThenGoes()
    {
        Game_FinishJudge.stage = 15;
        Play.Start("map");
        Play.Run("wait 1\n" + Click(1));
        Assert.Equal("ステージ1", Text("T_Title_0"));
        Play.Run(Click(0) + "\n" + Click(0));
        Assert.Equal("ステージ7EX", Text("T_Title_0"));
        Assert.Equal("map_6", Sprite("backg"));
        Assert.Equal(14, Game_FinishJudge.stage);
        Play.Run(Click(2) + "\nwait 45");
        Assert.Equal("ready", Host.scene);
    }

    [Fact]
    public void StaffRoll_RunsTheCreditsFasterWithAHeldKeyThenGoesToMap()
    {
        Play.Start("staff");
        Play.Run("wait 120");
        Assert.Equal("スタッフ", Text("Talk_Lines"));
        Play.Run("key Space 1980");
        Assert.DoesNotContain("お\u3000し", Text("Talk_Lines"));
        Play.Run("key Space 60");
        Assert.Equal("デュアルマンネン\nお\u3000し\u3000ま\u3000い", Text("Talk_Lines"));
        Assert.Contains("text Talk_Lines: 製作・著作", Play.log.ToString());
        Play.Run("key Return\nwait 46");
        Assert.Equal("map", Host.scene);
    }

    [Fact]
    public void Phone_TapTitleSkipsPlayerCountAndTouchesDrive1P()
    {
        Play.Start("title", RuntimePlatform.Android);
        Play.Frames(1);
        Assert.Equal("画面をタップだ！", Text("T_Press"));
        Play.Start("titlesel", RuntimePlatform.Android);
        Play.Run("wait 1\ntouch 120 " + Scenes.ButtonY(0) + "\nwait 1");
        Assert.NotNull(GameObject.Find("Menu_File"));
        Play.Game(0, platform: RuntimePlatform.Android);
        // a thumb on the shot button, a finger steering on the field, in the same frames
        Play.Run("touch 40 20 200 300 60");
        Assert.Equal(new Vector2(200, 300), Play.Find<Game_MyCtrl>("My_1P(Clone)").GetPos());
        Assert.Contains(Named("Game_Enemy(Clone)"), g => g.GetComponent<Game_EnemyCtrl>().GetNum() == 16);
    }
}
