/*
 * Row of the CampBattleTask table as a protobuf-net message: an int ID, a Reward list of IDCount
 * entries, and the TaskDes and TaskName strings, under tags 1 to 4. The tags differ from
 * CampBattlePersonalTask: TaskName is tag 4 here and tag 3 there.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"CampBattleTask")]
  [Serializable]
  public class CampBattleTask : IExtensible {
    private int _ID;
    /// <summary>
    /// Only a getter exists, so protobuf-net fills this instance in place; callers that change the
    /// returned list change the row itself.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _Reward = new List<global::SanGuo.DB.IDCount>();
    private string _TaskDes;
    private string _TaskName;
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
    [ProtoMember(3, IsRequired = true, Name=@"TaskDes", DataFormat = DataFormat.Default)]
    public string TaskDes {
      get {
        return _TaskDes;
      }
      set {
        _TaskDes = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"TaskName", DataFormat = DataFormat.Default)]
    public string TaskName {
      get {
        return _TaskName;
      }
      set {
        _TaskName = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
