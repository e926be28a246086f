/*
 * Describes one gem table row for protobuf-net, mixing required scalars (tags 1 to 3, 5, 7 and 8)
 * that are always written with repeated fields (tags 4, 6 and 9) that are read into lists created
 * with the object. The extension object keeps any tag this class does not declare, so tag numbers
 * already in use must not be reassigned.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Gem")]
  [Serializable]
  public class Gem : IExtensible {
    private int _ID;
    private int _Level;
    private readonly List<global::SanGuo.DB.IDCount> _PropValue = new List<global::SanGuo.DB.IDCount>();
    private int _PropID;
    private string _Des;
    private readonly List<string> _Effect = new List<string>();
    private int _H;
    private int _S;
    private readonly List<int> _UseJob = new List<int>();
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
    [ProtoMember(2, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
    public int Level {
      get {
        return _Level;
      }
      set {
        _Level = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"PropID", DataFormat = DataFormat.TwosComplement)]
    public int PropID {
      get {
        return _PropID;
      }
      set {
        _PropID = value;
      }
    }
    /// <summary>
    /// Tag 4 is declared after PropID though its backing field comes earlier; only the tag number
    /// decides how the field is matched on the wire, so reordering members is harmless but
    /// renumbering breaks stored data.
    /// </summary>
    [ProtoMember(4, Name=@"PropValue", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> PropValue {
      get {
        return _PropValue;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"Des", DataFormat = DataFormat.Default)]
    public string Des {
      get {
        return _Des;
      }
      set {
        _Des = value;
      }
    }
    [ProtoMember(6, Name=@"Effect", DataFormat = DataFormat.Default)]
    public List<string> Effect {
      get {
        return _Effect;
      }
    }
    [ProtoMember(7, IsRequired = true, Name=@"H", DataFormat = DataFormat.TwosComplement)]
    public int H {
      get {
        return _H;
      }
      set {
        _H = value;
      }
    }
    [ProtoMember(8, IsRequired = true, Name=@"S", DataFormat = DataFormat.TwosComplement)]
    public int S {
      get {
        return _S;
      }
      set {
        _S = value;
      }
    }
    /// <summary>
    /// IsPacked is not set, so each job id is written as its own tagged varint; an empty list
    /// writes nothing and reads back as an empty list.
    /// </summary>
    [ProtoMember(9, Name=@"UseJob", DataFormat = DataFormat.TwosComplement)]
    public List<int> UseJob {
      get {
        return _UseJob;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
