// The hero trial level (HeroTrialScene.NAME), as its Unity scene holds it: its art is not in this
// repo, so each part is a blank placeholder named as the code finds it. "KEY_spotGrp1" holds the
// TrialEnemyCoordModel (UI_HeroTrailWndComponent finds it by that name) with its spots, and the
// model group's camera, the scene's main camera through which a tap on an enemy's spot is cast.
using UnityEngine;

public static class TrialLevel
{
    public static void Build()
    {
        GameObject root = EngineHost.Placeholder("KEY_spotGrp1");
        TrialEnemyCoordModel spots = root.AddComponent<TrialEnemyCoordModel>();
        GameObject cameraGo = spots.modelCamera.gameObject;
        cameraGo.tag = "MainCamera";
    }
}
