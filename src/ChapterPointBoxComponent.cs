/*
 * Drives a chest button that stands either for a stage's extra chest, set up by ShowSceneBox, or
 * for a star-threshold prize box, set up by ShowPrizeBox. Each setup stores its kind in isSceneBox
 * along with the data and popup it needs. It then picks an icon, tint and looping shake from the
 * claim state and points the click at OnClickOpenBoxBtn. That click hands the stored data to the
 * ChapterPointBoxWndComponent on the popup, so one setup must run before the click. iTween's
 * completion callback OnFinishShake puts the shaken sprite's rotation back to zero.
 */
using System.Collections.Generic;
using SanGuo.DB;
using UnityEngine;
using CALNEREN.Patterns;


public class ChapterPointBoxComponent : MonoBehaviour
{
    public UIButton openBoxBtn;     //宝箱按钮
    public UILabel starCount;       //星级
    public GameObject mBoxRewardWnd;     //宝箱奖励窗口  

    public UISprite boxBGSprite;

    /// <summary>
    /// Filled from the drop box row by ShowSceneBox or from the prize box by ShowPrizeBox;
    /// OnClickOpenBoxBtn forwards it to the popup only for scene chests.
    /// </summary>
    private List<IDCount> mReward = null;
    private PVEProxy.ChapterPrizeBox mBoxInfo = null;
    private PVEProxy.ChapterScene mScene = null;
    /// <summary>
    /// Set by whichever setup ran last, and decides which popup method the click calls.
    /// </summary>
    private bool isSceneBox = false;
    /// <summary>
    /// Forwarded to ChapterPointBoxWndComponent.ShowReward, which appends it to the chest sprite
    /// name and uses it to step the popup's position.
    /// </summary>
    private int mPrizeBoxIndex = 0;
    private void Start()
    {
    }
    /// <summary>
    /// Opens the popup with the stage chest's rewards when this component was last set up by
    /// ShowSceneBox, else with the prize box's.
    /// </summary>
    public void OnClickOpenBoxBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // The popup is activated before it is filled.
        mBoxRewardWnd.SetActive(true);
        if (isSceneBox)
        {
            mBoxRewardWnd.GetComponent<ChapterPointBoxWndComponent>().ShowSceneReward(mScene, mReward, this);
        }
        else
        {
            mBoxRewardWnd.GetComponent<ChapterPointBoxWndComponent>().ShowReward(mPrizeBoxIndex, mBoxInfo);
        }

    }

    /// <summary>
    /// 场景宝箱
    /// </summary>
    /// <param name="scene"></param>
    /// <param name="boxRewardWnd"></param>
    public void ShowSceneBox(PVEProxy.ChapterScene scene, GameObject boxRewardWnd = null)
    {
        // Passing null keeps the window already assigned, such as the one set in the Inspector.
        if (boxRewardWnd != null)
        {
            mBoxRewardWnd = boxRewardWnd;
        }
        isSceneBox = true;
        mScene = scene;
        // When ExBox is 0 the else branch hides the button and leaves the click handler unchanged.
        if (mScene.scene.ExBox != 0)
        {
            openBoxBtn.gameObject.SetActive(true);
            Dropbox boxDB = DBStore.instance.getDropbox(mScene.scene.ExBox);
            // A missing drop box row hides this whole component, not just the button.
            if (boxDB == null)
            {
                this.gameObject.SetActive(false);
                return;
            }
            mReward = boxDB.Items;
            UISprite boxSprite = openBoxBtn.transform.FindChild("bigpointIcon").GetComponent<UISprite>();
            if (boxSprite != null)
            {
                // The component can be set up repeatedly, so any shake left from an earlier setup
                // is removed and the rotation reset before a new state is applied.
                iTween itween = boxSprite.gameObject.GetComponent<iTween>();
                if (itween != null)
                {
                    Destroy(itween);
                }
                boxSprite.transform.localEulerAngles = new Vector3(0, 0, 0);
                PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                // boxState is 0 when the stage has no stars, 1 when it has stars and ExBox is
                // listed in chapterAndSceneBoxs, and 2 otherwise. For example, curStar 3 with
                // ExBox listed gives 1, the state in which the popup shows the claim button.
                int boxState = 0;
                if (scene.curStar != 0)
                {
                    if (pveProxy.chapterAndSceneBoxs.Contains((uint)mScene.scene.ExBox))
                    {
                        boxState = 1;
                    }
                    else
                    {
                        boxState = 2;
                    }

                }
                switch (boxState)
                {
                    case 0:
                        boxSprite.spriteName = "Sanguo_UI_BFuben_iconbox1_1";
                        if (boxBGSprite != null)
                        {
                            boxBGSprite.gameObject.SetActive(false);
                        }
                        // A black tint marks the chest whose stage has no stars yet.
                        boxSprite.color = new Color(0, 0, 0, 1);
                        break;
                    case 1:
                        boxSprite.spriteName = "Sanguo_UI_BFuben_iconbox2_1";
                        System.Collections.Hashtable args = new System.Collections.Hashtable();

                        // Shakes the chest up to 15 degrees about z for 0.4 s after a 0.8 s delay,
                        // looping. OnFinishShake on this GameObject receives the sprite so it can
                        // reset its rotation.
                        args.Add("amount", new Vector3(0, 0, 15));
                        args.Add("time", 0.4f);
                        args.Add("delay", 0.8f);
                        args.Add("oncomplete", "OnFinishShake");
                        args.Add("oncompletetarget", this.gameObject);
                        args.Add("oncompleteparams", boxSprite.gameObject);
                        args.Add("looptype", iTween.LoopType.loop);
                        iTween.ShakeRotation(boxSprite.gameObject, args);
                        if (boxBGSprite != null)
                        {
                            boxBGSprite.gameObject.SetActive(true);
                        }
                        boxSprite.color = new Color(1f, 1f, 1f, 1);
                        break;
                    case 2:
                        boxSprite.spriteName = "Sanguo_UI_BFuben_iconbox3_1";
                        if (boxBGSprite != null)
                        {
                            boxBGSprite.gameObject.SetActive(false);
                        }
                        boxSprite.color = new Color(1f, 1f, 1f, 1);
                        break;
                }
                // The sprite name has just changed, so the widget is resized to the new atlas
                // sprite's own size.
                boxSprite.width = boxSprite.GetAtlasSprite().width;
                boxSprite.height = boxSprite.GetAtlasSprite().height;
            }

            // The listener is on this component's own GameObject rather than openBoxBtn, and
            // assignment replaces any earlier handler.
            UIEventListener.Get(this.gameObject).onClick = OnClickOpenBoxBtn;
        }
        else
        {
            openBoxBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 奖励宝箱
    /// </summary>
    /// <param name="prizeBoxIndex"></param>
    /// <param name="boxInfo"></param>
    /// <param name="boxRewardWnd"></param>
    public void ShowPrizeBox(int prizeBoxIndex, PVEProxy.ChapterPrizeBox boxInfo, GameObject boxRewardWnd)
    {
        mPrizeBoxIndex = prizeBoxIndex;
        isSceneBox = false;
        mBoxRewardWnd = boxRewardWnd;
        mBoxInfo = boxInfo;
        // Row 200's Value is split on commas into ints; exactly three are needed, because needStar
        // is matched against them to choose icon 1, 2 or 3.
        RoleBase roleBaseDB = DBStore.instance.getRoleBase(200);

        List<int> box = new List<int>();
        CommonFunc.StringSplitListValue<int>(roleBaseDB.Value, box, ',');
        // If the box has no drop data or the list lacks exactly three values, the button is
        // hidden.
        if (boxInfo.box != null && box.Count == 3)
        {
            openBoxBtn.gameObject.SetActive(true);
            mReward = boxInfo.box.Items;
            this.starCount.text = boxInfo.needStar.ToString();
            UISprite boxSprite = openBoxBtn.transform.FindChild("Background").GetComponent<UISprite>();
            if (boxSprite != null)
            {
                iTween itween = boxSprite.gameObject.GetComponent<iTween>();
                if (itween != null)
                {
                    GameObject.Destroy(itween);
                }
                boxSprite.transform.localEulerAngles = new Vector3(0, 0, 0);
                PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                
                //处理报错问题
                if (boxInfo.openSate == PVEProxy.ChapterPrizeBox.OpenSate.OPEN)
                {
                    // This rewrites openSate on the passed object, which is the same reference
                    // later given to the popup through OnClickOpenBoxBtn, so the popup also sees
                    // PASS.
                    if (!pveProxy.chapterAndSceneBoxs.Contains((uint)boxInfo.box.DropboxID))
                    {
                        boxInfo.openSate = PVEProxy.ChapterPrizeBox.OpenSate.PASS;
                    }
                }
                
                switch (boxInfo.openSate)
                {
                    case PVEProxy.ChapterPrizeBox.OpenSate.CLOSE:
                        // Each threshold is checked in turn. With Value "10,20,30" and needStar 20
                        // the icon is iconbox2; if nothing matches, the previous sprite name
                        // stays.
                        if (boxInfo.needStar == box[0])
                        {
                            boxSprite.spriteName = "Sanguo_UI_BFuben_iconbox1";
                        }
                        if (boxInfo.needStar == box[1])
                        {
                            boxSprite.spriteName = "Sanguo_UI_BFuben_iconbox2";
                        }
                        if (boxInfo.needStar == box[2])
                        {
                            boxSprite.spriteName = "Sanguo_UI_BFuben_iconbox3";
                        }
                        if (boxBGSprite != null)
                        {
                            boxBGSprite.gameObject.SetActive(false);
                        }
                        break;
                    case PVEProxy.ChapterPrizeBox.OpenSate.OPEN:
                        if (boxInfo.needStar == box[0])
                        {
                            boxSprite.spriteName = "Sanguo_UI_BFuben_iconbox1";
                        }
                        if (boxInfo.needStar == box[1])
                        {
                            boxSprite.spriteName = "Sanguo_UI_BFuben_iconbox2";
                        }
                        if (boxInfo.needStar == box[2])
                        {
                            boxSprite.spriteName = "Sanguo_UI_BFuben_iconbox3";
                        }
                        System.Collections.Hashtable args = new System.Collections.Hashtable();

                        args.Add("amount", new Vector3(0, 0, 15));
                        args.Add("time", 0.4f);
                        args.Add("delay", 0.8f);
                        args.Add("oncomplete", "OnFinishShake");
                        args.Add("oncompletetarget", this.gameObject);
                        args.Add("oncompleteparams", boxSprite.gameObject);
                        args.Add("looptype", iTween.LoopType.loop);
                        iTween.ShakeRotation(boxSprite.gameObject, args);

                        if (boxBGSprite != null)
                        {
                            boxBGSprite.gameObject.SetActive(true);
                        }
                        break;
                    // A passed box uses the "_1" sprite variant with no background or shake.
                    case PVEProxy.ChapterPrizeBox.OpenSate.PASS:
                        if (boxInfo.needStar == box[0])
                        {
                            boxSprite.spriteName = "Sanguo_UI_BFuben_iconbox1_1";
                        }
                        if (boxInfo.needStar == box[1])
                        {
                            boxSprite.spriteName = "Sanguo_UI_BFuben_iconbox2_1";
                        }
                        if (boxInfo.needStar == box[2])
                        {
                            boxSprite.spriteName = "Sanguo_UI_BFuben_iconbox3_1";
                        }
                        if (boxBGSprite != null)
                        {
                            boxBGSprite.gameObject.SetActive(false);
                        }
                        break;
                }
                if (boxSprite != null)
                {
                    // Unlike the scene path, a missing atlas entry is tolerated here and leaves
                    // the size unchanged.
                    UISpriteData atlasData = boxSprite.GetAtlasSprite();
                    if (atlasData != null)
                    {
                        boxSprite.width = atlasData.width;
                        boxSprite.height = atlasData.height;
                    }
                }
            }

            UIEventListener.Get(this.gameObject).onClick = OnClickOpenBoxBtn;
        }
        else
        {
            openBoxBtn.gameObject.SetActive(false);
        }

    }

    /// <summary>
    ///  boder折返
    /// </summary>
    /// <param name="go"></param>
    public void OnFinishShake(GameObject go)
    {
        // Called through iTween's oncomplete with the sprite passed as oncompleteparams.
        go.transform.localEulerAngles = new Vector3(0, 0, 0);
    }
}
