using UnityEngine;
using DG.Tweening;

/*
 * 脚本用途：相机控制(主界面)
 * 
 * 
 */
public class cameraFllow : MonoBehaviour
{
    public static cameraFllow instance;

    /// <summary> 相机跟随的目标-玩家 </summary>
	private Transform target;

    /// <summary> 当前相机绕x轴的旋转值，距离target由近到远的过程 </summary>
	public float CurrentCameraRotationX;
    /// <summary> 当前相机绕z轴的旋转值，距离target由近到远的过程 </summary>
	public float CurrentCameraRotationZ;

    /// <summary> 当前相机绕y轴的旋转值，距离target由近到远的过程 </summary>
	public float CurrentCameraRotation;

    /// <summary> 期望距离 </summary>
	public float desiredDistance;
    /// <summary> 当前距离 </summary>
    public float distance;
    // Use this for initialization
    void Start()
    {
        instance = this;

        CurrentCameraRotation = transform.eulerAngles.y;
        CurrentCameraRotationX = 30;
        CurrentCameraRotationZ = transform.eulerAngles.z;

        distance = 8;
        desiredDistance = distance;

        transform.rotation = Quaternion.Euler(new Vector3(CurrentCameraRotationX,CurrentCameraRotation,0));
    }

    // Update is called once per frame
    void Update()
    {
        // Searches by tag every frame until a player exists; once found, the lookup stops.
        if (target == null && GameObject.FindGameObjectWithTag("player") != null)
            target = GameObject.FindGameObjectWithTag("player").transform.Find("camera");
        if (target == null)
            return;
    }


    void LateUpdate()
    {
        if (target != null)
        {
            //移动相机位置，根据当前角色位置
            CameraFollowPlayer();
        }
    }


    /// <summary> 相机跟随角色 </summary>
    private void CameraFollowPlayer()
    {
        Vector3 position1 = target.position;
        // The offset is the same as cameraC's, but the yaw never changes after Start.
        position1 += Quaternion.Euler(CurrentCameraRotationX, CurrentCameraRotation, 0) * new Vector3(0f, 0f, -desiredDistance);
        transform.position = position1;
    }
}
