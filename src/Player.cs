/*
 * Adds n to the saved "oil" count, which reads as 0 until it is first set.
 */
using UnityEngine;

public class Player
{
    public void AddOil(int n)
    {
        PlayerPrefs.SetInt("oil", PlayerPrefs.GetInt("oil") + n);
    }
}
