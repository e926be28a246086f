/*
 * Keeps the client's copy of the player's mount in step with the game server. The static Send
 * methods serialize a request and send it. Replies come back through HandleMSG, which NetProxy
 * subscribes for the IDs listed in the constructor. Every reply branch except 46850 reads
 * mMountBaseInfo, so they depend on a successful 46850 reply having built it first. Each
 * successful reply updates that state and calls SetMountOperation to recount the available
 * actions. It then sends a notification with the same ID so views can refresh. The class also maps
 * title and skin IDs to model and icon names from table data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using CALNEREN.Patterns;
using SanGuo.DB;
using ProtoBuf;
using System.IO;

public class MountProxy : NetProxy
{
	/// <summary>
	/// Passed to the base constructor as this proxy's name; it hides NetProxy.NAME.
	/// </summary>
	public static new string NAME = "MountProxy";
	public MountProxy() : base(NAME)
	{
		// Field initializers run before any constructor body, so the list already exists here.
		// NetProxy.OnRegister later reads these IDs through ListMSGInterests.
		mListMSGInterests.AddRange(new int[] { 46850, 46858, 46856, 46854, 46852, 46860, 46866, 46868 });
	}
	private MountBaseInfo mMountBaseInfo;
	/// <summary>
	/// Count of mount actions currently possible. SetMountOperation rebuilds it and the
	/// MountOperation property exposes it.
	/// </summary>
	private int operationSum = 0;//数量
	
	private List<int> mListMSGInterests = new List<int>();
	public MountBaseInfo mountBaseInfo
	{
		get {
			return mMountBaseInfo;
		}
	}
	
	public int MountOperation
	{
		get {
			return operationSum;
		}
	}

	/// <summary>
	/// Rebuilds the base properties from the current grade and star, then adds the equipment
	/// properties, then takes the Fight entry as the total fight value. The star and grade replies
	/// call it after the new level is stored.
	/// </summary>
	private void mountUpgrade()
	{
		 mMountBaseInfo.MountProperty = mMountBaseInfo.CalculateMountProperty((int)mMountBaseInfo.DWGrade, (int)mMountBaseInfo.DWStar);
		 mMountBaseInfo.AllMountProperty = mMountBaseInfo.CalculateMountAllProperty(mMountBaseInfo.MountProperty,mMountBaseInfo.MountEquipPeoperty);
		 mMountBaseInfo.mountAllFight = mMountBaseInfo.AllMountProperty[CommonDefine.HeroProperty.Fight];
		HeroProxy _heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
	}
	
	/// <summary>
	/// Recounts the available actions from scratch and resets both upgrade flags. A closed slot
	/// with both compoundBl and lvBl set adds one. Grade adds one once every slot is open, and star
	/// adds one once the bag covers the next star's items. Example: three slots, all open, grade 2
	/// and five training rows gives one for grade.
	/// </summary>
	public void SetMountOperation()
	{
		operationSum = 0;
		int count = 0;
		mMountBaseInfo.UpgradeGrade = false;
		mMountBaseInfo.UpgradeStar = false;
		foreach(KeyValuePair<int,MountBaseInfo.MountEquipData> dic in mMountBaseInfo.mountEquip)
		{
			if(!dic.Value.openBl) 
			{
				
				if(dic.Value.compoundBl)
				{
					if(dic.Value.lvBl)
					{
						operationSum ++;	
					}
						
				}
				
			}
			if(dic.Value.openBl)
			{
				count++;
			}
		}
		
		// An empty slot dictionary also passes, since 0 >= 0. The grade cap is the number of
		// training rows.
		if(count >= mMountBaseInfo.mountEquip.Count && mMountBaseInfo.DWGrade < DBStore.instance.MountsTrainDic().Count)
		{
			operationSum ++;
			mMountBaseInfo.UpgradeGrade = true;
		}
		
		// The star table row is looked up by the current star.
		MountsStar _mountStar = DBStore.instance.getMountsStar((int)mMountBaseInfo.DWStar);
		PlayerBagProxy _playerBagProxy = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
		// A star row with no required items never counts as a star action.
		if(_mountStar.RequiredItem.Count != 0)
		{
			for(int i = 0; i < _mountStar.RequiredItem.Count; i++)
			{
				if(_mountStar.RequiredItem[i].count > _playerBagProxy.GetItemCountByID(_mountStar.RequiredItem[i].id))
				{
					// The first shortfall ends the whole method. This is safe only because the
					// star check runs last.
					return;
				}
				// Counted once, after the last required item is found in the bag.
				if(i == _mountStar.RequiredItem.Count - 1 && mMountBaseInfo.DWStar < DBStore.instance.MountsStarDic().Count)
				{
					operationSum ++;
					mMountBaseInfo.UpgradeStar = true;
				}
				
			}
		}
	}

	/// <summary>
	/// Returns the same list every time, so OnRegister and OnRemove see the same IDs.
	/// </summary>
	public override IList<int> ListMSGInterests()
	{
		return mListMSGInterests;
	}

	/// <summary>
	/// Each ID has its own if-block. The body is cast to NetEventData, and a non-zero uMsgErrno
	/// makes the branch do nothing.
	/// </summary>
	public override void HandleMSG(INotification notification)
	{
		base.HandleMSG(notification);
		if(notification.ID == 46850)
		{
			NetEventData red = notification.Body as NetEventData;
			if (red.head.uMsgErrno == 0)
			{
				NGAckGetMountInfo tempData = new NGAckGetMountInfo();
                CommonFunc.ReadMSGByStream<NGAckGetMountInfo>(tempData, red.buf);
				// Replaces the whole mount state, so earlier flags and computed values are
				// dropped.
				mMountBaseInfo = new MountBaseInfo(tempData);
					
				// Rebuilds the player's mount model for the skin the server reported.
				MajorDynamicModelMgr.MajorCreateMount((int)mMountBaseInfo.NSkin);
				SetMountOperation();
				this.SendNotification(46850);
			}
		}
		if(notification.ID == 46858)
		{
			
			NetEventData red = notification.Body as NetEventData;
			if (red.head.uMsgErrno == 0)
			{
				NGAckUpMountEquip tempData = new NGAckUpMountEquip();
                CommonFunc.ReadMSGByStream<NGAckUpMountEquip>(tempData, red.buf);
				HeroProxy _heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
				
				SetMountOperation();
				this.SendNotification(46858);
			}
		}
		
		if(notification.ID == 46856)
		{
			NetEventData red = notification.Body as NetEventData;
			if (red.head.uMsgErrno != 0)
			{
				return;
			}
			NGAckFeedMount tempData = new NGAckFeedMount();
            CommonFunc.ReadMSGByStream<NGAckFeedMount>(tempData, red.buf);
			// Computed before FeedMount overwrites tid, so it records whether feeding moved the
			// mount to a different tid. Listeners get it with the notification.
			bool bl = mMountBaseInfo.tid != tempData.tid;
			FeedMount((int)tempData.tid,(int)tempData.grow);
			HeroProxy _heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
			
			SetMountOperation();
			this.SendNotification(46856, bl);
		}
		
		if(notification.ID == 46854)
		{
			NetEventData red = notification.Body as NetEventData;
			if (red.head.uMsgErrno != 0)
			{
				return;
			}
			NGAckUnMount tempData = new NGAckUnMount();
            CommonFunc.ReadMSGByStream<NGAckUnMount>(tempData, red.buf);
			// Slot state is left unchanged by this call, so only the recount and the notification
			// follow.
			DeleMountEquip((int)tempData.tid);
			HeroProxy _heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
			
			SetMountOperation();
			this.SendNotification(46854);
		}
		
		if(notification.ID == 46852)
		{
			NetEventData red = notification.Body as NetEventData;
			if (red.head.uMsgErrno != 0)
			{
				return;
			}
			NGAckUpMount tempData = new NGAckUpMount();
            CommonFunc.ReadMSGByStream<NGAckUpMount>(tempData, red.buf);
			// The reply's position is zero-based; AddMountEquip shifts it by one to reach the slot
			// key.
			AddMountEquip(tempData.byPostion, (int)tempData.dwItemId);
			HeroProxy _heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
			SetMountOperation();
			this.SendNotification(46852);
		}
		//更换坐骑皮肤
		if(notification.ID == 46860)
		{
			NetEventData red = notification.Body as NetEventData;
			if (red.head.uMsgErrno != 0)
			{
				return;
			}
			NGAckChangeSkin tempData = new NGAckChangeSkin();
            CommonFunc.ReadMSGByStream<NGAckChangeSkin>(tempData, red.buf);
			mMountBaseInfo.NSkin = tempData.nskin;
			// A skin change clears the feed flag that FeedMount set.
			mMountBaseInfo.feedBl = false;
			
			MajorDynamicModelMgr.MajorCreateMount((int)mMountBaseInfo.NSkin);
			
			SetMountOperation();
			this.SendNotification(46860);
		}
		//请求升星
		if(notification.ID == 46866)
		{
			
			NetEventData red = notification.Body as NetEventData;
			if (red.head.uMsgErrno != 0)
			{
				return;
			}
			NGAckUpgradeStar tempData = new NGAckUpgradeStar();
            CommonFunc.ReadMSGByStream<NGAckUpgradeStar>(tempData, red.buf);
			// The star is stored before SetMountOperation runs, so the star requirements it checks
			// belong to the new star.
			mMountBaseInfo.DWStar = tempData.byStar;
			
			SetMountOperation();
			mountUpgrade();
			this.SendNotification(46866);
		}
		//请求升阶改为培养
		if(notification.ID == 46868)
		{
			NetEventData red = notification.Body as NetEventData;
			if (red.head.uMsgErrno != 0)
			{
				return;
			}
			NGAckUpgradeGrade tempData = new NGAckUpgradeGrade();
            CommonFunc.ReadMSGByStream<NGAckUpgradeGrade>(tempData, red.buf);
			// The grade is stored before SetMountOperation and mountUpgrade, so both the grade cap
			// check and the property rebuild use the new grade.
			mMountBaseInfo.DWGrade = tempData.byGrade;
			
			byte[] newDate = new byte[6];
			mMountBaseInfo.RefreshMountData(newDate);
			
			SetMountOperation();
			mountUpgrade();
			this.SendNotification(46868);
		}
	}
	
	/// <summary>
	/// Sends the request with no body. The 46850 branch of HandleMSG replaces mMountBaseInfo once
	/// the reply arrives.
	/// </summary>
	public void SendReqGetMount()
	{
		// The window waits for the mount info the reply (46850) brings.
		mMountBaseInfo.hasInit = false;
		Game.GetNetManager().SendProtocolToGS(null, 46849, 4);
	}
	
	//请求使用坐骑装备
	public static void SendReqUpMount(byte pos,int tid)
	{
		// Each static sender follows the same pattern: fill the protobuf message, serialize it
		// with GetMSGStream, then send it under the request ID.
		NGReqUpMount _reqInfo = new NGReqUpMount();
		_reqInfo.byPostion = pos;
		// The int is reinterpreted as uint, so negative IDs become large values.
		_reqInfo.dwItemId = (uint)tid;
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqUpMount>( _reqInfo);
		Game.GetNetManager().SendProtocolToGS(stream, 46851, 4);
		_reqInfo = null;
		stream = null;	
	}
	//请求卸下坐骑装备
	public static void SendReqUnMount(int tid)
	{
		NGReqUnMount _reqInfo = new NGReqUnMount();
		_reqInfo.tid = (uint)tid;
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqUnMount>( _reqInfo);
		Game.GetNetManager().SendProtocolToGS(stream, 46853, 4);
		_reqInfo = null;
		stream = null;	
	}
	//请求培养
	public static void SendReqFeedMount(int i)
	{
		NGReqFeedMount _reqInfo = new NGReqFeedMount();
		// The cast keeps only the low 8 bits, so values 0 to 255 pass unchanged.
		_reqInfo.auto_Max = (byte)i;
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqFeedMount>( _reqInfo);
		Game.GetNetManager().SendProtocolToGS(stream, 46855, 4);
		_reqInfo = null;
		stream = null;	
	}
	//请求坐骑装备升级
	public static void SendReqUpMountEquip(int tid)
	{
		NGReqUpMountEquip _reqInfo = new NGReqUpMountEquip();
		_reqInfo.tid = (uint)tid;
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqUpMountEquip>( _reqInfo);
		Game.GetNetManager().SendProtocolToGS(stream, 46857, 4);
		_reqInfo = null;
		stream = null;
	}
	//请求皮肤改变
	public static void SendReqChangeSkin(int tid)
	{
		NGReqChangeSkin _reqInfo = new NGReqChangeSkin();
		_reqInfo.nskin = (uint)tid;
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqChangeSkin>( _reqInfo);
		Game.GetNetManager().SendProtocolToGS(stream, 46859, 4);
		_reqInfo = null;
		stream = null;	
	}
	//请求升星
	public static void SendReqUpgradeStar(byte star)
	{
		NGAckUpgradeStar _reqInfo = new NGAckUpgradeStar();
		_reqInfo.byStar = star;
		MemoryStream stream = CommonFunc.GetMSGStream<NGAckUpgradeStar>( _reqInfo);
		Game.GetNetManager().SendProtocolToGS(stream, 46865, 4);
		_reqInfo = null;
		stream = null;	
	}
	//请求升阶
	public static void SendReqUpgradeGrade(byte grade)
	{
		NGAckUpgradeGrade _reqInfo = new NGAckUpgradeGrade();
		_reqInfo.byGrade = grade;
		MemoryStream stream = CommonFunc.GetMSGStream<NGAckUpgradeGrade>( _reqInfo);
		Game.GetNetManager().SendProtocolToGS(stream, 46867, 4);
		_reqInfo = null;
		stream = null;	
	}

	private void DeleMountEquip(int tid)
	{
	}

	private void AddMountEquip(byte pos,int tid)
	{
		MountBaseInfo.MountEquipData newData = new MountBaseInfo.MountEquipData();
		// Slot keys are one higher than the reply's byPostion; a missing key makes the indexer
		// throw KeyNotFoundException.
		newData = mMountBaseInfo.mountEquip[pos +1];
		newData.openBl = true;
		mMountBaseInfo.mountEquip[pos+1] = newData;
		// Equipment properties are recomputed from every slot's data, then merged with the base
		// properties.
		mMountBaseInfo.MountEquipPeoperty = mMountBaseInfo.CalculateMountEquipProperty(new List<MountBaseInfo.MountEquipData>(mMountBaseInfo.mountEquip.Values));
		mMountBaseInfo.AllMountProperty = mMountBaseInfo.CalculateMountAllProperty(mMountBaseInfo.MountProperty,mMountBaseInfo.MountEquipPeoperty);
		// The fight value here comes from CommonDefine.ComputeFight, while mountUpgrade reads the
		// Fight entry.
		mMountBaseInfo.mountAllFight = CommonDefine.ComputeFight(mMountBaseInfo.AllMountProperty);
	}

	/// <summary>
	/// Stores the new tid and growth and works out how much growth this feed added. If tid changed,
	/// the gain is what the old mount still lacked plus the new growth. Example: old cap 100, old
	/// grow 80, new grow 15 gives 35. If tid stayed the same, 80 to 95 gives 15.
	/// </summary>
	private void FeedMount(int tid,int grow)
	{
		bool bl = mMountBaseInfo.tid != tid;
		mMountBaseInfo.upgradeBl = bl;
		if(bl)
		{
			Mounts mounts = DBStore.instance.getMounts(mMountBaseInfo.tid);
			int addGrol = mounts.Growing - mMountBaseInfo.grow;
			mMountBaseInfo.addGrow = grow + addGrol;
		}
		else
		{
			mMountBaseInfo.addGrow = grow - mMountBaseInfo.grow;
		}
		mMountBaseInfo.tid = tid;
		mMountBaseInfo.grow = grow;
		Debug.Log("addGrow>>>>>>>"+mMountBaseInfo.addGrow+"server>>>>>"+DBStore.instance.getRoleBase(98).Value);
		// int.Parse throws if the row 98 value is not an integer text.
		if(mMountBaseInfo.addGrow >= int.Parse(DBStore.instance.getRoleBase(98).Value))
		{
			mMountBaseInfo.feedBl = true;
		}
		else
		{
			mMountBaseInfo.feedBl = false;
		}
		
		
		// Rebuilds every slot, keeping the equipped item with its open, compound and level flags.
		Dictionary<int,MountBaseInfo.MountEquipData> temp = new Dictionary<int, MountBaseInfo.MountEquipData> ();
		// Slots with no equipment get a fresh entry whose flags are the MountEquipData defaults.
		// Keys are kept as they were.
		foreach(KeyValuePair<int,MountBaseInfo.MountEquipData> dic in mMountBaseInfo.mountEquip)
		{
			if(dic.Value.equip != null)
			{
				MountBaseInfo.MountEquipData newData = new MountBaseInfo.MountEquipData();
				newData.equip = dic.Value.equip;
				newData.openBl = dic.Value.openBl;
				newData.compoundBl = dic.Value.compoundBl;
				newData.lvBl = dic.Value.lvBl;
				temp.Add(dic.Key,newData);
			}
			else if(dic.Key > DBStore.instance.getMounts(tid).EquipCount)
			{
				MountBaseInfo.MountEquipData newData = new MountBaseInfo.MountEquipData();
				newData.equip = null;
				temp.Add(dic.Key,newData);
			}
			else
			{
				
				MountBaseInfo.MountEquipData newData = new MountBaseInfo.MountEquipData();
				newData.equip = null;
				temp.Add(dic.Key,newData);
				
			}
		}
		// The dictionary is swapped in after the loop because changing mountEquip during the
		// foreach would throw InvalidOperationException.
		mMountBaseInfo.mountEquip = temp;		
	}
	/// <summary>
	/// gen ju zhi wei huo qu mo xing
	/// </summary>
	/// <returns>The role model by title I.</returns>
	/// <param name="heroID">Hero I.</param>
	/// <param name="title">Title.</param>
	public string GetRoleModelByTitleID(int heroID, int title)
	{
		// The Model text is split on ':'; the first part is used when Male is 1, the second
		// otherwise. For "A:B" the results are A and B. A missing title row yields "Model1000".
		if(DBStore.instance.getCampOfficeRight(title)!=null)
		{
			string[] model = DBStore.instance.getCampOfficeRight(title).Model.Split(':');
			int gender = DBStore.instance.getHero(heroID).Male;
			if(model.Length>0)
			{
				if(gender == 1)
					return model[0];
				else
					return model[1];
			}
			else
			{
				return "Model1000";
			}
		}
		else
		{
			return "Model1000";
		}
	}
	/// <summary>
	/// gen ju zhi wei huo qu tou xiang
	/// </summary>
	/// <returns>The role icon by title I.</returns>
	/// <param name="heroID">Hero I.</param>
	/// <param name="title">Title.</param>
	public static string GetRoleIconByTitleID(int heroID, int title)
	{
		// Same rule as GetRoleModelByTitleID but on OfficeIcon, falling back to "HeroIcon1000".
		if(DBStore.instance.getCampOfficeRight(title)!=null)
		{
			string[] icon = DBStore.instance.getCampOfficeRight(title).OfficeIcon.Split(':');
			int gender = DBStore.instance.getHero(heroID).Male;
			if(icon.Length>0)
			{
				if(gender == 1)
					return icon[0];
				else
					return icon[1];
			}
			else
			{
				return "HeroIcon1000";
			}
		}
		else
		{
			return "HeroIcon1000";
		}
	}
	/// <summary>
	/// gen ju ziseid huo qu mo xing
	/// </summary>
	/// <returns>The mount model by I.</returns>
	/// <param name="mountID">Mount I.</param>
	public string GetMountModelByID(int mountID)
	{
		// Returns the skin row's Model, or "Model4002" if no row exists for that ID.
		if(DBStore.instance.getSkin(mountID)!=null)
		{
			return DBStore.instance.getSkin(mountID).Model;
		}
		else
		{
			return "Model4002";
		}
	}

	public int GetCurMountID()
	{
		// NSkin is set by the 46850 and 46860 replies.
		return (int)mMountBaseInfo.NSkin;
	}
}
