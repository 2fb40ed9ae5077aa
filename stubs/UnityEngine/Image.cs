// Stand-in for Unity's UI image (UnityEngine.UI.Image): what it shows and whether it takes taps.
namespace UnityEngine.UI;

public class Image : MonoBehaviour
{
    public Sprite sprite;
    public Material material;
    public bool raycastTarget = true;
}
