/*
 * Moves the battle camera rig out to a framing pose and back by tweening the local position and
 * rotation of this component's parent. Callers set CameraMoveSign before StarCameraMove, which
 * clears it, so each move has to be armed again. StarCameraMove works out the target pose, stores
 * the pose to return to, and starts the tweens through DoCameraMoveSign. Update then counts 1.5
 * seconds from the start and calls StopCameraMove, whose DoCameraMoveBack tweens the parent back
 * to the stored pose. Every static entry point works on pBattleCameraWay, the instance that last
 * ran Start.
 */
using UnityEngine;

/// <summary>
/// 改变摄像机位置
/// </summary>
public class BattleCameraWay : MonoBehaviour
{
    /// <summary>
    /// 移动摄像机的脚本
    /// </summary>
    public static BattleCameraWay pBattleCameraWay;

    /// <summary>
    /// 移动摄像机ID
    /// </summary>
    public static uint CameraSkillId;

    /// <summary>
    /// 移动摄像机
    /// </summary>
    public static bool CameraMoveSign;

    /// <summary>
    /// 返回Camera位置
    /// </summary>
    public static bool CameraMoveBack;

    /// <summary>
    /// 摄像机原先位置 
    /// </summary>
    Vector3 SelfCameraPosition;

    /// <summary>
    /// 摄像机原先旋转
    /// </summary>
    Vector3 SelfCameraEulerAngles;

    /// <summary>
    /// 看向的对象
    /// </summary>
    public static GameObject MoveToObject;

    /// <summary>
    /// Seconds since the last StarCameraMove while CameraMoveBack is set. Update starts the return
    /// once this passes 1.5, so the hold counts the outgoing tween.
    /// </summary>
    public float fla = 0;

    /// <summary>
    /// 摄像机运动生存时间
    /// </summary>
    public float lifeTime = 0;


    void Start()
    {
        // GetComponent returns the first BattleCameraWay on this GameObject, normally this one; a
        // later Start on another instance replaces the static.
        pBattleCameraWay = GetComponent<BattleCameraWay>();
    }

    void Update()
    {
        if (CameraMoveBack)
        {
            fla += Time.deltaTime;
            // Example: with lifeTime 0.5 the rig moves out in 0.5 s, holds about 1 s, then takes
            // 0.5 s to come back.
            if (fla > 1.5f)
            {
                CameraMoveBack = false;
                StopCameraMove();
            }
        }
    }

