/*
 * Steps through two objects each frame: shows jc1 first, swaps to jc2 once QianDao's jc1isok is
 * true, and once both QianDao flags are true saves OneHuoJian as 1 and deactivates itself, which
 * stops CheckIsOneHuoJian from showing it again.
 */
using UnityEngine;

public class HuoJianJiaoCheng : MonoBehaviour
{
    public GameObject jc1;
    public GameObject jc2;

    public bool jc1isOk;

    public bool jc2isOk;
    public bool isook;
    // Update is called once per frame
    void Update()
    {
        // The local flags make each step run once, since Update keeps re-testing these conditions
        // every frame.
        if (jc1isOk == false && jc2isOk==false && QianDao.instance.jc1isok==false)
        {
            jc1.SetActive(true);
            jc1isOk = true;
        }
        if (jc1isOk == true && jc2isOk == false && QianDao.instance.jc1isok == true)
        {
            jc1.SetActive(false);
            jc2.SetActive(true);
            jc2isOk = true;
           
        }
        if(jc1isOk == true && jc2isOk == true && QianDao.instance.jc1isok == true && QianDao.instance.jc2isok == true)
        {
            PlayerPrefs.SetInt("OneHuoJian", 1);
            gameObject.SetActive(false);
        }
    }
}
