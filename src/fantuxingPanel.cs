using UnityEngine;

/// <summary> The memory-card panel. </summary>
public class fantuxingPanel : MonoBehaviour
{
    /// <summary> The bar the cards wait on before they turn back. </summary>
    public GameObject timeGo;
}
