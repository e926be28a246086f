/*
 * Holds one row as a protobuf-net message of four required fields: ID and GiftOpenLv as varint
 * ints, and Icon and Name as strings. All four are written on every serialization. The strings
 * stay null until set, since their fields have no initializer.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"SkillGift")]
  [Serializable]
  public class SkillGift : IExtensible {
    private int _ID;
    private int _GiftOpenLv;
    private string _Icon;
    private string _Name;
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
    /// No range is enforced, so 0 or a negative level is stored and serialized as given.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"GiftOpenLv", DataFormat = DataFormat.TwosComplement)]
    public int GiftOpenLv {
      get {
        return _GiftOpenLv;
      }
      set {
        _GiftOpenLv = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"Icon", DataFormat = DataFormat.Default)]
    public string Icon {
      get {
        return _Icon;
      }
      set {
        _Icon = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
    public string Name {
      get {
        return _Name;
      }
      set {
        _Name = value;
      }
    }
    /// <summary>
    /// Undeclared fields read from the wire are kept here and written out again on serialization.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
