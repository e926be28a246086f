using UnityEngine;

/// <summary>
/// Where downloaded assets live: the writable persistent data folder, where ResourceManager also
/// keeps the resources it downloads.
/// </summary>
public class LoadManager
{
    /// <summary>
    /// Local path of a dynamically loaded file, e.g. "a/b.png" gives "&lt;persistentDataPath&gt;/a/b.png".
    /// </summary>
    public static string GetDynamicAssetsPath(string file)
    {
        return Application.persistentDataPath + "/" + file;
    }
}
