/*
 * After a resource update finishes, waits one second, tears down the network state, windows, scene
 * mediators and UI root, and then reloads the "GameEntry" scene. Windows are closed before their
 * records are cleared, and the UI root is destroyed only after that.
 */
using UnityEngine;
using System.Collections;

public class ResUpdateWndComponent : MonoBehaviour
{
    public UILabel updateDescLabel;
    public UISlider slider;


    public void ResUpdateFinish()
    {
        StartCoroutine(ResUpdateFinishEnd());        
    }

    IEnumerator ResUpdateFinishEnd()
    {
        yield return new WaitForSeconds(1f);
        Game.GetNetManager().Reset();
        Game.GetNetManager().ClearProxys();
        Game.GetUIManager().CloseAllWnd();
        Game.GetUIManager().ClearWnds();
        Game.GetScenesManager().ClearMediators();
        Game.GetUIManager().DestoryUIRootObj();
        Game.Instance().DestoryGameObj();

        UnityEngine.Application.LoadLevel("GameEntry");
    }

}
