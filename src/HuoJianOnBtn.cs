/*
 * Registers click through ColiderEvent and starts a looping button animation. A click is ignored
 * while GameManager.ishuojian is true; otherwise it sets QianDao's jc2isok, plays a sound, sets
 * ishuojian and loads panel/ plus showUIPath under the uiManager transform.
 */
using UnityEngine;

public class HuoJianOnBtn : MonoBehaviour
{
    public string showUIPath;
    private bool isClick;
    // Use this for initialization
    void Start()
    {
        ColiderEvent.AddOnEvent(transform, this.click, "onClick");
        Util.DoBtnLoopAnim(transform, 0.15f);
    }

    public void click(Transform tr)
    {
        if (GameManager.instance.ishuojian)
        {
            return;
        }

        // Setting jc2isok is what lets HuoJianJiaoCheng finish its last step.
        QianDao.instance.jc2isok = true;

        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        GameManager.instance.ishuojian = true;
        Util.DoBtnAnim(transform, 0.15f, null);
        GameManager.GetInstance().loadHuoJianGame("panel/" + showUIPath, uiManager.instance.transform);
    }
}
