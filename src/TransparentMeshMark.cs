/*
 * Tags a GameObject with an integer markId set on the component.
 */
using UnityEngine;

public class TransparentMeshMark : MonoBehaviour {
	
	public int markId;

}
