/*
 * Shows or hides this object's Image as a marker, depending on whether the PlayerPrefs key made of
 * MeiRiTaskManager's newjiajukey prefix plus the parent sprite's name holds 1. CqDownNewJiaJuBut
 * sets that key to 0 and calls OnEnable to refresh the marker.
 */
using UnityEngine;
using UnityEngine.UI;

public class CqCheckNewJiaJu :MonoBehaviour
{
    public string jiajuTypeid;
    public Image image;

    private void Awake()
    {
        // The id is the name of the parent Image's sprite, so the parent needs an Image with a
        // sprite when Awake runs.
        jiajuTypeid = transform.parent.GetComponent<Image>().sprite.name;
        image = GetComponent<Image>();
    }

    // Use this for initialization
    void Start()
    {

    }
    public void OnEnable()
    {
        print(MeiRiTaskManager.instance.newjiajukey + jiajuTypeid);
        string jiajukey = MeiRiTaskManager.instance.newjiajukey + jiajuTypeid;
        print(PlayerPrefs.GetInt(jiajukey));
        // The HasKey branch only logs and does not affect the result.
        if (PlayerPrefs.HasKey(jiajukey))
        {
            print("包含key");
        }
        else
        {
            print("不包含此key");
        }
        // GetInt returns 0 for a missing key, so an unset key hides the marker and only a stored 1
        // shows it.
        if (PlayerPrefs.GetInt(jiajukey) == 1)
        {
            image.enabled = true;
        }
        else
        {
            image.enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
