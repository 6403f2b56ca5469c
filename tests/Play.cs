// Test helper: runs the game as example/ joins it, one scene at a time, with typed commands.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    static bool registered;
    public static StringWriter log;

    // A fresh run: no objects, no saved settings, a desktop player unless told; the title's
    // first frame reads the settings, as a player passes it, then the scene.
    public static void Start(string scene, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
    {
        // Statics outlive a test, so the scenes are registered only once per process.
        if (!registered) { Scenes.Register(); registered = true; }
        Host.Reset();
        Application.platform = platform;
        // Each run gets its own prefs file, so saves from one test never reach another.
        PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "dualmannen-" + System.Guid.NewGuid() + ".prefs");
        SelectCircleCtrl.cirf = false;
        Game_GetButton.mousectf = false;
        Host.log = TextWriter.Null;
        // A game scene depends on settings that the title's first frame reads, so the title runs
        // one frame first. The rogo and title scenes load directly.
        if (scene != "rogo" && scene != "title")
        {
            Host.LoadNow("title");
            Host.Frame();
        }
        // Clears the fade state that the title frame may have left behind.
        FadeChange.isFadeIn = FadeChange.isFadeOut = false;
        // Until this point output went to TextWriter.Null, so the log holds only the scene's own
        // output.
        log = new StringWriter();
        Host.log = log;
        Host.LoadNow(scene);
    }

    // Commands as example/ takes them, one a line.
    public static void Run(string commands)
    {
        foreach (string line in commands.Split('\n')) Program.Command(line);
    }

    public static void Frames(int n) { for (int i = 0; i < n; i++) Host.Frame(); }

    public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    // A 1P or 2P game of that stage on that platform, set up as the title menu leaves it, in play.
    public static void Game(int stage, bool dual = false, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
    {
        Game_FinishJudge.stage = stage;
        Game_FinishJudge.endinged = false;
        Game_FinishJudge.filen = 0;
        Game_FinishJudge.contc = 0;
        Game_FinishJudge.dfguage = Game_FinishJudge.dfitem = 0;
        for (int i = 0; i < 2; i++)
        {
            // In a 1P game, 2P has character -1 (no player). In a dual game, 1P gets 0 and 2P gets
            // 1.
            Game_FinishJudge.mychara[i] = dual || i == 0 ? i : -1;
            Game_FinishJudge.mylife[i] = 7;
            Game_FinishJudge.myblaster[i] = 3;
            Game_FinishJudge.mylevel[i] = 0;
        }
        Start("game", platform);
        Frames(30);
        // After 30 frames the game must be in play (gamef 1).
        Assert.Equal(1, Game_FinishJudge.gamef);
    }
}
