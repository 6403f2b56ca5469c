// The rules the jobs rest on: kills and the item gauge, the play loop (pause, 2P join, miss,
// continue), stage progression, stage files, the background chips and the enemy list.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit builds a new instance of this class for every test and disposes it afterwards, so Dispose
/// runs after each one; Play turns off parallel runs because every test drives the same static Host
/// and Game_FinishJudge state.
/// </summary>
public class RuleTests : IDisposable
{
    // What these tests change of the game's statics is put back as a new run has it.
    public void Dispose()
    {
        // Play.Game sets stage, filen and contc again at the start of a test, but neither
        // Play.Start nor Play.Game touches pausef, so a test that ends paused would otherwise
        // start the next one paused.
        Game_FinishJudge.stage = Game_FinishJudge.filen = Game_FinishJudge.contc = 0;
        Game_FinishJudge.endinged = Game_FinishJudge.pausef = false;
    }

    /// <summary>
    /// Looked up by name on every use, so it refers to the EnemyParent of the scene that the latest
    /// Play.Start loaded.
    /// </summary>
    static Game_EnemyBorn Born { get { return Play.Find<Game_EnemyBorn>("EnemyParent"); } }

    static List<Game_EnemyCtrl> Enemies()
    {
        // Spawn takes the last entry of this list as the enemy it just made, so it relies on
        // Host.objects keeping creation order.
        return Host.objects.Where(g => g.name == "Game_Enemy(Clone)").Select(g => g.GetComponent<Game_EnemyCtrl>()).ToList();
    }

    // An enemy made as the stage makes them; it is the newest enemy object.
    static Game_EnemyCtrl Spawn(int num, float x, float y, params float[] settei)
    {
        // With no settei given, three zeros are passed: Spawn(13, 120, 300) hands over {0, 0, 0},
        // while Spawn(14, 120, 200, 0, 0) passes its two values as they are.
        Born.EnemyBorn(-1, num, x, y, null, settei.Length == 0 ? new float[3] : settei);
        return Enemies().Last();
    }

    // Runs frames until the condition holds, at most max.
    static void Until(Func<bool> done, int max)
    {
        // The condition is tested before each frame, so no frame runs if it already holds, and at
        // most max frames run.
        for (int n = 0; n < max && !done(); n++) Host.Frame();
        // A last check, so a condition first met on the max-th frame still passes.
        Assert.True(done(), "not reached in " + max + " frames");
    }

    /// <summary>
    /// Drives one player to 0 lives through the game's own death path, so later steps see a real
    /// death rather than a bare counter.
    /// </summary>
    static void LoseLastLife(int id)
    {
        Game_FinishJudge.mylife[id] = 1;
        // The object name comes from the index: 0 gives "My_1P(Clone)", 1 gives "My_2P(Clone)".
        Play.Find<Game_MyCtrl>("My_" + (id + 1) + "P(Clone)").SetDie(1);
        Until(() => Game_FinishJudge.mylife[id] == 0, 100);
    }

    // ---- 1. kills, the item gauge, items and the EX fire-back

