using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"GuideSubStep")]
  [Serializable]
  public class GuideSubStep : IExtensible {
    private int _ID;
    private string _HandPosAndSize;
    private int _OpenLV;
    private int _Remember;
    private int _ShowBG;
    private int _Sound;
    private readonly List<string> _Tips = new List<string>();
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
    [ProtoMember(2, IsRequired = true, Name=@"HandPosAndSize", DataFormat = DataFormat.Default)]
    public string HandPosAndSize {
      get {
        return _HandPosAndSize;
      }
      set {
        _HandPosAndSize = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"OpenLV", DataFormat = DataFormat.TwosComplement)]
    public int OpenLV {
      get {
        return _OpenLV;
      }
      set {
        _OpenLV = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"Remember", DataFormat = DataFormat.TwosComplement)]
    public int Remember {
      get {
        return _Remember;
      }
      set {
        _Remember = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"ShowBG", DataFormat = DataFormat.TwosComplement)]
    public int ShowBG {
      get {
        return _ShowBG;
      }
      set {
        _ShowBG = value;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"Sound", DataFormat = DataFormat.TwosComplement)]
    public int Sound {
      get {
        return _Sound;
      }
      set {
        _Sound = value;
      }
    }
    [ProtoMember(7, Name=@"Tips", DataFormat = DataFormat.Default)]
    public List<string> Tips {
      get {
        return _Tips;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
