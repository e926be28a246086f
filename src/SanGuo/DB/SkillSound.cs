/*
 * Holds one row as a protobuf-net message keyed by a string ID, with two readonly lists, Delay as
 * floats and SoundID as ints, that decoding fills in place.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"SkillSound")]
  [Serializable]
  public class SkillSound : IExtensible {
    private string _ID;
    private readonly List<float> _Delay = new List<float>();
    private readonly List<int> _SoundID = new List<int>();
    private IExtension extensionObject;

    /// <summary>
    /// Unlike the int IDs of the other rows, this ID is a string, so it is written length-prefixed
    /// and stays null until set.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.Default)]
    public string ID {
      get {
        return _ID;
      }
      set {
        _ID = value;
      }
    }
    /// <summary>
    /// Delay and SoundID are separate fields, and nothing here ties their lengths together.
    /// </summary>
    [ProtoMember(2, Name=@"Delay", DataFormat = DataFormat.FixedSize)]
    public List<float> Delay {
      get {
        return _Delay;
      }
    }
    [ProtoMember(3, Name=@"SoundID", DataFormat = DataFormat.TwosComplement)]
    public List<int> SoundID {
      get {
        return _SoundID;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
