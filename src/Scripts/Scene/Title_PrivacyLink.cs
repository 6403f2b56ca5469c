/*
 * Opens the privacy policy page when a click lands on this object's own collider. Clicks anywhere
 * else are ignored.
 */
using UnityEngine;

public class Title_PrivacyLink : MonoBehaviour
{
    private Vector2 tp;
    private Collider2D col;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            col = Physics2D.OverlapPoint(tp);
            if (col != null && col.gameObject == gameObject)
            {
                Application.OpenURL("https://sites.google.com/view/brinobex/unity/privacy");
            }
        }
    }
}
