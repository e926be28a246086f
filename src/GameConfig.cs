using UnityEngine;

/// <summary>
/// Player settings of the client that outlive a session (kept in PlayerPrefs): the graphics
/// level of battles.
/// </summary>
public class GameConfig
{
    public enum GraphicPerformanceMode
    {
        Smooth,
        Perfect,
    }

    private const string KeyGraphicPerformanceMode = "GraphicPerformanceMode";

    private static GameConfig instance;

    public static GameConfig Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameConfig();
            }
            return instance;
        }
    }

    private GraphicPerformanceMode mGraphicPerformanceMode = GraphicPerformanceMode.Perfect;

    /// <summary>
    /// Reads the saved settings; full effects until the player chooses otherwise.
    /// </summary>
    public void Init()
    {
        mGraphicPerformanceMode = (GraphicPerformanceMode)PlayerPrefs.GetInt(KeyGraphicPerformanceMode, (int)GraphicPerformanceMode.Perfect);
    }

    public GraphicPerformanceMode graphicPerformanceMode
    {
        get { return mGraphicPerformanceMode; }
        set
        {
            mGraphicPerformanceMode = value;
            PlayerPrefs.SetInt(KeyGraphicPerformanceMode, (int)value);
            PlayerPrefs.Save();
        }
    }
}
