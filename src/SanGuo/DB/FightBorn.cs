/*
 * Protobuf-net contract with a required integer ID and a repeated integer list MonsterBorn that
 * starts empty and grows by appending when data is read.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"FightBorn")]
  [Serializable]
  public class FightBorn : IExtensible {
    private int _ID;
    private readonly List<int> _MonsterBorn = new List<int>();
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
    /// Unpacked: each element carries its own tag 2 key, and element order on the wire follows the
    /// list order.
    /// </summary>
    [ProtoMember(2, Name=@"MonsterBorn", DataFormat = DataFormat.TwosComplement)]
    public List<int> MonsterBorn {
      get {
        return _MonsterBorn;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
