/*
 * Match row as a protobuf-net message: the required integers ID, Divisiontype and Rank, plus a
 * repeated integer list Hide under tag 3.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"PeakArenaMatch")]
  [Serializable]
  public class PeakArenaMatch : IExtensible {
    private int _ID;
    private int _Divisiontype;
    private readonly List<int> _Hide = new List<int>();
    private int _Rank;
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
    [ProtoMember(2, IsRequired = true, Name=@"Divisiontype", DataFormat = DataFormat.TwosComplement)]
    public int Divisiontype {
      get {
        return _Divisiontype;
      }
      set {
        _Divisiontype = value;
      }
    }
    /// <summary>
    /// Hide is not packed, so each integer is written with its own tag; a list of 3 small values
    /// costs three one-byte tags plus three varints.
    /// </summary>
    [ProtoMember(3, Name=@"Hide", DataFormat = DataFormat.TwosComplement)]
    public List<int> Hide {
      get {
        return _Hide;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"Rank", DataFormat = DataFormat.TwosComplement)]
    public int Rank {
      get {
        return _Rank;
      }
      set {
        _Rank = value;
      }
    }
    /// <summary>
    /// Fields this class does not declare are held in extensionObject while reading and written
    /// back on save.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
