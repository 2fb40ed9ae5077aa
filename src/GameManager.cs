using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public static EntityManager entityManager = new EntityManager();

    public bool ishuojian;

    void Awake()
    {
        instance = this;
    }

    public static GameManager GetInstance()
    {
        if (instance == null)
        {
            new GameObject("GameManager").AddComponent<GameManager>();
        }
        return instance;
    }

    /// <summary>
    /// Loads the rocket game's panel under parent; the game has loaded, so taps are taken again.
    /// </summary>
    public void loadHuoJianGame(string path, Transform parent)
    {
        Instantiate(Resources.Load<GameObject>(path), parent);
        ishuojian = false;
    }
}
