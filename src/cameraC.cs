/*
 * Third-person orbit camera around a target set through getCameraTarger. Each LateUpdate places
 * the camera at desiredDistance from the target using the stored pitch and yaw, applies
 * scroll-wheel zoom, orbits while Fire2 is held, eases the yaw toward the target's when movement
 * axes are non-zero and no mouse button is held, and finally pulls the camera in front of any
 * collider between target and camera. The rotation field is shared: the orbit and follow steps
 * write it and the wall check reads it to place the camera. Start stores the instance in the
 * static cc.
 */
using UnityEngine;
using DG.Tweening;

/*
 * 脚本用途：相机控制
 *
 * 
 */
public class cameraC : MonoBehaviour
{
	//单例模式
	public static cameraC cc;
    /// <summary> 相机跟随的目标-玩家 </summary>
	public Transform target;
    /// <summary> 相机当前位置 </summary>
	public Vector3 currentposition;
    /// <summary> 相机期望位置 </summary>
	public Vector3 desirePosition;
    /// <summary> 相机跟随世界位置 </summary>
	public Vector3 tragerWorldPosition;
    /// <summary> 相机当前距离 </summary>
	public float currentDistanceToTarger;
    /// <summary> 相机期望距离 </summary>
	public float desireDistanceToTarger;
    /// <summary> 相机身体的 Transform </summary>
	public Transform camera;

    /// <summary> 当前相机绕y轴的旋转值，距离target由近到远的过程 </summary>
	public float CurrentCameraRotation = 0;
    /// <summary> 当前相机绕x轴的旋转值，距离target由近到远的过程 </summary>
	public float CurrentCameraRotationX;
    /// <summary> 当前相机绕z轴的旋转值，距离target由近到远的过程 </summary>
	public float CurrentCameraRotationZ;

    /// <summary> 相机最大距离 20f</summary>
    public float maxdistance = 20f;
    /// <summary> 相机最小距离 0.5f</summary>
    public float mixdistance = 0.5f;

    /// <summary> 期望距离 </summary>
    public float desiredDistance;
    /// <summary> 当前距离 </summary>
    public float currentDistance;
    /// <summary> 修正的距离 </summary>
    public float correctedDistance;

    /// <summary> Y轴速度 </summary>
    public float yVelocity;
    /// <summary> Z轴速度 </summary>
    public float zVelocity;

    /// <summary> 最小旋转限制：Y轴 </summary>
    public float yMinLimit = -80f;
    /// <summary> 最大旋转限制：Y轴 </summary>
    public float yMaxLimit = 80f;


    /// <summary>
    /// Start copies this into desiredDistance, currentDistance and correctedDistance; with the
    /// default 8 the camera starts 8 units from the target.
    /// </summary>
    public float distance = 8f; //相机和player的距离

    /// <summary> 打开宝箱之后的判断条件 </summary>
    public bool boxIsOpen;

    /// <summary> 相机旋转方向 </summary>
	public Quaternion rotation;

    public bool CameraNoFree = true;

	public Vector3 position1;
	public float smooth;
    
    /// <summary> 目标点（玩家）的旋转值 </summary>
	public float targerDre;

    /// <summary> 鼠标右键 </summary>
    public bool isPressR_Mouse = false;
    /// <summary> 鼠标左键 </summary>
    public bool isPressL_Mouse = false;

    public bool isBehandPlayer;
	
	
	void Start ()
	{
		cc = this;

        //当前值
        CurrentCameraRotation = transform.eulerAngles.y;
        CurrentCameraRotationX = transform.eulerAngles.x;
        CurrentCameraRotationZ = transform.eulerAngles.z;

        desiredDistance = distance;
        currentDistance = distance;
		correctedDistance = distance;
		
		camera = transform;
	}

	private LayerMask mask;

    /// <summary>
    /// Returns false in every case, so the GUI checks in LateUpdate never end the frame early.
    /// </summary>
    private bool CheckGuiRaycastObjects()
    {
        return false;
    }

    /// <summary> 相机跟随角色 </summary>
    /// <param name="child"></param>
    public void getCameraTarger(Transform child)
    {
        target = child;

        // Reads the yaw of the target's parent, so the Transform passed in needs a parent.
        targerDre = target.parent.transform.eulerAngles.y;

        //初始场景旋转
        this.transform.position = target.position - Quaternion.Euler(this.transform.eulerAngles.x, target.eulerAngles.y, 0) * Vector3.forward * desiredDistance;
        // Yaw is copied from the target while pitch and roll are kept, matching the position just
        // placed behind the target at desiredDistance.
        this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, target.eulerAngles.y, this.transform.eulerAngles.z);
        currentDistanceToTarger = 5f;

