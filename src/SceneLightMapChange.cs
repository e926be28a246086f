/*
 * Builds day and night lightmap sets from the two texture arrays when the scene starts and applies
 * one of them. The static UseNightLightMap flag selects night for one start and is cleared once
 * used.
 */
using UnityEngine;

public class SceneLightMapChange : MonoBehaviour
{
    public Texture2D[] DayLightMap;
    public Texture2D[] NightLightMap;
    LightmapData[] mLightmapData1;
    LightmapData[] mLightmapData2;
    private int LightMapNum = 3;
    public static bool UseNightLightMap = false;

    // Use this for initialization
    void Start()
    {
        if (DayLightMap.Length > 0 && NightLightMap.Length > 0)
        {
            // The count comes from DayLightMap, so NightLightMap needs at least as many entries.
            // If either array is empty, the scene's lightmaps are left untouched.
            LightMapNum = DayLightMap.Length;
            mLightmapData1 = new LightmapData[LightMapNum];
            mLightmapData2 = new LightmapData[LightMapNum];

            for (int i = 0; i < LightMapNum; i++)//对所有lightmap纹理进行数据初始
            {
                mLightmapData1[i] = new LightmapData();
                mLightmapData1[i].lightmapFar = DayLightMap[i];

                mLightmapData2[i] = new LightmapData();
                mLightmapData2[i].lightmapFar = NightLightMap[i];
            }

            if (UseNightLightMap)
            {
                LightmapSettings.lightmaps = mLightmapData2;
                UseNightLightMap = false;
            }
            else
            {
                LightmapSettings.lightmaps = mLightmapData1;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

}
