using UnityEngine;

/// <summary>
/// The sign-in panel. Its first guide step sets jc1isok; the rocket button sets jc2isok.
/// </summary>
public class QianDao : MonoBehaviour
{
    public static QianDao instance;

    public GameObject huojianJiaoCheng;

    public bool jc1isok;
    public bool jc2isok;

    void Awake()
    {
        instance = this;
    }
}
