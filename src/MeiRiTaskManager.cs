using UnityEngine;

public class MeiRiTaskManager : MonoBehaviour
{
    public static MeiRiTaskManager instance;

    /// <summary> Prefix of the new-furniture keys in PlayerPrefs. </summary>
    public string newjiajukey = "newjiaju";

    void Awake()
    {
        instance = this;
    }
}
