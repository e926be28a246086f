/*
 * Protobuf-net contract describing one record with sixteen tagged fields. Required scalars include
 * ID, Colour, Part, Star, ShowLevel, PlateNewID, PlateOpenLevel and the strings Icon and NameID.
 * The repeated fields are either integer lists (GemSlot, LevelValue, PropID, PropValue,
 * GemSlotShow) or IDCount lists (Cost, PlateCostItems). Each list is created empty with the
 * object, is readonly and has no setter, so deserialization appends into it and callers change
 * contents rather than swap the list.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Equip")]
  [Serializable]
  public class Equip : IExtensible {
    private int _ID;
    private int _Colour;
    private readonly List<global::SanGuo.DB.IDCount> _Cost = new List<global::SanGuo.DB.IDCount>();
    /// <summary>
    /// Integer lists such as this one are written unpacked, one tag 4 entry per element, since no
    /// IsPacked is set.
    /// </summary>
    private readonly List<int> _GemSlot = new List<int>();
    private string _Icon;
    private readonly List<int> _LevelValue = new List<int>();
    private string _NameID;
    private int _Part;
    private readonly List<global::SanGuo.DB.IDCount> _PlateCostItems = new List<global::SanGuo.DB.IDCount>();
    private int _PlateNewID;
    private int _PlateOpenLevel;
    private readonly List<int> _PropID = new List<int>();
    private readonly List<int> _PropValue = new List<int>();
    private int _ShowLevel;
    private int _Star;
    private readonly List<int> _GemSlotShow = new List<int>();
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
    /// Colour, like the other required integers here, is stored as given with no range check.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"Colour", DataFormat = DataFormat.TwosComplement)]
    public int Colour {
      get {
        return _Colour;
      }
      set {
        _Colour = value;
      }
    }
    /// <summary>
    /// The Default format for IDCount writes each entry as a nested message with its own length
    /// prefix.
    /// </summary>
    [ProtoMember(3, Name=@"Cost", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> Cost {
      get {
        return _Cost;
      }
    }
    [ProtoMember(4, Name=@"GemSlot", DataFormat = DataFormat.TwosComplement)]
    public List<int> GemSlot {
      get {
        return _GemSlot;
      }
    }
    /// <summary>
    /// Icon and NameID are required strings, so each is written even when empty.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name=@"Icon", DataFormat = DataFormat.Default)]
    public string Icon {
      get {
        return _Icon;
      }
      set {
        _Icon = value;
      }
    }
    [ProtoMember(6, Name=@"LevelValue", DataFormat = DataFormat.TwosComplement)]
    public List<int> LevelValue {
      get {
        return _LevelValue;
      }
    }
    [ProtoMember(7, IsRequired = true, Name=@"NameID", DataFormat = DataFormat.Default)]
    public string NameID {
      get {
        return _NameID;
      }
      set {
        _NameID = value;
      }
    }
    [ProtoMember(8, IsRequired = true, Name=@"Part", DataFormat = DataFormat.TwosComplement)]
    public int Part {
      get {
        return _Part;
      }
      set {
        _Part = value;
      }
    }
    [ProtoMember(9, Name=@"PlateCostItems", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> PlateCostItems {
      get {
        return _PlateCostItems;
      }
    }
    [ProtoMember(10, IsRequired = true, Name=@"PlateNewID", DataFormat = DataFormat.TwosComplement)]
    public int PlateNewID {
      get {
        return _PlateNewID;
      }
      set {
        _PlateNewID = value;
      }
    }
    [ProtoMember(11, IsRequired = true, Name=@"PlateOpenLevel", DataFormat = DataFormat.TwosComplement)]
    public int PlateOpenLevel {
      get {
        return _PlateOpenLevel;
      }
      set {
        _PlateOpenLevel = value;
      }
    }
    [ProtoMember(12, Name=@"PropID", DataFormat = DataFormat.TwosComplement)]
    public List<int> PropID {
      get {
        return _PropID;
      }
    }
    /// <summary>
    /// Tag 13 is read and written independently of tag 12, so PropID and PropValue can come back
    /// with different lengths if the data has them.
    /// </summary>
    [ProtoMember(13, Name=@"PropValue", DataFormat = DataFormat.TwosComplement)]
    public List<int> PropValue {
      get {
        return _PropValue;
      }
    }
    [ProtoMember(14, IsRequired = true, Name=@"ShowLevel", DataFormat = DataFormat.TwosComplement)]
    public int ShowLevel {
      get {
        return _ShowLevel;
      }
      set {
        _ShowLevel = value;
      }
    }
    [ProtoMember(15, IsRequired = true, Name=@"Star", DataFormat = DataFormat.TwosComplement)]
    public int Star {
      get {
        return _Star;
      }
      set {
        _Star = value;
      }
    }
    /// <summary>
    /// GemSlotShow is a separate list at tag 16 with no link in this code to GemSlot at tag 4; the
    /// two are stored and read independently.
    /// </summary>
    [ProtoMember(16, Name=@"GemSlotShow", DataFormat = DataFormat.TwosComplement)]
    public List<int> GemSlotShow {
      get {
        return _GemSlotShow;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
