/*
 * Row of the CampBattleSpot table as a protobuf-net message: an int ID and two required strings,
 * CityIcon and CityNameLang, under tags 1 to 3.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"CampBattleSpot")]
  [Serializable]
  public class CampBattleSpot : IExtensible {
    private int _ID;
    private string _CityIcon;
    private string _CityNameLang;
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
    /// DataFormat.Default writes the string as length-prefixed UTF-8.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"CityIcon", DataFormat = DataFormat.Default)]
    public string CityIcon {
      get {
        return _CityIcon;
      }
      set {
        _CityIcon = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"CityNameLang", DataFormat = DataFormat.Default)]
    public string CityNameLang {
      get {
        return _CityNameLang;
      }
      set {
        _CityNameLang = value;
      }
    }
    /// <summary>
    /// Unknown tags met while reading are stored in extensionObject, created on first need when
    /// createIfMissing is true, so they survive a later write.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