    [Fact]
    public void Kills_FillTheGaugeAnItemEvery15AndTheItemsCycleLevelLevelBombAndLifeAtTheTenth()
    {
        // Play.Game sets dfguage and dfitem to 0, so the counts below start from nothing.
        Play.Game(0);
        // Indexed by item number minus one: the 3rd, 6th and 9th items are kind 1, the 10th kind
        // 2, the rest kind 0.
        int[] kinds = { 0, 0, 1, 0, 0, 1, 0, 0, 1, 2 };
        for (int kill = 1; kill <= 150; kill++)
        {
            Game_EnemyCtrl e = Spawn(0, 120, 300);
            // Objects that exist after the hit but not in this snapshot are what the kill made.
            var before = Host.objects.ToList();
            e.DamageEnemy(null, false, 1);
            var items = Host.objects.Except(before).Where(g => g.GetComponent<Game_EnemyCtrl>().GetNum() == 14).ToList();
            // The gauge wraps at 15: kill 15 gives 0, kill 16 gives 1.
            Assert.Equal(kill % 15, Game_FinishJudge.dfguage);
            Assert.Equal(kill % 15 == 0 ? 1 : 0, items.Count);
            // dfitem counts items modulo 10: kill 45 gives 3, kill 150 gives 10 % 10 = 0.
            Assert.Equal(kill / 15 % 10, Game_FinishJudge.dfitem);
            // One frame passes after every kill, before the sprites are read on each fifteenth.
            Play.Frames(1);
            if (kill % 15 != 0) continue;
            // Kill 45 reads kinds[2] = 1; kill 150 reads kinds[9] = 2.
            int kind = kinds[kill / 15 - 1];
            Assert.StartsWith("en14_" + kind + "_", items[0].GetComponent<SpriteRenderer>().sprite.name);
            // The item display takes the same kind as the dropped item.
            Assert.Equal("item_" + kind, Play.Find<SpriteRenderer>("IPowerF_M").sprite.name);
        }
    }

    /// <summary>
    /// Each row is stage, enemy type, settei[0], the gauge expected after the kill and the number
    /// of type-19 shots it makes.
    /// </summary>
    [Theory]
    [InlineData(7, 0, 0, 1, 0)]     // a zako on the last normal stage: +1, no shot back
    [InlineData(8, 0, 0, 1, 1)]     // a zako on an EX stage: one shot back
    [InlineData(8, 13, 0, 10, 5)]   // the Memo on an EX stage: +10 and five shots back
    [InlineData(8, 6, 90, 0, 0)]    // an Aoen or a Bigshot made at an angle counts nothing, fires nothing
    [InlineData(8, 10, 90, 0, 0)]
    [InlineData(8, 19, 0, 0, 0)]    // an enemy shot shot down counts nothing
    public void Kill_AddsToTheGaugeByTypeAndFiresBackFromStageIndex8(int stage, int type, int settei0, int gauge, int shots)
    {
        Play.Game(stage);
        // settei[0] carries the angle; the rows give 90 to types 6 and 10.
        Game_EnemyCtrl e = Spawn(type, 120, 300, settei0, 0, 0);
        var before = Host.objects.ToList();
        e.DamageEnemy(null, false, 1000);
        Assert.Equal(gauge, Game_FinishJudge.dfguage);
        // Type 19 is the enemy shot, so counting new type-19 objects counts the shots fired back.
        Assert.Equal(shots, Host.objects.Except(before).Count(g => g.GetComponent<Game_EnemyCtrl>().GetNum() == 19));
        Play.Frames(2);
        // e == null is how these tests see a removed enemy; the two frames give the removal time
        // to happen.
        Assert.True(e == null, "the killed enemy is still there");
    }

    [Fact]
    public void Hit_ThatLeavesLifeCountsNothingAndTheEnemyStays()
    {
        Play.Game(8);
        Game_EnemyCtrl memo = Spawn(13, 120, 300);
        Play.Frames(1);
        var before = Host.objects.ToList();
        memo.DamageEnemy(null, false, 49);
        Assert.Equal(0, Game_FinishJudge.dfguage);
        // An empty difference shows the hit made no item and no shot back.
        Assert.Empty(Host.objects.Except(before));
        Play.Frames(5);
        Assert.True(memo != null, "a hit that leaves life removed the enemy");
        memo.DamageEnemy(null, false, 1);
        // The finishing hit adds the Memo's 10, as in the theory above.
        Assert.Equal(10, Game_FinishJudge.dfguage);
        Play.Frames(2);
        Assert.True(memo == null);
    }

    [Theory]
    [InlineData(13, 3)]   // the Memo loses a level-1 shot's whole life, 3
    [InlineData(15, 2)]   // the boss only 2 (ボスに対しては２減らす)
    public void Hit_AShotTakesItsLifeButOnly2FromTheBoss(int type, int loss)
    {
        Play.Game(8);
        Game_EnemyCtrl e = Spawn(type, 120, 300);
        // Life is read after a frame, once the enemy has run.
        Play.Frames(1);
        int life = e.GetLife();
        // A type-16 object with settei[0] 1, which the rows call a level-1 shot, placed 40 below
        // the target.
        Spawn(16, 120, e.GetPos().y - 40, 1);
        Until(() => e.GetLife() < life, 20);
        Assert.Equal(life - loss, e.GetLife());
    }

