/*
 * Holds a required integer ID (tag 1), two required strings ClientRule and LanguageID (tags 2 and
 * 3), and a repeated integer field OpenTime (tag 4) for protobuf-net.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"TaskType")]
  [Serializable]
  public class TaskType : IExtensible {
    private int _ID;
    private string _ClientRule;
    /// <summary>
    /// LanguageID is declared as a string, so it is stored as text, not as an integer like the ID
    /// fields.
    /// </summary>
    private string _LanguageID;
    /// <summary>
    /// Getter-only; deserialized values are added to this list, which stays empty when the input
    /// has no tag 4.
    /// </summary>
    private readonly List<int> _OpenTime = new List<int>();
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
    [ProtoMember(2, IsRequired = true, Name=@"ClientRule", DataFormat = DataFormat.Default)]
    public string ClientRule {
      get {
        return _ClientRule;
      }
      set {
        _ClientRule = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"LanguageID", DataFormat = DataFormat.Default)]
    public string LanguageID {
      get {
        return _LanguageID;
      }
      set {
        _LanguageID = value;
      }
    }
    [ProtoMember(4, Name=@"OpenTime", DataFormat = DataFormat.TwosComplement)]
    public List<int> OpenTime {
      get {
        return _OpenTime;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
