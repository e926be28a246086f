/*
 * Fills one lookup dictionary per game data table, each keyed by int except the SkillSound table,
 * which is keyed by string. Every Load method follows the same order: it builds a path from dbPath
 * and the table name, then clears its member dictionary. It then branches on the shared
 * loadFromXML flag. On one branch it hands the path, the dictionary and the matching list in
 * dbStoreList to LoadCommon. On the other it makes sure that list is filled through LoadXMLData
 * and rebuilds the dictionary from it with GenDicFromList, whose bool becomes the method's result.
 */
using UnityEngine;
using ProtoBuf;

namespace SanGuo.DB
{
    public partial class DBStore
    {
        /// <summary>
        /// Rebuilds mRelicsStrengthDic for the RelicsStrength table and returns the bool of
        /// whichever helper ends the chosen branch, unchanged. Nothing here inspects that result or
        /// the loaded rows, so what a false return means is left to the caller.
        /// </summary>
        public bool LoadRelicsStrength()
        {
         // dbPath is joined to the table name with no separator added. With a dbPath of "Data/"
         // this gives "Data/RelicsStrength", so any separator has to be at the end of dbPath
         // already.
         string fileName = dbPath + "RelicsStrength";
         // The clear comes before the branch, so it runs on both paths and drops entries from an
         // earlier call even when the helper that follows returns false.
         mRelicsStrengthDic.Clear();
         // When loadFromXML is true, the table goes through LoadCommon with fileName. When it is
         // false, the list is filled by LoadXMLData and the dictionary is built from that list.
         if(loadFromXML)
         {
                // int is the dictionary key type and RelicsStrength the row type. The row type is
                // given twice, once as a generic argument and once as a runtime Type, and the list
                // from dbStoreList is passed along with the dictionary.
                return LoadCommon<int, RelicsStrength>(fileName,mRelicsStrengthDic,dbStoreList.listRelicsStrength,typeof(RelicsStrength));
         }
         else
         {
             // The list lives in dbStoreList and outlasts this call. With 0 rows, LoadXMLData
             // runs. If it already holds, say, 120 rows from an earlier call, those rows are kept
             // and only the dictionary is rebuilt from them.
             if(dbStoreList.listRelicsStrength == null || dbStoreList.listRelicsStrength.Count == 0)
             {
				// LoadXMLData receives the bare table name rather than fileName, so any use of
				// dbPath on this path is up to that helper.
				LoadXMLData<RelicsStrength>("RelicsStrength",dbStoreList.listRelicsStrength);
			}
			// This runs whether or not LoadXMLData was just called, so the dictionary is always
			// rebuilt from the list as it stands now. Its bool is the method's result on this
			// branch.
			return this.GenDicFromList<int, RelicsStrength>(mRelicsStrengthDic, dbStoreList.listRelicsStrength, typeof(RelicsStrength));
		}
	}
        /// <summary>
        /// Same sequence as LoadRelicsStrength for the RelicsTask table: clear mRelicsTaskDic, then
        /// either LoadCommon with the dbPath-based name, or fill listRelicsTask if empty and
        /// rebuild with GenDicFromList.
        /// </summary>
        public bool LoadRelicsTask()
        {
         string fileName = dbPath + "RelicsTask";
         mRelicsTaskDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, RelicsTask>(fileName,mRelicsTaskDic,dbStoreList.listRelicsTask,typeof(RelicsTask));
         }
         else
         {
             if(dbStoreList.listRelicsTask == null || dbStoreList.listRelicsTask.Count == 0)
             {
				LoadXMLData<RelicsTask>("RelicsTask",dbStoreList.listRelicsTask);
			}
			return this.GenDicFromList<int, RelicsTask>(mRelicsTaskDic, dbStoreList.listRelicsTask, typeof(RelicsTask));
		}
	}
        /// <summary>
        /// Loads the RelicsUpgrade table into mRelicsUpgradeDic with int keys; the bool returned
        /// comes straight from the helper that ends the chosen branch.
        /// </summary>
        public bool LoadRelicsUpgrade()
        {
         string fileName = dbPath + "RelicsUpgrade";
         mRelicsUpgradeDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, RelicsUpgrade>(fileName,mRelicsUpgradeDic,dbStoreList.listRelicsUpgrade,typeof(RelicsUpgrade));
         }
         else
         {
             // A second call that finds listRelicsUpgrade already filled does not read the data
             // again; it only rebuilds the dictionary from the rows kept in the list.
             if(dbStoreList.listRelicsUpgrade == null || dbStoreList.listRelicsUpgrade.Count == 0)
             {
				LoadXMLData<RelicsUpgrade>("RelicsUpgrade",dbStoreList.listRelicsUpgrade);
			}
			return this.GenDicFromList<int, RelicsUpgrade>(mRelicsUpgradeDic, dbStoreList.listRelicsUpgrade, typeof(RelicsUpgrade));
		}
	}
        /// <summary>
        /// Loads the Rising table. Because the clear precedes the branch, mRisingDic is emptied
        /// even on the LoadCommon path, before it is handed to LoadCommon.
        /// </summary>
        public bool LoadRising()
        {
         string fileName = dbPath + "Rising";
         mRisingDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, Rising>(fileName,mRisingDic,dbStoreList.listRising,typeof(Rising));
         }
         else
         {
             if(dbStoreList.listRising == null || dbStoreList.listRising.Count == 0)
             {
				LoadXMLData<Rising>("Rising",dbStoreList.listRising);
			}
			return this.GenDicFromList<int, Rising>(mRisingDic, dbStoreList.listRising, typeof(Rising));
		}
	}
        /// <summary>
        /// Loads the RoleAvatar table into mRoleAvatarDic keyed by int. The name appears as the
        /// fileName suffix, as the LoadXMLData argument and as the row type, and all three must
        /// change together if the table is renamed.
        /// </summary>
        public bool LoadRoleAvatar()
        {
         string fileName = dbPath + "RoleAvatar";
         mRoleAvatarDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, RoleAvatar>(fileName,mRoleAvatarDic,dbStoreList.listRoleAvatar,typeof(RoleAvatar));
         }
         else
         {
             if(dbStoreList.listRoleAvatar == null || dbStoreList.listRoleAvatar.Count == 0)
             {
				LoadXMLData<RoleAvatar>("RoleAvatar",dbStoreList.listRoleAvatar);
			}
			return this.GenDicFromList<int, RoleAvatar>(mRoleAvatarDic, dbStoreList.listRoleAvatar, typeof(RoleAvatar));
		}
	}
        /// <summary>
        /// Loads the RoleBase table. The same listRoleBase object from dbStoreList goes to
        /// LoadCommon on one branch and to LoadXMLData and GenDicFromList on the other.
        /// </summary>
        public bool LoadRoleBase()
        {
         string fileName = dbPath + "RoleBase";
         mRoleBaseDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, RoleBase>(fileName,mRoleBaseDic,dbStoreList.listRoleBase,typeof(RoleBase));
         }
         else
         {
             if(dbStoreList.listRoleBase == null || dbStoreList.listRoleBase.Count == 0)
             {
				LoadXMLData<RoleBase>("RoleBase",dbStoreList.listRoleBase);
			}
			return this.GenDicFromList<int, RoleBase>(mRoleBaseDic, dbStoreList.listRoleBase, typeof(RoleBase));
		}
	}
        /// <summary>
        /// Loads the RoleExp table into mRoleExpDic. The row type is given both as the generic
        /// argument and as typeof(RoleExp), and every loader here keeps the two identical.
        /// </summary>
        public bool LoadRoleExp()
        {
         string fileName = dbPath + "RoleExp";
         mRoleExpDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, RoleExp>(fileName,mRoleExpDic,dbStoreList.listRoleExp,typeof(RoleExp));
         }
         else
         {
             if(dbStoreList.listRoleExp == null || dbStoreList.listRoleExp.Count == 0)
             {
				LoadXMLData<RoleExp>("RoleExp",dbStoreList.listRoleExp);
			}
			return this.GenDicFromList<int, RoleExp>(mRoleExpDic, dbStoreList.listRoleExp, typeof(RoleExp));
		}
	}
        /// <summary>
        /// Loads the RoleModel table. Calling it again with loadFromXML false and listRoleModel
        /// already filled only clears mRoleModelDic and rebuilds it from that list.
        /// </summary>
        public bool LoadRoleModel()
        {
         string fileName = dbPath + "RoleModel";
         mRoleModelDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, RoleModel>(fileName,mRoleModelDic,dbStoreList.listRoleModel,typeof(RoleModel));
         }
         else
         {
             if(dbStoreList.listRoleModel == null || dbStoreList.listRoleModel.Count == 0)
             {
				LoadXMLData<RoleModel>("RoleModel",dbStoreList.listRoleModel);
			}
			return this.GenDicFromList<int, RoleModel>(mRoleModelDic, dbStoreList.listRoleModel, typeof(RoleModel));
		}
	}
        /// <summary>
        /// Loads the RoleNameBase table into mRoleNameBaseDic with int keys, in the order every
        /// loader here keeps: build the name, clear, branch, fill the list only if empty, rebuild.
        /// </summary>
        public bool LoadRoleNameBase()
        {
         string fileName = dbPath + "RoleNameBase";
         mRoleNameBaseDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, RoleNameBase>(fileName,mRoleNameBaseDic,dbStoreList.listRoleNameBase,typeof(RoleNameBase));
         }
         else
         {
             if(dbStoreList.listRoleNameBase == null || dbStoreList.listRoleNameBase.Count == 0)
             {
				LoadXMLData<RoleNameBase>("RoleNameBase",dbStoreList.listRoleNameBase);
			}
			return this.GenDicFromList<int, RoleNameBase>(mRoleNameBaseDic, dbStoreList.listRoleNameBase, typeof(RoleNameBase));
		}
	}
        /// <summary>
        /// Loads the Rules table. On the LoadXMLData branch, listRules is read only when it holds
        /// no rows, so rows left in it from an earlier call are what mRulesDic is rebuilt from.
        /// </summary>
        public bool LoadRules()
        {
         string fileName = dbPath + "Rules";
         mRulesDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, Rules>(fileName,mRulesDic,dbStoreList.listRules,typeof(Rules));
         }
         else
         {
             if(dbStoreList.listRules == null || dbStoreList.listRules.Count == 0)
             {
				LoadXMLData<Rules>("Rules",dbStoreList.listRules);
			}
			return this.GenDicFromList<int, Rules>(mRulesDic, dbStoreList.listRules, typeof(Rules));
		}
	}
        /// <summary>
        /// Loads the RulesAward table into mRulesAwardDic keyed by int; the method reports true or
        /// false exactly as the final helper does.
        /// </summary>
        public bool LoadRulesAward()
        {
         string fileName = dbPath + "RulesAward";
         mRulesAwardDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, RulesAward>(fileName,mRulesAwardDic,dbStoreList.listRulesAward,typeof(RulesAward));
         }
         else
         {
             if(dbStoreList.listRulesAward == null || dbStoreList.listRulesAward.Count == 0)
             {
				LoadXMLData<RulesAward>("RulesAward",dbStoreList.listRulesAward);
			}
			return this.GenDicFromList<int, RulesAward>(mRulesAwardDic, dbStoreList.listRulesAward, typeof(RulesAward));
		}
	}
        /// <summary>
        /// Loads the Scene table. "Scene" is both the suffix of fileName and the name given to
        /// LoadXMLData, so both branches name the same table.
        /// </summary>
        public bool LoadScene()
        {
         string fileName = dbPath + "Scene";
         mSceneDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, Scene>(fileName,mSceneDic,dbStoreList.listScene,typeof(Scene));
         }
         else
         {
             if(dbStoreList.listScene == null || dbStoreList.listScene.Count == 0)
             {
				LoadXMLData<Scene>("Scene",dbStoreList.listScene);
			}
			return this.GenDicFromList<int, Scene>(mSceneDic, dbStoreList.listScene, typeof(Scene));
		}
	}
        /// <summary>
        /// Loads the SevenDayShop table into mSevenDayShopDic. The dictionary is a member field and
        /// the list sits in dbStoreList, so both outlive this call.
        /// </summary>
        public bool LoadSevenDayShop()
        {
         string fileName = dbPath + "SevenDayShop";
         mSevenDayShopDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SevenDayShop>(fileName,mSevenDayShopDic,dbStoreList.listSevenDayShop,typeof(SevenDayShop));
         }
         else
         {
             if(dbStoreList.listSevenDayShop == null || dbStoreList.listSevenDayShop.Count == 0)
             {
				LoadXMLData<SevenDayShop>("SevenDayShop",dbStoreList.listSevenDayShop);
			}
			return this.GenDicFromList<int, SevenDayShop>(mSevenDayShopDic, dbStoreList.listSevenDayShop, typeof(SevenDayShop));
		}
	}
        /// <summary>
        /// Loads the SevenDayTask table. A null or empty listSevenDayTask is the only case that
        /// triggers LoadXMLData on the non-LoadCommon branch.
        /// </summary>
        public bool LoadSevenDayTask()
        {
         string fileName = dbPath + "SevenDayTask";
         mSevenDayTaskDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SevenDayTask>(fileName,mSevenDayTaskDic,dbStoreList.listSevenDayTask,typeof(SevenDayTask));
         }
         else
         {
             if(dbStoreList.listSevenDayTask == null || dbStoreList.listSevenDayTask.Count == 0)
             {
				LoadXMLData<SevenDayTask>("SevenDayTask",dbStoreList.listSevenDayTask);
			}
			return this.GenDicFromList<int, SevenDayTask>(mSevenDayTaskDic, dbStoreList.listSevenDayTask, typeof(SevenDayTask));
		}
	}
        /// <summary>
        /// Loads the ShareBase table into mShareBaseDic with int keys. The dictionary is cleared
        /// first, so it never mixes entries from this load with those of an earlier one.
        /// </summary>
        public bool LoadShareBase()
        {
         string fileName = dbPath + "ShareBase";
         mShareBaseDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, ShareBase>(fileName,mShareBaseDic,dbStoreList.listShareBase,typeof(ShareBase));
         }
         else
         {
             if(dbStoreList.listShareBase == null || dbStoreList.listShareBase.Count == 0)
             {
				LoadXMLData<ShareBase>("ShareBase",dbStoreList.listShareBase);
			}
			return this.GenDicFromList<int, ShareBase>(mShareBaseDic, dbStoreList.listShareBase, typeof(ShareBase));
		}
	}
        /// <summary>
        /// Loads the ShieldWord table into mShieldWordDic keyed by int, using the same
        /// clear-then-branch order as the other loaders.
        /// </summary>
        public bool LoadShieldWord()
        {
         string fileName = dbPath + "ShieldWord";
         mShieldWordDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, ShieldWord>(fileName,mShieldWordDic,dbStoreList.listShieldWord,typeof(ShieldWord));
         }
         else
         {
             if(dbStoreList.listShieldWord == null || dbStoreList.listShieldWord.Count == 0)
             {
				LoadXMLData<ShieldWord>("ShieldWord",dbStoreList.listShieldWord);
			}
			return this.GenDicFromList<int, ShieldWord>(mShieldWordDic, dbStoreList.listShieldWord, typeof(ShieldWord));
		}
	}
        /// <summary>
        /// Loads the ShopReset table. If a caller relies on a fresh read, listShopReset has to be
        /// empty first, since a filled list is reused as it is.
        /// </summary>
        public bool LoadShopReset()
        {
         string fileName = dbPath + "ShopReset";
         mShopResetDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, ShopReset>(fileName,mShopResetDic,dbStoreList.listShopReset,typeof(ShopReset));
         }
         else
         {
             if(dbStoreList.listShopReset == null || dbStoreList.listShopReset.Count == 0)
             {
				LoadXMLData<ShopReset>("ShopReset",dbStoreList.listShopReset);
			}
			return this.GenDicFromList<int, ShopReset>(mShopResetDic, dbStoreList.listShopReset, typeof(ShopReset));
		}
	}
        /// <summary>
        /// Loads the Shopitem table; the lower-case "item" is used the same way in the file name,
        /// the LoadXMLData name, the list, the dictionary and the type.
        /// </summary>
        public bool LoadShopitem()
        {
         string fileName = dbPath + "Shopitem";
         mShopitemDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, Shopitem>(fileName,mShopitemDic,dbStoreList.listShopitem,typeof(Shopitem));
         }
         else
         {
             if(dbStoreList.listShopitem == null || dbStoreList.listShopitem.Count == 0)
             {
				LoadXMLData<Shopitem>("Shopitem",dbStoreList.listShopitem);
			}
			return this.GenDicFromList<int, Shopitem>(mShopitemDic, dbStoreList.listShopitem, typeof(Shopitem));
		}
	}
        /// <summary>
        /// Loads the Shopturn table into mShopturnDic keyed by int; its two branches end in
        /// LoadCommon and GenDicFromList, as in every loader here.
        /// </summary>
        public bool LoadShopturn()
        {
         string fileName = dbPath + "Shopturn";
         mShopturnDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, Shopturn>(fileName,mShopturnDic,dbStoreList.listShopturn,typeof(Shopturn));
         }
         else
         {
             if(dbStoreList.listShopturn == null || dbStoreList.listShopturn.Count == 0)
             {
				LoadXMLData<Shopturn>("Shopturn",dbStoreList.listShopturn);
			}
			return this.GenDicFromList<int, Shopturn>(mShopturnDic, dbStoreList.listShopturn, typeof(Shopturn));
		}
	}
        /// <summary>
        /// Loads the SignPay table. Two calls in a row with loadFromXML false read the data at most
        /// once, because the second finds listSignPay already filled.
        /// </summary>
        public bool LoadSignPay()
        {
         string fileName = dbPath + "SignPay";
         mSignPayDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SignPay>(fileName,mSignPayDic,dbStoreList.listSignPay,typeof(SignPay));
         }
         else
         {
             if(dbStoreList.listSignPay == null || dbStoreList.listSignPay.Count == 0)
             {
				LoadXMLData<SignPay>("SignPay",dbStoreList.listSignPay);
			}
			return this.GenDicFromList<int, SignPay>(mSignPayDic, dbStoreList.listSignPay, typeof(SignPay));
		}
	}
        /// <summary>
        /// Loads the SignReward table into mSignRewardDic with int keys; the method's bool comes
        /// from LoadCommon or GenDicFromList, not from LoadXMLData.
        /// </summary>
        public bool LoadSignReward()
        {
         string fileName = dbPath + "SignReward";
         mSignRewardDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SignReward>(fileName,mSignRewardDic,dbStoreList.listSignReward,typeof(SignReward));
         }
         else
         {
             if(dbStoreList.listSignReward == null || dbStoreList.listSignReward.Count == 0)
             {
				LoadXMLData<SignReward>("SignReward",dbStoreList.listSignReward);
			}
			return this.GenDicFromList<int, SignReward>(mSignRewardDic, dbStoreList.listSignReward, typeof(SignReward));
		}
	}
        /// <summary>
        /// Loads the Skill table into mSkillDic; this dictionary is separate from those filled by
        /// SkillBase, SkillElement, SkillGift, SkillPoint, SkillSound and SkillTree.
        /// </summary>
        public bool LoadSkill()
        {
         string fileName = dbPath + "Skill";
         mSkillDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, Skill>(fileName,mSkillDic,dbStoreList.listSkill,typeof(Skill));
         }
         else
         {
             if(dbStoreList.listSkill == null || dbStoreList.listSkill.Count == 0)
             {
				LoadXMLData<Skill>("Skill",dbStoreList.listSkill);
			}
			return this.GenDicFromList<int, Skill>(mSkillDic, dbStoreList.listSkill, typeof(Skill));
		}
	}
        /// <summary>
        /// Loads the SkillBase table. The clear of mSkillBaseDic runs before loadFromXML is read,
        /// so it happens on both branches.
        /// </summary>
        public bool LoadSkillBase()
        {
         string fileName = dbPath + "SkillBase";
         mSkillBaseDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SkillBase>(fileName,mSkillBaseDic,dbStoreList.listSkillBase,typeof(SkillBase));
         }
         else
         {
             if(dbStoreList.listSkillBase == null || dbStoreList.listSkillBase.Count == 0)
             {
				LoadXMLData<SkillBase>("SkillBase",dbStoreList.listSkillBase);
			}
			return this.GenDicFromList<int, SkillBase>(mSkillBaseDic, dbStoreList.listSkillBase, typeof(SkillBase));
		}
	}
        /// <summary>
        /// Loads the SkillElement table into mSkillElementDic keyed by int; listSkillElement is
        /// filled only when null or empty and then drives the rebuild.
        /// </summary>
        public bool LoadSkillElement()
        {
         string fileName = dbPath + "SkillElement";
         mSkillElementDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SkillElement>(fileName,mSkillElementDic,dbStoreList.listSkillElement,typeof(SkillElement));
         }
         else
         {
             if(dbStoreList.listSkillElement == null || dbStoreList.listSkillElement.Count == 0)
             {
				LoadXMLData<SkillElement>("SkillElement",dbStoreList.listSkillElement);
			}
			return this.GenDicFromList<int, SkillElement>(mSkillElementDic, dbStoreList.listSkillElement, typeof(SkillElement));
		}
	}
        /// <summary>
        /// Loads the SkillGift table, following the same build-name, clear, branch and rebuild
        /// steps as LoadRelicsStrength.
        /// </summary>
        public bool LoadSkillGift()
        {
         string fileName = dbPath + "SkillGift";
         mSkillGiftDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SkillGift>(fileName,mSkillGiftDic,dbStoreList.listSkillGift,typeof(SkillGift));
         }
         else
         {
             if(dbStoreList.listSkillGift == null || dbStoreList.listSkillGift.Count == 0)
             {
				LoadXMLData<SkillGift>("SkillGift",dbStoreList.listSkillGift);
			}
			return this.GenDicFromList<int, SkillGift>(mSkillGiftDic, dbStoreList.listSkillGift, typeof(SkillGift));
		}
	}
        /// <summary>
        /// Loads the SkillPoint table into mSkillPointDic with int keys; whatever rows
        /// listSkillPoint holds when GenDicFromList runs are the ones the dictionary is rebuilt
        /// from.
        /// </summary>
        public bool LoadSkillPoint()
        {
         string fileName = dbPath + "SkillPoint";
         mSkillPointDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SkillPoint>(fileName,mSkillPointDic,dbStoreList.listSkillPoint,typeof(SkillPoint));
         }
         else
         {
             if(dbStoreList.listSkillPoint == null || dbStoreList.listSkillPoint.Count == 0)
             {
				LoadXMLData<SkillPoint>("SkillPoint",dbStoreList.listSkillPoint);
			}
			return this.GenDicFromList<int, SkillPoint>(mSkillPointDic, dbStoreList.listSkillPoint, typeof(SkillPoint));
		}
	}
        /// <summary>
        /// Loads the SkillSound table, the only loader here whose dictionary key type is string
        /// rather than int.
        /// </summary>
        public bool LoadSkillSound()
        {
         string fileName = dbPath + "SkillSound";
         mSkillSoundDic.Clear();
         if(loadFromXML)
         {
                // This call and the GenDicFromList call below both name string as the key type, so
                // a change of key type means changing both calls together with mSkillSoundDic.
                return LoadCommon<string, SkillSound>(fileName,mSkillSoundDic,dbStoreList.listSkillSound,typeof(SkillSound));
         }
         else
         {
             if(dbStoreList.listSkillSound == null || dbStoreList.listSkillSound.Count == 0)
             {
				LoadXMLData<SkillSound>("SkillSound",dbStoreList.listSkillSound);
			}
			return this.GenDicFromList<string, SkillSound>(mSkillSoundDic, dbStoreList.listSkillSound, typeof(SkillSound));
		}
	}
        /// <summary>
        /// Loads the SkillTree table into mSkillTreeDic keyed by int; as elsewhere, clearing the
        /// dictionary comes before the branch is chosen.
        /// </summary>
        public bool LoadSkillTree()
        {
         string fileName = dbPath + "SkillTree";
         mSkillTreeDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SkillTree>(fileName,mSkillTreeDic,dbStoreList.listSkillTree,typeof(SkillTree));
         }
         else
         {
             if(dbStoreList.listSkillTree == null || dbStoreList.listSkillTree.Count == 0)
             {
				LoadXMLData<SkillTree>("SkillTree",dbStoreList.listSkillTree);
			}
			return this.GenDicFromList<int, SkillTree>(mSkillTreeDic, dbStoreList.listSkillTree, typeof(SkillTree));
		}
	}
        /// <summary>
        /// Loads the Skin table. With loadFromXML false and listSkin already holding rows, no data
        /// is read and the dictionary is rebuilt from those rows.
        /// </summary>
        public bool LoadSkin()
        {
         string fileName = dbPath + "Skin";
         mSkinDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, Skin>(fileName,mSkinDic,dbStoreList.listSkin,typeof(Skin));
         }
         else
         {
             if(dbStoreList.listSkin == null || dbStoreList.listSkin.Count == 0)
             {
				LoadXMLData<Skin>("Skin",dbStoreList.listSkin);
			}
			return this.GenDicFromList<int, Skin>(mSkinDic, dbStoreList.listSkin, typeof(Skin));
		}
	}
        /// <summary>
        /// Loads the SnowmanBase table into mSnowmanBaseDic with int keys, using the shared
        /// loadFromXML flag to choose between LoadCommon and the list-based path.
        /// </summary>
        public bool LoadSnowmanBase()
        {
         string fileName = dbPath + "SnowmanBase";
         mSnowmanBaseDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SnowmanBase>(fileName,mSnowmanBaseDic,dbStoreList.listSnowmanBase,typeof(SnowmanBase));
         }
         else
         {
             if(dbStoreList.listSnowmanBase == null || dbStoreList.listSnowmanBase.Count == 0)
             {
				LoadXMLData<SnowmanBase>("SnowmanBase",dbStoreList.listSnowmanBase);
			}
			return this.GenDicFromList<int, SnowmanBase>(mSnowmanBaseDic, dbStoreList.listSnowmanBase, typeof(SnowmanBase));
		}
	}
        /// <summary>
        /// Loads the SnowmanQuestion table. The list check treats a null listSnowmanQuestion the
        /// same as an empty one and calls LoadXMLData in both cases.
        /// </summary>
        public bool LoadSnowmanQuestion()
        {
         string fileName = dbPath + "SnowmanQuestion";
         mSnowmanQuestionDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SnowmanQuestion>(fileName,mSnowmanQuestionDic,dbStoreList.listSnowmanQuestion,typeof(SnowmanQuestion));
         }
         else
         {
             if(dbStoreList.listSnowmanQuestion == null || dbStoreList.listSnowmanQuestion.Count == 0)
             {
				LoadXMLData<SnowmanQuestion>("SnowmanQuestion",dbStoreList.listSnowmanQuestion);
			}
			return this.GenDicFromList<int, SnowmanQuestion>(mSnowmanQuestionDic, dbStoreList.listSnowmanQuestion, typeof(SnowmanQuestion));
		}
	}
        /// <summary>
        /// Loads the SoulCost table into mSoulCostDic keyed by int; the returned bool is passed
        /// through from the last helper without change.
        /// </summary>
        public bool LoadSoulCost()
        {
         string fileName = dbPath + "SoulCost";
         mSoulCostDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SoulCost>(fileName,mSoulCostDic,dbStoreList.listSoulCost,typeof(SoulCost));
         }
         else
         {
             if(dbStoreList.listSoulCost == null || dbStoreList.listSoulCost.Count == 0)
             {
				LoadXMLData<SoulCost>("SoulCost",dbStoreList.listSoulCost);
			}
			return this.GenDicFromList<int, SoulCost>(mSoulCostDic, dbStoreList.listSoulCost, typeof(SoulCost));
		}
	}
        /// <summary>
        /// Loads the SoulSkill table; the same table name is repeated in fileName, the LoadXMLData
        /// argument and both generic calls.
        /// </summary>
        public bool LoadSoulSkill()
        {
         string fileName = dbPath + "SoulSkill";
         mSoulSkillDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SoulSkill>(fileName,mSoulSkillDic,dbStoreList.listSoulSkill,typeof(SoulSkill));
         }
         else
         {
             if(dbStoreList.listSoulSkill == null || dbStoreList.listSoulSkill.Count == 0)
             {
				LoadXMLData<SoulSkill>("SoulSkill",dbStoreList.listSoulSkill);
			}
			return this.GenDicFromList<int, SoulSkill>(mSoulSkillDic, dbStoreList.listSoulSkill, typeof(SoulSkill));
		}
	}
        /// <summary>
        /// Loads the Sound table into mSoundDic keyed by int. It is a separate table from
        /// SoundGroup and SkillSound, each with its own dictionary and list.
        /// </summary>
        public bool LoadSound()
        {
         string fileName = dbPath + "Sound";
         mSoundDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, Sound>(fileName,mSoundDic,dbStoreList.listSound,typeof(Sound));
         }
         else
         {
             if(dbStoreList.listSound == null || dbStoreList.listSound.Count == 0)
             {
				LoadXMLData<Sound>("Sound",dbStoreList.listSound);
			}
			return this.GenDicFromList<int, Sound>(mSoundDic, dbStoreList.listSound, typeof(Sound));
		}
	}
        /// <summary>
        /// Loads the SoundGroup table. mSoundGroupDic is emptied first, so after the call it holds
        /// only what the chosen helper put into it.
        /// </summary>
        public bool LoadSoundGroup()
        {
         string fileName = dbPath + "SoundGroup";
         mSoundGroupDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SoundGroup>(fileName,mSoundGroupDic,dbStoreList.listSoundGroup,typeof(SoundGroup));
         }
         else
         {
             if(dbStoreList.listSoundGroup == null || dbStoreList.listSoundGroup.Count == 0)
             {
				LoadXMLData<SoundGroup>("SoundGroup",dbStoreList.listSoundGroup);
			}
			return this.GenDicFromList<int, SoundGroup>(mSoundGroupDic, dbStoreList.listSoundGroup, typeof(SoundGroup));
		}
	}
        /// <summary>
        /// Loads the SpeBase table into mSpeBaseDic with int keys, in the same step order as every
        /// other loader here.
        /// </summary>
        public bool LoadSpeBase()
        {
         string fileName = dbPath + "SpeBase";
         mSpeBaseDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SpeBase>(fileName,mSpeBaseDic,dbStoreList.listSpeBase,typeof(SpeBase));
         }
         else
         {
             if(dbStoreList.listSpeBase == null || dbStoreList.listSpeBase.Count == 0)
             {
				LoadXMLData<SpeBase>("SpeBase",dbStoreList.listSpeBase);
			}
			return this.GenDicFromList<int, SpeBase>(mSpeBaseDic, dbStoreList.listSpeBase, typeof(SpeBase));
		}
	}
        /// <summary>
        /// Loads the SpeRefCost table. listSpeRefCost is read from data only when empty, and
        /// mSpeRefCostDic is rebuilt from it every time this branch runs.
        /// </summary>
        public bool LoadSpeRefCost()
        {
         string fileName = dbPath + "SpeRefCost";
         mSpeRefCostDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SpeRefCost>(fileName,mSpeRefCostDic,dbStoreList.listSpeRefCost,typeof(SpeRefCost));
         }
         else
         {
             if(dbStoreList.listSpeRefCost == null || dbStoreList.listSpeRefCost.Count == 0)
             {
				LoadXMLData<SpeRefCost>("SpeRefCost",dbStoreList.listSpeRefCost);
			}
			return this.GenDicFromList<int, SpeRefCost>(mSpeRefCostDic, dbStoreList.listSpeRefCost, typeof(SpeRefCost));
		}
	}
        /// <summary>
        /// Loads the SpiritPurchase table into mSpiritPurchaseDic keyed by int; the bool result
        /// reports the outcome of LoadCommon or GenDicFromList.
        /// </summary>
        public bool LoadSpiritPurchase()
        {
         string fileName = dbPath + "SpiritPurchase";
         mSpiritPurchaseDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SpiritPurchase>(fileName,mSpiritPurchaseDic,dbStoreList.listSpiritPurchase,typeof(SpiritPurchase));
         }
         else
         {
             if(dbStoreList.listSpiritPurchase == null || dbStoreList.listSpiritPurchase.Count == 0)
             {
				LoadXMLData<SpiritPurchase>("SpiritPurchase",dbStoreList.listSpiritPurchase);
			}
			return this.GenDicFromList<int, SpiritPurchase>(mSpiritPurchaseDic, dbStoreList.listSpiritPurchase, typeof(SpiritPurchase));
		}
	}
        /// <summary>
        /// Loads the StaminaPurchase table, clearing mStaminaPurchaseDic before either branch so
        /// that no earlier entries remain ahead of the new load.
        /// </summary>
        public bool LoadStaminaPurchase()
        {
         string fileName = dbPath + "StaminaPurchase";
         mStaminaPurchaseDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, StaminaPurchase>(fileName,mStaminaPurchaseDic,dbStoreList.listStaminaPurchase,typeof(StaminaPurchase));
         }
         else
         {
             if(dbStoreList.listStaminaPurchase == null || dbStoreList.listStaminaPurchase.Count == 0)
             {
				LoadXMLData<StaminaPurchase>("StaminaPurchase",dbStoreList.listStaminaPurchase);
			}
			return this.GenDicFromList<int, StaminaPurchase>(mStaminaPurchaseDic, dbStoreList.listStaminaPurchase, typeof(StaminaPurchase));
		}
	}
        /// <summary>
        /// Loads the StaminaReward table into mStaminaRewardDic keyed by int; a list already filled
        /// in dbStoreList is reused rather than read again.
        /// </summary>
        public bool LoadStaminaReward()
        {
         string fileName = dbPath + "StaminaReward";
         mStaminaRewardDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, StaminaReward>(fileName,mStaminaRewardDic,dbStoreList.listStaminaReward,typeof(StaminaReward));
         }
         else
         {
             if(dbStoreList.listStaminaReward == null || dbStoreList.listStaminaReward.Count == 0)
             {
				LoadXMLData<StaminaReward>("StaminaReward",dbStoreList.listStaminaReward);
			}
			return this.GenDicFromList<int, StaminaReward>(mStaminaRewardDic, dbStoreList.listStaminaReward, typeof(StaminaReward));
		}
	}
        /// <summary>
        /// Loads the StarCondition table, passing its list and dictionary together to LoadCommon,
        /// or rebuilding the dictionary from the list with GenDicFromList.
        /// </summary>
        public bool LoadStarCondition()
        {
         string fileName = dbPath + "StarCondition";
         mStarConditionDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, StarCondition>(fileName,mStarConditionDic,dbStoreList.listStarCondition,typeof(StarCondition));
         }
         else
         {
             if(dbStoreList.listStarCondition == null || dbStoreList.listStarCondition.Count == 0)
             {
				LoadXMLData<StarCondition>("StarCondition",dbStoreList.listStarCondition);
			}
			return this.GenDicFromList<int, StarCondition>(mStarConditionDic, dbStoreList.listStarCondition, typeof(StarCondition));
		}
	}
        /// <summary>
        /// Loads the SysSwitch table into mSysSwitchDic keyed by int, with the usual fill-if-empty
        /// check on listSysSwitch before the rebuild.
        /// </summary>
        public bool LoadSysSwitch()
        {
         string fileName = dbPath + "SysSwitch";
         mSysSwitchDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SysSwitch>(fileName,mSysSwitchDic,dbStoreList.listSysSwitch,typeof(SysSwitch));
         }
         else
         {
             if(dbStoreList.listSysSwitch == null || dbStoreList.listSysSwitch.Count == 0)
             {
				LoadXMLData<SysSwitch>("SysSwitch",dbStoreList.listSysSwitch);
			}
			return this.GenDicFromList<int, SysSwitch>(mSysSwitchDic, dbStoreList.listSysSwitch, typeof(SysSwitch));
		}
	}
        /// <summary>
        /// Loads the Talent table. It uses its own mTalentDic and listTalent, separate from the
        /// TalentBase, TalentDrawChooseItem, TalentDrawFirst and TalentSkill tables.
        /// </summary>
        public bool LoadTalent()
        {
         string fileName = dbPath + "Talent";
         mTalentDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, Talent>(fileName,mTalentDic,dbStoreList.listTalent,typeof(Talent));
         }
         else
         {
             if(dbStoreList.listTalent == null || dbStoreList.listTalent.Count == 0)
             {
				LoadXMLData<Talent>("Talent",dbStoreList.listTalent);
			}
			return this.GenDicFromList<int, Talent>(mTalentDic, dbStoreList.listTalent, typeof(Talent));
		}
	}
        /// <summary>
        /// Loads the TalentBase table into mTalentBaseDic with int keys; as in every loader, the
        /// dictionary is cleared before the branch is chosen.
        /// </summary>
        public bool LoadTalentBase()
        {
         string fileName = dbPath + "TalentBase";
         mTalentBaseDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, TalentBase>(fileName,mTalentBaseDic,dbStoreList.listTalentBase,typeof(TalentBase));
         }
         else
         {
             if(dbStoreList.listTalentBase == null || dbStoreList.listTalentBase.Count == 0)
             {
				LoadXMLData<TalentBase>("TalentBase",dbStoreList.listTalentBase);
			}
			return this.GenDicFromList<int, TalentBase>(mTalentBaseDic, dbStoreList.listTalentBase, typeof(TalentBase));
		}
	}
        /// <summary>
        /// Loads the TalentDrawChooseItem table. The name is long, but the pattern is the same:
        /// build the path, clear, then LoadCommon or fill-if-empty and GenDicFromList.
        /// </summary>
        public bool LoadTalentDrawChooseItem()
        {
         string fileName = dbPath + "TalentDrawChooseItem";
         mTalentDrawChooseItemDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, TalentDrawChooseItem>(fileName,mTalentDrawChooseItemDic,dbStoreList.listTalentDrawChooseItem,typeof(TalentDrawChooseItem));
         }
         else
         {
             if(dbStoreList.listTalentDrawChooseItem == null || dbStoreList.listTalentDrawChooseItem.Count == 0)
             {
				LoadXMLData<TalentDrawChooseItem>("TalentDrawChooseItem",dbStoreList.listTalentDrawChooseItem);
			}
			return this.GenDicFromList<int, TalentDrawChooseItem>(mTalentDrawChooseItemDic, dbStoreList.listTalentDrawChooseItem, typeof(TalentDrawChooseItem));
		}
	}
        /// <summary>
        /// Loads the TalentDrawFirst table into mTalentDrawFirstDic keyed by int; its result is the
        /// bool of the helper that ends the branch.
        /// </summary>
        public bool LoadTalentDrawFirst()
        {
         string fileName = dbPath + "TalentDrawFirst";
         mTalentDrawFirstDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, TalentDrawFirst>(fileName,mTalentDrawFirstDic,dbStoreList.listTalentDrawFirst,typeof(TalentDrawFirst));
         }
         else
         {
             if(dbStoreList.listTalentDrawFirst == null || dbStoreList.listTalentDrawFirst.Count == 0)
             {
				LoadXMLData<TalentDrawFirst>("TalentDrawFirst",dbStoreList.listTalentDrawFirst);
			}
			return this.GenDicFromList<int, TalentDrawFirst>(mTalentDrawFirstDic, dbStoreList.listTalentDrawFirst, typeof(TalentDrawFirst));
		}
	}
        /// <summary>
        /// Loads the TalentSkill table. listTalentSkill is read through LoadXMLData only when null
        /// or empty, and the dictionary is rebuilt from it.
        /// </summary>
        public bool LoadTalentSkill()
        {
         string fileName = dbPath + "TalentSkill";
         mTalentSkillDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, TalentSkill>(fileName,mTalentSkillDic,dbStoreList.listTalentSkill,typeof(TalentSkill));
         }
         else
         {
             if(dbStoreList.listTalentSkill == null || dbStoreList.listTalentSkill.Count == 0)
             {
				LoadXMLData<TalentSkill>("TalentSkill",dbStoreList.listTalentSkill);
			}
			return this.GenDicFromList<int, TalentSkill>(mTalentSkillDic, dbStoreList.listTalentSkill, typeof(TalentSkill));
		}
	}
        /// <summary>
        /// Loads the Task table into mTaskDic. Task here is the data row type named in the generic
        /// arguments and typeof, keyed by int.
        /// </summary>
        public bool LoadTask()
        {
         string fileName = dbPath + "Task";
         mTaskDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, Task>(fileName,mTaskDic,dbStoreList.listTask,typeof(Task));
         }
         else
         {
             if(dbStoreList.listTask == null || dbStoreList.listTask.Count == 0)
             {
				LoadXMLData<Task>("Task",dbStoreList.listTask);
			}
			return this.GenDicFromList<int, Task>(mTaskDic, dbStoreList.listTask, typeof(Task));
		}
	}
        /// <summary>
        /// Loads the TaskType table into mTaskTypeDic keyed by int; like every loader in this
        /// class, it can be called again to rebuild the dictionary, reusing a filled list.
        /// </summary>
        public bool LoadTaskType()
        {
         string fileName = dbPath + "TaskType";
         mTaskTypeDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, TaskType>(fileName,mTaskTypeDic,dbStoreList.listTaskType,typeof(TaskType));
         }
         else
         {
             if(dbStoreList.listTaskType == null || dbStoreList.listTaskType.Count == 0)
             {
				LoadXMLData<TaskType>("TaskType",dbStoreList.listTaskType);
			}
			return this.GenDicFromList<int, TaskType>(mTaskTypeDic, dbStoreList.listTaskType, typeof(TaskType));
		}
	}
    }
}
