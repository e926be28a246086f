/*
 * Reloads one dictionary per record type from shared class state. Each loader builds a path from
 * dbPath and the table name and empties its dictionary. If the shared loadFromXML flag is set, it
 * passes path, dictionary, matching dbStoreList list and record Type to LoadCommon. Otherwise it
 * reads rows by table name through LoadXMLData only when that list is null or empty, then passes
 * the list and dictionary to GenDicFromList. Every loader returns the bool of whichever helper
 * ran, with int keys except ModelSound, which uses string keys.
 */
using System.Xml.Serialization;
namespace SanGuo.DB
{
    public partial class DBStore
    {
		/// <summary>
		/// Reloads the LoginLotteryBase table into mLoginLotteryBaseDic with int keys. The bool it
		/// returns comes unchanged from LoadCommon or GenDicFromList, whichever branch runs.
		/// </summary>
		public bool LoadLoginLotteryBase()
		{
			// The table name is appended to dbPath with no separator or extension added, so dbPath
			// must already end in one. A dbPath of "Data/" gives "Data/LoginLotteryBase", while
			// "Data" would give "DataLoginLotteryBase". Only the loadFromXML branch uses this
			// path.
			string filePath = dbPath + "LoginLotteryBase";
				
			// Clearing comes before either branch, so entries from an earlier call are gone even
			// when the branch then returns false.
			mLoginLotteryBaseDic.Clear();
			// loadFromXML is read by every loader here, so its value switches all of them between
			// the path-based call and the list-based one.
			if(loadFromXML) 
			{
				// The record type is passed twice, as a generic argument and as a Type object. The
				// dbStoreList list is handed over along with the path and dictionary.
				return LoadCommon<int , LoginLotteryBase>(filePath , mLoginLotteryBaseDic , dbStoreList.listLoginLotteryBase , typeof(LoginLotteryBase)); 			
			}
			else
			{
				// The list is read only when it is null or has no rows. A list that already holds
				// rows is reused as-is, so a second call rebuilds the dictionary from the same
				// rows without reading again.
				if(null == dbStoreList.listLoginLotteryBase  || dbStoreList.listLoginLotteryBase.Count==0)
				{
					// LoadXMLData gets the bare table name rather than filePath, so this branch
					// does not go through dbPath.
					LoadXMLData<LoginLotteryBase>( "LoginLotteryBase" , dbStoreList.listLoginLotteryBase);
				}
				// Runs whether or not LoadXMLData was called, so the dictionary is always built
				// from whatever the list holds at this point.
				return GenDicFromList<int , LoginLotteryBase>(mLoginLotteryBaseDic , dbStoreList.listLoginLotteryBase , typeof(LoginLotteryBase));
			}			
		}		
		/// <summary>
		/// Same flow as LoadLoginLotteryBase, but for the Lottery table. mLotteryDic is keyed by
		/// int and stays empty from its Clear until the chosen helper returns.
		/// </summary>
		public bool LoadLottery()
		{
			string filePath = dbPath + "Lottery";
				
			mLotteryDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , Lottery>(filePath , mLotteryDic , dbStoreList.listLottery , typeof(Lottery)); 			
			}
			else
			{
				// A non-empty listLottery skips reading, so rows put there earlier, by a previous
				// call or other code sharing dbStoreList, decide what mLotteryDic gets.
				if(null == dbStoreList.listLottery  || dbStoreList.listLottery.Count==0)
				{
					LoadXMLData<Lottery>( "Lottery" , dbStoreList.listLottery);
				}
				return GenDicFromList<int , Lottery>(mLotteryDic , dbStoreList.listLottery , typeof(Lottery));
			}			
		}		
		/// <summary>
		/// Loads LotteryBase. The name string appears twice, in filePath and in the LoadXMLData
		/// call, and both must match the table for either branch to reach it.
		/// </summary>
		public bool LoadLotteryBase()
		{
			string filePath = dbPath + "LotteryBase";
				
			mLotteryBaseDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , LotteryBase>(filePath , mLotteryBaseDic , dbStoreList.listLotteryBase , typeof(LotteryBase)); 			
			}
			else
			{
				if(null == dbStoreList.listLotteryBase  || dbStoreList.listLotteryBase.Count==0)
				{
					LoadXMLData<LotteryBase>( "LotteryBase" , dbStoreList.listLotteryBase);
				}
				// Builds mLotteryBaseDic from listLotteryBase after the optional read above.
				return GenDicFromList<int , LotteryBase>(mLotteryBaseDic , dbStoreList.listLotteryBase , typeof(LotteryBase));
			}			
		}		
		/// <summary>
		/// Reloads mLuckyTurntableDic from the LuckyTurntable data.
		/// </summary>
		public bool LoadLuckyTurntable()
		{
			string filePath = dbPath + "LuckyTurntable";
				
			mLuckyTurntableDic.Clear();
			if(loadFromXML) 
			{
				// With loadFromXML set, listLuckyTurntable is passed to LoadCommon whether or not
				// it already has rows.
				return LoadCommon<int , LuckyTurntable>(filePath , mLuckyTurntableDic , dbStoreList.listLuckyTurntable , typeof(LuckyTurntable)); 			
			}
			else
			{
				// A null listLuckyTurntable counts the same as an empty one, so both lead to the
				// LoadXMLData call.
				if(null == dbStoreList.listLuckyTurntable  || dbStoreList.listLuckyTurntable.Count==0)
				{
					LoadXMLData<LuckyTurntable>( "LuckyTurntable" , dbStoreList.listLuckyTurntable);
				}
				return GenDicFromList<int , LuckyTurntable>(mLuckyTurntableDic , dbStoreList.listLuckyTurntable , typeof(LuckyTurntable));
			}			
		}		
		/// <summary>
		/// Loaded by its own call, separate from LoadLuckyTurntable; nothing here orders the two.
		/// </summary>
		public bool LoadLuckyTurntableBase()
		{
			string filePath = dbPath + "LuckyTurntableBase";
				
			// mLuckyTurntableBaseDic is cleared even on the path that then reuses an already
			// filled list.
			mLuckyTurntableBaseDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , LuckyTurntableBase>(filePath , mLuckyTurntableBaseDic , dbStoreList.listLuckyTurntableBase , typeof(LuckyTurntableBase)); 			
			}
			else
			{
				if(null == dbStoreList.listLuckyTurntableBase  || dbStoreList.listLuckyTurntableBase.Count==0)
				{
					LoadXMLData<LuckyTurntableBase>( "LuckyTurntableBase" , dbStoreList.listLuckyTurntableBase);
				}
				return GenDicFromList<int , LuckyTurntableBase>(mLuckyTurntableBaseDic , dbStoreList.listLuckyTurntableBase , typeof(LuckyTurntableBase));
			}			
		}		
		/// <summary>
		/// Loads the MaleFirstName table into mMaleFirstNameDic, keyed by int like most tables
		/// here.
		/// </summary>
		public bool LoadMaleFirstName()
		{
			string filePath = dbPath + "MaleFirstName";
				
			mMaleFirstNameDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , MaleFirstName>(filePath , mMaleFirstNameDic , dbStoreList.listMaleFirstName , typeof(MaleFirstName)); 			
			}
			else
			{
				// The null test comes first and || short-circuits, so Count is never read on a
				// null listMaleFirstName.
				if(null == dbStoreList.listMaleFirstName  || dbStoreList.listMaleFirstName.Count==0)
				{
					LoadXMLData<MaleFirstName>( "MaleFirstName" , dbStoreList.listMaleFirstName);
				}
				return GenDicFromList<int , MaleFirstName>(mMaleFirstNameDic , dbStoreList.listMaleFirstName , typeof(MaleFirstName));
			}			
		}		
		/// <summary>
		/// Calling this again with loadFromXML unset and listMineBase already filled only clears
		/// and rebuilds mMineBaseDic from the same rows.
		/// </summary>
		public bool LoadMineBase()
		{
			string filePath = dbPath + "MineBase";
				
			mMineBaseDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , MineBase>(filePath , mMineBaseDic , dbStoreList.listMineBase , typeof(MineBase)); 			
			}
			else
			{
				if(null == dbStoreList.listMineBase  || dbStoreList.listMineBase.Count==0)
				{
					LoadXMLData<MineBase>( "MineBase" , dbStoreList.listMineBase);
				}
				// The result is GenDicFromList's own bool, not a count of rows read.
				return GenDicFromList<int , MineBase>(mMineBaseDic , dbStoreList.listMineBase , typeof(MineBase));
			}			
		}		
		/// <summary>
		/// Loads MineProduction. Each Mine loader touches only its own dictionary and list, so they
		/// can run in any order.
		/// </summary>
		public bool LoadMineProduction()
		{
			string filePath = dbPath + "MineProduction";
				
			// Clear runs before the loadFromXML test, so both branches start from an empty
			// mMineProductionDic.
			mMineProductionDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , MineProduction>(filePath , mMineProductionDic , dbStoreList.listMineProduction , typeof(MineProduction)); 			
			}
			else
			{
				if(null == dbStoreList.listMineProduction  || dbStoreList.listMineProduction.Count==0)
				{
					LoadXMLData<MineProduction>( "MineProduction" , dbStoreList.listMineProduction);
				}
				return GenDicFromList<int , MineProduction>(mMineProductionDic , dbStoreList.listMineProduction , typeof(MineProduction));
			}			
		}		
		/// <summary>
		/// Reloads mMineSpeedDic and returns the helper's bool, so the caller can tell whether this
		/// table loaded.
		/// </summary>
		public bool LoadMineSpeed()
		{
			string filePath = dbPath + "MineSpeed";
				
			mMineSpeedDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , MineSpeed>(filePath , mMineSpeedDic , dbStoreList.listMineSpeed , typeof(MineSpeed)); 			
			}
			else
			{
				if(null == dbStoreList.listMineSpeed  || dbStoreList.listMineSpeed.Count==0)
				{
					// The type argument and the name string are kept in step by hand; both read
					// MineSpeed.
					LoadXMLData<MineSpeed>( "MineSpeed" , dbStoreList.listMineSpeed);
				}
				return GenDicFromList<int , MineSpeed>(mMineSpeedDic , dbStoreList.listMineSpeed , typeof(MineSpeed));
			}			
		}		
		/// <summary>
		/// Loads the MineUnlock table into mMineUnlockDic with int keys.
		/// </summary>
		public bool LoadMineUnlock()
		{
			string filePath = dbPath + "MineUnlock";
				
			mMineUnlockDic.Clear();
			if(loadFromXML) 
			{
				// On this branch listMineUnlock is not checked for rows first; it goes to
				// LoadCommon as it stands.
				return LoadCommon<int , MineUnlock>(filePath , mMineUnlockDic , dbStoreList.listMineUnlock , typeof(MineUnlock)); 			
			}
			else
			{
				if(null == dbStoreList.listMineUnlock  || dbStoreList.listMineUnlock.Count==0)
				{
					LoadXMLData<MineUnlock>( "MineUnlock" , dbStoreList.listMineUnlock);
				}
				return GenDicFromList<int , MineUnlock>(mMineUnlockDic , dbStoreList.listMineUnlock , typeof(MineUnlock));
			}			
		}		
		/// <summary>
		/// The only loader in this file with string keys. mModelSoundDic is keyed by string, so
		/// both helper calls below name string as their first type argument.
		/// </summary>
		public bool LoadModelSound()
		{
			string filePath = dbPath + "ModelSound";
				
			mModelSoundDic.Clear();
			if(loadFromXML) 
			{
				// Both helper calls in this method name string as the key type, where every other
				// loader names int.
				return LoadCommon<string , ModelSound>(filePath , mModelSoundDic , dbStoreList.listModelSound , typeof(ModelSound)); 			
			}
			else
			{
				if(null == dbStoreList.listModelSound  || dbStoreList.listModelSound.Count==0)
				{
					LoadXMLData<ModelSound>( "ModelSound" , dbStoreList.listModelSound);
				}
				return GenDicFromList<string , ModelSound>(mModelSoundDic , dbStoreList.listModelSound , typeof(ModelSound));
			}			
		}		
		/// <summary>
		/// Reloads MonsterBase into mMonsterBaseDic. Like every loader here, it returns straight
		/// out of whichever branch runs, with no code after the if/else.
		/// </summary>
		public bool LoadMonsterBase()
		{
			string filePath = dbPath + "MonsterBase";
				
			mMonsterBaseDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , MonsterBase>(filePath , mMonsterBaseDic , dbStoreList.listMonsterBase , typeof(MonsterBase)); 			
			}
			else
			{
				if(null == dbStoreList.listMonsterBase  || dbStoreList.listMonsterBase.Count==0)
				{
					// Reads by the name MonsterBase only when listMonsterBase is null or empty.
					LoadXMLData<MonsterBase>( "MonsterBase" , dbStoreList.listMonsterBase);
				}
				return GenDicFromList<int , MonsterBase>(mMonsterBaseDic , dbStoreList.listMonsterBase , typeof(MonsterBase));
			}			
		}		
		/// <summary>
		/// Loads MonsterProperty. The dictionary, list and type names all follow the table name,
		/// which ties each loader to its own data.
		/// </summary>
		public bool LoadMonsterProperty()
		{
			string filePath = dbPath + "MonsterProperty";
				
			// Anything else stored in mMonsterPropertyDic before this call is dropped here too.
			mMonsterPropertyDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , MonsterProperty>(filePath , mMonsterPropertyDic , dbStoreList.listMonsterProperty , typeof(MonsterProperty)); 			
			}
			else
			{
				if(null == dbStoreList.listMonsterProperty  || dbStoreList.listMonsterProperty.Count==0)
				{
					LoadXMLData<MonsterProperty>( "MonsterProperty" , dbStoreList.listMonsterProperty);
				}
				return GenDicFromList<int , MonsterProperty>(mMonsterPropertyDic , dbStoreList.listMonsterProperty , typeof(MonsterProperty));
			}			
		}		
		/// <summary>
		/// Reloads mMonsterStrengthDic from the MonsterStrength table, keyed by int.
		/// </summary>
		public bool LoadMonsterStrength()
		{
			string filePath = dbPath + "MonsterStrength";
				
			mMonsterStrengthDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , MonsterStrength>(filePath , mMonsterStrengthDic , dbStoreList.listMonsterStrength , typeof(MonsterStrength)); 			
			}
			else
			{
				if(null == dbStoreList.listMonsterStrength  || dbStoreList.listMonsterStrength.Count==0)
				{
					LoadXMLData<MonsterStrength>( "MonsterStrength" , dbStoreList.listMonsterStrength);
				}
				// When listMonsterStrength was filled before this call, the dictionary is rebuilt
				// from those rows even if the source has changed since.
				return GenDicFromList<int , MonsterStrength>(mMonsterStrengthDic , dbStoreList.listMonsterStrength , typeof(MonsterStrength));
			}			
		}		
		/// <summary>
		/// Loads the Mounts table. The Mounts loaders below each load a different table with its
		/// own dictionary and list.
		/// </summary>
		public bool LoadMounts()
		{
			string filePath = dbPath + "Mounts";
				
			mMountsDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , Mounts>(filePath , mMountsDic , dbStoreList.listMounts , typeof(Mounts)); 			
			}
			else
			{
				if(null == dbStoreList.listMounts  || dbStoreList.listMounts.Count==0)
				{
					// The name Mounts also forms filePath above, so both branches refer to the
					// table by the same name.
					LoadXMLData<Mounts>( "Mounts" , dbStoreList.listMounts);
				}
				return GenDicFromList<int , Mounts>(mMountsDic , dbStoreList.listMounts , typeof(Mounts));
			}			
		}		
		/// <summary>
		/// Reloads mMountsEquipDic from MountsEquip, a table kept apart from MountsEquipment below.
		/// </summary>
		public bool LoadMountsEquip()
		{
			string filePath = dbPath + "MountsEquip";
				
			mMountsEquipDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , MountsEquip>(filePath , mMountsEquipDic , dbStoreList.listMountsEquip , typeof(MountsEquip)); 			
			}
			else
			{
				if(null == dbStoreList.listMountsEquip  || dbStoreList.listMountsEquip.Count==0)
				{
					LoadXMLData<MountsEquip>( "MountsEquip" , dbStoreList.listMountsEquip);
				}
				// Builds mMountsEquipDic from listMountsEquip, freshly read or left from earlier.
				return GenDicFromList<int , MountsEquip>(mMountsEquipDic , dbStoreList.listMountsEquip , typeof(MountsEquip));
			}			
		}		
		/// <summary>
		/// Loads MountsEquipment into mMountsEquipmentDic; not to be confused with MountsEquip
		/// above.
		/// </summary>
		public bool LoadMountsEquipment()
		{
			string filePath = dbPath + "MountsEquipment";
				
			mMountsEquipmentDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , MountsEquipment>(filePath , mMountsEquipmentDic , dbStoreList.listMountsEquipment , typeof(MountsEquipment)); 			
			}
			else
			{
				// Both null and an empty listMountsEquipment lead to a read by name.
				if(null == dbStoreList.listMountsEquipment  || dbStoreList.listMountsEquipment.Count==0)
				{
					LoadXMLData<MountsEquipment>( "MountsEquipment" , dbStoreList.listMountsEquipment);
				}
				return GenDicFromList<int , MountsEquipment>(mMountsEquipmentDic , dbStoreList.listMountsEquipment , typeof(MountsEquipment));
			}			
		}		
		/// <summary>
		/// Reloads mMountsStarDic from MountsStar with int keys.
		/// </summary>
		public bool LoadMountsStar()
		{
			string filePath = dbPath + "MountsStar";
				
			// Clearing first means a false result leaves mMountsStarDic without its earlier
			// entries.
			mMountsStarDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , MountsStar>(filePath , mMountsStarDic , dbStoreList.listMountsStar , typeof(MountsStar)); 			
			}
			else
			{
				if(null == dbStoreList.listMountsStar  || dbStoreList.listMountsStar.Count==0)
				{
					LoadXMLData<MountsStar>( "MountsStar" , dbStoreList.listMountsStar);
				}
				return GenDicFromList<int , MountsStar>(mMountsStarDic , dbStoreList.listMountsStar , typeof(MountsStar));
			}			
		}		
		/// <summary>
		/// Loads MountsTrain; same path, clear and branch steps as the loaders above.
		/// </summary>
		public bool LoadMountsTrain()
		{
			string filePath = dbPath + "MountsTrain";
				
			mMountsTrainDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , MountsTrain>(filePath , mMountsTrainDic , dbStoreList.listMountsTrain , typeof(MountsTrain)); 			
			}
			else
			{
				if(null == dbStoreList.listMountsTrain  || dbStoreList.listMountsTrain.Count==0)
				{
					LoadXMLData<MountsTrain>( "MountsTrain" , dbStoreList.listMountsTrain);
				}
				// Returns whatever GenDicFromList reports for listMountsTrain.
				return GenDicFromList<int , MountsTrain>(mMountsTrainDic , dbStoreList.listMountsTrain , typeof(MountsTrain));
			}			
		}		
		/// <summary>
		/// Loads the Mysticshop table into mMysticshopDic. The name is spelled Mysticshop in every
		/// place it is used here.
		/// </summary>
		public bool LoadMysticshop()
		{
			string filePath = dbPath + "Mysticshop";
				
			mMysticshopDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , Mysticshop>(filePath , mMysticshopDic , dbStoreList.listMysticshop , typeof(Mysticshop)); 			
			}
			else
			{
				// listMysticshop is read only if no rows are present yet.
				if(null == dbStoreList.listMysticshop  || dbStoreList.listMysticshop.Count==0)
				{
					LoadXMLData<Mysticshop>( "Mysticshop" , dbStoreList.listMysticshop);
				}
				return GenDicFromList<int , Mysticshop>(mMysticshopDic , dbStoreList.listMysticshop , typeof(Mysticshop));
			}			
		}		
		/// <summary>
		/// Reloads MysticshopRefreshCost, separate from LoadMysticshop and called on its own.
		/// </summary>
		public bool LoadMysticshopRefreshCost()
		{
			string filePath = dbPath + "MysticshopRefreshCost";
				
			mMysticshopRefreshCostDic.Clear();
			if(loadFromXML) 
			{
				// LoadCommon gets the full path built from dbPath, not the bare name used on the
				// other branch.
				return LoadCommon<int , MysticshopRefreshCost>(filePath , mMysticshopRefreshCostDic , dbStoreList.listMysticshopRefreshCost , typeof(MysticshopRefreshCost)); 			
			}
			else
			{
				if(null == dbStoreList.listMysticshopRefreshCost  || dbStoreList.listMysticshopRefreshCost.Count==0)
				{
					LoadXMLData<MysticshopRefreshCost>( "MysticshopRefreshCost" , dbStoreList.listMysticshopRefreshCost);
				}
				return GenDicFromList<int , MysticshopRefreshCost>(mMysticshopRefreshCostDic , dbStoreList.listMysticshopRefreshCost , typeof(MysticshopRefreshCost));
			}			
		}		
		/// <summary>
		/// Loads the NPC table into mNPCDic with int keys.
		/// </summary>
		public bool LoadNPC()
		{
			string filePath = dbPath + "NPC";
				
			mNPCDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , NPC>(filePath , mNPCDic , dbStoreList.listNPC , typeof(NPC)); 			
			}
			else
			{
				if(null == dbStoreList.listNPC  || dbStoreList.listNPC.Count==0)
				{
					// Reads NPC rows into listNPC only when it is null or empty.
					LoadXMLData<NPC>( "NPC" , dbStoreList.listNPC);
				}
				return GenDicFromList<int , NPC>(mNPCDic , dbStoreList.listNPC , typeof(NPC));
			}			
		}		
		/// <summary>
		/// Reloads mOfficeDic from the Office table.
		/// </summary>
		public bool LoadOffice()
		{
			string filePath = dbPath + "Office";
				
			// mOfficeDic is emptied before the branch choice, so no entry from an earlier load
			// survives this call.
			mOfficeDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , Office>(filePath , mOfficeDic , dbStoreList.listOffice , typeof(Office)); 			
			}
			else
			{
				if(null == dbStoreList.listOffice  || dbStoreList.listOffice.Count==0)
				{
					LoadXMLData<Office>( "Office" , dbStoreList.listOffice);
				}
				return GenDicFromList<int , Office>(mOfficeDic , dbStoreList.listOffice , typeof(Office));
			}			
		}		
		/// <summary>
		/// Loads OfficeBase, one of the Office tables that each have their own loader here.
		/// </summary>
		public bool LoadOfficeBase()
		{
			string filePath = dbPath + "OfficeBase";
				
			mOfficeBaseDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , OfficeBase>(filePath , mOfficeBaseDic , dbStoreList.listOfficeBase , typeof(OfficeBase)); 			
			}
			else
			{
				if(null == dbStoreList.listOfficeBase  || dbStoreList.listOfficeBase.Count==0)
				{
					LoadXMLData<OfficeBase>( "OfficeBase" , dbStoreList.listOfficeBase);
				}
				// Turns listOfficeBase into mOfficeBaseDic and returns that call's bool.
				return GenDicFromList<int , OfficeBase>(mOfficeBaseDic , dbStoreList.listOfficeBase , typeof(OfficeBase));
			}			
		}		
		/// <summary>
		/// Reloads mOfficePrestigeLevelDic from OfficePrestigeLevel.
		/// </summary>
		public bool LoadOfficePrestigeLevel()
		{
			string filePath = dbPath + "OfficePrestigeLevel";
				
			mOfficePrestigeLevelDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , OfficePrestigeLevel>(filePath , mOfficePrestigeLevelDic , dbStoreList.listOfficePrestigeLevel , typeof(OfficePrestigeLevel)); 			
			}
			else
			{
				// A filled listOfficePrestigeLevel is reused without reading again.
				if(null == dbStoreList.listOfficePrestigeLevel  || dbStoreList.listOfficePrestigeLevel.Count==0)
				{
					LoadXMLData<OfficePrestigeLevel>( "OfficePrestigeLevel" , dbStoreList.listOfficePrestigeLevel);
				}
				return GenDicFromList<int , OfficePrestigeLevel>(mOfficePrestigeLevelDic , dbStoreList.listOfficePrestigeLevel , typeof(OfficePrestigeLevel));
			}			
		}		
		/// <summary>
		/// Loads the OfficeType table into mOfficeTypeDic.
		/// </summary>
		public bool LoadOfficeType()
		{
			string filePath = dbPath + "OfficeType";
				
			mOfficeTypeDic.Clear();
			if(loadFromXML) 
			{
				// On the XML branch, OfficeType rows come through LoadCommon using filePath.
				return LoadCommon<int , OfficeType>(filePath , mOfficeTypeDic , dbStoreList.listOfficeType , typeof(OfficeType)); 			
			}
			else
			{
				if(null == dbStoreList.listOfficeType  || dbStoreList.listOfficeType.Count==0)
				{
					LoadXMLData<OfficeType>( "OfficeType" , dbStoreList.listOfficeType);
				}
				return GenDicFromList<int , OfficeType>(mOfficeTypeDic , dbStoreList.listOfficeType , typeof(OfficeType));
			}			
		}		
		/// <summary>
		/// Reloads the Parameters table into mParametersDic, keyed by int.
		/// </summary>
		public bool LoadParameters()
		{
			string filePath = dbPath + "Parameters";
				
			mParametersDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , Parameters>(filePath , mParametersDic , dbStoreList.listParameters , typeof(Parameters)); 			
			}
			else
			{
				if(null == dbStoreList.listParameters  || dbStoreList.listParameters.Count==0)
				{
					LoadXMLData<Parameters>( "Parameters" , dbStoreList.listParameters);
				}
				// Builds mParametersDic from listParameters after the read check above.
				return GenDicFromList<int , Parameters>(mParametersDic , dbStoreList.listParameters , typeof(Parameters));
			}			
		}		
		/// <summary>
		/// Loads the Pay table into mPayDic.
		/// </summary>
		public bool LoadPay()
		{
			string filePath = dbPath + "Pay";
				
			mPayDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , Pay>(filePath , mPayDic , dbStoreList.listPay , typeof(Pay)); 			
			}
			else
			{
				// listPay is read by name only when null or without rows.
				if(null == dbStoreList.listPay  || dbStoreList.listPay.Count==0)
				{
					LoadXMLData<Pay>( "Pay" , dbStoreList.listPay);
				}
				return GenDicFromList<int , Pay>(mPayDic , dbStoreList.listPay , typeof(Pay));
			}			
		}		
		/// <summary>
		/// Reloads PeakArena. The PeakArena loaders that follow each load their own table.
		/// </summary>
		public bool LoadPeakArena()
		{
			string filePath = dbPath + "PeakArena";
				
			mPeakArenaDic.Clear();
			if(loadFromXML) 
			{
				// Passes listPeakArena and mPeakArenaDic to LoadCommon together with the PeakArena
				// Type.
				return LoadCommon<int , PeakArena>(filePath , mPeakArenaDic , dbStoreList.listPeakArena , typeof(PeakArena)); 			
			}
			else
			{
				if(null == dbStoreList.listPeakArena  || dbStoreList.listPeakArena.Count==0)
				{
					LoadXMLData<PeakArena>( "PeakArena" , dbStoreList.listPeakArena);
				}
				return GenDicFromList<int , PeakArena>(mPeakArenaDic , dbStoreList.listPeakArena , typeof(PeakArena));
			}			
		}		
		/// <summary>
		/// Loads PeakArenaAddTimesCost into mPeakArenaAddTimesCostDic.
		/// </summary>
		public bool LoadPeakArenaAddTimesCost()
		{
			string filePath = dbPath + "PeakArenaAddTimesCost";
				
			// Cleared up front, so only entries added during this call remain.
			mPeakArenaAddTimesCostDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , PeakArenaAddTimesCost>(filePath , mPeakArenaAddTimesCostDic , dbStoreList.listPeakArenaAddTimesCost , typeof(PeakArenaAddTimesCost)); 			
			}
			else
			{
				if(null == dbStoreList.listPeakArenaAddTimesCost  || dbStoreList.listPeakArenaAddTimesCost.Count==0)
				{
					LoadXMLData<PeakArenaAddTimesCost>( "PeakArenaAddTimesCost" , dbStoreList.listPeakArenaAddTimesCost);
				}
				return GenDicFromList<int , PeakArenaAddTimesCost>(mPeakArenaAddTimesCostDic , dbStoreList.listPeakArenaAddTimesCost , typeof(PeakArenaAddTimesCost));
			}			
		}		
		/// <summary>
		/// Reloads mPeakArenaBaseDic from PeakArenaBase.
		/// </summary>
		public bool LoadPeakArenaBase()
		{
			string filePath = dbPath + "PeakArenaBase";
				
			mPeakArenaBaseDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , PeakArenaBase>(filePath , mPeakArenaBaseDic , dbStoreList.listPeakArenaBase , typeof(PeakArenaBase)); 			
			}
			else
			{
				// Rows already in listPeakArenaBase take the place of a fresh read.
				if(null == dbStoreList.listPeakArenaBase  || dbStoreList.listPeakArenaBase.Count==0)
				{
					LoadXMLData<PeakArenaBase>( "PeakArenaBase" , dbStoreList.listPeakArenaBase);
				}
				return GenDicFromList<int , PeakArenaBase>(mPeakArenaBaseDic , dbStoreList.listPeakArenaBase , typeof(PeakArenaBase));
			}			
		}		
		/// <summary>
		/// Loads PeakArenaFormat with int keys.
		/// </summary>
		public bool LoadPeakArenaFormat()
		{
			string filePath = dbPath + "PeakArenaFormat";
				
			mPeakArenaFormatDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , PeakArenaFormat>(filePath , mPeakArenaFormatDic , dbStoreList.listPeakArenaFormat , typeof(PeakArenaFormat)); 			
			}
			else
			{
				if(null == dbStoreList.listPeakArenaFormat  || dbStoreList.listPeakArenaFormat.Count==0)
				{
					LoadXMLData<PeakArenaFormat>( "PeakArenaFormat" , dbStoreList.listPeakArenaFormat);
				}
				// The bool returned here is GenDicFromList's result for listPeakArenaFormat.
				return GenDicFromList<int , PeakArenaFormat>(mPeakArenaFormatDic , dbStoreList.listPeakArenaFormat , typeof(PeakArenaFormat));
			}			
		}		
		/// <summary>
		/// Reloads mPeakArenaMatchDic from PeakArenaMatch.
		/// </summary>
		public bool LoadPeakArenaMatch()
		{
			string filePath = dbPath + "PeakArenaMatch";
				
			mPeakArenaMatchDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , PeakArenaMatch>(filePath , mPeakArenaMatchDic , dbStoreList.listPeakArenaMatch , typeof(PeakArenaMatch)); 			
			}
			else
			{
				if(null == dbStoreList.listPeakArenaMatch  || dbStoreList.listPeakArenaMatch.Count==0)
				{
					// The bare name PeakArenaMatch is used here, where the other branch uses
					// dbPath plus that name.
					LoadXMLData<PeakArenaMatch>( "PeakArenaMatch" , dbStoreList.listPeakArenaMatch);
				}
				return GenDicFromList<int , PeakArenaMatch>(mPeakArenaMatchDic , dbStoreList.listPeakArenaMatch , typeof(PeakArenaMatch));
			}			
		}		
		/// <summary>
		/// Loads PeakArenaReward into mPeakArenaRewardDic.
		/// </summary>
		public bool LoadPeakArenaReward()
		{
			string filePath = dbPath + "PeakArenaReward";
				
			mPeakArenaRewardDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , PeakArenaReward>(filePath , mPeakArenaRewardDic , dbStoreList.listPeakArenaReward , typeof(PeakArenaReward)); 			
			}
			else
			{
				if(null == dbStoreList.listPeakArenaReward  || dbStoreList.listPeakArenaReward.Count==0)
				{
					LoadXMLData<PeakArenaReward>( "PeakArenaReward" , dbStoreList.listPeakArenaReward);
				}
				// Rebuilds mPeakArenaRewardDic from listPeakArenaReward whether or not it was just
				// read.
				return GenDicFromList<int , PeakArenaReward>(mPeakArenaRewardDic , dbStoreList.listPeakArenaReward , typeof(PeakArenaReward));
			}			
		}		
		/// <summary>
		/// Reloads the Plot table into mPlotDic.
		/// </summary>
		public bool LoadPlot()
		{
			string filePath = dbPath + "Plot";
				
			mPlotDic.Clear();
			if(loadFromXML) 
			{
				// Hands Plot data to LoadCommon by path when loadFromXML is set.
				return LoadCommon<int , Plot>(filePath , mPlotDic , dbStoreList.listPlot , typeof(Plot)); 			
			}
			else
			{
				if(null == dbStoreList.listPlot  || dbStoreList.listPlot.Count==0)
				{
					LoadXMLData<Plot>( "Plot" , dbStoreList.listPlot);
				}
				return GenDicFromList<int , Plot>(mPlotDic , dbStoreList.listPlot , typeof(Plot));
			}			
		}		
		/// <summary>
		/// Loads PlotRole, loaded independently of LoadPlot.
		/// </summary>
		public bool LoadPlotRole()
		{
			string filePath = dbPath + "PlotRole";
				
			mPlotRoleDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , PlotRole>(filePath , mPlotRoleDic , dbStoreList.listPlotRole , typeof(PlotRole)); 			
			}
			else
			{
				// A null listPlotRole also triggers this read.
				if(null == dbStoreList.listPlotRole  || dbStoreList.listPlotRole.Count==0)
				{
					LoadXMLData<PlotRole>( "PlotRole" , dbStoreList.listPlotRole);
				}
				return GenDicFromList<int , PlotRole>(mPlotRoleDic , dbStoreList.listPlotRole , typeof(PlotRole));
			}			
		}		
		/// <summary>
		/// Reloads mPowerSetDic from PowerSet, keyed by int.
		/// </summary>
		public bool LoadPowerSet()
		{
			string filePath = dbPath + "PowerSet";
				
			mPowerSetDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , PowerSet>(filePath , mPowerSetDic , dbStoreList.listPowerSet , typeof(PowerSet)); 			
			}
			else
			{
				if(null == dbStoreList.listPowerSet  || dbStoreList.listPowerSet.Count==0)
				{
					LoadXMLData<PowerSet>( "PowerSet" , dbStoreList.listPowerSet);
				}
				// Returns GenDicFromList's bool for listPowerSet unchanged.
				return GenDicFromList<int , PowerSet>(mPowerSetDic , dbStoreList.listPowerSet , typeof(PowerSet));
			}			
		}		
		/// <summary>
		/// Loads PrologueSubtitle into mPrologueSubtitleDic.
		/// </summary>
		public bool LoadPrologueSubtitle()
		{
			string filePath = dbPath + "PrologueSubtitle";
				
			// Clear runs on both branches, before the loadFromXML test.
			mPrologueSubtitleDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , PrologueSubtitle>(filePath , mPrologueSubtitleDic , dbStoreList.listPrologueSubtitle , typeof(PrologueSubtitle)); 			
			}
			else
			{
				if(null == dbStoreList.listPrologueSubtitle  || dbStoreList.listPrologueSubtitle.Count==0)
				{
					LoadXMLData<PrologueSubtitle>( "PrologueSubtitle" , dbStoreList.listPrologueSubtitle);
				}
				return GenDicFromList<int , PrologueSubtitle>(mPrologueSubtitleDic , dbStoreList.listPrologueSubtitle , typeof(PrologueSubtitle));
			}			
		}		
		/// <summary>
		/// Reloads PromotionsBase into mPromotionsBaseDic.
		/// </summary>
		public bool LoadPromotionsBase()
		{
			string filePath = dbPath + "PromotionsBase";
				
			mPromotionsBaseDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , PromotionsBase>(filePath , mPromotionsBaseDic , dbStoreList.listPromotionsBase , typeof(PromotionsBase)); 			
			}
			else
			{
				if(null == dbStoreList.listPromotionsBase  || dbStoreList.listPromotionsBase.Count==0)
				{
					// listPromotionsBase is read only while it has no rows.
					LoadXMLData<PromotionsBase>( "PromotionsBase" , dbStoreList.listPromotionsBase);
				}
				return GenDicFromList<int , PromotionsBase>(mPromotionsBaseDic , dbStoreList.listPromotionsBase , typeof(PromotionsBase));
			}			
		}		
		/// <summary>
		/// Loads PropTransformation with int keys.
		/// </summary>
		public bool LoadPropTransformation()
		{
			string filePath = dbPath + "PropTransformation";
				
			mPropTransformationDic.Clear();
			if(loadFromXML) 
			{
				// The PropTransformation Type object goes to LoadCommon together with the generic
				// argument.
				return LoadCommon<int , PropTransformation>(filePath , mPropTransformationDic , dbStoreList.listPropTransformation , typeof(PropTransformation)); 			
			}
			else
			{
				if(null == dbStoreList.listPropTransformation  || dbStoreList.listPropTransformation.Count==0)
				{
					LoadXMLData<PropTransformation>( "PropTransformation" , dbStoreList.listPropTransformation);
				}
				return GenDicFromList<int , PropTransformation>(mPropTransformationDic , dbStoreList.listPropTransformation , typeof(PropTransformation));
			}			
		}		
		/// <summary>
		/// Reloads mPushMessagesDic from the PushMessages table.
		/// </summary>
		public bool LoadPushMessages()
		{
			string filePath = dbPath + "PushMessages";
				
			mPushMessagesDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , PushMessages>(filePath , mPushMessagesDic , dbStoreList.listPushMessages , typeof(PushMessages)); 			
			}
			else
			{
				if(null == dbStoreList.listPushMessages  || dbStoreList.listPushMessages.Count==0)
				{
					LoadXMLData<PushMessages>( "PushMessages" , dbStoreList.listPushMessages);
				}
				// Builds mPushMessagesDic from listPushMessages, including when no read happened
				// this call.
				return GenDicFromList<int , PushMessages>(mPushMessagesDic , dbStoreList.listPushMessages , typeof(PushMessages));
			}			
		}		
		/// <summary>
		/// Loads QuenchProp into mQuenchPropDic.
		/// </summary>
		public bool LoadQuenchProp()
		{
			string filePath = dbPath + "QuenchProp";
				
			mQuenchPropDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , QuenchProp>(filePath , mQuenchPropDic , dbStoreList.listQuenchProp , typeof(QuenchProp)); 			
			}
			else
			{
				// Rows already present in listQuenchProp skip the read.
				if(null == dbStoreList.listQuenchProp  || dbStoreList.listQuenchProp.Count==0)
				{
					LoadXMLData<QuenchProp>( "QuenchProp" , dbStoreList.listQuenchProp);
				}
				return GenDicFromList<int , QuenchProp>(mQuenchPropDic , dbStoreList.listQuenchProp , typeof(QuenchProp));
			}			
		}		
		/// <summary>
		/// Reloads mQuestionRankDic from QuestionRank.
		/// </summary>
		public bool LoadQuestionRank()
		{
			string filePath = dbPath + "QuestionRank";
				
			mQuestionRankDic.Clear();
			if(loadFromXML) 
			{
				// Uses the dbPath-based filePath, which only this branch reads.
				return LoadCommon<int , QuestionRank>(filePath , mQuestionRankDic , dbStoreList.listQuestionRank , typeof(QuestionRank)); 			
			}
			else
			{
				if(null == dbStoreList.listQuestionRank  || dbStoreList.listQuestionRank.Count==0)
				{
					LoadXMLData<QuestionRank>( "QuestionRank" , dbStoreList.listQuestionRank);
				}
				return GenDicFromList<int , QuestionRank>(mQuestionRankDic , dbStoreList.listQuestionRank , typeof(QuestionRank));
			}			
		}		
		/// <summary>
		/// Loads the Ranking table with int keys.
		/// </summary>
		public bool LoadRanking()
		{
			string filePath = dbPath + "Ranking";
				
			mRankingDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , Ranking>(filePath , mRankingDic , dbStoreList.listRanking , typeof(Ranking)); 			
			}
			else
			{
				if(null == dbStoreList.listRanking  || dbStoreList.listRanking.Count==0)
				{
					LoadXMLData<Ranking>( "Ranking" , dbStoreList.listRanking);
				}
				// Returns the result of building mRankingDic from listRanking.
				return GenDicFromList<int , Ranking>(mRankingDic , dbStoreList.listRanking , typeof(Ranking));
			}			
		}		
		/// <summary>
		/// Reloads RecruitBase into mRecruitBaseDic.
		/// </summary>
		public bool LoadRecruitBase()
		{
			string filePath = dbPath + "RecruitBase";
				
			mRecruitBaseDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , RecruitBase>(filePath , mRecruitBaseDic , dbStoreList.listRecruitBase , typeof(RecruitBase)); 			
			}
			else
			{
				if(null == dbStoreList.listRecruitBase  || dbStoreList.listRecruitBase.Count==0)
				{
					// Reads RecruitBase rows only when listRecruitBase is null or empty.
					LoadXMLData<RecruitBase>( "RecruitBase" , dbStoreList.listRecruitBase);
				}
				return GenDicFromList<int , RecruitBase>(mRecruitBaseDic , dbStoreList.listRecruitBase , typeof(RecruitBase));
			}			
		}		
		/// <summary>
		/// Loads RecruitShowList, the last table in this file, with the same steps as every loader
		/// above.
		/// </summary>
		public bool LoadRecruitShowList()
		{
			string filePath = dbPath + "RecruitShowList";
				
			mRecruitShowListDic.Clear();
			if(loadFromXML) 
			{
				return LoadCommon<int , RecruitShowList>(filePath , mRecruitShowListDic , dbStoreList.listRecruitShowList , typeof(RecruitShowList)); 			
			}
			else
			{
				if(null == dbStoreList.listRecruitShowList  || dbStoreList.listRecruitShowList.Count==0)
				{
					LoadXMLData<RecruitShowList>( "RecruitShowList" , dbStoreList.listRecruitShowList);
				}
				// Builds mRecruitShowListDic from listRecruitShowList and returns that helper's
				// bool.
				return GenDicFromList<int , RecruitShowList>(mRecruitShowListDic , dbStoreList.listRecruitShowList , typeof(RecruitShowList));
			}			
		}		
    }
}
