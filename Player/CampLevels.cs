// The camp levels, as their Unity scenes hold them: their art is not in this repo, so each part is
// a blank placeholder named as the code finds it, holding the scene's behaviour, with a collider
// where the player taps it and the camera whose ray the game casts (Camera.main).
// CampThroughScene.NAME: the five cards "CampThroughScene/0" ... "4" with their CampThroughSceneComp
// (CampThroughScene finds it by its type; the window flips the card whose name the ray hits).
// CampGrainScene.NAME: the road "CampGrainLines" with its start and end points and three lanes
// (CampGrainWndComponent finds them by name and drives the carts along them), and "Main Camera".
// CampResScene.NAME: the three mines "Res1" ... "Res3" (HRSceneCampNewResWndComponent finds them
// by name and shows their look: free, held, sped up, upgrading).
using UnityEngine;

public static class CampLevels
{
    public static void BuildCampRes()
    {
        GameObject root = EngineHost.Placeholder("CampResScene");
        for (int i = 1; i <= 3; i++)
        {
            Part(root.transform, "Res" + i, new Vector3(20f * i - 40f, 0f, 0f));
        }
        MainCamera(root.transform);
    }

    public static void BuildCampGrain()
    {
        GameObject lines = EngineHost.Placeholder("CampGrainLines");
        Part(lines.transform, "StartPoint", new Vector3(0f, 0f, -400f));
        Part(lines.transform, "EndPoint", new Vector3(0f, 0f, 400f));
        for (int i = 1; i <= 3; i++)
        {
            Part(lines.transform, "LinePoint_" + i, new Vector3(40f * i - 80f, 0f, 0f));
        }
        MainCamera(EngineHost.Placeholder("CampGrainScene").transform);
    }

    public static void BuildCampThrough()
    {
        GameObject root = EngineHost.Placeholder("CampThroughScene");
        for (int i = 0; i < CampThroughSceneComp.CARD_COUNT; i++)
        {
            MainSceneLevel.Tappable(root.transform, i.ToString(), new Vector3(3f * i - 6f, 0f, 10f));
        }
        root.AddComponent<CampThroughSceneComp>();
        MainCamera(root.transform);
    }

    // The scene's camera, tagged as Unity's main camera.
    private static void MainCamera(Transform parent)
    {
        GameObject cameraGo = parent.Find("Main Camera").gameObject;
        cameraGo.tag = "MainCamera";
        cameraGo.AddComponent<Camera>();
    }

    // A blank part of the level at a place.
    private static GameObject Part(Transform parent, string name, Vector3 position)
    {
        GameObject go = EngineHost.Placeholder(name);
        go.transform.parent = parent;
        go.transform.localPosition = position;
        return go;
    }
}
