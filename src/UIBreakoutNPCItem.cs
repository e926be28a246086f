// NPC item 脚本类，统一管理每个NPC对象 的状态.

using SanGuo.DB;
using UnityEngine;

public class UIBreakoutNPCItem : MonoBehaviour {

    /// <summary>
    /// Looked up from the facade each time InitData runs, and used when Atk is clicked.
    /// </summary>
    InvadeProxy mInvadeProxy;
    private int HaveTime;
    BoxCollider sAtk;
    UILabel sSign;
    UISprite sSignPic;
    private InvadeProxy.InvadeData.ListEnemyData mListEnemyData;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void InitData(InvadeProxy.InvadeData.ListEnemyData data)
    {
        //防止多次注册
        BoxCollider[] boxColliders = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider bc in boxColliders)
        {
            UIEventListener listener = UIEventListener.Get(bc.gameObject);
            // Assigning onClick with "=" replaces any earlier handler, and the true argument
            // includes inactive children.
            listener.onClick = DealClickUIButton;
        }

        mListEnemyData = data;
        mInvadeProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;

        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Name").text = string.Format("[b]{0}", mListEnemyData.GetName);
        sAtk = PublicFunction.GetComponentByLocalPath<BoxCollider>(gameObject, "Atk");
        sSign = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Sign");
        sSignPic = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "SignPic");

        PublicFunction.SetPic(PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Icon").gameObject,
           mListEnemyData.GetTid, 20, mListEnemyData.GetLevel, 0,
            GetIconType(mListEnemyData.GetTid));

        // A nonzero lock time already in the past shows the fighting sign with a countdown and
        // leaves sAtk's enabled state as it was. Otherwise the attack sign is shown and the Atk
        // collider is enabled.
        if (mListEnemyData.GetLockTime != 0 && (Game.GetTimeManager().serverTime - mListEnemyData.GetLockTime) > 0)
        {
            CancelInvoke();
            InvokeRepeating("OneDoInitTime", 0, 1);
            sSignPic.spriteName = "SG2_UI_NM_zhandou";
            sSignPic.transform.localPosition = new Vector3(88, 5, 0);
        }
        else
        {
            CancelInvoke();
            sSign.text = null;
            sSignPic.spriteName = "SG2_UI_NM_gongji";
            sSignPic.transform.localPosition = new Vector3(88, 0, 0);
            sAtk.enabled = true;
        }
        if (mListEnemyData.GetMaxHp != 0)
        {
            // Cast to float so the ratio is not truncated: HP 30 of 120 gives 0.25. With a max of
            // 0 the slider is left unchanged and an error is logged instead.
            PublicFunction.GetComponentByLocalPath<UISlider>(gameObject, "HP").value = (float)mListEnemyData.GetHp/ mListEnemyData.GetMaxHp;
        }
        else
        {
            Debug.LogError("data.GetMaxHp == 0");
        }
    }
    private void OneDoInitTime()
    {
        if (sSign == null)
        {
            return;
        }
        // Remaining time is config entry 9's first value minus the seconds since the lock: 300 −
        // 120 = 180.
        HaveTime = DBStore.instance.BarbarianBaseDic()[9].Value[0] - ((int)Game.GetTimeManager().serverTime - mListEnemyData.GetLockTime);
        sSign.text = string.Format("[b][ff2020]{0}", PublicFunction.TransTimeSecondIntToStringRemoveHour(HaveTime));
       
    }
    /// <summary>
    /// Checked in this order: an ID found among avatars or heroes gets a hero icon, one found among
    /// monsters gets a monster icon, and any other ID gets an item icon.
    /// </summary>
    private IconType GetIconType(int id)
    {
        if (DBStore.instance.RoleAvatarDic().ContainsKey(id))
        {
            return IconType.HeroIcon;
        }
        if (DBStore.instance.HeroDic().ContainsKey(id))
        {
            return IconType.HeroIcon;
        }
        if (DBStore.instance.MonsterBaseDic().ContainsKey(id))
        {
            return IconType.MonsterIcon;
        }
        return IconType.ItemIcon;
    }
    public void DealClickUIButton(GameObject clickBtn)
    {
        // Only a collider named "Atk" reacts: it plays a UI sound, then sends the pre-battle
        // request with the enemy's mid cast to uint.
        if (clickBtn.name.Equals("Atk"))
        {
            Game.GetAudioManager().PlayUIAudio(700005);
            mInvadeProxy.SendInvadePreBattle((uint)mListEnemyData.GetMid);
        }

    }

}
