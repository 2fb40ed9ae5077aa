/*
 * On Start, builds a material from the ELTEFEN/CQZhiYin shader with radius 60 and transition range
 * 5, centred on this object's screen position, and assigns it to matImage.
 */
using UnityEngine;
using UnityEngine.UI;

public class CqZhiYinPos : MonoBehaviour
{
    public Image matImage;

    public float xb;
    public float yb;

    // Use this for initialization
    void Start()
    {
        Vector3 v = Camera.main.WorldToScreenPoint(this.transform.position);
        print(v);

        Material mat = new Material(Shader.Find("ELTEFEN/CQZhiYin"));
        mat.SetFloat("_Radius", 60);
        mat.SetFloat("_TransitionRange", 5);
        
        // The screen position is halved and then offset by xb and yb; a point at (800, 600) with
        // zero offsets gives a centre of (400, 300).
        mat.SetVector("_Center", new Vector4(v.x / 2 + xb, v.y / 2 + yb, 0,0) );
        this.matImage.material = mat;


    }
}
