using UnityEngine;

public class cquiRot : MonoBehaviour
{

    public Vector3 rot;

    // Update is called once per frame
    void Update() {
        // Rotates by rot every frame, so the speed depends on the frame rate.
        transform.Rotate(rot);
    }
}
