/*
 * A protobuf-net message with an integer ID, a repeated list of integers and two required strings,
 * with unknown fields held in the extension object.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"HeroLabel")]
  [Serializable]
  public class HeroLabel : IExtensible {
    private int _ID;
    /// <summary>
    /// Get-only and pre-created: an empty Hero list writes nothing, deserialization appends each
    /// varint read under tag 2, and duplicates are kept as they come.
    /// </summary>
    private readonly List<int> _Hero = new List<int>();
    private string _LabelIcon;
    private string _LabelName;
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
    /// Unpacked, so each integer carries its own tag.
    /// </summary>
    [ProtoMember(2, Name=@"Hero", DataFormat = DataFormat.TwosComplement)]
    public List<int> Hero {
      get {
        return _Hero;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"LabelIcon", DataFormat = DataFormat.Default)]
    public string LabelIcon {
      get {
        return _LabelIcon;
      }
      set {
        _LabelIcon = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"LabelName", DataFormat = DataFormat.Default)]
    public string LabelName {
      get {
        return _LabelName;
      }
      set {
        _LabelName = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