    /// <summary>
    /// 移动摄像机
    /// </summary>
    /// <param name="position">位置</param>
    /// <param name="eulerAngles">旋转</param>
    /// <param name="obj">看向的对象</param>
    public static void StarCameraMove(Vector3 position, Vector3 eulerAngles, GameObject obj,float flo)
    {
        // Does nothing unless the caller armed CameraMoveSign, which is cleared below, so a second
        // call without re-arming is ignored.
        if (!CameraMoveSign)
        {
            return;
        }
        if (pBattleCameraWay == null)
        {
            UnityEngine.Debug.LogWarning("pBattleCameraWay == null");
            return;
        }
        // lifeTime becomes the duration of both the outgoing tween and the later return tween.
        pBattleCameraWay.lifeTime = flo;
        GameObject mGo = obj;
        // obj only carries the requested world pose; placing it under the rig's grandparent turns
        // that pose into a local pose in the same space as the parent.
        mGo.transform.parent = pBattleCameraWay.transform.parent.parent;
        mGo.transform.position = position;
        mGo.transform.eulerAngles = eulerAngles;
        pBattleCameraWay.fla = 0;
        // wasOut is true when an earlier move has not returned yet. Then that move's saved pose
        // stays the return target, so chained moves still return to the pose before the first of
        // them, and fla restarts the hold.
        bool wasOut = CameraMoveBack;
        CameraMoveBack = true;
        CameraMoveSign = false;
        GameObject BattleRotate = GameObject.Find("BattleRotate");
        if (BattleRotate != null)
        {
            // With a BattleRotate object present, the target is the parent pose that puts this
            // object, not the parent, on BattleRotate's pose. The steps below swap parent and
            // child, move this object onto BattleRotate carrying the parent along, swap back, read
            // the parent's new local pose, and restore the parent's world pose so that only the
            // tween moves it.
            GameObject BattleRotate_Camera_ = pBattleCameraWay.transform.parent.gameObject;

            // The parent's world pose restores it after the swap; its local pose is the return
            // target.
            Vector3 BattleRotate_Camera_Position = BattleRotate_Camera_.transform.position;
            Vector3 BattleRotate_Camera_EulerAngles = BattleRotate_Camera_.transform.eulerAngles;
            Vector3 BattleRotate_Camera_Localposition = BattleRotate_Camera_.transform.localPosition;
            Vector3 BattleRotate_Camera_LocalEulerAngles = BattleRotate_Camera_.transform.localEulerAngles;

            pBattleCameraWay.transform.parent = BattleRotate_Camera_.transform.parent;
            BattleRotate_Camera_.transform.parent = pBattleCameraWay.transform;

            pBattleCameraWay.transform.position = BattleRotate.transform.position;
            pBattleCameraWay.transform.eulerAngles = BattleRotate.transform.eulerAngles;

            BattleRotate_Camera_.transform.parent = pBattleCameraWay.transform.parent;
            pBattleCameraWay.transform.parent = BattleRotate_Camera_.transform;

            // This local pose, relative to the grandparent, places this object on BattleRotate and
            // becomes the tween target.
            Vector3 mBattleRotate_Camera_Localposition = BattleRotate_Camera_.transform.localPosition;
            Vector3 mBattleRotate_Camera_LocalEulerAngles = BattleRotate_Camera_.transform.localEulerAngles;

            BattleRotate_Camera_.transform.position = BattleRotate_Camera_Position;
            BattleRotate_Camera_.transform.eulerAngles = BattleRotate_Camera_EulerAngles;

            // The local pose captured before the swap is passed as the pose to return to, unless
            // the camera is still out from an earlier move, which keeps its saved pose.
            pBattleCameraWay.DoCameraMoveSign(mBattleRotate_Camera_Localposition, mBattleRotate_Camera_LocalEulerAngles, wasOut ? pBattleCameraWay.SelfCameraPosition : BattleRotate_Camera_Localposition, wasOut ? pBattleCameraWay.SelfCameraEulerAngles : BattleRotate_Camera_LocalEulerAngles);
        }
        else
        {
            // Without BattleRotate the parent itself is tweened onto the requested pose, read as
            // obj's local pose under the grandparent.
            pBattleCameraWay.DoCameraMoveSign(mGo.transform.localPosition, mGo.transform.localEulerAngles, wasOut ? pBattleCameraWay.SelfCameraPosition : pBattleCameraWay.transform.parent.localPosition, wasOut ? pBattleCameraWay.SelfCameraEulerAngles : pBattleCameraWay.transform.parent.localEulerAngles);
        }
        // The carrier is needed only for the pose read above; it is destroyed after one second.
        GameObject.Destroy(mGo.gameObject, 1f);

    }

    public static void StopCameraMove()
    {
        if (pBattleCameraWay == null)
        {
            UnityEngine.Debug.LogWarning("pBattleCameraWay == null");
            return;
        }
        pBattleCameraWay.DoCameraMoveBack();

    }

    public void DoCameraMoveSign(Vector3 position, Vector3 eulerAngles, Vector3 Position, Vector3 EulerAngles)
    {
        // The return pose is stored before the tweens are replaced, and DoCameraMoveBack tweens to
        // it.
        SelfCameraPosition = Position;
        SelfCameraEulerAngles = EulerAngles;

        // This removes all tweens found on the parent, where the tweens are added.
        while (transform.parent.gameObject.GetComponent<TweenPosition>() != null)
        {
            // DestroyImmediate is required: Destroy removes the component only at the end of the
            // frame, so GetComponent would keep finding it and the loop would not end.
            DestroyImmediate(transform.parent.gameObject.GetComponent<TweenPosition>());
        }

        while (transform.parent.gameObject.GetComponent<TweenRotation>() != null)
        {
            DestroyImmediate(transform.parent.gameObject.GetComponent<TweenRotation>());
        }
        // Ease-out curve from (0,0) to (1,1) with slope 2 at the start and 0 at the end: the tween
        // starts at twice the linear speed and comes to rest on the target.
        Keyframe[] keyframe = new Keyframe[2];
        keyframe[0] = new Keyframe(0, 0F);
        keyframe[0].inTangent = +2F;
        keyframe[0].outTangent = +2F;
        keyframe[1] = new Keyframe(1, 1F);
        keyframe[1].inTangent = 0F;
        keyframe[1].outTangent = 0F;

        TweenPosition tweenPosition = transform.parent.gameObject.AddComponent<TweenPosition>();
        tweenPosition.animationCurve = new AnimationCurve(keyframe);
        // Both tweens start from the parent's current local pose, so a move started mid-tween
        // continues from where the parent is.
        tweenPosition.from = transform.parent.localPosition;
        tweenPosition.to = position;
        tweenPosition.duration = pBattleCameraWay.lifeTime;
        tweenPosition.delay = 0f;
        tweenPosition.ignoreTimeScale = false;

        TweenRotation tweenRotation = transform.parent.gameObject.AddComponent<TweenRotation>();
        tweenRotation.animationCurve = new AnimationCurve(keyframe);
        tweenRotation.from = transform.parent.localEulerAngles;
        tweenRotation.to = eulerAngles;

        // localEulerAngles lie in 0 to 360; any axis at 180 or more is shifted down by 360, so
        // both ends fall in -180 to 180.
        if (tweenRotation.from.x >= 180)
        {
            tweenRotation.from -= new Vector3(360, 0, 0);
        }

        if (tweenRotation.from.y >= 180)
        {
            tweenRotation.from -= new Vector3(0, 360, 0);
        }

        if (tweenRotation.from.z >= 180)
        {
            tweenRotation.from -= new Vector3(0, 0, 360);
        }

        if (tweenRotation.to.x >= 180)
        {
            tweenRotation.to -= new Vector3(360, 0, 0);
        }

        if (tweenRotation.to.y >= 180)
        {
            tweenRotation.to -= new Vector3(0, 360, 0);
        }

        if (tweenRotation.to.z >= 180)
        {
            tweenRotation.to -= new Vector3(0, 0, 360);
        }

        tweenRotation.duration = pBattleCameraWay.lifeTime;
        tweenRotation.delay = 0f;
        tweenRotation.ignoreTimeScale = false;
        // to is rebuilt as from plus the shortest signed difference on each axis. Example: a from
        // of 350 becomes -10, a to of 10 gives DeltaAngle 20, and the tween turns from -10 to 10
        // instead of 340 degrees.
        tweenRotation.to = tweenRotation.from + new Vector3(Mathf.DeltaAngle(tweenRotation.from.x, tweenRotation.to.x), Mathf.DeltaAngle(tweenRotation.from.y, tweenRotation.to.y), Mathf.DeltaAngle(tweenRotation.from.z, tweenRotation.to.z));
    }

