/*
 * Holds one growing table row of four required ints, each varint-encoded and always written
 * because IsRequired is set, so a zero still appears on the wire; the extension object carries any
 * field this class lacks.
 */
using ProtoBuf;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Growing")]
  [Serializable]
  public class Growing : IExtensible {
    private int _ID;
    private int _Prob;
    private int _Weight;
    private int _Plus;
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
    /// Prob and Weight are plain ints with no range check here; a negative value still round-trips,
    /// though under TwosComplement it costs ten bytes.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"Prob", DataFormat = DataFormat.TwosComplement)]
    public int Prob {
      get {
        return _Prob;
      }
      set {
        _Prob = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"Weight", DataFormat = DataFormat.TwosComplement)]
    public int Weight {
      get {
        return _Weight;
      }
      set {
        _Weight = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"Plus", DataFormat = DataFormat.TwosComplement)]
    public int Plus {
      get {
        return _Plus;
      }
      set {
        _Plus = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
