/*
 * Turns touch, mouse, keyboard and pad input into the shared btn array once per frame. Each entry
 * is indexed by player, by state (0 held, 1 pressed this frame, 2 released this frame) and by
 * button. Buttons 0 to 3 follow the key bindings or the pad axes, and 4 to 6 are action buttons.
 * On iPhone and Android, touches drive only player 0. On desktop, mousectf switches player 0
 * between mouse and key or pad control, while player 1 always uses keys or pad. The pointer's
 * world position goes to mousep, and the position from the end of the previous frame is kept in
 * tp_o to detect mouse movement.
 */
using UnityEngine;

public class Game_GetButton : MonoBehaviour
{
	public static bool mousectf;

	public static Vector2 mousep;

	public static bool[,,] btn = new bool[2, 3, 7];

	private bool itsf;

	private int itc;

	private float itx;

	private float ity;

	private bool pointedf;

	public LayerMask[] ckLM;

	private Vector2 tp_o;

	private Vector2 tp;

	private Collider2D col;

	/// <summary>
	/// itsbtnf holds this frame's raw state and itsbtno the previous frame's; comparing them yields
	/// the pressed and released states.
	/// </summary>
	private bool[,] itsbtnf = new bool[2, 7];

	private bool[,] itsbtno = new bool[2, 7];

	private SoundManager soundM;

	private KeyCodeSetter configKCS = new KeyCodeSetter();

	private void Start()
	{
		this.itsf = (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android);
		this.soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		if (this.itsf)
		{
			Game_GetButton.mousectf = true;
		}
		this.tp_o = Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}

