/*
 * Writes configuration table lists to disk one file per table, and looks up single table rows by
 * integer id. Each SelfSerialize method takes the matching list from instance.dbStoreList and
 * passes it to CommonFunc.GetMSGStream. It copies the resulting stream's bytes into a file named
 * after the table, in the directory returned by CheckDBTempDir. Each get method treats an empty
 * per-table dictionary as not yet loaded, calls that table's Load method, and then looks the id
 * up. On a miss it logs a Unity warning and returns null. The serializers read only the lists and
 * the getters read only the dictionaries, so the two halves share no state here.
 */
using SanGuo.DB;
using System.IO;
using UnityEngine;

namespace SanGuo.DB
{
public partial class DBStore
{
    /// <summary>
    /// Serializes listSnowmanQuestion into SnowmanQuestion.pro. Every SelfSerialize method below
    /// repeats these exact steps and differs only in the list it reads and the file name it writes.
    /// </summary>
    public void SelfSerializeSnowmanQuestion()
    {
        // The file name is appended after a forward slash, so a directory result of "D" gives the
        // path "D/SnowmanQuestion.pro".
        string dir = CheckDBTempDir();
        // FileMode.Create makes the file if it is absent and truncates it if it exists. An older
        // 300-byte file rewritten with 120 bytes therefore ends at exactly 120 bytes, with no
        // stale tail left over.
        FileStream file = System.IO.File.Open(dir + "/SnowmanQuestion.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listSnowmanQuestion);
        // ToArray copies the whole stream contents whatever the current Position is, so the stream
        // GetMSGStream returns needs no rewind first.
        byte[] data = ms.ToArray();
        // Writes every byte from offset 0; a 120-byte array becomes Write(data, 0, 120).
        file.Write(data, 0, data.Length);
        // The array already holds its own copy of the bytes, so closing the memory stream first
        // does not change what reaches the file.
        ms.Close();
        // Closing the FileStream flushes its buffer, and until this call the written bytes may not
        // all be on disk.
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listSoulCost to SoulCost.pro using the same open, copy, write and close sequence as
    /// above.
    /// </summary>
    public void SelfSerializeSoulCost()
    {
        string dir = CheckDBTempDir();
        // Running this again replaces the previous SoulCost.pro rather than appending to it,
        // because the file is opened with FileMode.Create.
        FileStream file = System.IO.File.Open(dir + "/SoulCost.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listSoulCost);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listSoulSkill to SoulSkill.pro. Each table has its own file, so this leaves every
    /// other .pro file in the directory untouched.
    /// </summary>
    public void SelfSerializeSoulSkill()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/SoulSkill.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listSoulSkill);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listSound to Sound.pro.
    /// </summary>
    public void SelfSerializeSound()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/Sound.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listSound);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listSoundGroup to SoundGroup.pro. This is a separate file from Sound.pro, so
    /// serializing one of the two tables does not refresh the other.
    /// </summary>
    public void SelfSerializeSoundGroup()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/SoundGroup.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listSoundGroup);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listSpeBase to SpeBase.pro.
    /// </summary>
    public void SelfSerializeSpeBase()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/SpeBase.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listSpeBase);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listSpeRefCost to SpeRefCost.pro.
    /// </summary>
    public void SelfSerializeSpeRefCost()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/SpeRefCost.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listSpeRefCost);
        byte[] data = ms.ToArray();
        // The byte count comes from the array itself, so an empty serialized result writes zero
        // bytes and leaves an empty, truncated file.
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listSpiritPurchase to SpiritPurchase.pro.
    /// </summary>
    public void SelfSerializeSpiritPurchase()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/SpiritPurchase.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listSpiritPurchase);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listStaminaPurchase to StaminaPurchase.pro.
    /// </summary>
    public void SelfSerializeStaminaPurchase()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/StaminaPurchase.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listStaminaPurchase);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listStaminaReward to StaminaReward.pro.
    /// </summary>
    public void SelfSerializeStaminaReward()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/StaminaReward.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listStaminaReward);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listStarCondition to StarCondition.pro.
    /// </summary>
    public void SelfSerializeStarCondition()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/StarCondition.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listStarCondition);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listSysSwitch to SysSwitch.pro.
    /// </summary>
    public void SelfSerializeSysSwitch()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/SysSwitch.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listSysSwitch);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listTalent to Talent.pro. TalentBase, TalentDrawChooseItem, TalentDrawFirst and
    /// TalentSkill each get their own file from the methods that follow.
    /// </summary>
    public void SelfSerializeTalent()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/Talent.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listTalent);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listTalentBase to TalentBase.pro.
    /// </summary>
    public void SelfSerializeTalentBase()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/TalentBase.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listTalentBase);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listTalentDrawChooseItem to TalentDrawChooseItem.pro.
    /// </summary>
    public void SelfSerializeTalentDrawChooseItem()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/TalentDrawChooseItem.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listTalentDrawChooseItem);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listTalentDrawFirst to TalentDrawFirst.pro.
    /// </summary>
    public void SelfSerializeTalentDrawFirst()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/TalentDrawFirst.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listTalentDrawFirst);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listTalentSkill to TalentSkill.pro.
    /// </summary>
    public void SelfSerializeTalentSkill()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/TalentSkill.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listTalentSkill);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listTask to Task.pro.
    /// </summary>
    public void SelfSerializeTask()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/Task.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listTask);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listTaskType to TaskType.pro.
    /// </summary>
    public void SelfSerializeTaskType()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/TaskType.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listTaskType);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listTeamChallengeLevel to TeamChallengeLevel.pro.
    /// </summary>
    public void SelfSerializeTeamChallengeLevel()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/TeamChallengeLevel.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listTeamChallengeLevel);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listTeamChallengeLevelSearch to TeamChallengeLevelSearch.pro, kept apart from
    /// TeamChallengeLevel.pro even though the names share a prefix.
    /// </summary>
    public void SelfSerializeTeamChallengeLevelSearch()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/TeamChallengeLevelSearch.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listTeamChallengeLevelSearch);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listTeamChallengeMonster to TeamChallengeMonster.pro.
    /// </summary>
    public void SelfSerializeTeamChallengeMonster()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/TeamChallengeMonster.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listTeamChallengeMonster);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listTeamChallengePrecious to TeamChallengePrecious.pro.
    /// </summary>
    public void SelfSerializeTeamChallengePrecious()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/TeamChallengePrecious.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listTeamChallengePrecious);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listTeamChallengeReward to TeamChallengeReward.pro.
    /// </summary>
    public void SelfSerializeTeamChallengeReward()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/TeamChallengeReward.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listTeamChallengeReward);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listToolResult to ToolResult.pro.
    /// </summary>
    public void SelfSerializeToolResult()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/ToolResult.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listToolResult);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listTopCupReward to TopCupReward.pro.
    /// </summary>
    public void SelfSerializeTopCupReward()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/TopCupReward.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listTopCupReward);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listTower to Tower.pro.
    /// </summary>
    public void SelfSerializeTower()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/Tower.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listTower);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listTowerAward to TowerAward.pro.
    /// </summary>
    public void SelfSerializeTowerAward()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/TowerAward.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listTowerAward);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listTowerNormalAward to TowerNormalAward.pro.
    /// </summary>
    public void SelfSerializeTowerNormalAward()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/TowerNormalAward.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listTowerNormalAward);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listTrialBase to TrialBase.pro.
    /// </summary>
    public void SelfSerializeTrialBase()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/TrialBase.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listTrialBase);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listTrialRebornCost to TrialRebornCost.pro.
    /// </summary>
    public void SelfSerializeTrialRebornCost()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/TrialRebornCost.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listTrialRebornCost);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listTrialmove to Trialmove.pro.
    /// </summary>
    public void SelfSerializeTrialmove()
    {
        string dir = CheckDBTempDir();
        // The name keeps the lowercase "m" exactly as written. On a case-sensitive file system,
        // "Trialmove.pro" and "TrialMove.pro" are different files.
        FileStream file = System.IO.File.Open(dir + "/Trialmove.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listTrialmove);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listUpgrade to Upgrade.pro.
    /// </summary>
    public void SelfSerializeUpgrade()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/Upgrade.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listUpgrade);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listVip to Vip.pro. The VipBase, VipCount, VipGift, VipMounts and VipShow tables
    /// follow, each going to its own file.
    /// </summary>
    public void SelfSerializeVip()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/Vip.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listVip);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listVipBase to VipBase.pro.
    /// </summary>
    public void SelfSerializeVipBase()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/VipBase.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listVipBase);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listVipCount to VipCount.pro.
    /// </summary>
    public void SelfSerializeVipCount()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/VipCount.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listVipCount);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listVipGift to VipGift.pro.
    /// </summary>
    public void SelfSerializeVipGift()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/VipGift.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listVipGift);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listVipMounts to VipMounts.pro.
    /// </summary>
    public void SelfSerializeVipMounts()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/VipMounts.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listVipMounts);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listVipShow to VipShow.pro.
    /// </summary>
    public void SelfSerializeVipShow()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/VipShow.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listVipShow);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listWeather to Weather.pro.
    /// </summary>
    public void SelfSerializeWeather()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/Weather.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listWeather);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listWorldBoss to WorldBoss.pro.
    /// </summary>
    public void SelfSerializeWorldBoss()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/WorldBoss.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listWorldBoss);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listWorldBossBase to WorldBossBase.pro.
    /// </summary>
    public void SelfSerializeWorldBossBase()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/WorldBossBase.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listWorldBossBase);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listWorldBossCity to WorldBossCity.pro.
    /// </summary>
    public void SelfSerializeWorldBossCity()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/WorldBossCity.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listWorldBossCity);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listWorldBossLevel to WorldBossLevel.pro.
    /// </summary>
    public void SelfSerializeWorldBossLevel()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/WorldBossLevel.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listWorldBossLevel);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listWorldBossLevelRewardShow to WorldBossLevelRewardShow.pro.
    /// </summary>
    public void SelfSerializeWorldBossLevelRewardShow()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/WorldBossLevelRewardShow.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listWorldBossLevelRewardShow);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listWorldBossRankReward to WorldBossRankReward.pro.
    /// </summary>
    public void SelfSerializeWorldBossRankReward()
    {
        string dir = CheckDBTempDir();
        FileStream file = System.IO.File.Open(dir + "/WorldBossRankReward.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listWorldBossRankReward);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
    /// <summary>
    /// Writes listrelics to relics.pro. Both the list and the file name are all lowercase, unlike
    /// the other tables.
    /// </summary>
    public void SelfSerializerelics()
    {
        string dir = CheckDBTempDir();
        // The lowercase name is used as written, so a case-sensitive file system treats it as
        // distinct from "Relics.pro".
        FileStream file = System.IO.File.Open(dir + "/relics.pro", FileMode.Create);
        MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listrelics);
        byte[] data = ms.ToArray();
        file.Write(data, 0, data.Length);
        ms.Close();
        file.Close();
        ms = null;
        file = null;
    }
	/// <summary>
	/// Returns the ASevenDayScoreAward row whose key is id, or null if there is none. Every get
	/// method below follows this lazy-load-then-lookup pattern against its own dictionary and Load
	/// method.
	/// </summary>
	public SanGuo.DB.ASevenDayScoreAward getASevenDayScoreAward(int id)
	{	
		SanGuo.DB.ASevenDayScoreAward item = null;
		// Count is the only "loaded" signal. If LoadASevenDayScoreAward leaves the dictionary
		// empty, each later call runs the load again.
		if(mASevenDayScoreAwardDic.Count == 0)
		{
			LoadASevenDayScoreAward();
		}
		// The return value of TryGetValue is ignored on purpose: on a miss it sets item to null, and
		// the null check below handles that case.
		mASevenDayScoreAwardDic.TryGetValue(id, out item);
		// A miss returns null after the warning, so callers must check the result. For example, a
		// missing id 42 logs a warning naming 42 and returns null.
		if(item == null)
		{
			// The message carries both the id and the table name, with two spaces before "in", for
			// example "Not find id = 42  in ASevenDayScoreAward".
			Debug.LogWarning(string.Format("Not find id = {0}  in ASevenDayScoreAward", id));
		}
		return item;
	}
	/// <summary>
	/// Returns the ASevenDayTask row for id, loading the table on first use.
	/// </summary>
	public SanGuo.DB.ASevenDayTask getASevenDayTask(int id)
	{	
		SanGuo.DB.ASevenDayTask item = null;
		// The first call with an empty dictionary triggers LoadASevenDayTask. Later calls find it
		// non-empty and go straight to the lookup.
		if(mASevenDayTaskDic.Count == 0)
		{
			LoadASevenDayTask();
		}
		// On a miss, TryGetValue sets item to null, which the check below turns into a warning.
		mASevenDayTaskDic.TryGetValue(id, out item);
		if(item == null)
		{
			Debug.LogWarning(string.Format("Not find id = {0}  in ASevenDayTask", id));
		}
		return item;
	}
	/// <summary>
	/// Returns the ActiveReward row for id, or null with a warning when absent.
	/// </summary>
	public SanGuo.DB.ActiveReward getActiveReward(int id)
	{	
		SanGuo.DB.ActiveReward item = null;
		// The load happens inside the getter, so no separate initialization call is needed before
		// the first lookup.
		if(mActiveRewardDic.Count == 0)
		{
			LoadActiveReward();
		}
		mActiveRewardDic.TryGetValue(id, out item);
		if(item == null)
		{
			Debug.LogWarning(string.Format("Not find id = {0}  in ActiveReward", id));
		}
		return item;
	}
	/// <summary>
	/// Returns the Activity row for id, loading mActivityDic on demand.
	/// </summary>
	public SanGuo.DB.Activity getActivity(int id)
	{	
		SanGuo.DB.Activity item = null;
		if(mActivityDic.Count == 0)
		{
			LoadActivity();
		}
		// Keys are the int ids the table was loaded with, so a negative or zero id is only found
		// if such a key was loaded.
		mActivityDic.TryGetValue(id, out item);
		if(item == null)
		{
			Debug.LogWarning(string.Format("Not find id = {0}  in Activity", id));
		}
		return item;
	}
	/// <summary>
	/// Returns the ActivityBase row for id. This dictionary is separate from mActivityDic, so
	/// loading one table does not load the other.
	/// </summary>
	public SanGuo.DB.ActivityBase getActivityBase(int id)
	{	
		SanGuo.DB.ActivityBase item = null;
		if(mActivityBaseDic.Count == 0)
		{
			LoadActivityBase();
		}
		mActivityBaseDic.TryGetValue(id, out item);
		if(item == null)
		{
			Debug.LogWarning(string.Format("Not find id = {0}  in ActivityBase", id));
		}
		return item;
	}
	/// <summary>
	/// Returns the ActivityFight row for id, or null when absent.
	/// </summary>
	public SanGuo.DB.ActivityFight getActivityFight(int id)
	{	
		SanGuo.DB.ActivityFight item = null;
		if(mActivityFightDic.Count == 0)
		{
			LoadActivityFight();
		}
		mActivityFightDic.TryGetValue(id, out item);
		if(item == null)
		{
			Debug.LogWarning(string.Format("Not find id = {0}  in ActivityFight", id));
		}
		return item;
	}
	/// <summary>
	/// Returns the ActivityOpen row for id, loading the table lazily.
	/// </summary>
	public SanGuo.DB.ActivityOpen getActivityOpen(int id)
	{	
		SanGuo.DB.ActivityOpen item = null;
		if(mActivityOpenDic.Count == 0)
		{
			LoadActivityOpen();
		}
		mActivityOpenDic.TryGetValue(id, out item);
		if(item == null)
		{
			// The warning does not stop execution; the method still returns null to its caller.
			Debug.LogWarning(string.Format("Not find id = {0}  in ActivityOpen", id));
		}
		return item;
	}
	/// <summary>
	/// Returns the AllRank row for id, loading mAllRankDic if it is empty.
	/// </summary>
	public SanGuo.DB.AllRank getAllRank(int id)
	{	
		SanGuo.DB.AllRank item = null;
		if(mAllRankDic.Count == 0)
		{
			LoadAllRank();
		}
		mAllRankDic.TryGetValue(id, out item);
		if(item == null)
		{
			Debug.LogWarning(string.Format("Not find id = {0}  in AllRank", id));
		}
		return item;
	}
	/// <summary>
	/// Returns the Arena row for id. ArenaBase, ArenaReward and ArenaTopReward each use their own
	/// dictionary in the methods that follow.
	/// </summary>
	public SanGuo.DB.Arena getArena(int id)
	{	
		SanGuo.DB.Arena item = null;
		if(mArenaDic.Count == 0)
		{
			// Loads only the Arena table; the other Arena-prefixed tables load when their own
			// getters first run.
			LoadArena();
		}
		mArenaDic.TryGetValue(id, out item);
		if(item == null)
		{
			Debug.LogWarning(string.Format("Not find id = {0}  in Arena", id));
		}
		return item;
	}
	/// <summary>
	/// Returns the ArenaBase row for id, or null with a warning.
	/// </summary>
	public SanGuo.DB.ArenaBase getArenaBase(int id)
	{	
		SanGuo.DB.ArenaBase item = null;
		if(mArenaBaseDic.Count == 0)
		{
			LoadArenaBase();
		}
		mArenaBaseDic.TryGetValue(id, out item);
		if(item == null)
		{
			Debug.LogWarning(string.Format("Not find id = {0}  in ArenaBase", id));
		}
		return item;
	}
	/// <summary>
	/// Returns the ArenaReward row for id, or null with a warning.
	/// </summary>
	public SanGuo.DB.ArenaReward getArenaReward(int id)
	{	
		SanGuo.DB.ArenaReward item = null;
		if(mArenaRewardDic.Count == 0)
		{
			LoadArenaReward();
		}
		mArenaRewardDic.TryGetValue(id, out item);
		if(item == null)
		{
			Debug.LogWarning(string.Format("Not find id = {0}  in ArenaReward", id));
		}
		return item;
	}
	/// <summary>
	/// Returns the ArenaTopReward row for id. Like the others, it loads on the first call and logs
	/// and returns null on a miss.
	/// </summary>
	public SanGuo.DB.ArenaTopReward getArenaTopReward(int id)
	{	
		SanGuo.DB.ArenaTopReward item = null;
		if(mArenaTopRewardDic.Count == 0)
		{
			LoadArenaTopReward();
		}
		// A repeated lookup of the same id reuses the already-filled dictionary and does not
		// reload the table.
		mArenaTopRewardDic.TryGetValue(id, out item);
		if(item == null)
		{
			Debug.LogWarning(string.Format("Not find id = {0}  in ArenaTopReward", id));
		}
		return item;
	}
};
}
