/*
 * Lays out a w by h grid of 24-pixel background chips as child sprites and lets callers set each
 * chip's picture and tint, change their draw order and move the whole grid. ChangeScr must come
 * first. It loads the chip pictures once into the static b_Chr, which every instance shares as
 * eight palettes of four chips. It then destroys the old chips and fixes the width and palette
 * that SetChip uses to index them.
 */
using UnityEngine;
using System.Collections.Generic;

//背景チップを子にして並べますねん (1チップ24ピクセル)
public class BGParent : MonoBehaviour
{
    private int scrw;
    private int scrpal;

    private SpriteRenderer[] chipSR = new SpriteRenderer[0];

    public static List<Sprite[]> b_Chr = new List<Sprite[]>(8);

    public void ChangeScr(int w, int h, int pal)
    {
        int i, j;
        if (b_Chr.Count == 0)
        {
            Sprite[] chrs = Resources.LoadAll<Sprite>("Images/bgchip/");
            for (i = 0; i < 8; i++)
            {
                Sprite[] j2 = new Sprite[4];
                for (j = 0; j < 4; j++)
                    j2[j] = System.Array.Find(chrs, sprite => sprite.name.Equals("bg" + i.ToString("D2") + "_" + j.ToString())); //パレットi、チップjの名前で探してくる
                b_Chr.Add(j2);
            }
        }
        for (i = 0; i < chipSR.Length; i++) Destroy(chipSR[i].gameObject); //前のチップは捨てる

        scrw = w;
        scrpal = pal;
        // Row-major: chip (x, y) is at y * w + x, so on a 10-wide grid chip (3, 2) is index 23,
        // placed at local (0.72, 0.48).
        chipSR = new SpriteRenderer[w * h];
        for (j = 0; j < h; j++)
        {
            for (i = 0; i < w; i++)
            {
                GameObject go = new GameObject("BGChip_" + i.ToString() + "_" + j.ToString());
                go.transform.parent = transform;
                go.transform.localPosition = new Vector3(i * 0.24f, j * 0.24f, 0f);
                chipSR[j * w + i] = go.AddComponent<SpriteRenderer>();
            }
        }
    }

    public void SetChip(int x, int y, int num, float r, float g, float b)
    {
        chipSR[y * scrw + x].sprite = b_Chr[scrpal][num];
        chipSR[y * scrw + x].color = new Color(r, g, b, 1f);
    }

    public void PrioBG(int order)
    {
        for (int i = 0; i < chipSR.Length; i++) chipSR[i].sortingOrder = order;
    }

    //ステージ1の変わるチップ(列6、行46)だけ上に描く
    public void PrioBG_S0(int order)
    {
        chipSR[46 * scrw + 6].sortingOrder = order;
    }

    public void OfsBG(Vector3 pos)
    {
        transform.position = pos;
    }
}
