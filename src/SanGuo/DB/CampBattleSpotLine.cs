/*
 * Row of the CampBattleSpotLine table: an int ID and a LineSpot list of IDCount messages, read and
 * written by protobuf-net under tags 1 and 2.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"CampBattleSpotLine")]
  [Serializable]
  public class CampBattleSpotLine : IExtensible {
    private int _ID;
    private readonly List<global::SanGuo.DB.IDCount> _LineSpot = new List<global::SanGuo.DB.IDCount>();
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
    /// Not marked required: an empty list writes no field, and reading appends each repeated entry
    /// to the list the getter returns.
    /// </summary>
    [ProtoMember(2, Name=@"LineSpot", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> LineSpot {
      get {
        return _LineSpot;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
