/*
 * Message with an integer ID and a repeated integer list named Type under tags 1 and 2; here Type
 * is a list, unlike the scalar Type in Pay.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"PowerSet")]
  [Serializable]
  public class PowerSet : IExtensible {
    private int _ID;
    private readonly List<int> _Type = new List<int>();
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
    /// The list has only a getter and is filled in place, so merging more data into the same
    /// instance appends to it.
    /// </summary>
    [ProtoMember(2, Name=@"Type", DataFormat = DataFormat.TwosComplement)]
    public List<int> Type {
      get {
        return _Type;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
