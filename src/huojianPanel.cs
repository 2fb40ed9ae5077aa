using UnityEngine;

public class huojianPanel : MonoBehaviour
{
    public GameObject huojian;

    /// <summary> The rocket's entrance, once the start animation hides. </summary>
    public void HuoJianRC()
    {
        huojian.SetActive(true);
    }
}
