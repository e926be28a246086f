using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the point objects of a loaded map prefab in display order; index i is bound to scene i of
/// the chapter.
/// </summary>
public class ChapterPointListComponent : MonoBehaviour
{
    public List<GameObject> points;
	// Use this for initialization
    void Start()
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
