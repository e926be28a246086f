/*
 * Shows the player's latest mount as a model in the main city. A static id records the wanted
 * mount, so MajorCreateMount can be called before the scene exists. With no manager it only stores
 * the id, and Start later builds the model from it. The manager is located on each call by walking
 * from the MajorMoveCamera object's MajorDoorplate. Loading is asynchronous, and a callback for an
 * id that is no longer the latest is discarded.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;

public class MajorDynamicModelMgr : MonoBehaviour
{
    [System.Serializable]
    public class ModelTransformItem
    {
        public string remark;                               ///备注
        public Vector3 localPosition;                           ///相对位置
        public Vector3 localEulerAngles;                                ///相对旋转角度
        public Vector3 localScale;                              ///比例
    }
    /// <summary>
    /// Only the first entry is read, giving the mount's local position, rotation and scale. When
    /// the list is empty, these are not set.
    /// </summary>
    public List<ModelTransformItem> m_modelTransList;         ///场景坐骑模型位置列表

    private static MajorDynamicModelMgr m_mgr = null;
    /// <summary>
    /// Static, so the chosen mount id outlives the scene; 0 means none.
    /// </summary>
    private static int m_lastMountId = 0;           ///最新坐骑

    private GameObject mountObj;
    
    public static MajorDynamicModelMgr GetMajorDynamicModelMgr()
    {
        // Looked up by name on every call. The path then goes two parents up from the eat-bun
        // transform to NPC/MajorDynamicModelMgr. The static m_mgr is null when the camera is
        // absent.
        GameObject majorCameraObj = GameObject.Find("MajorMoveCamera");
        
        if (majorCameraObj != null)
        {
            MajorDoorplate majorDoorplate = majorCameraObj.GetComponent<MajorDoorplate>();
            m_mgr = PublicFunction.GetComponentByLocalPath<MajorDynamicModelMgr>(majorDoorplate.m_eatBunT.parent.parent.gameObject, "NPC/MajorDynamicModelMgr");
        }
        else
        {
            m_mgr = null;
        }
        return m_mgr;
    }

    void Start()
    {
        GetMajorDynamicModelMgr();
        
        // Builds the remembered mount if one was requested while no manager existed.
        if (m_lastMountId != 0 && mountObj == null)
        {
            createMount(m_lastMountId);
        }
    }
    
    public static void MajorCreateMount(int mountId)
    {
        MajorDynamicModelMgr tMajorDynamicModelMgr = GetMajorDynamicModelMgr();
        if (tMajorDynamicModelMgr != null)
        {
            // Passing the same id twice does nothing, so repeated calls do not reload the model.
            if (mountId != m_lastMountId)
            {
                m_lastMountId = mountId;
                tMajorDynamicModelMgr.createMount(mountId);
            }
        }
        else
        {
            m_lastMountId = mountId;
        }
    }
    
    private void createMount(int mountId)
    {
        GameObject.Destroy(mountObj);
        mountObj = null;
        
        Skin tSkin = DBStore.instance.getSkin(mountId);
        if (tSkin != null)
        {
            Game.GetResourceManager().LoadResByKey(tSkin.Model,
                                                   delegate (string id, Object obj, object userData)
             {
                 // Drops the load if nothing came back, this component was destroyed meanwhile, or
                 // a newer mount was requested.
                 if (obj == null || this == null || mountId != m_lastMountId)
                 {
                     return;
                 }
                 
                 // Destroys whatever model is present just before the new one replaces it.
                 GameObject.Destroy(mountObj);
                 mountObj = Instantiate(obj) as GameObject;
                 NGUITools.SetLayer(mountObj, LayerMask.NameToLayer("Default"));
                 
                 if (mountObj != null && transform != null)
                 {
                     Transform modelT = mountObj.transform;
                     
                     if (modelT != null)
                     {
                         modelT.parent = transform;
                         if (m_modelTransList != null && m_modelTransList.Count > 0)
                         {
                             modelT.localPosition = m_modelTransList[0].localPosition;
                             modelT.localEulerAngles = m_modelTransList[0].localEulerAngles;
                             modelT.localScale = m_modelTransList[0].localScale;
                         }
                         
                         // The shadow is parented to the model passed as user data, raised 0.1 and
                         // scaled by 3.
                         Game.GetResourceManager().LoadResByKey("ActorShadow",
                                                                delegate (string _id, Object _obj, object _userData)
                          {
                              GameObject shadowObj = Instantiate(_obj) as GameObject;
                              NGUITools.SetLayer(shadowObj, LayerMask.NameToLayer("Default"));
                              
                              Transform shadowTransform = shadowObj.transform;
                              if (shadowTransform != null && _userData as Transform != null)
                              {
                                  shadowTransform.parent = _userData as Transform;
                                  
                                  shadowTransform.localPosition = new Vector3(0, 0.1f, 0);
                                  shadowTransform.localEulerAngles = Vector3.zero;
                                  shadowTransform.localScale = Vector3.one * 3;
                              }
                          }, modelT);
                     }
                 }
             }, null);
        }
    }
}
