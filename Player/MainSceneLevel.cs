// The main city level (MainScene.NAME), as the Unity scene holds it: its art is not in this repo,
// so each part is a blank placeholder named as the code finds it, holding the city's behaviours
// with their inspector references. Two roots: "MainScene" (MainScene.cs, MainSceneWndComponent)
// holds the buildings that MajorCityClick opens, the player's avatar that walks to the NPCs
// (AgentLocomotion, "MainScene/Player"), its camera (CameraWay) and pet; "MainSceneModel"
// (PVEUIWnd, UISpecialShop, MainSceneWndComponent) holds the city model and the NPCs under "Post".
// A tap on a building or NPC is EngineHost.Tap on its object: each has a collider for the ray.
using System.Collections.Generic;
using UnityEngine;

public static class MainSceneLevel
{
    /// <summary>The buildings that MajorCityClick.handleByModelName opens, by model name.</summary>
    public static readonly string[] Buildings =
    {
        "procedure_need_fight", "procedure_need_team", "procedure_need_trial", "procedure_need_recruit",
        "procedure_need_arena", "procedure_need_armyGroup", "procedure_need_refiningAndChemicals",
        "procedure_need_shop", "procedure_need_mount", "procedure_need_postMan", "procedure_need_rank",
        "procedure_need_battle", "procedure_need_crusade", "procedure_need_PeakArena",
        "procedure_need_SpecialShop", "procedure_need_Tower", "procedure_need_Artifact", "procedure_need_bun",
        "procedure_need_Snowman"
    };

    /// <summary>The NPCs that AgentLocomotion walks to (AgentLocomotion.EnumNPCChoose), NPC1 to NPC15.</summary>
    public const int NpcCount = 15;

    public static void Build()
    {
        GameObject model = EngineHost.Placeholder("MainSceneModel");
        Transform post = model.transform.Find("Post");
        List<GameObject> npcs = new List<GameObject>();
        for (int i = 1; i <= NpcCount; i++)
        {
            // On a ring round the avatar's start (the origin), a short walk away.
            float angle = i * Mathf.PI * 2f / NpcCount;
            npcs.Add(Tappable(post, "NPC" + i, new Vector3(8f * Mathf.Cos(angle), 0f, 8f * Mathf.Sin(angle))));
        }
        Tappable(model.transform, "Boss", new Vector3(0f, 0f, 12f));

        GameObject scene = EngineHost.Placeholder("MainScene");
        scene.SetActive(false);
        List<Transform> buildings = new List<Transform>();
        for (int i = 0; i < Buildings.Length; i++)
        {
            buildings.Add(Tappable(scene.transform, Buildings[i], new Vector3(4f * i - 36f, 0f, -20f)).transform);
        }
        // The postman stands at x -12 while he is at his post (MajorCityClick: only then does he open the mail).
        Transform postman = scene.transform.Find("procedure_need_postMan");
        postman.localPosition = new Vector3(-12f, 0f, postman.localPosition.z);

        Transform cameraT = scene.transform.Find("MainCamera");
        GameObject cameraGo = cameraT.Find("Main Camera").gameObject;
        cameraGo.tag = "MainCamera";
        Camera camera = cameraGo.AddComponent<Camera>();

        MajorDoorplate doorplate = scene.AddComponent<MajorDoorplate>();
        doorplate.m_cam = camera;
        doorplate.m_modelTransforms = buildings.ToArray();
        doorplate.majorDoorplateOffsets = new Vector2[buildings.Count];
        doorplate.m_eatBunT = scene.transform.Find("procedure_need_bun");

        MajorCityClick click = scene.AddComponent<MajorCityClick>();
        click.m_majorDoopplate = doorplate;
        click.m_majorSelectObject = cameraGo.AddComponent<MajorSelectObject>();
        click.m_postmanT = postman;
        click.mScene = model;
        click.SpecialShopNPC = scene.transform.Find("procedure_need_SpecialShop").gameObject;

        GameObject player = scene.transform.Find("Player").gameObject;
        AgentLocomotion agent = player.AddComponent<AgentLocomotion>();
        agent.MainSceneModel = model;
        GameObject pet = scene.transform.Find("Pet").gameObject;
        pet.AddComponent<PetAgentLocomotion>().player = player;

        CameraWay way = cameraT.gameObject.AddComponent<CameraWay>();
        way.m_cam = camera;
        way.NPC = player;
        way.Pet = pet;
        way.mMainSceneNPC = npcs;
        // The other players met in the city come later (UIOtherPlayers); the scene holds none.
        way.m_modelTransforms = new List<Transform>();
        // The other players are copies of this hidden one, which walks as they do; its model (and
        // so its animation) comes when a copy learns who it is.
        way.OtherPlayersMainObj = scene.transform.Find("OtherPlayers/OtherPlayersMainObj").gameObject;
        way.OtherPlayersMainObj.SetActive(false);
        AIMainSceneOtherPlayers other = way.OtherPlayersMainObj.AddComponent<AIMainSceneOtherPlayers>();
        other.anim = null;
        other.MainPlayer = player;
        scene.SetActive(true);
    }

    // A blank part of a level at a place, with the collider that a tap's ray hits (the city's and
    // the other levels' parts alike).
    internal static GameObject Tappable(Transform parent, string name, Vector3 position)
    {
        GameObject go = EngineHost.Placeholder(name);
        go.transform.parent = parent;
        go.transform.localPosition = position;
        go.AddComponent<BoxCollider>();
        return go;
    }
}
