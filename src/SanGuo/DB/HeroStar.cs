/*
 * Holds one hero star row as a protobuf-net message: an integer key, the hero and star it belongs
 * to, five growth integers and two lists of ID/count pairs. On read, the setters fill the scalar
 * fields and repeated entries are appended to the two lists the object creates itself. On write,
 * the members go out in tag order. Tags this contract does not know are kept in the extension
 * object, so they survive a read-then-write round trip.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"HeroStar")]
  [Serializable]
  public class HeroStar : IExtensible {
    private int _ID;
    /// <summary>
    /// Created once and never replaced. Cost has no setter, so deserialization adds to this list,
    /// and reading into an object that already holds entries keeps the old ones in front of the
    /// new.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _Cost = new List<global::SanGuo.DB.IDCount>();
    private readonly List<global::SanGuo.DB.IDCount> _GiftItemClient = new List<global::SanGuo.DB.IDCount>();
    private int _HeroID;
    private int _HpGrowth;
    private int _MatkGrowth;
    private int _MdefGrowth;
    private int _PatkGrowth;
    private int _PdefGrowth;
    private int _Star;
    private IExtension extensionObject;

    /// <summary>
    /// Required members are written even when they hold the default 0. With TwosComplement the
    /// value is a varint, so ID = 5 becomes the two bytes 08 05, while any negative value takes ten
    /// bytes.
    /// </summary>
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
    /// Each IDCount is written as its own length-prefixed field under tag 2 (key byte 12), so an
    /// empty list writes nothing and reads back as empty rather than null.
    /// </summary>
    [ProtoMember(2, Name=@"Cost", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> Cost {
      get {
        return _Cost;
      }
    }
    [ProtoMember(3, Name=@"GiftItemClient", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> GiftItemClient {
      get {
        return _GiftItemClient;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"HeroID", DataFormat = DataFormat.TwosComplement)]
    public int HeroID {
      get {
        return _HeroID;
      }
      set {
        _HeroID = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"HpGrowth", DataFormat = DataFormat.TwosComplement)]
    public int HpGrowth {
      get {
        return _HpGrowth;
      }
      set {
        _HpGrowth = value;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"MatkGrowth", DataFormat = DataFormat.TwosComplement)]
    public int MatkGrowth {
      get {
        return _MatkGrowth;
      }
      set {
        _MatkGrowth = value;
      }
    }
    [ProtoMember(7, IsRequired = true, Name=@"MdefGrowth", DataFormat = DataFormat.TwosComplement)]
    public int MdefGrowth {
      get {
        return _MdefGrowth;
      }
      set {
        _MdefGrowth = value;
      }
    }
    [ProtoMember(8, IsRequired = true, Name=@"PatkGrowth", DataFormat = DataFormat.TwosComplement)]
    public int PatkGrowth {
      get {
        return _PatkGrowth;
      }
      set {
        _PatkGrowth = value;
      }
    }
    [ProtoMember(9, IsRequired = true, Name=@"PdefGrowth", DataFormat = DataFormat.TwosComplement)]
    public int PdefGrowth {
      get {
        return _PdefGrowth;
      }
      set {
        _PdefGrowth = value;
      }
    }
    [ProtoMember(10, IsRequired = true, Name=@"Star", DataFormat = DataFormat.TwosComplement)]
    public int Star {
      get {
        return _Star;
      }
      set {
        _Star = value;
      }
    }
    /// <summary>
    /// Creates the store for unrecognised fields only when createIfMissing is true. Otherwise it
    /// returns whatever is held, which stays null until such a field has been read.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
