/*
 * Describes one gem cell row for protobuf-net: the cell id, a UI type string, the list of gem ids
 * the cell accepts and a tip string, with undeclared fields kept in the extension object.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContractAttribute(Name=@"GemCellType")]
  [Serializable]
  public class GemCellType : IExtensible {
    private int _CellId;
    private string _UIType;
    private readonly List<int> _AvailableGem = new List<int>();
    private string _Tips;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = true, Name=@"CellId", DataFormat = DataFormat.TwosComplement)]
    public int CellId {
      get {
        return _CellId;
      }
      set {
        _CellId = value;
      }
    }
    [ProtoMember(2, IsRequired = true, Name=@"UIType", DataFormat = DataFormat.Default)]
    public string UIType {
      get {
        return _UIType;
      }
      set {
        _UIType = value;
      }
    }
    /// <summary>
    /// AvailableGem holds plain int ids written as varints; with no setter the serializer adds to
    /// this initialized list, so callers never need a null check.
    /// </summary>
    [ProtoMember(3, Name=@"AvailableGem", DataFormat = DataFormat.TwosComplement)]
    public List<int> AvailableGem {
      get {
        return _AvailableGem;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"Tips", DataFormat = DataFormat.Default)]
    public string Tips {
      get {
        return _Tips;
      }
      set {
        _Tips = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
