using UnityEngine;

/// <summary> The UI root that panels load under. </summary>
public class uiManager : MonoBehaviour
{
    public static uiManager instance;

    void Awake()
    {
        instance = this;
    }
}
