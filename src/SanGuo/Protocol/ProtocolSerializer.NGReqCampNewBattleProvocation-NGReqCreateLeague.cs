using System;
using OneBuf;

namespace SanGuo.Protocol {
  public sealed partial class ProtocolSerializer : OneBuf.Meta.TypeModel {
		/// <summary>
		/// Fields are read in the fixed order acktype, ackformid, targetuid, targetteamid, with no
		/// tags, so the order must match the writer byte for byte.
		/// </summary>
		private static NGReqCampNewBattleProvocation ReadNGReqCampNewBattleProvocation(NGReqCampNewBattleProvocation obj, OneBuf.ProtoReader source) {
			// A null obj gets a fresh instance, registered with the reader before any field is
			// read.
			if((((object)((obj)))) == null) {
				NGReqCampNewBattleProvocation tmp = (new NGReqCampNewBattleProvocation());
				OneBuf.ProtoReader.NoteObject(((object)((tmp))), source);
				(((obj))) = tmp;
			}
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattleProvocation _loc_NNType = (new NGReqCampNewBattleProvocation());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			// acktype is a single byte on the wire, so only values 0 to 255 travel.
			byte _loc_group = (source.ReadByte());
			(((obj))).acktype = (_loc_group);
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattleProvocation _loc_NNType = (new NGReqCampNewBattleProvocation());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group_0 = (source.ReadUInt32());
			(((obj))).ackformid = (_loc_group_0);
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattleProvocation _loc_NNType = (new NGReqCampNewBattleProvocation());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group_1 = (source.ReadUInt32());
			(((obj))).targetuid = (_loc_group_1);
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattleProvocation _loc_NNType = (new NGReqCampNewBattleProvocation());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group_2 = (source.ReadUInt32());
			(((obj))).targetteamid = (_loc_group_2);
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattleProvocation _loc_NNType = (new NGReqCampNewBattleProvocation());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			return(obj);

		}
		private static void WriteNGReqCampNewBattlePutPhantom(NGReqCampNewBattlePutPhantom obj, OneBuf.ProtoWriter source) {
			// The type must match exactly: a subclass instance throws here instead of being
			// written with only the base fields.
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCampNewBattlePutPhantom))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCampNewBattlePutPhantom), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt32(((obj)).formid, source);
				OneBuf.ProtoWriter.WriteUInt32(((obj)).cityid, source);
			}
		}
		/// <summary>
		/// Reads formid then cityid, the same order WritePutPhantom writes them.
		/// </summary>
		private static NGReqCampNewBattlePutPhantom ReadNGReqCampNewBattlePutPhantom(NGReqCampNewBattlePutPhantom obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCampNewBattlePutPhantom tmp = (new NGReqCampNewBattlePutPhantom());
				OneBuf.ProtoReader.NoteObject(((object)((tmp))), source);
				(((obj))) = tmp;
			}
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattlePutPhantom _loc_NNType = (new NGReqCampNewBattlePutPhantom());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group = (source.ReadUInt32());
			(((obj))).formid = (_loc_group);
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattlePutPhantom _loc_NNType = (new NGReqCampNewBattlePutPhantom());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group_0 = (source.ReadUInt32());
			(((obj))).cityid = (_loc_group_0);
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattlePutPhantom _loc_NNType = (new NGReqCampNewBattlePutPhantom());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			return(obj);

		}
		/// <summary>
		/// Writes type, formid and then the path as a UInt16 count followed by that many UInt32
		/// values.
		/// </summary>
		private static void WriteNGReqCampNewBattleStartFind(NGReqCampNewBattleStartFind obj, OneBuf.ProtoWriter source) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCampNewBattleStartFind))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCampNewBattleStartFind), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteByte(((obj)).type, source);
				OneBuf.ProtoWriter.WriteUInt32(((obj)).formid, source);
				// A null path writes nothing at all, not even a zero count, so the reader, which
				// always reads a count here, would take the next bytes as that count; send an
				// empty list to encode "no path".
				System.Collections.Generic.List<uint> _loc_NCVariable = ((obj)).path;
				if((_loc_NCVariable) != null) {
					System.Collections.Generic.List<uint> _loc_NCCollection = (_loc_NCVariable);
					int _loc_count = (_loc_NCCollection.Count);
					// The count is cast to ushort, so a list of more than 65535 entries wraps:
					// 65537 items would write a count of 1 followed by all 65537 values, and the
					// reader would take only the first.
					OneBuf.ProtoWriter.WriteUInt16(((ushort)(_loc_count)), source);
					foreach (uint _loc_group_enumerator_0 in _loc_NCCollection) {
						OneBuf.ProtoWriter.WriteUInt32(_loc_group_enumerator_0, source);
					}
				}
			}
		}
		/// <summary>
		/// Reads type, formid and the counted path list, in the order the writer uses.
		/// </summary>
		private static NGReqCampNewBattleStartFind ReadNGReqCampNewBattleStartFind(NGReqCampNewBattleStartFind obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCampNewBattleStartFind tmp = (new NGReqCampNewBattleStartFind());
				OneBuf.ProtoReader.NoteObject(((object)((tmp))), source);
				(((obj))) = tmp;
			}
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattleStartFind _loc_NNType = (new NGReqCampNewBattleStartFind());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			byte _loc_group = (source.ReadByte());
			(((obj))).type = (_loc_group);
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattleStartFind _loc_NNType = (new NGReqCampNewBattleStartFind());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group_0 = (source.ReadUInt32());
			(((obj))).formid = (_loc_group_0);
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattleStartFind _loc_NNType = (new NGReqCampNewBattleStartFind());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			System.Collections.Generic.List<uint> pathArray = ((obj)).path;
			// An existing list on a reused object is kept and appended to, not cleared, so reading
			// into the same instance twice doubles its entries.
			if((pathArray) == null) {
				pathArray = (new System.Collections.Generic.List<uint>());
				(((obj))).path = pathArray;
			}
			// The loop below counts down from this value and stops at zero, so a count of 0 leaves
			// the list as it was, and a count of 3 reads exactly three UInt32 values.
			ushort _loc_count = (source.ReadUInt16());
			while (true)
			{
				if((_loc_count==0)) {
					break;
				}
				pathArray.Add(source.ReadUInt32());
				_loc_count = ((ushort)(((_loc_count+-1))));
			}
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattleStartFind _loc_NNType = (new NGReqCampNewBattleStartFind());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			return(obj);

		}
		/// <summary>
		/// Writes week then version as two UInt32 values.
		/// </summary>
		private static void WriteNGReqCampRoleRank(NGReqCampRoleRank obj, OneBuf.ProtoWriter source) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCampRoleRank))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCampRoleRank), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt32(((obj)).week, source);
				OneBuf.ProtoWriter.WriteUInt32(((obj)).version, source);
			}
		}
		/// <summary>
		/// Reads week then version, matching the writer.
		/// </summary>
		private static NGReqCampRoleRank ReadNGReqCampRoleRank(NGReqCampRoleRank obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCampRoleRank tmp = (new NGReqCampRoleRank());
				OneBuf.ProtoReader.NoteObject(((object)((tmp))), source);
				(((obj))) = tmp;
			}
			if(((((object)((obj))))) == null) {
				NGReqCampRoleRank _loc_NNType = (new NGReqCampRoleRank());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group = (source.ReadUInt32());
			(((obj))).week = (_loc_group);
			if(((((object)((obj))))) == null) {
				NGReqCampRoleRank _loc_NNType = (new NGReqCampRoleRank());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group_0 = (source.ReadUInt32());
			(((obj))).version = (_loc_group_0);
			if(((((object)((obj))))) == null) {
				NGReqCampRoleRank _loc_NNType = (new NGReqCampRoleRank());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			return(obj);

		}
		/// <summary>
		/// This message has no fields, so only the type check runs and nothing is written.
		/// </summary>
		private static void WriteNGReqCampRolesNum(NGReqCampRolesNum obj, OneBuf.ProtoWriter source) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCampRolesNum))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCampRolesNum), ((object)(((obj).GetType()))));
			}
			{
			}
		}
		/// <summary>
		/// No fields are read; the result is just the given or new instance.
		/// </summary>
		private static NGReqCampRolesNum ReadNGReqCampRolesNum(NGReqCampRolesNum obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCampRolesNum tmp = (new NGReqCampRolesNum());
				OneBuf.ProtoReader.NoteObject(((object)((tmp))), source);
				(((obj))) = tmp;
			}
			if(((((object)((obj))))) == null) {
				NGReqCampRolesNum _loc_NNType = (new NGReqCampRolesNum());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			return(obj);

		}
		/// <summary>
		/// campId is a UInt16 and version a UInt32, written in that order.
		/// </summary>
		private static void WriteNGReqCampScores(NGReqCampScores obj, OneBuf.ProtoWriter source) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCampScores))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCampScores), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt16(((obj)).campId, source);
				OneBuf.ProtoWriter.WriteUInt32(((obj)).version, source);
			}
		}
		/// <summary>
		/// Reads the UInt16 campId then the UInt32 version.
		/// </summary>
		private static NGReqCampScores ReadNGReqCampScores(NGReqCampScores obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCampScores tmp = (new NGReqCampScores());
				OneBuf.ProtoReader.NoteObject(((object)((tmp))), source);
				(((obj))) = tmp;
			}
			if(((((object)((obj))))) == null) {
				NGReqCampScores _loc_NNType = (new NGReqCampScores());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			ushort _loc_group = (source.ReadUInt16());
			(((obj))).campId = (_loc_group);
			if(((((object)((obj))))) == null) {
				NGReqCampScores _loc_NNType = (new NGReqCampScores());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group_0 = (source.ReadUInt32());
			(((obj))).version = (_loc_group_0);
			if(((((object)((obj))))) == null) {
				NGReqCampScores _loc_NNType = (new NGReqCampScores());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			return(obj);

		}
		/// <summary>
		/// Same layout as the scores request: UInt16 campId then UInt32 version.
		/// </summary>
		private static void WriteNGReqCampTitles(NGReqCampTitles obj, OneBuf.ProtoWriter source) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCampTitles))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCampTitles), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt16(((obj)).campId, source);
				OneBuf.ProtoWriter.WriteUInt32(((obj)).version, source);
			}
		}
		/// <summary>
		/// Reads campId then version, matching the writer.
		/// </summary>
		private static NGReqCampTitles ReadNGReqCampTitles(NGReqCampTitles obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCampTitles tmp = (new NGReqCampTitles());
				OneBuf.ProtoReader.NoteObject(((object)((tmp))), source);
				(((obj))) = tmp;
			}
			if(((((object)((obj))))) == null) {
				NGReqCampTitles _loc_NNType = (new NGReqCampTitles());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			ushort _loc_group = (source.ReadUInt16());
			(((obj))).campId = (_loc_group);
			if(((((object)((obj))))) == null) {
				NGReqCampTitles _loc_NNType = (new NGReqCampTitles());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group_0 = (source.ReadUInt32());
			(((obj))).version = (_loc_group_0);
			if(((((object)((obj))))) == null) {
				NGReqCampTitles _loc_NNType = (new NGReqCampTitles());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			return(obj);

		}
		/// <summary>
		/// The only field is a UInt32 version.
		/// </summary>
		private static void WriteNGReqCampTurnEvent(NGReqCampTurnEvent obj, OneBuf.ProtoWriter source) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCampTurnEvent))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCampTurnEvent), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt32(((obj)).version, source);
			}
		}
		private static NGReqCampTurnEvent ReadNGReqCampTurnEvent(NGReqCampTurnEvent obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCampTurnEvent tmp = (new NGReqCampTurnEvent());
				OneBuf.ProtoReader.NoteObject(((object)((tmp))), source);
				(((obj))) = tmp;
			}
			if(((((object)((obj))))) == null) {
				NGReqCampTurnEvent _loc_NNType = (new NGReqCampTurnEvent());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group = (source.ReadUInt32());
			(((obj))).version = (_loc_group);
			if(((((object)((obj))))) == null) {
				NGReqCampTurnEvent _loc_NNType = (new NGReqCampTurnEvent());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			return(obj);

		}
		/// <summary>
		/// The only field is a UInt32 version.
		/// </summary>
		private static void WriteNGReqCampTurnItems(NGReqCampTurnItems obj, OneBuf.ProtoWriter source) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCampTurnItems))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCampTurnItems), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt32(((obj)).version, source);
			}
		}
		private static NGReqCampTurnItems ReadNGReqCampTurnItems(NGReqCampTurnItems obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCampTurnItems tmp = (new NGReqCampTurnItems());
				OneBuf.ProtoReader.NoteObject(((object)((tmp))), source);
				(((obj))) = tmp;
			}
			if(((((object)((obj))))) == null) {
				NGReqCampTurnItems _loc_NNType = (new NGReqCampTurnItems());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group = (source.ReadUInt32());
			(((obj))).version = (_loc_group);
			if(((((object)((obj))))) == null) {
				NGReqCampTurnItems _loc_NNType = (new NGReqCampTurnItems());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			return(obj);

		}
		/// <summary>
		/// No fields; only the type check runs.
		/// </summary>
		private static void WriteNGReqCampTurnRoll(NGReqCampTurnRoll obj, OneBuf.ProtoWriter source) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCampTurnRoll))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCampTurnRoll), ((object)(((obj).GetType()))));
			}
			{
			}
		}
		private static NGReqCampTurnRoll ReadNGReqCampTurnRoll(NGReqCampTurnRoll obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCampTurnRoll tmp = (new NGReqCampTurnRoll());
				OneBuf.ProtoReader.NoteObject(((object)((tmp))), source);
				(((obj))) = tmp;
			}
			if(((((object)((obj))))) == null) {
				NGReqCampTurnRoll _loc_NNType = (new NGReqCampTurnRoll());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			return(obj);

		}
		/// <summary>
		/// refresh is sent as one byte.
		/// </summary>
		private static void WriteNGReqCampZoneInfo(NGReqCampZoneInfo obj, OneBuf.ProtoWriter source) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCampZoneInfo))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCampZoneInfo), ((object)(((obj).GetType()))));
			}
			{
				// Values above 255 cannot be held by this byte field.
				OneBuf.ProtoWriter.WriteByte(((obj)).refresh, source);
			}
		}
		private static NGReqCampZoneInfo ReadNGReqCampZoneInfo(NGReqCampZoneInfo obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCampZoneInfo tmp = (new NGReqCampZoneInfo());
				OneBuf.ProtoReader.NoteObject(((object)((tmp))), source);
				(((obj))) = tmp;
			}
			if(((((object)((obj))))) == null) {
				NGReqCampZoneInfo _loc_NNType = (new NGReqCampZoneInfo());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			byte _loc_group = (source.ReadByte());
			(((obj))).refresh = (_loc_group);
			if(((((object)((obj))))) == null) {
				NGReqCampZoneInfo _loc_NNType = (new NGReqCampZoneInfo());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			return(obj);

		}
		/// <summary>
		/// Writes type, chapterID and sceneID as three UInt32 values.
		/// </summary>
		private static void WriteNGReqCarbonBattleGround(NGReqCarbonBattleGround obj, OneBuf.ProtoWriter source) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCarbonBattleGround))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCarbonBattleGround), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt32(((obj)).type, source);
				OneBuf.ProtoWriter.WriteUInt32(((obj)).chapterID, source);
				OneBuf.ProtoWriter.WriteUInt32(((obj)).sceneID, source);
			}
		}
		/// <summary>
		/// Reads the three UInt32 fields in writer order.
		/// </summary>
		private static NGReqCarbonBattleGround ReadNGReqCarbonBattleGround(NGReqCarbonBattleGround obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCarbonBattleGround tmp = (new NGReqCarbonBattleGround());
				OneBuf.ProtoReader.NoteObject(((object)((tmp))), source);
				(((obj))) = tmp;
			}
			if(((((object)((obj))))) == null) {
				NGReqCarbonBattleGround _loc_NNType = (new NGReqCarbonBattleGround());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group = (source.ReadUInt32());
			(((obj))).type = (_loc_group);
			if(((((object)((obj))))) == null) {
				NGReqCarbonBattleGround _loc_NNType = (new NGReqCarbonBattleGround());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group_0 = (source.ReadUInt32());
			(((obj))).chapterID = (_loc_group_0);
			if(((((object)((obj))))) == null) {
				NGReqCarbonBattleGround _loc_NNType = (new NGReqCarbonBattleGround());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group_1 = (source.ReadUInt32());
			(((obj))).sceneID = (_loc_group_1);
			if(((((object)((obj))))) == null) {
				NGReqCarbonBattleGround _loc_NNType = (new NGReqCarbonBattleGround());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			return(obj);

		}
		/// <summary>
		/// Layout is type, chapterID, sceneID, a UInt16 length, then the raw buff bytes.
		/// </summary>
		private static void WriteNGReqCarbonBattleSubmit(NGReqCarbonBattleSubmit obj, OneBuf.ProtoWriter source) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCarbonBattleSubmit))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCarbonBattleSubmit), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt32(((obj)).type, source);
				OneBuf.ProtoWriter.WriteUInt32(((obj)).chapterID, source);
				OneBuf.ProtoWriter.WriteUInt32(((obj)).sceneID, source);
				// buffLen is written as given and is never compared with buff.Length, so the
				// caller must keep the two in step; the reader stores it without checking it
				// either.
				OneBuf.ProtoWriter.WriteUInt16(((obj)).buffLen, source);
				byte[] _loc_NCVariable = ((obj)).buff;
				// A null buff writes no bytes at all, while buffLen is still written, so the
				// reader's byte read would run on into whatever follows.
				if((_loc_NCVariable) != null) {
					OneBuf.ProtoWriter.WriteBytes(_loc_NCVariable, source);
				}
			}
		}
		/// <summary>
		/// Reads the three ids, the UInt16 buffLen, then the byte block.
		/// </summary>
		private static NGReqCarbonBattleSubmit ReadNGReqCarbonBattleSubmit(NGReqCarbonBattleSubmit obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCarbonBattleSubmit tmp = (new NGReqCarbonBattleSubmit());
				OneBuf.ProtoReader.NoteObject(((object)((tmp))), source);
				(((obj))) = tmp;
			}
			if(((((object)((obj))))) == null) {
				NGReqCarbonBattleSubmit _loc_NNType = (new NGReqCarbonBattleSubmit());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group = (source.ReadUInt32());
			(((obj))).type = (_loc_group);
			if(((((object)((obj))))) == null) {
				NGReqCarbonBattleSubmit _loc_NNType = (new NGReqCarbonBattleSubmit());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group_0 = (source.ReadUInt32());
			(((obj))).chapterID = (_loc_group_0);
			if(((((object)((obj))))) == null) {
				NGReqCarbonBattleSubmit _loc_NNType = (new NGReqCarbonBattleSubmit());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group_1 = (source.ReadUInt32());
			(((obj))).sceneID = (_loc_group_1);
			if(((((object)((obj))))) == null) {
				NGReqCarbonBattleSubmit _loc_NNType = (new NGReqCarbonBattleSubmit());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			ushort _loc_group_2 = (source.ReadUInt16());
			(((obj))).buffLen = (_loc_group_2);
			if(((((object)((obj))))) == null) {
				NGReqCarbonBattleSubmit _loc_NNType = (new NGReqCarbonBattleSubmit());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			// The bytes are appended to any array already held in buff, and the field is replaced
			// only when the call returns a non-null array, so a null result leaves the old value
			// in place.
			byte[] _loc_group_3 = (OneBuf.ProtoReader.AppendBytes(((obj)).buff, source));
			if(((_loc_group_3) != (null))) {
				(((obj))).buff = (_loc_group_3);
			}
			if(((((object)((obj))))) == null) {
				NGReqCarbonBattleSubmit _loc_NNType = (new NGReqCarbonBattleSubmit());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			return(obj);

		}
		/// <summary>
		/// shape is one byte, so it carries 0 to 255.
		/// </summary>
		private static void WriteNGReqChangeLeagueFlag(NGReqChangeLeagueFlag obj, OneBuf.ProtoWriter source) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqChangeLeagueFlag))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqChangeLeagueFlag), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteByte(((obj)).shape, source);
			}
		}
		private static NGReqChangeLeagueFlag ReadNGReqChangeLeagueFlag(NGReqChangeLeagueFlag obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqChangeLeagueFlag tmp = (new NGReqChangeLeagueFlag());
				OneBuf.ProtoReader.NoteObject(((object)((tmp))), source);
				(((obj))) = tmp;
			}
			if(((((object)((obj))))) == null) {
				NGReqChangeLeagueFlag _loc_NNType = (new NGReqChangeLeagueFlag());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			byte _loc_group = (source.ReadByte());
			(((obj))).shape = (_loc_group);
			if(((((object)((obj))))) == null) {
				NGReqChangeLeagueFlag _loc_NNType = (new NGReqChangeLeagueFlag());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			return(obj);

		}
		/// <summary>
		/// The only content is the broad string, left out when null.
		/// </summary>
		private static void WriteNGReqChangeLeagueName(NGReqChangeLeagueName obj, OneBuf.ProtoWriter source) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqChangeLeagueName))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqChangeLeagueName), ((object)(((obj).GetType()))));
			}
			{
				// A null broad writes nothing, so the message carries no text field at all rather
				// than an empty string.
				string _loc_NCVariable = ((obj)).broad;
				if((_loc_NCVariable) != null) {
					OneBuf.ProtoWriter.WriteString(_loc_NCVariable, source);
				}
			}
		}
		private static NGReqChangeLeagueName ReadNGReqChangeLeagueName(NGReqChangeLeagueName obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqChangeLeagueName tmp = (new NGReqChangeLeagueName());
				OneBuf.ProtoReader.NoteObject(((object)((tmp))), source);
				(((obj))) = tmp;
			}
			if(((((object)((obj))))) == null) {
				NGReqChangeLeagueName _loc_NNType = (new NGReqChangeLeagueName());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			string _loc_group = (source.ReadString());
			// The text replaces broad only when the read returns non-null, so a reused object
			// keeps its old name otherwise.
			if(((_loc_group) != (null))) {
				(((obj))).broad = (_loc_group);
			}
			if(((((object)((obj))))) == null) {
				NGReqChangeLeagueName _loc_NNType = (new NGReqChangeLeagueName());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			return(obj);

		}
		/// <summary>
		/// nskin is a single UInt32.
		/// </summary>
		private static void WriteNGReqChangeSkin(NGReqChangeSkin obj, OneBuf.ProtoWriter source) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqChangeSkin))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqChangeSkin), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt32(((obj)).nskin, source);
			}
		}
		private static NGReqChangeSkin ReadNGReqChangeSkin(NGReqChangeSkin obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqChangeSkin tmp = (new NGReqChangeSkin());
				OneBuf.ProtoReader.NoteObject(((object)((tmp))), source);
				(((obj))) = tmp;
			}
			if(((((object)((obj))))) == null) {
				NGReqChangeSkin _loc_NNType = (new NGReqChangeSkin());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group = (source.ReadUInt32());
			(((obj))).nskin = (_loc_group);
			if(((((object)((obj))))) == null) {
				NGReqChangeSkin _loc_NNType = (new NGReqChangeSkin());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			return(obj);

		}
		/// <summary>
		/// byCityId is one byte, so city ids above 255 cannot be sent here.
		/// </summary>
		private static void WriteNGReqCityInfo(NGReqCityInfo obj, OneBuf.ProtoWriter source) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCityInfo))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCityInfo), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteByte(((obj)).byCityId, source);
			}
		}
		private static NGReqCityInfo ReadNGReqCityInfo(NGReqCityInfo obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCityInfo tmp = (new NGReqCityInfo());
				OneBuf.ProtoReader.NoteObject(((object)((tmp))), source);
				(((obj))) = tmp;
			}
			if(((((object)((obj))))) == null) {
				NGReqCityInfo _loc_NNType = (new NGReqCityInfo());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			byte _loc_group = (source.ReadByte());
			(((obj))).byCityId = (_loc_group);
			if(((((object)((obj))))) == null) {
				NGReqCityInfo _loc_NNType = (new NGReqCityInfo());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			return(obj);

		}
		/// <summary>
		/// Writes tid then count as two UInt32 values.
		/// </summary>
		private static void WriteNGReqCombineFrag(NGReqCombineFrag obj, OneBuf.ProtoWriter source) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCombineFrag))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCombineFrag), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt32(((obj)).tid, source);
				OneBuf.ProtoWriter.WriteUInt32(((obj)).count, source);
			}
		}
		/// <summary>
		/// Reads tid then count.
		/// </summary>
		private static NGReqCombineFrag ReadNGReqCombineFrag(NGReqCombineFrag obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCombineFrag tmp = (new NGReqCombineFrag());
				OneBuf.ProtoReader.NoteObject(((object)((tmp))), source);
				(((obj))) = tmp;
			}
			if(((((object)((obj))))) == null) {
				NGReqCombineFrag _loc_NNType = (new NGReqCombineFrag());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group = (source.ReadUInt32());
			(((obj))).tid = (_loc_group);
			if(((((object)((obj))))) == null) {
				NGReqCombineFrag _loc_NNType = (new NGReqCombineFrag());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group_0 = (source.ReadUInt32());
			(((obj))).count = (_loc_group_0);
			if(((((object)((obj))))) == null) {
				NGReqCombineFrag _loc_NNType = (new NGReqCombineFrag());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			return(obj);

		}
		/// <summary>
		/// Layout is spotid, UInt16 bufLen, then the raw buf bytes.
		/// </summary>
		private static void WriteNGReqCommitCommPveBattle(NGReqCommitCommPveBattle obj, OneBuf.ProtoWriter source) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCommitCommPveBattle))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCommitCommPveBattle), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt32(((obj)).spotid, source);
				// bufLen goes out ahead of the block and is not derived from buf.Length; the two
				// must match for the receiver to split the message correctly.
				OneBuf.ProtoWriter.WriteUInt16(((obj)).bufLen, source);
				byte[] _loc_NCVariable = ((obj)).buf;
				if((_loc_NCVariable) != null) {
					OneBuf.ProtoWriter.WriteBytes(_loc_NCVariable, source);
				}
			}
		}
		/// <summary>
		/// Reads spotid, bufLen and then the byte block.
		/// </summary>
		private static NGReqCommitCommPveBattle ReadNGReqCommitCommPveBattle(NGReqCommitCommPveBattle obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCommitCommPveBattle tmp = (new NGReqCommitCommPveBattle());
				OneBuf.ProtoReader.NoteObject(((object)((tmp))), source);
				(((obj))) = tmp;
			}
			if(((((object)((obj))))) == null) {
				NGReqCommitCommPveBattle _loc_NNType = (new NGReqCommitCommPveBattle());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group = (source.ReadUInt32());
			(((obj))).spotid = (_loc_group);
			if(((((object)((obj))))) == null) {
				NGReqCommitCommPveBattle _loc_NNType = (new NGReqCommitCommPveBattle());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			ushort _loc_group_0 = (source.ReadUInt16());
			(((obj))).bufLen = (_loc_group_0);
			if(((((object)((obj))))) == null) {
				NGReqCommitCommPveBattle _loc_NNType = (new NGReqCommitCommPveBattle());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			// As with the dungeon submit, the read bytes are appended to any existing buf and
			// assigned only when non-null; bufLen is read before them but does not limit how many
			// are taken here.
			byte[] _loc_group_1 = (OneBuf.ProtoReader.AppendBytes(((obj)).buf, source));
			if(((_loc_group_1) != (null))) {
				(((obj))).buf = (_loc_group_1);
			}
			if(((((object)((obj))))) == null) {
				NGReqCommitCommPveBattle _loc_NNType = (new NGReqCommitCommPveBattle());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			return(obj);

		}
		/// <summary>
		/// Layout is monsterID, UInt16 buffLen, then the raw record bytes.
		/// </summary>
		private static void WriteNGReqCommitGround(NGReqCommitGround obj, OneBuf.ProtoWriter source) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCommitGround))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCommitGround), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt32(((obj)).monsterID, source);
				// buffLen is written as given for the record block that follows and is not checked
				// against record.Length.
				OneBuf.ProtoWriter.WriteUInt16(((obj)).buffLen, source);
				byte[] _loc_NCVariable = ((obj)).@record;
				if((_loc_NCVariable) != null) {
					OneBuf.ProtoWriter.WriteBytes(_loc_NCVariable, source);
				}
			}
		}
		/// <summary>
		/// Reads monsterID, buffLen and then the record bytes.
		/// </summary>
		private static NGReqCommitGround ReadNGReqCommitGround(NGReqCommitGround obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCommitGround tmp = (new NGReqCommitGround());
				OneBuf.ProtoReader.NoteObject(((object)((tmp))), source);
				(((obj))) = tmp;
			}
			if(((((object)((obj))))) == null) {
				NGReqCommitGround _loc_NNType = (new NGReqCommitGround());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			uint _loc_group = (source.ReadUInt32());
			(((obj))).monsterID = (_loc_group);
			if(((((object)((obj))))) == null) {
				NGReqCommitGround _loc_NNType = (new NGReqCommitGround());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			ushort _loc_group_0 = (source.ReadUInt16());
			(((obj))).buffLen = (_loc_group_0);
			if(((((object)((obj))))) == null) {
				NGReqCommitGround _loc_NNType = (new NGReqCommitGround());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			// record is filled by appending to any bytes already there; a null result keeps the
			// previous array.
			byte[] _loc_group_1 = (OneBuf.ProtoReader.AppendBytes(((obj)).@record, source));
			if(((_loc_group_1) != (null))) {
				(((obj))).@record = (_loc_group_1);
			}
			if(((((object)((obj))))) == null) {
				NGReqCommitGround _loc_NNType = (new NGReqCommitGround());
				OneBuf.ProtoReader.NoteObject(((object)((_loc_NNType))), source);
				obj = _loc_NNType;
			}
			return(obj);

		}
		/// <summary>
		/// Writes autoAgree as a byte, then the nested flag, then the name, each of the last two
		/// only when non-null.
		/// </summary>
		private static void WriteNGReqCreateLeague(NGReqCreateLeague obj, OneBuf.ProtoWriter source) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCreateLeague))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCreateLeague), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteByte(((obj)).autoAgree, source);
				// A null flag is skipped entirely, and the name that follows then starts where the
				// flag would have been.
				NGTLeagueFlag _loc_NCVariable = ((obj)).flag;
				if((_loc_NCVariable) != null) {
					WriteNGTLeagueFlag(_loc_NCVariable, source);
				}
				// A null name writes nothing, so the message ends after the flag (or after
				// autoAgree when both are null).
				string _loc_NCVariable_0 = ((obj)).name;
				if((_loc_NCVariable_0) != null) {
					OneBuf.ProtoWriter.WriteString(_loc_NCVariable_0, source);
				}
			}
		}
	}
}
