/*
 * Orbit camera for the main scene. SetCamera must run first. It places the scene camera under a
 * generated parent and finds the pivot where the view ray meets the ground plane. It stores the
 * pivot, distance, yaw and pitch as the reset state, then enables control. Drag, rotate and pinch
 * handlers only change the pivot, angles and distance. LateUpdate turns these into the parent's
 * position every frame, advances any eased move started by the look-at event, and toggles 3D head
 * icons as the zoom level crosses set fractions.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SceneCameraBase : UIBase
{
	public float m_xRotateSpeed = 2f;

	public Vector2 m_xLimit = new Vector2(0f, 45f);

	public float m_yRotateSpeed = 2f;

	public Vector2 m_yLimit = new Vector2(0f, 90f);

	public float m_zMoveSpeed = 0.4f;

	public float m_zLimitMin = 7f;

	public float m_zInitLimitMax = 300f;

	public float m_zLimitDelta = 50f;

	/// <summary>
	/// SetCamera overwrites this as m_zInitLimitMax plus m_zLimitDelta for each stage past the
	/// first; with the defaults, stage 3 gives 300 + 50 × 2 = 400.
	/// </summary>
	public float m_zLimitMax = 200f;

	/// <summary>
	/// Zoom fraction (see zDistancePercet) above which building head icons are hidden; the paired
	/// bool stops the hide or show call from repeating on every frame.
	/// </summary>
	public float m_hideIconPercent = 0.75f;

	private bool m_showBuildingHeadIcon = true;

	public float m_hideWastelandIconPercent = 0.8f;

	private bool m_showWastelandIconHeadIcon = true;

	public float m_mouseScrollWheel = 1f;

	[NonSerialized]
	public float m_mobileMouseScrollWheel = 0.5f;

	public Camera m_camera;

	[HideInInspector]
	public Transform m_cameraParent;

	public bool m_useMove;

	public bool m_useRotate;

	public bool m_useZoom;

	[HideInInspector]
	public bool m_canControllerCamera;

	public float m_xzMoveSpeedRatio = 1f;

	public Button m_resetCamPos;

	public Button m_moveStateBtn;

	public GameObject m_moveStateBtnObj;

	[HideInInspector]
	public bool m_moveState;

	private Vector3 m_rotatePosition;

	private Vector3 m_initRotatePosition;

	private float m_xzMoveSpeed = 0.002f;

	private float m_x_radInit;

	/// <summary>
	/// Yaw in radians around the vertical axis, taken from the parent's Euler y angle; m_y_rad is
	/// the pitch, taken from Euler x.
	/// </summary>
	private float m_x_rad;

	public bool m_xUseLimit;

	private float m_y_radInit;

	private float m_y_rad;

	public bool m_yUseLimit;

	/// <summary>
	/// OnTwoMouseMove sets this; while it is true, OnDragMove ignores input.
	/// </summary>
	public bool m_isZooming;

	private float m_z_distanceInit;

	private float m_z_distance;

	/// <summary>
	/// Edge margins in map cells; SetCamera adds them to the MapData bounds and multiplies by cell
	/// width to get the pivot's clamp ranges.
	/// </summary>
	public float m_right_limit = 10f;

	public float m_left_limit;

	public float m_top_limit = 5f;

	public float m_bottom_limit;

	private Vector2 m_positionLimit_x;

	private Vector2 m_positionLimit_z;

	public float m_lookAtBuildingSpeed = 0.02f;

	public static bool isMoving;

	private bool m_startLookAtBuilding;

	private float m_lookAtBuildingTime;

	public Vector3 m_startPosition;

	public Vector3 m_targetPosition;

	public Action m_onCameraMove;

	private Action m_cameraMoveEndFinish;

	public SceneCameraBase.CameraMoveType m_moveType;

	/// <summary>
	/// False while the map area manager is unlocking an area; true when no control center instance
	/// exists.
	/// </summary>
	public bool CanOtherControllerCamera
	{
		get
		{
			bool canControl = true;
			if (TT2ControlCenter.Instance != null)
			{
				canControl &= !TT2ControlCenter.Instance.m_uiController.m_mapAreaMgr.m_isUnlockingArea;
			}
			return canControl;
		}
	}

	/// <summary>
	/// Distance divided by the larger of 500 and m_zLimitMax; e.g. distance 250 with a max of 400
	/// gives 0.5, below the default 0.75 hide threshold.
	/// </summary>
	public float zDistancePercet
	{
		get
		{
			return this.m_z_distance / Math.Max(500f, this.m_zLimitMax);
		}
	}

	private Vector2 m_zLimit
	{
		get
		{
			return new Vector2(this.m_zLimitMin, this.m_zLimitMax);
		}
	}

	protected override void OnAwaked()
	{
		base.OnAwaked();
		if (this.m_resetCamPos != null)
		{
			this.m_resetCamPos.onClick.AddListener(new UnityAction(this.OnClicked_ResetCamera));
		}
		if (this.m_moveStateBtn)
		{
			this.m_moveStateBtn.onClick.AddListener(new UnityAction(this.OnClicked_ChangeCamearControllerState));
		}
		if (this.m_moveStateBtnObj)
		{
			this.m_moveStateBtnObj.GetComponent<Button>().onClick.AddListener(new UnityAction(this.OnClicked_ChangeCamearControllerState));
		}
	}

	private void LateUpdate()
	{
		// Before SetCamera has run, or while control is off, nothing is positioned and isMoving is
		// cleared.
		if (this.m_cameraParent == null || !this.m_canControllerCamera)
		{
			SceneCameraBase.isMoving = false;
			return;
		}
		if (this.m_startLookAtBuilding)
		{
			// The step is fixed per frame and not scaled by frame time; at 0.02, type1 reaches the
			// target in 50 frames.
			this.m_lookAtBuildingTime += this.m_lookAtBuildingSpeed;
			switch (this.m_moveType)
			{
			case SceneCameraBase.CameraMoveType.type1:
				this.m_rotatePosition = Vector3.Lerp(this.m_startPosition, this.m_targetPosition, this.m_lookAtBuildingTime);
				break;
			case SceneCameraBase.CameraMoveType.type2:
				// type2 lerps from the already moved point with a growing t, so it speeds up;
				// type3 closes a fixed fraction of the gap each frame and needs the 0.1 snap below
				// to finish.
				this.m_rotatePosition = Vector3.Lerp(this.m_rotatePosition, this.m_targetPosition, this.m_lookAtBuildingTime);
				break;
			case SceneCameraBase.CameraMoveType.type3:
				this.m_rotatePosition = Vector3.Lerp(this.m_rotatePosition, this.m_targetPosition, this.m_lookAtBuildingSpeed);
				break;
			}
			// Within 0.1 units the pivot snaps to the target, and the completion callback runs
			// once before being cleared.
			if (Vector3.Distance(this.m_rotatePosition, this.m_targetPosition) <= 0.1f)
			{
				this.m_startLookAtBuilding = false;
				this.m_rotatePosition = this.m_targetPosition;
				if (this.m_cameraMoveEndFinish != null)
				{
					this.m_cameraMoveEndFinish();
					this.m_cameraMoveEndFinish = null;
				}
			}
		}
		// Spherical to Cartesian around the pivot: with distance 10 and pitch 30°, the horizontal
		// reach is 8.66 and the height is 5; yaw then splits the reach between x and z.
		float horizontalDistance = this.m_z_distance * Mathf.Cos(this.m_y_rad);
		float heightOffset = this.m_z_distance * Mathf.Sin(this.m_y_rad);
		Vector3 position;
		position.x = this.m_rotatePosition.x + horizontalDistance * Mathf.Cos(this.m_x_rad);
		position.z = this.m_rotatePosition.z + horizontalDistance * Mathf.Sin(this.m_x_rad);
		position.y = this.m_rotatePosition.y + heightOffset;
		if (this.m_cameraParent.transform.position != position)
		{
			SceneCameraBase.isMoving = true;
			this.m_cameraParent.transform.position = position;
			if (this.m_onCameraMove != null)
			{
				this.m_onCameraMove();
			}
			// Icons change only when the fraction crosses a threshold, so HideAllIcon and
			// ShowAllIcon are not called every frame.
			if (this.zDistancePercet > this.m_hideIconPercent)
			{
				if (this.m_showBuildingHeadIcon)
				{
					this.m_showBuildingHeadIcon = false;
					TT2ControlCenter.Instance.m_follow3DUI.HideAllIcon();
				}
			}
			else if (!this.m_showBuildingHeadIcon)
			{
				this.m_showBuildingHeadIcon = true;
				TT2ControlCenter.Instance.m_follow3DUI.ShowAllIcon();
			}
			if (this.zDistancePercet > this.m_hideWastelandIconPercent)
			{
				if (this.m_showWastelandIconHeadIcon)
				{
					this.m_showWastelandIconHeadIcon = false;
					TT2ControlCenter.Instance.m_follow3DUI.HideWasteIconHeadIcon();
				}
			}
			else if (!this.m_showWastelandIconHeadIcon)
			{
				this.m_showWastelandIconHeadIcon = true;
				TT2ControlCenter.Instance.m_follow3DUI.ShowWasteIconHeadIcon();
			}
		}
		else
		{
			SceneCameraBase.isMoving = false;
		}
	}

	protected override SysEventData[] GetUIEventMap()
	{
		return new SysEventData[]
		{
			new SysEventData(EEventType.Camera_SetLookAtPosition, new GameEventHandle(this.Camera_SetLookAtPosition))
		};
	}

	private bool Camera_SetLookAtPosition(IEvent evt)
	{
		Camera_SetLookAtPosition_EventArgs camera_SetLookAtPosition_EventArgs = (Camera_SetLookAtPosition_EventArgs)evt;
		// The move starts from the current pivot with the current m_moveType; OnDragMove is
		// blocked until it ends.
		this.m_startPosition = this.m_rotatePosition;
		this.m_targetPosition = camera_SetLookAtPosition_EventArgs.m_targetPosition;
		this.m_cameraMoveEndFinish = camera_SetLookAtPosition_EventArgs.m_cameraMoveEndFinish;
		this.m_lookAtBuildingTime = 0f;
		this.m_startLookAtBuilding = true;
		return true;
	}

	private void OnClicked_ResetCamera()
	{
		this.ResetPosition();
	}

	private void OnClicked_ChangeCamearControllerState()
	{
		this.m_moveState = !this.m_moveState;
	}

	private void ResetPosition()
	{
		this.m_z_distance = this.m_z_distanceInit;
		this.m_x_rad = this.m_x_radInit;
		this.m_y_rad = this.m_y_radInit;
		this.m_rotatePosition = this.m_initRotatePosition;
	}

	public void SetCamera()
	{
		if (this.m_camera == null)
		{
			Debugger.LogError("[dev]主场景没有摄像机,初始化失败");
			return;
		}
		this.m_cameraParent = new GameObject("CameraParent").transform;
		this.m_cameraParent.SetParent(base.transform);
		this.m_cameraParent.transform.position = this.m_camera.transform.position;
		this.m_cameraParent.transform.rotation = this.m_camera.transform.rotation;
		this.m_camera.transform.SetParent(this.m_cameraParent);
		// Bounds in world units: e.g. with MapData.Right 20, m_right_limit 10 and cell width 2,
		// the maximum x is (10 + 20) × 2 = 60.
		float minX = (this.m_left_limit + (float)MapData.Left) * (float)MapData.m_cellWidth;
		float maxX = (this.m_right_limit + (float)MapData.Right) * (float)MapData.m_cellWidth;
		this.m_positionLimit_x = new Vector2(minX, maxX);
		float maxZ = (this.m_top_limit + (float)MapData.Top) * (float)MapData.m_cellWidth;
		float minZ = (this.m_bottom_limit + (float)MapData.Bottom) * (float)MapData.m_cellWidth;
		this.m_positionLimit_z = new Vector2(minZ, maxZ);
		this.m_zLimitMax = this.m_zInitLimitMax + this.m_zLimitDelta * (float)(Singleton<GameSaver>.Instance.Recoder.m_map.m_stage.m_stageID - 1);
		Vector3 direct = this.m_cameraParent.forward;
		this.m_rotatePosition = this.LineToPlanePoint(this.m_cameraParent.position, direct, Vector3.up, Vector3.zero);
		this.m_initRotatePosition = this.m_rotatePosition;
		this.m_z_distanceInit = (this.m_z_distance = Vector3.Distance(this.m_cameraParent.transform.position, this.m_rotatePosition));
		Debugger.Log("[dev]z_distance:{0}", new object[]
		{
			this.m_z_distance
		});
		this.m_x_radInit = (this.m_x_rad = this.m_cameraParent.eulerAngles.y * 0.0174532924f);
		this.m_y_radInit = (this.m_y_rad = this.m_cameraParent.eulerAngles.x * 0.0174532924f);
		this.m_canControllerCamera = true;
	}

	/// <summary>
	/// Ray–plane intersection: the offset to the plane along its normal is divided by the
	/// direction's component along that normal. From height 10 looking down at 45°, this gives -10
	/// / -0.707 ≈ 14.14, which lands 10 units ahead. A NaN result returns the origin.
	/// </summary>
	private Vector3 LineToPlanePoint(Vector3 point, Vector3 direct, Vector3 planeNormal, Vector3 planePoint)
	{
		float rayDistance = Vector3.Dot(planePoint - point, planeNormal) / Vector3.Dot(direct, planeNormal);
		if (float.IsNaN(rayDistance))
		{
			return Vector3.zero;
		}
		return rayDistance * direct.normalized + point;
	}

	public void OnTwoMouseMove(float distanceDelta)
	{
		if (!this.m_useZoom)
		{
			return;
		}
		this.m_z_distance = Mathf.Clamp(this.m_z_distance + distanceDelta, this.m_zLimit.x, this.m_zLimit.y);
		this.m_isZooming = true;
	}

	public void OnDragRotate(Vector2 delta)
	{
		if (!this.m_useRotate || !this.m_canControllerCamera)
		{
			return;
		}
		this.m_x_rad -= delta.x * this.m_xRotateSpeed;
		if (this.m_yUseLimit)
		{
			// Yaw is clamped with m_yLimit and pitch with m_xLimit; both limits are in degrees and
			// are converted by 2π/360.
			this.m_x_rad = Mathf.Clamp(this.m_x_rad, this.m_yLimit.x * 3.14159274f * 2f / 360f, this.m_yLimit.y * 3.14159274f * 2f / 360f);
		}
		this.m_y_rad -= delta.y * this.m_yRotateSpeed;
		if (this.m_xUseLimit)
		{
			this.m_y_rad = Mathf.Clamp(this.m_y_rad, this.m_xLimit.x * 3.14159274f * 2f / 360f, this.m_xLimit.y * 3.14159274f * 2f / 360f);
		}
	}

	public void OnDragMove(Vector2 delta)
	{
		// Panning is ignored during a look-at move, an area unlock, teaching or zooming, so it
		// cannot fight those position changes.
		if (!this.m_useMove || !this.m_canControllerCamera || delta == Vector2.zero || this.m_startLookAtBuilding || !this.CanOtherControllerCamera)
		{
			return;
		}
		if (TT2ControlCenter.Instance.m_teacherMgr.IsTeaching)
		{
			return;
		}
		if (this.m_isZooming)
		{
			return;
		}
		Vector3 moveDelta = new Vector3(-delta.x, 0f, -delta.y) * this.m_xzMoveSpeed * this.m_xzMoveSpeedRatio;
		Vector3 viewDirection = this.m_rotatePosition - this.m_cameraParent.position;
		viewDirection = Vector3.ProjectOnPlane(viewDirection, Vector3.up);
		// The move is rotated by the view's yaw. atan(x/z) spans only -90° to 90°, so for views
		// facing negative z the sign is flipped. For example, both (1,0,1) and (-1,0,-1) give 45°,
		// but the second is flipped.
		bool facesNegativeZ = (viewDirection.x < 0f && viewDirection.z < 0f) || (viewDirection.x > 0f && viewDirection.z < 0f);
		float yaw = viewDirection.x / viewDirection.z;
		yaw = Mathf.Atan(yaw);
		yaw = 57.29578f * yaw;
		moveDelta = Quaternion.Euler(new Vector3(0f, yaw, 0f)) * moveDelta * (float)((!facesNegativeZ) ? 1 : -1);
		this.m_rotatePosition += moveDelta;
		this.m_rotatePosition.x = Mathf.Clamp(this.m_rotatePosition.x, this.m_positionLimit_x.x, this.m_positionLimit_x.y);
		this.m_rotatePosition.z = Mathf.Clamp(this.m_rotatePosition.z, this.m_positionLimit_z.x, this.m_positionLimit_z.y);
	}

	public enum CameraMoveType
	{
		type1,
		type2,
		type3
	}
}