	private void Update()
	{
		if (!this.itsf)
		{
			if (Game_GetButton.mousectf)
			{
				// Any player 0 key, pad button or axis input leaves mouse mode.
				if (Input.GetKeyDown(this.configKCS.KNumToKey(Title_ButtonCtrl.keyconf[0, 0])) || Input.GetKeyDown(this.configKCS.KNumToKey(Title_ButtonCtrl.keyconf[0, 1])) || Input.GetKeyDown(this.configKCS.KNumToKey(Title_ButtonCtrl.keyconf[0, 2])) || Input.GetKeyDown(this.configKCS.KNumToKey(Title_ButtonCtrl.keyconf[0, 3])) || Input.GetKeyDown(this.configKCS.KNumToKey(Title_ButtonCtrl.keyconf[0, 4])) || Input.GetKeyDown(this.configKCS.KNumToKey(Title_ButtonCtrl.keyconf[0, 5])) || Input.GetKeyDown(this.configKCS.KNumToKey(Title_ButtonCtrl.keyconf[0, 6])) || Input.GetAxisRaw("Y_" + (Title_ButtonCtrl.padconf[0, 0] / 20 + 1) + "P") != 0f || Input.GetAxisRaw("X_" + (Title_ButtonCtrl.padconf[0, 0] / 20 + 1) + "P") != 0f || Input.GetKeyDown(this.configKCS.PNumToKey(Title_ButtonCtrl.padconf[0, 0])) || Input.GetKeyDown(this.configKCS.PNumToKey(Title_ButtonCtrl.padconf[0, 1])) || Input.GetKeyDown(this.configKCS.PNumToKey(Title_ButtonCtrl.padconf[0, 2])))
				{
					Game_GetButton.mousectf = false;
				}
			}
			else if (Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition), this.ckLM[3]))
			{
				// Mouse mode resumes only while the pointer is over the ckLM[3] layer, and only if
				// it moved more than 0.02 world units since the last frame or a mouse button went
				// down.
				if (Mathf.Abs(Camera.main.ScreenToWorldPoint(Input.mousePosition).y - this.tp_o.y) > 0.02f || Mathf.Abs(Camera.main.ScreenToWorldPoint(Input.mousePosition).x - this.tp_o.x) > 0.02f || Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1) || Input.GetMouseButtonDown(2))
				{
					Game_GetButton.mousectf = true;
				}
			}
		}
		if (this.itsf)
		{
			for (int i = 0; i < 2; i++)
			{
				for (int j = 0; j < 7; j++)
				{
					this.itsbtnf[i, j] = false;
				}
			}
			this.itc = Input.touchCount;
			this.pointedf = false;
			for (int j = 0; j < this.itc; j++)
			{
				this.itx = Input.touches[j].position.x;
				this.ity = Input.touches[j].position.y;
				this.tp = Camera.main.ScreenToWorldPoint(new Vector3(this.itx, this.ity, 0f));
				// Only the first touch on ckLM[3] that is not also on a button layer sets mousep.
				// Every other touch can press button 4, 5 or 6 through layers 0, 1 and 2, and
				// several touches can press several buttons.
				if (!this.pointedf && Physics2D.OverlapPoint(this.tp, this.ckLM[3]) != null && Physics2D.OverlapPoint(this.tp, this.ckLM[0]) == null && Physics2D.OverlapPoint(this.tp, this.ckLM[1]) == null && Physics2D.OverlapPoint(this.tp, this.ckLM[2]) == null)
				{
					Game_GetButton.mousep = this.tp;
					this.pointedf = true;
				}
				else
				{
					this.col = Physics2D.OverlapPoint(this.tp, this.ckLM[0]);
					if (this.col != null)
					{
						this.itsbtnf[0, 4] = true;
					}
					this.col = Physics2D.OverlapPoint(this.tp, this.ckLM[1]);
					if (this.col != null)
					{
						this.itsbtnf[0, 5] = true;
					}
					this.col = Physics2D.OverlapPoint(this.tp, this.ckLM[2]);
					if (this.col != null)
					{
						this.itsbtnf[0, 6] = true;
					}
				}
			}
		}
		else if (Game_GetButton.mousectf)
		{
			for (int i = 0; i < 1; i++)
			{
				this.tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				if (Physics2D.OverlapPoint(this.tp, this.ckLM[3]) != null)
				{
					Game_GetButton.mousep = this.tp;
				}
				for (int j = 0; j < 3; j++)
				{
					// Mouse buttons 0, 1 and 2 map to player 0's buttons 4, 5 and 6.
					this.itsbtnf[i, j + 4] = Input.GetMouseButton(j);
				}
			}
			for (int i = 1; i < 2; i++)
			{
				// The pad axis name is chosen by integer division of padconf[i,0] by 20: values 0
				// to 19 read "Y_1P", and 20 to 39 read "Y_2P".
				this.itsbtnf[i, 0] = (Input.GetKey(this.configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i, 0])) || Input.GetAxisRaw("Y_" + (Title_ButtonCtrl.padconf[i, 0] / 20 + 1) + "P") > 0f);
				this.itsbtnf[i, 1] = (Input.GetKey(this.configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i, 1])) || Input.GetAxisRaw("Y_" + (Title_ButtonCtrl.padconf[i, 0] / 20 + 1) + "P") < 0f);
				this.itsbtnf[i, 2] = (Input.GetKey(this.configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i, 2])) || Input.GetAxisRaw("X_" + (Title_ButtonCtrl.padconf[i, 0] / 20 + 1) + "P") < 0f);
				this.itsbtnf[i, 3] = (Input.GetKey(this.configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i, 3])) || Input.GetAxisRaw("X_" + (Title_ButtonCtrl.padconf[i, 0] / 20 + 1) + "P") > 0f);
				for (int j = 0; j < 3; j++)
				{
					this.itsbtnf[i, j + 4] = (Input.GetKey(this.configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i, j + 4])) || Input.GetKey(this.configKCS.PNumToKey(Title_ButtonCtrl.padconf[i, j])));
				}
			}
		}
		else
		{
			for (int i = 0; i < 2; i++)
			{
				this.itsbtnf[i, 0] = (Input.GetKey(this.configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i, 0])) || Input.GetAxisRaw("Y_" + (Title_ButtonCtrl.padconf[i, 0] / 20 + 1) + "P") > 0f);
				this.itsbtnf[i, 1] = (Input.GetKey(this.configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i, 1])) || Input.GetAxisRaw("Y_" + (Title_ButtonCtrl.padconf[i, 0] / 20 + 1) + "P") < 0f);
				this.itsbtnf[i, 2] = (Input.GetKey(this.configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i, 2])) || Input.GetAxisRaw("X_" + (Title_ButtonCtrl.padconf[i, 0] / 20 + 1) + "P") < 0f);
				this.itsbtnf[i, 3] = (Input.GetKey(this.configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i, 3])) || Input.GetAxisRaw("X_" + (Title_ButtonCtrl.padconf[i, 0] / 20 + 1) + "P") > 0f);
				for (int j = 0; j < 3; j++)
				{
					this.itsbtnf[i, j + 4] = (Input.GetKey(this.configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i, j + 4])) || Input.GetKey(this.configKCS.PNumToKey(Title_ButtonCtrl.padconf[i, j])));
				}
			}
		}
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < 7; j++)
			{
				if (this.itsbtnf[i, j])
				{
					Game_GetButton.btn[i, 0, j] = true;
					// Pressed is true only on the first frame of a hold, and released only on the
					// first frame after it ends.
					Game_GetButton.btn[i, 1, j] = !this.itsbtno[i, j];
					Game_GetButton.btn[i, 2, j] = false;
					this.itsbtno[i, j] = true;
				}
				else
				{
					Game_GetButton.btn[i, 0, j] = false;
					Game_GetButton.btn[i, 1, j] = false;
					Game_GetButton.btn[i, 2, j] = this.itsbtno[i, j];
					this.itsbtno[i, j] = false;
				}
			}
		}
		// Storing the pointer position after the checks gives the next frame's movement test its
		// previous position.
		this.tp_o = Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}
}
