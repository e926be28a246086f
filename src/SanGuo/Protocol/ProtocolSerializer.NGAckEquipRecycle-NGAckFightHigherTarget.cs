/*
 * Encodes and decodes reply messages for equipment, shop, fashion, feeding and fight actions in a
 * fixed positional binary layout, mostly as matching static Write and Read pairs inside
 * ProtocolSerializer. A Write method first rejects derived types through ThrowUnexpectedSubtype,
 * then emits the fields in a fixed order with no field tags, so the matching Read method must
 * consume exactly the same sequence of values. Lists go out as an unsigned 16-bit count followed
 * by each element, and nested records are handed to helpers such as WriteStEquipIdCount and
 * ReadStEquipIdCount. A Read method takes either an existing instance or null; on null it creates
 * a new one and registers it with the reader through NoteObject before reading any field.
 */
using System.Collections.Generic;
using OneBuf;
using OneBuf.Meta;

namespace SanGuo.Protocol
{
    public sealed partial class ProtocolSerializer : TypeModel
    {
        #region Read/Write Methods
        /// <summary>
        /// Decodes a recycle reply that holds a single list: a 16-bit count, then that many
        /// StEquipIdCount records. Each record is read by ReadStEquipIdCount with a null target, so
        /// every element is a fresh object rather than one reused across iterations.
        /// </summary>
        private static NGAckEquipRecycle ReadNGAckEquipRecycle(NGAckEquipRecycle obj, ProtoReader reader)
        {
            // When the caller passes null, a new instance is built and passed to
            // ProtoReader.NoteObject before any byte is consumed; a non-null argument is used as
            // the object to fill.
            if (obj == null) {NGAckEquipRecycle created = new NGAckEquipRecycle(); ProtoReader.NoteObject(created, reader); obj = created;}
            if (obj == null) {NGAckEquipRecycle created = new NGAckEquipRecycle(); ProtoReader.NoteObject(created, reader); obj = created;}
            List<StEquipIdCount> list = obj.vecItemRecycle;
            if (list == null)
            {
                list = new List<StEquipIdCount>();
            }
            // The count is an unsigned 16-bit value, so at most 65535 records can follow it; a
            // count of 0 skips the loop and reads nothing more for this list.
            ushort num = reader.ReadUInt16();
            // Counts down to zero. For example, a count of 3 runs the body with num at 3, 2 and 1,
            // reading exactly three records in stream order and then stopping.
            while (num > 0)
            {
                list.Add(ReadStEquipIdCount(null, reader));
                num--;
            }
            if (obj == null) {NGAckEquipRecycle created = new NGAckEquipRecycle(); ProtoReader.NoteObject(created, reader); obj = created;}
            return obj;
        }
        /// <summary>
        /// Emits the equip id, then the property list, then the save flag.
        /// ReadNGAckEquipSaveWashProperty consumes these three fields in the same order, so adding
        /// or moving a field means changing both methods together.
        /// </summary>
        private static void WriteNGAckEquipSaveWashProperty(NGAckEquipSaveWashProperty obj, ProtoWriter writer)
        {
            // obj must be non-null because GetType is called on it. An instance of any type other
            // than exactly NGAckEquipSaveWashProperty is passed to ThrowUnexpectedSubtype rather
            // than written.
            if (obj.GetType() != typeof(NGAckEquipSaveWashProperty)) ThrowUnexpectedSubtype(typeof(NGAckEquipSaveWashProperty), obj.GetType());
            ProtoWriter.WriteUInt64(obj.qwEquipId, writer);
            List<StEquipIdCount> vecPropertyToSave = obj.vecPropertyToSave;
            if (vecPropertyToSave != null)
            {
                int num = vecPropertyToSave.Count;
                // Count is narrowed to ushort for the prefix, which pairs with the ReadUInt16 the
                // reader uses before the element loop.
                ProtoWriter.WriteUInt16((ushort)num, writer);
                for (int i = 0; i < num; i++)
                {
                    WriteStEquipIdCount(vecPropertyToSave[i], writer);
                }
            }
            // The flag follows the list, so on the wire it sits after the last property record; a
            // reader reaches it only after consuming every element.
            ProtoWriter.WriteByte(obj.bySaveFlag, writer);
        }
        /// <summary>
        /// Reads the fields in the order the writer above emits them: a 64-bit equip id, a counted
        /// list of StEquipIdCount records, and a one-byte save flag.
        /// </summary>
        private static NGAckEquipSaveWashProperty ReadNGAckEquipSaveWashProperty(NGAckEquipSaveWashProperty obj, ProtoReader reader)
        {
            if (obj == null) {NGAckEquipSaveWashProperty created = new NGAckEquipSaveWashProperty(); ProtoReader.NoteObject(created, reader); obj = created;}
            if (obj == null) {NGAckEquipSaveWashProperty created = new NGAckEquipSaveWashProperty(); ProtoReader.NoteObject(created, reader); obj = created;}
            ulong qwEquipId = reader.ReadUInt64();
            obj.qwEquipId = qwEquipId;
            if (obj == null) {NGAckEquipSaveWashProperty created = new NGAckEquipSaveWashProperty(); ProtoReader.NoteObject(created, reader); obj = created;}
            List<StEquipIdCount> list = obj.vecPropertyToSave;
            if (list == null)
            {
                list = new List<StEquipIdCount>();
            }
            // This count sits between the equip id and the save flag; reading too few or too many
            // elements would shift where ReadByte finds the flag.
            ushort num = reader.ReadUInt16();
            while (num > 0)
            {
                list.Add(ReadStEquipIdCount(null, reader));
                num--;
            }
            if (obj == null) {NGAckEquipSaveWashProperty created = new NGAckEquipSaveWashProperty(); ProtoReader.NoteObject(created, reader); obj = created;}
            // Read only after the loop has consumed every property record, matching the writer,
            // which emits the flag last.
            byte bySaveFlag = reader.ReadByte();
            obj.bySaveFlag = bySaveFlag;
            if (obj == null) {NGAckEquipSaveWashProperty created = new NGAckEquipSaveWashProperty(); ProtoReader.NoteObject(created, reader); obj = created;}
            return obj;
        }
        /// <summary>
        /// Sells a batch of equipment identified by raw 64-bit ids; unlike most lists here, the
        /// elements are plain numbers written inline, not records handed to a helper.
        /// </summary>
        private static void WriteNGAckEquipSell(NGAckEquipSell obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(NGAckEquipSell)) ThrowUnexpectedSubtype(typeof(NGAckEquipSell), obj.GetType());
            List<ulong> vecEquipId = obj.vecEquipId;
            if (vecEquipId != null)
            {
                int num = vecEquipId.Count;
                // Same 16-bit count prefix as the other lists, followed by one UInt64 per id.
                ProtoWriter.WriteUInt16((ushort)num, writer);
                for (int i = 0; i < num; i++)
                {
                    ProtoWriter.WriteUInt64(vecEquipId[i], writer);
                }
            }
        }
        /// <summary>
        /// Mirrors WriteNGAckEquipSell: a 16-bit count, then that many UInt64 ids.
        /// </summary>
        private static NGAckEquipSell ReadNGAckEquipSell(NGAckEquipSell obj, ProtoReader reader)
        {
            if (obj == null) {NGAckEquipSell created = new NGAckEquipSell(); ProtoReader.NoteObject(created, reader); obj = created;}
            if (obj == null) {NGAckEquipSell created = new NGAckEquipSell(); ProtoReader.NoteObject(created, reader); obj = created;}
            List<ulong> list = obj.vecEquipId;
            if (list == null)
            {
                list = new List<ulong>();
            }
            ushort num = reader.ReadUInt16();
            while (num > 0)
            {
                // Each id is read inline with ReadUInt64, with no nested helper or per-element
                // object creation.
                list.Add(reader.ReadUInt64());
                num--;
            }
            if (obj == null) {NGAckEquipSell created = new NGAckEquipSell(); ProtoReader.NoteObject(created, reader); obj = created;}
            return obj;
        }
        /// <summary>
        /// Writes seven values in a fixed order: equip id, star type, current star, star
        /// benediction, the auto-star byte, then two StEquipIdCount lists (currency, then cost
        /// items). ReadNGAckEquipStar reads them back in exactly this sequence.
        /// </summary>
        private static void WriteNGAckEquipStar(NGAckEquipStar obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(NGAckEquipStar)) ThrowUnexpectedSubtype(typeof(NGAckEquipStar), obj.GetType());
            ProtoWriter.WriteUInt64(obj.qwEquipId, writer);
            ProtoWriter.WriteUInt32(obj.dwStarType, writer);
            ProtoWriter.WriteUInt32(obj.dwCurrentStar, writer);
            ProtoWriter.WriteUInt32(obj.dwStarBenediction, writer);
            ProtoWriter.WriteByte(obj.byAutoStarFlag, writer);
            // The currency list comes first; its count and elements must fully precede the cost
            // item list, since nothing on the wire separates the two.
            List<StEquipIdCount> vecCurrency = obj.vecCurrency;
            if (vecCurrency != null)
            {
                int num = vecCurrency.Count;
                ProtoWriter.WriteUInt16((ushort)num, writer);
                for (int i = 0; i < num; i++)
                {
                    WriteStEquipIdCount(vecCurrency[i], writer);
                }
            }
            // Second list, with its own count. Its 16-bit prefix starts right after the last
            // currency record, so a reader tells the lists apart only by counting elements.
            List<StEquipIdCount> vecCostItem = obj.vecCostItem;
            if (vecCostItem != null)
            {
                int count = vecCostItem.Count;
                ProtoWriter.WriteUInt16((ushort)count, writer);
                for (int j = 0; j < count; j++)
                {
                    WriteStEquipIdCount(vecCostItem[j], writer);
                }
            }
        }
        /// <summary>
        /// Reads the star reply field by field in writer order. The three 32-bit values share one
        /// local that is overwritten after each assignment, so every read must be stored before the
        /// next one.
        /// </summary>
        private static NGAckEquipStar ReadNGAckEquipStar(NGAckEquipStar obj, ProtoReader reader)
        {
            if (obj == null) {NGAckEquipStar created = new NGAckEquipStar(); ProtoReader.NoteObject(created, reader); obj = created;}
            if (obj == null) {NGAckEquipStar created = new NGAckEquipStar(); ProtoReader.NoteObject(created, reader); obj = created;}
            ulong qwEquipId = reader.ReadUInt64();
            obj.qwEquipId = qwEquipId;
            if (obj == null) {NGAckEquipStar created = new NGAckEquipStar(); ProtoReader.NoteObject(created, reader); obj = created;}
            uint intValue = reader.ReadUInt32();
            obj.dwStarType = intValue;
            if (obj == null) {NGAckEquipStar created = new NGAckEquipStar(); ProtoReader.NoteObject(created, reader); obj = created;}
            // This second 32-bit value is the current star, not the star type, even though it
            // reuses the local that held the star type.
            intValue = reader.ReadUInt32();
            obj.dwCurrentStar = intValue;
            if (obj == null) {NGAckEquipStar created = new NGAckEquipStar(); ProtoReader.NoteObject(created, reader); obj = created;}
            intValue = reader.ReadUInt32();
            obj.dwStarBenediction = intValue;
            if (obj == null) {NGAckEquipStar created = new NGAckEquipStar(); ProtoReader.NoteObject(created, reader); obj = created;}
            // The auto-star flag is a single byte placed between the 32-bit values and the two
            // lists.
            byte byAutoStarFlag = reader.ReadByte();
            obj.byAutoStarFlag = byAutoStarFlag;
            if (obj == null) {NGAckEquipStar created = new NGAckEquipStar(); ProtoReader.NoteObject(created, reader); obj = created;}
            List<StEquipIdCount> list = obj.vecCurrency;
            if (list == null)
            {
                list = new List<StEquipIdCount>();
            }
            // Count for the currency list. For example, a value of 2 makes the loop read two
            // StEquipIdCount records before the cost item count is reached.
            ushort num = reader.ReadUInt16();
            while (num > 0)
            {
                list.Add(ReadStEquipIdCount(null, reader));
                num--;
            }
            if (obj == null) {NGAckEquipStar created = new NGAckEquipStar(); ProtoReader.NoteObject(created, reader); obj = created;}
            // The same list local is now pointed at vecCostItem, so records read below go to the
            // cost item list and not the currency list.
            list = obj.vecCostItem;
            if (list == null)
            {
                list = new List<StEquipIdCount>();
            }
            // num is reused for the second count; it is already 0 after the first loop, so the new
            // value fully controls how many cost item records are read.
            num = reader.ReadUInt16();
            while (num > 0)
            {
                list.Add(ReadStEquipIdCount(null, reader));
                num--;
            }
            if (obj == null) {NGAckEquipStar created = new NGAckEquipStar(); ProtoReader.NoteObject(created, reader); obj = created;}
            return obj;
        }
        /// <summary>
        /// Strengthening reply with four scalar fields and no list: a 64-bit equip id followed by
        /// three 32-bit values (type, current level, benediction).
        /// </summary>
        private static void WriteNGAckEquipStrength(NGAckEquipStrength obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(NGAckEquipStrength)) ThrowUnexpectedSubtype(typeof(NGAckEquipStrength), obj.GetType());
            ProtoWriter.WriteUInt64(obj.qwEquipId, writer);
            ProtoWriter.WriteUInt32(obj.dwStrengthType, writer);
            ProtoWriter.WriteUInt32(obj.dwCurrentLevel, writer);
            ProtoWriter.WriteUInt32(obj.dwStrengthBenediction, writer);
        }
        /// <summary>
        /// Reads the four strengthening fields in the writer's order; the shared intValue local
        /// carries each 32-bit value only until it is assigned to its field.
        /// </summary>
        private static NGAckEquipStrength ReadNGAckEquipStrength(NGAckEquipStrength obj, ProtoReader reader)
        {
            if (obj == null) {NGAckEquipStrength created = new NGAckEquipStrength(); ProtoReader.NoteObject(created, reader); obj = created;}
            if (obj == null) {NGAckEquipStrength created = new NGAckEquipStrength(); ProtoReader.NoteObject(created, reader); obj = created;}
            ulong qwEquipId = reader.ReadUInt64();
            obj.qwEquipId = qwEquipId;
            if (obj == null) {NGAckEquipStrength created = new NGAckEquipStrength(); ProtoReader.NoteObject(created, reader); obj = created;}
            uint intValue = reader.ReadUInt32();
            obj.dwStrengthType = intValue;
            if (obj == null) {NGAckEquipStrength created = new NGAckEquipStrength(); ProtoReader.NoteObject(created, reader); obj = created;}
            // The second 32-bit value goes to dwCurrentLevel through the same local.
            intValue = reader.ReadUInt32();
            obj.dwCurrentLevel = intValue;
            if (obj == null) {NGAckEquipStrength created = new NGAckEquipStrength(); ProtoReader.NoteObject(created, reader); obj = created;}
            // The third 32-bit value is the benediction, read last to match its position in
            // WriteNGAckEquipStrength.
            intValue = reader.ReadUInt32();
            obj.dwStrengthBenediction = intValue;
            if (obj == null) {NGAckEquipStrength created = new NGAckEquipStrength(); ProtoReader.NoteObject(created, reader); obj = created;}
            return obj;
        }
        /// <summary>
        /// Upgrade reply: a 64-bit hero value followed by a counted list of EquipPartResInfo
        /// records, each serialized by WriteEquipPartResInfo.
        /// </summary>
        private static void WriteNGAckEquipUpgrade(NGAckEquipUpgrade obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(NGAckEquipUpgrade)) ThrowUnexpectedSubtype(typeof(NGAckEquipUpgrade), obj.GetType());
            ProtoWriter.WriteUInt64(obj.hero, writer);
            List<EquipPartResInfo> parts = obj.parts;
            if (parts != null)
            {
                int num = parts.Count;
                ProtoWriter.WriteUInt16((ushort)num, writer);
                for (int i = 0; i < num; i++)
                {
                    WriteEquipPartResInfo(parts[i], writer);
                }
            }
        }
        /// <summary>
        /// Reads the hero value, then a 16-bit count and that many EquipPartResInfo records, each
        /// created fresh by ReadEquipPartResInfo with a null target.
        /// </summary>
        private static NGAckEquipUpgrade ReadNGAckEquipUpgrade(NGAckEquipUpgrade obj, ProtoReader reader)
        {
            if (obj == null) {NGAckEquipUpgrade created = new NGAckEquipUpgrade(); ProtoReader.NoteObject(created, reader); obj = created;}
            if (obj == null) {NGAckEquipUpgrade created = new NGAckEquipUpgrade(); ProtoReader.NoteObject(created, reader); obj = created;}
            ulong hero = reader.ReadUInt64();
            obj.hero = hero;
            if (obj == null) {NGAckEquipUpgrade created = new NGAckEquipUpgrade(); ProtoReader.NoteObject(created, reader); obj = created;}
            List<EquipPartResInfo> list = obj.parts;
            if (list == null)
            {
                list = new List<EquipPartResInfo>();
            }
            // The count covers only the parts list; after the loop nothing else belongs to this
            // message.
            ushort num = reader.ReadUInt16();
            while (num > 0)
            {
                list.Add(ReadEquipPartResInfo(null, reader));
                num--;
            }
            if (obj == null) {NGAckEquipUpgrade created = new NGAckEquipUpgrade(); ProtoReader.NoteObject(created, reader); obj = created;}
            return obj;
        }
        /// <summary>
        /// Level-up reply made of three scalars: a 64-bit hero value and two 32-bit values, part
        /// and times, in that order.
        /// </summary>
        private static void WriteNGAckEquipUpLevel(NGAckEquipUpLevel obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(NGAckEquipUpLevel)) ThrowUnexpectedSubtype(typeof(NGAckEquipUpLevel), obj.GetType());
            ProtoWriter.WriteUInt64(obj.hero, writer);
            ProtoWriter.WriteUInt32(obj.part, writer);
            ProtoWriter.WriteUInt32(obj.times, writer);
        }
        /// <summary>
        /// Reads hero, part and times in writer order. The local named num holds a field value
        /// here, not a list count: first part, then times.
        /// </summary>
        private static NGAckEquipUpLevel ReadNGAckEquipUpLevel(NGAckEquipUpLevel obj, ProtoReader reader)
        {
            if (obj == null) {NGAckEquipUpLevel created = new NGAckEquipUpLevel(); ProtoReader.NoteObject(created, reader); obj = created;}
            if (obj == null) {NGAckEquipUpLevel created = new NGAckEquipUpLevel(); ProtoReader.NoteObject(created, reader); obj = created;}
            ulong hero = reader.ReadUInt64();
            obj.hero = hero;
            if (obj == null) {NGAckEquipUpLevel created = new NGAckEquipUpLevel(); ProtoReader.NoteObject(created, reader); obj = created;}
            uint num = reader.ReadUInt32();
            obj.part = num;
            if (obj == null) {NGAckEquipUpLevel created = new NGAckEquipUpLevel(); ProtoReader.NoteObject(created, reader); obj = created;}
            // Overwrites num with the second 32-bit value, which becomes times; swapping these two
            // reads would swap part and times.
            num = reader.ReadUInt32();
            obj.times = num;
            if (obj == null) {NGAckEquipUpLevel created = new NGAckEquipUpLevel(); ProtoReader.NoteObject(created, reader); obj = created;}
            return obj;
        }
        /// <summary>
        /// Wash reply: equip id, a 32-bit wash type, then a counted list of StEquipIdCount property
        /// records.
        /// </summary>
        private static void WriteNGAckEquipWash(NGAckEquipWash obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(NGAckEquipWash)) ThrowUnexpectedSubtype(typeof(NGAckEquipWash), obj.GetType());
            ProtoWriter.WriteUInt64(obj.qwEquipId, writer);
            ProtoWriter.WriteUInt32(obj.dwWashType, writer);
            // The property list is written last, so its count immediately follows the wash type.
            List<StEquipIdCount> vecProperty = obj.vecProperty;
            if (vecProperty != null)
            {
                int num = vecProperty.Count;
                ProtoWriter.WriteUInt16((ushort)num, writer);
                for (int i = 0; i < num; i++)
                {
                    WriteStEquipIdCount(vecProperty[i], writer);
                }
            }
        }
        /// <summary>
        /// Reads equip id, wash type and the property list in the same order WriteNGAckEquipWash
        /// emits them.
        /// </summary>
        private static NGAckEquipWash ReadNGAckEquipWash(NGAckEquipWash obj, ProtoReader reader)
        {
            if (obj == null) {NGAckEquipWash created = new NGAckEquipWash(); ProtoReader.NoteObject(created, reader); obj = created;}
            if (obj == null) {NGAckEquipWash created = new NGAckEquipWash(); ProtoReader.NoteObject(created, reader); obj = created;}
            ulong qwEquipId = reader.ReadUInt64();
            obj.qwEquipId = qwEquipId;
            if (obj == null) {NGAckEquipWash created = new NGAckEquipWash(); ProtoReader.NoteObject(created, reader); obj = created;}
            uint dwWashType = reader.ReadUInt32();
            obj.dwWashType = dwWashType;
            if (obj == null) {NGAckEquipWash created = new NGAckEquipWash(); ProtoReader.NoteObject(created, reader); obj = created;}
            List<StEquipIdCount> list = obj.vecProperty;
            if (list == null)
            {
                list = new List<StEquipIdCount>();
            }
            // A count of 0 ends the message right after the wash type; otherwise that many
            // property records follow.
            ushort num = reader.ReadUInt16();
            while (num > 0)
            {
                list.Add(ReadStEquipIdCount(null, reader));
                num--;
            }
            if (obj == null) {NGAckEquipWash created = new NGAckEquipWash(); ProtoReader.NoteObject(created, reader); obj = created;}
            return obj;
        }
        /// <summary>
        /// Experience shop reply: the current experience as a 32-bit value, then a counted list of
        /// NGTExpShopItem entries written by WriteNGTExpShopItem.
        /// </summary>
        private static void WriteNGAckExpShopInfo(NGAckExpShopInfo obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(NGAckExpShopInfo)) ThrowUnexpectedSubtype(typeof(NGAckExpShopInfo), obj.GetType());
            ProtoWriter.WriteUInt32(obj.curExp, writer);
            List<NGTExpShopItem> itemList = obj.itemList;
            if (itemList != null)
            {
                int num = itemList.Count;
                ProtoWriter.WriteUInt16((ushort)num, writer);
                for (int i = 0; i < num; i++)
                {
                    WriteNGTExpShopItem(itemList[i], writer);
                }
            }
        }
        /// <summary>
        /// Reads curExp first and then the item list; the 16-bit count must come directly after
        /// curExp for the layout to line up.
        /// </summary>
        private static NGAckExpShopInfo ReadNGAckExpShopInfo(NGAckExpShopInfo obj, ProtoReader reader)
        {
            if (obj == null) {NGAckExpShopInfo created = new NGAckExpShopInfo(); ProtoReader.NoteObject(created, reader); obj = created;}
            if (obj == null) {NGAckExpShopInfo created = new NGAckExpShopInfo(); ProtoReader.NoteObject(created, reader); obj = created;}
            uint curExp = reader.ReadUInt32();
            obj.curExp = curExp;
            if (obj == null) {NGAckExpShopInfo created = new NGAckExpShopInfo(); ProtoReader.NoteObject(created, reader); obj = created;}
            List<NGTExpShopItem> list = obj.itemList;
            if (list == null)
            {
                list = new List<NGTExpShopItem>();
            }
            ushort num = reader.ReadUInt16();
            while (num > 0)
            {
                // Each shop item is built by ReadNGTExpShopItem from a null target, giving one new
                // object per entry.
                list.Add(ReadNGTExpShopItem(null, reader));
                num--;
            }
            if (obj == null) {NGAckExpShopInfo created = new NGAckExpShopInfo(); ProtoReader.NoteObject(created, reader); obj = created;}
            return obj;
        }
        /// <summary>
        /// Fashion purchase reply: a 32-bit hero id followed by two independent counted lists, hero
        /// fashion info records and owned fashion records, in that order.
        /// </summary>
        private static void WriteNGAckFashionBuyInfo(NGAckFashionBuyInfo obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(NGAckFashionBuyInfo)) ThrowUnexpectedSubtype(typeof(NGAckFashionBuyInfo), obj.GetType());
            ProtoWriter.WriteUInt32(obj.dwHeroId, writer);
            List<sHeroFashionInfo> vecHeroFashionInfo = obj.vecHeroFashionInfo;
            if (vecHeroFashionInfo != null)
            {
                int num = vecHeroFashionInfo.Count;
                ProtoWriter.WriteUInt16((ushort)num, writer);
                for (int i = 0; i < num; i++)
                {
                    WritesHeroFashionInfo(vecHeroFashionInfo[i], writer);
                }
            }
            // Written after the hero fashion list; its count follows the last sHeroFashionInfo
            // record with no separator.
            List<SFashionHas> vecFashionHas = obj.vecFashionHas;
            if (vecFashionHas != null)
            {
                int count = vecFashionHas.Count;
                ProtoWriter.WriteUInt16((ushort)count, writer);
                for (int j = 0; j < count; j++)
                {
                    WriteSFashionHas(vecFashionHas[j], writer);
                }
            }
        }
        /// <summary>
        /// Reads the hero id, then the sHeroFashionInfo list, then the SFashionHas list, matching
        /// the writer's order.
        /// </summary>
        private static NGAckFashionBuyInfo ReadNGAckFashionBuyInfo(NGAckFashionBuyInfo obj, ProtoReader reader)
        {
            if (obj == null) {NGAckFashionBuyInfo created = new NGAckFashionBuyInfo(); ProtoReader.NoteObject(created, reader); obj = created;}
            if (obj == null) {NGAckFashionBuyInfo created = new NGAckFashionBuyInfo(); ProtoReader.NoteObject(created, reader); obj = created;}
            uint dwHeroId = reader.ReadUInt32();
            obj.dwHeroId = dwHeroId;
            if (obj == null) {NGAckFashionBuyInfo created = new NGAckFashionBuyInfo(); ProtoReader.NoteObject(created, reader); obj = created;}
            List<sHeroFashionInfo> list = obj.vecHeroFashionInfo;
            if (list == null)
            {
                list = new List<sHeroFashionInfo>();
            }
            ushort num = reader.ReadUInt16();
            while (num > 0)
            {
                list.Add(ReadsHeroFashionInfo(null, reader));
                num--;
            }
            if (obj == null) {NGAckFashionBuyInfo created = new NGAckFashionBuyInfo(); ProtoReader.NoteObject(created, reader); obj = created;}
            // Separate local for the second list so its element type SFashionHas is kept distinct
            // from the first list.
            List<SFashionHas> vecFashionHas = obj.vecFashionHas;
            if (vecFashionHas == null)
            {
                vecFashionHas = new List<SFashionHas>();
            }
            // num is reused for the second count; after the first loop it is 0, so this read alone
            // sets how many SFashionHas records follow.
            num = reader.ReadUInt16();
            while (num > 0)
            {
                vecFashionHas.Add(ReadSFashionHas(null, reader));
                num--;
            }
            if (obj == null) {NGAckFashionBuyInfo created = new NGAckFashionBuyInfo(); ProtoReader.NoteObject(created, reader); obj = created;}
            return obj;
        }
        /// <summary>
        /// Icon reply holding one list of 32-bit values, each written inline with WriteUInt32 after
        /// the 16-bit count.
        /// </summary>
        private static void WriteNGAckFashionICon(NGAckFashionICon obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(NGAckFashionICon)) ThrowUnexpectedSubtype(typeof(NGAckFashionICon), obj.GetType());
            List<uint> heroIcon = obj.heroIcon;
            if (heroIcon != null)
            {
                int num = heroIcon.Count;
                ProtoWriter.WriteUInt16((ushort)num, writer);
                for (int i = 0; i < num; i++)
                {
                    ProtoWriter.WriteUInt32(heroIcon[i], writer);
                }
            }
        }
        /// <summary>
        /// Reads a 16-bit count, then that many 32-bit icon values.
        /// </summary>
        private static NGAckFashionICon ReadNGAckFashionICon(NGAckFashionICon obj, ProtoReader reader)
        {
            if (obj == null) {NGAckFashionICon created = new NGAckFashionICon(); ProtoReader.NoteObject(created, reader); obj = created;}
            if (obj == null) {NGAckFashionICon created = new NGAckFashionICon(); ProtoReader.NoteObject(created, reader); obj = created;}
            List<uint> list = obj.heroIcon;
            if (list == null)
            {
                list = new List<uint>();
            }
            ushort num = reader.ReadUInt16();
            while (num > 0)
            {
                // Each value is read inline as UInt32 and appended in stream order.
                list.Add(reader.ReadUInt32());
                num--;
            }
            if (obj == null) {NGAckFashionICon created = new NGAckFashionICon(); ProtoReader.NoteObject(created, reader); obj = created;}
            return obj;
        }
        /// <summary>
        /// Message with a single one-byte field, nType, and no list.
        /// </summary>
        private static void WriteNGAckFeedLeagueBossMonster(NGAckFeedLeagueBossMonster obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(NGAckFeedLeagueBossMonster)) ThrowUnexpectedSubtype(typeof(NGAckFeedLeagueBossMonster), obj.GetType());
            ProtoWriter.WriteByte(obj.nType, writer);
        }
        /// <summary>
        /// Reads the one byte and stores it as nType; nothing else follows in this message.
        /// </summary>
        private static NGAckFeedLeagueBossMonster ReadNGAckFeedLeagueBossMonster(NGAckFeedLeagueBossMonster obj, ProtoReader reader)
        {
            if (obj == null) {NGAckFeedLeagueBossMonster created = new NGAckFeedLeagueBossMonster(); ProtoReader.NoteObject(created, reader); obj = created;}
            if (obj == null) {NGAckFeedLeagueBossMonster created = new NGAckFeedLeagueBossMonster(); ProtoReader.NoteObject(created, reader); obj = created;}
            byte nType = reader.ReadByte();
            obj.nType = nType;
            if (obj == null) {NGAckFeedLeagueBossMonster created = new NGAckFeedLeagueBossMonster(); ProtoReader.NoteObject(created, reader); obj = created;}
            return obj;
        }
        /// <summary>
        /// Mount feed reply with two 32-bit values, tid then grow.
        /// </summary>
        private static void WriteNGAckFeedMount(NGAckFeedMount obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(NGAckFeedMount)) ThrowUnexpectedSubtype(typeof(NGAckFeedMount), obj.GetType());
            ProtoWriter.WriteUInt32(obj.tid, writer);
            ProtoWriter.WriteUInt32(obj.grow, writer);
        }
        /// <summary>
        /// Reads the mount feed reply. The local read for tid is reused for the grow value, so the order of
        /// reads matters.
        /// </summary>
        private static NGAckFeedMount ReadNGAckFeedMount(NGAckFeedMount obj, ProtoReader reader)
        {
            if (obj == null) {NGAckFeedMount created = new NGAckFeedMount(); ProtoReader.NoteObject(created, reader); obj = created;}
            if (obj == null) {NGAckFeedMount created = new NGAckFeedMount(); ProtoReader.NoteObject(created, reader); obj = created;}
            uint intValue = reader.ReadUInt32();
            obj.tid = intValue;
            if (obj == null) {NGAckFeedMount created = new NGAckFeedMount(); ProtoReader.NoteObject(created, reader); obj = created;}
            intValue = reader.ReadUInt32();
            obj.grow = intValue;
            if (obj == null) {NGAckFeedMount created = new NGAckFeedMount(); ProtoReader.NoteObject(created, reader); obj = created;}
            return obj;
        }
        /// <summary>
        /// Boss fight reply: two 32-bit values (bossid, then result) followed by a counted list of
        /// byte-array reports.
        /// </summary>
        private static void WriteNGAckFightBoss(NGAckFightBoss obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(NGAckFightBoss)) ThrowUnexpectedSubtype(typeof(NGAckFightBoss), obj.GetType());
            ProtoWriter.WriteUInt32(obj.bossid, writer);
            ProtoWriter.WriteUInt32(obj.result, writer);
            List<byte[]> reports = obj.reports;
            if (reports != null)
            {
                int num = reports.Count;
                ProtoWriter.WriteUInt16((ushort)num, writer);
                for (int i = 0; i < num; i++)
                {
                    // Each report goes through ProtoWriter.WriteBytes, which handles that array's
                    // own framing on the wire; this method adds only the 16-bit count in front of
                    // the list.
                    ProtoWriter.WriteBytes(reports[i], writer);
                }
            }
        }
        /// <summary>
        /// Reads the boss fight reply. The local read for bossid is reused for result.
        /// </summary>
        private static NGAckFightBoss ReadNGAckFightBoss(NGAckFightBoss obj, ProtoReader reader)
        {
            if (obj == null) {NGAckFightBoss created = new NGAckFightBoss(); ProtoReader.NoteObject(created, reader); obj = created;}
            if (obj == null) {NGAckFightBoss created = new NGAckFightBoss(); ProtoReader.NoteObject(created, reader); obj = created;}
            uint intValue = reader.ReadUInt32();
            obj.bossid = intValue;
            if (obj == null) {NGAckFightBoss created = new NGAckFightBoss(); ProtoReader.NoteObject(created, reader); obj = created;}
            intValue = reader.ReadUInt32();
            obj.result = intValue;
            if (obj == null) {NGAckFightBoss created = new NGAckFightBoss(); ProtoReader.NoteObject(created, reader); obj = created;}
            List<byte[]> list = obj.reports;
            if (list == null)
            {
                list = new List<byte[]>();
            }
            // Number of reports that follow; each loop pass consumes one complete byte-array
            // entry.
            ushort num = reader.ReadUInt16();
            while (num > 0)
            {
                // AppendBytes is given null as the existing buffer, so each report is read into
                // its own array rather than joined to the previous one.
                list.Add(ProtoReader.AppendBytes(null, reader));
                num--;
            }
            if (obj == null) {NGAckFightBoss created = new NGAckFightBoss(); ProtoReader.NoteObject(created, reader); obj = created;}
            return obj;
        }
        /// <summary>
        /// Higher-target fight reply: an optional NGTArenaResult record followed by a counted list
        /// of byte-array reports.
        /// </summary>
        private static void WriteNGAckFightHigherTarget(NGAckFightHigherTarget obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(NGAckFightHigherTarget)) ThrowUnexpectedSubtype(typeof(NGAckFightHigherTarget), obj.GetType());
            NGTArenaResult result = obj.result;
            // The arena result is written through WriteNGTArenaResult only when it is non-null;
            // when it is null nothing is written for it, and the output starts with the report
            // list.
            if (result != null)
            {
                WriteNGTArenaResult(result, writer);
            }
            // Reports use the same layout as in WriteNGAckFightBoss: a 16-bit count, then one
            // WriteBytes call per array.
            List<byte[]> reports = obj.reports;
            if (reports != null)
            {
                int num = reports.Count;
                ProtoWriter.WriteUInt16((ushort)num, writer);
                for (int i = 0; i < num; i++)
                {
                    ProtoWriter.WriteBytes(reports[i], writer);
                }
            }
        }
        #endregion
    }
}
