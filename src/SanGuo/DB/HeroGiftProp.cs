/*
 * A protobuf-net message of six required fields, three integers and three strings, numbered 1 to
 * 6. It is serialized through its attributes, with unknown fields retained in the extension
 * object.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"HeroGiftProp")]
  [Serializable]
  public class HeroGiftProp : IExtensible {
    private int _ID;
    private string _DesID;
    private int _GiftLv;
    private int _GiftPropLv;
    private string _Icon;
    private string _NameID;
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
    /// DesID and NameID are strings despite their names, so they are written as length-prefixed
    /// UTF-8, not as varints like ID.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"DesID", DataFormat = DataFormat.Default)]
    public string DesID {
      get {
        return _DesID;
      }
      set {
        _DesID = value;
      }
    }
    /// <summary>
    /// GiftLv and GiftPropLv are separate varint fields 3 and 4; a negative value in either costs
    /// ten bytes on the wire.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"GiftLv", DataFormat = DataFormat.TwosComplement)]
    public int GiftLv {
      get {
        return _GiftLv;
      }
      set {
        _GiftLv = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"GiftPropLv", DataFormat = DataFormat.TwosComplement)]
    public int GiftPropLv {
      get {
        return _GiftPropLv;
      }
      set {
        _GiftPropLv = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"Icon", DataFormat = DataFormat.Default)]
    public string Icon {
      get {
        return _Icon;
      }
      set {
        _Icon = value;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"NameID", DataFormat = DataFormat.Default)]
    public string NameID {
      get {
        return _NameID;
      }
      set {
        _NameID = value;
      }
    }
    /// <summary>
    /// Returns the stored extension, allocating it on first request only when createIfMissing is
    /// true; otherwise it may return null.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
