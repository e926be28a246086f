/*
 * Holds one Form record as a protobuf-net message with four required scalar fields under tags 1 to
 * 4. An extension object keeps any fields read with tags the class does not declare, so they are
 * written back out rather than dropped. The properties only store and return their values and
 * check nothing.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Form")]
  [Serializable]
  public class Form : IExtensible {
    private int _ID;
    private string _FormLockDescID;
    private int _FormNum;
    private int _RoleLevel;
    private IExtension extensionObject;

    /// <summary>
    /// Required makes protobuf-net write this tag even when the value is 0, so an ID of 0 still
    /// appears on the wire as the bytes 08 00.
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
    [ProtoMember(2, IsRequired = true, Name=@"FormLockDescID", DataFormat = DataFormat.Default)]
    public string FormLockDescID {
      get {
        return _FormLockDescID;
      }
      set {
        _FormLockDescID = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"FormNum", DataFormat = DataFormat.TwosComplement)]
    public int FormNum {
      get {
        return _FormNum;
      }
      set {
        _FormNum = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"RoleLevel", DataFormat = DataFormat.TwosComplement)]
    public int RoleLevel {
      get {
        return _RoleLevel;
      }
      set {
        _RoleLevel = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
