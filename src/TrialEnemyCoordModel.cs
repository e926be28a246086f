using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The spots of the trial scene (its object "KEY_spotGrp1"): one spot per enemy of the round, the
/// player's start spot, the chest and the clearance mark, the player's model group with its
/// camera, and the tile path to the enemies. It moves the player's model and the camera between
/// the spots.
/// </summary>
public class TrialEnemyCoordModel : MonoBehaviour
{
    // 移动时长（秒）
    private const float MOVE_TIME = 1f;

    public TrailModelData[] enemyCoord;
    public TrailModelData heroCoord;
    public GameObject treasureCoord;
    public GameObject clearance;
    public GameObject eff4;
    public Transform model;
    public Camera modelCamera;
    // The tile path as the scene holds it; each round works on a fresh copy.
    public GameObject moveTilesCom;

    // Camera position (local) of the enemy to fight, set by the trial window.
    [HideInInspector]
    public Vector3 cameMove;
    [HideInInspector]
    public GameObject heroObj;
    [HideInInspector]
    public GameObject mountObj;
    [HideInInspector]
    public UI_HeroTrailWndComponent heroTrialWndCom;
    [HideInInspector]
    public GameObject moveTilesComClone;

    private bool mMoving;
    private int mFightPos = -1;
    private float mMoveTime;
    private bool mMoveModel;
    private Vector3 mModelFrom;
    private Vector3 mModelTo;
    private Vector3 mCameraFrom;
    private List<BoxCollider> mClosedColliders = new List<BoxCollider>();

    /// <summary>
    /// Puts a fresh copy of the tile path in place of the last one, so the lines the last round
    /// raised or hid start over.
    /// </summary>
    public void CloneMoveTilesComClone()
    {
        if (moveTilesComClone != null)
        {
            Destroy(moveTilesComClone);
        }
        moveTilesComClone = (GameObject)Instantiate(moveTilesCom);
        Transform clone = moveTilesComClone.transform;
        clone.parent = moveTilesCom.transform.parent;
        clone.localPosition = moveTilesCom.transform.localPosition;
        clone.localRotation = moveTilesCom.transform.localRotation;
        clone.localScale = moveTilesCom.transform.localScale;
        moveTilesCom.SetActive(false);
        moveTilesComClone.SetActive(true);
        if (moveTilesComClone.GetComponent<TrialSceneMoveTilesComponent>() == null)
        {
            moveTilesComClone.AddComponent<TrialSceneMoveTilesComponent>();
        }
    }

    /// <summary>
    /// The opening of a round: the model stays on the start spot while the camera moves to the
    /// first enemy (cameMove).
    /// </summary>
    public void MoveModelOpen()
    {
        StartMove(false, model.position);
    }

    /// <summary>
    /// The model walks to the spot of enemy pos while the camera moves to cameMove.
    /// </summary>
    public void MoveModel(int pos)
    {
        mFightPos = pos;
        StartMove(true, enemyCoord[pos].transform.position);
    }

    /// <summary>
    /// Ends a running move at once, with the model and the camera at its end.
    /// </summary>
    public void MoveModelCut()
    {
        if (mMoving)
        {
            mMoveTime = MOVE_TIME;
            StepMove();
        }
    }

    /// <summary>
    /// Turns off every box collider of the spots (enemies, chest, clearance) until
    /// OpenBoxCollider, which turns on again those that were on.
    /// </summary>
    public void CloseBoxCollider()
    {
        foreach (BoxCollider box in GetComponentsInChildren<BoxCollider>(true))
        {
            if (box.enabled)
            {
                box.enabled = false;
                mClosedColliders.Add(box);
            }
        }
    }

    public void OpenBoxCollider()
    {
        for (int i = 0; i < mClosedColliders.Count; i++)
        {
            if (mClosedColliders[i] != null)
            {
                mClosedColliders[i].enabled = true;
            }
        }
        mClosedColliders.Clear();
    }

    void Update()
    {
        if (mMoving)
        {
            mMoveTime += Time.deltaTime;
            StepMove();
        }
    }

    private void StartMove(bool moveModel, Vector3 to)
    {
        mMoveModel = moveModel;
        mModelFrom = model.position;
        mModelTo = to;
        mCameraFrom = modelCamera.transform.localPosition;
        mMoveTime = 0f;
        mMoving = true;
        if (mMoveModel)
        {
            PlayAnim("Run");
        }
    }

    private void StepMove()
    {
        float t = Mathf.Clamp01(mMoveTime / MOVE_TIME);
        if (mMoveModel)
        {
            model.position = Vector3.Lerp(mModelFrom, mModelTo, t);
        }
        modelCamera.transform.localPosition = Vector3.Lerp(mCameraFrom, cameMove, t);
        if (t >= 1f)
        {
            mMoving = false;
            if (mMoveModel)
            {
                PlayAnim("Idle");
                // The walk ends at the enemy chosen on the formation: its fight starts.
                if (mFightPos >= 0)
                {
                    ulong uid = enemyCoord[mFightPos].uid;
                    mFightPos = -1;
                    Game.GetScenesManager().GetBattleScene().EnterTrialsBattle(uid);
                }
            }
        }
    }

    // The hero and the mount play the clip on their "Mesh" child, as the trial window does.
    private void PlayAnim(string clip)
    {
        GameObject[] objs = { heroObj, mountObj };
        for (int i = 0; i < objs.Length; i++)
        {
            if (objs[i] == null)
            {
                continue;
            }
            Transform mesh = objs[i].transform.FindChild("Mesh");
            Animation anim = mesh != null ? mesh.GetComponent<Animation>() : null;
            if (anim != null)
            {
                anim.CrossFade(clip);
            }
        }
    }
}
