using UnityEngine;

/// <summary>
/// Highlights the state map region that is pressed: the region models are the doorplate's
/// models, and a press names the model or a clickable object inside it. A locked region (its
/// MajorShowSelectedEx disabled) stays as it is.
/// </summary>
public class MajorSelectObjectEx : MonoBehaviour
{
    private MajorDoorplate mDoorplate;
    private MajorShowSelectedEx mSelected;

    public void Init(MajorDoorplate doorplate)
    {
        mDoorplate = doorplate;
        foreach (Transform model in doorplate.m_modelTransforms)
        {
            if (model != null && model.GetComponent<MajorShowSelectedEx>() == null)
            {
                model.gameObject.AddComponent<MajorShowSelectedEx>();
            }
        }
    }

    public void CheckMouseEnter(string name)
    {
        CheckMouseExit();
        Transform model = FindModel(name);
        if (model != null)
        {
            mSelected = model.GetComponent<MajorShowSelectedEx>();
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