    public void DoCameraMoveBack()
    {
        if (pBattleCameraWay == null)
        {
            UnityEngine.Debug.LogWarning("pBattleCameraWay == null");
            return;
        }

        Keyframe[] keyframe = new Keyframe[2];
        keyframe[0] = new Keyframe(0, 0F);
        keyframe[0].inTangent = +2F;
        keyframe[0].outTangent = +2F;
        keyframe[1] = new Keyframe(1, 1F);
        keyframe[1].inTangent = 0F;
        keyframe[1].outTangent = 0F;

        // The return adds new tweens without removing those from the outgoing move; the removal
        // loops in DoCameraMoveSign clear all of them before the next move.
        TweenPosition tweenPosition = transform.parent.gameObject.AddComponent<TweenPosition>();
        tweenPosition.animationCurve = new AnimationCurve(keyframe);
        tweenPosition.from = transform.parent.localPosition;
        // Targets the pose saved by the last DoCameraMoveSign.
        tweenPosition.to = SelfCameraPosition;
        tweenPosition.duration = pBattleCameraWay.lifeTime;
        tweenPosition.delay = 0f;
        tweenPosition.ignoreTimeScale = false;

        TweenRotation tweenRotation = transform.parent.gameObject.AddComponent<TweenRotation>();
        tweenRotation.animationCurve = new AnimationCurve(keyframe);
        tweenRotation.from = transform.parent.localEulerAngles;
        tweenRotation.to = SelfCameraEulerAngles;

        // Same wrapping and shortest-path rebuild as in DoCameraMoveSign.
        if (tweenRotation.from.x >= 180)
        {
            tweenRotation.from -= new Vector3(360, 0, 0);
        }

        if (tweenRotation.from.y >= 180)
        {
            tweenRotation.from -= new Vector3(0, 360, 0);
        }

        if (tweenRotation.from.z >= 180)
        {
            tweenRotation.from -= new Vector3(0, 0, 360);
        }

        if (tweenRotation.to.x >= 180)
        {
            tweenRotation.to -= new Vector3(360, 0, 0);
        }

        if (tweenRotation.to.y >= 180)
        {
            tweenRotation.to -= new Vector3(0, 360, 0);
        }

        if (tweenRotation.to.z >= 180)
        {
            tweenRotation.to -= new Vector3(0, 0, 360);
        }

        tweenRotation.duration = pBattleCameraWay.lifeTime;
        tweenRotation.delay = 0f;
        tweenRotation.ignoreTimeScale = false;
        tweenRotation.to = tweenRotation.from + new Vector3(Mathf.DeltaAngle(tweenRotation.from.x, tweenRotation.to.x), Mathf.DeltaAngle(tweenRotation.from.y, tweenRotation.to.y), Mathf.DeltaAngle(tweenRotation.from.z, tweenRotation.to.z));
    }
}
