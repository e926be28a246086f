/*
 * Converts a run of acknowledgement message types to and from a positional binary stream. Each
 * writer emits fields in a fixed order with no field tags, and the matching reader consumes them
 * in exactly that order, so a writer and its reader must always change together. A list travels as
 * a 16-bit count followed by each element through that element type's own writer. On reading, the
 * count is read and the element reader is called that many times. Readers fill an instance passed
 * in, or create one when given null, and append decoded items to any list the instance already
 * holds.
 */
using System.Runtime.CompilerServices;

namespace SanGuo.Protocol
{
	public sealed partial class ProtocolSerializer : OneBuf.Meta.TypeModel
	{
		/// <summary>
		/// Decodes prestigelv and prestigeexp as two unsigned 32-bit values, then a 16-bit count of
		/// officelist entries, each decoded by Readofficelist. The fields sit back to back, so the
		/// officelist entries start right after prestigeexp.
		/// </summary>
		private static NGAckOfficeInfo ReadNGAckOfficeInfo(NGAckOfficeInfo value, OneBuf.ProtoReader reader)
		{
			// With no instance supplied, a fresh one is created and handed to NoteObject together
			// with the reader before any field is decoded.
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOfficeInfo(), reader);
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOfficeInfo(), reader);
			}
			value.prestigelv = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOfficeInfo(), reader);
			}
			value.prestigeexp = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOfficeInfo(), reader);
			}
			// An existing list is reused and appended to, never cleared. If the caller passes an
			// instance already holding 2 entries and the stream says 3, the result holds 5.
			System.Collections.Generic.List<officelist> list = value.officiallist;
			if (list == null)
			{
				list = new System.Collections.Generic.List<officelist>();
				value.officiallist = list;
			}
			// The count is unsigned 16-bit, so 0 to 65535 entries. A count of 0 skips the loop and
			// leaves an empty but non-null list.
			ushort count = reader.ReadUInt16();
			while (count != 0)
			{
				// Null is passed so each entry is a new officelist instance rather than a reused
				// one.
				list.Add(Readofficelist(null, reader));
				count -= 1;
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOfficeInfo(), reader);
			}
			return value;
		}

		/// <summary>
		/// Writes four unsigned 32-bit fields in the order officeid, officelv, prestigelv,
		/// prestigeexp, which is the order ReadNGAckOfficeOpen expects.
		/// </summary>
		private static void WriteNGAckOfficeOpen(NGAckOfficeOpen value, OneBuf.ProtoWriter writer)
		{
			// The exact-type comparison means an instance of a derived class is not written as its
			// base; it goes to ThrowUnexpectedSubtype instead. A null value fails at GetType with
			// a NullReferenceException, so callers must pass a non-null message.
			if (value.GetType() != typeof(NGAckOfficeOpen))
			{
				ThrowUnexpectedSubtype(typeof(NGAckOfficeOpen), value.GetType());
			}
			OneBuf.ProtoWriter.WriteUInt32(value.officeid, writer);
			OneBuf.ProtoWriter.WriteUInt32(value.officelv, writer);
			OneBuf.ProtoWriter.WriteUInt32(value.prestigelv, writer);
			OneBuf.ProtoWriter.WriteUInt32(value.prestigeexp, writer);
		}

		/// <summary>
		/// Reads officeid, officelv, prestigelv, prestigeexp in that order. Swapping two
		/// assignments would silently exchange their values, because nothing in the stream labels a
		/// field.
		/// </summary>
		private static NGAckOfficeOpen ReadNGAckOfficeOpen(NGAckOfficeOpen value, OneBuf.ProtoReader reader)
		{
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOfficeOpen(), reader);
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOfficeOpen(), reader);
			}
			value.officeid = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOfficeOpen(), reader);
			}
			value.officelv = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOfficeOpen(), reader);
			}
			value.prestigelv = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOfficeOpen(), reader);
			}
			value.prestigeexp = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOfficeOpen(), reader);
			}
			return value;
		}

		/// <summary>
		/// Emits type, officeid and heroId as three unsigned 32-bit values;
		/// ReadNGAckOfficialPosition reads them back in the same order.
		/// </summary>
		private static void WriteNGAckOfficialPosition(NGAckOfficialPosition value, OneBuf.ProtoWriter writer)
		{
			if (value.GetType() != typeof(NGAckOfficialPosition))
			{
				ThrowUnexpectedSubtype(typeof(NGAckOfficialPosition), value.GetType());
			}
			OneBuf.ProtoWriter.WriteUInt32(value.type, writer);
			OneBuf.ProtoWriter.WriteUInt32(value.officeid, writer);
			OneBuf.ProtoWriter.WriteUInt32(value.heroId, writer);
		}

		/// <summary>
		/// Fills type, officeid and heroId from three consecutive unsigned 32-bit reads.
		/// </summary>
		private static NGAckOfficialPosition ReadNGAckOfficialPosition(NGAckOfficialPosition value, OneBuf.ProtoReader reader)
		{
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOfficialPosition(), reader);
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOfficialPosition(), reader);
			}
			value.type = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOfficialPosition(), reader);
			}
			value.officeid = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOfficialPosition(), reader);
			}
			value.heroId = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOfficialPosition(), reader);
			}
			return value;
		}

		/// <summary>
		/// Writes unPveID and then the raw cBattleBuf bytes.
		/// </summary>
		private static void WriteNGAckOnLeaguePveBattleGround(NGAckOnLeaguePveBattleGround value, OneBuf.ProtoWriter writer)
		{
			if (value.GetType() != typeof(NGAckOnLeaguePveBattleGround))
			{
				ThrowUnexpectedSubtype(typeof(NGAckOnLeaguePveBattleGround), value.GetType());
			}
			OneBuf.ProtoWriter.WriteUInt32(value.unPveID, writer);
			byte[] data = value.cBattleBuf;
			// A null buffer ends the message right after unPveID; nothing is written in its place.
			if (data == null)
			{
				return;
			}
			OneBuf.ProtoWriter.WriteBytes(data, writer);
		}

		/// <summary>
		/// Reads unPveID, then the battle buffer through AppendBytes.
		/// </summary>
		private static NGAckOnLeaguePveBattleGround ReadNGAckOnLeaguePveBattleGround(NGAckOnLeaguePveBattleGround value, OneBuf.ProtoReader reader)
		{
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOnLeaguePveBattleGround(), reader);
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOnLeaguePveBattleGround(), reader);
			}
			value.unPveID = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOnLeaguePveBattleGround(), reader);
			}
			// AppendBytes receives the instance's current cBattleBuf. The field is only replaced
			// when a non-null array comes back, so a null result leaves any earlier buffer in
			// place.
			byte[] data = OneBuf.ProtoReader.AppendBytes(value.cBattleBuf, reader);
			if (data != null)
			{
				value.cBattleBuf = data;
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOnLeaguePveBattleGround(), reader);
			}
			return value;
		}

		/// <summary>
		/// The whole message body is the single unsigned 32-bit unPveID.
		/// </summary>
		private static void WriteNGAckOnLeaguePveBattleSubmit(NGAckOnLeaguePveBattleSubmit value, OneBuf.ProtoWriter writer)
		{
			if (value.GetType() != typeof(NGAckOnLeaguePveBattleSubmit))
			{
				ThrowUnexpectedSubtype(typeof(NGAckOnLeaguePveBattleSubmit), value.GetType());
			}
			OneBuf.ProtoWriter.WriteUInt32(value.unPveID, writer);
		}

		/// <summary>
		/// Reads back the one unPveID field written by WriteNGAckOnLeaguePveBattleSubmit.
		/// </summary>
		private static NGAckOnLeaguePveBattleSubmit ReadNGAckOnLeaguePveBattleSubmit(NGAckOnLeaguePveBattleSubmit value, OneBuf.ProtoReader reader)
		{
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOnLeaguePveBattleSubmit(), reader);
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOnLeaguePveBattleSubmit(), reader);
			}
			value.unPveID = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOnLeaguePveBattleSubmit(), reader);
			}
			return value;
		}

		/// <summary>
		/// Writes unGetLastTime and unRemianTimeOutSec, then RecordList as a count plus one
		/// WriteTOnlineRewardRecord call per entry.
		/// </summary>
		private static void WriteNGAckOnlineRewardBaseInfo(NGAckOnlineRewardBaseInfo value, OneBuf.ProtoWriter writer)
		{
			if (value.GetType() != typeof(NGAckOnlineRewardBaseInfo))
			{
				ThrowUnexpectedSubtype(typeof(NGAckOnlineRewardBaseInfo), value.GetType());
			}
			OneBuf.ProtoWriter.WriteUInt32(value.unGetLastTime, writer);
			OneBuf.ProtoWriter.WriteUInt32(value.unRemianTimeOutSec, writer);
			System.Collections.Generic.List<TOnlineRewardRecord> recordList = value.RecordList;
			// When RecordList is null, the message stops after the two time fields and no count is
			// emitted.
			if (recordList == null)
			{
				return;
			}
			int count = recordList.Count;
			// The cast keeps only the low 16 bits. A list of 65536 records would be announced as
			// 0, and 65537 as 1, while every record is still written by the loop below.
			OneBuf.ProtoWriter.WriteUInt16((ushort)count, writer);
			// The list's own struct enumerator walks the entries in order. Changing the list while
			// it is being written makes MoveNext throw InvalidOperationException.
			System.Collections.Generic.List<TOnlineRewardRecord>.Enumerator enumerator = recordList.GetEnumerator();
			while (enumerator.MoveNext())
			{
				WriteTOnlineRewardRecord(enumerator.Current, writer);
			}
		}

		/// <summary>
		/// Mirrors the writer: two unsigned 32-bit time fields, then a 16-bit count and that many
		/// records decoded by ReadTOnlineRewardRecord.
		/// </summary>
		private static NGAckOnlineRewardBaseInfo ReadNGAckOnlineRewardBaseInfo(NGAckOnlineRewardBaseInfo value, OneBuf.ProtoReader reader)
		{
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOnlineRewardBaseInfo(), reader);
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOnlineRewardBaseInfo(), reader);
			}
			value.unGetLastTime = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOnlineRewardBaseInfo(), reader);
			}
			value.unRemianTimeOutSec = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOnlineRewardBaseInfo(), reader);
			}
			System.Collections.Generic.List<TOnlineRewardRecord> list = value.RecordList;
			if (list == null)
			{
				list = new System.Collections.Generic.List<TOnlineRewardRecord>();
				value.RecordList = list;
			}
			ushort count = reader.ReadUInt16();
			while (count != 0)
			{
				list.Add(ReadTOnlineRewardRecord(null, reader));
				count -= 1;
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOnlineRewardBaseInfo(), reader);
			}
			return value;
		}

		/// <summary>
		/// Two unsigned 32-bit fields go out, type first and npram second.
		/// </summary>
		private static void WriteNGAckOPBackAll(NGAckOPBackAll value, OneBuf.ProtoWriter writer)
		{
			if (value.GetType() != typeof(NGAckOPBackAll))
			{
				ThrowUnexpectedSubtype(typeof(NGAckOPBackAll), value.GetType());
			}
			OneBuf.ProtoWriter.WriteUInt32(value.type, writer);
			OneBuf.ProtoWriter.WriteUInt32(value.npram, writer);
		}

		/// <summary>
		/// Reads type and then npram, matching the writer's order.
		/// </summary>
		private static NGAckOPBackAll ReadNGAckOPBackAll(NGAckOPBackAll value, OneBuf.ProtoReader reader)
		{
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOPBackAll(), reader);
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOPBackAll(), reader);
			}
			value.type = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOPBackAll(), reader);
			}
			value.npram = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOPBackAll(), reader);
			}
			return value;
		}

		/// <summary>
		/// The body is just unBoxID as an unsigned 32-bit value.
		/// </summary>
		private static void WriteNGAckOpenBox(NGAckOpenBox value, OneBuf.ProtoWriter writer)
		{
			if (value.GetType() != typeof(NGAckOpenBox))
			{
				ThrowUnexpectedSubtype(typeof(NGAckOpenBox), value.GetType());
			}
			OneBuf.ProtoWriter.WriteUInt32(value.unBoxID, writer);
		}

		/// <summary>
		/// Restores unBoxID from one unsigned 32-bit read.
		/// </summary>
		private static NGAckOpenBox ReadNGAckOpenBox(NGAckOpenBox value, OneBuf.ProtoReader reader)
		{
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOpenBox(), reader);
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOpenBox(), reader);
			}
			value.unBoxID = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOpenBox(), reader);
			}
			return value;
		}

		/// <summary>
		/// boxdroplist is the only content: a 16-bit count followed by each IdCount through
		/// WriteIdCount.
		/// </summary>
		private static void WriteNGAckOpenBoxN(NGAckOpenBoxN value, OneBuf.ProtoWriter writer)
		{
			if (value.GetType() != typeof(NGAckOpenBoxN))
			{
				ThrowUnexpectedSubtype(typeof(NGAckOpenBoxN), value.GetType());
			}
			System.Collections.Generic.List<IdCount> boxdroplist = value.boxdroplist;
			// When the list is null the message body is left completely empty.
			if (boxdroplist == null)
			{
				return;
			}
			int count = boxdroplist.Count;
			OneBuf.ProtoWriter.WriteUInt16((ushort)count, writer);
			System.Collections.Generic.List<IdCount>.Enumerator enumerator = boxdroplist.GetEnumerator();
			while (enumerator.MoveNext())
			{
				WriteIdCount(enumerator.Current, writer);
			}
		}

		/// <summary>
		/// Reads a 16-bit count and appends that many IdCount entries to boxdroplist, creating the
		/// list first if the instance has none.
		/// </summary>
		private static NGAckOpenBoxN ReadNGAckOpenBoxN(NGAckOpenBoxN value, OneBuf.ProtoReader reader)
		{
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOpenBoxN(), reader);
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOpenBoxN(), reader);
			}
			System.Collections.Generic.List<IdCount> list = value.boxdroplist;
			if (list == null)
			{
				list = new System.Collections.Generic.List<IdCount>();
				value.boxdroplist = list;
			}
			ushort count = reader.ReadUInt16();
			while (count != 0)
			{
				list.Add(ReadIdCount(null, reader));
				count -= 1;
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOpenBoxN(), reader);
			}
			return value;
		}

		/// <summary>
		/// Carries no fields; the only work is the exact-type check, so the encoded body is empty.
		/// </summary>
		private static void WriteNGAckOpenLeaguePve(NGAckOpenLeaguePve value, OneBuf.ProtoWriter writer)
		{
			if (value.GetType() != typeof(NGAckOpenLeaguePve))
			{
				ThrowUnexpectedSubtype(typeof(NGAckOpenLeaguePve), value.GetType());
			}
		}

		/// <summary>
		/// Nothing is read from the stream; the result is the supplied instance, or a newly created
		/// one, left as constructed.
		/// </summary>
		private static NGAckOpenLeaguePve ReadNGAckOpenLeaguePve(NGAckOpenLeaguePve value, OneBuf.ProtoReader reader)
		{
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOpenLeaguePve(), reader);
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOpenLeaguePve(), reader);
			}
			return value;
		}

		/// <summary>
		/// Like WriteNGAckOpenLeaguePve, this writes no fields and only enforces the exact runtime
		/// type.
		/// </summary>
		private static void WriteNGAckOpenPveboss(NGAckOpenPveboss value, OneBuf.ProtoWriter writer)
		{
			if (value.GetType() != typeof(NGAckOpenPveboss))
			{
				ThrowUnexpectedSubtype(typeof(NGAckOpenPveboss), value.GetType());
			}
		}

		/// <summary>
		/// No bytes are consumed; the returned instance is the supplied one or a new default one.
		/// </summary>
		private static NGAckOpenPveboss ReadNGAckOpenPveboss(NGAckOpenPveboss value, OneBuf.ProtoReader reader)
		{
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOpenPveboss(), reader);
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOpenPveboss(), reader);
			}
			return value;
		}

		/// <summary>
		/// Writes operation, then the mails list as a 16-bit count followed by each id as a raw
		/// unsigned 64-bit value. The ids go through WriteUInt64 directly rather than through a
		/// per-element writer method.
		/// </summary>
		private static void WriteNGAckOperateMail(NGAckOperateMail value, OneBuf.ProtoWriter writer)
		{
			if (value.GetType() != typeof(NGAckOperateMail))
			{
				ThrowUnexpectedSubtype(typeof(NGAckOperateMail), value.GetType());
			}
			OneBuf.ProtoWriter.WriteUInt32(value.operation, writer);
			System.Collections.Generic.List<ulong> mails = value.mails;
			// A null mails list writes no count, so the body ends after operation.
			if (mails == null)
			{
				return;
			}
			int count = mails.Count;
			OneBuf.ProtoWriter.WriteUInt16((ushort)count, writer);
			System.Collections.Generic.List<ulong>.Enumerator enumerator = mails.GetEnumerator();
			while (enumerator.MoveNext())
			{
				ulong current = enumerator.Current;
				OneBuf.ProtoWriter.WriteUInt64(current, writer);
			}
		}

		/// <summary>
		/// Reads operation, then a 16-bit count and that many unsigned 64-bit ids appended to
		/// mails. For a count of 2, the reader consumes 4 + 2 + 8 + 8 = 22 bytes if each integer
		/// takes its natural fixed width.
		/// </summary>
		private static NGAckOperateMail ReadNGAckOperateMail(NGAckOperateMail value, OneBuf.ProtoReader reader)
		{
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOperateMail(), reader);
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOperateMail(), reader);
			}
			value.operation = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOperateMail(), reader);
			}
			System.Collections.Generic.List<ulong> list = value.mails;
			if (list == null)
			{
				list = new System.Collections.Generic.List<ulong>();
				value.mails = list;
			}
			ushort count = reader.ReadUInt16();
			while (count != 0)
			{
				list.Add(reader.ReadUInt64());
				count -= 1;
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckOperateMail(), reader);
			}
			return value;
		}

		/// <summary>
		/// Writes passedcount and advanceType, then the advanceAward list, then friendtimes. Here
		/// the list sits in the middle of the message rather than at its end.
		/// </summary>
		private static void WriteNGAckPassBoss(NGAckPassBoss value, OneBuf.ProtoWriter writer)
		{
			if (value.GetType() != typeof(NGAckPassBoss))
			{
				ThrowUnexpectedSubtype(typeof(NGAckPassBoss), value.GetType());
			}
			OneBuf.ProtoWriter.WriteUInt32(value.passedcount, writer);
			OneBuf.ProtoWriter.WriteUInt32(value.advanceType, writer);
			System.Collections.Generic.List<IdCount> advanceAward = value.advanceAward;
			// Because friendtimes follows the list, both branches must write a count. The reader
			// always takes a 16-bit count before friendtimes.
			if (advanceAward != null)
			{
				int count = advanceAward.Count;
				OneBuf.ProtoWriter.WriteUInt16((ushort)count, writer);
				System.Collections.Generic.List<IdCount>.Enumerator enumerator = advanceAward.GetEnumerator();
				while (enumerator.MoveNext())
				{
					WriteIdCount(enumerator.Current, writer);
				}
			}
			else
			{
				// A null list is sent as a count of 0. ReadNGAckPassBoss then decodes no entries
				// and reads the next four bytes as friendtimes, so friendtimes keeps its position.
				OneBuf.ProtoWriter.WriteUInt16(0, writer);
			}
			OneBuf.ProtoWriter.WriteUInt32(value.friendtimes, writer);
		}

		/// <summary>
		/// Reads passedcount, advanceType, the advanceAward entries and finally friendtimes.
		/// </summary>
		private static NGAckPassBoss ReadNGAckPassBoss(NGAckPassBoss value, OneBuf.ProtoReader reader)
		{
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPassBoss(), reader);
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPassBoss(), reader);
			}
			value.passedcount = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPassBoss(), reader);
			}
			value.advanceType = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPassBoss(), reader);
			}
			System.Collections.Generic.List<IdCount> list = value.advanceAward;
			if (list == null)
			{
				list = new System.Collections.Generic.List<IdCount>();
				value.advanceAward = list;
			}
			// friendtimes is read only after exactly this many IdCount entries. A count that
			// disagrees with the entries actually written would shift friendtimes onto the wrong
			// bytes.
			ushort count = reader.ReadUInt16();
			while (count != 0)
			{
				list.Add(ReadIdCount(null, reader));
				count -= 1;
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPassBoss(), reader);
			}
			value.friendtimes = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPassBoss(), reader);
			}
			return value;
		}

		/// <summary>
		/// Writes status and cdkystatus as one byte each, so the body is exactly two bytes long.
		/// </summary>
		private static void WriteNGAckPayOpen(NGAckPayOpen value, OneBuf.ProtoWriter writer)
		{
			if (value.GetType() != typeof(NGAckPayOpen))
			{
				ThrowUnexpectedSubtype(typeof(NGAckPayOpen), value.GetType());
			}
			OneBuf.ProtoWriter.WriteByte(value.status, writer);
			OneBuf.ProtoWriter.WriteByte(value.cdkystatus, writer);
		}

		/// <summary>
		/// Reads status and cdkystatus back as single bytes in the same order.
		/// </summary>
		private static NGAckPayOpen ReadNGAckPayOpen(NGAckPayOpen value, OneBuf.ProtoReader reader)
		{
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPayOpen(), reader);
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPayOpen(), reader);
			}
			value.status = reader.ReadByte();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPayOpen(), reader);
			}
			value.cdkystatus = reader.ReadByte();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPayOpen(), reader);
			}
			return value;
		}

		/// <summary>
		/// The only content is the data list of TChargeStatus, each entry written by
		/// WriteTChargeStatus after a 16-bit count.
		/// </summary>
		private static void WriteNGAckPayStatus(NGAckPayStatus value, OneBuf.ProtoWriter writer)
		{
			if (value.GetType() != typeof(NGAckPayStatus))
			{
				ThrowUnexpectedSubtype(typeof(NGAckPayStatus), value.GetType());
			}
			System.Collections.Generic.List<TChargeStatus> data = value.data;
			// With a null data list, nothing is written at all.
			if (data == null)
			{
				return;
			}
			int count = data.Count;
			OneBuf.ProtoWriter.WriteUInt16((ushort)count, writer);
			System.Collections.Generic.List<TChargeStatus>.Enumerator enumerator = data.GetEnumerator();
			while (enumerator.MoveNext())
			{
				WriteTChargeStatus(enumerator.Current, writer);
			}
		}

		/// <summary>
		/// Reads a 16-bit count and appends that many TChargeStatus entries, decoded by
		/// ReadTChargeStatus, to the instance's data list.
		/// </summary>
		private static NGAckPayStatus ReadNGAckPayStatus(NGAckPayStatus value, OneBuf.ProtoReader reader)
		{
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPayStatus(), reader);
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPayStatus(), reader);
			}
			System.Collections.Generic.List<TChargeStatus> list = value.data;
			if (list == null)
			{
				list = new System.Collections.Generic.List<TChargeStatus>();
				value.data = list;
			}
			ushort count = reader.ReadUInt16();
			while (count != 0)
			{
				list.Add(ReadTChargeStatus(null, reader));
				count -= 1;
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPayStatus(), reader);
			}
			return value;
		}

		/// <summary>
		/// Writes type, threshhold and hadddays as unsigned 32-bit values, then rewardlist as a
		/// count plus one WriteTPaySumDaySta call per entry.
		/// </summary>
		private static void WriteNGAckPaySumDaysInfo(NGAckPaySumDaysInfo value, OneBuf.ProtoWriter writer)
		{
			if (value.GetType() != typeof(NGAckPaySumDaysInfo))
			{
				ThrowUnexpectedSubtype(typeof(NGAckPaySumDaysInfo), value.GetType());
			}
			OneBuf.ProtoWriter.WriteUInt32(value.type, writer);
			OneBuf.ProtoWriter.WriteUInt32(value.threshhold, writer);
			OneBuf.ProtoWriter.WriteUInt32(value.hadddays, writer);
			System.Collections.Generic.List<TPaySumDaySta> rewardlist = value.rewardlist;
			// A null rewardlist ends the message after hadddays, with no count written.
			if (rewardlist == null)
			{
				return;
			}
			int count = rewardlist.Count;
			OneBuf.ProtoWriter.WriteUInt16((ushort)count, writer);
			System.Collections.Generic.List<TPaySumDaySta>.Enumerator enumerator = rewardlist.GetEnumerator();
			while (enumerator.MoveNext())
			{
				WriteTPaySumDaySta(enumerator.Current, writer);
			}
		}

		/// <summary>
		/// Reads the three unsigned 32-bit fields in writer order, then the counted rewardlist
		/// entries via ReadTPaySumDaySta.
		/// </summary>
		private static NGAckPaySumDaysInfo ReadNGAckPaySumDaysInfo(NGAckPaySumDaysInfo value, OneBuf.ProtoReader reader)
		{
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPaySumDaysInfo(), reader);
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPaySumDaysInfo(), reader);
			}
			value.type = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPaySumDaysInfo(), reader);
			}
			value.threshhold = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPaySumDaysInfo(), reader);
			}
			value.hadddays = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPaySumDaysInfo(), reader);
			}
			System.Collections.Generic.List<TPaySumDaySta> list = value.rewardlist;
			if (list == null)
			{
				list = new System.Collections.Generic.List<TPaySumDaySta>();
				value.rewardlist = list;
			}
			// A count of 3 calls ReadTPaySumDaySta three times, each building a fresh entry from
			// the next bytes in the stream.
			ushort count = reader.ReadUInt16();
			while (count != 0)
			{
				list.Add(ReadTPaySumDaySta(null, reader));
				count -= 1;
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPaySumDaysInfo(), reader);
			}
			return value;
		}

		/// <summary>
		/// Writes type, then statuslist as a 16-bit count followed by each IdCount through
		/// WriteIdCount.
		/// </summary>
		private static void WriteNGAckPaySumDaysSimpleInfo(NGAckPaySumDaysSimpleInfo value, OneBuf.ProtoWriter writer)
		{
			if (value.GetType() != typeof(NGAckPaySumDaysSimpleInfo))
			{
				ThrowUnexpectedSubtype(typeof(NGAckPaySumDaysSimpleInfo), value.GetType());
			}
			OneBuf.ProtoWriter.WriteUInt32(value.type, writer);
			System.Collections.Generic.List<IdCount> statuslist = value.statuslist;
			// When statuslist is null, only type is written.
			if (statuslist == null)
			{
				return;
			}
			int count = statuslist.Count;
			OneBuf.ProtoWriter.WriteUInt16((ushort)count, writer);
			System.Collections.Generic.List<IdCount>.Enumerator enumerator = statuslist.GetEnumerator();
			while (enumerator.MoveNext())
			{
				WriteIdCount(enumerator.Current, writer);
			}
		}

		/// <summary>
		/// Reads type, then appends the counted IdCount entries to statuslist, creating the list if
		/// it is missing.
		/// </summary>
		private static NGAckPaySumDaysSimpleInfo ReadNGAckPaySumDaysSimpleInfo(NGAckPaySumDaysSimpleInfo value, OneBuf.ProtoReader reader)
		{
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPaySumDaysSimpleInfo(), reader);
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPaySumDaysSimpleInfo(), reader);
			}
			value.type = reader.ReadUInt32();
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPaySumDaysSimpleInfo(), reader);
			}
			System.Collections.Generic.List<IdCount> list = value.statuslist;
			if (list == null)
			{
				list = new System.Collections.Generic.List<IdCount>();
				value.statuslist = list;
			}
			// The 16-bit count bounds this loop at 65535 iterations. Each pass decodes one IdCount
			// and decrements the counter until it reaches zero.
			ushort count = reader.ReadUInt16();
			while (count != 0)
			{
				list.Add(ReadIdCount(null, reader));
				count -= 1;
			}
			if (value == null)
			{
				OneBuf.ProtoReader.NoteObject(value = new NGAckPaySumDaysSimpleInfo(), reader);
			}
			return value;
		}
	}
}
