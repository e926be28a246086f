/*
 * Converts a set of message types to and from a byte stream through private static Write and Read
 * methods on the partial ProtocolSerializer. Fields carry no tags: a Write method emits them in a
 * fixed order and its Read counterpart consumes them in that order, so a change on one side must
 * be mirrored on the other or every later field is misread. Lists travel as a 16-bit count
 * followed by that many entries, each handled by a per-entry helper. Read methods fill an object
 * the caller passes or, given null, create one and register it through ProtoReader.NoteObject.
 * Write methods accept only the exact declared type.
 */
using OneBuf;
using OneBuf.Meta;

namespace SanGuo.Protocol{
  public sealed partial class ProtocolSerializer: TypeModel {
    /// <summary>
    /// Reads a rank list message in this order: a byte type, a UInt32 total, a UInt32 selfscore,
    /// then a 16-bit entry count and that many rank items. The caller may pass an existing object
    /// to fill, or null to get a new one.
    /// </summary>
    private static NGAckRankList ReadNGAckRankList(NGAckRankList obj, ProtoReader reader){
      // With no object supplied, the new instance is created and noted on the reader before any
      // field or nested item is read.
      if ((object)obj == null){
        NGAckRankList created = new NGAckRankList();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      if ((object)obj == null){
        NGAckRankList created = new NGAckRankList();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      // Fields are read in the order the sender wrote them. Reading type, total and selfscore in
      // any other order would shift every later value, because nothing in the stream marks where
      // one field ends.
      byte type = reader.ReadByte();
      obj.type = type;
      if ((object)obj == null){
        NGAckRankList created = new NGAckRankList();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      uint total = reader.ReadUInt32();
      obj.total = total;
      if ((object)obj == null){
        NGAckRankList created = new NGAckRankList();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      uint selfscore = reader.ReadUInt32();
      obj.selfscore = selfscore;
      if ((object)obj == null){
        NGAckRankList created = new NGAckRankList();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      // When obj.listdata already holds a list, the items read below are appended to it, so an
      // object reused across reads keeps its earlier entries ahead of the new ones.
      global::System.Collections.Generic.List<TRankItem> listdata = obj.listdata;
      if (listdata == null){
        listdata = new global::System.Collections.Generic.List<TRankItem>();
      }
      // The count is an unsigned 16-bit value, so at most 65535 items follow. Example: a count of
      // 3 runs the loop with 3, 2 and 1, reading three items; a count of 0 reads no items at all.
      ushort listdataCount = reader.ReadUInt16();
      while (listdataCount != 0) {
        // Each item is read into a fresh object, since null is passed, so items never share an
        // instance with one another.
        listdata.Add(ReadTRankItem(null, reader));
        listdataCount -= 1;
      }
      if ((object)obj == null){
        NGAckRankList created = new NGAckRankList();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      // When the caller passed a non-null object, that same instance is returned, now holding the
      // values read.
      return obj;
    }
    /// <summary>
    /// Writes uid, monsterID and win in that order, which is the order ReadNGAckReleaseTarget
    /// expects.
    /// </summary>
    private static void WriteNGAckReleaseTarget(NGAckReleaseTarget obj, ProtoWriter writer){
      // An exact type match is required: a subclass of NGAckReleaseTarget is reported to
      // ThrowUnexpectedSubtype ahead of the field writes. obj must not be null, since calling
      // GetType on a null reference throws NullReferenceException.
      if ((object)obj.GetType() != typeof(NGAckReleaseTarget)){
        ThrowUnexpectedSubtype(typeof(NGAckReleaseTarget), obj.GetType());
      }
      // The three writes have no separator or tag between them; the reader tells the fields apart
      // only by their position.
      ProtoWriter.WriteUInt32(obj.uid, writer);
      ProtoWriter.WriteUInt32(obj.monsterID, writer);
      ProtoWriter.WriteByte(obj.win, writer);
    }
    /// <summary>
    /// Mirrors WriteNGAckReleaseTarget: uid, then monsterID, then a single byte win.
    /// </summary>
    private static NGAckReleaseTarget ReadNGAckReleaseTarget(NGAckReleaseTarget obj, ProtoReader reader){
      if ((object)obj == null){
        NGAckReleaseTarget created = new NGAckReleaseTarget();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      if ((object)obj == null){
        NGAckReleaseTarget created = new NGAckReleaseTarget();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      uint uid = reader.ReadUInt32();
      obj.uid = uid;
      if ((object)obj == null){
        NGAckReleaseTarget created = new NGAckReleaseTarget();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      uint monsterID = reader.ReadUInt32();
      obj.monsterID = monsterID;
      if ((object)obj == null){
        NGAckReleaseTarget created = new NGAckReleaseTarget();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      // win is one byte rather than a UInt32, so it must stay a byte on both sides or the offsets
      // of everything after it drift.
      byte win = reader.ReadByte();
      obj.win = win;
      if ((object)obj == null){
        NGAckReleaseTarget created = new NGAckReleaseTarget();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      return obj;
    }
    /// <summary>
    /// Writes a 16-bit item count and then each relic base entry. A null list writes a count of 0
    /// and no entries.
    /// </summary>
    private static void WriteNGAckRelicsBaseInfo(NGAckRelicsBaseInfo obj, ProtoWriter writer){
      if ((object)obj.GetType() != typeof(NGAckRelicsBaseInfo)){
        ThrowUnexpectedSubtype(typeof(NGAckRelicsBaseInfo), obj.GetType());
      }
      global::System.Collections.Generic.List<TRelicsBase> relicsBaseList = obj.relicsBaseList;
      if (relicsBaseList == null) {
        ProtoWriter.WriteUInt16((ushort)0, writer);
      } else {
        int count;
        count = relicsBaseList.Count;
        ProtoWriter.WriteUInt16((ushort)count, writer);
        foreach (TRelicsBase item in relicsBaseList) {
          WriteTRelicsBase(item, writer);
        }
      }
    }
    /// <summary>
    /// Reads a 16-bit count and that many relic base entries, the layout WriteNGAckRelicsBaseInfo
    /// produces.
    /// </summary>
    private static NGAckRelicsBaseInfo ReadNGAckRelicsBaseInfo(NGAckRelicsBaseInfo obj, ProtoReader reader){
      if ((object)obj == null){
        NGAckRelicsBaseInfo created = new NGAckRelicsBaseInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      if ((object)obj == null){
        NGAckRelicsBaseInfo created = new NGAckRelicsBaseInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      // When obj.relicsBaseList already exists, the entries read below are added after the ones it
      // holds.
      global::System.Collections.Generic.List<TRelicsBase> relicsBaseList = obj.relicsBaseList;
      if (relicsBaseList == null){
        relicsBaseList = new global::System.Collections.Generic.List<TRelicsBase>();
      }
      // Example: a stored count of 2 calls ReadTRelicsBase twice; a count of 0, which the writer
      // emits for a null list, reads nothing further.
      ushort relicsBaseCount = reader.ReadUInt16();
      while (relicsBaseCount != 0) {
        relicsBaseList.Add(ReadTRelicsBase(null, reader));
        relicsBaseCount -= 1;
      }
      if ((object)obj == null){
        NGAckRelicsBaseInfo created = new NGAckRelicsBaseInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      return obj;
    }
    /// <summary>
    /// Writes relicsid then curgrade, the two UInt32 fields ReadNGAckRelicsGrade reads back in the
    /// same order.
    /// </summary>
    private static void WriteNGAckRelicsGrade(NGAckRelicsGrade obj, ProtoWriter writer){
      if ((object)obj.GetType() != typeof(NGAckRelicsGrade)){
        ThrowUnexpectedSubtype(typeof(NGAckRelicsGrade), obj.GetType());
      }
      ProtoWriter.WriteUInt32(obj.relicsid, writer);
      ProtoWriter.WriteUInt32(obj.curgrade, writer);
    }
    /// <summary>
    /// Fills relicsid and then curgrade from the stream, in the writer's order.
    /// </summary>
    private static NGAckRelicsGrade ReadNGAckRelicsGrade(NGAckRelicsGrade obj, ProtoReader reader){
      if ((object)obj == null){
        NGAckRelicsGrade created = new NGAckRelicsGrade();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      if ((object)obj == null){
        NGAckRelicsGrade created = new NGAckRelicsGrade();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      uint relicsid = reader.ReadUInt32();
      obj.relicsid = relicsid;
      if ((object)obj == null){
        NGAckRelicsGrade created = new NGAckRelicsGrade();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      uint curgrade = reader.ReadUInt32();
      obj.curgrade = curgrade;
      if ((object)obj == null){
        NGAckRelicsGrade created = new NGAckRelicsGrade();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      return obj;
    }
    /// <summary>
    /// Writes relicsid, followed by a 16-bit count and the entries of relicsSubList, with one
    /// WriteTRelicsSub call per entry in list order.
    /// </summary>
    private static void WriteNGAckRelicsStrong(NGAckRelicsStrong obj, ProtoWriter writer){
      if ((object)obj.GetType() != typeof(NGAckRelicsStrong)){
        ThrowUnexpectedSubtype(typeof(NGAckRelicsStrong), obj.GetType());
      }
      ProtoWriter.WriteUInt32(obj.relicsid, writer);
      global::System.Collections.Generic.List<TRelicsSub> relicsSubList = obj.relicsSubList;
      if (relicsSubList == null) {
      } else {
        int count;
        count = relicsSubList.Count;
        // The count is cast to ushort, so the list is expected to hold at most 65535 entries for
        // the written count to match the entries that follow it.
        ProtoWriter.WriteUInt16((ushort)count, writer);
        foreach (TRelicsSub item in relicsSubList) {
          WriteTRelicsSub(item, writer);
        }
      }
    }
    /// <summary>
    /// Reads relicsid and then the count-prefixed sub list, mirroring WriteNGAckRelicsStrong.
    /// </summary>
    private static NGAckRelicsStrong ReadNGAckRelicsStrong(NGAckRelicsStrong obj, ProtoReader reader){
      if ((object)obj == null){
        NGAckRelicsStrong created = new NGAckRelicsStrong();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      if ((object)obj == null){
        NGAckRelicsStrong created = new NGAckRelicsStrong();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      uint relicsid = reader.ReadUInt32();
      obj.relicsid = relicsid;
      if ((object)obj == null){
        NGAckRelicsStrong created = new NGAckRelicsStrong();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      // Entries already in obj.relicsSubList are kept, and the new ones are appended after them.
      global::System.Collections.Generic.List<TRelicsSub> relicsSubList = obj.relicsSubList;
      if (relicsSubList == null){
        relicsSubList = new global::System.Collections.Generic.List<TRelicsSub>();
      }
      // The count is read directly after relicsid because the writer emits it immediately after
      // that field.
      ushort relicsSubCount = reader.ReadUInt16();
      while (relicsSubCount != 0) {
        relicsSubList.Add(ReadTRelicsSub(null, reader));
        relicsSubCount -= 1;
      }
      if ((object)obj == null){
        NGAckRelicsStrong created = new NGAckRelicsStrong();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      return obj;
    }
    /// <summary>
    /// Writes only relicsid, so the message body is a single UInt32.
    /// </summary>
    private static void WriteNGAckRelicsUnlock(NGAckRelicsUnlock obj, ProtoWriter writer){
      if ((object)obj.GetType() != typeof(NGAckRelicsUnlock)){
        ThrowUnexpectedSubtype(typeof(NGAckRelicsUnlock), obj.GetType());
      }
      ProtoWriter.WriteUInt32(obj.relicsid, writer);
    }
    /// <summary>
    /// Reads the single relicsid field.
    /// </summary>
    private static NGAckRelicsUnlock ReadNGAckRelicsUnlock(NGAckRelicsUnlock obj, ProtoReader reader){
      if ((object)obj == null){
        NGAckRelicsUnlock created = new NGAckRelicsUnlock();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      if ((object)obj == null){
        NGAckRelicsUnlock created = new NGAckRelicsUnlock();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      uint relicsid = reader.ReadUInt32();
      obj.relicsid = relicsid;
      if ((object)obj == null){
        NGAckRelicsUnlock created = new NGAckRelicsUnlock();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      return obj;
    }
    /// <summary>
    /// Writes unCurLottery, unCostType and unDiamondCount in that order; ReadNGAckRequestLottery
    /// relies on the same order.
    /// </summary>
    private static void WriteNGAckRequestLottery(NGAckRequestLottery obj, ProtoWriter writer){
      if ((object)obj.GetType() != typeof(NGAckRequestLottery)){
        ThrowUnexpectedSubtype(typeof(NGAckRequestLottery), obj.GetType());
      }
      ProtoWriter.WriteUInt32(obj.unCurLottery, writer);
      ProtoWriter.WriteUInt32(obj.unCostType, writer);
      ProtoWriter.WriteUInt32(obj.unDiamondCount, writer);
    }
    /// <summary>
    /// Reads the three UInt32 fields in the writer's order. Example: if the stream holds the values
    /// 5, 1 and 300, they land in unCurLottery, unCostType and unDiamondCount respectively.
    /// </summary>
    private static NGAckRequestLottery ReadNGAckRequestLottery(NGAckRequestLottery obj, ProtoReader reader){
      if ((object)obj == null){
        NGAckRequestLottery created = new NGAckRequestLottery();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      if ((object)obj == null){
        NGAckRequestLottery created = new NGAckRequestLottery();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      uint unCurLottery = reader.ReadUInt32();
      obj.unCurLottery = unCurLottery;
      if ((object)obj == null){
        NGAckRequestLottery created = new NGAckRequestLottery();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      uint unCostType = reader.ReadUInt32();
      obj.unCostType = unCostType;
      if ((object)obj == null){
        NGAckRequestLottery created = new NGAckRequestLottery();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      uint unDiamondCount = reader.ReadUInt32();
      obj.unDiamondCount = unDiamondCount;
      if ((object)obj == null){
        NGAckRequestLottery created = new NGAckRequestLottery();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      return obj;
    }
    /// <summary>
    /// Writes only unShopType.
    /// </summary>
    private static void WriteNGAckResetShopBuyCount(NGAckResetShopBuyCount obj, ProtoWriter writer){
      if ((object)obj.GetType() != typeof(NGAckResetShopBuyCount)){
        ThrowUnexpectedSubtype(typeof(NGAckResetShopBuyCount), obj.GetType());
      }
      ProtoWriter.WriteUInt32(obj.unShopType, writer);
    }
    /// <summary>
    /// Reads back the single unShopType field.
    /// </summary>
    private static NGAckResetShopBuyCount ReadNGAckResetShopBuyCount(NGAckResetShopBuyCount obj, ProtoReader reader){
      if ((object)obj == null){
        NGAckResetShopBuyCount created = new NGAckResetShopBuyCount();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      if ((object)obj == null){
        NGAckResetShopBuyCount created = new NGAckResetShopBuyCount();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      uint unShopType = reader.ReadUInt32();
      obj.unShopType = unShopType;
      if ((object)obj == null){
        NGAckResetShopBuyCount created = new NGAckResetShopBuyCount();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      return obj;
    }
    /// <summary>
    /// Writes dwSessionId, followed by the entries of vecShowInfoWithForms, count first, each
    /// through WriteShowInfoWithFormsList.
    /// </summary>
    private static void WriteNGAckRoleFormsInfo(NGAckRoleFormsInfo obj, ProtoWriter writer){
      if ((object)obj.GetType() != typeof(NGAckRoleFormsInfo)){
        ThrowUnexpectedSubtype(typeof(NGAckRoleFormsInfo), obj.GetType());
      }
      // dwSessionId goes ahead of the list on the wire, which is why ReadNGAckRoleFormsInfo reads
      // it first.
      ProtoWriter.WriteUInt32(obj.dwSessionId, writer);
      global::System.Collections.Generic.List<ShowInfoWithFormsList> vecShowInfoWithForms = obj.vecShowInfoWithForms;
      if (vecShowInfoWithForms == null) {
      } else {
        int count;
        count = vecShowInfoWithForms.Count;
        ProtoWriter.WriteUInt16((ushort)count, writer);
        foreach (ShowInfoWithFormsList item in vecShowInfoWithForms) {
          WriteShowInfoWithFormsList(item, writer);
        }
      }
    }
    /// <summary>
    /// Reads dwSessionId, then a 16-bit count and that many ShowInfoWithFormsList entries.
    /// </summary>
    private static NGAckRoleFormsInfo ReadNGAckRoleFormsInfo(NGAckRoleFormsInfo obj, ProtoReader reader){
      if ((object)obj == null){
        NGAckRoleFormsInfo created = new NGAckRoleFormsInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      if ((object)obj == null){
        NGAckRoleFormsInfo created = new NGAckRoleFormsInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      uint dwSessionId = reader.ReadUInt32();
      obj.dwSessionId = dwSessionId;
      if ((object)obj == null){
        NGAckRoleFormsInfo created = new NGAckRoleFormsInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      global::System.Collections.Generic.List<ShowInfoWithFormsList> vecShowInfoWithForms = obj.vecShowInfoWithForms;
      if (vecShowInfoWithForms == null){
        vecShowInfoWithForms = new global::System.Collections.Generic.List<ShowInfoWithFormsList>();
      }
      // Example: a count of 4 reads four entries, each starting right where the previous one
      // ended, so every nested reader must consume exactly what its writer produced.
      ushort showInfoCount = reader.ReadUInt16();
      while (showInfoCount != 0) {
        vecShowInfoWithForms.Add(ReadShowInfoWithFormsList(null, reader));
        showInfoCount -= 1;
      }
      if ((object)obj == null){
        NGAckRoleFormsInfo created = new NGAckRoleFormsInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      return obj;
    }
    /// <summary>
    /// Writes sessionId, then the roles list count and one WriteNGTRoleFormInfo call per role.
    /// </summary>
    private static void WriteNGAckRolesFormInfo(NGAckRolesFormInfo obj, ProtoWriter writer){
      if ((object)obj.GetType() != typeof(NGAckRolesFormInfo)){
        ThrowUnexpectedSubtype(typeof(NGAckRolesFormInfo), obj.GetType());
      }
      ProtoWriter.WriteUInt32(obj.sessionId, writer);
      global::System.Collections.Generic.List<NGTRoleFormInfo> roles = obj.roles;
      if (roles == null) {
      } else {
        int count;
        count = roles.Count;
        ProtoWriter.WriteUInt16((ushort)count, writer);
        foreach (NGTRoleFormInfo item in roles) {
          WriteNGTRoleFormInfo(item, writer);
        }
      }
    }
    /// <summary>
    /// Reads sessionId, then a count-prefixed list of NGTRoleFormInfo entries, appending to
    /// obj.roles when it already exists.
    /// </summary>
    private static NGAckRolesFormInfo ReadNGAckRolesFormInfo(NGAckRolesFormInfo obj, ProtoReader reader){
      if ((object)obj == null){
        NGAckRolesFormInfo created = new NGAckRolesFormInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      if ((object)obj == null){
        NGAckRolesFormInfo created = new NGAckRolesFormInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      uint sessionId = reader.ReadUInt32();
      obj.sessionId = sessionId;
      if ((object)obj == null){
        NGAckRolesFormInfo created = new NGAckRolesFormInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      global::System.Collections.Generic.List<NGTRoleFormInfo> roles = obj.roles;
      if (roles == null){
        roles = new global::System.Collections.Generic.List<NGTRoleFormInfo>();
      }
      // roleCount is decremented down to zero, so the loop body runs exactly roleCount times.
      ushort roleCount = reader.ReadUInt16();
      while (roleCount != 0) {
        roles.Add(ReadNGTRoleFormInfo(null, reader));
        roleCount -= 1;
      }
      if ((object)obj == null){
        NGAckRolesFormInfo created = new NGAckRolesFormInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      return obj;
    }
    /// <summary>
    /// Writes sessionId, then the roles list as a count followed by RoleShowInfo entries in list
    /// order.
    /// </summary>
    private static void WriteNGAckRolesShowInfo(NGAckRolesShowInfo obj, ProtoWriter writer){
      if ((object)obj.GetType() != typeof(NGAckRolesShowInfo)){
        ThrowUnexpectedSubtype(typeof(NGAckRolesShowInfo), obj.GetType());
      }
      ProtoWriter.WriteUInt32(obj.sessionId, writer);
      global::System.Collections.Generic.List<RoleShowInfo> roles = obj.roles;
      if (roles == null) {
      } else {
        int count;
        count = roles.Count;
        ProtoWriter.WriteUInt16((ushort)count, writer);
        foreach (RoleShowInfo item in roles) {
          WriteRoleShowInfo(item, writer);
        }
      }
    }
    /// <summary>
    /// Reads sessionId and the count-prefixed RoleShowInfo list, appending to obj.roles when it
    /// already exists.
    /// </summary>
    private static NGAckRolesShowInfo ReadNGAckRolesShowInfo(NGAckRolesShowInfo obj, ProtoReader reader){
      if ((object)obj == null){
        NGAckRolesShowInfo created = new NGAckRolesShowInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      if ((object)obj == null){
        NGAckRolesShowInfo created = new NGAckRolesShowInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      uint sessionId = reader.ReadUInt32();
      obj.sessionId = sessionId;
      if ((object)obj == null){
        NGAckRolesShowInfo created = new NGAckRolesShowInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      global::System.Collections.Generic.List<RoleShowInfo> roles = obj.roles;
      if (roles == null){
        roles = new global::System.Collections.Generic.List<RoleShowInfo>();
      }
      ushort roleCount = reader.ReadUInt16();
      while (roleCount != 0) {
        roles.Add(ReadRoleShowInfo(null, reader));
        roleCount -= 1;
      }
      if ((object)obj == null){
        NGAckRolesShowInfo created = new NGAckRolesShowInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      return obj;
    }
    /// <summary>
    /// Writes roomId alone.
    /// </summary>
    private static void WriteNGAckRoomCreate(NGAckRoomCreate obj, ProtoWriter writer){
      if ((object)obj.GetType() != typeof(NGAckRoomCreate)){
        ThrowUnexpectedSubtype(typeof(NGAckRoomCreate), obj.GetType());
      }
      ProtoWriter.WriteUInt32(obj.roomId, writer);
    }
    /// <summary>
    /// Reads back roomId.
    /// </summary>
    private static NGAckRoomCreate ReadNGAckRoomCreate(NGAckRoomCreate obj, ProtoReader reader){
      if ((object)obj == null){
        NGAckRoomCreate created = new NGAckRoomCreate();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      if ((object)obj == null){
        NGAckRoomCreate created = new NGAckRoomCreate();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      uint roomId = reader.ReadUInt32();
      obj.roomId = roomId;
      if ((object)obj == null){
        NGAckRoomCreate created = new NGAckRoomCreate();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      return obj;
    }
    /// <summary>
    /// Writes three UInt32 fields, four count-prefixed lists and a trailing advanceID. Example:
    /// with two members, no dead monsters, one lock and three HP records, the stream holds bossid,
    /// leaderID and limitlv, then count 2 and two members, count 0, count 1 and one lock, count 3
    /// and three HP records, and finally advanceID.
    /// </summary>
    private static void WriteNGAckRoomInfo(NGAckRoomInfo obj, ProtoWriter writer){
      if ((object)obj.GetType() != typeof(NGAckRoomInfo)){
        ThrowUnexpectedSubtype(typeof(NGAckRoomInfo), obj.GetType());
      }
      ProtoWriter.WriteUInt32(obj.bossid, writer);
      ProtoWriter.WriteUInt32(obj.leaderID, writer);
      ProtoWriter.WriteUInt32(obj.limitlv, writer);
      // Each list is written as a 16-bit count and then its entries. A null list is written as a
      // count of 0.
      global::System.Collections.Generic.List<MemberInfo> members = obj.members;
      if (members == null) {
        ProtoWriter.WriteUInt16((ushort)0, writer);
      } else {
        int memberCount;
        memberCount = members.Count;
        ProtoWriter.WriteUInt16((ushort)memberCount, writer);
        foreach (MemberInfo member in members) {
          WriteMemberInfo(member, writer);
        }
      }
      global::System.Collections.Generic.List<MonsterDead> momsterdead = obj.momsterdead;
      if (momsterdead == null) {
        ProtoWriter.WriteUInt16((ushort)0, writer);
      } else {
        int deadCount;
        deadCount = momsterdead.Count;
        ProtoWriter.WriteUInt16((ushort)deadCount, writer);
        foreach (MonsterDead dead in momsterdead) {
          WriteMonsterDead(dead, writer);
        }
      }
      global::System.Collections.Generic.List<MonsterLock> monsterlock = obj.monsterlock;
      if (monsterlock == null) {
        ProtoWriter.WriteUInt16((ushort)0, writer);
      } else {
        int lockCount;
        lockCount = monsterlock.Count;
        ProtoWriter.WriteUInt16((ushort)lockCount, writer);
        foreach (MonsterLock lockItem in monsterlock) {
          WriteMonsterLock(lockItem, writer);
        }
      }
      global::System.Collections.Generic.List<MonsterHP> monsterhp = obj.monsterhp;
      if (monsterhp == null) {
        ProtoWriter.WriteUInt16((ushort)0, writer);
      } else {
        int hpCount;
        hpCount = monsterhp.Count;
        ProtoWriter.WriteUInt16((ushort)hpCount, writer);
        foreach (MonsterHP hp in monsterhp) {
          WriteMonsterHP(hp, writer);
        }
      }
      // advanceID comes after all four lists, so the reader reaches it only after consuming every
      // list entry.
      ProtoWriter.WriteUInt32(obj.advanceID, writer);
    }
    /// <summary>
    /// Reads the fields in the writer's order: bossid, leaderID, limitlv, members, momsterdead,
    /// monsterlock, monsterhp, and then advanceID.
    /// </summary>
    private static NGAckRoomInfo ReadNGAckRoomInfo(NGAckRoomInfo obj, ProtoReader reader){
      if ((object)obj == null){
        NGAckRoomInfo created = new NGAckRoomInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      if ((object)obj == null){
        NGAckRoomInfo created = new NGAckRoomInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      // The three UInt32 header fields come before any list.
      uint bossid = reader.ReadUInt32();
      obj.bossid = bossid;
      if ((object)obj == null){
        NGAckRoomInfo created = new NGAckRoomInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      uint leaderID = reader.ReadUInt32();
      obj.leaderID = leaderID;
      if ((object)obj == null){
        NGAckRoomInfo created = new NGAckRoomInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      uint limitlv = reader.ReadUInt32();
      obj.limitlv = limitlv;
      if ((object)obj == null){
        NGAckRoomInfo created = new NGAckRoomInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      // Each list read below appends to the list already on obj when there is one, and every entry
      // is read with null so it gets its own object.
      global::System.Collections.Generic.List<MemberInfo> members = obj.members;
      if (members == null){
        members = new global::System.Collections.Generic.List<MemberInfo>();
      }
      // A count of 0 moves straight on to the next list count without reading any entry.
      ushort memberCount = reader.ReadUInt16();
      while (memberCount != 0) {
        members.Add(ReadMemberInfo(null, reader));
        memberCount -= 1;
      }
      if ((object)obj == null){
        NGAckRoomInfo created = new NGAckRoomInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      global::System.Collections.Generic.List<MonsterDead> momsterdead = obj.momsterdead;
      if (momsterdead == null){
        momsterdead = new global::System.Collections.Generic.List<MonsterDead>();
      }
      ushort deadCount = reader.ReadUInt16();
      while (deadCount != 0) {
        momsterdead.Add(ReadMonsterDead(null, reader));
        deadCount -= 1;
      }
      if ((object)obj == null){
        NGAckRoomInfo created = new NGAckRoomInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      global::System.Collections.Generic.List<MonsterLock> monsterlock = obj.monsterlock;
      if (monsterlock == null){
        monsterlock = new global::System.Collections.Generic.List<MonsterLock>();
      }
      ushort lockCount = reader.ReadUInt16();
      while (lockCount != 0) {
        monsterlock.Add(ReadMonsterLock(null, reader));
        lockCount -= 1;
      }
      if ((object)obj == null){
        NGAckRoomInfo created = new NGAckRoomInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      global::System.Collections.Generic.List<MonsterHP> monsterhp = obj.monsterhp;
      if (monsterhp == null){
        monsterhp = new global::System.Collections.Generic.List<MonsterHP>();
      }
      ushort hpCount = reader.ReadUInt16();
      while (hpCount != 0) {
        monsterhp.Add(ReadMonsterHP(null, reader));
        hpCount -= 1;
      }
      if ((object)obj == null){
        NGAckRoomInfo created = new NGAckRoomInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      // advanceID is read last, after every entry of all four lists has been consumed.
      uint advanceID = reader.ReadUInt32();
      obj.advanceID = advanceID;
      if ((object)obj == null){
        NGAckRoomInfo created = new NGAckRoomInfo();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      return obj;
    }
    /// <summary>
    /// Writes the room id, then the joining member's data. A null member is written as an empty
    /// one, so the reader always finds a member entry after the id.
    /// </summary>
    private static void WriteNGAckRoomJoin(NGAckRoomJoin obj, ProtoWriter writer){
      if ((object)obj.GetType() != typeof(NGAckRoomJoin)){
        ThrowUnexpectedSubtype(typeof(NGAckRoomJoin), obj.GetType());
      }
      ProtoWriter.WriteUInt32(obj.roomId, writer);
      MemberInfo member = obj.member;
      if (member == null) {
        WriteMemberInfo(new MemberInfo(), writer);
      } else {
        WriteMemberInfo(member, writer);
      }
    }
    /// <summary>
    /// Reads roomId, then the member entry that WriteNGAckRoomJoin always emits after it.
    /// </summary>
    private static NGAckRoomJoin ReadNGAckRoomJoin(NGAckRoomJoin obj, ProtoReader reader){
      if ((object)obj == null){
        NGAckRoomJoin created = new NGAckRoomJoin();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      if ((object)obj == null){
        NGAckRoomJoin created = new NGAckRoomJoin();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      uint roomId = reader.ReadUInt32();
      obj.roomId = roomId;
      if ((object)obj == null){
        NGAckRoomJoin created = new NGAckRoomJoin();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      // The existing obj.member, or null, is passed to ReadMemberInfo as the object to fill.
      MemberInfo member = ReadMemberInfo(obj.member, reader);
      // obj.member is overwritten only when a non-null member comes back, so a null result leaves
      // the previous value in place.
      if ((object)member != null) {
        obj.member = member;
      }
      if ((object)obj == null){
        NGAckRoomJoin created = new NGAckRoomJoin();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      return obj;
    }
    /// <summary>
    /// Writes just the uid.
    /// </summary>
    private static void WriteNGAckRoomKick(NGAckRoomKick obj, ProtoWriter writer){
      if ((object)obj.GetType() != typeof(NGAckRoomKick)){
        ThrowUnexpectedSubtype(typeof(NGAckRoomKick), obj.GetType());
      }
      ProtoWriter.WriteUInt32(obj.uid, writer);
    }
    /// <summary>
    /// Reads the single uid field.
    /// </summary>
    private static NGAckRoomKick ReadNGAckRoomKick(NGAckRoomKick obj, ProtoReader reader){
      if ((object)obj == null){
        NGAckRoomKick created = new NGAckRoomKick();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      if ((object)obj == null){
        NGAckRoomKick created = new NGAckRoomKick();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      uint uid = reader.ReadUInt32();
      obj.uid = uid;
      if ((object)obj == null){
        NGAckRoomKick created = new NGAckRoomKick();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      return obj;
    }
    /// <summary>
    /// Writes uid and then leaderid.
    /// </summary>
    private static void WriteNGAckRoomLeave(NGAckRoomLeave obj, ProtoWriter writer){
      if ((object)obj.GetType() != typeof(NGAckRoomLeave)){
        ThrowUnexpectedSubtype(typeof(NGAckRoomLeave), obj.GetType());
      }
      ProtoWriter.WriteUInt32(obj.uid, writer);
      ProtoWriter.WriteUInt32(obj.leaderid, writer);
    }
    /// <summary>
    /// Reads uid and then leaderid, in the writer's order.
    /// </summary>
    private static NGAckRoomLeave ReadNGAckRoomLeave(NGAckRoomLeave obj, ProtoReader reader){
      if ((object)obj == null){
        NGAckRoomLeave created = new NGAckRoomLeave();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      if ((object)obj == null){
        NGAckRoomLeave created = new NGAckRoomLeave();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      uint uid = reader.ReadUInt32();
      obj.uid = uid;
      if ((object)obj == null){
        NGAckRoomLeave created = new NGAckRoomLeave();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      uint leaderid = reader.ReadUInt32();
      obj.leaderid = leaderid;
      if ((object)obj == null){
        NGAckRoomLeave created = new NGAckRoomLeave();
        ProtoReader.NoteObject(created, reader);
        obj = created;
      }
      return obj;
    }
  }
}
