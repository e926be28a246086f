/*
 * Show destroys the rows of an earlier call and finds the highest damage dealt on either side.
 * ShowSide then adds one row per unit from itemPrefab under that side's list, stacked downward.
 * The rows are kept in mRows so the next Show can remove them.
 */
using System.Collections.Generic;
using Battle;
using SanGuo.DB;
using UnityEngine;

/// <summary>
/// The battle statistics panel of the result window: a row for every unit of each side (its
/// picture, the damage it dealt, took and healed), the damage bar relative to the highest damage
/// of the battle. The close button hides the panel.
/// </summary>
public class BattleStatisticsComponent : MonoBehaviour
{
    public GameObject selfList;
    public GameObject enemyList;
    public GameObject itemPrefab;
    public GameObject closeBtn;

    private const float ROW_SPACE = 90f;

    private List<GameObject> mRows = new List<GameObject>();

    void Start()
    {
        UIEventListener.Get(closeBtn).onClick = OnClickClose;
    }

    public void Show(FightStats fightStats)
    {
        foreach (GameObject row in mRows)
        {
            NGUITools.Destroy(row);
        }
        mRows.Clear();

        // The maximum starts at 1, so the bars never divide by zero, and a battle where nobody
        // dealt damage gives empty bars.
        long maxAtk = 1;
        foreach (FightStats.UnitStats unit in fightStats.selfUnitStatsList)
        {
            maxAtk = System.Math.Max(maxAtk, unit.atk);
        }
        foreach (FightStats.UnitStats unit in fightStats.enemyUnitStatsList)
        {
            maxAtk = System.Math.Max(maxAtk, unit.atk);
        }
        ShowSide(selfList, fightStats.selfUnitStatsList, maxAtk);
        ShowSide(enemyList, fightStats.enemyUnitStatsList, maxAtk);
    }

    private void ShowSide(GameObject list, List<FightStats.UnitStats> units, long maxAtk)
    {
        for (int i = 0; i < units.Count; i++)
        {
            FightStats.UnitStats unit = units[i];
            GameObject row = NGUITools.AddChild(list, itemPrefab);
            row.SetActive(true);
            // Row i sits i × 90 below the list origin, so row 0 is at 0 and row 2 at -180.
            row.transform.localPosition = new Vector3(0f, -i * ROW_SPACE, 0f);
            mRows.Add(row);

            // A tid found among the hero records gets a hero icon; any other tid gets a monster
            // icon.
            IconType type = DBStore.instance.getHero((int)unit.tid) != null ? IconType.HeroIcon : IconType.MonsterIcon;
            GameObject icon = PublicFunction.SetPic(PublicFunction.GetComponentByLocalPath<Transform>(row, "Icon").gameObject, (int)unit.tid, 20, 0, 0, type);
            // The icon's collider is turned off, so the icon in a row takes no clicks.
            icon.GetComponent<BoxCollider>().enabled = false;
            PublicFunction.GetComponentByLocalPath<UILabel>(row, "Atk").text = "[b]" + unit.atk;
            PublicFunction.GetComponentByLocalPath<UILabel>(row, "Hurt").text = "[b]" + unit.hurt;
            PublicFunction.GetComponentByLocalPath<UILabel>(row, "Heal").text = "[b]" + unit.heal;
            // The bar shows this unit's share of the top damage: 300 against a top of 1200 gives
            // 0.25.
            PublicFunction.GetComponentByLocalPath<UISlider>(row, "AtkBar").value = (float)unit.atk / maxAtk;
        }
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        gameObject.SetActive(false);
    }
}
