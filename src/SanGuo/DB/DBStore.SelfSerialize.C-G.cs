/*
 * Writes the designer default configuration tables whose names run from C to G into binary .pro
 * files, one table per method. Every method runs the same pipeline. CheckDBTempDir supplies a
 * directory path, and the method creates or truncates "<Table>.pro" inside it. It then turns the
 * matching list on instance.dbStoreList into a MemoryStream through CommonFunc.GetMSGStream,
 * copies that stream into a byte array, writes the array in one call and closes both streams. The
 * methods read only their own list and write only their own file, so they can be called singly or
 * in any order, and repeating a call replaces that file's contents.
 */
using System.IO;
using ProtoBuf;


namespace SanGuo.DB
{
    /////////////////////////////////////////////////
    /// 静态数据暂存、操作类
    /// 序列化二进制策划默认配置表
    /////////////////////////////////////////////////

    public partial class DBStore
    {
        /// <summary>
        /// Exports the ChatBase table to ChatBase.pro. The list is read through
        /// instance.dbStoreList, not this, so the bytes come from the object that instance refers
        /// to, which need not be the one the method was called on.
        /// </summary>
        public void SelfSerializeChatBase()
        {
            // The returned path is used as a directory prefix and the file name is joined with a
            // leading "/". For a path of "Temp/DB" the target becomes "Temp/DB/ChatBase.pro".
            string path = CheckDBTempDir();
            // FileMode.Create makes the file if it is absent and truncates it to zero length if
            // present. A 500-byte file from an earlier export followed by a 300-byte export
            // therefore ends at 300 bytes, with no stale tail. If the directory cannot be opened
            // for writing, the exception is thrown here, before the list is read.
            FileStream file = File.Open(path + "/ChatBase.pro", FileMode.Create);
            // The file is already open and truncated at this point. An exception thrown while the
            // list is turned into a stream therefore leaves the target file empty.
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listChatBase);
            // ToArray copies every byte from offset 0 to Length whatever the stream's Position is.
            // A stream holding 120 bytes with Position left at 120 still yields a 120-byte array,
            // so GetMSGStream does not need to rewind.
            byte[] buffer = ms.ToArray();
            // One Write sends the whole array. For a zero-length array the file still exists but
            // stays empty. The table is held twice in memory until here, once in the stream and
            // once in the copy.
            file.Write(buffer, 0, buffer.Length);
            // Only the byte array copy is needed after this point, so the memory stream is closed
            // first.
            ms.Close();
            // Closing the FileStream flushes its internal buffer. Before this call some written
            // bytes may still sit in memory rather than in ChatBase.pro.
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the ChatNotice table to ChatNotice.pro. The file name string and the list field
        /// are paired by hand and nothing here checks that they name the same table, so a change to
        /// one needs a matching change to the other.
        /// </summary>
        public void SelfSerializeChatNotice()
        {
            string path = CheckDBTempDir();
            // Create mode truncates any previous ChatNotice.pro, so the file only ever holds the
            // latest export.
            FileStream file = File.Open(path + "/ChatNotice.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listChatNotice);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the Coin table. Its file, Coin.pro, is distinct from CoinLevel.pro and
        /// CoinPurchase.pro, so running this method never touches the files written by its
        /// neighbours.
        /// </summary>
        public void SelfSerializeCoin()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/Coin.pro", FileMode.Create);
            // Only listCoin is serialized here. The Coin-prefixed lists below go to their own
            // files.
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listCoin);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the CoinLevel table to CoinLevel.pro, using the same open, serialize, copy,
        /// write and close order as ChatBase.
        /// </summary>
        public void SelfSerializeCoinLevel()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CoinLevel.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listCoinLevel);
            // The array length equals the stream's Length, so the Write below covers exactly the
            // serialized CoinLevel bytes.
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the CoinPurchase table to CoinPurchase.pro.
        /// </summary>
        public void SelfSerializeCoinPurchase()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/CoinPurchase.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listCoinPurchase);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            // The FileStream is closed after the memory stream, so the bytes reach
            // CoinPurchase.pro only once this call returns normally.
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the CommitLike table to CommitLike.pro, reading listCommitLike from the instance
        /// object.
        /// </summary>
        public void SelfSerializeCommitLike()
        {
            string path = CheckDBTempDir();
            // A call while another handle holds CommitLike.pro open can make File.Open throw, and
            // that exception reaches the caller.
            FileStream file = File.Open(path + "/CommitLike.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listCommitLike);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the DailySumPayReward table to DailySumPayReward.pro.
        /// </summary>
        public void SelfSerializeDailySumPayReward()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/DailySumPayReward.pro", FileMode.Create);
            // Whatever the list holds at this moment is exported. Later changes to
            // listDailySumPayReward appear only after another call.
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listDailySumPayReward);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the DailyTask table to DailyTask.pro.
        /// </summary>
        public void SelfSerializeDailyTask()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/DailyTask.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listDailyTask);
            // The copy is taken before the memory stream is closed on the following lines. ToArray
            // stays usable after Close, but here it is not relied on.
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the DepreFactor table to DepreFactor.pro.
        /// </summary>
        public void SelfSerializeDepreFactor()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/DepreFactor.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listDepreFactor);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the Drawing table to Drawing.pro.
        /// </summary>
        public void SelfSerializeDrawing()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/Drawing.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listDrawing);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the Dropbox table to Dropbox.pro. The file name keeps the list's spelling,
        /// "Dropbox", exactly.
        /// </summary>
        public void SelfSerializeDropbox()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/Dropbox.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listDropbox);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the Email table to Email.pro.
        /// </summary>
        public void SelfSerializeEmail()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/Email.pro", FileMode.Create);
            // listEmail is passed as a whole, so the file holds the entire table as one serialized
            // block and not one record per write.
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listEmail);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the Equip table to Equip.pro. The Equip-prefixed tables that follow each have
        /// their own file.
        /// </summary>
        public void SelfSerializeEquip()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/Equip.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listEquip);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the EquipBase table to EquipBase.pro, separate from Equip.pro above.
        /// </summary>
        public void SelfSerializeEquipBase()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/EquipBase.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listEquipBase);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the EquipCoinCost table to EquipCoinCost.pro.
        /// </summary>
        public void SelfSerializeEquipCoinCost()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/EquipCoinCost.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listEquipCoinCost);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the EquipMaterialGroup table to EquipMaterialGroup.pro.
        /// </summary>
        public void SelfSerializeEquipMaterialGroup()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/EquipMaterialGroup.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listEquipMaterialGroup);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the EquipRecycle table to EquipRecycle.pro.
        /// </summary>
        public void SelfSerializeEquipRecycle()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/EquipRecycle.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listEquipRecycle);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the Errorcode table to Errorcode.pro. The lower-case "code" matches the list
        /// field listErrorcode.
        /// </summary>
        public void SelfSerializeErrorcode()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/Errorcode.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listErrorcode);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the EventRecruit table to EventRecruit.pro.
        /// </summary>
        public void SelfSerializeEventRecruit()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/EventRecruit.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listEventRecruit);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the Exchange table to Exchange.pro.
        /// </summary>
        public void SelfSerializeExchange()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/Exchange.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listExchange);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the ExchangeBase table to ExchangeBase.pro, separate from Exchange.pro.
        /// </summary>
        public void SelfSerializeExchangeBase()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/ExchangeBase.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listExchangeBase);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the FemaleFirstName table to FemaleFirstName.pro.
        /// </summary>
        public void SelfSerializeFemaleFirstName()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/FemaleFirstName.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listFemaleFirstName);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the FightBorn table to FightBorn.pro.
        /// </summary>
        public void SelfSerializeFightBorn()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/FightBorn.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listFightBorn);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the FightGuide table to FightGuide.pro.
        /// </summary>
        public void SelfSerializeFightGuide()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/FightGuide.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listFightGuide);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the FightSet table to FightSet.pro.
        /// </summary>
        public void SelfSerializeFightSet()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/FightSet.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listFightSet);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the Forge table to Forge.pro.
        /// </summary>
        public void SelfSerializeForge()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/Forge.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listForge);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the Form table to Form.pro. The FormRestrict table below goes to a different
        /// file even though its name shares the prefix.
        /// </summary>
        public void SelfSerializeForm()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/Form.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listForm);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the FormRestrict table to FormRestrict.pro.
        /// </summary>
        public void SelfSerializeFormRestrict()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/FormRestrict.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listFormRestrict);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the FragConvert table to FragConvert.pro.
        /// </summary>
        public void SelfSerializeFragConvert()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/FragConvert.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listFragConvert);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the Function table to Function.pro.
        /// </summary>
        public void SelfSerializeFunction()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/Function.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listFunction);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the FunctionOpen table to FunctionOpen.pro.
        /// </summary>
        public void SelfSerializeFunctionOpen()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/FunctionOpen.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listFunctionOpen);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the Fund table to Fund.pro.
        /// </summary>
        public void SelfSerializeFund()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/Fund.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listFund);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the Gem table to Gem.pro.
        /// </summary>
        public void SelfSerializeGem()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/Gem.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGem);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the GemCellType table to GemCellType.pro.
        /// </summary>
        public void SelfSerializeGemCellType()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/GemCellType.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGemCellType);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the Growing table to Growing.pro.
        /// </summary>
        public void SelfSerializeGrowing()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/Growing.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGrowing);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the GuideStep table to GuideStep.pro. Its sub-steps live in a separate list and
        /// file, written by the next method.
        /// </summary>
        public void SelfSerializeGuideStep()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/GuideStep.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGuideStep);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the GuideSubStep table to GuideSubStep.pro. It can run before or after the
        /// GuideStep export because neither reads the other's output.
        /// </summary>
        public void SelfSerializeGuideSubStep()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/GuideSubStep.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGuideSubStep);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the GuildBase table to GuildBase.pro. It is the first of the Guild-prefixed
        /// tables, each with its own file.
        /// </summary>
        public void SelfSerializeGuildBase()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/GuildBase.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGuildBase);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the GuildBattleChat table to GuildBattleChat.pro.
        /// </summary>
        public void SelfSerializeGuildBattleChat()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/GuildBattleChat.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGuildBattleChat);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the GuildBattleCity table to GuildBattleCity.pro.
        /// </summary>
        public void SelfSerializeGuildBattleCity()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/GuildBattleCity.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGuildBattleCity);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the GuildBattlePersonRank table to GuildBattlePersonRank.pro.
        /// </summary>
        public void SelfSerializeGuildBattlePersonRank()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/GuildBattlePersonRank.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGuildBattlePersonRank);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the GuildBattleRank table to GuildBattleRank.pro.
        /// </summary>
        public void SelfSerializeGuildBattleRank()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/GuildBattleRank.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGuildBattleRank);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the GuildBattleSeverPersonRank table. The file name keeps the list's spelling
        /// "Sever", so the two strings stay identical.
        /// </summary>
        public void SelfSerializeGuildBattleSeverPersonRank()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/GuildBattleSeverPersonRank.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGuildBattleSeverPersonRank);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the GuildChapter table to GuildChapter.pro.
        /// </summary>
        public void SelfSerializeGuildChapter()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/GuildChapter.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGuildChapter);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the GuildChapterFight table to GuildChapterFight.pro.
        /// </summary>
        public void SelfSerializeGuildChapterFight()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/GuildChapterFight.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGuildChapterFight);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the GuildDungeon table to GuildDungeon.pro. The three GuildDungeon-prefixed
        /// tables after it are each written to their own file.
        /// </summary>
        public void SelfSerializeGuildDungeon()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/GuildDungeon.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGuildDungeon);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the GuildDungeonAward table to GuildDungeonAward.pro.
        /// </summary>
        public void SelfSerializeGuildDungeonAward()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/GuildDungeonAward.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGuildDungeonAward);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the GuildDungeonBoss table to GuildDungeonBoss.pro.
        /// </summary>
        public void SelfSerializeGuildDungeonBoss()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/GuildDungeonBoss.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGuildDungeonBoss);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the GuildDungeonSpot table to GuildDungeonSpot.pro.
        /// </summary>
        public void SelfSerializeGuildDungeonSpot()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/GuildDungeonSpot.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGuildDungeonSpot);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the GuildFlag table to GuildFlag.pro.
        /// </summary>
        public void SelfSerializeGuildFlag()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/GuildFlag.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGuildFlag);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the GuildFlagLv table to GuildFlagLv.pro.
        /// </summary>
        public void SelfSerializeGuildFlagLv()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/GuildFlagLv.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGuildFlagLv);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the GuildLog table to GuildLog.pro.
        /// </summary>
        public void SelfSerializeGuildLog()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/GuildLog.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGuildLog);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the GuildLv table to GuildLv.pro.
        /// </summary>
        public void SelfSerializeGuildLv()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/GuildLv.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGuildLv);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the GuildMember table to GuildMember.pro.
        /// </summary>
        public void SelfSerializeGuildMember()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/GuildMember.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGuildMember);
            byte[] buffer = ms.ToArray();
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }

        /// <summary>
        /// Exports the GuildQualifiction table, the last table in this range. The file name repeats
        /// the list field's spelling exactly, so changing either one alone would break the pairing.
        /// </summary>
        public void SelfSerializeGuildQualifiction()
        {
            string path = CheckDBTempDir();
            FileStream file = File.Open(path + "/GuildQualifiction.pro", FileMode.Create);
            MemoryStream ms = CommonFunc.GetMSGStream(instance.dbStoreList.listGuildQualifiction);
            byte[] buffer = ms.ToArray();
            // As in every method here, the whole serialized table is written in one call, starting
            // at array offset 0 and ending at the array's length.
            file.Write(buffer, 0, buffer.Length);
            ms.Close();
            file.Close();
            ms = null;
            file = null;
        }
    }
}
