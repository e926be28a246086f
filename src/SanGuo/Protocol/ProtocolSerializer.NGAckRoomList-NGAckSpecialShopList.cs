namespace SanGuo.Protocol {
  using global::System;
  using global::System.Collections.Generic;
  using global::OneBuf.Meta;
  using proto=global::OneBuf;
  /// <summary>
  /// 序列化/反序列化代码
  /// </summary>
  public sealed partial class ProtocolSerializer : TypeModel {
    // NGAckRoomList
    static void WriteNGAckRoomList(NGAckRoomList obj, proto::ProtoWriter dest) {
      // Only the exact type is accepted. The layout is a fixed sequence of fields with no type
      // marker, so a subtype's extra fields would have nowhere to go.
      if(obj.GetType() != typeof(NGAckRoomList)) ThrowUnexpectedSubtype(typeof(NGAckRoomList), obj.GetType());
      // roomlist
      List<SanGuo.Protocol.RoomItem> tmp0 = obj.roomlist;
      if(tmp0 != null) {
        List<SanGuo.Protocol.RoomItem> lst = tmp0;
        int count = lst.Count;
        // The list goes out as a 16-bit count followed by the items. The cast keeps only the low
        // 16 bits, so the count matches the items written only for lists of up to 65535 entries.
        // For example, 65536 items would be prefixed with 0.
        proto::ProtoWriter.WriteUInt16((ushort)count, dest);
        foreach(var item in lst) {
          WriteRoomItem(item, dest);
        }
      }

    }
    /// <summary>
    /// Fields are read in exactly the order the writer emits them, and there are no tags. Any
    /// reordering or type change must be made on both sides at once.
    /// </summary>
    static NGAckRoomList ReadNGAckRoomList(NGAckRoomList obj, proto::ProtoReader source) {
      if(obj == null) {
        obj = new NGAckRoomList();
        // A newly created message is registered with the reader through NoteObject before its
        // fields are filled.
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckRoomList();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // An existing list on a reused object is not cleared, so the items read here are appended
      // after whatever it already holds.
      List<SanGuo.Protocol.RoomItem> oldVal0 = obj.roomlist;
      List<SanGuo.Protocol.RoomItem> coll0 = oldVal0;
      if(coll0 == null) {
        coll0 = new List<SanGuo.Protocol.RoomItem>();
      }
      // A count of 0 reads no items and consumes only the two count bytes.
      ushort len0 = source.ReadUInt16();
      // This counts down in 16 bits, so at most 65535 items are read per list.
      while(len0 != 0) {
        // Each item is read into a fresh instance, because passing the default asks the item
        // reader to create one.
        coll0.Add(ReadRoomItem(default(SanGuo.Protocol.RoomItem), source));
        len0 = (ushort)(len0 - 1);
      }
      if(obj == null) {
        obj = new NGAckRoomList();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;

    }
    // NGAckRoomReady
    static void WriteNGAckRoomReady(NGAckRoomReady obj, proto::ProtoWriter dest) {
      // The wire layout is a 4-byte uid, then status and rstate as one byte each. That is 6 bytes
      // in total.
      if(obj.GetType() != typeof(NGAckRoomReady)) ThrowUnexpectedSubtype(typeof(NGAckRoomReady), obj.GetType());
      // uid
      uint tmp0 = obj.uid;
      proto::ProtoWriter.WriteUInt32(tmp0, dest);
      // status
      byte tmp1 = obj.status;
      proto::ProtoWriter.WriteByte(tmp1, dest);
      // rstate
      byte tmp2 = obj.rstate;
      proto::ProtoWriter.WriteByte(tmp2, dest);

    }
    static NGAckRoomReady ReadNGAckRoomReady(NGAckRoomReady obj, proto::ProtoReader source) {
      if(obj == null) {
        obj = new NGAckRoomReady();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckRoomReady();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // uid
      uint oldVal0 = obj.uid;
      uint uid0;
      uid0 = source.ReadUInt32();
      obj.uid = uid0;
      if(obj == null) {
        obj = new NGAckRoomReady();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // status
      byte oldVal1 = obj.status;
      // The status and rstate bytes share one local variable. They are still stored into separate
      // fields, in wire order.
      byte val0 = source.ReadByte();
      obj.status = val0;
      if(obj == null) {
        obj = new NGAckRoomReady();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // rstate
      oldVal1 = obj.rstate;
      val0 = source.ReadByte();
      obj.rstate = val0;
      if(obj == null) {
        obj = new NGAckRoomReady();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;
    }
    // NGAckRoomSummary
    static void WriteNGAckRoomSummary(NGAckRoomSummary obj, proto::ProtoWriter dest) {
      // The layout is the same counted-list form as the room list, with RoomSummary items.
      if(obj.GetType() != typeof(NGAckRoomSummary)) ThrowUnexpectedSubtype(typeof(NGAckRoomSummary), obj.GetType());
      // roomlist
      List<SanGuo.Protocol.RoomSummary> tmp0 = obj.roomlist;
      if(tmp0 != null) {
        List<SanGuo.Protocol.RoomSummary> lst = tmp0;
        int count = lst.Count;
        proto::ProtoWriter.WriteUInt16((ushort)count, dest);
        foreach(var item in lst) {
          WriteRoomSummary(item, dest);
        }
      }

    }
    static NGAckRoomSummary ReadNGAckRoomSummary(NGAckRoomSummary obj, proto::ProtoReader source) {
      if(obj == null) {
        obj = new NGAckRoomSummary();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckRoomSummary();
        proto::ProtoReader.NoteObject(obj, source);
      }
      List<SanGuo.Protocol.RoomSummary> oldVal0 = obj.roomlist;
      List<SanGuo.Protocol.RoomSummary> coll0 = oldVal0;
      if(coll0 == null) {
        coll0 = new List<SanGuo.Protocol.RoomSummary>();
      }
      ushort len0 = source.ReadUInt16();
      while(len0 != 0) {
        coll0.Add(ReadRoomSummary(default(SanGuo.Protocol.RoomSummary), source));
        len0 = (ushort)(len0 - 1);
      }
      if(obj == null) {
        obj = new NGAckRoomSummary();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;

    }
    // NGAckSaveForm
    static void WriteNGAckSaveForm(NGAckSaveForm obj, proto::ProtoWriter dest) {
      // The layout is two 32-bit values, then the nested camp data. The nested data is written
      // only when heros is not null.
      if(obj.GetType() != typeof(NGAckSaveForm)) ThrowUnexpectedSubtype(typeof(NGAckSaveForm), obj.GetType());
      // dwType
      uint tmp0 = obj.dwType;
      proto::ProtoWriter.WriteUInt32(tmp0, dest);
      // dwGiftId
      uint tmp1 = obj.dwGiftId;
      proto::ProtoWriter.WriteUInt32(tmp1, dest);
      // heros
      NGReqSaveCamp tmp2 = obj.heros;
      if(tmp2 != null) {
        WriteNGReqSaveCamp(tmp2, dest);
      }

    }
    static NGAckSaveForm ReadNGAckSaveForm(NGAckSaveForm obj, proto::ProtoReader source) {
      if(obj == null) {
        obj = new NGAckSaveForm();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckSaveForm();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // dwType
      uint oldVal0 = obj.dwType;
      uint val0 = source.ReadUInt32();
      obj.dwType = val0;
      if(obj == null) {
        obj = new NGAckSaveForm();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // dwGiftId
      oldVal0 = obj.dwGiftId;
      val0 = source.ReadUInt32();
      obj.dwGiftId = val0;
      if(obj == null) {
        obj = new NGAckSaveForm();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // heros
      NGReqSaveCamp oldVal1 = obj.heros;
      // The existing heros object is handed to the nested reader so it can be filled in place. A
      // null result leaves the field as it was.
      NGReqSaveCamp tmp2 = ReadNGReqSaveCamp(oldVal1, source);
      if(tmp2 != null) obj.heros = tmp2;
      if(obj == null) {
        obj = new NGAckSaveForm();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;

    }
    // NGAckSaveSpotStars
    static void WriteNGAckSaveSpotStars(NGAckSaveSpotStars obj, proto::ProtoWriter dest) {
      // The layout is bossid and oribosshp as 32-bit values, then a counted list of IdCount
      // entries.
      if(obj.GetType() != typeof(NGAckSaveSpotStars)) ThrowUnexpectedSubtype(typeof(NGAckSaveSpotStars), obj.GetType());
      // bossid
      uint tmp0 = obj.bossid;
      proto::ProtoWriter.WriteUInt32(tmp0, dest);
      // oribosshp
      uint tmp1 = obj.oribosshp;
      proto::ProtoWriter.WriteUInt32(tmp1, dest);
      // items
      List<SanGuo.Protocol.IdCount> tmp2 = obj.items;
      if(tmp2 != null) {
        List<SanGuo.Protocol.IdCount> lst = tmp2;
        int count = lst.Count;
        proto::ProtoWriter.WriteUInt16((ushort)count, dest);
        foreach(var item in lst) {
          WriteIdCount(item, dest);
        }
      }

    }
    static NGAckSaveSpotStars ReadNGAckSaveSpotStars(NGAckSaveSpotStars obj, proto::ProtoReader source) {
      if(obj == null) {
        obj = new NGAckSaveSpotStars();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckSaveSpotStars();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // bossid
      uint oldVal0 = obj.bossid;
      uint val0 = source.ReadUInt32();
      obj.bossid = val0;
      if(obj == null) {
        obj = new NGAckSaveSpotStars();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // oribosshp
      oldVal0 = obj.oribosshp;
      val0 = source.ReadUInt32();
      obj.oribosshp = val0;
      if(obj == null) {
        obj = new NGAckSaveSpotStars();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // items
      List<SanGuo.Protocol.IdCount> oldVal1 = obj.items;
      List<SanGuo.Protocol.IdCount> coll0 = oldVal1;
      if(coll0 == null) {
        coll0 = new List<SanGuo.Protocol.IdCount>();
      }
      ushort len0 = source.ReadUInt16();
      while(len0 != 0) {
        coll0.Add(ReadIdCount(default(SanGuo.Protocol.IdCount), source));
        len0 = (ushort)(len0 - 1);
      }
      if(obj == null) {
        obj = new NGAckSaveSpotStars();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;

    }
    // NGAckSelfInfo
    static void WriteNGAckSelfInfo(NGAckSelfInfo obj, proto::ProtoWriter dest) {
      // The layout is two single bytes, two 32-bit countdowns, then a counted list of city
      // entries. That gives a fixed 10-byte header before the list.
      if(obj.GetType() != typeof(NGAckSelfInfo)) ThrowUnexpectedSubtype(typeof(NGAckSelfInfo), obj.GetType());
      // byCityId
      byte tmp0 = obj.byCityId;
      proto::ProtoWriter.WriteByte(tmp0, dest);
      // byStrongPoint
      byte tmp1 = obj.byStrongPoint;
      proto::ProtoWriter.WriteByte(tmp1, dest);
      // dwCountDown
      uint tmp2 = obj.dwCountDown;
      proto::ProtoWriter.WriteUInt32(tmp2, dest);
      // dwUserCountDown
      uint tmp3 = obj.dwUserCountDown;
      proto::ProtoWriter.WriteUInt32(tmp3, dest);
      // wCity
      List<SanGuo.Protocol.STCityInfo> tmp4 = obj.wCity;
      if(tmp4 != null) {
        List<SanGuo.Protocol.STCityInfo> lst = tmp4;
        int count = lst.Count;
        proto::ProtoWriter.WriteUInt16((ushort)count, dest);
        foreach(var item in lst) {
          WriteSTCityInfo(item, dest);
        }
      }

    }
    static NGAckSelfInfo ReadNGAckSelfInfo(NGAckSelfInfo obj, proto::ProtoReader source) {
      if(obj == null) {
        obj = new NGAckSelfInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckSelfInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // byCityId
      byte oldVal0 = obj.byCityId;
      byte val0 = source.ReadByte();
      obj.byCityId = val0;
      if(obj == null) {
        obj = new NGAckSelfInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // byStrongPoint
      oldVal0 = obj.byStrongPoint;
      val0 = source.ReadByte();
      obj.byStrongPoint = val0;
      if(obj == null) {
        obj = new NGAckSelfInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // dwCountDown
      uint oldVal1 = obj.dwCountDown;
      uint val1 = source.ReadUInt32();
      obj.dwCountDown = val1;
      if(obj == null) {
        obj = new NGAckSelfInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // dwUserCountDown
      oldVal1 = obj.dwUserCountDown;
      val1 = source.ReadUInt32();
      obj.dwUserCountDown = val1;
      if(obj == null) {
        obj = new NGAckSelfInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // wCity
      List<SanGuo.Protocol.STCityInfo> oldVal2 = obj.wCity;
      List<SanGuo.Protocol.STCityInfo> coll0 = oldVal2;
      if(coll0 == null) {
        coll0 = new List<SanGuo.Protocol.STCityInfo>();
      }
      ushort len0 = source.ReadUInt16();
      while(len0 != 0) {
        coll0.Add(ReadSTCityInfo(default(SanGuo.Protocol.STCityInfo), source));
        len0 = (ushort)(len0 - 1);
      }
      if(obj == null) {
        obj = new NGAckSelfInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;

    }
    // NGAckSendMail
    static void WriteNGAckSendMail(NGAckSendMail obj, proto::ProtoWriter dest) {
      // This message carries two separate counted lists, IDs first and then names. Each list has
      // its own 16-bit count, so the two lists need not be the same length on the wire.
      if(obj.GetType() != typeof(NGAckSendMail)) ThrowUnexpectedSubtype(typeof(NGAckSendMail), obj.GetType());
      // failsID
      List<ulong> tmp0 = obj.failsID;
      if(tmp0 != null) {
        List<ulong> lst = tmp0;
        int count = lst.Count;
        proto::ProtoWriter.WriteUInt16((ushort)count, dest);
        foreach(var item in lst) {
          // Each ID takes 8 bytes.
          proto::ProtoWriter.WriteUInt64(item, dest);
        }
      }
      // failsName
      List<string> tmp1 = obj.failsName;
      if(tmp1 != null) {
        List<string> lst = tmp1;
        int count = lst.Count;
        proto::ProtoWriter.WriteUInt16((ushort)count, dest);
        foreach(var item in lst) {
          // String encoding and length framing are left to the library's WriteString. The reader
          // must use ReadString to match.
          proto::ProtoWriter.WriteString(item, dest);
        }
      }

    }
    static NGAckSendMail ReadNGAckSendMail(NGAckSendMail obj, proto::ProtoReader source) {
      if(obj == null) {
        obj = new NGAckSendMail();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckSendMail();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // failsID
      List<ulong> oldVal0 = obj.failsID;
      List<ulong> coll0 = oldVal0;
      if(coll0 == null) {
        coll0 = new List<ulong>();
      }
      ushort len0 = source.ReadUInt16();
      while(len0 != 0) {
        coll0.Add(source.ReadUInt64());
        len0 = (ushort)(len0 - 1);
      }
      if(obj == null) {
        obj = new NGAckSendMail();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // failsName
      List<string> oldVal1 = obj.failsName;
      List<string> coll1 = oldVal1;
      if(coll1 == null) {
        coll1 = new List<string>();
      }
      // The count variable from the ID list is reused here. It has already reached 0 and is
      // reloaded from the stream for the names.
      len0 = source.ReadUInt16();
      while(len0 != 0) {
        coll1.Add(source.ReadString());
        len0 = (ushort)(len0 - 1);
      }
      if(obj == null) {
        obj = new NGAckSendMail();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;
    }
    // NGAckShareInfo
    static void WriteNGAckShareInfo(NGAckShareInfo obj, proto::ProtoWriter dest) {
      // The layout is two 32-bit values, 8 bytes in total.
      if(obj.GetType() != typeof(NGAckShareInfo)) ThrowUnexpectedSubtype(typeof(NGAckShareInfo), obj.GetType());
      // shareOpen
      uint tmp0 = obj.shareOpen;
      proto::ProtoWriter.WriteUInt32(tmp0, dest);
      // shareStatus
      uint tmp1 = obj.shareStatus;
      proto::ProtoWriter.WriteUInt32(tmp1, dest);

    }
    static NGAckShareInfo ReadNGAckShareInfo(NGAckShareInfo obj, proto::ProtoReader source) {
      if(obj == null) {
        obj = new NGAckShareInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckShareInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // shareOpen
      uint oldVal0 = obj.shareOpen;
      uint val0 = source.ReadUInt32();
      obj.shareOpen = val0;
      if(obj == null) {
        obj = new NGAckShareInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // shareStatus
      oldVal0 = obj.shareStatus;
      val0 = source.ReadUInt32();
      obj.shareStatus = val0;
      if(obj == null) {
        obj = new NGAckShareInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;

    }
    // NGAckShopData
    static void WriteNGAckShopData(NGAckShopData obj, proto::ProtoWriter dest) {
      // The shop type and timeout take 16 bits each here. The refresh counter is a single byte, so
      // it holds 0 to 255.
      if(obj.GetType() != typeof(NGAckShopData)) ThrowUnexpectedSubtype(typeof(NGAckShopData), obj.GetType());
      // nShopType
      ushort tmp0 = obj.nShopType;
      proto::ProtoWriter.WriteUInt16(tmp0, dest);
      // nTimeOut
      ushort tmp1 = obj.nTimeOut;
      proto::ProtoWriter.WriteUInt16(tmp1, dest);
      // nMysteryFreeRefreshUsedCount
      byte tmp2 = obj.nMysteryFreeRefreshUsedCount;
      proto::ProtoWriter.WriteByte(tmp2, dest);
      // unItemList
      List<SanGuo.Protocol.NGAckShopItems> tmp3 = obj.unItemList;
      if(tmp3 != null) {
        List<SanGuo.Protocol.NGAckShopItems> lst = tmp3;
        int count = lst.Count;
        proto::ProtoWriter.WriteUInt16((ushort)count, dest);
        foreach(var item in lst) {
          WriteNGAckShopItems(item, dest);
        }
      }

    }
    static NGAckShopData ReadNGAckShopData(NGAckShopData obj, proto::ProtoReader source) {
      if(obj == null) {
        obj = new NGAckShopData();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckShopData();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // nShopType
      ushort oldVal0 = obj.nShopType;
      ushort val0 = source.ReadUInt16();
      obj.nShopType = val0;
      if(obj == null) {
        obj = new NGAckShopData();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // nTimeOut
      oldVal0 = obj.nTimeOut;
      val0 = source.ReadUInt16();
      obj.nTimeOut = val0;
      if(obj == null) {
        obj = new NGAckShopData();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // nMysteryFreeRefreshUsedCount
      byte oldVal1 = obj.nMysteryFreeRefreshUsedCount;
      byte val1 = source.ReadByte();
      obj.nMysteryFreeRefreshUsedCount = val1;
      if(obj == null) {
        obj = new NGAckShopData();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // unItemList
      List<SanGuo.Protocol.NGAckShopItems> oldVal2 = obj.unItemList;
      List<SanGuo.Protocol.NGAckShopItems> coll0 = oldVal2;
      if(coll0 == null) {
        coll0 = new List<SanGuo.Protocol.NGAckShopItems>();
      }
      ushort len0 = source.ReadUInt16();
      while(len0 != 0) {
        coll0.Add(ReadNGAckShopItems(default(SanGuo.Protocol.NGAckShopItems), source));
        len0 = (ushort)(len0 - 1);
      }
      if(obj == null) {
        obj = new NGAckShopData();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;
    }
    // NGAckShoping
    static void WriteNGAckShoping(NGAckShoping obj, proto::ProtoWriter dest) {
      // In this purchase reply, nBuyCount is 16 bits (0 to 65535). The shop item entry below
      // carries nBuyCount as 32 bits. The two must not be swapped.
      if(obj.GetType() != typeof(NGAckShoping)) ThrowUnexpectedSubtype(typeof(NGAckShoping), obj.GetType());
      // nShopType
      ushort tmp0 = obj.nShopType;
      proto::ProtoWriter.WriteUInt16(tmp0, dest);
      // unItemID
      uint tmp1 = obj.unItemID;
      proto::ProtoWriter.WriteUInt32(tmp1, dest);
      // nBuyCount
      ushort tmp2 = obj.nBuyCount;
      proto::ProtoWriter.WriteUInt16(tmp2, dest);
    }
    static NGAckShoping ReadNGAckShoping(NGAckShoping obj, proto::ProtoReader source) {
      if(obj == null) {
        obj = new NGAckShoping();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckShoping();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // nShopType
      ushort oldVal0 = obj.nShopType;
      ushort val0 = source.ReadUInt16();
      obj.nShopType = val0;
      if(obj == null) {
        obj = new NGAckShoping();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // unItemID
      uint oldVal1 = obj.unItemID;
      uint val1 = source.ReadUInt32();
      obj.unItemID = val1;
      if(obj == null) {
        obj = new NGAckShoping();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // nBuyCount
      oldVal0 = obj.nBuyCount;
      val0 = source.ReadUInt16();
      obj.nBuyCount = val0;
      if(obj == null) {
        obj = new NGAckShoping();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;
    }
    // NGAckShopItems
    static void WriteNGAckShopItems(NGAckShopItems obj, proto::ProtoWriter dest) {
      // The layout is item ID and buy count, each 32 bits, 8 bytes per entry.
      if(obj.GetType() != typeof(NGAckShopItems)) ThrowUnexpectedSubtype(typeof(NGAckShopItems), obj.GetType());
      // unItemID
      uint tmp0 = obj.unItemID;
      proto::ProtoWriter.WriteUInt32(tmp0, dest);
      // nBuyCount
      uint tmp1 = obj.nBuyCount;
      proto::ProtoWriter.WriteUInt32(tmp1, dest);

    }
    static NGAckShopItems ReadNGAckShopItems(NGAckShopItems obj, proto::ProtoReader source) {
      if(obj == null) {
        obj = new NGAckShopItems();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckShopItems();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // unItemID
      uint oldVal0 = obj.unItemID;
      uint val0 = source.ReadUInt32();
      obj.unItemID = val0;
      if(obj == null) {
        obj = new NGAckShopItems();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // nBuyCount
      oldVal0 = obj.nBuyCount;
      val0 = source.ReadUInt32();
      obj.nBuyCount = val0;
      if(obj == null) {
        obj = new NGAckShopItems();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;

    }
    // NGAckSingleRecordReport
    static void WriteNGAckSingleRecordReport(NGAckSingleRecordReport obj, proto::ProtoWriter dest) {
      // The report is a counted list of byte blocks. Each block is framed by the library's
      // WriteBytes.
      if(obj.GetType() != typeof(NGAckSingleRecordReport)) ThrowUnexpectedSubtype(typeof(NGAckSingleRecordReport), obj.GetType());
      // reportID
      ulong tmp0 = obj.reportID;
      proto::ProtoWriter.WriteUInt64(tmp0, dest);
      // report
      List<byte[]> tmp1 = obj.report;
      if(tmp1 != null) {
        List<byte[]> lst = tmp1;
        int count = lst.Count;
        proto::ProtoWriter.WriteUInt16((ushort)count, dest);
        foreach(var item in lst) {
          proto::ProtoWriter.WriteBytes(item, dest);
        }
      }

    }
    static NGAckSingleRecordReport ReadNGAckSingleRecordReport(NGAckSingleRecordReport obj, proto::ProtoReader source) {
      if(obj == null) {
        obj = new NGAckSingleRecordReport();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckSingleRecordReport();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // reportID
      ulong oldVal0 = obj.reportID;
      ulong val0 = source.ReadUInt64();
      obj.reportID = val0;
      if(obj == null) {
        obj = new NGAckSingleRecordReport();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // report
      List<byte[]> oldVal1 = obj.report;
      List<byte[]> coll0 = oldVal1;
      if(coll0 == null) {
        coll0 = new List<byte[]>();
      }
      ushort len0 = source.ReadUInt16();
      while(len0 != 0) {
        // AppendBytes with a null start yields a new array per entry, so entries never share a
        // buffer.
        coll0.Add(proto::ProtoReader.AppendBytes(default(byte[]), source));
        len0 = (ushort)(len0 - 1);
      }
      if(obj == null) {
        obj = new NGAckSingleRecordReport();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;

    }
    // NGAckSnowAwsQuestion
    static void WriteNGAckSnowAwsQuestion(NGAckSnowAwsQuestion obj, proto::ProtoWriter dest) {
      // The layout is three 32-bit values in the order questionid, anwsstatus, score.
      if(obj.GetType() != typeof(NGAckSnowAwsQuestion)) ThrowUnexpectedSubtype(typeof(NGAckSnowAwsQuestion), obj.GetType());
      // questionid
      uint tmp0 = obj.questionid;
      proto::ProtoWriter.WriteUInt32(tmp0, dest);
      // anwsstatus
      uint tmp1 = obj.anwsstatus;
      proto::ProtoWriter.WriteUInt32(tmp1, dest);
      // score
      uint tmp2 = obj.score;
      proto::ProtoWriter.WriteUInt32(tmp2, dest);

    }
    static NGAckSnowAwsQuestion ReadNGAckSnowAwsQuestion(NGAckSnowAwsQuestion obj, proto::ProtoReader source) {
      if(obj == null) {
        obj = new NGAckSnowAwsQuestion();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckSnowAwsQuestion();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // questionid
      uint oldVal0 = obj.questionid;
      uint val0 = source.ReadUInt32();
      obj.questionid = val0;
      if(obj == null) {
        obj = new NGAckSnowAwsQuestion();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // anwsstatus
      oldVal0 = obj.anwsstatus;
      val0 = source.ReadUInt32();
      obj.anwsstatus = val0;
      if(obj == null) {
        obj = new NGAckSnowAwsQuestion();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // score
      oldVal0 = obj.score;
      val0 = source.ReadUInt32();
      obj.score = val0;
      if(obj == null) {
        obj = new NGAckSnowAwsQuestion();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;

    }
    // NGAckSnowBaseInfo
    static void WriteNGAckSnowBaseInfo(NGAckSnowBaseInfo obj, proto::ProtoWriter dest) {
      // There are five 32-bit header fields, 20 bytes, before the counted list of question IDs.
      // Each of those IDs takes 4 bytes.
      if(obj.GetType() != typeof(NGAckSnowBaseInfo)) ThrowUnexpectedSubtype(typeof(NGAckSnowBaseInfo), obj.GetType());
      // status
      uint tmp0 = obj.status;
      proto::ProtoWriter.WriteUInt32(tmp0, dest);
      // curquestid
      uint tmp1 = obj.curquestid;
      proto::ProtoWriter.WriteUInt32(tmp1, dest);
      // curscore
      uint tmp2 = obj.curscore;
      proto::ProtoWriter.WriteUInt32(tmp2, dest);
      // curremaintime
      uint tmp3 = obj.curremaintime;
      proto::ProtoWriter.WriteUInt32(tmp3, dest);
      // curquesstatus
      uint tmp4 = obj.curquesstatus;
      proto::ProtoWriter.WriteUInt32(tmp4, dest);
      // ques
      List<uint> tmp5 = obj.ques;
      if(tmp5 != null) {
        List<uint> lst = tmp5;
        int count = lst.Count;
        proto::ProtoWriter.WriteUInt16((ushort)count, dest);
        foreach(var item in lst) {
          proto::ProtoWriter.WriteUInt32(item, dest);
        }
      }

    }
    static NGAckSnowBaseInfo ReadNGAckSnowBaseInfo(NGAckSnowBaseInfo obj, proto::ProtoReader source) {
      if(obj == null) {
        obj = new NGAckSnowBaseInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckSnowBaseInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // status
      uint oldVal0 = obj.status;
      uint val0 = source.ReadUInt32();
      obj.status = val0;
      if(obj == null) {
        obj = new NGAckSnowBaseInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // curquestid
      oldVal0 = obj.curquestid;
      val0 = source.ReadUInt32();
      obj.curquestid = val0;
      if(obj == null) {
        obj = new NGAckSnowBaseInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // curscore
      oldVal0 = obj.curscore;
      val0 = source.ReadUInt32();
      obj.curscore = val0;
      if(obj == null) {
        obj = new NGAckSnowBaseInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // curremaintime
      oldVal0 = obj.curremaintime;
      val0 = source.ReadUInt32();
      obj.curremaintime = val0;
      if(obj == null) {
        obj = new NGAckSnowBaseInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // curquesstatus
      oldVal0 = obj.curquesstatus;
      val0 = source.ReadUInt32();
      obj.curquesstatus = val0;
      if(obj == null) {
        obj = new NGAckSnowBaseInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // ques
      List<uint> oldVal1 = obj.ques;
      List<uint> coll0 = oldVal1;
      if(coll0 == null) {
        coll0 = new List<uint>();
      }
      ushort len0 = source.ReadUInt16();
      while(len0 != 0) {
        coll0.Add(source.ReadUInt32());
        len0 = (ushort)(len0 - 1);
      }
      if(obj == null) {
        obj = new NGAckSnowBaseInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;

    }
    // NGAckSpecialShopList
    static void WriteNGAckSpecialShopList(NGAckSpecialShopList obj, proto::ProtoWriter dest) {
      // The layout is three 32-bit values, then a counted list of TSpecialShopping entries using
      // the same 16-bit count prefix.
      if(obj.GetType() != typeof(NGAckSpecialShopList)) ThrowUnexpectedSubtype(typeof(NGAckSpecialShopList), obj.GetType());
      // unType
      uint tmp0 = obj.unType;
      proto::ProtoWriter.WriteUInt32(tmp0, dest);
      // unRemainRereshCount
      uint tmp1 = obj.unRemainRereshCount;
      proto::ProtoWriter.WriteUInt32(tmp1, dest);
      // unRemianTimestamp
      uint tmp2 = obj.unRemianTimestamp;
      proto::ProtoWriter.WriteUInt32(tmp2, dest);
      // ShopItemList
      List<SanGuo.Protocol.TSpecialShopping> tmp3 = obj.ShopItemList;
      if(tmp3 != null) {
        List<SanGuo.Protocol.TSpecialShopping> lst = tmp3;
        int count = lst.Count;
        proto::ProtoWriter.WriteUInt16((ushort)count, dest);
        foreach(var item in lst) {
          WriteTSpecialShopping(item, dest);
        }
      }

    }
  }
}
