/*
 * Turns touch and mouse input into battle camera rotation and long-press battle tips. InitInput
 * records Input.simulateMouseWithTouches and forces it on, so single touches drive the mouse APIs
 * used here. RestoreInput puts the recorded value back, so the two calls must be made as a pair.
 * UpdateInput is meant to run every frame: it rotates the camera while rotation is active, and it
 * separately shows tips on a held press or hides them on the next press.
 */
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

namespace Battle
{
    /**
    * \ingroup Battle
    * \brief 输入管理器，控制摄像机旋转等操作
    */
    public class UserInputMgr
    {
        private bool mRecordedSimulateMouseWithTouches = false;
        private int mPreTouchCount = 0;
        private Vector3 mPreTouchPos = Vector3.zero;
        private BattleSceneSys mBattleSceneSys = null;
        private BattleHudSys mBattleHudSys = null;
        private bool mCameraRotActive = false;
        private JumpBtn.JumpDelegate mJumpDelegate = null;

        public delegate void SaveReportDelegate();
        private SaveReportDelegate mSaveReportDel = null;

        private bool mHasPress = false;
        private float mCurrTime = 0.0f;
        private bool inTips = false;

        public void InitInput(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys, JumpBtn.JumpDelegate jumpDelegate, SaveReportDelegate saveReportDel)
        {
            // The value is recorded before being overwritten so that RestoreInput can return input
            // to its earlier setting.
            mRecordedSimulateMouseWithTouches = Input.simulateMouseWithTouches;
            Input.simulateMouseWithTouches = true;
            mPreTouchCount = 0;
            mBattleSceneSys = battleSceneSys;
            mBattleHudSys = battleHudSys;
            mCameraRotActive = true;
            mJumpDelegate = jumpDelegate;
            mSaveReportDel = saveReportDel;
        }

        public void Restore()
        {
            mPreTouchCount = 0;
            mCameraRotActive = true;
        }

        public void SetCameraRotActive(bool active)
        {
            mCameraRotActive = active;
        }


        public void UpdateInput()
        {
            if (mCameraRotActive)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if (BattleGlobal.isInCelebrate)
                    {
                    }
                    else
                    {
                        // Requires exactly one touch. With a mouse alone touchCount is 0, so the
                        // press position is not recorded.
                        if (Input.touchCount == 1)
                        {
                            mPreTouchPos = Input.mousePosition;
                        }
                    }
                }
                else if (Input.GetMouseButton(0))
                {
                    // A drag rotates the camera only with a single touch, so multi-touch gestures
                    // do not turn it. The rotation uses the horizontal Mouse X axis scaled by 2.
                    if (Input.touchCount == 1 && mBattleSceneSys != null)
                    {
                        BattleCamera battleCamera = mBattleSceneSys.battleCamera;
                        if (battleCamera.IsRotateActive())
                        {
                            float axisX = Input.GetAxis("Mouse X");
                            mBattleSceneSys.battleCamera.RotateBattleCamera(axisX * 2);
                            mPreTouchPos = Input.mousePosition;
                        }
                    }
                }
                else if (Input.GetMouseButtonUp(0))
                {
                    // Releasing the press lets the camera finish its rotation through OnMouseUp,
                    // but only if its rotation is active.
                    if (mBattleSceneSys != null)
                    {
                        BattleCamera battleCamera = mBattleSceneSys.battleCamera;
                        if (battleCamera.IsRotateActive())
                        {
                            mBattleSceneSys.battleCamera.OnMouseUp();
                        }
                    }
                }
            }

            // long press shows the battle tips
            if ((!mBattleHudSys.mBattleTips.gameObject.activeSelf))
            {
                if (Input.GetMouseButtonDown(0))
                {
                    inTips = true;
                    mCurrTime = RealTime.time;
                }

                // Measured with RealTime.time rather than scaled time, so the battle speed
                // multiplier does not shorten the hold. For example, a press at 5.00 shows tips at
                // 5.10 or later. Clearing inTips makes sure the tips appear once per press.
                if (Input.GetMouseButton(0) && RealTime.time - mCurrTime >= 0.1f && inTips)
                {
                    inTips = false;

                    Vector2 pst = Input.mousePosition;
                    mBattleHudSys.ShowBattleTips(pst);
                }
            }

            else
            {
                // While the tips are showing, any new press hides them, and that press does not
                // start a new hold timer.
                if (Input.GetMouseButtonDown(0))
                {
                    mBattleHudSys.HideBattleTips();
                }
            }
        }

        public void RestoreInput()
        {
            Input.simulateMouseWithTouches = mRecordedSimulateMouseWithTouches;
        }
    }
}
