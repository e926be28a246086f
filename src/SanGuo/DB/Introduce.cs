/*
 * Holds one record linking an ID to a guide ID and an index, all as required varint integers under
 * tags 1 to 3. Unrecognised tags are kept in the extension object.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Introduce")]
  [Serializable]
  public class Introduce : IExtensible {
    private int _ID;
    private int _GuideID;
    private int _Index;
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
    [ProtoMember(2, IsRequired = true, Name=@"GuideID", DataFormat = DataFormat.TwosComplement)]
    public int GuideID {
      get {
        return _GuideID;
      }
      set {
        _GuideID = value;
      }
    }
    /// <summary>
    /// No range is checked on set, so a negative Index is stored as given and costs ten bytes on
    /// the wire under TwosComplement.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"Index", DataFormat = DataFormat.TwosComplement)]
    public int Index {
      get {
        return _Index;
      }
      set {
        _Index = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
