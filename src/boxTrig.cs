/*
 * When a collider tagged paomo enters, plays a sound, moves tx to this box and shows it, and
 * shrinks this box to zero scale.
 */
using UnityEngine;

public class boxTrig : MonoBehaviour 
{
    public GameObject tx; 
	void OnTriggerEnter2D (Collider2D col) 
	{ 
        if(col.gameObject.tag=="paomo")
        {
            audioManager.GetInstance().PlaySoundEffect("music/eff/得到宝箱");
            tx.transform.position = this.transform.position;
            tx.SetActive(true);
            transform.localScale = Vector3.zero;
        }
            
	} 

}