    // ---- 2. the play loop

    [Fact]
    public void Pause_ToggledByThe1PPauseKeyStopsTheScroll()
    {
        Play.Game(0);
        Play.Frames(8);
        // Thirty frames from Play.Game and eight here have moved the scroll off 0.
        int scry = Game_FieldScrl.scry;
        Assert.True(scry > 0);
        // Program.Command reads "key Return" as a press and "wait 1" as one frame.
        Play.Run("key Return\nwait 1");
        Assert.True(Game_FinishJudge.pausef);
        scry = Game_FieldScrl.scry;
        Play.Frames(40);
        Assert.Equal(scry, Game_FieldScrl.scry);
        Play.Run("key Return\nwait 1");
        Assert.False(Game_FinishJudge.pausef);
        Play.Frames(8);
        Assert.True(Game_FieldScrl.scry > scry);
        // the warning waits out a pause, as the scroll to the boss does
        Play.Find<Game_PauseDraw>("Pause").StartWarning();
        // 300 paused frames, then an unpause and a frame: the Pause renderer still shows, so the
        // warning did not count down while paused.
        Play.Run("key Return\nwait 300\nkey Return\nwait 1");
        Assert.True(Play.Find<SpriteRenderer>("Pause").enabled);
    }

    [Fact]
    public void Join_2PShotKeyIn1PGameBringsIn2PWithTheOtherCharacter()
    {
        // In a 1P game Play.Game sets mychara[1] to -1, so there is no 2P yet.
        Play.Game(0);
        Assert.Null(GameObject.Find("My_2P(Clone)"));
        Play.Run("key Keypad3\nwait 1");
        // 1P plays character 0, so 2P is given character 1.
        Assert.Equal(1, Game_FinishJudge.mychara[1]);
        Assert.NotNull(GameObject.Find("My_2P(Clone)"));
    }

    [Theory]
    [InlineData(5, true)]
    [InlineData(1, false)]   // 1P's last life is not given away
    public void Rejoin_ADead2PTakesALifeFrom1POnlyWhen1PHasMoreThanOne(int life1P, bool joins)
    {
        // With dual both players start with 7 lives, characters 0 and 1.
        Play.Game(0, dual: true);
        LoseLastLife(1);
        Play.Frames(1);
        Assert.Null(GameObject.Find("My_2P(Clone)"));
        Game_FinishJudge.mylife[0] = life1P;
        Play.Run("key Keypad3\nwait 1");
        // With 5, 2P gets 1 life and 1P keeps 4; with 1, no life moves and 2P stays out.
        Assert.Equal(joins ? 1 : 0, Game_FinishJudge.mylife[1]);
        Assert.Equal(joins ? life1P - 1 : life1P, Game_FinishJudge.mylife[0]);
        Assert.Equal(joins, GameObject.Find("My_2P(Clone)") != null);
        // 1P is alive either way, so no miss is recorded.
        Assert.False(Game_FinishJudge.missf);
    }

