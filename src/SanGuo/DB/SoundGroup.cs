/*
 * Describes one record for protobuf-net with a required ID (tag 1), a required float (tag 2) and
 * two integer lists, Probablity and SoundList (tags 3 and 4). The lists are independent repeated
 * fields; nothing here links their lengths or positions.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"SoundGroup")]
  [Serializable]
  public class SoundGroup : IExtensible {
    private int _ID;
    private float _ActionList;
    private readonly List<int> _Probablity = new List<int>();
    private readonly List<int> _SoundList = new List<int>();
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
    [ProtoMember(2, IsRequired = true, Name=@"ActionList", DataFormat = DataFormat.FixedSize)]
    public float ActionList {
      get {
        return _ActionList;
      }
      set {
        _ActionList = value;
      }
    }
    /// <summary>
    /// Not packed, so each element is written with its own tag; an empty list writes nothing.
    /// </summary>
    [ProtoMember(3, Name=@"Probablity", DataFormat = DataFormat.TwosComplement)]
    public List<int> Probablity {
      get {
        return _Probablity;
      }
    }
    [ProtoMember(4, Name=@"SoundList", DataFormat = DataFormat.TwosComplement)]
    public List<int> SoundList {
      get {
        return _SoundList;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
