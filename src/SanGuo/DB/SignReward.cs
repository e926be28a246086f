/*
 * Holds one row as a protobuf-net message with a required ID, Days, HeroShow and Month, a list of
 * nested IDCount entries in ItemReward, and a repeated int list, VipTimes. Both lists are created
 * with the object and exposed only through getters, so deserialization fills them in place. Fields
 * this class does not declare are kept through the extension object across a round trip.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"SignReward")]
  [Serializable]
  public class SignReward : IExtensible {
    private int _ID;
    private int _Days;
    private int _HeroShow;
    private readonly List<global::SanGuo.DB.IDCount> _ItemReward = new List<global::SanGuo.DB.IDCount>();
    private int _Month;
    private readonly List<int> _VipTimes = new List<int>();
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
    [ProtoMember(2, IsRequired = true, Name=@"Days", DataFormat = DataFormat.TwosComplement)]
    public int Days {
      get {
        return _Days;
      }
      set {
        _Days = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"HeroShow", DataFormat = DataFormat.TwosComplement)]
    public int HeroShow {
      get {
        return _HeroShow;
      }
      set {
        _HeroShow = value;
      }
    }
    /// <summary>
    /// Each IDCount is serialized as its own length-prefixed sub-message under field 4.
    /// </summary>
    [ProtoMember(4, Name=@"ItemReward", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> ItemReward {
      get {
        return _ItemReward;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"Month", DataFormat = DataFormat.TwosComplement)]
    public int Month {
      get {
        return _Month;
      }
      set {
        _Month = value;
      }
    }
    /// <summary>
    /// Encoded unpacked, as one tag and one varint per element, in list order.
    /// </summary>
    [ProtoMember(6, Name=@"VipTimes", DataFormat = DataFormat.TwosComplement)]
    public List<int> VipTimes {
      get {
        return _VipTimes;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
