/*
 * Init must run first, because the cached transform and the pivot are set only there. The camera's
 * resting place is kept as a local offset under the pivot, so turning the pivot swings it around
 * the middle of the battle. Focus, trace and moves overwrite its world position and rotation.
 * Starting a new focus, move, pivot turn or shake ends the one before; the old shake's delegate
 * still runs, while the others' are dropped. Each finish clears its state before calling its
 * delegate, so the delegate may start the next change. DoUpdate advances moves, pivot turns and
 * shake time. DoLateUpdate then applies trace, focus and the shake offset, in that order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// The battle camera. It sits under a pivot at the middle of the battle that the player may
    /// turn by dragging (within angleLimit either way); it looks at a focus point, can follow a
    /// unit, shake, move along a path or to a set transform, and has a special mode for
    /// close-ups. Every timed change calls its delegate when done; StopAllWaitings ends them
    /// early. BattleSceneSys drives it through DoUpdate and DoLateUpdate.
    /// </summary>
    public class BattleCamera : MonoBehaviour
    {
        public delegate void CameraActionFinishDelegate();
        public delegate void CameraTransFinishDelegate(BattleCamera cam, object userData);

        public GameObject brightCamGameObj;
        public GameObject darkQuad;
        /// <summary>
        /// This is the largest pivot turn, in degrees either way, that a drag may reach.
        /// CaculateCamAngleLimit copies it into the limits.
        /// </summary>
        public float angleLimit = 60f;
        /// <summary>
        /// Degrees per second, used for the turn back after letting go and for non-instant
        /// RotateCamera.
        /// </summary>
        public float backRotateSpeed = 180f;
        public string fightEndAnim = "FightEnd";

        private Transform mCachedTrans;
        private Transform mPivot;
        private Vector3 mNormalPos;
        /// <summary>
        /// These are local to the pivot, so going back to them puts the camera at the current pivot
        /// angle rather than at the starting world spot.
        /// </summary>
        private Quaternion mNormalRot;

        private bool mIsInSpecialMode;
        private bool mRotateActive;
        private bool mZoomActive;
        private bool mBackupRotateActive;
        private bool mBackupZoomActive;
        /// <summary>
        /// The pivot's yaw in degrees; ApplyAngle writes it to the pivot.
        /// </summary>
        private float mAngle;
        /// <summary>
        /// Both limits stay 0 until CaculateCamAngleLimit runs, so before that a drag cannot turn
        /// the view at all.
        /// </summary>
        private float mMinAngle;
        private float mMaxAngle;
        private float mDarkValue;

        // Focus
        private bool mHasFocus;
        private Transform mFocusTrans;
        private float mFocusHeightOffset;
        private Vector3 mFocusPos;
        private Quaternion mFocusFromRot;
        private float mFocusTime;
        private float mFocusElapsed;
        private CameraActionFinishDelegate mFocusDel;

        // Trace
        private Transform mTraceTrans;
        private Vector3 mTraceOffset;

        // Transform / path move
        private List<AnimCurvePos> mMovePath;
        private Vector3 mMoveFromPos;
        private Quaternion mMoveFromRot;
        private Quaternion mMoveToRot;
        private float mMoveElapsed;
        private bool mMoveRotates;
        private CameraActionFinishDelegate mMoveDel;
        private CameraTransFinishDelegate mTransDel;
        private object mTransUserData;

        // Rotation of the pivot
        private bool mIsRotatingGradually;
        private float mRotateDestAngle;
        private float mRotateSpeed;
        private CameraActionFinishDelegate mRotateDel;

        // Shake
        private float mShakeAmplitude;
        private float mShakeCycleTime;
        private float mShakeTotalTime;
        private float mShakeElapsed;
        private Vector3 mShakeOffset;
        private CameraActionFinishDelegate mShakeDel;

        /// <summary>
        /// -1 means no fight-end timer is pending.
        /// </summary>
        private int mFightEndDelayId = -1;
        private CameraTransFinishDelegate mFightEndDel;

        /// <summary>
        /// This is the copy made by CloneCamForResult. It is kept so it can be destroyed before
        /// another copy is made, or when the result is done.
        /// </summary>
        private GameObject mClonedCamForResult;

        public bool isInSpecialMode
        {
            get { return mIsInSpecialMode; }
        }

        /// <summary>
        /// Darkness of the quad in front of the scene, 0 to 1.
        /// </summary>
        public float darkValue
        {
            get { return mDarkValue; }
            set
            {
                mDarkValue = value;
                if (darkQuad != null)
                {
                    Renderer renderer = darkQuad.GetComponent<Renderer>();
                    if (renderer != null)
                    {
                        Color color = renderer.material.color;
                        color.a = value;
                        renderer.material.color = color;
                    }
                }
            }
        }

        public void Init(Vector3 pos, Quaternion rot, Vector3 lookAtPoint, float fieldOfView)
        {
            mCachedTrans = transform;
            mPivot = mCachedTrans.parent;
            if (mPivot == null)
            {
                // A camera with no parent is given a fresh pivot, so it always has one to turn.
                mPivot = new GameObject("BattleCameraPivot").transform;
                mCachedTrans.parent = mPivot;
            }
            // The pivot stands on the look-at point with no turn. The camera's world position and
            // rotation are set after that, under it.
            mPivot.position = lookAtPoint;
            mPivot.rotation = Quaternion.identity;
            mCachedTrans.position = pos;
            mCachedTrans.rotation = rot;
            if (camera != null)
            {
                camera.fieldOfView = fieldOfView;
            }
            // This is read after the world values are set, so it is the offset from the pivot that
            // BackToNormalPlace and Restore return to.
            mNormalPos = mCachedTrans.localPosition;
            mNormalRot = mCachedTrans.localRotation;
            mFocusPos = lookAtPoint;
            mHasFocus = false;
            mRotateActive = true;
            mZoomActive = true;
            mAngle = 0f;
        }

        public Vector3 GetPosition()
        {
            return mCachedTrans.position;
        }

        public void SetCameraActive(bool active)
        {
            if (camera != null)
            {
                camera.enabled = active;
            }
        }

        #region Rotation by the player
        public void SetParentAngleToZero()
        {
            mAngle = 0f;
            ApplyAngle();
        }

        public void CaculateCamAngleLimit()
        {
            mMinAngle = -angleLimit;
            mMaxAngle = angleLimit;
        }

        public void SetRotateActive(bool active)
        {
            mRotateActive = active;
        }

        public bool GetRotateActive()
        {
            return mRotateActive;
        }

        /// <summary>
        /// Unlike GetRotateActive, this also reports false during a close-up. The drag and turn
        /// methods below check only the switch itself.
        /// </summary>
        public bool IsRotateActive()
        {
            return mRotateActive && !mIsInSpecialMode;
        }

        public void SetCamZoomActive(bool active)
        {
            mZoomActive = active;
        }

        /// <summary>
        /// Call this before RecoverCamRotAndZoomActive. Without a backup, Recover sets both
        /// switches to false.
        /// </summary>
        public void BackupCamRotAndZoomActive()
        {
            mBackupRotateActive = mRotateActive;
            mBackupZoomActive = mZoomActive;
        }

        public void RecoverCamRotAndZoomActive()
        {
            mRotateActive = mBackupRotateActive;
            mZoomActive = mBackupZoomActive;
        }

        /// <summary>
        /// A drag turns the view by delta degrees, within the limits.
        /// </summary>
        public void RotateBattleCamera(float delta)
        {
            if (!mRotateActive)
            {
                return;
            }
            // A drag takes over from a gradual turn in progress, such as the turn back after
            // letting go, so the two do not fight.
            mIsRotatingGradually = false;
            // Example: with angleLimit 60, angle 50 and a drag of 20, the result is clamped to 60.
            mAngle = Mathf.Clamp(mAngle + delta, mMinAngle, mMaxAngle);
            ApplyAngle();
        }

        /// <summary>
        /// Letting go turns the view back to the front.
        /// </summary>
        public void OnMouseUp()
        {
            RotateCameraGradually(0f, backRotateSpeed, null);
        }

        /// <summary>
        /// Turns the pivot by angle degrees (past the limits), at once or at backRotateSpeed.
        /// </summary>
        public void RotateCamera(float angle, bool isInstant)
        {
            if (!mRotateActive)
            {
                return;
            }
            if (isInstant)
            {
                mIsRotatingGradually = false;
                mAngle += angle;
                ApplyAngle();
            }
            else
            {
                RotateCameraGradually(mAngle + angle, backRotateSpeed, null);
            }
        }

        public void RotateCameraGradually(float destAngle, float speed, CameraActionFinishDelegate del)
        {
            // A turn already in progress is dropped without calling its delegate.
            FinishRotate(false);
            mRotateDestAngle = destAngle;
            mRotateSpeed = Mathf.Abs(speed);
            mRotateDel = del;
            mIsRotatingGradually = true;
            // A speed of 0 jumps straight to destAngle and calls del before returning.
            if (mRotateSpeed <= 0f)
            {
                mAngle = destAngle;
                ApplyAngle();
                FinishRotate(true);
            }
        }

        private void FinishRotate(bool callDelegate)
        {
            mIsRotatingGradually = false;
            // The delegate is taken and cleared before it is called, so it may start a new turn.
            CameraActionFinishDelegate del = mRotateDel;
            mRotateDel = null;
            if (callDelegate && del != null)
            {
                del();
            }
        }

        private void ApplyAngle()
        {
            if (mPivot != null)
            {
                mPivot.rotation = Quaternion.Euler(0f, mAngle, 0f);
            }
        }
        #endregion

        #region Special mode
        public void EnterSpecialMode()
        {
            mIsInSpecialMode = true;
        }

        /// <summary>
        /// Leaves the close-up: the camera goes back to its place under the pivot.
        /// </summary>
        public void ExitSpecialMode()
        {
            BackToNormalPlace(true);
        }

        /// <summary>
        /// Out of the close-up, with the timed changes ended (callDelegate says whether their
        /// delegates run), no focus or trace, and back at its place under the pivot.
        /// </summary>
        private void BackToNormalPlace(bool callDelegate)
        {
            // Clearing the timed changes comes before resetting the place, so no move or shake
            // writes over the restored transform.
            mIsInSpecialMode = false;
            StopAllWaitings(callDelegate);
            mTraceTrans = null;
            mHasFocus = false;
            if (mCachedTrans != null)
            {
                mCachedTrans.localPosition = mNormalPos;
                mCachedTrans.localRotation = mNormalRot;
            }
        }
        #endregion

        #region Focus and trace
        /// <summary>
        /// Looks at focusTrans (raised by heightOffset); null goes back to the normal view.
        /// </summary>
        public void ChangeFocus(Transform focusTrans, float heightOffset, bool isInstant, float changeTime, BattleCameraChangeFocusMode changeMode, CameraActionFinishDelegate del)
        {
            // Clearing the focus drops any pending focus delegate unused. It resets the local
            // rotation and calls del at once.
            if (focusTrans == null)
            {
                FinishFocus(false);
                mHasFocus = false;
                mCachedTrans.localRotation = mNormalRot;
                if (del != null)
                {
                    del();
                }
                return;
            }
            StartFocus(focusTrans, heightOffset, focusTrans.position, isInstant, changeTime, del);
        }

        public void ChangeFocus(Vector3 focusPos, bool isInstant, float changeTime, BattleCameraChangeFocusMode changeMode, CameraActionFinishDelegate del)
        {
            StartFocus(null, 0f, focusPos, isInstant, changeTime, del);
        }

        private void StartFocus(Transform focusTrans, float heightOffset, Vector3 focusPos, bool isInstant, float changeTime, CameraActionFinishDelegate del)
        {
            FinishFocus(false);
            mHasFocus = true;
            mFocusTrans = focusTrans;
            mFocusHeightOffset = heightOffset;
            mFocusPos = focusPos;
            // The turn starts from the current world rotation. FocusRotation is worked out again
            // each frame, so a moving target stays tracked.
            mFocusFromRot = mCachedTrans.rotation;
            mFocusElapsed = 0f;
            // An instant change, or a time of 0 or less, turns at once and calls del before
            // returning.
            mFocusTime = isInstant ? 0f : changeTime;
            mFocusDel = del;
            if (mFocusTime <= 0f)
            {
                mCachedTrans.rotation = FocusRotation();
                FinishFocus(true);
            }
        }

        private Quaternion FocusRotation()
        {
            // A transform target is read live, raised by the offset; otherwise the fixed point is
            // used.
            Vector3 target = mFocusTrans != null ? mFocusTrans.position + new Vector3(0f, mFocusHeightOffset, 0f) : mFocusPos;
            Vector3 dir = target - mCachedTrans.position;
            // If the camera is exactly on the target, there is no direction to look along, so the
            // rotation is kept.
            return dir.sqrMagnitude > 0f ? Quaternion.LookRotation(dir) : mCachedTrans.rotation;
        }

        private void FinishFocus(bool callDelegate)
        {
            // A zero time with the focus still on makes DoLateUpdate keep facing the target each
            // frame after the turn ends.
            mFocusTime = 0f;
            CameraActionFinishDelegate del = mFocusDel;
            mFocusDel = null;
            if (callDelegate && del != null)
            {
                del();
            }
        }

        /// <summary>
        /// Keeps the camera at its present offset from traceTrans; null stops following.
        /// </summary>
        public void ChangeTraceEnt(Transform traceTrans)
        {
            mTraceTrans = traceTrans;
            if (traceTrans != null)
            {
                // The offset is taken now, so the camera keeps the spacing it has at this call.
                mTraceOffset = mCachedTrans.position - traceTrans.position;
            }
        }
        #endregion

        #region Moves
        /// <summary>
        /// While a trace is active, DoLateUpdate overwrites this each frame.
        /// </summary>
        public void ModifyPos(Vector3 pos)
        {
            mCachedTrans.position = pos;
        }

        /// <summary>
        /// Moves through the points, each reached at its time after the start.
        /// </summary>
        public void ModifyAndExecuteMoveAnim(List<AnimCurvePos> animCurvePosList, CameraActionFinishDelegate del)
        {
            FinishMove(false);
            // The list is used as given, not copied, and its times are read as increasing. Only
            // position changes; rotation is left alone.
            mMovePath = animCurvePosList;
            mMoveFromPos = mCachedTrans.position;
            mMoveElapsed = 0f;
            mMoveRotates = false;
            mMoveDel = del;
            // The first step runs now, so a path whose first time is 0 or less may already have
            // moved or finished on return.
            UpdateMove(0f);
        }

        /// <summary>
        /// Moves and turns to the given world transform in time seconds, then calls del with
        /// userData.
        /// </summary>
        public void ChangeTransform(Vector3 pos, Quaternion rot, float time, CameraTransFinishDelegate del, object userData)
        {
            FinishMove(false);
            AnimCurvePos end = new AnimCurvePos();
            end.pos = pos;
            end.time = time;
            mMovePath = new List<AnimCurvePos>();
            mMovePath.Add(end);
            mMoveFromPos = mCachedTrans.position;
            mMoveFromRot = mCachedTrans.rotation;
            mMoveToRot = rot;
            mMoveRotates = true;
            mMoveElapsed = 0f;
            mTransDel = del;
            mTransUserData = userData;
            // With time 0 or less, the camera jumps to the end and del is called before
            // ChangeTransform returns.
            UpdateMove(0f);
        }

        private void UpdateMove(float dt)
        {
            if (mMovePath == null)
            {
                return;
            }
            mMoveElapsed += dt;
            Vector3 fromPos = mMoveFromPos;
            float fromTime = 0f;
            // Points whose times are already passed count as reached. The first point not yet
            // reached is lerped toward from the previous one, or from the start for the first.
            foreach (AnimCurvePos point in mMovePath)
            {
                if (mMoveElapsed < point.time)
                {
                    // Example: points at times 1 and 3, elapsed 2. The first is passed, so
                    // fromTime is 1 and t is (2-1)/(3-1) = 0.5, halfway between the two points.
                    float t = (mMoveElapsed - fromTime) / (point.time - fromTime);
                    mCachedTrans.position = Vector3.Lerp(fromPos, point.pos, t);
                    if (mMoveRotates)
                    {
                        // This is used only by ChangeTransform, whose path has one point, so the
                        // turn runs over the whole move.
                        mCachedTrans.rotation = Quaternion.Slerp(mMoveFromRot, mMoveToRot, mMoveElapsed / point.time);
                    }
                    return;
                }
                fromPos = point.pos;
                fromTime = point.time;
            }
            // Past the last time, the camera sits on the last point. An empty path leaves the
            // position as it is and finishes at once.
            if (mMovePath.Count > 0)
            {
                mCachedTrans.position = mMovePath[mMovePath.Count - 1].pos;
            }
            if (mMoveRotates)
            {
                mCachedTrans.rotation = mMoveToRot;
            }
            FinishMove(true);
        }

        private void FinishMove(bool callDelegate)
        {
            mMovePath = null;
            CameraActionFinishDelegate moveDel = mMoveDel;
            CameraTransFinishDelegate transDel = mTransDel;
            object transUserData = mTransUserData;
            mMoveDel = null;
            mTransDel = null;
            // All move state is cleared before the delegates run, so either delegate may start a
            // new move.
            mTransUserData = null;
            if (!callDelegate)
            {
                return;
            }
            if (moveDel != null)
            {
                moveDel();
            }
            if (transDel != null)
            {
                transDel(this, transUserData);
            }
        }

        /// <summary>
        /// Shakes the camera cycleCount times, cycleTime seconds each, up to maxAmplitude.
        /// </summary>
        public void DoShake(float maxAmplitude, float cycleTime, int cycleCount, CameraActionFinishDelegate del)
        {
            // A shake already running ends with its delegate called before the new one starts.
            FinishShake(true);
            mShakeAmplitude = maxAmplitude;
            mShakeCycleTime = cycleTime;
            // Example: cycleTime 0.2 with 3 cycles lasts 0.6 seconds. A cycle count or cycle time
            // of 0 gives 0, which finishes at once.
            mShakeTotalTime = cycleTime * cycleCount;
            mShakeElapsed = 0f;
            mShakeDel = del;
            if (mShakeTotalTime <= 0f)
            {
                FinishShake(true);
            }
        }

        private void FinishShake(bool callDelegate)
        {
            mShakeTotalTime = 0f;
            mShakeOffset = Vector3.zero;
            CameraActionFinishDelegate del = mShakeDel;
            mShakeDel = null;
            if (callDelegate && del != null)
            {
                del();
            }
        }

        /// <summary>
        /// Plays the end-of-fight camera animation and calls del when it is over.
        /// </summary>
        public void PlayFightEndCamAnim(CameraTransFinishDelegate del)
        {
            mFightEndDel = del;
            float length = 0f;
            Animation anim = GetComponent<Animation>();
            if (anim != null && anim.GetClip(fightEndAnim) != null)
            {
                anim.Play(fightEndAnim);
                length = anim.GetClip(fightEndAnim).length;
            }
            // Without the animation or clip, the length stays 0 and del still comes through the
            // timer.
            mFightEndDelayId = Timer.Instance.StartDelay(length, onFightEndAnimFinish, null);
        }

        private void onFightEndAnimFinish(object userData)
        {
            mFightEndDelayId = -1;
            CameraTransFinishDelegate del = mFightEndDel;
            mFightEndDel = null;
            if (del != null)
            {
                del(this, null);
            }
        }
        #endregion

        /// <summary>
        /// Ends every timed change at once; callDelegate says whether their delegates run.
        /// </summary>
        public void StopAllWaitings(bool callDelegate)
        {
            FinishFocus(callDelegate);
            FinishMove(callDelegate);
            // A gradual turn is not left half done: the pivot jumps to where it was heading.
            if (mIsRotatingGradually)
            {
                mAngle = mRotateDestAngle;
                ApplyAngle();
            }
            FinishRotate(callDelegate);
            FinishShake(callDelegate);
            // Only a pending fight-end timer is stopped. The callDelegate value is passed on to
            // the timer.
            if (mFightEndDelayId >= 0)
            {
                Timer.Instance.StopDelay(mFightEndDelayId, callDelegate);
                mFightEndDelayId = -1;
            }
        }

        /// <summary>
        /// This only advances time-driven changes. Trace, focus and the shake offset are applied in
        /// DoLateUpdate.
        /// </summary>
        public void DoUpdate()
        {
            float dt = Time.deltaTime;
            UpdateMove(dt);
            if (mIsRotatingGradually)
            {
                float step = mRotateSpeed * dt;
                // Example: angle 30, destination 0, speed 180, dt 0.1. The step is 18, so the
                // angle goes to 12; the next frame is within 18 of 0, so it snaps to 0 and
                // finishes.
                if (Mathf.Abs(mRotateDestAngle - mAngle) <= step)
                {
                    mAngle = mRotateDestAngle;
                    ApplyAngle();
                    FinishRotate(true);
                }
                else
                {
                    mAngle += Mathf.Sign(mRotateDestAngle - mAngle) * step;
                    ApplyAngle();
                }
            }
            if (mShakeTotalTime > 0f)
            {
                mShakeElapsed += dt;
                if (mShakeElapsed >= mShakeTotalTime)
                {
                    // The last shake offset is taken off so the camera ends where it would be
                    // without the shake.
                    mCachedTrans.position -= mShakeOffset;
                    FinishShake(true);
                }
            }
        }

        public void DoLateUpdate()
        {
            float dt = Time.deltaTime;
            // Trace comes first so that focus aims from the position for this frame.
            if (mTraceTrans != null)
            {
                mCachedTrans.position = mTraceTrans.position + mTraceOffset;
            }
            if (mHasFocus)
            {
                if (mFocusTime > 0f)
                {
                    mFocusElapsed += dt;
                    float t = mFocusElapsed / mFocusTime;
                    // The slerp target is worked out again each frame. When t reaches 1, the
                    // delegate runs, and later frames take the else branch and keep facing the
                    // target.
                    mCachedTrans.rotation = Quaternion.Slerp(mFocusFromRot, FocusRotation(), t);
                    if (t >= 1f)
                    {
                        FinishFocus(true);
                    }
                }
                else
                {
                    mCachedTrans.rotation = FocusRotation();
                }
            }
            if (mShakeTotalTime > 0f && mShakeCycleTime > 0f)
            {
                // The previous frame's offset is removed before the new one is added, so the shake
                // does not drift the camera.
                mCachedTrans.position -= mShakeOffset;
                // The swing dies down over the shake.
                float amplitude = mShakeAmplitude * (1f - mShakeElapsed / mShakeTotalTime);
                // Example: amplitude 0.5, cycle 0.2 and total 0.6, at elapsed 0.05. The phase is
                // 0.25 of a cycle, so sin is 1, and the offset is 0.5 * (1 - 0.05/0.6), about
                // 0.46, along the camera's up.
                float phase = mShakeElapsed / mShakeCycleTime * 2f * Mathf.PI;
                mShakeOffset = mCachedTrans.up * (Mathf.Sin(phase) * amplitude);
                mCachedTrans.position += mShakeOffset;
            }
        }

        /// <summary>
        /// Back to the normal view, with every change dropped.
        /// </summary>
        public void Restore()
        {
            // Delegates of unfinished changes are dropped, not called.
            BackToNormalPlace(false);
            mAngle = 0f;
            ApplyAngle();
            darkValue = 0f;
        }

        /// <summary>
        /// Leaves a copy of the camera where it is, to keep showing the field behind the result
        /// window while the battle is cleared.
        /// </summary>
        public void CloneCamForResult()
        {
            DestoryClonedCamUsedForResult();
            // The copy has no pivot parent, so its world position and rotation are set from the
            // camera below.
            mClonedCamForResult = Object.Instantiate(gameObject) as GameObject;
            mClonedCamForResult.name = gameObject.name + "ForResult";
            BattleCamera clonedBattleCamera = mClonedCamForResult.GetComponent<BattleCamera>();
            if (clonedBattleCamera != null)
            {
                // The copy loses its BattleCamera, so only the live camera responds to battle
                // calls.
                Object.Destroy(clonedBattleCamera);
            }
            mClonedCamForResult.transform.position = mCachedTrans.position;
            mClonedCamForResult.transform.rotation = mCachedTrans.rotation;
        }

        public void DestoryClonedCamUsedForResult()
        {
            if (mClonedCamForResult != null)
            {
                Object.Destroy(mClonedCamForResult);
                mClonedCamForResult = null;
            }
        }
    }
}
