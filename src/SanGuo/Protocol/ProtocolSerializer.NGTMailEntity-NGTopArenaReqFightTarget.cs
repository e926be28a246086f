/*
 * Converts mail and top-arena message objects to and from a flat byte stream, as part of the
 * ProtocolSerializer partial class. Each Write method checks that the object is exactly the
 * declared type, then emits its fields in a fixed order with no field tags. Each Read method
 * consumes the same fields in the same order, so a field added, removed or moved on one side must
 * be mirrored on the other. Lists travel as a 16-bit count followed by the elements, each handled
 * by the matching per-type method. Readers build a new object when given null, or fill and append
 * to one they are given.
 */
using System.Collections.Generic;

using OneBuf;
using OneBuf.Meta;
using SanGuo.Protocol;

namespace SanGuo.Protocol {
    public sealed partial class ProtocolSerializer : TypeModel {

        /// <summary>
        /// Reads a mail entry as id, type, tag, time, the info bytes, a counted list of attachments
        /// and status, in that order. When instance is null a new NGTMailEntity is created and
        /// passed to ProtoReader.NoteObject before any field is read; a non-null instance is filled
        /// in place and returned.
        /// </summary>
        private static NGTMailEntity ReadNGTMailEntity(NGTMailEntity instance, ProtoReader reader) {

            // After this first check instance is non-null, so the identical checks before each
            // later field never create a second object.
            if (instance == null) {
                instance = new NGTMailEntity();
                ProtoReader.NoteObject(instance, reader);
            }
            if (instance == null) {
                instance = new NGTMailEntity();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.id = reader.ReadUInt64();

            if (instance == null) {
                instance = new NGTMailEntity();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.type = reader.ReadUInt32();

            if (instance == null) {
                instance = new NGTMailEntity();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.tag = reader.ReadUInt32();

            if (instance == null) {
                instance = new NGTMailEntity();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.time = reader.ReadUInt64();

            if (instance == null) {
                instance = new NGTMailEntity();
                ProtoReader.NoteObject(instance, reader);
            }
            // AppendBytes receives the current info array, and its result replaces info only when
            // it is not null, so a null result leaves the earlier array in place.
            byte[] buffer = ProtoReader.AppendBytes(instance.info, reader);
            if (buffer != null) {
                instance.info = buffer;
            }

            if (instance == null) {
                instance = new NGTMailEntity();
                ProtoReader.NoteObject(instance, reader);
            }
            // The existing attachs list is reused rather than replaced. Reading into an instance
            // that already holds 2 attachments, with a count of 3 on the wire, leaves it with 5.
            List<NGTMailAttach> val = instance.attachs;
            if (val == null) {
                val = new List<NGTMailAttach>();
                instance.attachs = val;
            }

            // The count is an unsigned 16-bit value, so at most 65535 attachments follow; a count
            // of 0 leaves attachs empty but never null.
            ushort length = reader.ReadUInt16();
            // Postfix decrement tests the old value: a count of 3 runs the body with length 3, 2
            // and 1 and stops when it sees 0. The value length wraps to after that last test is
            // never used.
            while (length-- > 0) {
                // Each attachment is read by ReadNGTMailAttach with a null instance and added in
                // wire order.
                val.Add(ReadNGTMailAttach(null, reader));
            }

            if (instance == null) {
                instance = new NGTMailEntity();
                ProtoReader.NoteObject(instance, reader);
            }
            // status comes after the attachment list, so every attachment must be consumed in full
            // before this value lines up with its bytes.
            instance.status = reader.ReadUInt32();

            if (instance == null) {
                instance = new NGTMailEntity();
                ProtoReader.NoteObject(instance, reader);
            }
            return instance;
        }

        /// <summary>
        /// Writes a name/value pair as two strings. instance must not be null, since GetType is
        /// called on it first and would throw NullReferenceException. An object whose runtime type
        /// is a subclass of NGTMailParameter is handed to TypeModel.ThrowUnexpectedSubtype.
        /// </summary>
        private static void WriteNGTMailParameter(NGTMailParameter instance, ProtoWriter writer) {
            if (instance.GetType() != typeof(NGTMailParameter))
                 TypeModel.ThrowUnexpectedSubtype(typeof(NGTMailParameter), instance.GetType());

            // A null name is written as an empty string. A null value is skipped and writes no bytes at all.
            string val = instance.name;
            if (val == null) {
                ProtoWriter.WriteString(string.Empty, writer);
            } else {
                ProtoWriter.WriteString(val, writer);
            }

            string value = instance.value;
            if (value == null) {
                // do nothing
            } else {
                ProtoWriter.WriteString(value, writer);
            }
        }

        /// <summary>
        /// Reads name, then value. Each string is assigned only when ReadString returns non-null,
        /// so on an instance passed in, a null result keeps the field it already had.
        /// </summary>
        private static NGTMailParameter ReadNGTMailParameter(NGTMailParameter instance, ProtoReader reader) {

            if (instance == null) {
                instance = new NGTMailParameter();
                ProtoReader.NoteObject(instance, reader);
            }
            if (instance == null) {
                instance = new NGTMailParameter();
                ProtoReader.NoteObject(instance, reader);
            }
            string val = reader.ReadString();
            if (val != null) {
                instance.name = val;
            }

            if (instance == null) {
                instance = new NGTMailParameter();
                ProtoReader.NoteObject(instance, reader);
            }
            val = reader.ReadString();
            if (val != null) {
                instance.value = val;
            }

            if (instance == null) {
                instance = new NGTMailParameter();
                ProtoReader.NoteObject(instance, reader);
            }
            return instance;
        }

        /// <summary>
        /// Writes the 32-bit templateID, followed by the parameter list. A null parameters list
        /// writes no count at all, while an empty list writes a count of 0.
        /// </summary>
        private static void WriteNGTMailTemplate(NGTMailTemplate instance, ProtoWriter writer) {
            if (instance.GetType() != typeof(NGTMailTemplate))
                 TypeModel.ThrowUnexpectedSubtype(typeof(NGTMailTemplate), instance.GetType());


            ProtoWriter.WriteUInt32(instance.templateID, writer);

            List<NGTMailParameter> val = instance.parameters;
            if (val == null) {
                // do nothing
            } else {
                int length = val.Count;
                // The count is cast to ushort, so the list must hold at most 65535 entries for the
                // count to match the elements written. In unchecked arithmetic 65536 entries would
                // give a count of 0.
                ProtoWriter.WriteUInt16((ushort) length, writer);

                // Parameters are written in list order, each as its own name/value pair through
                // WriteNGTMailParameter.
                foreach (NGTMailParameter eachValue in val) {
                      WriteNGTMailParameter(eachValue, writer);
                }
            }
        }

        /// <summary>
        /// Reads templateID, then a counted list of parameters. The parameters are appended to any
        /// list already on the instance, and a missing list is created first, so the returned
        /// parameters is never null.
        /// </summary>
        private static NGTMailTemplate ReadNGTMailTemplate(NGTMailTemplate instance, ProtoReader reader) {

            if (instance == null) {
                instance = new NGTMailTemplate();
                ProtoReader.NoteObject(instance, reader);
            }
            if (instance == null) {
                instance = new NGTMailTemplate();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.templateID = reader.ReadUInt32();

            if (instance == null) {
                instance = new NGTMailTemplate();
                ProtoReader.NoteObject(instance, reader);
            }
            List<NGTMailParameter> val = instance.parameters;
            if (val == null) {
                val = new List<NGTMailParameter>();
                instance.parameters = val;
            }

            ushort length = reader.ReadUInt16();
            while (length-- > 0) {
                // Each parameter goes through ReadNGTMailParameter with null, which builds a new
                // NGTMailParameter for every element.
                val.Add(ReadNGTMailParameter(null, reader));
            }

            if (instance == null) {
                instance = new NGTMailTemplate();
                ProtoReader.NoteObject(instance, reader);
            }
            return instance;
        }

        /// <summary>
        /// Writes the 64-bit senderID, then senderName, title and body as strings in that order.
        /// Each string is skipped entirely when null and writes no bytes for that field.
        /// </summary>
        private static void WriteNGTMailText(NGTMailText instance, ProtoWriter writer) {
            if (instance.GetType() != typeof(NGTMailText))
                 TypeModel.ThrowUnexpectedSubtype(typeof(NGTMailText), instance.GetType());


            ProtoWriter.WriteUInt64(instance.senderID, writer);

            string val = instance.senderName;
            if (val == null) {
                // do nothing
            } else {
                ProtoWriter.WriteString(val, writer);
            }

            string title = instance.title;
            if (title == null) {
                // do nothing
            } else {
                ProtoWriter.WriteString(title, writer);
            }

            string body = instance.body;
            if (body == null) {
                // do nothing
            } else {
                ProtoWriter.WriteString(body, writer);
            }
        }

        /// <summary>
        /// Reads senderID, senderName, title and body in the order WriteNGTMailText writes them.
        /// Each string field is assigned only when ReadString returns non-null.
        /// </summary>
        private static NGTMailText ReadNGTMailText(NGTMailText instance, ProtoReader reader) {

            if (instance == null) {
                instance = new NGTMailText();
                ProtoReader.NoteObject(instance, reader);
            }
            if (instance == null) {
                instance = new NGTMailText();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.senderID = reader.ReadUInt64();

            if (instance == null) {
                instance = new NGTMailText();
                ProtoReader.NoteObject(instance, reader);
            }
            string val = reader.ReadString();
            if (val != null) {
                instance.senderName = val;
            }

            if (instance == null) {
                instance = new NGTMailText();
                ProtoReader.NoteObject(instance, reader);
            }
            string title = reader.ReadString();
            if (title != null) {
                instance.title = title;
            }

            if (instance == null) {
                instance = new NGTMailText();
                ProtoReader.NoteObject(instance, reader);
            }
            string body = reader.ReadString();
            if (body != null) {
                instance.body = body;
            }

            if (instance == null) {
                instance = new NGTMailText();
                ProtoReader.NoteObject(instance, reader);
            }
            return instance;
        }

        /// <summary>
        /// Writes mineId, then roleId, as two unsigned 32-bit values with nothing between them.
        /// </summary>
        private static void WriteNGTMineRolePair(NGTMineRolePair instance, ProtoWriter writer) {
            if (instance.GetType() != typeof(NGTMineRolePair))
                 TypeModel.ThrowUnexpectedSubtype(typeof(NGTMineRolePair), instance.GetType());


            ProtoWriter.WriteUInt32(instance.mineId, writer);

            ProtoWriter.WriteUInt32(instance.roleId, writer);
        }

        /// <summary>
        /// Reads mineId, then roleId. No tag identifies either value, so swapping the two reads
        /// would exchange them without any error.
        /// </summary>
        private static NGTMineRolePair ReadNGTMineRolePair(NGTMineRolePair instance, ProtoReader reader) {

            if (instance == null) {
                instance = new NGTMineRolePair();
                ProtoReader.NoteObject(instance, reader);
            }
            if (instance == null) {
                instance = new NGTMineRolePair();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.mineId = reader.ReadUInt32();

            if (instance == null) {
                instance = new NGTMineRolePair();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.roleId = reader.ReadUInt32();

            if (instance == null) {
                instance = new NGTMineRolePair();
                ProtoReader.NoteObject(instance, reader);
            }
            return instance;
        }

        /// <summary>
        /// Writes the fight log list as a count, followed by each TopArenaFightLog in list order
        /// through WriteTopArenaFightLog.
        /// </summary>
        private static void WriteNGTopArenaAckFightLog(NGTopArenaAckFightLog instance, ProtoWriter writer) {
            if (instance.GetType() != typeof(NGTopArenaAckFightLog))
                 TypeModel.ThrowUnexpectedSubtype(typeof(NGTopArenaAckFightLog), instance.GetType());

            // A null list writes only a count of zero.
            List<TopArenaFightLog> val = instance.vecFightLog;
            if (val == null) {
                // Even an absent list emits the full 16-bit count. ReadNGTopArenaAckFightLog
                // always reads that count first, so it then builds an empty list.
                ProtoWriter.WriteUInt16(0, writer);
            } else {
                int length = val.Count;
                // The list must hold at most 65535 logs, since the count is truncated to 16 bits.
                ProtoWriter.WriteUInt16((ushort) length, writer);

                foreach (TopArenaFightLog eachValue in val) {
                      WriteTopArenaFightLog(eachValue, writer);
                }
            }
        }

        /// <summary>
        /// Reads a counted list of TopArenaFightLog and appends it to vecFightLog, creating that
        /// list first when it is null.
        /// </summary>
        private static NGTopArenaAckFightLog ReadNGTopArenaAckFightLog(NGTopArenaAckFightLog instance, ProtoReader reader) {

            if (instance == null) {
                instance = new NGTopArenaAckFightLog();
                ProtoReader.NoteObject(instance, reader);
            }
            if (instance == null) {
                instance = new NGTopArenaAckFightLog();
                ProtoReader.NoteObject(instance, reader);
            }
            List<TopArenaFightLog> val = instance.vecFightLog;
            if (val == null) {
                val = new List<TopArenaFightLog>();
                instance.vecFightLog = val;
            }

            ushort length = reader.ReadUInt16();
            while (length-- > 0) {
                // Each log is read by ReadTopArenaFightLog with a null instance and kept in wire
                // order.
                val.Add(ReadTopArenaFightLog(null, reader));
            }

            if (instance == null) {
                instance = new NGTopArenaAckFightLog();
                ProtoReader.NoteObject(instance, reader);
            }
            return instance;
        }

        /// <summary>
        /// Writes the reports list as a count, followed by each byte array through
        /// ProtoWriter.WriteBytes. A null list writes nothing, not even a count.
        /// </summary>
        private static void WriteNGTopArenaAckFightReport(NGTopArenaAckFightReport instance, ProtoWriter writer) {
            if (instance.GetType() != typeof(NGTopArenaAckFightReport))
                 TypeModel.ThrowUnexpectedSubtype(typeof(NGTopArenaAckFightReport), instance.GetType());

            List<byte[]> val = instance.reports;
            if (val == null) {
                // do nothing
            } else {
                int length = val.Count;
                // The report count is held in 16 bits, so at most 65535 reports fit.
                ProtoWriter.WriteUInt16((ushort) length, writer);

                foreach (byte[] eachValue in val) {
                      ProtoWriter.WriteBytes(eachValue, writer);
                }
            }
        }

        /// <summary>
        /// Reads a counted list of byte arrays into reports. It appends to any existing list and
        /// creates one when reports is null.
        /// </summary>
        private static NGTopArenaAckFightReport ReadNGTopArenaAckFightReport(NGTopArenaAckFightReport instance, ProtoReader reader) {

            if (instance == null) {
                instance = new NGTopArenaAckFightReport();
                ProtoReader.NoteObject(instance, reader);
            }
            if (instance == null) {
                instance = new NGTopArenaAckFightReport();
                ProtoReader.NoteObject(instance, reader);
            }
            List<byte[]> val = instance.reports;
            if (val == null) {
                val = new List<byte[]>();
                instance.reports = val;
            }

            ushort length = reader.ReadUInt16();
            while (length-- > 0) {
                // AppendBytes is given null as its starting array, and each result is added as a
                // separate list entry.
                val.Add(ProtoReader.AppendBytes(null, reader));
            }

            if (instance == null) {
                instance = new NGTopArenaAckFightReport();
                ProtoReader.NoteObject(instance, reader);
            }
            return instance;
        }

        /// <summary>
        /// Writes dwTargetRank and dwTargetUserId as 32-bit values, byUpgradeFight as one byte and
        /// bWin as a boolean, then the reports list as a count and byte arrays. A null reports list
        /// writes no count.
        /// </summary>
        private static void WriteNGTopArenaAckFightTarget(NGTopArenaAckFightTarget instance, ProtoWriter writer) {
            if (instance.GetType() != typeof(NGTopArenaAckFightTarget))
                 TypeModel.ThrowUnexpectedSubtype(typeof(NGTopArenaAckFightTarget), instance.GetType());


            ProtoWriter.WriteUInt32(instance.dwTargetRank, writer);

            ProtoWriter.WriteUInt32(instance.dwTargetUserId, writer);

            ProtoWriter.WriteByte(instance.byUpgradeFight, writer);
            // bWin sits between the byte field and the report count. Its write must stay paired
            // with ReadBoolean on the read side so that the count is read from the right position.
            ProtoWriter.WriteBoolean(instance.bWin, writer);

            List<byte[]> val = instance.reports;
            if (val == null) {
                // do nothing
            } else {
                int length = val.Count;
                ProtoWriter.WriteUInt16((ushort) length, writer);

                foreach (byte[] eachValue in val) {
                      ProtoWriter.WriteBytes(eachValue, writer);
                }
            }
        }

        /// <summary>
        /// Reads the same five fields in the order WriteNGTopArenaAckFightTarget writes them.
        /// Reports are appended to any existing list.
        /// </summary>
        private static NGTopArenaAckFightTarget ReadNGTopArenaAckFightTarget(NGTopArenaAckFightTarget instance, ProtoReader reader) {

            if (instance == null) {
                instance = new NGTopArenaAckFightTarget();
                ProtoReader.NoteObject(instance, reader);
            }
            if (instance == null) {
                instance = new NGTopArenaAckFightTarget();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.dwTargetRank = reader.ReadUInt32();

            if (instance == null) {
                instance = new NGTopArenaAckFightTarget();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.dwTargetUserId = reader.ReadUInt32();

            if (instance == null) {
                instance = new NGTopArenaAckFightTarget();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.byUpgradeFight = reader.ReadByte();

            if (instance == null) {
                instance = new NGTopArenaAckFightTarget();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.bWin = reader.ReadBoolean(); 

            if (instance == null) {
                instance = new NGTopArenaAckFightTarget();
                ProtoReader.NoteObject(instance, reader);
            }
            // The reports list is created only when absent, so a reused instance keeps its earlier
            // reports and the new ones are appended after them.
            List<byte[]> val = instance.reports;
            if (val == null) {
                val = new List<byte[]>();
                instance.reports = val;
            }

            ushort length = reader.ReadUInt16();
            while (length-- > 0) {
                // Each report is read with AppendBytes and a null starting array, then added as
                // its own entry.
                val.Add(ProtoReader.AppendBytes(null, reader));
            }

            if (instance == null) {
                instance = new NGTopArenaAckFightTarget();
                ProtoReader.NoteObject(instance, reader);
            }
            return instance;
        }

        /// <summary>
        /// Writes dwCurrentPage and dwMaxPage as 32-bit values and byZoneId as one byte, then
        /// vecRankInfo as a count and TopArenaTargetInfo entries. A null vecRankInfo writes no
        /// count.
        /// </summary>
        private static void WriteNGTopArenaAckRank(NGTopArenaAckRank instance, ProtoWriter writer) {
            if (instance.GetType() != typeof(NGTopArenaAckRank))
                 TypeModel.ThrowUnexpectedSubtype(typeof(NGTopArenaAckRank), instance.GetType());


            ProtoWriter.WriteUInt32(instance.dwCurrentPage, writer);

            ProtoWriter.WriteUInt32(instance.dwMaxPage, writer);

            ProtoWriter.WriteByte(instance.byZoneId, writer);

            List<TopArenaTargetInfo> val = instance.vecRankInfo;
            if (val == null) {
                // do nothing
            } else {
                int length = val.Count;
                // The rank list is capped at 65535 entries by the 16-bit count.
                ProtoWriter.WriteUInt16((ushort) length, writer);

                foreach (TopArenaTargetInfo eachValue in val) {
                      WriteTopArenaTargetInfo(eachValue, writer);
                }
            }
        }

        /// <summary>
        /// Reads the two page values, the zone byte and a counted list of TopArenaTargetInfo. The
        /// list is appended to vecRankInfo, which is created first when it is null.
        /// </summary>
        private static NGTopArenaAckRank ReadNGTopArenaAckRank(NGTopArenaAckRank instance, ProtoReader reader) {

            if (instance == null) {
                instance = new NGTopArenaAckRank();
                ProtoReader.NoteObject(instance, reader);
            }
            if (instance == null) {
                instance = new NGTopArenaAckRank();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.dwCurrentPage = reader.ReadUInt32();

            if (instance == null) {
                instance = new NGTopArenaAckRank();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.dwMaxPage = reader.ReadUInt32();

            if (instance == null) {
                instance = new NGTopArenaAckRank();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.byZoneId = reader.ReadByte();

            if (instance == null) {
                instance = new NGTopArenaAckRank();
                ProtoReader.NoteObject(instance, reader);
            }
            List<TopArenaTargetInfo> val = instance.vecRankInfo;
            if (val == null) {
                val = new List<TopArenaTargetInfo>();
                instance.vecRankInfo = val;
            }

            ushort length = reader.ReadUInt16();
            while (length-- > 0) {
                // ReadTopArenaTargetInfo is the same element reader used for target lists, so rank
                // entries and target entries share one layout.
                val.Add(ReadTopArenaTargetInfo(null, reader));
            }

            if (instance == null) {
                instance = new NGTopArenaAckRank();
                ProtoReader.NoteObject(instance, reader);
            }
            return instance;
        }

        /// <summary>
        /// Writes ten fields that interleave 32-bit and single-byte values: dwUserId, byZoneId,
        /// dwUserRank, byUpgradeFightCount, dwPointCanAward, byFightType, strSelfNotify, the
        /// vecTeams list, canUseCount and hadBuyCount. The string and the list sit in the middle,
        /// so their contents shift where the last two values land.
        /// </summary>
        private static void WriteNGTopArenaAckSelfInfo(NGTopArenaAckSelfInfo instance, ProtoWriter writer) {
            if (instance.GetType() != typeof(NGTopArenaAckSelfInfo))
                 TypeModel.ThrowUnexpectedSubtype(typeof(NGTopArenaAckSelfInfo), instance.GetType());


            ProtoWriter.WriteUInt32(instance.dwUserId, writer);

            ProtoWriter.WriteByte(instance.byZoneId, writer);

            ProtoWriter.WriteUInt32(instance.dwUserRank, writer);

            ProtoWriter.WriteByte(instance.byUpgradeFightCount, writer);

            ProtoWriter.WriteUInt32(instance.dwPointCanAward, writer);

            ProtoWriter.WriteByte(instance.byFightType, writer);

            // A null strSelfNotify writes nothing, so the next bytes on the wire are the team
            // count.
            string val = instance.strSelfNotify;
            if (val == null) {
                // do nothing
            } else {
                ProtoWriter.WriteString(val, writer);
            }

            List<TopArenaOneTeam> vecTeams = instance.vecTeams;
            if (vecTeams == null) {
                // do nothing
            } else {
                int length = vecTeams.Count;
                // vecTeams must hold at most 65535 teams to fit the 16-bit count.
                ProtoWriter.WriteUInt16((ushort) length, writer);

                foreach (TopArenaOneTeam eachValue in vecTeams) {
                      WriteTopArenaOneTeam(eachValue, writer);
                }
            }

            // canUseCount and hadBuyCount follow the variable-length team list and are written
            // even when vecTeams is null.
            ProtoWriter.WriteUInt32(instance.canUseCount, writer);

            ProtoWriter.WriteUInt32(instance.hadBuyCount, writer);
        }

        /// <summary>
        /// Reads the ten fields in the order WriteNGTopArenaAckSelfInfo writes them. Teams are
        /// appended to vecTeams, which is created first when it is null.
        /// </summary>
        private static NGTopArenaAckSelfInfo ReadNGTopArenaAckSelfInfo(NGTopArenaAckSelfInfo instance, ProtoReader reader) {

            if (instance == null) {
                instance = new NGTopArenaAckSelfInfo();
                ProtoReader.NoteObject(instance, reader);
            }
            if (instance == null) {
                instance = new NGTopArenaAckSelfInfo();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.dwUserId = reader.ReadUInt32();

            if (instance == null) {
                instance = new NGTopArenaAckSelfInfo();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.byZoneId = reader.ReadByte();

            if (instance == null) {
                instance = new NGTopArenaAckSelfInfo();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.dwUserRank = reader.ReadUInt32();

            if (instance == null) {
                instance = new NGTopArenaAckSelfInfo();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.byUpgradeFightCount = reader.ReadByte();

            if (instance == null) {
                instance = new NGTopArenaAckSelfInfo();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.dwPointCanAward = reader.ReadUInt32();

            if (instance == null) {
                instance = new NGTopArenaAckSelfInfo();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.byFightType = reader.ReadByte();

            if (instance == null) {
                instance = new NGTopArenaAckSelfInfo();
                ProtoReader.NoteObject(instance, reader);
            }
            // strSelfNotify is assigned only when ReadString returns non-null, so a reused
            // instance keeps its previous notice in that case.
            string val = reader.ReadString();
            if (val != null) {
                instance.strSelfNotify = val;
            }

            if (instance == null) {
                instance = new NGTopArenaAckSelfInfo();
                ProtoReader.NoteObject(instance, reader);
            }
            List<TopArenaOneTeam> vecTeams = instance.vecTeams;
            if (vecTeams == null) {
                vecTeams = new List<TopArenaOneTeam>();
                instance.vecTeams = vecTeams;
            }

            ushort length = reader.ReadUInt16();
            while (length-- > 0) {
                // ReadTopArenaOneTeam must consume exactly what WriteTopArenaOneTeam produced, or
                // canUseCount and hadBuyCount would be read from the wrong bytes.
                vecTeams.Add(ReadTopArenaOneTeam(null, reader));
            }

            if (instance == null) {
                instance = new NGTopArenaAckSelfInfo();
                ProtoReader.NoteObject(instance, reader);
            }
            // canUseCount is read only after every team, matching its place after the list on the
            // write side.
            instance.canUseCount = reader.ReadUInt32();

            if (instance == null) {
                instance = new NGTopArenaAckSelfInfo();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.hadBuyCount = reader.ReadUInt32();

            if (instance == null) {
                instance = new NGTopArenaAckSelfInfo();
                ProtoReader.NoteObject(instance, reader);
            }
            return instance;
        }

        /// <summary>
        /// Writes byFightType and byUpgradeFight as single bytes, then vecTargetList through
        /// WriteTopArenaTargetInfo, the same element writer used by WriteNGTopArenaAckRank. A null
        /// vecTargetList writes no count.
        /// </summary>
        private static void WriteNGTopArenaAckTarget(NGTopArenaAckTarget instance, ProtoWriter writer) {
            if (instance.GetType() != typeof(NGTopArenaAckTarget))
                 TypeModel.ThrowUnexpectedSubtype(typeof(NGTopArenaAckTarget), instance.GetType());


            ProtoWriter.WriteByte(instance.byFightType, writer);

            ProtoWriter.WriteByte(instance.byUpgradeFight, writer);

            List<TopArenaTargetInfo> val = instance.vecTargetList;
            if (val == null) {
                // do nothing
            } else {
                int length = val.Count;
                // The target count is truncated to 16 bits, so the list must stay at or below
                // 65535 entries.
                ProtoWriter.WriteUInt16((ushort) length, writer);

                foreach (TopArenaTargetInfo eachValue in val) {
                      WriteTopArenaTargetInfo(eachValue, writer);
                }
            }
        }

        /// <summary>
        /// Reads the two bytes, then a counted list of TopArenaTargetInfo appended to
        /// vecTargetList, which is created first when it is null.
        /// </summary>
        private static NGTopArenaAckTarget ReadNGTopArenaAckTarget(NGTopArenaAckTarget instance, ProtoReader reader) {

            if (instance == null) {
                instance = new NGTopArenaAckTarget();
                ProtoReader.NoteObject(instance, reader);
            }
            if (instance == null) {
                instance = new NGTopArenaAckTarget();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.byFightType = reader.ReadByte();

            if (instance == null) {
                instance = new NGTopArenaAckTarget();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.byUpgradeFight = reader.ReadByte();

            if (instance == null) {
                instance = new NGTopArenaAckTarget();
                ProtoReader.NoteObject(instance, reader);
            }
            List<TopArenaTargetInfo> val = instance.vecTargetList;
            if (val == null) {
                val = new List<TopArenaTargetInfo>();
                instance.vecTargetList = val;
            }

            ushort length = reader.ReadUInt16();
            while (length-- > 0) {
                val.Add(ReadTopArenaTargetInfo(null, reader));
            }

            if (instance == null) {
                instance = new NGTopArenaAckTarget();
                ProtoReader.NoteObject(instance, reader);
            }
            return instance;
        }

        /// <summary>
        /// Writes vecTeamInfo as a count, followed by TopArenaType entries through
        /// WriteTopArenaType. WriteNGTopArenaReqFightTarget uses the same writer for stFightInfo,
        /// so both share one element layout.
        /// </summary>
        private static void WriteNGTopArenaAckTeamInfo(NGTopArenaAckTeamInfo instance, ProtoWriter writer) {
            if (instance.GetType() != typeof(NGTopArenaAckTeamInfo))
                 TypeModel.ThrowUnexpectedSubtype(typeof(NGTopArenaAckTeamInfo), instance.GetType());

            List<TopArenaType> val = instance.vecTeamInfo;
            if (val == null) {
                // do nothing
            } else {
                int length = val.Count;
                // At most 65535 team entries fit the 16-bit count.
                ProtoWriter.WriteUInt16((ushort) length, writer);

                foreach (TopArenaType eachValue in val) {
                      WriteTopArenaType(eachValue, writer);
                }
            }
        }

        /// <summary>
        /// Reads a counted list of TopArenaType and appends it to vecTeamInfo, creating that list
        /// first when it is null.
        /// </summary>
        private static NGTopArenaAckTeamInfo ReadNGTopArenaAckTeamInfo(NGTopArenaAckTeamInfo instance, ProtoReader reader) {

            if (instance == null) {
                instance = new NGTopArenaAckTeamInfo();
                ProtoReader.NoteObject(instance, reader);
            }
            if (instance == null) {
                instance = new NGTopArenaAckTeamInfo();
                ProtoReader.NoteObject(instance, reader);
            }
            List<TopArenaType> val = instance.vecTeamInfo;
            if (val == null) {
                val = new List<TopArenaType>();
                instance.vecTeamInfo = val;
            }

            ushort length = reader.ReadUInt16();
            while (length-- > 0) {
                // Each entry is read by ReadTopArenaType with a null instance and kept in wire
                // order.
                val.Add(ReadTopArenaType(null, reader));
            }

            if (instance == null) {
                instance = new NGTopArenaAckTeamInfo();
                ProtoReader.NoteObject(instance, reader);
            }
            return instance;
        }

        /// <summary>
        /// Writes the single 64-bit dwIndex and nothing else.
        /// </summary>
        private static void WriteNGTopArenaReqFightReport(NGTopArenaReqFightReport instance, ProtoWriter writer) {
            if (instance.GetType() != typeof(NGTopArenaReqFightReport))
                 TypeModel.ThrowUnexpectedSubtype(typeof(NGTopArenaReqFightReport), instance.GetType());


            ProtoWriter.WriteUInt64(instance.dwIndex, writer);
        }

        /// <summary>
        /// Reads the single 64-bit dwIndex, creating the object first when instance is null.
        /// </summary>
        private static NGTopArenaReqFightReport ReadNGTopArenaReqFightReport(NGTopArenaReqFightReport instance, ProtoReader reader) {

            if (instance == null) {
                instance = new NGTopArenaReqFightReport();
                ProtoReader.NoteObject(instance, reader);
            }
            if (instance == null) {
                instance = new NGTopArenaReqFightReport();
                ProtoReader.NoteObject(instance, reader);
            }
            instance.dwIndex = reader.ReadUInt64();

            if (instance == null) {
                instance = new NGTopArenaReqFightReport();
                ProtoReader.NoteObject(instance, reader);
            }
            return instance;
        }

        /// <summary>
        /// Writes dwTargetRank, dwTargetUserId and byUpgradeFight, then stFightInfo through
        /// WriteTopArenaType. When stFightInfo is null no bytes follow byUpgradeFight.
        /// </summary>
        private static void WriteNGTopArenaReqFightTarget(NGTopArenaReqFightTarget instance, ProtoWriter writer) {
            if (instance.GetType() != typeof(NGTopArenaReqFightTarget))
                 TypeModel.ThrowUnexpectedSubtype(typeof(NGTopArenaReqFightTarget), instance.GetType());


            ProtoWriter.WriteUInt32(instance.dwTargetRank, writer);

            ProtoWriter.WriteUInt32(instance.dwTargetUserId, writer);

            ProtoWriter.WriteByte(instance.byUpgradeFight, writer);

            TopArenaType val = instance.stFightInfo;
            if (val == null) {
                // do nothing
            } else {
                // stFightInfo is written inline with no count or length in front of it, so
                // whatever reads it must know from the layout alone where it ends.
                WriteTopArenaType(val, writer);
            }
        }
    }
}
