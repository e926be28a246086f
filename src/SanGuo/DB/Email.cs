/*
 * Protobuf-net contract for a record of a required integer ID and four required strings:
 * ClientRule, Content, SenderName and Titile. Each property only stores and returns its field, so
 * the strings are carried as given with no parsing or checks.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Email")]
  [Serializable]
  public class Email : IExtensible {
    private int _ID;
    private string _ClientRule;
    private string _Content;
    private string _SenderName;
    private string _Titile;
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
    [ProtoMember(3, IsRequired = true, Name=@"Content", DataFormat = DataFormat.Default)]
    public string Content {
      get {
        return _Content;
      }
      set {
        _Content = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"SenderName", DataFormat = DataFormat.Default)]
    public string SenderName {
      get {
        return _SenderName;
      }
      set {
        _SenderName = value;
      }
    }
    /// <summary>
    /// Tag 5 is what the wire format matches on; the Name value Titile shows only in schema or
    /// name-based output, so renaming the property alone leaves stored data readable.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name=@"Titile", DataFormat = DataFormat.Default)]
    public string Titile {
      get {
        return _Titile;
      }
      set {
        _Titile = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
