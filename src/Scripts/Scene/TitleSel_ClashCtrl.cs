/*
 * Plays a short burst fragment: the object drifts outward along a fixed direction for twelve
 * frames, cycling four sprites at three frames each, then destroys itself on the thirteenth
 * Update.
 */
using UnityEngine;

public class TitleSel_ClashCtrl : MonoBehaviour
{
    public int clh;

    private int anit;

    public Sprite[] Chr;

    void Start()
    {
        anit = -1;
    }

    void Update()
    {
        anit++;
        if (anit >= 12)
        {
            Destroy(gameObject);
            return;
        }
        // The heading is (clh*2+1)*30 degrees, so clh 0 to 5 gives 30, 90, 150, 210, 270 and 330:
        // six headings 60 degrees apart, at 0.015 units per frame.
        transform.position = new Vector3(transform.position.x + Mathf.Cos((clh * 2 + 1) * 30 * Mathf.Deg2Rad) * 0.015f,
                                         transform.position.y + Mathf.Sin((clh * 2 + 1) * 30 * Mathf.Deg2Rad) * 0.015f,
                                         0f);
        GetComponent<SpriteRenderer>().sprite = Chr[anit / 3];
    }
}
