/*
 * Holds one row as a protobuf-net message: a required ID, ResetTime and ShopID plus a repeated int
 * list, CostType. Field numbers 1 to 4 identify the data on the wire, so renaming a property keeps
 * old data readable while renumbering a field does not.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"ShopReset")]
  [Serializable]
  public class ShopReset : IExtensible {
    private int _ID;
    private readonly List<int> _CostType = new List<int>();
    private int _ResetTime;
    private int _ShopID;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID {
      get {
        return _ID;
      }
      set {
        _ID = value;
      }
    }
    /// <summary>
    /// Written unpacked, as one tagged varint per element. An empty list writes nothing, so an
    /// empty list and an absent field decode the same way.
    /// </summary>
    [ProtoMember(2, Name=@"CostType", DataFormat = DataFormat.TwosComplement)]
    public List<int> CostType {
      get {
        return _CostType;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"ResetTime", DataFormat = DataFormat.TwosComplement)]
    public int ResetTime {
      get {
        return _ResetTime;
      }
      set {
        _ResetTime = value;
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
