/*
 * Row of the CampBattlePersonalTask table as a protobuf-net message: an int ID, a Reward list of
 * IDCount entries, a TaskName string and two ints, Value1 and Value2, under tags 1 to 5. Reading
 * sets the scalar fields through their setters and appends reward entries to the list the getter
 * exposes. Tags the contract does not know are kept in the extension object.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"CampBattlePersonalTask")]
  [Serializable]
  public class CampBattlePersonalTask : IExtensible {
    private int _ID;
    /// <summary>
    /// Readonly with no setter, so protobuf-net adds decoded entries to this same list; it is never
    /// null, and a second merge appends rather than replaces.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _Reward = new List<global::SanGuo.DB.IDCount>();
    private string _TaskName;
    private int _Value1;
    private int _Value2;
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
    [ProtoMember(2, Name=@"Reward", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> Reward {
      get {
        return _Reward;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"TaskName", DataFormat = DataFormat.Default)]
    public string TaskName {
      get {
        return _TaskName;
      }
      set {
        _TaskName = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"Value1", DataFormat = DataFormat.TwosComplement)]
    public int Value1 {
      get {
        return _Value1;
      }
      set {
        _Value1 = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"Value2", DataFormat = DataFormat.TwosComplement)]
    public int Value2 {
      get {
        return _Value2;
      }
      set {
        _Value2 = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
