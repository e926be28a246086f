/*
 * Encodes and decodes a run of message types to and from a positional binary stream with no field
 * tags. Each Write method first checks that the object is exactly the declared type, then emits
 * its fields in a fixed order. The matching Read method consumes the same fields, with the same
 * widths, in the same order. A non-null list goes out as a UInt16 count followed by each element,
 * and comes back by reading the count and calling the element reader that many times. Nested
 * records such as RoomItem, IdCount or NGReqSaveCamp go through their own Write/Read pair, so any
 * change to field order or width must be made to both methods of a pair together.
 */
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
      // The comparison is by exact runtime type, so a class derived from NGAckRoomList is refused
      // through ThrowUnexpectedSubtype. Only the fields declared here are written, and this check
      // keeps a derived object's extra state from being dropped without notice.
      if(obj.GetType() != typeof(NGAckRoomList)) ThrowUnexpectedSubtype(typeof(NGAckRoomList), obj.GetType());
      // roomlist
      List<SanGuo.Protocol.RoomItem> roomlist = obj.roomlist;
      // A null roomlist writes nothing at all, not even a count. An empty list writes a count of 0
      // and no elements.
      if(roomlist != null) {
        int count = roomlist.Count;
        // The count comes before the elements so the reader knows how many RoomItem records
        // follow. It is written as UInt16 to match the ReadUInt16 in ReadNGAckRoomList.
        proto::ProtoWriter.WriteUInt16((ushort)count, dest);
        foreach(var item in roomlist) {
          // Elements go out in list order, and the reader adds them back in that same order.
          WriteRoomItem(item, dest);
        }
      }

    }
    static NGAckRoomList ReadNGAckRoomList(NGAckRoomList obj, proto::ProtoReader source) {
      // When the caller passes null, a new NGAckRoomList is created and registered with the reader
      // through NoteObject before anything is consumed from source. When the caller passes an
      // instance, that instance is filled in place and returned.
      if(obj == null) {
        obj = new NGAckRoomList();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckRoomList();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // If roomlist already holds a list, decoded rooms are appended after its existing entries
      // instead of replacing them.
      List<SanGuo.Protocol.RoomItem> roomlist = obj.roomlist;
      List<SanGuo.Protocol.RoomItem> items = roomlist;
      if(items == null) {
        items = new List<SanGuo.Protocol.RoomItem>();
      }
      // The count is read whatever state the field is in. For example, a count of 3 runs the loop
      // three times (3→2→1→0) and reads three RoomItem records; a count of 0 reads none.
      ushort count = source.ReadUInt16();
      while(count != 0) {
        // default(RoomItem) passes no existing instance, so ReadRoomItem is asked for a separate
        // element on every iteration.
        items.Add(ReadRoomItem(default(SanGuo.Protocol.RoomItem), source));
        count = (ushort)(count - 1);
      }
      if(obj == null) {
        obj = new NGAckRoomList();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;

    }
    // NGAckRoomReady
    static void WriteNGAckRoomReady(NGAckRoomReady obj, proto::ProtoWriter dest) {
      if(obj.GetType() != typeof(NGAckRoomReady)) ThrowUnexpectedSubtype(typeof(NGAckRoomReady), obj.GetType());
      // uid
      uint uid = obj.uid;
      proto::ProtoWriter.WriteUInt32(uid, dest);
      // status
      byte status = obj.status;
      proto::ProtoWriter.WriteByte(status, dest);
      // rstate
      byte rstate = obj.rstate;
      proto::ProtoWriter.WriteByte(rstate, dest);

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
      uint uid;
      uid = source.ReadUInt32();
      obj.uid = uid;
      if(obj == null) {
        obj = new NGAckRoomReady();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // status
      // The status and rstate bytes share one local variable. They are still stored into separate
      // fields, in wire order.
      byte byteValue = source.ReadByte();
      obj.status = byteValue;
      if(obj == null) {
        obj = new NGAckRoomReady();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // rstate
      byteValue = source.ReadByte();
      obj.rstate = byteValue;
      if(obj == null) {
        obj = new NGAckRoomReady();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;
    }
    // NGAckRoomSummary
    static void WriteNGAckRoomSummary(NGAckRoomSummary obj, proto::ProtoWriter dest) {
      // The same exact-type rule as every writer here, applied to NGAckRoomSummary.
      if(obj.GetType() != typeof(NGAckRoomSummary)) ThrowUnexpectedSubtype(typeof(NGAckRoomSummary), obj.GetType());
      // roomlist
      List<SanGuo.Protocol.RoomSummary> roomlist = obj.roomlist;
      // The layout matches the room list message, but the elements are RoomSummary records written
      // through WriteRoomSummary.
      if(roomlist != null) {
        int count = roomlist.Count;
        proto::ProtoWriter.WriteUInt16((ushort)count, dest);
        foreach(var item in roomlist) {
          WriteRoomSummary(item, dest);
        }
      }

    }
    static NGAckRoomSummary ReadNGAckRoomSummary(NGAckRoomSummary obj, proto::ProtoReader source) {
      // With a null obj, a fresh NGAckRoomSummary is created and noted with the reader before the
      // count is read.
      if(obj == null) {
        obj = new NGAckRoomSummary();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckRoomSummary();
        proto::ProtoReader.NoteObject(obj, source);
      }
      List<SanGuo.Protocol.RoomSummary> roomlist = obj.roomlist;
      List<SanGuo.Protocol.RoomSummary> items = roomlist;
      if(items == null) {
        items = new List<SanGuo.Protocol.RoomSummary>();
      }
      // The UInt16 count bounds the loop. For example, a count of 2 calls ReadRoomSummary twice
      // and leaves the stream positioned just after the second summary.
      ushort count = source.ReadUInt16();
      while(count != 0) {
        items.Add(ReadRoomSummary(default(SanGuo.Protocol.RoomSummary), source));
        count = (ushort)(count - 1);
      }
      if(obj == null) {
        obj = new NGAckRoomSummary();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;

    }
    // NGAckSaveForm
    static void WriteNGAckSaveForm(NGAckSaveForm obj, proto::ProtoWriter dest) {
      // Refuses any derived NGAckSaveForm, because only dwType, dwGiftId and heros are serialized.
      if(obj.GetType() != typeof(NGAckSaveForm)) ThrowUnexpectedSubtype(typeof(NGAckSaveForm), obj.GetType());
      // dwType
      uint dwType = obj.dwType;
      // dwType and dwGiftId are two UInt32 values, in that order, followed directly by the nested
      // camp record.
      proto::ProtoWriter.WriteUInt32(dwType, dest);
      // dwGiftId
      uint dwGiftId = obj.dwGiftId;
      proto::ProtoWriter.WriteUInt32(dwGiftId, dest);
      // heros
      NGReqSaveCamp heros = obj.heros;
      // heros is written inline, with no presence marker or length prefix. When it is null,
      // nothing follows dwGiftId.
      if(heros != null) {
        WriteNGReqSaveCamp(heros, dest);
      }

    }
    static NGAckSaveForm ReadNGAckSaveForm(NGAckSaveForm obj, proto::ProtoReader source) {
      // A null obj is replaced by a new NGAckSaveForm that is noted with the reader before the
      // first UInt32 is read.
      if(obj == null) {
        obj = new NGAckSaveForm();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckSaveForm();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // dwType
      uint intValue = source.ReadUInt32();
      obj.dwType = intValue;
      if(obj == null) {
        obj = new NGAckSaveForm();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // dwGiftId
      intValue = source.ReadUInt32();
      obj.dwGiftId = intValue;
      if(obj == null) {
        obj = new NGAckSaveForm();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // heros
      NGReqSaveCamp oldHeros = obj.heros;
      NGReqSaveCamp heros = ReadNGReqSaveCamp(oldHeros, source);
      // The field is reassigned only when the reader returns a non-null result, so a null return
      // leaves the previous heros value untouched.
      if(heros != null) obj.heros = heros;
      if(obj == null) {
        obj = new NGAckSaveForm();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;

    }
    // NGAckSaveSpotStars
    static void WriteNGAckSaveSpotStars(NGAckSaveSpotStars obj, proto::ProtoWriter dest) {
      // Exact-type check; a derived NGAckSaveSpotStars is refused.
      if(obj.GetType() != typeof(NGAckSaveSpotStars)) ThrowUnexpectedSubtype(typeof(NGAckSaveSpotStars), obj.GetType());
      // bossid
      uint bossid = obj.bossid;
      // bossid and then oribosshp precede the items list, and ReadNGAckSaveSpotStars takes them in
      // that same order before it reads the list count.
      proto::ProtoWriter.WriteUInt32(bossid, dest);
      // oribosshp
      uint oribosshp = obj.oribosshp;
      proto::ProtoWriter.WriteUInt32(oribosshp, dest);
      // items
      List<SanGuo.Protocol.IdCount> items = obj.items;
      // Each IdCount entry is written through WriteIdCount after the UInt16 count.
      if(items != null) {
        int count = items.Count;
        proto::ProtoWriter.WriteUInt16((ushort)count, dest);
        foreach(var item in items) {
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
      uint intValue = source.ReadUInt32();
      obj.bossid = intValue;
      if(obj == null) {
        obj = new NGAckSaveSpotStars();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // oribosshp
      intValue = source.ReadUInt32();
      obj.oribosshp = intValue;
      if(obj == null) {
        obj = new NGAckSaveSpotStars();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // items
      List<SanGuo.Protocol.IdCount> items = obj.items;
      List<SanGuo.Protocol.IdCount> list = items;
      if(list == null) {
        list = new List<SanGuo.Protocol.IdCount>();
      }
      // For example, a count of 4 makes four ReadIdCount calls, each starting from no existing
      // instance.
      ushort count = source.ReadUInt16();
      while(count != 0) {
        list.Add(ReadIdCount(default(SanGuo.Protocol.IdCount), source));
        count = (ushort)(count - 1);
      }
      if(obj == null) {
        obj = new NGAckSaveSpotStars();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;

    }
    // NGAckSelfInfo
    static void WriteNGAckSelfInfo(NGAckSelfInfo obj, proto::ProtoWriter dest) {
      // Refuses any subtype of NGAckSelfInfo, for the same reason as the other writers.
      if(obj.GetType() != typeof(NGAckSelfInfo)) ThrowUnexpectedSubtype(typeof(NGAckSelfInfo), obj.GetType());
      // byCityId
      byte byCityId = obj.byCityId;
      // The layout is two bytes (byCityId, byStrongPoint), two UInt32 countdowns (dwCountDown,
      // dwUserCountDown), then the city list. The reader mirrors these widths with ReadByte and
      // ReadUInt32.
      proto::ProtoWriter.WriteByte(byCityId, dest);
      // byStrongPoint
      byte byStrongPoint = obj.byStrongPoint;
      proto::ProtoWriter.WriteByte(byStrongPoint, dest);
      // dwCountDown
      uint dwCountDown = obj.dwCountDown;
      proto::ProtoWriter.WriteUInt32(dwCountDown, dest);
      // dwUserCountDown
      uint dwUserCountDown = obj.dwUserCountDown;
      proto::ProtoWriter.WriteUInt32(dwUserCountDown, dest);
      // wCity
      List<SanGuo.Protocol.STCityInfo> wCity = obj.wCity;
      // A null wCity omits the count entirely. An empty one writes 0.
      if(wCity != null) {
        int count = wCity.Count;
        proto::ProtoWriter.WriteUInt16((ushort)count, dest);
        foreach(var item in wCity) {
          WriteSTCityInfo(item, dest);
        }
      }

    }
    static NGAckSelfInfo ReadNGAckSelfInfo(NGAckSelfInfo obj, proto::ProtoReader source) {
      // If the caller supplies no NGAckSelfInfo, one is created and noted with the reader here.
      if(obj == null) {
        obj = new NGAckSelfInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckSelfInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // byCityId
      byte byteValue = source.ReadByte();
      obj.byCityId = byteValue;
      if(obj == null) {
        obj = new NGAckSelfInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // byStrongPoint
      byteValue = source.ReadByte();
      obj.byStrongPoint = byteValue;
      if(obj == null) {
        obj = new NGAckSelfInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // dwCountDown
      uint intValue = source.ReadUInt32();
      obj.dwCountDown = intValue;
      if(obj == null) {
        obj = new NGAckSelfInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // dwUserCountDown
      intValue = source.ReadUInt32();
      obj.dwUserCountDown = intValue;
      if(obj == null) {
        obj = new NGAckSelfInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // wCity
      List<SanGuo.Protocol.STCityInfo> wCity = obj.wCity;
      List<SanGuo.Protocol.STCityInfo> items = wCity;
      if(items == null) {
        items = new List<SanGuo.Protocol.STCityInfo>();
      }
      ushort count = source.ReadUInt16();
      while(count != 0) {
        // ReadSTCityInfo decodes one city record per iteration, and the loop consumes exactly as
        // many records as the count states.
        items.Add(ReadSTCityInfo(default(SanGuo.Protocol.STCityInfo), source));
        count = (ushort)(count - 1);
      }
      if(obj == null) {
        obj = new NGAckSelfInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;

    }
    // NGAckSendMail
    static void WriteNGAckSendMail(NGAckSendMail obj, proto::ProtoWriter dest) {
      // Only exact NGAckSendMail instances are written.
      if(obj.GetType() != typeof(NGAckSendMail)) ThrowUnexpectedSubtype(typeof(NGAckSendMail), obj.GetType());
      // failsID
      List<ulong> failsID = obj.failsID;
      // The message carries two lists, each with its own UInt16 count. failsID is written in full
      // before failsName begins, so the reader must finish the ID loop before it reads the second
      // count.
      if(failsID != null) {
        int count = failsID.Count;
        proto::ProtoWriter.WriteUInt16((ushort)count, dest);
        foreach(var item in failsID) {
          // Each ID is a UInt64 with no per-item prefix beyond the shared count.
          proto::ProtoWriter.WriteUInt64(item, dest);
        }
      }
      // failsName
      List<string> failsName = obj.failsName;
      if(failsName != null) {
        int count = failsName.Count;
        proto::ProtoWriter.WriteUInt16((ushort)count, dest);
        foreach(var item in failsName) {
          // Names are written one by one through WriteString, in list order.
          proto::ProtoWriter.WriteString(item, dest);
        }
      }

    }
    static NGAckSendMail ReadNGAckSendMail(NGAckSendMail obj, proto::ProtoReader source) {
      // A null obj is replaced by a new, noted NGAckSendMail before either list is read.
      if(obj == null) {
        obj = new NGAckSendMail();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckSendMail();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // failsID
      List<ulong> failsID = obj.failsID;
      List<ulong> failsIDItems = failsID;
      if(failsIDItems == null) {
        failsIDItems = new List<ulong>();
      }
      // The single count variable serves both lists. It reaches 0 at the end of the ID loop and is
      // then reloaded from the stream for the names.
      ushort count = source.ReadUInt16();
      while(count != 0) {
        failsIDItems.Add(source.ReadUInt64());
        count = (ushort)(count - 1);
      }
      if(obj == null) {
        obj = new NGAckSendMail();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // failsName
      List<string> failsName = obj.failsName;
      List<string> failsNameItems = failsName;
      if(failsNameItems == null) {
        failsNameItems = new List<string>();
      }
      // Reloading count here is what moves decoding from the UInt64 IDs to the strings. For
      // example, counts of 2 and 1 read two UInt64 values and then one string.
      count = source.ReadUInt16();
      while(count != 0) {
        // Each ReadString result becomes one entry, appended after any names already in an
        // existing failsName list.
        failsNameItems.Add(source.ReadString());
        count = (ushort)(count - 1);
      }
      if(obj == null) {
        obj = new NGAckSendMail();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;
    }
    // NGAckShareInfo
    static void WriteNGAckShareInfo(NGAckShareInfo obj, proto::ProtoWriter dest) {
      // Exact-type check for NGAckShareInfo.
      if(obj.GetType() != typeof(NGAckShareInfo)) ThrowUnexpectedSubtype(typeof(NGAckShareInfo), obj.GetType());
      // shareOpen
      uint shareOpen = obj.shareOpen;
      // The whole message is two UInt32 values, shareOpen then shareStatus, with nothing after
      // them.
      proto::ProtoWriter.WriteUInt32(shareOpen, dest);
      // shareStatus
      uint shareStatus = obj.shareStatus;
      proto::ProtoWriter.WriteUInt32(shareStatus, dest);

    }
    static NGAckShareInfo ReadNGAckShareInfo(NGAckShareInfo obj, proto::ProtoReader source) {
      // A null obj becomes a new NGAckShareInfo, noted with the reader before the two reads.
      if(obj == null) {
        obj = new NGAckShareInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckShareInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // shareOpen
      uint intValue = source.ReadUInt32();
      obj.shareOpen = intValue;
      if(obj == null) {
        obj = new NGAckShareInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // shareStatus
      intValue = source.ReadUInt32();
      obj.shareStatus = intValue;
      if(obj == null) {
        obj = new NGAckShareInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;

    }
    // NGAckShopData
    static void WriteNGAckShopData(NGAckShopData obj, proto::ProtoWriter dest) {
      // Rejects any derived NGAckShopData before writing.
      if(obj.GetType() != typeof(NGAckShopData)) ThrowUnexpectedSubtype(typeof(NGAckShopData), obj.GetType());
      // nShopType
      ushort nShopType = obj.nShopType;
      // nShopType and nTimeOut are UInt16 and nMysteryFreeRefreshUsedCount is a single byte. These
      // widths must match ReadNGAckShopData, which uses shortValue for both 16-bit fields and
      // ReadByte for the count.
      proto::ProtoWriter.WriteUInt16(nShopType, dest);
      // nTimeOut
      ushort nTimeOut = obj.nTimeOut;
      proto::ProtoWriter.WriteUInt16(nTimeOut, dest);
      // nMysteryFreeRefreshUsedCount
      byte nMysteryFreeRefreshUsedCount = obj.nMysteryFreeRefreshUsedCount;
      proto::ProtoWriter.WriteByte(nMysteryFreeRefreshUsedCount, dest);
      // unItemList
      List<SanGuo.Protocol.NGAckShopItems> unItemList = obj.unItemList;
      if(unItemList != null) {
        int count = unItemList.Count;
        proto::ProtoWriter.WriteUInt16((ushort)count, dest);
        foreach(var item in unItemList) {
          // Each entry goes through WriteNGAckShopItems. That method refuses a derived
          // NGAckShopItems through its exact-type check and writes unItemID and nBuyCount as two
          // UInt32 values.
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
      ushort shortValue = source.ReadUInt16();
      obj.nShopType = shortValue;
      if(obj == null) {
        obj = new NGAckShopData();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // nTimeOut
      shortValue = source.ReadUInt16();
      obj.nTimeOut = shortValue;
      if(obj == null) {
        obj = new NGAckShopData();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // nMysteryFreeRefreshUsedCount
      byte nMysteryFreeRefreshUsedCount = source.ReadByte();
      obj.nMysteryFreeRefreshUsedCount = nMysteryFreeRefreshUsedCount;
      if(obj == null) {
        obj = new NGAckShopData();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // unItemList
      List<SanGuo.Protocol.NGAckShopItems> unItemList = obj.unItemList;
      // An existing unItemList is appended to, so entries from an earlier read stay in front of
      // the new ones.
      List<SanGuo.Protocol.NGAckShopItems> items = unItemList;
      if(items == null) {
        items = new List<SanGuo.Protocol.NGAckShopItems>();
      }
      ushort count = source.ReadUInt16();
      while(count != 0) {
        // ReadNGAckShopItems receives null, so it creates and notes a new entry on every
        // iteration. For example, a count of 2 consumes four UInt32 values, two per entry.
        items.Add(ReadNGAckShopItems(default(SanGuo.Protocol.NGAckShopItems), source));
        count = (ushort)(count - 1);
      }
      if(obj == null) {
        obj = new NGAckShopData();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;
    }
    // NGAckShoping
    static void WriteNGAckShoping(NGAckShoping obj, proto::ProtoWriter dest) {
      // Only exact NGAckShoping instances pass.
      if(obj.GetType() != typeof(NGAckShoping)) ThrowUnexpectedSubtype(typeof(NGAckShoping), obj.GetType());
      // nShopType
      ushort nShopType = obj.nShopType;
      // The layout is UInt16 nShopType, UInt32 unItemID, then UInt16 nBuyCount, with no list.
      proto::ProtoWriter.WriteUInt16(nShopType, dest);
      // unItemID
      uint unItemID = obj.unItemID;
      proto::ProtoWriter.WriteUInt32(unItemID, dest);
      // nBuyCount
      ushort nBuyCount = obj.nBuyCount;
      // nBuyCount is UInt16 here, while the field of the same name in NGAckShopItems is UInt32, so
      // a value moved between the two types has to fit in 0 to 65535.
      proto::ProtoWriter.WriteUInt16(nBuyCount, dest);
    }
    static NGAckShoping ReadNGAckShoping(NGAckShoping obj, proto::ProtoReader source) {
      // A null obj is replaced by a new, noted NGAckShoping before the three reads.
      if(obj == null) {
        obj = new NGAckShoping();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckShoping();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // nShopType
      ushort shortValue = source.ReadUInt16();
      obj.nShopType = shortValue;
      if(obj == null) {
        obj = new NGAckShoping();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // unItemID
      uint unItemID = source.ReadUInt32();
      obj.unItemID = unItemID;
      if(obj == null) {
        obj = new NGAckShoping();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // nBuyCount
      shortValue = source.ReadUInt16();
      obj.nBuyCount = shortValue;
      if(obj == null) {
        obj = new NGAckShoping();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;
    }
    // NGAckShopItems
    static void WriteNGAckShopItems(NGAckShopItems obj, proto::ProtoWriter dest) {
      // Exact-type check for shop entries. This is also what refuses a derived element inside an
      // NGAckShopData list.
      if(obj.GetType() != typeof(NGAckShopItems)) ThrowUnexpectedSubtype(typeof(NGAckShopItems), obj.GetType());
      // unItemID
      uint unItemID = obj.unItemID;
      // unItemID and nBuyCount are both written as UInt32, in that order.
      proto::ProtoWriter.WriteUInt32(unItemID, dest);
      // nBuyCount
      uint nBuyCount = obj.nBuyCount;
      proto::ProtoWriter.WriteUInt32(nBuyCount, dest);

    }
    static NGAckShopItems ReadNGAckShopItems(NGAckShopItems obj, proto::ProtoReader source) {
      // ReadNGAckShopData calls this method with null for each list element, so this branch
      // creates a new, noted entry every time. A non-null caller instance has both fields
      // overwritten.
      if(obj == null) {
        obj = new NGAckShopItems();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckShopItems();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // unItemID
      uint intValue = source.ReadUInt32();
      obj.unItemID = intValue;
      if(obj == null) {
        obj = new NGAckShopItems();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // nBuyCount
      intValue = source.ReadUInt32();
      obj.nBuyCount = intValue;
      if(obj == null) {
        obj = new NGAckShopItems();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;

    }
    // NGAckSingleRecordReport
    static void WriteNGAckSingleRecordReport(NGAckSingleRecordReport obj, proto::ProtoWriter dest) {
      // Rejects any subtype of NGAckSingleRecordReport.
      if(obj.GetType() != typeof(NGAckSingleRecordReport)) ThrowUnexpectedSubtype(typeof(NGAckSingleRecordReport), obj.GetType());
      // reportID
      ulong reportID = obj.reportID;
      // reportID is a UInt64 written before the report list.
      proto::ProtoWriter.WriteUInt64(reportID, dest);
      // report
      List<byte[]> report = obj.report;
      if(report != null) {
        int count = report.Count;
        proto::ProtoWriter.WriteUInt16((ushort)count, dest);
        foreach(var item in report) {
          // Each byte array in report is written through WriteBytes as one entry, and the reader
          // turns each back into a separate array.
          proto::ProtoWriter.WriteBytes(item, dest);
        }
      }

    }
    static NGAckSingleRecordReport ReadNGAckSingleRecordReport(NGAckSingleRecordReport obj, proto::ProtoReader source) {
      // With no supplied instance, a new NGAckSingleRecordReport is created and noted before
      // reportID is read.
      if(obj == null) {
        obj = new NGAckSingleRecordReport();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckSingleRecordReport();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // reportID
      ulong reportID = source.ReadUInt64();
      obj.reportID = reportID;
      if(obj == null) {
        obj = new NGAckSingleRecordReport();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // report
      List<byte[]> report = obj.report;
      // Decoded byte arrays are added after any arrays already present in an existing report list.
      List<byte[]> items = report;
      if(items == null) {
        items = new List<byte[]>();
      }
      ushort count = source.ReadUInt16();
      while(count != 0) {
        // AppendBytes is given no existing buffer, so each report entry is read into its own array
        // instead of being joined onto the previous one.
        items.Add(proto::ProtoReader.AppendBytes(default(byte[]), source));
        count = (ushort)(count - 1);
      }
      if(obj == null) {
        obj = new NGAckSingleRecordReport();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;

    }
    // NGAckSnowAwsQuestion
    static void WriteNGAckSnowAwsQuestion(NGAckSnowAwsQuestion obj, proto::ProtoWriter dest) {
      // Exact-type check for NGAckSnowAwsQuestion.
      if(obj.GetType() != typeof(NGAckSnowAwsQuestion)) ThrowUnexpectedSubtype(typeof(NGAckSnowAwsQuestion), obj.GetType());
      // questionid
      uint questionid = obj.questionid;
      // The message is three UInt32 values in the order questionid, anwsstatus, score. The reader
      // assigns them by position, so this order is the contract.
      proto::ProtoWriter.WriteUInt32(questionid, dest);
      // anwsstatus
      uint anwsstatus = obj.anwsstatus;
      proto::ProtoWriter.WriteUInt32(anwsstatus, dest);
      // score
      uint score = obj.score;
      proto::ProtoWriter.WriteUInt32(score, dest);

    }
    static NGAckSnowAwsQuestion ReadNGAckSnowAwsQuestion(NGAckSnowAwsQuestion obj, proto::ProtoReader source) {
      // A null obj becomes a new NGAckSnowAwsQuestion that is noted before the reads.
      if(obj == null) {
        obj = new NGAckSnowAwsQuestion();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckSnowAwsQuestion();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // questionid
      uint intValue = source.ReadUInt32();
      obj.questionid = intValue;
      if(obj == null) {
        obj = new NGAckSnowAwsQuestion();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // anwsstatus
      intValue = source.ReadUInt32();
      obj.anwsstatus = intValue;
      if(obj == null) {
        obj = new NGAckSnowAwsQuestion();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // score
      intValue = source.ReadUInt32();
      obj.score = intValue;
      if(obj == null) {
        obj = new NGAckSnowAwsQuestion();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;

    }
    // NGAckSnowBaseInfo
    static void WriteNGAckSnowBaseInfo(NGAckSnowBaseInfo obj, proto::ProtoWriter dest) {
      // Only an exact NGAckSnowBaseInfo is written.
      if(obj.GetType() != typeof(NGAckSnowBaseInfo)) ThrowUnexpectedSubtype(typeof(NGAckSnowBaseInfo), obj.GetType());
      // status
      uint status = obj.status;
      // Five UInt32 scalars come before the ques list. A new scalar has to be added to both
      // methods at the same position, because the reader locates each value only by how much of
      // the stream it has already consumed.
      proto::ProtoWriter.WriteUInt32(status, dest);
      // curquestid
      uint curquestid = obj.curquestid;
      proto::ProtoWriter.WriteUInt32(curquestid, dest);
      // curscore
      uint curscore = obj.curscore;
      proto::ProtoWriter.WriteUInt32(curscore, dest);
      // curremaintime
      uint curremaintime = obj.curremaintime;
      proto::ProtoWriter.WriteUInt32(curremaintime, dest);
      // curquesstatus
      uint curquesstatus = obj.curquesstatus;
      proto::ProtoWriter.WriteUInt32(curquesstatus, dest);
      // ques
      List<uint> ques = obj.ques;
      // A null ques list writes no count. An empty one writes 0.
      if(ques != null) {
        int count = ques.Count;
        proto::ProtoWriter.WriteUInt16((ushort)count, dest);
        foreach(var item in ques) {
          proto::ProtoWriter.WriteUInt32(item, dest);
        }
      }

    }
    static NGAckSnowBaseInfo ReadNGAckSnowBaseInfo(NGAckSnowBaseInfo obj, proto::ProtoReader source) {
      // A null obj is replaced by a new, noted NGAckSnowBaseInfo before the five scalars are read.
      if(obj == null) {
        obj = new NGAckSnowBaseInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      if(obj == null) {
        obj = new NGAckSnowBaseInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // status
      uint intValue = source.ReadUInt32();
      obj.status = intValue;
      if(obj == null) {
        obj = new NGAckSnowBaseInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // curquestid
      intValue = source.ReadUInt32();
      obj.curquestid = intValue;
      if(obj == null) {
        obj = new NGAckSnowBaseInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // curscore
      intValue = source.ReadUInt32();
      obj.curscore = intValue;
      if(obj == null) {
        obj = new NGAckSnowBaseInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // curremaintime
      intValue = source.ReadUInt32();
      obj.curremaintime = intValue;
      if(obj == null) {
        obj = new NGAckSnowBaseInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // curquesstatus
      intValue = source.ReadUInt32();
      obj.curquesstatus = intValue;
      if(obj == null) {
        obj = new NGAckSnowBaseInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      // ques
      List<uint> ques = obj.ques;
      // Values are appended to an existing ques list, after any entries already there.
      List<uint> items = ques;
      if(items == null) {
        items = new List<uint>();
      }
      ushort count = source.ReadUInt16();
      while(count != 0) {
        // ques elements are bare UInt32 values read straight from the stream, with no nested
        // reader. A count of 3 consumes three UInt32 values.
        items.Add(source.ReadUInt32());
        count = (ushort)(count - 1);
      }
      if(obj == null) {
        obj = new NGAckSnowBaseInfo();
        proto::ProtoReader.NoteObject(obj, source);
      }
      return obj;

    }
    // NGAckSpecialShopList
    static void WriteNGAckSpecialShopList(NGAckSpecialShopList obj, proto::ProtoWriter dest) {
      // Refuses a derived NGAckSpecialShopList, as the other writers do.
      if(obj.GetType() != typeof(NGAckSpecialShopList)) ThrowUnexpectedSubtype(typeof(NGAckSpecialShopList), obj.GetType());
      // unType
      uint unType = obj.unType;
      // Three UInt32 values, unType, unRemainRereshCount and unRemianTimestamp, come before the
      // shop item list, in that order.
      proto::ProtoWriter.WriteUInt32(unType, dest);
      // unRemainRereshCount
      uint unRemainRereshCount = obj.unRemainRereshCount;
      proto::ProtoWriter.WriteUInt32(unRemainRereshCount, dest);
      // unRemianTimestamp
      uint unRemianTimestamp = obj.unRemianTimestamp;
      proto::ProtoWriter.WriteUInt32(unRemianTimestamp, dest);
      // ShopItemList
      List<SanGuo.Protocol.TSpecialShopping> shopItemList = obj.ShopItemList;
      // A non-null ShopItemList gets a UInt16 count, then each TSpecialShopping entry is written
      // through WriteTSpecialShopping in list order. A null list writes nothing.
      if(shopItemList != null) {
        int count = shopItemList.Count;
        proto::ProtoWriter.WriteUInt16((ushort)count, dest);
        foreach(var item in shopItemList) {
          WriteTSpecialShopping(item, dest);
        }
      }

    }
  }
}
