/*
 * Runs the stage's state machine through Game_FinishJudge.gamef: 0 waits for the fade-in, 1 is
 * play, 2 counts down a clear, and 3 handles a game over after the fade-out. The per-player static
 * arrays are indexed 0 and 1 and persist across scene loads. Scene changes and saves read them, as
 * does DrawGuage, which redraws the life, blaster and gauge bars. Start builds the UI references,
 * spawns each player whose mychara is 0 or more and whose life is above 0, resets the miss and
 * clear counters, and then loads the map for the current stage.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Game_FinishJudge : MonoBehaviour
{
	private CSVReader csvCB = new CSVReader();

	/// <summary>
	/// A mychara of -1 marks a player slot that is not in the game; the other code treats that slot
	/// as absent.
	/// </summary>
	public static int[] mychara = new int[2];

	public static int[] mylife = new int[2];

	public static int[] myblaster = new int[2];

	public static int[] mylevel = new int[2];

	public static int gamef;

	public static bool pausef;

	public static int stage;

	public static bool missf;

	public static int missc;

	public static int clearc;

	public static int iflashc;

	public static int dfguage;

	public static int dfitem;

	public static int contc;

	public static bool endinged;

	public static int filen;

	public Sprite[] stChr;

	private GameObject[] mylifepGO = new GameObject[2];

	private GameObject[] myblasterpGO = new GameObject[2];

	private GameObject dfguagepGO;

	private SpriteRenderer[] mylifeSR = new SpriteRenderer[6];

	private SpriteRenderer[] myblasterSR = new SpriteRenderer[6];

	private SpriteRenderer dfguageSR;

	private SpriteRenderer[] dfitemSR = new SpriteRenderer[2];

	public Game_MyCtrl[] myMC = new Game_MyCtrl[2];

	private Game_EnemyBorn enpEB;

	private SoundManager soundM;

	private void Start()
	{
		for (int i = 0; i < 2; i++)
		{
			this.mylifepGO[i] = GameObject.Find("Life_" + i);
			this.myblasterpGO[i] = GameObject.Find("Bomb_" + i);
		}
		this.dfguagepGO = GameObject.Find("IPower");
		for (int j = 0; j < 2; j++)
		{
			this.mylifeSR[j * 3] = GameObject.Find("LifeG_" + j).GetComponent<SpriteRenderer>();
			this.mylifeSR[j * 3 + 1] = GameObject.Find("LifeL_" + j).GetComponent<SpriteRenderer>();
			this.mylifeSR[j * 3 + 2] = GameObject.Find("LifeR_" + j).GetComponent<SpriteRenderer>();
			this.myblasterSR[j * 3] = GameObject.Find("BombG_" + j).GetComponent<SpriteRenderer>();
			this.myblasterSR[j * 3 + 1] = GameObject.Find("BombL_" + j).GetComponent<SpriteRenderer>();
			this.myblasterSR[j * 3 + 2] = GameObject.Find("BombR_" + j).GetComponent<SpriteRenderer>();
		}
		this.dfguageSR = GameObject.Find("IPowerF_G").GetComponent<SpriteRenderer>();
		this.dfitemSR[0] = GameObject.Find("IPowerF_M").GetComponent<SpriteRenderer>();
		this.dfitemSR[1] = GameObject.Find("IPowerB_M").GetComponent<SpriteRenderer>();
		if (Game_FinishJudge.mychara[0] >= 0 && Game_FinishJudge.mylife[0] > 0)
		{
			Instantiate(Resources.Load("Prefabs/My_1P") as GameObject);
			this.myMC[0] = GameObject.Find("My_1P(Clone)").GetComponent<Game_MyCtrl>();
			this.myMC[0].SetID(0);
		}
		if (Game_FinishJudge.mychara[1] >= 0 && Game_FinishJudge.mylife[1] > 0)
		{
			Instantiate(Resources.Load("Prefabs/My_2P") as GameObject);
			this.myMC[1] = GameObject.Find("My_2P(Clone)").GetComponent<Game_MyCtrl>();
			this.myMC[1].SetID(1);
		}
		this.enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
		this.soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		Game_FinishJudge.gamef = 0;
		Game_FinishJudge.pausef = false;
		this.StateReset();
		this.AreaStart();
		// Setting the fade-in flag here is what later lets Update move gamef from 0 to 1.
		FadeChange.isFadeIn = true;
	}

	private void Update()
	{
		if (Game_FinishJudge.gamef == 0)
		{
			if (!FadeChange.isFadeIn)
			{
				Game_FinishJudge.gamef = 1;
				return;
			}
		}
		else if (Game_FinishJudge.gamef == 1)
		{
			// Only player 0's button 6, on the frame it is first pressed, toggles pause.
			if (Game_GetButton.btn[0, 1, 6])
			{
				this.soundM.sePlay(5, 0.375f * Title_ButtonCtrl.sevol);
				Game_FinishJudge.pausef = !Game_FinishJudge.pausef;
			}
			if (!Game_FinishJudge.pausef && !Game_FinishJudge.missf)
			{
				for (int i = 0; i < 2; i++)
				{
					if (Game_GetButton.btn[i, 1, 4] || Game_GetButton.btn[i, 1, 5])
					{
						// A player joins either by taking an empty slot or, after losing all
						// lives, by taking one life from a partner who has more than one.
						if (Game_FinishJudge.mychara[i] == -1 || (Game_FinishJudge.mylife[i] <= 0 && Game_FinishJudge.mylife[(i + 1) % 2] > 1))
						{
							if (Game_FinishJudge.mychara[i] == -1)
							{
								// A joining player gets the partner's character plus one, mod 2: a
								// partner with 0 gives 1, one with 1 gives 0, and an absent
								// partner (-1) gives 0.
								Game_FinishJudge.mychara[i] = (Game_FinishJudge.mychara[(i + 1) % 2] + 1) % 2;
							}
							else
							{
								Game_FinishJudge.mylife[i]++;
								Game_FinishJudge.mylife[(i + 1) % 2]--;
								this.DrawGuage((i + 1) % 2);
							}
							this.myMC[i] = Instantiate(Resources.Load("Prefabs/My_" + (i + 1) + "P") as GameObject).GetComponent<Game_MyCtrl>();
							this.myMC[i].SetID(i);
							this.myMC[i].ResetStatus();
							this.DrawGuage(i);
							this.DrawGuage(i + 2);
						}
					}
				}
				// When both slots are absent or out of lives, the music and shots stop, and missc
				// gives 181 frames before the fade-out and the move to phase 3.
				if (Game_FinishJudge.mychara[0] == -1 || Game_FinishJudge.mylife[0] <= 0)
				{
					if (Game_FinishJudge.mychara[1] == -1 || Game_FinishJudge.mylife[1] <= 0)
					{
						this.soundM.bgmStop();
						this.enpEB.DestroyShots(false);
						Game_FinishJudge.missf = true;
						Game_FinishJudge.missc = 181;
					}
				}
			}
			if (Game_FinishJudge.missf)
			{
				Game_FinishJudge.missc--;
				if (Game_FinishJudge.missc <= 0)
				{
					FadeChange.isFadeOut = true;
					Game_FinishJudge.gamef = 3;
				}
			}
			if (Game_FinishJudge.iflashc > 0)
			{
				Game_FinishJudge.iflashc--;
				if (Game_FinishJudge.iflashc <= 0)
				{
					this.dfitemSR[0].enabled = false;
				}
				else if (Game_FinishJudge.iflashc % 40 < 20)
				{
					this.dfitemSR[0].color = new Color((Game_FinishJudge.iflashc % 40) / 20f * 0.75f + 0.25f, (Game_FinishJudge.iflashc % 40) / 20f * 0.75f + 0.25f, (Game_FinishJudge.iflashc % 40) / 20f * 0.75f + 0.25f, 1f);
				}
				else
				{
					this.dfitemSR[0].color = new Color(0.75f - (Game_FinishJudge.iflashc % 40 - 20) / 20f * 0.75f + 0.25f, 0.75f - (Game_FinishJudge.iflashc % 40 - 20) / 20f * 0.75f + 0.25f, 0.75f - (Game_FinishJudge.iflashc % 40 - 20) / 20f * 0.75f + 0.25f, 1f);
				}
			}
		}
		else if (Game_FinishJudge.gamef == 2)
		{
			if (Game_FinishJudge.clearc > 0)
			{
				Game_FinishJudge.clearc--;
				// Partway through the clear countdown, a sound plays and the remaining enemies are
				// removed; at 0 the fade-out starts.
				if (Game_FinishJudge.clearc == 140)
				{
					this.soundM.sePlay(16, 0.375f * Title_ButtonCtrl.sevol);
					this.enpEB.DestroyEnemys();
				}
				if (Game_FinishJudge.clearc <= 0)
				{
					FadeChange.isFadeOut = true;
				}
			}
			// Scene loading waits until the fade-out flag is cleared again, and SoundManager is
			// kept across the load.
			if (Game_FinishJudge.clearc <= 0 && !FadeChange.isFadeOut)
			{
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				this.soundM.bgmStop();
				Game_FinishJudge.contc = -1;
				if (Game_FinishJudge.endinged)
				{
					SceneManager.LoadScene("map");
					return;
				}
				// Stages wrap after 15 back to 0. That wrap sets endinged, so the save records it.
				// Stage 0 loads "staff", stage 8 loads "badend", and any other stage loads
				// "ready".
				Game_FinishJudge.stage = (Game_FinishJudge.stage + 1) % 16;
				if (Game_FinishJudge.stage == 0)
				{
					Game_FinishJudge.endinged = true;
				}
				this.SaveFile();
				if (Game_FinishJudge.stage == 0)
				{
					SceneManager.LoadScene("staff");
					return;
				}
				if (Game_FinishJudge.stage == 8)
				{
					SceneManager.LoadScene("badend");
					return;
				}
				SceneManager.LoadScene("ready");
				return;
			}
		}
		else if (Game_FinishJudge.gamef == 3 && !FadeChange.isFadeOut)
		{
			DontDestroyOnLoad(GameObject.Find("SoundManager"));
			this.soundM.bgmStop();
			// contc is reset to -1 on a clear, so the first game over afterwards gives 0.
			Game_FinishJudge.contc++;
			for (int j = 0; j < 2; j++)
			{
				// Lives become contc+2, clamped to between 7 and 14: contc 0 gives 7, contc 8
				// gives 10, and contc 20 gives 14.
				Game_FinishJudge.mylife[j] = Mathf.Min(Mathf.Max(7, Game_FinishJudge.contc + 2), 14);
				Game_FinishJudge.myblaster[j] = 3;
				Game_FinishJudge.mylevel[j] = 0;
			}
			Game_FinishJudge.dfguage = 0;
			Game_FinishJudge.dfitem = 0;
			if (Game_FinishJudge.endinged)
			{
				SceneManager.LoadScene("map");
				return;
			}
			SceneManager.LoadScene("over");
		}
	}

	private void StateReset()
	{
		Game_FinishJudge.missf = false;
		Game_FinishJudge.missc = 0;
		Game_FinishJudge.clearc = 0;
		Game_StageInit.obgm = -1;
	}

	private void AreaStart()
	{
		for (int i = 0; i < 5; i++)
		{
			this.DrawGuage(i);
		}
		Game_FinishJudge.iflashc = 0;
		this.dfitemSR[0].enabled = false;
		GameObject.Find("BGParent_Main").GetComponent<Game_StageInit>().MapInit(Game_FinishJudge.stage);
	}

	/// <summary>
	/// num 0 and 1 draw a player's life bar, 2 and 3 draw the blaster bar of player num-2, and 4
	/// draws the gauge bar and its item icon. Each bar stretches its first renderer and moves its
	/// third to the stretched width.
	/// </summary>
	public void DrawGuage(int num)
	{
		if (num == 0 || num == 1)
		{
			// The life bar is hidden at 1 life or fewer. Otherwise its width is clamp(life-2, 0,
			// 9)*8, so 5 lives gives 24.
			if (Game_FinishJudge.mychara[num] == -1 || Game_FinishJudge.mylife[num] - 1 <= 0)
			{
				for (int i = 0; i < 3; i++)
				{
					this.mylifeSR[num * 3 + i].enabled = false;
				}
				return;
			}
			for (int j = 0; j < 3; j++)
			{
				this.mylifeSR[num * 3 + j].enabled = true;
			}
			this.mylifeSR[num * 3].size = new Vector2(Mathf.Min(Mathf.Max(0, Game_FinishJudge.mylife[num] - 2), 9) * 8f, 16f);
			this.mylifeSR[num * 3 + 2].transform.localPosition = new Vector3(Mathf.Min(Mathf.Max(0, Game_FinishJudge.mylife[num] - 2), 9) * 8f, 0f);
		}
		else if (num == 2 || num == 3)
		{
			if (Game_FinishJudge.mychara[num - 2] == -1 || Game_FinishJudge.myblaster[num - 2] <= 0)
			{
				for (int k = 0; k < 3; k++)
				{
					this.myblasterSR[(num - 2) * 3 + k].enabled = false;
				}
				return;
			}
			for (int l = 0; l < 3; l++)
			{
				this.myblasterSR[(num - 2) * 3 + l].enabled = true;
			}
			// The blaster width is clamp(count-1, 0, 9)*8, so 3 blasters give 16.
			this.myblasterSR[(num - 2) * 3].size = new Vector2(Mathf.Min(Mathf.Max(0, Game_FinishJudge.myblaster[num - 2] - 1), 9) * 8f, 16f);
			this.myblasterSR[(num - 2) * 3 + 2].transform.localPosition = new Vector3(Mathf.Min(Mathf.Max(0, Game_FinishJudge.myblaster[num - 2] - 1), 9) * 8f, 0f);
		}
		else if (num == 4)
		{
			// The gauge width is capped at 27*8. The icon is stChr[5] at dfitem 9, stChr[4] when
			// dfitem % 3 is 2 (for example 5), and stChr[3] otherwise.
			this.dfguageSR.size = new Vector2(Mathf.Min(Mathf.Max(0, Game_FinishJudge.dfguage), 27) * 8f, 16f);
			if (Game_FinishJudge.dfitem == 9)
			{
				this.dfitemSR[1].sprite = this.stChr[5];
			}
			else if (Game_FinishJudge.dfitem % 3 == 2)
			{
				this.dfitemSR[1].sprite = this.stChr[4];
			}
			else
			{
				this.dfitemSR[1].sprite = this.stChr[3];
			}
		}
	}

	public void StartItemFlash(int num)
	{
		this.dfitemSR[0].enabled = true;
		this.dfitemSR[0].sprite = this.stChr[num];
		this.dfitemSR[0].color = new Color(1f, 1f, 1f, 1f);
		// Starting the counter at 81 lets Update run the pulse down to 0 and then hide the sprite.
		Game_FinishJudge.iflashc = 81;
	}

	public void SaveFile()
	{
		// The stage and an endinged flag stored as 0 or 1 are saved under keys built from filen,
		// then written out with PlayerPrefs.Save.
		PlayerPrefs.SetInt("File_" + Game_FinishJudge.filen + "_Stage", Game_FinishJudge.stage);
		if (Game_FinishJudge.endinged)
		{
			PlayerPrefs.SetInt("File_" + Game_FinishJudge.filen + "_Endinged", 1);
		}
		else
		{
			PlayerPrefs.SetInt("File_" + Game_FinishJudge.filen + "_Endinged", 0);
		}
		PlayerPrefs.Save();
	}
}
