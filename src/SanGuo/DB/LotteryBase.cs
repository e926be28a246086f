/*
 * An ID paired with a required float, the float stored as four fixed-size bytes under tag 2.
 * Unknown tags go to the extension object.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"LotteryBase")]
  [Serializable]
  public class LotteryBase : IExtensible {
    private int _ID;
    private float _Value;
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
    /// Always five bytes on the wire, key 15 plus four, whatever the float's value, since FixedSize
    /// uses no varint.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"Value", DataFormat = DataFormat.FixedSize)]
    public float Value {
      get {
        return _Value;
      }
      set {
        _Value = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
