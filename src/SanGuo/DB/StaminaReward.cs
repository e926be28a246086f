/*
 * Combines a required ID (tag 1) with three lists for protobuf-net: two integer lists, Level and
 * LuckyValue, and a list of IDCount entries, ShowItemBoxID. The lists are separate repeated
 * fields, and this code does no length check between them.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"StaminaReward")]
  [Serializable]
  public class StaminaReward : IExtensible {
    private int _ID;
    private readonly List<int> _Level = new List<int>();
    private readonly List<int> _LuckyValue = new List<int>();
    private readonly List<global::SanGuo.DB.IDCount> _ShowItemBoxID = new List<global::SanGuo.DB.IDCount>();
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
    [ProtoMember(2, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public List<int> Level {
      get {
        return _Level;
      }
    }
    [ProtoMember(3, Name=@"LuckyValue", DataFormat = DataFormat.TwosComplement)]
    public List<int> LuckyValue {
      get {
        return _LuckyValue;
      }
    }
    /// <summary>
    /// DataFormat.Default lets each IDCount element be serialized by that type's own protobuf-net
    /// rules. Like the other lists, it is filled by adding to the existing instance.
    /// </summary>
    [ProtoMember(4, Name=@"ShowItemBoxID", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> ShowItemBoxID {
      get {
        return _ShowItemBoxID;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
