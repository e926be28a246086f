/*
 * Pins this UI object over a world-space target. The target position plus offSet goes through the
 * main camera to viewport space, then back through the UI camera to place this transform. Child
 * UIWidgets are switched on or off as the target enters or leaves the screen, and the object
 * destroys itself once the target is gone.
 */
using UnityEngine;

public class AddHUDToTarget : MonoBehaviour {

	public Transform target;

	private Transform mTrans;
	private Camera mGameCam;
    private Camera mUICam;
	private Vector3 mPos;

    public Vector2 offSet = Vector2.one;
    public bool updateWithTarget = true;

    /// <summary>
    /// Starts true, so the widgets are first switched off only when the target leaves view.
    /// </summary>
    private bool mVisible = true;

	// Use this for initialization
	void Start () {
		if (target == null)
		{
			Destroy(gameObject);
			return;
		}
		mTrans = transform;
        mGameCam = Camera.mainCamera;
        mUICam = Game.GetUIManager().GetUICamera();
		UpdatePos ();
	}
	
	// Update is called once per frame
	void Update () {
        if (!updateWithTarget)
            return;

        UpdatePos();
	}

    /// <summary>
    /// Needs Start to have run first, because mTrans and mUICam are only set there.
    /// </summary>
    public void UpdatePos()
    {
        if (target == null)
        {
            Destroy(gameObject);
            return;
        }

        if (mGameCam == null)
        {
            mGameCam = Camera.mainCamera;
        }

        if (mGameCam == null)
        {
            return;
        }

        mPos = mGameCam.WorldToViewportPoint(target.position + new Vector3(offSet.x, offSet.y, 0));

        bool visible = mPos.z > 0f && mPos.x > 0f && mPos.x < 1f && mPos.y > 0f && mPos.y < 1f;
        if (mVisible != visible)
        {
            mVisible = visible;

            UIWidget[] comps = gameObject.GetComponentsInChildren<UIWidget>();

            foreach (var component in comps)
            {
                component.enabled = mVisible;
            }
        }

        if (!float.IsNaN(mPos.x) && !float.IsNaN(mPos.y))
        {
            mPos = mUICam.ViewportToWorldPoint(mPos);
            mPos.z = 0;
            mTrans.position = mPos;
        }
    }
}
