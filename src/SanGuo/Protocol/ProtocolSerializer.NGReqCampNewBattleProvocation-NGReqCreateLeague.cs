/*
 * Converts a family of request message objects to and from a fixed positional binary layout, as
 * part of the partial ProtocolSerializer type model. Each Write method first rejects any runtime
 * type that is not exactly its message class, then emits the fields in a fixed order with fixed
 * widths and no field tags or names. Each matching Read method accepts an existing instance or
 * null. When given null it creates a new instance and registers it through ProtoReader.NoteObject,
 * then consumes the same fields in the same order and returns the filled object. Nothing in the
 * stream marks where a field begins, so a Write and its Read must keep identical field order and
 * widths.
 */
using System;
using OneBuf;

namespace SanGuo.Protocol {
  public sealed partial class ProtocolSerializer : OneBuf.Meta.TypeModel {
		/// <summary>
		/// Fills a provocation request by reading one byte and then three 32-bit unsigned values,
		/// thirteen bytes in total, in the order acktype, ackformid, targetuid, targetteamid. A
		/// non-null obj is reused and returned, so a caller can read into an existing instance.
		/// </summary>
		private static NGReqCampNewBattleProvocation ReadNGReqCampNewBattleProvocation(NGReqCampNewBattleProvocation obj, OneBuf.ProtoReader source) {
			// When the caller passes null, a fresh instance is built and handed to the reader
			// through NoteObject before any field is consumed, so the reader has seen the object
			// while it is still being filled.
			if((((object)((obj)))) == null) {
				NGReqCampNewBattleProvocation created = (new NGReqCampNewBattleProvocation());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				(((obj))) = created;
			}
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattleProvocation created = (new NGReqCampNewBattleProvocation());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			// acktype is a single byte on the wire and comes first. Reading the fields in any
			// other order or width would shift every later value.
			byte acktype = (source.ReadByte());
			(((obj))).acktype = (acktype);
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattleProvocation created = (new NGReqCampNewBattleProvocation());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			// ackformid, targetuid and targetteamid are each read as four bytes, in the same order
			// the values sit in the stream.
			uint ackformid = (source.ReadUInt32());
			(((obj))).ackformid = (ackformid);
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattleProvocation created = (new NGReqCampNewBattleProvocation());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			uint targetuid = (source.ReadUInt32());
			(((obj))).targetuid = (targetuid);
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattleProvocation created = (new NGReqCampNewBattleProvocation());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			uint targetteamid = (source.ReadUInt32());
			(((obj))).targetteamid = (targetteamid);
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattleProvocation created = (new NGReqCampNewBattleProvocation());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			// The object returned is the one whose fields were just assigned. For a null input,
			// that is the instance created and registered at the top.
			return(obj);

		}
		/// <summary>
		/// Writes formid and then cityid as two 32-bit values, eight bytes, with no prefix, tag or
		/// length around them.
		/// </summary>
		private static void WriteNGReqCampNewBattlePutPhantom(NGReqCampNewBattlePutPhantom obj, OneBuf.ProtoWriter dest) {
			// Compares the exact runtime type, so an instance of any subclass goes to
			// ThrowUnexpectedSubtype instead of being written. A null obj throws
			// NullReferenceException here from the GetType call.
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCampNewBattlePutPhantom))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCampNewBattlePutPhantom), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt32(((obj)).formid, dest);
				OneBuf.ProtoWriter.WriteUInt32(((obj)).cityid, dest);
			}
		}
		/// <summary>
		/// Reads the two 32-bit values written by WriteNGReqCampNewBattlePutPhantom: formid first,
		/// then cityid.
		/// </summary>
		private static NGReqCampNewBattlePutPhantom ReadNGReqCampNewBattlePutPhantom(NGReqCampNewBattlePutPhantom obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCampNewBattlePutPhantom created = (new NGReqCampNewBattlePutPhantom());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				(((obj))) = created;
			}
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattlePutPhantom created = (new NGReqCampNewBattlePutPhantom());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			uint formid = (source.ReadUInt32());
			(((obj))).formid = (formid);
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattlePutPhantom created = (new NGReqCampNewBattlePutPhantom());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			uint cityid = (source.ReadUInt32());
			(((obj))).cityid = (cityid);
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattlePutPhantom created = (new NGReqCampNewBattlePutPhantom());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			return(obj);

		}
		/// <summary>
		/// Writes a one-byte type, a 32-bit formid, then the path list as a 16-bit element count
		/// followed by one 32-bit value per element. For path [7, 8, 9] that is 1 + 4 + 2 + 3*4 =
		/// 19 bytes.
		/// </summary>
		private static void WriteNGReqCampNewBattleStartFind(NGReqCampNewBattleStartFind obj, OneBuf.ProtoWriter dest) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCampNewBattleStartFind))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCampNewBattleStartFind), ((object)(((obj).GetType()))));
			}
			{
				// type is one byte wide in this message, unlike the four-byte type of the carbon
				// battle requests further down.
				OneBuf.ProtoWriter.WriteByte(((obj)).type, dest);
				OneBuf.ProtoWriter.WriteUInt32(((obj)).formid, dest);
				System.Collections.Generic.List<uint> path = ((obj)).path;
				// A null path writes neither a count nor any elements, so the output ends after
				// formid. An empty list instead writes a count of zero.
				if((path) != null) {
					int count = (path.Count);
					// The cast keeps only the low 16 bits of the count. A list of 65536 elements
					// is written with a count of 0 and one of 65537 with a count of 1, yet every
					// element is still written by the loop below.
					OneBuf.ProtoWriter.WriteUInt16(((ushort)(count)), dest);
					// Elements go out in list order, which is the order the reader later appends
					// them.
					foreach (uint item in path) {
						OneBuf.ProtoWriter.WriteUInt32(item, dest);
					}
				}
			}
		}
		/// <summary>
		/// Reads type, formid and then the counted path list, mirroring the writer's byte, 32-bit
		/// value, 16-bit count and 32-bit elements layout.
		/// </summary>
		private static NGReqCampNewBattleStartFind ReadNGReqCampNewBattleStartFind(NGReqCampNewBattleStartFind obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCampNewBattleStartFind created = (new NGReqCampNewBattleStartFind());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				(((obj))) = created;
			}
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattleStartFind created = (new NGReqCampNewBattleStartFind());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			// type is read as a single byte to match WriteByte on the write side.
			byte type = (source.ReadByte());
			(((obj))).type = (type);
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattleStartFind created = (new NGReqCampNewBattleStartFind());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			uint formid = (source.ReadUInt32());
			(((obj))).formid = (formid);
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattleStartFind created = (new NGReqCampNewBattleStartFind());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			// An existing path list on a reused obj is kept and appended to, not cleared. Reading
			// three values into an object whose path already holds [1, 2] leaves five entries.
			System.Collections.Generic.List<uint> pathArray = ((obj)).path;
			// A null path is replaced by a new list, which is stored on obj before any element is
			// read. After this step path is never null.
			if((pathArray) == null) {
				pathArray = (new System.Collections.Generic.List<uint>());
				(((obj))).path = pathArray;
			}
			// The 16-bit count is read unconditionally, so the stream must hold those two bytes
			// even when the list is empty.
			ushort count = (source.ReadUInt16());
			// The loop reads exactly count 32-bit values. With count 3 it reads three values while
			// count goes 3, 2, 1, 0, then stops.
			while (true)
			{
				// A count of zero, whether read or reached by decrementing, ends the loop before
				// any further read.
				if((count==0)) {
					break;
				}
				// Each element is read as four bytes and appended at the end of the list, keeping
				// stream order.
				pathArray.Add(source.ReadUInt32());
				// The subtraction happens in int and is cast back to ushort. count is above zero
				// at this point, so the result never wraps.
				count = ((ushort)(((count+-1))));
			}
			if(((((object)((obj))))) == null) {
				NGReqCampNewBattleStartFind created = (new NGReqCampNewBattleStartFind());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			return(obj);

		}
		/// <summary>
		/// Writes week and then version as 32-bit values, eight bytes in all.
		/// </summary>
		private static void WriteNGReqCampRoleRank(NGReqCampRoleRank obj, OneBuf.ProtoWriter dest) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCampRoleRank))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCampRoleRank), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt32(((obj)).week, dest);
				OneBuf.ProtoWriter.WriteUInt32(((obj)).version, dest);
			}
		}
		/// <summary>
		/// Reads week and then version, the same order and widths used by WriteNGReqCampRoleRank.
		/// </summary>
		private static NGReqCampRoleRank ReadNGReqCampRoleRank(NGReqCampRoleRank obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCampRoleRank created = (new NGReqCampRoleRank());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				(((obj))) = created;
			}
			if(((((object)((obj))))) == null) {
				NGReqCampRoleRank created = (new NGReqCampRoleRank());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			uint week = (source.ReadUInt32());
			(((obj))).week = (week);
			if(((((object)((obj))))) == null) {
				NGReqCampRoleRank created = (new NGReqCampRoleRank());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			uint version = (source.ReadUInt32());
			(((obj))).version = (version);
			if(((((object)((obj))))) == null) {
				NGReqCampRoleRank created = (new NGReqCampRoleRank());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			return(obj);

		}
		/// <summary>
		/// The message has no fields, so after the exact-type check nothing at all is written to
		/// dest.
		/// </summary>
		private static void WriteNGReqCampRolesNum(NGReqCampRolesNum obj, OneBuf.ProtoWriter dest) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCampRolesNum))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCampRolesNum), ((object)(((obj).GetType()))));
			}
			{
			}
		}
		/// <summary>
		/// Consumes nothing from source. It only returns the passed instance, or a newly created
		/// and registered one when obj is null.
		/// </summary>
		private static NGReqCampRolesNum ReadNGReqCampRolesNum(NGReqCampRolesNum obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCampRolesNum created = (new NGReqCampRolesNum());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				(((obj))) = created;
			}
			if(((((object)((obj))))) == null) {
				NGReqCampRolesNum created = (new NGReqCampRolesNum());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			return(obj);

		}
		/// <summary>
		/// campId is written as 16 bits and version as 32 bits, six bytes in all.
		/// </summary>
		private static void WriteNGReqCampScores(NGReqCampScores obj, OneBuf.ProtoWriter dest) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCampScores))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCampScores), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt16(((obj)).campId, dest);
				OneBuf.ProtoWriter.WriteUInt32(((obj)).version, dest);
			}
		}
		/// <summary>
		/// campId is read with ReadUInt16 to match its two-byte width on the write side. Reading it
		/// as 32 bits would take two bytes that belong to version.
		/// </summary>
		private static NGReqCampScores ReadNGReqCampScores(NGReqCampScores obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCampScores created = (new NGReqCampScores());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				(((obj))) = created;
			}
			if(((((object)((obj))))) == null) {
				NGReqCampScores created = (new NGReqCampScores());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			ushort campId = (source.ReadUInt16());
			(((obj))).campId = (campId);
			if(((((object)((obj))))) == null) {
				NGReqCampScores created = (new NGReqCampScores());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			uint version = (source.ReadUInt32());
			(((obj))).version = (version);
			if(((((object)((obj))))) == null) {
				NGReqCampScores created = (new NGReqCampScores());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			return(obj);

		}
		/// <summary>
		/// Same layout as the scores request: a 16-bit campId followed by a 32-bit version.
		/// </summary>
		private static void WriteNGReqCampTitles(NGReqCampTitles obj, OneBuf.ProtoWriter dest) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCampTitles))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCampTitles), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt16(((obj)).campId, dest);
				OneBuf.ProtoWriter.WriteUInt32(((obj)).version, dest);
			}
		}
		/// <summary>
		/// Mirrors WriteNGReqCampTitles, with two bytes for campId and then four for version.
		/// </summary>
		private static NGReqCampTitles ReadNGReqCampTitles(NGReqCampTitles obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCampTitles created = (new NGReqCampTitles());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				(((obj))) = created;
			}
			if(((((object)((obj))))) == null) {
				NGReqCampTitles created = (new NGReqCampTitles());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			ushort campId = (source.ReadUInt16());
			(((obj))).campId = (campId);
			if(((((object)((obj))))) == null) {
				NGReqCampTitles created = (new NGReqCampTitles());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			uint version = (source.ReadUInt32());
			(((obj))).version = (version);
			if(((((object)((obj))))) == null) {
				NGReqCampTitles created = (new NGReqCampTitles());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			return(obj);

		}
		/// <summary>
		/// The only payload is a 32-bit version.
		/// </summary>
		private static void WriteNGReqCampTurnEvent(NGReqCampTurnEvent obj, OneBuf.ProtoWriter dest) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCampTurnEvent))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCampTurnEvent), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt32(((obj)).version, dest);
			}
		}
		/// <summary>
		/// Reads the single 32-bit version written by WriteNGReqCampTurnEvent.
		/// </summary>
		private static NGReqCampTurnEvent ReadNGReqCampTurnEvent(NGReqCampTurnEvent obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCampTurnEvent created = (new NGReqCampTurnEvent());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				(((obj))) = created;
			}
			if(((((object)((obj))))) == null) {
				NGReqCampTurnEvent created = (new NGReqCampTurnEvent());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			uint version = (source.ReadUInt32());
			(((obj))).version = (version);
			if(((((object)((obj))))) == null) {
				NGReqCampTurnEvent created = (new NGReqCampTurnEvent());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			return(obj);

		}
		/// <summary>
		/// Writes only a 32-bit version, the same shape as the turn-event request.
		/// </summary>
		private static void WriteNGReqCampTurnItems(NGReqCampTurnItems obj, OneBuf.ProtoWriter dest) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCampTurnItems))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCampTurnItems), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt32(((obj)).version, dest);
			}
		}
		/// <summary>
		/// Reads the single 32-bit version written by WriteNGReqCampTurnItems.
		/// </summary>
		private static NGReqCampTurnItems ReadNGReqCampTurnItems(NGReqCampTurnItems obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCampTurnItems created = (new NGReqCampTurnItems());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				(((obj))) = created;
			}
			if(((((object)((obj))))) == null) {
				NGReqCampTurnItems created = (new NGReqCampTurnItems());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			uint version = (source.ReadUInt32());
			(((obj))).version = (version);
			if(((((object)((obj))))) == null) {
				NGReqCampTurnItems created = (new NGReqCampTurnItems());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			return(obj);

		}
		/// <summary>
		/// The message has no fields, so after the exact-type check nothing is written.
		/// </summary>
		private static void WriteNGReqCampTurnRoll(NGReqCampTurnRoll obj, OneBuf.ProtoWriter dest) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCampTurnRoll))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCampTurnRoll), ((object)(((obj).GetType()))));
			}
			{
			}
		}
		/// <summary>
		/// Reads no bytes. It returns obj, or creates and registers a new one when obj is null.
		/// </summary>
		private static NGReqCampTurnRoll ReadNGReqCampTurnRoll(NGReqCampTurnRoll obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCampTurnRoll created = (new NGReqCampTurnRoll());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				(((obj))) = created;
			}
			if(((((object)((obj))))) == null) {
				NGReqCampTurnRoll created = (new NGReqCampTurnRoll());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			return(obj);

		}
		/// <summary>
		/// refresh is a single byte, so it holds values from 0 to 255.
		/// </summary>
		private static void WriteNGReqCampZoneInfo(NGReqCampZoneInfo obj, OneBuf.ProtoWriter dest) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCampZoneInfo))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCampZoneInfo), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteByte(((obj)).refresh, dest);
			}
		}
		/// <summary>
		/// Reads the one-byte refresh value.
		/// </summary>
		private static NGReqCampZoneInfo ReadNGReqCampZoneInfo(NGReqCampZoneInfo obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCampZoneInfo created = (new NGReqCampZoneInfo());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				(((obj))) = created;
			}
			if(((((object)((obj))))) == null) {
				NGReqCampZoneInfo created = (new NGReqCampZoneInfo());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			byte refresh = (source.ReadByte());
			(((obj))).refresh = (refresh);
			if(((((object)((obj))))) == null) {
				NGReqCampZoneInfo created = (new NGReqCampZoneInfo());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			return(obj);

		}
		/// <summary>
		/// Writes three 32-bit values in the order type, chapterID, sceneID, twelve bytes in total.
		/// </summary>
		private static void WriteNGReqCarbonBattleGround(NGReqCarbonBattleGround obj, OneBuf.ProtoWriter dest) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCarbonBattleGround))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCarbonBattleGround), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt32(((obj)).type, dest);
				OneBuf.ProtoWriter.WriteUInt32(((obj)).chapterID, dest);
				OneBuf.ProtoWriter.WriteUInt32(((obj)).sceneID, dest);
			}
		}
		/// <summary>
		/// Reads type, chapterID and sceneID as 32-bit values, in the order they were written.
		/// </summary>
		private static NGReqCarbonBattleGround ReadNGReqCarbonBattleGround(NGReqCarbonBattleGround obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCarbonBattleGround created = (new NGReqCarbonBattleGround());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				(((obj))) = created;
			}
			if(((((object)((obj))))) == null) {
				NGReqCarbonBattleGround created = (new NGReqCarbonBattleGround());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			uint type = (source.ReadUInt32());
			(((obj))).type = (type);
			if(((((object)((obj))))) == null) {
				NGReqCarbonBattleGround created = (new NGReqCarbonBattleGround());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			uint chapterID = (source.ReadUInt32());
			(((obj))).chapterID = (chapterID);
			if(((((object)((obj))))) == null) {
				NGReqCarbonBattleGround created = (new NGReqCarbonBattleGround());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			uint sceneID = (source.ReadUInt32());
			(((obj))).sceneID = (sceneID);
			if(((((object)((obj))))) == null) {
				NGReqCarbonBattleGround created = (new NGReqCarbonBattleGround());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			return(obj);

		}
		/// <summary>
		/// Writes three 32-bit identifiers, then the 16-bit buffLen field, then the raw buff bytes.
		/// </summary>
		private static void WriteNGReqCarbonBattleSubmit(NGReqCarbonBattleSubmit obj, OneBuf.ProtoWriter dest) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCarbonBattleSubmit))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCarbonBattleSubmit), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt32(((obj)).type, dest);
				OneBuf.ProtoWriter.WriteUInt32(((obj)).chapterID, dest);
				OneBuf.ProtoWriter.WriteUInt32(((obj)).sceneID, dest);
				// buffLen is taken from its own field, not from buff.Length, and whatever value it
				// holds is written as is.
				OneBuf.ProtoWriter.WriteUInt16(((obj)).buffLen, dest);
				byte[] buff = ((obj)).buff;
				// A null buff writes no bytes after buffLen, so the message ends with the length
				// field.
				if((buff) != null) {
					OneBuf.ProtoWriter.WriteBytes(buff, dest);
				}
			}
		}
		/// <summary>
		/// Reads the three 32-bit identifiers and buffLen in written order, then the byte payload.
		/// </summary>
		private static NGReqCarbonBattleSubmit ReadNGReqCarbonBattleSubmit(NGReqCarbonBattleSubmit obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCarbonBattleSubmit created = (new NGReqCarbonBattleSubmit());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				(((obj))) = created;
			}
			if(((((object)((obj))))) == null) {
				NGReqCarbonBattleSubmit created = (new NGReqCarbonBattleSubmit());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			uint type = (source.ReadUInt32());
			(((obj))).type = (type);
			if(((((object)((obj))))) == null) {
				NGReqCarbonBattleSubmit created = (new NGReqCarbonBattleSubmit());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			uint chapterID = (source.ReadUInt32());
			(((obj))).chapterID = (chapterID);
			if(((((object)((obj))))) == null) {
				NGReqCarbonBattleSubmit created = (new NGReqCarbonBattleSubmit());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			uint sceneID = (source.ReadUInt32());
			(((obj))).sceneID = (sceneID);
			if(((((object)((obj))))) == null) {
				NGReqCarbonBattleSubmit created = (new NGReqCarbonBattleSubmit());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			// buffLen is read as two bytes and stored on obj. The following payload read is not
			// passed this value.
			ushort buffLen = (source.ReadUInt16());
			(((obj))).buffLen = (buffLen);
			if(((((object)((obj))))) == null) {
				NGReqCarbonBattleSubmit created = (new NGReqCarbonBattleSubmit());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			// The current obj.buff is passed to AppendBytes together with the reader, and the
			// array it returns is what gets stored.
			byte[] buff = (OneBuf.ProtoReader.AppendBytes(((obj)).buff, source));
			// A null result leaves the previous obj.buff untouched, so a reused instance keeps its
			// old array.
			if(((buff) != (null))) {
				(((obj))).buff = (buff);
			}
			if(((((object)((obj))))) == null) {
				NGReqCarbonBattleSubmit created = (new NGReqCarbonBattleSubmit());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			return(obj);

		}
		/// <summary>
		/// Writes the one-byte shape value.
		/// </summary>
		private static void WriteNGReqChangeLeagueFlag(NGReqChangeLeagueFlag obj, OneBuf.ProtoWriter dest) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqChangeLeagueFlag))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqChangeLeagueFlag), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteByte(((obj)).shape, dest);
			}
		}
		/// <summary>
		/// Reads the one-byte shape written by WriteNGReqChangeLeagueFlag.
		/// </summary>
		private static NGReqChangeLeagueFlag ReadNGReqChangeLeagueFlag(NGReqChangeLeagueFlag obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqChangeLeagueFlag created = (new NGReqChangeLeagueFlag());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				(((obj))) = created;
			}
			if(((((object)((obj))))) == null) {
				NGReqChangeLeagueFlag created = (new NGReqChangeLeagueFlag());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			byte shape = (source.ReadByte());
			(((obj))).shape = (shape);
			if(((((object)((obj))))) == null) {
				NGReqChangeLeagueFlag created = (new NGReqChangeLeagueFlag());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			return(obj);

		}
		/// <summary>
		/// The only field is the string broad. It is written only when non-null, so a null broad
		/// produces no bytes at all.
		/// </summary>
		private static void WriteNGReqChangeLeagueName(NGReqChangeLeagueName obj, OneBuf.ProtoWriter dest) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqChangeLeagueName))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqChangeLeagueName), ((object)(((obj).GetType()))));
			}
			{
				string broad = ((obj)).broad;
				if((broad) != null) {
					OneBuf.ProtoWriter.WriteString(broad, dest);
				}
			}
		}
		/// <summary>
		/// Reads broad with ReadString, in the same place the writer put it.
		/// </summary>
		private static NGReqChangeLeagueName ReadNGReqChangeLeagueName(NGReqChangeLeagueName obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqChangeLeagueName created = (new NGReqChangeLeagueName());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				(((obj))) = created;
			}
			if(((((object)((obj))))) == null) {
				NGReqChangeLeagueName created = (new NGReqChangeLeagueName());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			string broad = (source.ReadString());
			// Only a non-null string is stored. On a null result, any broad already on a reused
			// obj stays in place.
			if(((broad) != (null))) {
				(((obj))).broad = (broad);
			}
			if(((((object)((obj))))) == null) {
				NGReqChangeLeagueName created = (new NGReqChangeLeagueName());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			return(obj);

		}
		/// <summary>
		/// nskin is written as a 32-bit value.
		/// </summary>
		private static void WriteNGReqChangeSkin(NGReqChangeSkin obj, OneBuf.ProtoWriter dest) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqChangeSkin))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqChangeSkin), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt32(((obj)).nskin, dest);
			}
		}
		/// <summary>
		/// Reads the 32-bit nskin.
		/// </summary>
		private static NGReqChangeSkin ReadNGReqChangeSkin(NGReqChangeSkin obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqChangeSkin created = (new NGReqChangeSkin());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				(((obj))) = created;
			}
			if(((((object)((obj))))) == null) {
				NGReqChangeSkin created = (new NGReqChangeSkin());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			uint nskin = (source.ReadUInt32());
			(((obj))).nskin = (nskin);
			if(((((object)((obj))))) == null) {
				NGReqChangeSkin created = (new NGReqChangeSkin());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			return(obj);

		}
		/// <summary>
		/// byCityId is written as one byte, so only values 0 to 255 fit.
		/// </summary>
		private static void WriteNGReqCityInfo(NGReqCityInfo obj, OneBuf.ProtoWriter dest) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCityInfo))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCityInfo), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteByte(((obj)).byCityId, dest);
			}
		}
		/// <summary>
		/// Reads the one-byte byCityId.
		/// </summary>
		private static NGReqCityInfo ReadNGReqCityInfo(NGReqCityInfo obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCityInfo created = (new NGReqCityInfo());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				(((obj))) = created;
			}
			if(((((object)((obj))))) == null) {
				NGReqCityInfo created = (new NGReqCityInfo());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			byte byCityId = (source.ReadByte());
			(((obj))).byCityId = (byCityId);
			if(((((object)((obj))))) == null) {
				NGReqCityInfo created = (new NGReqCityInfo());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			return(obj);

		}
		/// <summary>
		/// Writes tid and then count, each as 32 bits.
		/// </summary>
		private static void WriteNGReqCombineFrag(NGReqCombineFrag obj, OneBuf.ProtoWriter dest) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCombineFrag))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCombineFrag), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt32(((obj)).tid, dest);
				OneBuf.ProtoWriter.WriteUInt32(((obj)).count, dest);
			}
		}
		/// <summary>
		/// Reads tid and then count in the order they were written. The count here is a plain
		/// stored value and drives no loop.
		/// </summary>
		private static NGReqCombineFrag ReadNGReqCombineFrag(NGReqCombineFrag obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCombineFrag created = (new NGReqCombineFrag());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				(((obj))) = created;
			}
			if(((((object)((obj))))) == null) {
				NGReqCombineFrag created = (new NGReqCombineFrag());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			uint tid = (source.ReadUInt32());
			(((obj))).tid = (tid);
			if(((((object)((obj))))) == null) {
				NGReqCombineFrag created = (new NGReqCombineFrag());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			uint count = (source.ReadUInt32());
			(((obj))).count = (count);
			if(((((object)((obj))))) == null) {
				NGReqCombineFrag created = (new NGReqCombineFrag());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			return(obj);

		}
		/// <summary>
		/// Writes a 32-bit spotid, the 16-bit bufLen field, then the raw buf bytes when buf is
		/// non-null. bufLen comes from its own field, not from buf.Length.
		/// </summary>
		private static void WriteNGReqCommitCommPveBattle(NGReqCommitCommPveBattle obj, OneBuf.ProtoWriter dest) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCommitCommPveBattle))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCommitCommPveBattle), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt32(((obj)).spotid, dest);
				OneBuf.ProtoWriter.WriteUInt16(((obj)).bufLen, dest);
				byte[] buf = ((obj)).buf;
				if((buf) != null) {
					OneBuf.ProtoWriter.WriteBytes(buf, dest);
				}
			}
		}
		/// <summary>
		/// Same layout as the submit request but with a single identifier: spotid, bufLen, then the
		/// byte payload.
		/// </summary>
		private static NGReqCommitCommPveBattle ReadNGReqCommitCommPveBattle(NGReqCommitCommPveBattle obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCommitCommPveBattle created = (new NGReqCommitCommPveBattle());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				(((obj))) = created;
			}
			if(((((object)((obj))))) == null) {
				NGReqCommitCommPveBattle created = (new NGReqCommitCommPveBattle());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			uint spotid = (source.ReadUInt32());
			(((obj))).spotid = (spotid);
			if(((((object)((obj))))) == null) {
				NGReqCommitCommPveBattle created = (new NGReqCommitCommPveBattle());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			// bufLen is read as two bytes, matching the WriteUInt16 on the write side.
			ushort bufLen = (source.ReadUInt16());
			(((obj))).bufLen = (bufLen);
			if(((((object)((obj))))) == null) {
				NGReqCommitCommPveBattle created = (new NGReqCommitCommPveBattle());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			// AppendBytes receives the current obj.buf. Its result replaces that array only when
			// the result is non-null.
			byte[] buf = (OneBuf.ProtoReader.AppendBytes(((obj)).buf, source));
			if(((buf) != (null))) {
				(((obj))).buf = (buf);
			}
			if(((((object)((obj))))) == null) {
				NGReqCommitCommPveBattle created = (new NGReqCommitCommPveBattle());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			return(obj);

		}
		/// <summary>
		/// Writes a 32-bit monsterID, the 16-bit buffLen field, then the record bytes when they are
		/// non-null. The @ prefix lets the field named record be used as an identifier.
		/// </summary>
		private static void WriteNGReqCommitGround(NGReqCommitGround obj, OneBuf.ProtoWriter dest) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCommitGround))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCommitGround), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteUInt32(((obj)).monsterID, dest);
				OneBuf.ProtoWriter.WriteUInt16(((obj)).buffLen, dest);
				byte[] @record = ((obj)).@record;
				if((@record) != null) {
					OneBuf.ProtoWriter.WriteBytes(@record, dest);
				}
			}
		}
		/// <summary>
		/// Reads monsterID, buffLen and then the record bytes, the same order
		/// WriteNGReqCommitGround uses.
		/// </summary>
		private static NGReqCommitGround ReadNGReqCommitGround(NGReqCommitGround obj, OneBuf.ProtoReader source) {
			if((((object)((obj)))) == null) {
				NGReqCommitGround created = (new NGReqCommitGround());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				(((obj))) = created;
			}
			if(((((object)((obj))))) == null) {
				NGReqCommitGround created = (new NGReqCommitGround());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			uint monsterID = (source.ReadUInt32());
			(((obj))).monsterID = (monsterID);
			if(((((object)((obj))))) == null) {
				NGReqCommitGround created = (new NGReqCommitGround());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			ushort buffLen = (source.ReadUInt16());
			(((obj))).buffLen = (buffLen);
			if(((((object)((obj))))) == null) {
				NGReqCommitGround created = (new NGReqCommitGround());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			// As with the other byte payloads, the existing array is passed in, and a null result
			// leaves the old record in place.
			byte[] @record = (OneBuf.ProtoReader.AppendBytes(((obj)).@record, source));
			if(((@record) != (null))) {
				(((obj))).@record = (@record);
			}
			if(((((object)((obj))))) == null) {
				NGReqCommitGround created = (new NGReqCommitGround());
				OneBuf.ProtoReader.NoteObject(((object)((created))), source);
				obj = created;
			}
			return(obj);

		}
		/// <summary>
		/// Writes the one-byte autoAgree, then the nested flag, then the name string. Each of the
		/// last two parts is skipped when null.
		/// </summary>
		private static void WriteNGReqCreateLeague(NGReqCreateLeague obj, OneBuf.ProtoWriter dest) {
			if(((((object)(((obj).GetType())))) != ((object)typeof(NGReqCreateLeague))))
			{
				OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGReqCreateLeague), ((object)(((obj).GetType()))));
			}
			{
				OneBuf.ProtoWriter.WriteByte(((obj)).autoAgree, dest);
				NGTLeagueFlag flag = ((obj)).flag;
				if((flag) != null) {
					// The nested flag is written inline by WriteNGTLeagueFlag. This method writes
					// no length or marker for it, so its bytes sit directly between autoAgree and
					// name.
					WriteNGTLeagueFlag(flag, dest);
				}
				// name comes last. When both flag and name are null, only the single autoAgree
				// byte is written.
				string name = ((obj)).name;
				if((name) != null) {
					OneBuf.ProtoWriter.WriteString(name, dest);
				}
			}
		}
	}
}