        // Also fills the rotation field that CameraAvoidWall reads, so the camera has an
        // orientation before the first LateUpdate.
        CameraAroundPlayer();
    }

	void LateUpdate ()
	{
		// Every step below dereferences target, so nothing runs until getCameraTarger or the
		// inspector sets it.
		if(target == null) return;

        //判断玩家是否处于相机的背后
        ChangeCameraBehandPlayer();

        //移动相机位置，根据当前角色位置
        CameraFollowPlayer();

        //修改人物朝向，从而修改相机位置
		ChangeDirectionPlayerToCamera();

		//鼠标右键
		if(Input.GetButton("Fire1"))
		{
			//点击的是GUI
			if (CheckGuiRaycastObjects()) return;
			isPressR_Mouse = true;
		}else
		{
			isPressR_Mouse = false;
		}
		
		if(Input.GetButton("Fire2"))
		{
			if (CheckGuiRaycastObjects()) return;
			isPressL_Mouse = true;
        }
		else
		{
			isPressL_Mouse = false;
		}

		if(isPressR_Mouse)
		{
		}
		if(isPressL_Mouse)
		{
            // Holding Fire2 orbits the camera by the mouse deltas each frame.
            CameraAroundPlayer();

        }

        //人物在移动，没有按下左右键(左、右)
        if (Input.GetAxisRaw("Horizontal") != 0f || Input.GetAxisRaw("Vertical") != 0f)
        {
            // The yaw chase runs only with neither button held, so it does not fight a manual
            // orbit.
            if (isPressR_Mouse == false && isPressL_Mouse == false)
            {
                CameraFollowBehandPlayer();
            }
        }

        // Runs last, so the final position uses the wall-corrected currentDistance and overrides
        // the positions set by the steps above.
        CameraAvoidWall();
    }

    /// <summary> 相机跟随角色 </summary>
    private void CameraFollowPlayer()
    {
        position1 = target.position;
        // The offset (0, 0, -desiredDistance) is turned by pitch and yaw; with pitch 30, yaw 0 and
        // distance 8 the camera sits at the target plus (0, 4, -6.93).
        position1 += Quaternion.Euler(CurrentCameraRotationX, CurrentCameraRotation, 0) * new Vector3(0f, 0f, -desiredDistance);
        transform.position = position1;
    }

    /// <summary> 改变相机角度 </summary>
    private void CameraFollowBehandPlayer()
    {
        //人物的当前偏航角度
        float targetAngleY = target.eulerAngles.y;

        //相机当前偏向角度
        float CurrentX = this.transform.eulerAngles.x;

        //第6行参数
        CurrentCameraRotation = Mathf.SmoothDampAngle(CurrentCameraRotation, targetAngleY, ref yVelocity, .2f);

        //第6行解析：当前相机的偏航角度慢慢向人物的偏航角度靠近，从而实现相机跟随人物转动
        rotation = Quaternion.Euler(CurrentX, CurrentCameraRotation, 0);

        //设置相机位置
        transform.position = target.position - rotation * Vector3.forward * desiredDistance;

        //看向目标
        transform.LookAt(target);
    }


    /// <summary> 相机绕角色转动 </summary>
    private void CameraAroundPlayer()
    {
        this.transform.LookAt(target);

        //相机绕y轴信息获取
        CurrentCameraRotation += Input.GetAxis("Mouse X") * 10f;
        //相机绕X轴信息获取
        CurrentCameraRotationX -= Input.GetAxis("Mouse Y") * 10f;

        //相机绕x轴进行限制
        CurrentCameraRotationX = ClampAngle(CurrentCameraRotationX, yMinLimit, yMaxLimit);

        //相机和玩家的位置矫正：两个方法结合使用
        rotation = Quaternion.Euler(CurrentCameraRotationX, CurrentCameraRotation, 0);
        // Pitch has been clamped to yMinLimit..yMaxLimit, -80 to 80 by default, before being
        // combined with yaw; the resulting rotation is also what CameraAvoidWall uses.
        transform.rotation = rotation;
        transform.position = target.position - rotation * Vector3.forward * desiredDistance;
        transform.LookAt(target);

    }


    /// <summary> 相机距离target的距离计算 </summary>
    private void ChangeDirectionPlayerToCamera()
    {
        // Scroll input is scaled by 10 and subtracted, so scrolling forward moves the camera
        // closer; the result is clamped to mixdistance..maxdistance, 0.5 to 20 by default.
        desiredDistance -= Input.GetAxis("Mouse ScrollWheel") * 10f;
        //设置最大和最小值
        desiredDistance = Mathf.Clamp(desiredDistance, mixdistance, maxdistance);
        // Resetting the corrected distance to the zoom distance every frame lets CameraAvoidWall
        // ease currentDistance back out once nothing blocks the view.
        correctedDistance = desiredDistance;

        // CameraAvoidWall thus runs twice per frame, here and at the end of LateUpdate, so its
        // easing step is applied twice.
        CameraAvoidWall();
    }


    /// <summary> 改变target(玩家)的面朝方向 </summary>
    private void ChangePlayerRotation()
    {
        //相机当前偏航角度 
        float CameraAngleY = this.transform.eulerAngles.y;

        //设置目标的面朝方向
        targerDre = CameraAngleY;

        Debug.Log("00");

    }

    /// <summary> 相机与target之间存在墙体阻挡时 </summary>
    private void CameraAvoidWall()
    {
        Debug.DrawLine(target.position, this.transform.position, Color.red);

        RaycastHit hit;
        bool isBlocked = false;
        // A hit puts the camera 1 unit in front of the hit point; a wall 4 units from the target
        // gives correctedDistance 3.
        if (Physics.Linecast(target.position, this.transform.position, out hit))
        {
            correctedDistance = Vector3.Distance(target.position, hit.point);
            correctedDistance = correctedDistance - 1f;
            isBlocked = true;
        }
        // Moving in toward a wall is immediate; moving out, or any change when unblocked, eases at
        // 1.5 times deltaTime per call, so from 3 toward 8 at deltaTime 0.02 one call gives 3.15.
        if (isBlocked && correctedDistance <= currentDistance)
            currentDistance = correctedDistance;
        else
            currentDistance = Mathf.Lerp(currentDistance, correctedDistance, Time.deltaTime * 1.5f);

        // The clamp comes after the wall correction, so a hit closer than 1.5 units still leaves
        // the camera at the 0.5 minimum.
        currentDistance = Mathf.Clamp(currentDistance, mixdistance, maxdistance);

        // Placement uses the shared rotation field from the last orbit or follow step.
        transform.position = target.position - rotation * Vector3.forward * currentDistance;

    }






    /// <summary> 设置相机绕x轴视野角度[10,20] </summary>
    /// <param name="angle">相机当前绕x轴的角度</param>
    /// <returns></returns>
    private float changeEulerAngles_X(float angle)
    {
        // The range test reads the CurrentCameraRotationX field while the clamp applies to the
        // angle argument; when the field lies within 10 to 20 the argument comes back unchanged.
        if (CurrentCameraRotationX > 20f || CurrentCameraRotationX < 10f)
        {
            return Mathf.Clamp(angle, 10f, 20f);
        }
        else
            return angle;
    }

    /// <summary> 角度限制方法 </summary>
    /// <param name="angle">要限制的角度值</param>
    /// <param name="min">最小值</param>
    /// <param name="max">最大值</param>
    /// <returns></returns>
    private float ClampAngle(float angle, float min, float max)
    {
        // Only one 360-degree wrap is applied before clamping: -370 becomes -10, and 400 becomes
        // 40.
        if (angle < -360f)
        {
            angle += 360f;
        }
        if (angle > 360f)
        {
            angle -= 360f;
        }
        return Mathf.Clamp(angle, min, max);
    }


    /// <summary> 判断角色是否处于相机身后  </summary>
	private void ChangeCameraBehandPlayer()
	{
        //玩家偏航角度
        float targetAngleY = target.eulerAngles.y;

        // Exact float comparison, so the flag is true only when the stored yaw equals the target's
        // yaw exactly.
        if (CurrentCameraRotation == targetAngleY)//如果相机绕y轴的旋转值等于玩家当前偏航角度，以下条件成立
        {
            isBehandPlayer = true;
        }
        else
            isBehandPlayer = false;
	}

}