    [Theory]
    [InlineData(true, 6, false, "over", 9)]
    [InlineData(true, 20, true, "map", 14)]
    public void AllDown_MissDestroysShotsThenFadesToOverWithContinueLives(bool dual, int contc, bool endinged, string next, int lives)
    {
        Play.Game(0, dual);
        // 2P goes down first so that 1P's death is the last one.
        if (dual) LoseLastLife(1);
        Game_FinishJudge.contc = contc;
        Game_FinishJudge.endinged = endinged;
        Game_FinishJudge.dfguage = 7;
        Game_FinishJudge.myblaster[0] = 0;
        LoseLastLife(0);
        // Made after the death, so the miss sees one enemy shot and one Memo on the field.
        Game_EnemyCtrl shot = Spawn(19, 200, 300, 0, 0, 0), memo = Spawn(13, 60, 300);
        Play.Frames(1);
        Assert.True(Game_FinishJudge.missf);
        Assert.True(shot == null, "an enemy shot outlived the miss");
        Assert.True(memo != null, "the miss removed an enemy that is not a shot");
        // Play.log only receives output after Play.Start switched Host.log, so it holds this
        // scene's lines alone.
        Assert.Contains("stop bgm_01", Play.log.ToString());
        Play.Frames(200);   // the miss count, 181 frames, then the fade
        Assert.Equal("game", Host.scene);
        // The scene changes within ten further frames.
        Until(() => Host.scene != "game", 10);
        Assert.Equal(next, Host.scene);
        Assert.Equal(contc + 1, Game_FinishJudge.contc);
        // After the continue both players get the same lives, blasters go back to 3 and the gauge
        // to 0, whatever they held.
        Assert.Equal(new[] { lives, lives }, Game_FinishJudge.mylife);
        Assert.Equal(new[] { 3, 3 }, Game_FinishJudge.myblaster);
        Assert.Equal(0, Game_FinishJudge.dfguage);
    }

    // ---- 3. stage progression after the boss

    [Theory]
    [InlineData(7, false, "badend", 8)]
    [InlineData(15, false, "staff", 0)]
    [InlineData(3, true, "map", -1)]   // an all-cleared file is not saved
    public void Clear_BeatingTheBossLeadsOnAndSavesTheNextStage(int stage, bool endinged, string next, int saved)
    {
        Play.Game(stage);
        // File 2 is the save slot these rows check in PlayerPrefs.
        Game_FinishJudge.filen = 2;
        Game_FinishJudge.endinged = endinged;
        // Two short of the value that the Shuniku test gives to stop the scroll, so the boss comes
        // within a few frames.
        Game_FieldScrl.scry = Game_StageInit.fldh * 24 - 400 - 2;
        Until(() => Enemies().Any(e => e.GetNum() == 15), 20);
        Play.Frames(20);
        // Enough damage that the boss goes down in one hit; gamef 2 marks the clear.
        Enemies().Single(e => e.GetNum() == 15).DamageEnemy(null, false, 10000);
        Until(() => Game_FinishJudge.gamef == 2, 200);
        Assert.Equal("game", Host.scene);
        Play.Frames(160);   // the clear count, 141 frames, then the fade
        Assert.Equal("game", Host.scene);
        Until(() => Host.scene != "game", 10);
        Assert.Equal(next, Host.scene);
        // The default -1 shows the key was never written, as in the all-cleared row.
        Assert.Equal(saved, PlayerPrefs.GetInt("File_2_Stage", -1));
        // The stage moves on only when saved: 7 to 8, 15 to 0; otherwise it stays.
        Assert.Equal(saved >= 0 ? saved : stage, Game_FinishJudge.stage);
        Assert.Equal(endinged || stage == 15, Game_FinishJudge.endinged);
        // The endinged flag is written as 1 only after stage 15.
        if (saved >= 0) Assert.Equal(stage == 15 ? 1 : 0, PlayerPrefs.GetInt("File_2_Endinged", -1));
    }

    // ---- 4. stage files

    [Fact]
    public void CSVRead_SplitsRowsAtCommasOneALineAndReplacesWhatItHeld()
    {
        var csv = new CSVReader();
        csv.CSVRead("Stages/title");
        // The title file has a three-field header row and 44 rows of 30 fields.
        Assert.Equal(45, csv.csvDatas.Count);
        Assert.Equal(new[] { "title", "10", "44" }, csv.csvDatas[0]);
        Assert.All(csv.csvDatas.Skip(1), r => Assert.Equal(30, r.Length));
        // The second read gives 18 rows, not 45 + 18, so the earlier rows are not kept.
        csv.CSVRead("Stages/o0");
        Assert.Equal(18, csv.csvDatas.Count);
        Assert.Equal(new[] { "30", "5", "34", "0", "0", "0" }, csv.csvDatas[0]);
        Assert.Equal(new[] { "600", "10", "34", "4", "0", "0" }, csv.csvDatas[17]);
    }

