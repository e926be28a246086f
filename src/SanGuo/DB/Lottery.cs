/*
 * Same layout as LoginLottery under the contract name Lottery: ID, Largest and VIP as required
 * varints plus a tag-2 list of ID/count pairs.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Lottery")]
  [Serializable]
  public class Lottery : IExtensible {
    private int _ID;
    /// <summary>
    /// Deserialization adds elements to this list rather than assigning a new one, so its contents
    /// grow if the object is read into more than once.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _Cost = new List<global::SanGuo.DB.IDCount>();
    private int _Largest;
    private int _VIP;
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
    [ProtoMember(2, Name=@"Cost", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> Cost {
      get {
        return _Cost;
      }
    }
    /// <summary>
    /// Required, so Largest is written even at 0, as 18 00.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"Largest", DataFormat = DataFormat.TwosComplement)]
    public int Largest {
      get {
        return _Largest;
      }
      set {
        _Largest = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"VIP", DataFormat = DataFormat.TwosComplement)]
    public int VIP {
      get {
        return _VIP;
      }
      set {
        _VIP = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
