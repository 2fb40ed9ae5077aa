/*
 * On each enable, while the PlayerPrefs flag OneHuoJian is 0, shows QianDao's huojianJiaoCheng
 * object and, only the first time, adds 5 oil to the player.
 */
using UnityEngine;

public class CheckIsOneHuoJian : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
		if (PlayerPrefs.GetInt("OneHuoJian") == 0)
        {

            // The separate OneHuoJianAddOil flag stops the 5 oil from being granted again when
            // this object is re-enabled before OneHuoJian is set.
            if (PlayerPrefs.GetInt("OneHuoJianAddOil") == 0)
            {
                GameManager.entityManager.Player.AddOil(5);
                PlayerPrefs.SetInt("OneHuoJianAddOil",1);
            }
            
            QianDao.instance.huojianJiaoCheng.SetActive(true);
        }
			
	}
	
}
