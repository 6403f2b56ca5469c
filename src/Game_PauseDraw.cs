/*
 * Shows a blinking overlay: while paused it alternates Chr[0] and Chr[1] every 6 frames. For 241
 * unpaused frames after StartWarning it alternates Chr[2] and Chr[3]; otherwise the renderer is
 * hidden.
 */
using UnityEngine;

public class Game_PauseDraw : MonoBehaviour
{
    private int warnc;
    private int anit;

    public Sprite[] Chr;

    private SoundManager soundM;

    void Start()
    {
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

        warnc = 0;
        anit = -1;
    }

    void Update()
    {
        // The warning countdown pauses with the game and resumes afterwards.
        if (warnc > 0 && !Game_FinishJudge.pausef) warnc--;
        anit++; if (anit >= 12) anit -= 12;
        if (Game_FinishJudge.pausef)
        {
            GetComponent<SpriteRenderer>().enabled = true;
            GetComponent<SpriteRenderer>().sprite = Chr[anit / 6];
        }
        else if (warnc > 0)
        {
            GetComponent<SpriteRenderer>().enabled = true;
            GetComponent<SpriteRenderer>().sprite = Chr[(anit / 6) + 2];
        }
        else GetComponent<SpriteRenderer>().enabled = false;
    }

    public void StartWarning() {
        soundM.bgmStop();
        soundM.sePlay(15, 0.375f * Title_ButtonCtrl.sevol);
        // Also stops the music and plays sound 15.
        warnc = 241;
    }
}
