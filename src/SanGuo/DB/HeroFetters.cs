/*
 * A protobuf-net message mixing required scalar fields with four repeated fields: two string lists
 * and two integer lists. The lists are get-only and created with the object, so the serializer
 * fills them in place instead of assigning new ones. Unknown fields are held in the extension
 * object.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"HeroFetters")]
  [Serializable]
  public class HeroFetters : IExtensible {
    private int _ID;
    /// <summary>
    /// Readonly and initialized here, so Effect is never null; deserializing into an instance that
    /// already holds items appends to them rather than replacing them.
    /// </summary>
    private readonly List<string> _Effect = new List<string>();
    private readonly List<string> _EffectDes = new List<string>();
    private int _FettersID;
    private int _FettersStar;
    private readonly List<int> _HeroMain = new List<int>();
    private readonly List<int> _HeroStar = new List<int>();
    private string _FettersDes;
    private string _FettersNam;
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
    /// A repeated field without IsRequired: an empty list writes nothing, and each element is
    /// written on its own under tag 2.
    /// </summary>
    [ProtoMember(2, Name=@"Effect", DataFormat = DataFormat.Default)]
    public List<string> Effect {
      get {
        return _Effect;
      }
    }
    [ProtoMember(3, Name=@"EffectDes", DataFormat = DataFormat.Default)]
    public List<string> EffectDes {
      get {
        return _EffectDes;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"FettersID", DataFormat = DataFormat.TwosComplement)]
    public int FettersID {
      get {
        return _FettersID;
      }
      set {
        _FettersID = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"FettersStar", DataFormat = DataFormat.TwosComplement)]
    public int FettersStar {
      get {
        return _FettersStar;
      }
      set {
        _FettersStar = value;
      }
    }
    /// <summary>
    /// Not packed, since IsPacked is unset, so each integer is written with its own tag 6 followed
    /// by its varint.
    /// </summary>
    [ProtoMember(6, Name=@"HeroMain", DataFormat = DataFormat.TwosComplement)]
    public List<int> HeroMain {
      get {
        return _HeroMain;
      }
    }
    [ProtoMember(7, Name=@"HeroStar", DataFormat = DataFormat.TwosComplement)]
    public List<int> HeroStar {
      get {
        return _HeroStar;
      }
    }
    [ProtoMember(8, IsRequired = true, Name=@"FettersDes", DataFormat = DataFormat.Default)]
    public string FettersDes {
      get {
        return _FettersDes;
      }
      set {
        _FettersDes = value;
      }
    }
    [ProtoMember(9, IsRequired = true, Name=@"FettersNam", DataFormat = DataFormat.Default)]
    public string FettersNam {
      get {
        return _FettersNam;
      }
      set {
        _FettersNam = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
