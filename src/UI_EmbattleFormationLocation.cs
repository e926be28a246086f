/*
 * One formation slot that shows a hero's icon and 3D model. SetEmbattle records the hero ids,
 * shows the icon and asks the resource manager to load the model. SetHeroModel runs as the load
 * callback and replaces any earlier model under modelPos. Init empties the slot again.
 */
using UnityEngine;

public class UI_EmbattleFormationLocation : MonoBehaviour 
{
    void Start()
    {
        
    }

    void Update()
    {

    }

    public void SetEmbattle(int tid,string icon,ulong uid)
    {
        mtid = tid;
        muid = uid;
        // The tid must exist in the hero table; hero.Model is the key handed to the loader.
        SanGuo.DB.Hero hero = SanGuo.DB.DBStore.instance.getHero(tid);
        Game.GetResourceManager().LoadResByKey(hero.Model, SetHeroModel);
        iconUI.spriteName = icon;
        iconUI.gameObject.SetActive(true);
    }

    private void SetHeroModel(string id, UnityEngine.Object obj, object userData = null)
    {

        NGUITools.DestroyImmediate(heroModel);
        GameObject go = Instantiate(obj) as GameObject;
        float xScale = go.transform.localScale.x;
        // This reads mtid, so SetEmbattle must have set it before the load callback fires.
        int gnffSize = SanGuo.DB.DBStore.instance.getHero(mtid).Scale;
        // The scale works out to xScale * table Scale / 1000. For example, a prefab x scale of 1
        // and a table value of 1200 give a uniform 1.2.
        float scale = (100.0f * xScale * gnffSize) / 100000.0f;
        heroModel = go;
        modelPos.gameObject.SetActive(true);
        go.transform.parent = modelPos;
        // Every child is moved to layer 5, Unity's built-in UI layer, so the model renders with
        // the UI camera.
        foreach (Transform t in heroModel.GetComponentsInChildren<Transform>())
        {
            t.gameObject.layer = 5;
        }
        go.transform.localRotation = new Quaternion(0, 180, 0, 0);
        go.transform.localScale = new Vector3(scale, scale, scale);
        go.transform.localPosition = Vector3.zero;
    }

    private void OnDragOver()
    {
        iconBg.color = Color.grey;
    }

    private void OnDragOut()
    {
        iconBg.color = Color.white;
    }

    public void Init()
    {
        NGUITools.DestroyImmediate(heroModel);
        iconUI.gameObject.SetActive(false);
        mtid = 0;
        muid = 0;
    }

    public Transform modelPos;

    public UISprite iconUI;

    public UISprite iconBg;

    private GameObject heroModel;

    [HideInInspector]
    public int mtid;

    [HideInInspector]
    public ulong muid;
}
