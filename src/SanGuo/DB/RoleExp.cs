/*
 * Role experience row as a protobuf-net message of six required integers: ID, then
 * ExpGetPerSpirit, ExpGetTask, ExpNeed, ExpSpiritHero and GoldGetTask under tags 2 to 6. The type
 * holds values only and has no logic.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"RoleExp")]
  [Serializable]
  public class RoleExp : IExtensible {
    private int _ID;
    private int _ExpGetPerSpirit;
    private int _ExpGetTask;
    private int _ExpNeed;
    private int _ExpSpiritHero;
    private int _GoldGetTask;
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
    [ProtoMember(2, IsRequired = true, Name=@"ExpGetPerSpirit", DataFormat = DataFormat.TwosComplement)]
    public int ExpGetPerSpirit {
      get {
        return _ExpGetPerSpirit;
      }
      set {
        _ExpGetPerSpirit = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"ExpGetTask", DataFormat = DataFormat.TwosComplement)]
    public int ExpGetTask {
      get {
        return _ExpGetTask;
      }
      set {
        _ExpGetTask = value;
      }
    }
    /// <summary>
    /// As a plain int, ExpNeed cannot exceed 2,147,483,647. Negative values are allowed by the type
    /// but take ten bytes on the wire.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"ExpNeed", DataFormat = DataFormat.TwosComplement)]
    public int ExpNeed {
      get {
        return _ExpNeed;
      }
      set {
        _ExpNeed = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"ExpSpiritHero", DataFormat = DataFormat.TwosComplement)]
    public int ExpSpiritHero {
      get {
        return _ExpSpiritHero;
      }
      set {
        _ExpSpiritHero = value;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"GoldGetTask", DataFormat = DataFormat.TwosComplement)]
    public int GoldGetTask {
      get {
        return _GoldGetTask;
      }
      set {
        _GoldGetTask = value;
      }
    }
    /// <summary>
    /// Tags not declared here are stored in extensionObject during reads, so a read-then-write
    /// cycle keeps them.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
