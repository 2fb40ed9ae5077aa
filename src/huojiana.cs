/*
 * Hides this object, then calls HuoJianRC on the linked huojianPanel.
 */
using UnityEngine;

public class huojiana : MonoBehaviour
{

    public huojianPanel hjPanel;

    public void HideStartAni()
    {
        gameObject.SetActive(false);
        hjPanel.HuoJianRC();
    }
}
