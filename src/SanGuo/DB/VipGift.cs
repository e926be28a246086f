/*
 * A table row that joins an ID to three other int ids: DailyGiftID, FreeGiftID and ShopID.
 * protobuf-net reads and writes each member by its tag, 1 to 4. Fields it does not recognize go
 * into the extension object, so a round trip keeps them.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"VipGift")]
  [Serializable]
  public class VipGift : IExtensible {
    private int _ID;
    private int _DailyGiftID;
    private int _FreeGiftID;
    private int _ShopID;
    private IExtension extensionObject;

    /// <summary>
    /// IsRequired makes protobuf-net write this field even when it is zero. Under TwosComplement a
    /// negative value takes ten bytes on the wire.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID {
      get {
        return _ID;
      }
      set {
        _ID = value;
      }
    }
    [ProtoMember(2, IsRequired = true, Name=@"DailyGiftID", DataFormat = DataFormat.TwosComplement)]
    public int DailyGiftID {
      get {
        return _DailyGiftID;
      }
      set {
        _DailyGiftID = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"FreeGiftID", DataFormat = DataFormat.TwosComplement)]
    public int FreeGiftID {
      get {
        return _FreeGiftID;
      }
      set {
        _FreeGiftID = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"ShopID", DataFormat = DataFormat.TwosComplement)]
    public int ShopID {
      get {
        return _ShopID;
      }
      set {
        _ShopID = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
