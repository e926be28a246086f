/*
 * Shifts NGUI panel depths by a parent depth so child panels sort above it. ReSortPanelDepth adds
 * the offset to every listed panel each time it runs, so two calls add it twice;
 * ReAddSortPanelDepth appends AddPanels to allPanels and shifts only those.
 */
using System.Collections.Generic;
using UnityEngine;

public class AllPanelReSortDepth : MonoBehaviour
{

    public List<UIPanel> allPanels = new List<UIPanel>();
    public List<UIPanel> AddPanels = new List<UIPanel>();
    void Start()
    {

    }

    void Update()
    {

    }

    public void ReSortPanelDepth(int parentDepth)
    {
        if ((allPanels != null))
        {
            foreach (UIPanel panel in allPanels)
            {
                if (panel != null)
                {
                    panel.depth += parentDepth;
                }

            }
        }
    }

    public void ReAddSortPanelDepth(int parentDepth)
    {
        if ((AddPanels != null))
        {
            foreach (UIPanel panel in AddPanels)
            {
                // Null entries are appended as well, and later ReSortPanelDepth calls shift these
                // panels again.
                allPanels.Add(panel);
                if (panel != null)
                {
                    panel.depth += parentDepth;
                }

            }
        }
    }
}
