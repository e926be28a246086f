/*
 * Provides four stepper handlers that move two separate counters between 1 and 30. Each step
 * writes the PlayerLv of the guild qualification row at the new counter value into that counter's
 * label. Both counters start at 0, so the first step up goes to row 1. A step down from 0 or 1 is
 * ignored.
 */
using UnityEngine;
using SanGuo.DB;

public class GuildConditionInstall : MonoBehaviour
{

    public GameObject levelUp; 
    public GameObject levelUn;

    public UILabel level;
    public UILabel combat;

    public GameObject combatUp;
    public GameObject combatUn;

    public UIToggle autoAgree;
      
    // Use this for initialization
    void Start()
    {
	
    }
	
    // Update is called once per frame
    void Update()
    {
	
    }
    void MSGLevelUp(GameObject go)
    {
        // The cap of 30 keeps the counter within the qualification rows this handler looks up.
        if (levelSum < 30)
        {
            levelSum++;
            level.text = DBStore.instance.getGuildQualifiction(levelSum).PlayerLv.ToString();
        }
    }
    void MSGLevelUn(GameObject go)
    {
        // A counter at 0 or 1 does not move, so the lowest row this handler shows is row 1.
        if (levelSum > 1)
        {
            levelSum--;
            level.text = DBStore.instance.getGuildQualifiction(levelSum).PlayerLv.ToString();
        }
    }
    void MSGCombatUp(GameObject go)
    {
        // The combat counter works on its own, but its label also shows the PlayerLv column of the
        // row it points to.
        if (combatSum < 30)
        {
            combatSum++;
            combat.text = DBStore.instance.getGuildQualifiction(combatSum).PlayerLv.ToString();
        }
    }

    void MSGCombatUn(GameObject go)
    {
        if (combatSum > 1)
        {
            combatSum--;
            combat.text = DBStore.instance.getGuildQualifiction(combatSum).PlayerLv.ToString();
        }
    }

    private int levelSum;
    private int combatSum;
}
