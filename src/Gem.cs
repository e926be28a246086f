/*
 * Fills a GemBasis slot from the tables. InitGem sets the ID, open flag, position and cell,
 * fetches the gem and cell-type rows, builds the gem properties and decides HaveGem; SetGem swaps
 * only the gem. HaveGem is true only for an empty slot (GemID 0) once the player level unlocks the
 * gem feature, and only when the bag holds a positive count of a type-5 item whose gem PropID the
 * cell type accepts.
 */
using UnityEngine;
using Assets.Scripts.View.UI.Hero;
using System.Collections.Generic;
using CALNEREN.Patterns;

public class Gem : GemBasis {

	public Gem (int tid, bool bl, int pos, int cellID) {
		InitGem (tid, bl, pos, cellID);
	}

	public Gem () {
	}

	public void InitGem (int tid, bool bl, int pos, int cellID) {
		GemID = tid;
		OpenGem = bl;
		Pos = pos;
		CellID = cellID;
		// Both lookups are guarded, so an ID with no row keeps the previous row; with GemID 0 that
		// is usually the default empty Gem.
		if (SanGuo.DB.DBStore.instance.GemDic ().ContainsKey (GemID)) {
			GemDB = SanGuo.DB.DBStore.instance.getGem (GemID);
		}
		if (SanGuo.DB.DBStore.instance.GemCellTypeDic ().ContainsKey (CellID)) {
			CellTypeDB = SanGuo.DB.DBStore.instance.getGemCellType (CellID);
		}
		if (GemDB != null) {
			CalculateProperty cal = new CalculateProperty ();
			GemProperty = cal.GemProperty (GemDB);
		}
		HaveGem = JudgeBagGem ();
	}

	public void SetGem (int tid) {
		GemID = tid;
		GemDB = SanGuo.DB.DBStore.instance.getGem (GemID);
		if (GemDB != null) {
			CalculateProperty cal = new CalculateProperty ();
			GemProperty = cal.GemProperty (GemDB);
		}
		HaveGem = JudgeBagGem ();
	}

	/// <summary>
	/// A gem fits when its PropID is among the cell type's AvailableGem entries; a missing gem or
	/// cell row gives false.
	/// </summary>
	public bool JudgeSuitable (int gemID) {
		SanGuo.DB.Gem gem = SanGuo.DB.DBStore.instance.getGem (gemID);
		if (gem != null && CellTypeDB != null && CellTypeDB.AvailableGem.Contains (gem.PropID)) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Recomputes only HaveGem from the current bag contents and leaves the gem data untouched.
	/// </summary>
	public void RefreshGem () {
		HaveGem = JudgeBagGem ();
	}

	bool JudgeBagGem() {
        PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        // The bag values are copied into a list so that they can be indexed.
        List<PlayerBagProxy.PackItem> packItemList = new List<PlayerBagProxy.PackItem>(playerBagProxy.packItems.Values);
		if (GemID == 0 && CommonDefine.PlayerLevelSatisfy (UpdateSytemType.UP_NEWEQUIP_GEM) && packItemList.Count > 0) {
			for (int i = 0; i < packItemList.Count; i++) {
				if (packItemList [i].clientInfo.ItemType == 5 && CellTypeDB != null && CellTypeDB.AvailableGem.Contains (SanGuo.DB.DBStore.instance.getGem (packItemList [i].clientInfo.ItemID).PropID) && packItemList [i].serverInfo.count > 0) {
					return true;
				}
			}
		}
		return false;
	}      
}
