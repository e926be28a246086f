/*
 * Passes one stage's data to its info panel and to its chest widget, skipping whichever reference
 * is unassigned; the chest widget also gets the reward popup it opens on click.
 */
using SanGuo.DB;
using UnityEngine;
using CALNEREN.Patterns;


public class ChapterPointAndBoxComponent : MonoBehaviour
{
    public ChapterPointInfoComponent pointInfoComp;    //关卡信息
    public ChapterPointBoxComponent pointBoxComp;      //关卡宝箱

    public void ShowPointInfo(PVEProxy.ChapterScene sceneInfo, int chapterId, UISprite pointLightSprite, GameObject boxRewardWnd)
    {
        if (pointInfoComp != null)
        {
            pointInfoComp.ShowPointInfo(sceneInfo, chapterId, pointLightSprite);
        }
        if (pointBoxComp != null)
        {
            pointBoxComp.ShowSceneBox(sceneInfo, boxRewardWnd);
        }
    }

}
