/*
 * Describes one row as a protobuf-net message with a required ID, Day and Title and a repeated int
 * list, Task. The Task list is created empty with the object and read only through its getter, so
 * decoding adds elements to that list instead of assigning a new one.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"SevenDayTask")]
  [Serializable]
  public class SevenDayTask : IExtensible {
    private int _ID;
    private int _Day;
    private readonly List<int> _Task = new List<int>();
    /// <summary>
    /// Starts as null because the field has no initializer.
    /// </summary>
    private string _Title;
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
    [ProtoMember(2, IsRequired = true, Name=@"Day", DataFormat = DataFormat.TwosComplement)]
    public int Day {
      get {
        return _Day;
      }
      set {
        _Day = value;
      }
    }
    [ProtoMember(3, Name=@"Task", DataFormat = DataFormat.TwosComplement)]
    public List<int> Task {
      get {
        return _Task;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"Title", DataFormat = DataFormat.Default)]
    public string Title {
      get {
        return _Title;
      }
      set {
        _Title = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
