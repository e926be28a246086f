/*
 * Holds a required integer Id at tag 1 and a repeated integer field Value2 at tag 2 for
 * protobuf-net.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"StarCondition")]
  [Serializable]
  public class StarCondition : IExtensible {
    private int _Id;
    private readonly List<int> _Value2 = new List<int>();
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = DataFormat.TwosComplement)]
    public int Id {
      get {
        return _Id;
      }
      set {
        _Id = value;
      }
    }
    /// <summary>
    /// Only a getter exists, so deserialized elements are appended to this list; an empty list
    /// writes no bytes.
    /// </summary>
    [ProtoMember(2, Name=@"Value2", DataFormat = DataFormat.TwosComplement)]
    public List<int> Value2 {
      get {
        return _Value2;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
