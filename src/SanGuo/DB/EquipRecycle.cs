/*
 * Protobuf-net contract for a record of four required integers, ID, Job, Part and Star, at tags 1
 * to 4, with no checks on their values. Being required, all four are written even at zero, so a
 * fresh instance serializes to four one-byte keys, each followed by a zero byte, eight bytes in
 * all.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"EquipRecycle")]
  [Serializable]
  public class EquipRecycle : IExtensible {
    private int _ID;
    private int _Job;
    private int _Part;
    private int _Star;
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
    [ProtoMember(2, IsRequired = true, Name=@"Job", DataFormat = DataFormat.TwosComplement)]
    public int Job {
      get {
        return _Job;
      }
      set {
        _Job = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"Part", DataFormat = DataFormat.TwosComplement)]
    public int Part {
      get {
        return _Part;
      }
      set {
        _Part = value;
      }
    }
    /// <summary>
    /// Star at tag 4 encodes as a key byte then a varint; a Star of 5 takes two bytes in total.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"Star", DataFormat = DataFormat.TwosComplement)]
    public int Star {
      get {
        return _Star;
      }
      set {
        _Star = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
