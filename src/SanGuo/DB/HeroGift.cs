/*
 * A protobuf-net message of nine required fields, six integers and three strings, numbered 1 to 9.
 * Every integer is written on serialization even when it holds 0. Fields unknown to this class are
 * stored in the extension object, so rewriting the message keeps them.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"HeroGift")]
  [Serializable]
  public class HeroGift : IExtensible {
    /// <summary>
    /// Integer backing fields start at 0 until set or deserialized, so a freshly constructed
    /// HeroGift serializes zeros for them.
    /// </summary>
    private int _ID;
    private int _Cost;
    private int _GiftSkillID;
    private int _GiftType;
    private string _Icon;
    private int _Need;
    private string _Show;
    private string _SkillName;
    private int _GiftID;
    private IExtension extensionObject;

    /// <summary>
    /// ID is field 1 and GiftID is field 9; they are distinct values on the wire, and this class
    /// does not derive either one from the other.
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
    [ProtoMember(2, IsRequired = true, Name=@"Cost", DataFormat = DataFormat.TwosComplement)]
    public int Cost {
      get {
        return _Cost;
      }
      set {
        _Cost = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"GiftSkillID", DataFormat = DataFormat.TwosComplement)]
    public int GiftSkillID {
      get {
        return _GiftSkillID;
      }
      set {
        _GiftSkillID = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"GiftType", DataFormat = DataFormat.TwosComplement)]
    public int GiftType {
      get {
        return _GiftType;
      }
      set {
        _GiftType = value;
      }
    }
    /// <summary>
    /// Icon, Show and SkillName are each written as a length prefix followed by UTF-8 bytes.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name=@"Icon", DataFormat = DataFormat.Default)]
    public string Icon {
      get {
        return _Icon;
      }
      set {
        _Icon = value;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"Need", DataFormat = DataFormat.TwosComplement)]
    public int Need {
      get {
        return _Need;
      }
      set {
        _Need = value;
      }
    }
    [ProtoMember(7, IsRequired = true, Name=@"Show", DataFormat = DataFormat.Default)]
    public string Show {
      get {
        return _Show;
      }
      set {
        _Show = value;
      }
    }
    [ProtoMember(8, IsRequired = true, Name=@"SkillName", DataFormat = DataFormat.Default)]
    public string SkillName {
      get {
        return _SkillName;
      }
      set {
        _SkillName = value;
      }
    }
    [ProtoMember(9, IsRequired = true, Name=@"GiftID", DataFormat = DataFormat.TwosComplement)]
    public int GiftID {
      get {
        return _GiftID;
      }
      set {
        _GiftID = value;
      }
    }
    /// <summary>
    /// The explicit implementation keeps GetExtensionObject off the public surface; protobuf-net
    /// reaches it through the interface.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
