/*
 * Init stores the doorplate and initialises a MajorShowSelected on each non-null model, adding one
 * where it is missing. A press calls CheckMouseEnter with a name. The previous highlight is
 * cleared, then the first model that has that name, or a child of that name, is highlighted.
 * CheckMouseExit clears it, so at most one model is highlighted at a time.
 */
using UnityEngine;

/// <summary>
/// Highlights the main city building that is pressed: the building models are the doorplate's
/// models, and a press names the model or a clickable object inside it.
/// </summary>
public class MajorSelectObject : MonoBehaviour
{
    private MajorDoorplate mDoorplate;
    private MajorShowSelected mSelected;

    public void Init(MajorDoorplate doorplate)
    {
        mDoorplate = doorplate;
        foreach (Transform model in doorplate.m_modelTransforms)
        {
            if (model == null)
            {
                continue;
            }
            MajorShowSelected show = model.GetComponent<MajorShowSelected>();
            if (show == null)
            {
                show = model.gameObject.AddComponent<MajorShowSelected>();
            }
            show.InitMy();
        }
    }

    public void CheckMouseEnter(string name)
    {
        // Clearing first means a name that matches no model leaves nothing highlighted.
        CheckMouseExit();
        Transform model = FindModel(name);
        if (model != null)
        {
            mSelected = model.GetComponent<MajorShowSelected>();
            mSelected.CheckMouseEnter();
        }
    }

    public void CheckMouseExit()
    {
        if (mSelected != null)
        {
            mSelected.CheckMouseExit();
            mSelected = null;
        }
    }

    private Transform FindModel(string name)
    {
        if (mDoorplate == null)
        {
            // Before Init there is no doorplate, so no name matches.
            return null;
        }
        foreach (Transform model in mDoorplate.m_modelTransforms)
        {
            if (model != null && (model.name == name || PublicFunction.FindChildByNameInTager(model.gameObject, name) != null))
            {
                return model;
            }
        }
        return null;
    }
}
