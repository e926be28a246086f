using System.IO;
using UnityEngine;

/// <summary>
/// Small shared helpers of the scenes and the battle: constant vectors, a shared random source,
/// world-to-NGUI positions, a search by name, and vector reads from config streams.
/// </summary>
public static class Util
{
    public static readonly Vector3 zeroVec3 = Vector3.zero;
    public static readonly Vector3 oneVec3 = Vector3.one;
    public static readonly Vector3 upVec3 = Vector3.up;
    public static readonly Quaternion indentityQuaternion = Quaternion.identity;

    public static readonly System.Random rand = new System.Random();

    /// <summary>
    /// NGUI position (origin at the screen centre, UIRoot of height uiRootHeight) of the point
    /// of target as cam sees it, moved by offset (in NGUI units).
    /// </summary>
    public static Vector2 CaculateNguiPos(Camera cam, Transform target, Vector2 offset, float uiRootHeight)
    {
        Vector3 viewport = cam.WorldToViewportPoint(target.position);
        float uiRootWidth = uiRootHeight * Screen.width / Screen.height;
        return new Vector2((viewport.x - 0.5f) * uiRootWidth + offset.x, (viewport.y - 0.5f) * uiRootHeight + offset.y);
    }

    /// <summary>
    /// root itself or the first transform below it (depth first) named name; under a placeholder
    /// of a model that is not shipped, the child it held; null when none.
    /// </summary>
    public static Transform FindTransformByName(Transform root, string name)
    {
        if (root.name == name)
        {
            return root;
        }
        Transform found = CommonFunc.Find(root, name);
        // Not found under a placeholder of a prefab that is not shipped: Find gives the child it held.
        return found != null ? found : root.Find(name);
    }

    /// <summary>
    /// Three floats: x, y, z.
    /// </summary>
    public static Vector3 ReadVec3(BinaryReader br)
    {
        float x = br.ReadSingle();
        float y = br.ReadSingle();
        float z = br.ReadSingle();
        return new Vector3(x, y, z);
    }

    /// <summary>
    /// Four floats: x, y, z, w.
    /// </summary>
    public static Quaternion ReadQuaternion(BinaryReader br)
    {
        float x = br.ReadSingle();
        float y = br.ReadSingle();
        float z = br.ReadSingle();
        float w = br.ReadSingle();
        return new Quaternion(x, y, z, w);
    }
}
