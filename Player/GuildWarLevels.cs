// The two levels of the guild war, as their Unity scenes hold them: their art is not in this repo,
// so each part is a blank placeholder named as the code finds it, holding the scene's behaviours
// with their inspector references.
// GuildWarMainScene.NAME: the war map. "AllCamera" holds the flight in (MajorMoveCamera2, whose
// LegionCameraMap moves its camera along the path CameraPath_40 and then opens GuildWarMainWnd) and
// the map's camera (MajorMoveCamera3/Main Camera, over which the window places the city labels);
// the five cities' models scene1_guildbattle ... scene5_guildbattle stand on the map.
// LegionWarScene.NAME: a city. "AllCameras" holds the gate's camera (MajorMoveCamera1), the flight
// into the inner city (MajorMoveCamera2, LegionCameraMove) and the inner city's camera
// (MajorMoveCamera3), each looking with LegionMoveCamera3D; "Build" holds the gate and the inner
// city's buildings, each with a collider for the ray of a tap.
using UnityEngine;

public static class GuildWarLevels
{
    /// <summary>The city models of the war map, in the order of the map window's labels.</summary>
    public const int CityCount = 5;

    /// <summary>The buildings of a city: its gate, hall, barracks and granary.</summary>
    public static readonly string[] Buildings = { "SG_Env_chengmen", "SG_Env_neifu", "SG_Env_bingying", "SG_Env_liangcang" };

    public static void BuildMap()
    {
        GameObject cameras = EngineHost.Placeholder("AllCamera");
        cameras.SetActive(false);
        Transform flight = cameras.transform.Find("MajorMoveCamera2");
        GameObject flyer = flight.Find("Camera").gameObject;
        flyer.AddComponent<TweenRotation>().to = new Vector3(0f, 0f, -5f);
        iTweenPath path = flyer.transform.Find("CameraPath_40").gameObject.AddComponent<iTweenPath>();
        path.pathName = "CameraPath_40";
        path.nodes.Add(new Vector3(0f, 60f, -80f));
        path.nodes.Add(new Vector3(0f, 40f, -40f));
        LegionCameraMap map = flight.gameObject.AddComponent<LegionCameraMap>();
        map.m_majorSelectObject = flyer;
        map.m_time = 1f;

        Transform mapCamera = cameras.transform.Find("MajorMoveCamera3");
        mapCamera.gameObject.SetActive(false);
        GameObject cameraGo = mapCamera.Find("Main Camera").gameObject;
        cameraGo.tag = "MainCamera";
        cameraGo.AddComponent<Camera>();
        cameras.SetActive(true);

        for (int i = 1; i <= CityCount; i++)
        {
            MainSceneLevel.Tappable(null, "scene" + i + "_guildbattle", new Vector3(12f * i - 36f, 0f, 20f));
        }
    }

    public static void BuildCity()
    {
        GameObject build = new GameObject("Build");
        for (int i = 0; i < Buildings.Length; i++)
        {
            MainSceneLevel.Tappable(build.transform, Buildings[i], new Vector3(10f * i - 15f, 0f, 30f)).AddComponent<MajorShowSelected>();
        }

        GameObject cameras = EngineHost.Placeholder("AllCameras");
        cameras.SetActive(false);
        for (int i = 1; i <= 3; i++)
        {
            Transform rig = cameras.transform.Find("MajorMoveCamera" + i);
            GameObject cameraGo = rig.Find("Main Camera").gameObject;
            cameraGo.tag = "MainCamera";
            cameraGo.AddComponent<Camera>();
            if (i == 2)
            {
                LegionCameraMove move = rig.gameObject.AddComponent<LegionCameraMove>();
                move.m_majorSelectObject = cameraGo;
                move.m_time = 1f;
                iTweenPath path = cameraGo.transform.Find("CameraPath_39").gameObject.AddComponent<iTweenPath>();
                path.pathName = "CameraPath_39";
                path.nodes.Add(new Vector3(0f, 20f, -40f));
                path.nodes.Add(new Vector3(0f, 10f, -10f));
            }
            else
            {
                LegionMoveCamera3D look = rig.gameObject.AddComponent<LegionMoveCamera3D>();
                look.max_x1 = -30f;
                look.max_x2 = 30f;
                look.max_y1 = -20f;
                look.max_y2 = 20f;
            }
            rig.gameObject.SetActive(false);
        }
        cameras.SetActive(true);
    }
}
