/*
 * Pans a map camera sideways in response to mouse or one-finger drags, and turns short presses on
 * map models into clicks that go to the StateWndComponentEx given through ShowMap. Start restores
 * the last saved camera position from PlayerPrefs under a per-user key. Each frame, Update eases
 * the camera toward targetVector3 with SmoothDamp, snaps it back when it goes more than m_backLen
 * past the max_x1..max_x2 range, and saves the target. A press records the start position and arms
 * the tap flag. Each drag frame moves the target through rot and clears the flag once the camera
 * has moved more than dragBack. A release settles the target and fires a click if the flag is
 * still set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PVEWorldMapMoveComponent : MonoBehaviour
{
	/// <summary>
	/// Multiplier on the horizontal "Mouse X" axis, used both while dragging in rot and for the
	/// glide after release.
	/// </summary>
	public float m_speed;

	/// <summary>
	/// Last "Mouse X" value read while dragging; reset to 0 on each press so a tap adds no glide on
	/// release.
	/// </summary>
	private float m_axisX;

	/// <summary>
	/// Allowed overshoot past either bound; beyond it Update snaps the camera to bound ± this
	/// distance.
	/// </summary>
	public float m_backLen = 30f;

	/// <summary>
	/// Lower x bound of the pan range; max_x2 is the upper bound.
	/// </summary>
	public float max_x1;

	public float max_x2;

	/// <summary>
	/// Set by a press that is not over UI; while it is true, drags move the map, and it is cleared
	/// on release.
	/// </summary>
	private bool isOperateMain;

	private bool isHaveUI;

	/// <summary>
	/// Camera x at the last press; main_axisY holds y. The drag compares against both to tell a
	/// drag from a tap.
	/// </summary>
	private float main_axisX;

	private float main_axisY;

	/// <summary>
	/// When false, Update does nothing, including smoothing and saving.
	/// </summary>
	private bool isCanDrag = true;

	/// <summary>
	/// Tap flag: armed on press and cleared once the camera moves more than dragBack on either
	/// axis.
	/// </summary>
	private bool Draydetber;

	public GameObject mainCamera;

	private GameObject tempClick;

	private StateWndComponentEx mStateWndComp;

	/// <summary>
	/// Position the camera eases toward; this is also the value persisted per user.
	/// </summary>
	private Vector3 targetVector3;

	/// <summary>
	/// SmoothDamp velocity state for x (yVelocity for y); it must persist across frames for the
	/// easing to be continuous.
	/// </summary>
	private float xVelocity;

	private float yVelocity;

	/// <summary>
	/// Finger positions from the previous pinch frame; they start at zero.
	/// </summary>
	private Vector2 oldPosition1 = Vector2.zero;

	private Vector2 oldPosition2 = Vector2.zero;

	public float m_maxDist = 15f;

	public float m_minDist = 5f;

	private float m_currDist = 10f;

	private float MainfieldOfViewLess = 50f;

	/// <summary>
	/// Camera travel in local units from the press position beyond which a gesture is no longer a
	/// tap.
	/// </summary>
	public float dragBack = 1.05f;

	/// <summary>
	/// Divisor that turns overshoot distance into smoothTimex in rot.
	/// </summary>
	public float rotsign = 1000f;

	/// <summary>
	/// SmoothDamp time for x: 0 while dragging inside the range, larger the further the target
	/// overshoots, and 0.3 after release.
	/// </summary>
	private float smoothTimex = 0.3f;

	private float smoothTimey = 0.3f;

	/// <summary>
	/// Calls InitMy on each BoxCollider's MajorShowSelected under the object named "Build",
	/// inactive children included, then restores the camera position.
	/// </summary>
	private void Start()
	{
        GameObject gameObject = GameObject.Find("Build");
		if (gameObject != null)
		{
			BoxCollider[] componentsInChildren = gameObject.gameObject.GetComponentsInChildren<BoxCollider>(true);
			foreach (BoxCollider collider in componentsInChildren)
			{
				// Each such collider must carry MajorShowSelected, because the result is used
				// without a check.
				collider.GetComponent<MajorShowSelected>().InitMy();
			}
		}
		if (mainCamera != null)
		{
            PlayerProxy playerProxy = (PlayerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
			// The key includes the user ID, so each account keeps its own map position;
			// SavePVEWorldMapMoveVec builds the same key.
			string key = "PVEWorldMapMove" + playerProxy.playerBaseInfo.userID.ToString();
			if (PlayerPrefs.HasKey(key))
			{
				string @string = PlayerPrefs.GetString(key);
				List<int> list = new List<int>();
				// Parses the "x,y,z" integers written by SavePVEWorldMapMoveVec; for example,
				// "120,5,0" restores (120, 5, 0).
				CommonFunc.StringSplitListValue(@string, list, ',');
				targetVector3 = new Vector3(list[0], list[1], list[2]);
				mainCamera.gameObject.transform.localPosition = targetVector3;
			}
			else
			{
				// With nothing saved, the target starts at the current position, so Update leaves
				// the camera still.
				targetVector3 = mainCamera.gameObject.transform.localPosition;
			}
		}
	}

	private void Update()
	{
		if (isCanDrag)
		{
			// Desktop platforms use the scroll wheel and mouse; other platforms use touches, where
			// two or more fingers are treated as a pinch.
			if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
			{
				if (Input.GetAxis("Mouse ScrollWheel") > 0f)
				{
					if (m_currDist > m_minDist)
					{
						setCamPos(true);
					}
				}
				else if (Input.GetAxis("Mouse ScrollWheel") < 0f && m_currDist < m_maxDist)
				{
					setCamPos(false);
				}
				if (Input.GetMouseButtonDown(0))
				{
					myOnMouseDown();
				}
				if (isOperateMain)
				{
					myOnMouseDrag();
				}
			}
			else if (Input.touchCount > 1)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
				{
					Vector3 touch_ = (Vector3)Input.GetTouch(0).position;
					Vector3 touch_2 = (Vector3)Input.GetTouch(1).position;
					// Compares against the previous pinch frame's fingers, which are then updated
					// below.
					if (isEnlarge(oldPosition1, oldPosition2, touch_, touch_2))
					{
						if (m_currDist > m_minDist)
						{
							setCamPos(true);
						}
					}
					else if (m_currDist < m_maxDist)
					{
						setCamPos(false);
					}
					oldPosition1 = touch_;
					oldPosition2 = touch_2;
				}
			}
			else if (Input.touchCount > 0 && Input.touchCount == 1)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					myOnMouseDown();
				}
				if (isOperateMain && Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					myOnMouseDrag();
				}
			}
			// Checked outside the platform branches, so releases only ever arrive through
			// GetMouseButtonUp.
			if (Input.GetMouseButtonUp(0))
			{
				myOnMouseUp();
			}
			// Eases x and y separately with their own smooth times, and forces z to 0.
			mainCamera.transform.localPosition = new Vector3(Mathf.SmoothDamp(mainCamera.transform.localPosition.x, targetVector3.x, ref xVelocity, smoothTimex), Mathf.SmoothDamp(mainCamera.transform.localPosition.y, targetVector3.y, ref yVelocity, smoothTimey), 0f);
			// Example: with max_x2 100 and m_backLen 30, a camera at x 140 snaps to 130. The snap
			// takes y from the target.
			if (mainCamera.transform.localPosition.x - max_x2 > m_backLen)
			{
				mainCamera.transform.localPosition = new Vector3(max_x2 + m_backLen, targetVector3.y, 0f);
			}
			if (max_x1 - mainCamera.transform.localPosition.x > m_backLen)
			{
				mainCamera.transform.localPosition = new Vector3(max_x1 - m_backLen, targetVector3.y, 0f);
			}
			// Saves on every frame while dragging is enabled.
			SavePVEWorldMapMoveVec();
		}
	}

	public void SavePVEWorldMapMoveVec()
	{
        PlayerProxy playerProxy = (PlayerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		string key = "PVEWorldMapMove" + playerProxy.playerBaseInfo.userID.ToString();
		// Each coordinate is truncated to an int, so 12.7 is saved as 12.
		PlayerPrefs.SetString(key, string.Empty + (int)targetVector3.x + "," + (int)targetVector3.y + "," + (int)targetVector3.z);
	}

	private void setCamPos(bool isEnl)
	{
	}

	/// <summary>
	/// True when the fingers moved apart: the squared distance between them grows, for example from
	/// 10000 (100 apart) to 14400 (120 apart).
	/// </summary>
	private bool isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
	{
		float sqrMagnitude = (oP1 - oP2).sqrMagnitude;
		float sqrMagnitude2 = (nP1 - nP2).sqrMagnitude;
		return sqrMagnitude < sqrMagnitude2;
	}

	/// <summary>
	/// Even a press over UI records the start position and picks the model under the pointer for
	/// hover feedback. Only a press away from UI starts a drag.
	/// </summary>
	private void myOnMouseDown()
	{
		isHaveUI = UI3DButton.isHandClickUI(null);
		if (!isHaveUI)
		{
			if (base.gameObject.GetComponent<iTween>() != null)
			{
				// Removes any running iTween on this object so it cannot fight the drag.
				UnityEngine.Object.Destroy(base.gameObject.GetComponent<iTween>());
			}
			isOperateMain = true;
			Draydetber = true;
			m_axisX = 0f;
		}
		main_axisX = mainCamera.transform.localPosition.x;
		main_axisY = mainCamera.transform.localPosition.y;
		tempClick = UI3DButton.GetRayModel(500f, mainCamera.GetComponent<Camera>());
		if (tempClick != null && mStateWndComp != null)
		{
			mStateWndComp.CheckMouseEnter(tempClick.name);
		}
	}

	/// <summary>
	/// Reads the horizontal axis and moves the target through rot. For example, with a press at x
	/// 10 and dragBack 1.05, a camera at 11.2 cancels the tap. The test uses the camera's position,
	/// not the pointer's.
	/// </summary>
	private void myOnMouseDrag()
	{
		isHaveUI = UI3DButton.isHandClickUI(null);
		if (!isHaveUI)
		{
			m_axisX = Input.GetAxis("Mouse X");
			if (mainCamera.transform.localPosition.x < main_axisX && main_axisX - mainCamera.transform.localPosition.x > dragBack)
			{
				Draydetber = false;
			}
			if (mainCamera.transform.localPosition.x > main_axisX && mainCamera.transform.localPosition.x - main_axisX > dragBack)
			{
				Draydetber = false;
			}
			if (mainCamera.transform.localPosition.y < main_axisY && main_axisY - mainCamera.transform.localPosition.y > dragBack)
			{
				Draydetber = false;
			}
			if (mainCamera.transform.localPosition.y > main_axisY && mainCamera.transform.localPosition.y - main_axisY > dragBack)
			{
				Draydetber = false;
			}
			rot(m_speed);
		}
	}

	private void myOnMouseUp()
	{
		isHaveUI = UI3DButton.isHandClickUI(null);
		// mStateWndComp is used here without the null check applied in the other methods, so
		// ShowMap must have run first.
		mStateWndComp.CheckMouseExit();
		if (!isHaveUI && isOperateMain)
		{
			isOperateMain = false;
			float x = mainCamera.gameObject.transform.localPosition.x;
			if (mainCamera.gameObject.transform.localPosition.x > max_x2)
			{
				x = max_x2;
			}
			// A position past either bound stops exactly on it; only a position inside the range
			// keeps the momentum.
			else if (mainCamera.gameObject.transform.localPosition.x < max_x1)
			{
				x = max_x1;
			}
			else
			{
				// Inside the range, the target glides on from the last axis value: m_axisX 0.5
				// with m_speed 20 moves it 10 units toward lower x.
				x -= m_axisX * m_speed;
			}
			float y = mainCamera.gameObject.transform.localPosition.y;
			targetVector3 = new Vector3(x, y, 0f);
			// Restores normal easing after the drag set the smooth times to 0 or to overshoot
			// values.
			smoothTimex = 0.3f;
			smoothTimey = 0.3f;
			// Still a tap: the model hit by a 1500-unit ray is reported as a click.
			if (Draydetber)
			{
				GameObject rayModel = UI3DButton.GetRayModel(1500f, mainCamera.GetComponent<Camera>());
				if (rayModel != null)
				{
					OnClickModelByName(rayModel);
				}
			}
		}
	}

	public void ShowMap(StateWndComponentEx stateWndComp)
	{
		mStateWndComp = stateWndComp;
	}

	private void OnClickModelByName(GameObject go)
	{
		UnityEngine.Debug.Log(go.name);
		if (mStateWndComp != null)
		{
			mStateWndComp.OnClickState(go);
		}
	}

	/// <summary>
	/// Sets the target x to the current x minus axis × speed. Inside the range the camera follows
	/// at once. Past a bound, smoothTimex grows with the overshoot: with num 150, max_x2 100 and
	/// rotsign 1000, it is 50 / 1000 = 0.05. The absolute values assume the bounds and target share
	/// a sign.
	/// </summary>
	private void rot(float speed)
	{
		float x = mainCamera.gameObject.transform.localPosition.x;
		float num = -m_axisX * speed;
		num += x;
		if (num > max_x2)
		{
			smoothTimex = Math.Abs(Math.Abs(num) - Math.Abs(max_x2)) / rotsign;
		}
		else if (num < max_x1)
		{
			smoothTimex = Math.Abs(Math.Abs(max_x1) - Math.Abs(num)) / rotsign;
		}
		else
		{
			smoothTimex = 0f;
		}
		float y = mainCamera.gameObject.transform.localPosition.y;
		smoothTimey = 0f;
		targetVector3 = new Vector3(num, y, 0f);
	}
}
