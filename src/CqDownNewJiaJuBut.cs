/*
 * When enabled, sets the sibling icon's PlayerPrefs key to 0 and re-runs that icon's OnEnable so
 * its marker hides at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class CqDownNewJiaJuBut : MonoBehaviour
{

    public CqCheckNewJiaJu ccn;

    private void Awake()
    {
        ccn = transform.parent.Find("icon").GetChild(0).GetComponent<CqCheckNewJiaJu>();
    }

    private void OnEnable()
    {
        PlayerPrefs.SetInt(MeiRiTaskManager.instance.newjiajukey + ccn.jiajuTypeid, 0);
        print("已经查看");
        ccn.OnEnable();
    }
}
