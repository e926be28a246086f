/*
 * Holds one story-only unit: its story-editor id and engine id, model, name, mount resource and
 * scale, with scale defaulting to 1.
 */
using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using SanGuo.DB;



namespace Battle{
public class ExternUnitEx{
	public int newExternId = 0;           // 剧情编辑器所制定的外部ID
	public int oldExternId = 0;           // 记录下实际的外部ID，可能和剧情编辑器的ID不同，因为引擎重新分配了外部ID编号
	public string model = null;
	public string name = null;
	public bool isActor = false;
	public string mountResId = null;
	public float scale = 1.0f;
}

}
