/*
 * Holds one fund table row for protobuf-net: a required ID and Rewardlevel plus a repeated list of
 * IDCount awards, with fields this class does not declare kept in the extension object so they
 * survive a read and rewrite.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Fund")]
  [Serializable]
  public class Fund : IExtensible {
    private int _ID;
    private int _Rewardlevel;
    private readonly List<global::SanGuo.DB.IDCount> _AwardItem = new List<global::SanGuo.DB.IDCount>();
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
    [ProtoMember(2, IsRequired = true, Name=@"Rewardlevel", DataFormat = DataFormat.TwosComplement)]
    public int Rewardlevel {
      get {
        return _Rewardlevel;
      }
      set {
        _Rewardlevel = value;
      }
    }
    /// <summary>
    /// The list has no setter, so protobuf-net fills the field-initialized list in place; it is
    /// never null, and a row without tag 3 reads back with an empty list.
    /// </summary>
    [ProtoMember(3, Name=@"AwardItem", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> AwardItem {
      get {
        return _AwardItem;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
