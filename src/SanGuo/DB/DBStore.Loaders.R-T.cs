using UnityEngine;
using ProtoBuf;

namespace SanGuo.DB
{
    public partial class DBStore
    {
        /// <summary>
        /// Rebuilds mRelicsStrengthDic from the RelicsStrength table and returns whatever the
        /// chosen loader returns. Every Load method in this file follows these same steps and
        /// differs only in table name, list, dictionary and key type.
        /// </summary>
        public bool LoadRelicsStrength()
        {
         // Only the LoadCommon branch reads this path. The other branch passes the bare table name
         // to LoadXMLData instead.
         string pbPath = dbPath + "RelicsStrength";
         // Cleared before either branch, so rows from an earlier call are gone before the table is
         // read again. Calling this twice rebuilds the dictionary rather than adding to it.
         mRelicsStrengthDic.Clear();
         // When loadFromXML is true, the table goes through LoadCommon with pbPath. When it is
         // false, the list is filled by LoadXMLData and the dictionary is built from that list.
         if(loadFromXML)
         {
                // The int key type here must match the key the rows are indexed by. SkillSound is
                // the only table in this file keyed by string.
                return LoadCommon<int, RelicsStrength>(pbPath,mRelicsStrengthDic,dbStoreList.listRelicsStrength,typeof(RelicsStrength));
         }
         else
         {
             // The table is read only when the list is null or empty. A list filled by an earlier
             // call is reused as it is, so a second call rebuilds the dictionary from the same
             // rows without reading the table again.
             if(dbStoreList.listRelicsStrength == null || dbStoreList.listRelicsStrength.Count == 0)
             {
				LoadXMLData<RelicsStrength>("RelicsStrength",dbStoreList.listRelicsStrength);
			}
			// This must come after the list fill, because the dictionary is built only from the
			// list's contents. The return value of GenDicFromList is what the caller sees.
			return this.GenDicFromList<int, RelicsStrength>(mRelicsStrengthDic, dbStoreList.listRelicsStrength, typeof(RelicsStrength));
		}
	}
        /// <summary>
        /// Same steps as LoadRelicsStrength, for the RelicsTask table, with int keys into
        /// mRelicsTaskDic.
        /// </summary>
        public bool LoadRelicsTask()
        {
         string pbPath = dbPath + "RelicsTask";
         mRelicsTaskDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, RelicsTask>(pbPath,mRelicsTaskDic,dbStoreList.listRelicsTask,typeof(RelicsTask));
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
        /// Same steps as LoadRelicsStrength, for the RelicsUpgrade table, with int keys into
        /// mRelicsUpgradeDic.
        /// </summary>
        public bool LoadRelicsUpgrade()
        {
         string pbPath = dbPath + "RelicsUpgrade";
         mRelicsUpgradeDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, RelicsUpgrade>(pbPath,mRelicsUpgradeDic,dbStoreList.listRelicsUpgrade,typeof(RelicsUpgrade));
         }
         else
         {
             if(dbStoreList.listRelicsUpgrade == null || dbStoreList.listRelicsUpgrade.Count == 0)
             {
				LoadXMLData<RelicsUpgrade>("RelicsUpgrade",dbStoreList.listRelicsUpgrade);
			}
			return this.GenDicFromList<int, RelicsUpgrade>(mRelicsUpgradeDic, dbStoreList.listRelicsUpgrade, typeof(RelicsUpgrade));
		}
	}
        /// <summary>
        /// Same steps as LoadRelicsStrength, for the Rising table, with int keys into mRisingDic.
        /// </summary>
        public bool LoadRising()
        {
         string pbPath = dbPath + "Rising";
         mRisingDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, Rising>(pbPath,mRisingDic,dbStoreList.listRising,typeof(Rising));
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
        /// Same steps as LoadRelicsStrength, for the RoleAvatar table, with int keys into
        /// mRoleAvatarDic.
        /// </summary>
        public bool LoadRoleAvatar()
        {
         string pbPath = dbPath + "RoleAvatar";
         mRoleAvatarDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, RoleAvatar>(pbPath,mRoleAvatarDic,dbStoreList.listRoleAvatar,typeof(RoleAvatar));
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
        /// Same steps as LoadRelicsStrength, for the RoleBase table, with int keys into
        /// mRoleBaseDic.
        /// </summary>
        public bool LoadRoleBase()
        {
         string pbPath = dbPath + "RoleBase";
         mRoleBaseDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, RoleBase>(pbPath,mRoleBaseDic,dbStoreList.listRoleBase,typeof(RoleBase));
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
        /// Same steps as LoadRelicsStrength, for the RoleExp table, with int keys into mRoleExpDic.
        /// </summary>
        public bool LoadRoleExp()
        {
         string pbPath = dbPath + "RoleExp";
         mRoleExpDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, RoleExp>(pbPath,mRoleExpDic,dbStoreList.listRoleExp,typeof(RoleExp));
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
        /// Same steps as LoadRelicsStrength, for the RoleModel table, with int keys into
        /// mRoleModelDic.
        /// </summary>
        public bool LoadRoleModel()
        {
         string pbPath = dbPath + "RoleModel";
         mRoleModelDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, RoleModel>(pbPath,mRoleModelDic,dbStoreList.listRoleModel,typeof(RoleModel));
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
        /// Same steps as LoadRelicsStrength, for the RoleNameBase table, with int keys into
        /// mRoleNameBaseDic.
        /// </summary>
        public bool LoadRoleNameBase()
        {
         string pbPath = dbPath + "RoleNameBase";
         mRoleNameBaseDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, RoleNameBase>(pbPath,mRoleNameBaseDic,dbStoreList.listRoleNameBase,typeof(RoleNameBase));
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
        /// Same steps as LoadRelicsStrength, for the Rules table, with int keys into mRulesDic.
        /// </summary>
        public bool LoadRules()
        {
         string pbPath = dbPath + "Rules";
         mRulesDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, Rules>(pbPath,mRulesDic,dbStoreList.listRules,typeof(Rules));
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
        /// Same steps as LoadRelicsStrength, for the RulesAward table, with int keys into
        /// mRulesAwardDic.
        /// </summary>
        public bool LoadRulesAward()
        {
         string pbPath = dbPath + "RulesAward";
         mRulesAwardDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, RulesAward>(pbPath,mRulesAwardDic,dbStoreList.listRulesAward,typeof(RulesAward));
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
        /// Same steps as LoadRelicsStrength, for the Scene table, with int keys into mSceneDic.
        /// </summary>
        public bool LoadScene()
        {
         string pbPath = dbPath + "Scene";
         mSceneDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, Scene>(pbPath,mSceneDic,dbStoreList.listScene,typeof(Scene));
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
        /// Same steps as LoadRelicsStrength, for the SevenDayShop table, with int keys into
        /// mSevenDayShopDic.
        /// </summary>
        public bool LoadSevenDayShop()
        {
         string pbPath = dbPath + "SevenDayShop";
         mSevenDayShopDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SevenDayShop>(pbPath,mSevenDayShopDic,dbStoreList.listSevenDayShop,typeof(SevenDayShop));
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
        /// Same steps as LoadRelicsStrength, for the SevenDayTask table, with int keys into
        /// mSevenDayTaskDic.
        /// </summary>
        public bool LoadSevenDayTask()
        {
         string pbPath = dbPath + "SevenDayTask";
         mSevenDayTaskDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SevenDayTask>(pbPath,mSevenDayTaskDic,dbStoreList.listSevenDayTask,typeof(SevenDayTask));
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
        /// Same steps as LoadRelicsStrength, for the ShareBase table, with int keys into
        /// mShareBaseDic.
        /// </summary>
        public bool LoadShareBase()
        {
         string pbPath = dbPath + "ShareBase";
         mShareBaseDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, ShareBase>(pbPath,mShareBaseDic,dbStoreList.listShareBase,typeof(ShareBase));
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
        /// Same steps as LoadRelicsStrength, for the ShieldWord table, with int keys into
        /// mShieldWordDic.
        /// </summary>
        public bool LoadShieldWord()
        {
         string pbPath = dbPath + "ShieldWord";
         mShieldWordDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, ShieldWord>(pbPath,mShieldWordDic,dbStoreList.listShieldWord,typeof(ShieldWord));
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
        /// Same steps as LoadRelicsStrength, for the ShopReset table, with int keys into
        /// mShopResetDic.
        /// </summary>
        public bool LoadShopReset()
        {
         string pbPath = dbPath + "ShopReset";
         mShopResetDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, ShopReset>(pbPath,mShopResetDic,dbStoreList.listShopReset,typeof(ShopReset));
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
        /// Same steps as LoadRelicsStrength, for the Shopitem table, with int keys into
        /// mShopitemDic. The lower-case "item" is part of the table name and the path built from
        /// it.
        /// </summary>
        public bool LoadShopitem()
        {
         string pbPath = dbPath + "Shopitem";
         mShopitemDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, Shopitem>(pbPath,mShopitemDic,dbStoreList.listShopitem,typeof(Shopitem));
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
        /// Same steps as LoadRelicsStrength, for the Shopturn table, with int keys into
        /// mShopturnDic. The table name keeps its lower-case "turn".
        /// </summary>
        public bool LoadShopturn()
        {
         string pbPath = dbPath + "Shopturn";
         mShopturnDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, Shopturn>(pbPath,mShopturnDic,dbStoreList.listShopturn,typeof(Shopturn));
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
        /// Same steps as LoadRelicsStrength, for the SignPay table, with int keys into mSignPayDic.
        /// </summary>
        public bool LoadSignPay()
        {
         string pbPath = dbPath + "SignPay";
         mSignPayDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SignPay>(pbPath,mSignPayDic,dbStoreList.listSignPay,typeof(SignPay));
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
        /// Same steps as LoadRelicsStrength, for the SignReward table, with int keys into
        /// mSignRewardDic.
        /// </summary>
        public bool LoadSignReward()
        {
         string pbPath = dbPath + "SignReward";
         mSignRewardDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SignReward>(pbPath,mSignRewardDic,dbStoreList.listSignReward,typeof(SignReward));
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
        /// Same steps as LoadRelicsStrength, for the Skill table, with int keys into mSkillDic.
        /// </summary>
        public bool LoadSkill()
        {
         string pbPath = dbPath + "Skill";
         mSkillDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, Skill>(pbPath,mSkillDic,dbStoreList.listSkill,typeof(Skill));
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
        /// Same steps as LoadRelicsStrength, for the SkillBase table, with int keys into
        /// mSkillBaseDic.
        /// </summary>
        public bool LoadSkillBase()
        {
         string pbPath = dbPath + "SkillBase";
         mSkillBaseDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SkillBase>(pbPath,mSkillBaseDic,dbStoreList.listSkillBase,typeof(SkillBase));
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
        /// Same steps as LoadRelicsStrength, for the SkillElement table, with int keys into
        /// mSkillElementDic.
        /// </summary>
        public bool LoadSkillElement()
        {
         string pbPath = dbPath + "SkillElement";
         mSkillElementDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SkillElement>(pbPath,mSkillElementDic,dbStoreList.listSkillElement,typeof(SkillElement));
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
        /// Same steps as LoadRelicsStrength, for the SkillGift table, with int keys into
        /// mSkillGiftDic.
        /// </summary>
        public bool LoadSkillGift()
        {
         string pbPath = dbPath + "SkillGift";
         mSkillGiftDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SkillGift>(pbPath,mSkillGiftDic,dbStoreList.listSkillGift,typeof(SkillGift));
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
        /// Same steps as LoadRelicsStrength, for the SkillPoint table, with int keys into
        /// mSkillPointDic.
        /// </summary>
        public bool LoadSkillPoint()
        {
         string pbPath = dbPath + "SkillPoint";
         mSkillPointDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SkillPoint>(pbPath,mSkillPointDic,dbStoreList.listSkillPoint,typeof(SkillPoint));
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
        /// Same steps as LoadRelicsStrength, but this is the one table in this file keyed by string
        /// instead of int.
        /// </summary>
        public bool LoadSkillSound()
        {
         string pbPath = dbPath + "SkillSound";
         mSkillSoundDic.Clear();
         if(loadFromXML)
         {
                // The string key type must match mSkillSoundDic's declared key type. Copying the
                // int form used by the other tables would not fit this dictionary.
                return LoadCommon<string, SkillSound>(pbPath,mSkillSoundDic,dbStoreList.listSkillSound,typeof(SkillSound));
         }
         else
         {
             if(dbStoreList.listSkillSound == null || dbStoreList.listSkillSound.Count == 0)
             {
				LoadXMLData<SkillSound>("SkillSound",dbStoreList.listSkillSound);
			}
			// This also uses string keys, so both branches index SkillSound rows the same way.
			return this.GenDicFromList<string, SkillSound>(mSkillSoundDic, dbStoreList.listSkillSound, typeof(SkillSound));
		}
	}
        /// <summary>
        /// Same steps as LoadRelicsStrength, for the SkillTree table, with int keys into
        /// mSkillTreeDic.
        /// </summary>
        public bool LoadSkillTree()
        {
         string pbPath = dbPath + "SkillTree";
         mSkillTreeDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SkillTree>(pbPath,mSkillTreeDic,dbStoreList.listSkillTree,typeof(SkillTree));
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
        /// Same steps as LoadRelicsStrength, for the Skin table, with int keys into mSkinDic.
        /// </summary>
        public bool LoadSkin()
        {
         string pbPath = dbPath + "Skin";
         mSkinDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, Skin>(pbPath,mSkinDic,dbStoreList.listSkin,typeof(Skin));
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
        /// Same steps as LoadRelicsStrength, for the SnowmanBase table, with int keys into
        /// mSnowmanBaseDic.
        /// </summary>
        public bool LoadSnowmanBase()
        {
         string pbPath = dbPath + "SnowmanBase";
         mSnowmanBaseDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SnowmanBase>(pbPath,mSnowmanBaseDic,dbStoreList.listSnowmanBase,typeof(SnowmanBase));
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
        /// Same steps as LoadRelicsStrength, for the SnowmanQuestion table, with int keys into
        /// mSnowmanQuestionDic.
        /// </summary>
        public bool LoadSnowmanQuestion()
        {
         string pbPath = dbPath + "SnowmanQuestion";
         mSnowmanQuestionDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SnowmanQuestion>(pbPath,mSnowmanQuestionDic,dbStoreList.listSnowmanQuestion,typeof(SnowmanQuestion));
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
        /// Same steps as LoadRelicsStrength, for the SoulCost table, with int keys into
        /// mSoulCostDic.
        /// </summary>
        public bool LoadSoulCost()
        {
         string pbPath = dbPath + "SoulCost";
         mSoulCostDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SoulCost>(pbPath,mSoulCostDic,dbStoreList.listSoulCost,typeof(SoulCost));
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
        /// Same steps as LoadRelicsStrength, for the SoulSkill table, with int keys into
        /// mSoulSkillDic.
        /// </summary>
        public bool LoadSoulSkill()
        {
         string pbPath = dbPath + "SoulSkill";
         mSoulSkillDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SoulSkill>(pbPath,mSoulSkillDic,dbStoreList.listSoulSkill,typeof(SoulSkill));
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
        /// Same steps as LoadRelicsStrength, for the Sound table. Unlike SkillSound, it uses int
        /// keys into mSoundDic.
        /// </summary>
        public bool LoadSound()
        {
         string pbPath = dbPath + "Sound";
         mSoundDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, Sound>(pbPath,mSoundDic,dbStoreList.listSound,typeof(Sound));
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
        /// Same steps as LoadRelicsStrength, for the SoundGroup table, with int keys into
        /// mSoundGroupDic.
        /// </summary>
        public bool LoadSoundGroup()
        {
         string pbPath = dbPath + "SoundGroup";
         mSoundGroupDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SoundGroup>(pbPath,mSoundGroupDic,dbStoreList.listSoundGroup,typeof(SoundGroup));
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
        /// Same steps as LoadRelicsStrength, for the SpeBase table, with int keys into mSpeBaseDic.
        /// </summary>
        public bool LoadSpeBase()
        {
         string pbPath = dbPath + "SpeBase";
         mSpeBaseDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SpeBase>(pbPath,mSpeBaseDic,dbStoreList.listSpeBase,typeof(SpeBase));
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
        /// Same steps as LoadRelicsStrength, for the SpeRefCost table, with int keys into
        /// mSpeRefCostDic.
        /// </summary>
        public bool LoadSpeRefCost()
        {
         string pbPath = dbPath + "SpeRefCost";
         mSpeRefCostDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SpeRefCost>(pbPath,mSpeRefCostDic,dbStoreList.listSpeRefCost,typeof(SpeRefCost));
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
        /// Same steps as LoadRelicsStrength, for the SpiritPurchase table, with int keys into
        /// mSpiritPurchaseDic.
        /// </summary>
        public bool LoadSpiritPurchase()
        {
         string pbPath = dbPath + "SpiritPurchase";
         mSpiritPurchaseDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SpiritPurchase>(pbPath,mSpiritPurchaseDic,dbStoreList.listSpiritPurchase,typeof(SpiritPurchase));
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
        /// Same steps as LoadRelicsStrength, for the StaminaPurchase table, with int keys into
        /// mStaminaPurchaseDic.
        /// </summary>
        public bool LoadStaminaPurchase()
        {
         string pbPath = dbPath + "StaminaPurchase";
         mStaminaPurchaseDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, StaminaPurchase>(pbPath,mStaminaPurchaseDic,dbStoreList.listStaminaPurchase,typeof(StaminaPurchase));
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
        /// Same steps as LoadRelicsStrength, for the StaminaReward table, with int keys into
        /// mStaminaRewardDic.
        /// </summary>
        public bool LoadStaminaReward()
        {
         string pbPath = dbPath + "StaminaReward";
         mStaminaRewardDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, StaminaReward>(pbPath,mStaminaRewardDic,dbStoreList.listStaminaReward,typeof(StaminaReward));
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
        /// Same steps as LoadRelicsStrength, for the StarCondition table, with int keys into
        /// mStarConditionDic.
        /// </summary>
        public bool LoadStarCondition()
        {
         string pbPath = dbPath + "StarCondition";
         mStarConditionDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, StarCondition>(pbPath,mStarConditionDic,dbStoreList.listStarCondition,typeof(StarCondition));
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
        /// Same steps as LoadRelicsStrength, for the SysSwitch table, with int keys into
        /// mSysSwitchDic.
        /// </summary>
        public bool LoadSysSwitch()
        {
         string pbPath = dbPath + "SysSwitch";
         mSysSwitchDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, SysSwitch>(pbPath,mSysSwitchDic,dbStoreList.listSysSwitch,typeof(SysSwitch));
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
        /// Same steps as LoadRelicsStrength, for the Talent table, with int keys into mTalentDic.
        /// </summary>
        public bool LoadTalent()
        {
         string pbPath = dbPath + "Talent";
         mTalentDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, Talent>(pbPath,mTalentDic,dbStoreList.listTalent,typeof(Talent));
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
        /// Same steps as LoadRelicsStrength, for the TalentBase table, with int keys into
        /// mTalentBaseDic.
        /// </summary>
        public bool LoadTalentBase()
        {
         string pbPath = dbPath + "TalentBase";
         mTalentBaseDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, TalentBase>(pbPath,mTalentBaseDic,dbStoreList.listTalentBase,typeof(TalentBase));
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
        /// Same steps as LoadRelicsStrength, for the TalentDrawChooseItem table, with int keys into
        /// mTalentDrawChooseItemDic.
        /// </summary>
        public bool LoadTalentDrawChooseItem()
        {
         string pbPath = dbPath + "TalentDrawChooseItem";
         mTalentDrawChooseItemDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, TalentDrawChooseItem>(pbPath,mTalentDrawChooseItemDic,dbStoreList.listTalentDrawChooseItem,typeof(TalentDrawChooseItem));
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
        /// Same steps as LoadRelicsStrength, for the TalentDrawFirst table, with int keys into
        /// mTalentDrawFirstDic.
        /// </summary>
        public bool LoadTalentDrawFirst()
        {
         string pbPath = dbPath + "TalentDrawFirst";
         mTalentDrawFirstDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, TalentDrawFirst>(pbPath,mTalentDrawFirstDic,dbStoreList.listTalentDrawFirst,typeof(TalentDrawFirst));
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
        /// Same steps as LoadRelicsStrength, for the TalentSkill table, with int keys into
        /// mTalentSkillDic.
        /// </summary>
        public bool LoadTalentSkill()
        {
         string pbPath = dbPath + "TalentSkill";
         mTalentSkillDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, TalentSkill>(pbPath,mTalentSkillDic,dbStoreList.listTalentSkill,typeof(TalentSkill));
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
        /// Same steps as LoadRelicsStrength, for the Task table, with int keys into mTaskDic. Task
        /// here is this namespace's row type, as used in both branches.
        /// </summary>
        public bool LoadTask()
        {
         string pbPath = dbPath + "Task";
         mTaskDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, Task>(pbPath,mTaskDic,dbStoreList.listTask,typeof(Task));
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
        /// Same steps as LoadRelicsStrength, for the TaskType table, with int keys into
        /// mTaskTypeDic.
        /// </summary>
        public bool LoadTaskType()
        {
         string pbPath = dbPath + "TaskType";
         mTaskTypeDic.Clear();
         if(loadFromXML)
         {
                return LoadCommon<int, TaskType>(pbPath,mTaskTypeDic,dbStoreList.listTaskType,typeof(TaskType));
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
