/*
 * Message with an integer ID under tag 1 and a repeated integer Value under tag 2, laid out like
 * MineBase under a different message name.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Parameters")]
  [Serializable]
  public class Parameters : IExtensible {
    private int _ID;
    private readonly List<int> _Value = new List<int>();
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
    /// Without IsPacked, each Value element is written as its own tagged varint, and an empty list
    /// writes nothing for tag 2.
    /// </summary>
    [ProtoMember(2, Name=@"Value", DataFormat = DataFormat.TwosComplement)]
    public List<int> Value {
      get {
        return _Value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
