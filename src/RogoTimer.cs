/*
 * Plays the opening logo on a fixed frame schedule: it fades in on the first frame, fades out at
 * frame 200 and loads the title at frame 240.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RogoTimer : MonoBehaviour
{
    int rogocnt;
    public Sprite[] Chr;

    void Start()
    {
        // A random logo from Chr[0] to Chr[11] replaces the default only when any of the four save
        // files exists.
        if (PlayerPrefs.HasKey("File_0_Stage") || PlayerPrefs.HasKey("File_1_Stage") || PlayerPrefs.HasKey("File_2_Stage") || PlayerPrefs.HasKey("File_3_Stage"))
        {
            GameObject.Find("rogo").GetComponent<SpriteRenderer>().sprite = Chr[Random.Range(0, 12)];
        }
        // Volume is 0.25 times the stored setting, which defaults to 2 and so gives 0.5.
        GameObject.Find("SoundManager").GetComponent<SoundManager>().bgmPlay(0, 0.25f * PlayerPrefs.GetInt("BGMVolume", 2));

        rogocnt = 0;
    }
    void Update()
    {
        rogocnt++;
        if (rogocnt == 1)
        {
            FadeChange.isFadeIn = true;
        }
        else if (rogocnt == 200)
        {
            FadeChange.isFadeOut = true;
        }
        else if (rogocnt == 240)
        {
            DontDestroyOnLoad(GameObject.Find("SoundManager"));
            SceneManager.LoadScene("title");
        }
    }
}
