using UnityEngine;
using System.Collections.Generic;

//敵（自機ショット・ボム・エフェクトも含む）の生成と一括削除、画像の受け渡し
//EnemyParentに付ける。生成した敵はEnemyParentの子になる
public class Game_EnemyBorn : MonoBehaviour
{
    /// <summary>
    /// May hold entries whose objects were destroyed elsewhere, so every method removes those
    /// first. !e uses Unity's overloaded bool, which treats a destroyed component as false.
    /// </summary>
    private List<Game_EnemyCtrl> enL = new List<Game_EnemyCtrl>(); //生成した敵

    //番号ごと・種類ごとの画像枚数（Game_EnemyCtrlで読む最大のChr番号+1）
    //要素数がその番号の種類数
    private static readonly int[][] chrLen =
    {
        new int[] { 5 },                        //0 黒雑魚 16方向（0～4を反転）
        new int[] { 3 },                        //1 Shapen
        new int[] { 5 },                        //2 Keshi 16方向
        new int[] { 5 },                        //3 Akaen 16方向
        new int[] { 3 },                        //4 Shuniku
        new int[] { 5 },                        //5 Nori 16方向
        new int[] { 5 },                        //6 Aoen 16方向
        new int[] { 1 },                        //7 Hochi
        new int[] { 3 },                        //8 Jougi
        new int[] { 1 },                        //9 Katta
        new int[] { 3 },                        //10 Bigshot
        new int[] { 1 },                        //11 Kezuri
        new int[] { 3 },                        //12 Hasami
        new int[] { 1, 1, 1 },                  //13 Memo 中ボス (stage % 8) / 3
        new int[] { 4, 4, 4 },                  //14 アイテム レベル/ボム/ライフ
        new int[] { 1, 1, 1, 1, 1, 1, 1, 2 },   //15 ボス0～7（7のみ点滅アニメ）
        new int[] { 1, 1, 1, 1 },               //16 自機ショット レベル0～3
        new int[] { 9 },                        //17 自機ボム ent / 2 (ent 0～17)
        new int[] { 1 },                        //18 自機ブラスト
        new int[] { 3, 3, 3, 3 },               //19 敵弾 種類0～3
        new int[] { 2 },                        //20 花のエフェクト ent / 3 (ent 0～5)
        new int[] { 4 },                        //21 衝突エフェクト ent / 3 (ent 0～11)
        new int[] { 2 },                        //22 退場エフェクト
    };

    /// <summary>
    /// Static, so the sprites are loaded once per run and shared by every instance and every later
    /// scene. Filled by the first ChrPreset call, in the order of chrLen.
    /// </summary>
    public static List<Sprite[][]> b_Chr = new List<Sprite[][]>(23); //[番号][種類][コマ]

    public void EnemyBorn(int id, int num, float x, float y, GameObject parent, float[] settei)
    {
        enL.RemoveAll(e => !e); //消えた敵はリストから外す

        GameObject go = Instantiate(Resources.Load("Prefabs/Game_Enemy") as GameObject);
        go.transform.parent = transform;
        Game_EnemyCtrl enC = go.GetComponent<Game_EnemyCtrl>();
        enC.EBorn(id, num, x, y, parent, settei);
        enL.Add(enC);
    }

    //全ての敵を消す
    public void DestroyEnemys()
    {
        enL.RemoveAll(e => !e);
        foreach (Game_EnemyCtrl e in enL)
            e.DestroyEnemy(false);
    }

    //敵弾を消す
    public void DestroyShots(bool f)
    {
        // Only entries with number 19, the enemy bullets in chrLen, are destroyed; f is passed
        // through to DestroyEnemy.
        enL.RemoveAll(e => !e);
        foreach (Game_EnemyCtrl e in enL)
            if (e.GetNum() == 19) e.DestroyEnemy(f);
    }

    //中ボス（Memo）を消す
    public void DestroyMemos()
    {
        // 13 is the Memo number in chrLen.
        enL.RemoveAll(e => !e);
        foreach (Game_EnemyCtrl e in enL)
            if (e.GetNum() == 13) e.DestroyEnemy(false);
    }

    //番号numの種類variantの画像を返す 名前は "en" + 番号2桁 + "_" + 種類 + "_" + コマ (例 en13_1_0)
    public Sprite[] ChrPreset(int num, int variant)
    {
        int i, j, k;
        // Loads on the first call only. Every number and variant is filled in that one pass, so
        // later calls never load again.
        if (b_Chr.Count == 0)
        {
            Sprite[] chrs = Resources.LoadAll<Sprite>("Images/gchara/");
            for (i = 0; i < chrLen.Length; i++)
            {
                Sprite[][] j2 = new Sprite[chrLen[i].Length][];
                for (j = 0; j < chrLen[i].Length; j++)
                {
                    j2[j] = new Sprite[chrLen[i][j]];
                    for (k = 0; k < chrLen[i][j]; k++)
                    {
                        // For i = 5, j = 0, k = 3 the name is en05_0_3; D2 pads the number to two
                        // digits.
                        string nm = "en" + i.ToString("D2") + "_" + j.ToString() + "_" + k.ToString();
                        // Array.Find returns null when no sprite has the name, so a missing image
                        // leaves a null frame instead of failing here.
                        j2[j][k] = System.Array.Find(chrs, sprite => sprite.name.Equals(nm)); //名前で探してくる
                    }
                }
                b_Chr.Add(j2);
            }
        }
        // num and variant must lie within chrLen, or the indexer throws.
        return b_Chr[num][variant];
    }
}