    // ---- 5. the background

    static Dictionary<string, GameObject> Chips()
    {
        Transform bg = GameObject.Find("BGParent_Main").transform;
        // ToDictionary throws on a repeated name, so this also checks that each chip name is
        // unique.
        return Host.objects.Where(g => g.transform.parent == bg && g.name.StartsWith("BGChip_")).ToDictionary(g => g.name);
    }

    [Theory]
    [InlineData(8, true)]
    [InlineData(9, false)]
    public void MapInit_LaysTheFileChipsFirstRowOnTopAndFollowsTheScroll(int stage, bool raised)
    {
        Play.Game(stage);
        // stage % 8 picks the file: stage 8 reads f0.csv, stage 9 reads f1.csv.
        string[][] rows = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Stages", "f" + stage % 8 + ".csv"))
            .Select(l => l.Split(',')).ToArray();
        // The header row gives width in field 1 and height in field 2.
        int w = int.Parse(rows[0][1]), h = int.Parse(rows[0][2]);
        var chips = Chips();
        Assert.Equal(w * h, chips.Count);
        for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++)
            {
                var sr = chips["BGChip_" + x + "_" + y].GetComponent<SpriteRenderer>();
                // Chip row y reads file row h - y, so the top chip row, h - 1, takes the file's
                // first row after the header; cell x reads field x * 3 + 1: x 2 reads field 7.
                int file = int.Parse(rows[h - y][x * 3 + 1]);
                // On stage 8 one cell, 6,46, may show up to three past its file chip and sorts at
                // 180; every other cell sorts at 179.
                bool s0 = x == 6 && y == 46 && raised;
                string name = sr.sprite.name;
                Assert.StartsWith("bg0" + stage % 8 + "_", name);
                // Substring(5) drops the five characters of "bg0N_", leaving the chip number.
                int chip = int.Parse(name.Substring(5));
                Assert.True(s0 ? file <= chip && chip <= file + 3 : chip == file, "cell " + x + "," + y + " shows " + name);
                Assert.Equal(s0 ? 180 : 179, sr.sortingOrder);
            }
        for (int t = 0; t < 2; t++)
        {
            Vector3 top = chips["BGChip_3_" + (h - 1)].transform.position;
            // Chip column 3 sits at 72 = 3 * 24 units, so world x is (72 - 120) / 100 = -0.48.
            Assert.Equal(3 * 24, top.x * 100 + 120, 2);
            // The row's height minus scry, checked twice 40 frames apart, so the chips follow the
            // scroll.
            Assert.Equal((h - 1) * 24 - Game_FieldScrl.scry, top.y * 100 + 200, 2);
            Play.Frames(40);
        }
        Assert.True(Game_FieldScrl.scry >= 10);
    }

    [Fact]
    public void MapInit_AgainDropsTheOldChips()
    {
        Play.Game(9);
        var old = Chips().Values.ToList();
        // MapInit called again on the same object with a new stage's map.
        Play.Find<Game_StageInit>("BGParent_Main").MapInit(7);
        Play.Frames(1);
        Assert.All(old, g => Assert.True(g == null, g.name + " was kept"));
        // The new map fills 10 by 52 chips and none of the old remain.
        Assert.Equal(10 * 52, Chips().Count);
    }

    // ---- 6. the enemy list

    [Theory]
    [InlineData("enemies")]
    [InlineData("shots")]
    [InlineData("memos")]
    public void Destroy_RemovesExactlyItsKindByTheEndOfTheFrame(string what)
    {
        Play.Game(0);
        // One each of types 0, 13 (Memo), 19 (shot), 14 (item) and 20.
        var made = new[] { Spawn(0, 60, 300), Spawn(13, 120, 300), Spawn(19, 180, 300, 0, 0, 0), Spawn(14, 120, 200, 0, 0), Spawn(20, 200, 200) };
        if (what == "enemies") Born.DestroyEnemys();
        else if (what == "shots") Born.DestroyShots(true);
        else Born.DestroyMemos();
        Play.Frames(1);
        bool[] gone = made.Select(e => e == null).ToArray();
        var expect = what == "enemies" ? new[] { true, true, true, true, true }
            : what == "shots" ? new[] { false, false, true, false, false } : new[] { false, true, false, false, false };
        Assert.Equal(expect, gone);
    }

    [Theory]
    [InlineData(40, 1)]     // 1P is at x 64: near its height an Akaen turns toward it (自機側へ旋回)
    [InlineData(200, -1)]
    public void Akaen_TurnsTowardThePlayer(float x, int side)
    {
        Play.Game(0);
        // Type 3 starts at y 404.
        Game_EnemyCtrl e = Spawn(3, x, 404);
        Until(() => e.GetCVec().x != 0, 200);
        // From x 40, left of 1P, it turns right (+1); from 200 it turns left (-1).
        Assert.Equal(side, Math.Sign(e.GetCVec().x));
    }

    [Fact]
    public void Shuniku_GoesDownWithTheScrollOnlyWhileItScrolls()
    {
        Play.Game(0);
        Game_EnemyCtrl e = Spawn(4, 120, 300);
        Play.Frames(40);
        float y = e.GetPos().y;
        Assert.True(y < 300);
        // Setting scry to this value stops the scroll, so the Shuniku stays put.
        Game_FieldScrl.scry = Game_StageInit.fldh * 24 - 400;
        Play.Frames(40);
        Assert.Equal(y, e.GetPos().y);
    }

    // Every type the game makes, in each variant it asks ChrPreset for, acts for hundreds of frames.
    [Theory]
    [InlineData(0)][InlineData(1)][InlineData(2)][InlineData(3)][InlineData(4)][InlineData(5)][InlineData(6)][InlineData(7)]
    [InlineData(8)][InlineData(9)][InlineData(10)][InlineData(11)][InlineData(12)][InlineData(13)][InlineData(14)][InlineData(15)]
    public void EveryEnemyType_ActsForHundredsOfFramesWithoutError(int stage)
    {
        Play.Game(stage, dual: true);
        for (int n = 0; n <= 15; n++)
        {
            // Types 0 to 15 in columns 13 apart, from x 16 to 211, at two heights.
            Spawn(n, 16 + n * 13, 400);
            Spawn(n, 16 + n * 13, 300);
        }
        Spawn(13, 240, 300);
        Spawn(5, 0, 320);        // from the sides and from below, as the stage files have them
        Spawn(6, 240, 340);
        Spawn(9, 120, -4);
        Spawn(6, 60, 300, 90, 0, 0);
        Spawn(10, 180, 300, 270, 0, 0);
        for (int k = 0; k < 3; k++) Spawn(14, 120, 200, k, k * 8 + 2);
        for (int k = 0; k < 4; k++) Spawn(19, 120, 350, k, k * 12 + 30, 1);
        Spawn(20, 120, 200);
        Spawn(21, 120, 200, 4, 2, 0);
        for (int k = 0; k < 10; k++)
        {
            Play.Frames(30);
            // Clears the enemy shots only.
            Born.DestroyShots(false);   // as a bomb does, to keep the run short
        }
        Born.DestroyEnemys();
        // Four type-16 shots with settei[0] 0 to 3.
        for (int k = 0; k < 4; k++) Spawn(16, 30 + k * 60, 100, k);
        Spawn(0, 120, 400);
        Spawn(13, 120, 300);
        Spawn(17, 60, 150, 0);
        Spawn(18, 180, 150, 0);
        // Type 22 gets settei[0] 1 on stages 7 and 15, 0 elsewhere.
        Spawn(22, 120, 300, stage % 8 == 7 ? 1 : 0);
        // No assertion follows; the test fails only if a frame throws.
        Play.Frames(150);
    }
}
