/*
 * Labels the local player and the other players shown in the main scene, and handles the scene's
 * HUD buttons. Start caches the proxies and wires every child collider's click to
 * DealClickUIButton. Update clears mCameraWay on the first frame, calls ChangeName each frame
 * until CameraWay.pCameraWay is set, and then rebuilds one name tag per model transform through a
 * coroutine. From then on it asks CameraWay each frame to place the self tag and the other tags.
 * CloneOtherPlayers adds players from MallProxy lists frame by frame, and the click handler
 * toggles player models, adds test players or walks the local player to an NPC.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using System.Linq;
using SanGuo.Protocol;
public class UIOtherPlayers : MonoBehaviour
{
    /// <summary>
    /// Set at the end of Start. The next Update nulls mCameraWay and clears this flag, which forces
    /// the name tags to be rebuilt on the frame after.
    /// </summary>
    public bool startsign = false;
    CameraWay mCameraWay;
    public GameObject mSelfUI;
    public GameObject mCloneUIs;
    MallProxy mMallProxy;
    PlayerProxy proxy1 = new PlayerProxy();
    PlayerBaseInfo info = new PlayerBaseInfo();
    /// <summary>
    /// Name tag transforms in creation order, handed to CameraWay each frame for placement.
    /// </summary>
    List<Transform> OtherPlayersUIList = new List<Transform>();
    /// <summary>
    /// Keyed by model index when built from Update, or by player uid when built from
    /// CloneOtherPlayers1. A repeated key replaces the dictionary entry, while the list keeps both
    /// tags.
    /// </summary>
    Dictionary<int, GameObject> OtherPlayersUIDic = new Dictionary<int, GameObject>();
    void Start()
    {
        mMallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        proxy1 = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        info = proxy1.playerBaseInfo;
        if (PublicFunction.GetComponentByLocalPath<UILabel>(transform.gameObject, "LabelFindway") != null)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "LabelFindway").gameObject.SetActive(false);
        }
        if (PublicFunction.GetComponentByLocalPath<UILabel>(transform.parent.gameObject, "LabelFindway") != null)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(transform.parent.gameObject, "LabelFindway").gameObject.SetActive(false);
        }
        // The true argument includes colliders on inactive children, so buttons that are shown
        // later are already wired.
        BoxCollider[] uibtnlist = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (var uibtn in uibtnlist)
        {
            UIEventListener listener = UIEventListener.Get(uibtn.gameObject);
            listener.onClick = DealClickUIButton;
        }
        startsign = true;
    }
    void Update()
    {
        // Shows the child count of the OtherPlayers object as the on-screen player count, whenever
        // both that object and the label exist.
        if (PublicFunction.GetComponentByLocalPath<UILabel>(transform.gameObject, "TopLeft/Label") != null && PublicFunction.GetComponentByLocalPath<Transform>(null, "OtherPlayers") != null)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(transform.gameObject, "TopLeft/Label").text = string.Format("[b]当前同屏玩家：{0}", PublicFunction.GetComponentByLocalPath<Transform>(null, "OtherPlayers").childCount);
        }
        if (startsign)
        {
            mCameraWay = null;
            startsign =false;
        }
        else if (mCameraWay != null)
        {
            mCameraWay.ShowSelfUpdate(mSelfUI.transform);
            mCameraWay.ShowDoorplateUpdate(OtherPlayersUIList);
        }
        else
        {
            // Reached while mCameraWay is null. If ChangeName finds CameraWay.pCameraWay, the old
            // tags are destroyed and new ones are created one per frame, one for each model;
            // otherwise this branch repeats next frame.
            ChangeName();
            if (mCameraWay != null)
            {
                if (PublicFunction.ShowLogSign)
                    Debug.Log("开始创建UI");
                for (int t = 0; t < OtherPlayersUIList.Count; t++)
                {
                    // Old tags are removed within this frame, before both collections are cleared
                    // and the coroutine starts adding new ones.
                    GameObject.DestroyImmediate(OtherPlayersUIList[t].gameObject);
                }
                OtherPlayersUIList.Clear();
                OtherPlayersUIDic.Clear();
                StartCoroutine(CloneUIsAlong(mCameraWay.m_modelTransforms));
            }
        }
    }
    public void ChangeName()
    {
        // Assigning mCameraWay here is what moves Update from the rebuild branch to the per-frame
        // placement branch.
        mCameraWay = CameraWay.pCameraWay;
        mSelfUI.gameObject.SetActive(true);
        if (proxy1 != null)
        {
            // The name is wrapped in "[b]" and the tag is stripped again, so the label holds the
            // plain name; Replace also removes any "[b]" inside the name itself.
            PublicFunction.GetComponentByLocalPath<UILabel>(mSelfUI, "Name").text = string.Format("[b]{0}", info.name);
            PublicFunction.GetComponentByLocalPath<UILabel>(mSelfUI, "Name").text = PublicFunction.GetComponentByLocalPath<UILabel>(mSelfUI, "Name").text.Replace("[b]", string.Empty);
        }
        else
        {
            // Fallback text used when proxy1 is null.
            PublicFunction.GetComponentByLocalPath<UILabel>(mSelfUI, "Name").text = string.Format("[b]主城测试");
            PublicFunction.GetComponentByLocalPath<UILabel>(mSelfUI, "Name").text = PublicFunction.GetComponentByLocalPath<UILabel>(mSelfUI, "Name").text.Replace("[b]", string.Empty);
        }
    }
    /// <summary>
    /// Waits one frame before each tag, so n models take n frames plus a final one; the index i
    /// becomes the dictionary key.
    /// </summary>
    IEnumerator CloneUIsAlong(List<Transform> tran)
    {
        for (int i = 0; i < tran.Count; i++)
        {
            yield return 1;
            CloneUIs(i, tran[i]);
        }
        yield return 1;
    }
    public void CloneUIs(int id, Transform tran)
    {
        // Copies the template under the same parent with its local rotation, scale and position,
        // activates it and names it after the model.
        GameObject OtherPlayersUIclone = Instantiate(mCloneUIs.gameObject) as GameObject;
        OtherPlayersUIclone.transform.parent = mCloneUIs.transform.parent;
        OtherPlayersUIclone.transform.localEulerAngles = mCloneUIs.transform.localEulerAngles;
        OtherPlayersUIclone.transform.localScale = mCloneUIs.transform.localScale;
        OtherPlayersUIclone.transform.localPosition = mCloneUIs.transform.localPosition;
        OtherPlayersUIclone.gameObject.SetActive(true);
        OtherPlayersUIclone.name = tran.gameObject.name;
        // The model's GameObject name must be a numeric uid present in mClientPersonInfoDic.
        // uint.Parse throws on a non-numeric name, and the indexer throws KeyNotFoundException for
        // a missing uid.
        PublicFunction.GetComponentByLocalPath<UILabel>(OtherPlayersUIclone, "Name").text = string.Format("[b]{0}", mMallProxy.mClientPersonInfoDic[uint.Parse(OtherPlayersUIclone.name)].Info.name);
        // Lifts the name label 115 units up in the tag's local space.
        PublicFunction.GetComponentByLocalPath<Transform>(OtherPlayersUIclone, "Name").localPosition = new Vector3(0, 115, 0);
        PublicFunction.GetComponentByLocalPath<UILabel>(OtherPlayersUIclone, "Name").text = PublicFunction.GetComponentByLocalPath<UILabel>(OtherPlayersUIclone, "Name").text.Replace("[b]", string.Empty);
        OtherPlayersUIDic[id] = OtherPlayersUIclone;
        OtherPlayersUIList.Add(OtherPlayersUIclone.transform);
    }

    float MathAbs(float abs)
    {
        return Math.Abs(abs);
    }
    //添加其他玩家NPC
    public void CloneOtherPlayers()
    {
        try
        {
            // The coroutine starts only while the object is active in the hierarchy, because Unity
            // cannot run coroutines on inactive objects; otherwise the call does nothing.
            if (gameObject.activeInHierarchy)
                StartCoroutine(CloneOtherPlayers1());
        }
        catch
        {
            Debug.LogWarning("CloneOtherPlayers　Error");
        }
    }

    IEnumerator CloneOtherPlayers1()
    {
        MallProxy mMallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        // Polls at each frame end until MallProxy is registered; as a do-while, it waits at least
        // one frame even when the proxy is already there.
        do
        {
            mMallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
            yield return new WaitForEndOfFrame();
        } while (mMallProxy == null);
        // First pass: for each changed person, ChangeEndWay gets the name GetNameFromNPCId returns
        // for mPersonInfoLastId, one frame apart. Without mCameraWay the frames still pass, but
        // nothing changes.
        List<PersonInfo> infolistchange = PublicFunction.Clone(mMallProxy.mChangePersonInfoList);
        Debug.LogWarning("CloneOtherPlayers1 infolistchange.Count = " + infolistchange.Count);
        for (int i = 0; i < infolistchange.Count; i++)
        {
            if (mCameraWay != null)
            {
                mCameraWay.ChangeEndWay(mMallProxy.GetNameFromNPCId(mMallProxy.mPersonInfoLastId), infolistchange[i]);
            }
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForEndOfFrame();
        // Second pass: each person costs four end-of-frame waits, so three people take twelve plus
        // the trailing one. A tag is made only when CameraWay returns a model, and it is keyed by
        // the person's uid.
        List<PersonInfo> infolist = PublicFunction.Clone(mMallProxy.mPersonInfoList);
        Debug.LogWarning("CloneOtherPlayers1 infolist.Count = " + infolist.Count);
        for (int i = 0; i < infolist.Count; i++)
        {
            yield return new WaitForEndOfFrame();
            if (PublicFunction.ShowLogSign)
                Debug.Log("创建玩家" + infolist[i].name);
            yield return new WaitForEndOfFrame();
            if (mMallProxy == null)
            {
                mMallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
            }
            GameObject obj = null;
            if (mCameraWay != null)
            {
                obj = mCameraWay.CloneOtherPlayers(mMallProxy.mPersonInfoLastId, infolist[i]);
            }
            if (obj != null)
            {
                CloneUIs((int)infolist[i].uid, obj.transform);
            }
            obj = null;
            yield return new WaitForEndOfFrame();
            if (PublicFunction.ShowLogSign)
                Debug.Log("创建完毕" + infolist[i].name);
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForEndOfFrame();
    }

    #region 办公室添加NPC消息
    void TestCloneOtherPlayers1()
    {
        PersonInfo info1 = new PersonInfo();
        // The uid is serverTime cast to uint, so two clicks while serverTime is unchanged give the
        // same uid. The person carries the local player's name and model 0.
        info1.uid = (uint)Game.GetTimeManager().serverTime;
        info1.name = info.name;
        info1.modelid = 0;
        NGAckPullModulePersons infolist1 = new NGAckPullModulePersons();
        infolist1.module = 9999;
        infolist1.count = 0;
        infolist1.PersonInfolist.Add(info1);

        mMallProxy.SetInfoDic(infolist1);
    }
    void TestCloneOtherPlayers10()
    {
        NGAckPullModulePersons infolist1 = new NGAckPullModulePersons();
        for (int i = 0; i < 10; i++)
        {
            PersonInfo info1 = new PersonInfo();
            // Each uid is the digits of serverTime minus 1460000000 followed by the loop digit, so
            // an offset of 123456 gives 1234560 to 1234569. uint.Parse throws on a negative
            // offset, and at an offset of 429496729 or above some uids exceed uint.MaxValue.
            info1.uid = uint.Parse(string.Format("{0}{1}", (int)(Game.GetTimeManager().serverTime - 1460000000), i));
            info1.name = info.name;
            info1.modelid = 0;
            infolist1.module = 9999;
            infolist1.count = 0;
            infolist1.PersonInfolist.Add(info1);
        }
        mMallProxy.SetInfoDic(infolist1);
    }
    #endregion

    void DealClickUIButton(GameObject clickBtn)
    {
        // The button's name is its state: clicking CloseUIs shrinks every player model to zero
        // scale and renames the button OpenUIs, and the next click reverses it. Label and name are
        // set inside the loop, so with no models the button keeps its name and text.
        if (clickBtn.name.Equals("CloseUIs"))
        {
            Game.GetAudioManager().PlayUIAudio(700039, 0f);
            if (mCameraWay != null)
            {
                for (int i = 0; i < mCameraWay.m_modelTransforms.Count; i++)
                {
                    PublicFunction.GetComponentByLocalPath<UILabel>(clickBtn, "Label").text = string.Format("[b]恢复玩家");
                    clickBtn.name = "OpenUIs";
                    mCameraWay.m_modelTransforms[i].localScale = Vector3.zero;
                }
            }
        }
        else if (clickBtn.name.Equals("OpenUIs"))
        {
            Game.GetAudioManager().PlayUIAudio(700039, 0f);
            if (mCameraWay != null)
            {
                for (int i = 0; i < mCameraWay.m_modelTransforms.Count; i++)
                {
                    PublicFunction.GetComponentByLocalPath<UILabel>(clickBtn, "Label").text = string.Format("[b]屏蔽玩家");
                    clickBtn.name = "CloseUIs";
                    mCameraWay.m_modelTransforms[i].localScale = new Vector3(1, 1, 1);
                }
            }
        }
        else if (clickBtn.name.Equals("AddNPC1"))
        {
            Game.GetAudioManager().PlayUIAudio(700039, 0f);
            TestCloneOtherPlayers1();
        }
        else if (clickBtn.name.Equals("AddNPC10"))
        {
            Game.GetAudioManager().PlayUIAudio(700039, 0f);
            TestCloneOtherPlayers10();
        }

        // Every click also runs this loop, but only a button whose name is a key of
        // CameraWay.MainSceneNPCWay acts here.
        foreach (string name in CameraWay.MainSceneNPCWay.Keys)
        {
            if (clickBtn.name.Equals(name))
            {
                if (mCameraWay != null)
                {
                    AgentLocomotion mSelfLocomotion = mCameraWay.NPC.GetComponent<AgentLocomotion>();
                    // Counts as already there when the absolute x and z coordinates each differ by
                    // at most 3. Because absolute values are compared, a position at x = -10 also
                    // matches a target at x = 10.
                    if (MathAbs(MathAbs(mSelfLocomotion.transform.localPosition.x) - MathAbs(CameraWay.MainSceneNPCWay[name].x)) <= 3 && MathAbs(MathAbs(mSelfLocomotion.transform.localPosition.z) - MathAbs(CameraWay.MainSceneNPCWay[name].z)) <= 3)
                    {
                        mSelfLocomotion.GetComponent<NavMeshAgent>().Stop();
                        if (PublicFunction.ShowLogSign)
                            Debug.Log("点击" + name + ",开始寻路");
                        // Picks the EnumNPCChoose member whose name equals the button name; if
                        // none matches, NowChooseNPC keeps its old value.
                        foreach (AgentLocomotion.EnumNPCChoose p in System.Enum.GetValues(typeof(AgentLocomotion.EnumNPCChoose)))
                        {
                            if (p.ToString() == name)
                            {
                                if (PublicFunction.ShowLogSign)
                                    Debug.Log("设置目标NPC：" + p);
                                mSelfLocomotion.NowChooseNPC = p;
                            }
                        }
                        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "LabelFindway").gameObject.SetActive(false);
                        // In range, the agent is stopped and the NPC window opens directly,
                        // without pathing.
                        mSelfLocomotion.OpenNPCWnd();
                        if (PublicFunction.ShowLogSign)
                            Debug.Log("已经在当前点");
                        return;
                    }
                    // Out of range, following is turned off, stoppingDistance is set to 0 and the
                    // current path is stopped before the new target is set.
                    mSelfLocomotion.StartFollow = false;
                    mSelfLocomotion.agent.stoppingDistance = 0f;
                    mSelfLocomotion.GetComponent<NavMeshAgent>().Stop();
                    if (PublicFunction.ShowLogSign)
                        Debug.Log("点击" + name + ",开始寻路");
                    foreach (AgentLocomotion.EnumNPCChoose p in System.Enum.GetValues(typeof(AgentLocomotion.EnumNPCChoose)))
                    {
                        if (p.ToString() == name)
                        {
                            if (PublicFunction.ShowLogSign)
                                Debug.Log("设置目标NPC：" + p);
                            mSelfLocomotion.NowChooseNPC = p;
                        }
                    }
                    // The target is the NPC's point plus a random offset of up to 0.5 on each
                    // axis; the find-way label stays visible while walking.
                    mSelfLocomotion.Settarget(CameraWay.MainSceneNPCWay[name] + new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f)));
                    PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "LabelFindway").gameObject.SetActive(true);
                }
            }
        }
    }
}
