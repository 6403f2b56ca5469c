/*
 * Scrolls the stage field one unit every four unpaused play frames, spawns enemies from
 * Game_StageInit's table as their trigger positions are reached, and moves both background layers
 * to match. The shared statics scry and scrywc are reset by BGScr(true). Update only advances them
 * while Game_FinishJudge.gamef is 1 and pausef is false.
 */
using UnityEngine;

public class Game_FieldScrl : MonoBehaviour
{
	public static int scry;
	public static int scrywc;

	private BGParent mainBGP;

	private Transform backTR;

	private Game_EnemyBorn enpEB;

	private Game_PauseDraw ptPD;

	private Game_FinishJudge bgFJ;

	private void Awake()
	{
		this.mainBGP = GameObject.Find("BGParent_Main").GetComponent<BGParent>();
		this.backTR = GameObject.Find("backg").transform;
		this.enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
		this.ptPD = GameObject.Find("Pause").GetComponent<Game_PauseDraw>();
		this.bgFJ = GameObject.Find("BGParent_Main").GetComponent<Game_FinishJudge>();
	}

	private void Update()
	{
		if (!Game_FinishJudge.pausef && Game_FinishJudge.gamef == 1)
		{
			this.BGScr(false);
		}
	}

	public void BGScr(bool bornf)
	{
		if (bornf)
		{
			Game_FieldScrl.scry = 0;
			Game_FieldScrl.scrywc = -1;
		}
		else
		{
			// Because a reset leaves scrywc at -1, scry first advances on the fifth call and then
			// on every fourth call after that.
			Game_FieldScrl.scrywc++;
			if (Game_FieldScrl.scrywc >= 4)
			{
				Game_FieldScrl.scrywc = 0;
				// Scrolling stops at fldh*24-400. With fldh 50 that limit is 800, so the warning
				// fires at 740 and the index -1 spawn at 800; both are skipped once missf is set.
				if (Game_FieldScrl.scry < Game_StageInit.fldh * 24f - 400f)
				{
					Game_FieldScrl.scry++;
					if (!Game_FinishJudge.missf)
					{
						if (Game_FieldScrl.scry == Game_StageInit.fldh * 24f - 400f - 60f)
						{
							this.ptPD.StartWarning();
							this.enpEB.DestroyMemos();
						}
						if (Game_FieldScrl.scry == Game_StageInit.fldh * 24f - 400f)
						{
							this.enpEB.EnemyBorn(-1, 15, 120f, 400f, null, new float[1]);
						}
					}
					for (int i = 0; i < Game_StageInit.fldenc; i++)
					{
						// Column 0 holds the scry value that triggers a row, and fldenf marks the
						// row as spawned, so each row spawns only once.
						if (Game_StageInit.flden[i, 0] == Game_FieldScrl.scry && !Game_StageInit.fldenf[i])
						{
							Game_StageInit.fldenf[i] = true;
							this.enpEB.EnemyBorn(i, Game_StageInit.flden[i, 3], Game_StageInit.flden[i, 1] * 12f, Game_StageInit.flden[i, 2] * 12f - 4f, null, new float[]
							{
								Game_StageInit.flden[i, 4],
								Game_StageInit.flden[i, 5]
							});
						}
					}
				}
			}
		}
		GetComponent<BGParent>().OfsBG(new Vector3(-120 * 0.01f, (-Game_FieldScrl.scry - 200f) * 0.01f, 0f));
		// The back layer uses scry % 24, so it repeats every 24 units: scry 50 gives 2 and a y of
		// -2.02.
		this.backTR.position = new Vector3(-120 * 0.01f, (-(Game_FieldScrl.scry % 24) - 200f) * 0.01f, 0f);
	}
}
