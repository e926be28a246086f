// The levels of two draws, as their Unity scenes hold them: their art is not in this repo, so each
// part is a blank placeholder named as the code finds it, holding the scene's behaviour.
// TalentChooseCardScene.NAME: the archery target "CardSceneout/CardScene" with its
// TalentChooseCardSceneComp (TalentChooseCardWndComponent finds it by that path).
// MagicalBoxScene.NAME: the boxes with their MagicalBoxSceneComp (MagicalBoxScene and MagicalBoxWnd
// find it by its type).
using UnityEngine;

public static class EventLevels
{
    public static void BuildTalentChooseCard()
    {
        GameObject root = EngineHost.Placeholder("CardSceneout");
        root.transform.Find("CardScene").gameObject.AddComponent<TalentChooseCardSceneComp>();
    }

    public static void BuildMagicalBox()
    {
        EngineHost.Placeholder("MagicalBoxScene").AddComponent<MagicalBoxSceneComp>();
    }
}
