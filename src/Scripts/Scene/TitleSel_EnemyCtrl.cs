/*
 * Moves a title-screen sprite vertically at a steady speed while it sways side to side, and bursts
 * it when it is clicked. Start randomises the sway. Each Update then animates the sprite, moves
 * it, removes it past a vertical bound, and finally tests the pointer. A hit spawns six
 * TitleSel_Clash fragments, one per direction index, and destroys this object.
 */
using UnityEngine;

public class TitleSel_EnemyCtrl : MonoBehaviour
{
    public int enh;

    public float ensp;

    private float envx;
    private float envy;

    private int enxh;

    private int anit;

    private Vector2 tp;
    private Collider2D col;

    public Sprite[] Chr;

    public LayerMask[] ckLM;

    private SoundManager soundM;

    void Start()
    {
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        GetComponent<SpriteRenderer>().sprite = Chr[0];

        // Integer Random.Range excludes 8, so the starting sway speed is a multiple of 0.125 from
        // -0.875 to 0.875.
        envx = Random.Range(-7, 8) * 0.125f;
        envy = enh * ensp;
        // Yields 0 or 1, mapped to a sway direction of -1 or 1.
        enxh = Random.Range(0, 2) * 2 - 1;
        anit = 0;
    }

    void Update()
    {
        anit++;
        if (anit >= 12)
        {
            anit -= 12;
        }
        GetComponent<SpriteRenderer>().sprite = Chr[anit / 3];

        envx += 0.125f * enxh;
        // The sway speed steps by 0.125 each frame and reverses at ±1, so it swings between -1 and
        // 1 over 16 frames each way.
        if (envx >= 1f)
        {
            enxh = -1;
        }
        else if (envx <= -1f)
        {
            enxh = 1;
        }
        transform.position = new Vector3(transform.position.x + envx * 0.01f, transform.position.y + envy * 0.01f, 0f);
        // Multiplying by enh makes the 2.12 bound apply above when enh is 1 and below when it is
        // -1, since -y > 2.12 means y < -2.12.
        if (transform.position.y * enh > 2.12f)
        {
            Destroy(gameObject);
            return;
        }

        // The mouse position is used when both inputs fire in the same frame.
        if (Input.GetMouseButtonDown(0) || SelectCircleCtrl.GetSelectCircleDown(0))
        {
            if (Input.GetMouseButtonDown(0))
            {
                tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            }
            else
            {
                tp = SelectCircleCtrl.SelectCirclePosition();
            }
            // Anything under the point on the first mask blocks the click. Only an empty point is
            // rechecked against the second mask, and only a hit on this very object counts.
            col = Physics2D.OverlapPoint(tp, ckLM[0]);
            if (!col)
            {
                col = Physics2D.OverlapPoint(tp, ckLM[1]);
                if (col && gameObject == col.gameObject)
                {
                    soundM.sePlay(18, 0.09375f * Title_ButtonCtrl.sevol);
                    for (int i = 0; i < 6; i++)
                    {
                        var pre = Instantiate(Resources.Load("Prefabs/TitleSel_Clash") as GameObject);
                        // The indices 0 to 5 send the fragments out in six directions.
                        pre.GetComponent<TitleSel_ClashCtrl>().clh = i;
                        pre.transform.position = new Vector3(transform.position.x, transform.position.y, 0f);
                    }
                    Destroy(gameObject);
                    return;
                }
            }
        }
    }
}
