/*
 * Plays a count-up animation on a relic strength row's "Name" label when a strength property has
 * gained levels. ShowNameEff looks up the strength table entries for the old and new level and,
 * when both exist, has iTween drive a value between their first TotalValue counts. iTween calls
 * MoveStrongValue by name on each update, which rewrites the label using the property id stored
 * beforehand. CloseUIEff separately hides the "Exp/UIEff" sprite.
 */
using UnityEngine;
using System.Collections;
using SanGuo.DB;

public class RelicsStrongItem : MonoBehaviour
{
    private UILabel name;
    /// <summary>
    /// Set by ShowNameEff before the tween starts and read by MoveStrongValue on every tween
    /// update.
    /// </summary>
    private int propertyID;

	// Use this for initialization
	void Start () 
    {
    
    }
	
	// Update is called once per frame
	void Update () 
    {
    
    }

    public void ShowNameEff(RelicsProxy.RelicsData.StrengthProperty property)
    {
        name = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject ,"Name");

        // A zero addLevel means no level change, so no animation runs.
        if(property.addLevel != 0)
        {
            // The old level is level minus addLevel: level 5 with addLevel 2 looks up level 3.
            var oldRelicsStrength = DBStore.instance.getRelicsStrengthbyTypeAndLevel((int)property.type ,(int)(property.level - property.addLevel));
            var newRelicsStrength = DBStore.instance.getRelicsStrengthbyTypeAndLevel((int)property.type , (int)property.level);

            if(null != oldRelicsStrength && null != newRelicsStrength)
            {
                // Zeroing addLevel keeps a later call with the same property from replaying the
                // animation.
                property.addLevel = 0;
                propertyID = oldRelicsStrength.TotalValue[0].id;

                Hashtable ht = new Hashtable();
                ht.Add("from" ,oldRelicsStrength.TotalValue[0].count);
                ht.Add("to"   ,newRelicsStrength.TotalValue[0].count);
                ht.Add("time" ,0.3f);
                // iTween sends the current interpolated value to MoveStrongValue by method name,
                // so renaming that method stops the label from updating.
                ht.Add("onupdate" ,"MoveStrongValue");
                iTween.ValueTo(gameObject , ht);
            }
        }
    }

    public void ShowShadeEff(RelicsProxy.RelicsData.StrengthProperty property)
    {

    }

    void CloseUIEff()
    {
       var eff =  PublicFunction.GetComponentByLocalPath<UISprite>(gameObject , "Exp/UIEff");
        // The alpha tween is stopped and rewound before alpha is forced to 0, so it cannot fade
        // the sprite back in.
        eff.GetComponent<TweenAlpha>().enabled = false;
        eff.GetComponent<TweenAlpha>().ResetToBeginning();
        eff.alpha = 0;
    }

    void MoveStrongValue(float value)
    {
        // The value is truncated to an int, so a tween from 10 to 20 shows steps such as "+13".
        name.text = string.Format("[b]{0}+{1}", Game.GetLanguageByKey(CommonDefine.PropertyType(propertyID).name), (int)value);
    }
}
