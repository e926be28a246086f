/*
 * Picks one of two water objects when the object starts. The GL3 version needs shader level 30 or
 * above and a non-Android platform; otherwise the GL2 version is shown.
 */
using UnityEngine;

public class GuildbattleWater : MonoBehaviour
{
    public GameObject gl2Water;
    public GameObject gl3Water;
	
    void Start()
    {
        bool useGL3Water = false;
        int graphicsLevel = SystemInfo.graphicsShaderLevel;
        if (graphicsLevel >= 30)
        {
            useGL3Water = true;
        }
        // Android always falls back to GL2 water; for example, shader level 35 on Android still
        // gives GL2.
        if (Application.platform == RuntimePlatform.Android)
        {
            useGL3Water = false;
        }
         
        if (Battle.BattleHudSys.BattleDebugSign)
            Debug.Log("GuildbattleWater  graphicsShaderLevel =  " + SystemInfo.graphicsShaderLevel);
        if (Battle.BattleHudSys.BattleDebugSign)
            Debug.Log("GuildbattleWater  useGL3Water =  " + useGL3Water);
        // Either object may be unassigned, and null ones are skipped; the chosen one is enabled
        // while the other is disabled.
        if (useGL3Water)
        {
            if (gl3Water != null)
            {
                gl3Water.SetActive(true);
            }
            if (gl2Water != null)
            {
                gl2Water.SetActive(false);
            }
        }
        else
        {
            if (gl2Water != null)
            {
                gl2Water.SetActive(true);
            }
            if (gl3Water != null)
            {
                gl3Water.SetActive(false);
            }
        }
    }
}
