/*
 * Sets the alpha of a black full-screen sprite from two static flags. It starts opaque. Each frame
 * it moves 0.04 toward 1 while isFadeOut is set, or toward 0 while isFadeIn is set, and clears the
 * flag once it gets there. A fade-out wins and cancels a pending fade-in.
 */
using UnityEngine;

//画面全体の暗転、フラグを立てると明けたり暮れたりしますねん
public class FadeChange : MonoBehaviour
{
    public static bool isFadeIn = false;
    public static bool isFadeOut = false;

    float alpha;
    const float fadesp = 0.04f; //25フレームで終わる

    SpriteRenderer fadeSR;

    void Start()
    {
        fadeSR = GetComponent<SpriteRenderer>();
        alpha = 1f;
        fadeSR.color = new Color(0f, 0f, 0f, alpha);
    }

    void Update()
    {
        if (isFadeOut) //暮れるほうが先
        {
            isFadeIn = false;
            alpha = Mathf.Min(alpha + fadesp, 1f);
            if (alpha >= 1f) isFadeOut = false;
        }
        else if (isFadeIn)
        {
            alpha = Mathf.Max(alpha - fadesp, 0f);
            if (alpha <= 0f) isFadeIn = false;
        }
        fadeSR.color = new Color(0f, 0f, 0f, alpha);
    }
}
