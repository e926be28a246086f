/*
 * Tracks one focused GameObject and tells listeners when focus moves: the old object gets
 * OnItemCancelFocused and the new one gets OnItemFocused.
 */
using UnityEngine;

public class CameraFocusOnTarget : MonoBehaviour
{
    public delegate void OnFocusChange(GameObject go);

	public CameraFocusOnTarget.OnFocusChange OnItemFocused;
	public CameraFocusOnTarget.OnFocusChange OnItemCancelFocused;
    private Transform focusedItem;
    public GameObject mfocusedObject;

    public GameObject FocusedObject
    {
        get
        {
            return this.mfocusedObject;
        }
        set
        {
            this.mfocusedObject = value;
        }
    }

	public void Focus(GameObject target)
	{
		if (target != this.mfocusedObject)
		{
			this.InternalFocus(target, true);
		}
	}
	private void InternalFocus(GameObject target, bool isManual = false)
	{
		// Focus switches, firing both callbacks, only when both delegates are set; otherwise
		// mfocusedObject stays put while focusedItem still follows the target.
		if (null != target && target != this.mfocusedObject && this.OnItemFocused != null && this.OnItemCancelFocused != null)
		{
			if (this.mfocusedObject != null)
			{
				this.OnItemCancelFocused(this.mfocusedObject);
			}
			this.OnItemFocused(target);
			this.mfocusedObject = target;
		}
		this.focusedItem = target != null ? target.transform : null;
	}

}
