/*
 * A table row keyed by RelicsId rather than ID. It holds three ints (AdvanceMax, LevelMax,
 * UnlockType), two IDCount lists (Cost, ItemCost) and two int lists (Elements, RelicsLevel).
 * protobuf-net maps the members by tags 1 to 8. It always writes the ints and writes each list
 * only when it has entries.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"relics")]
  [Serializable]
  public class relics : IExtensible {
    private int _RelicsId;
    private int _AdvanceMax;
    /// <summary>
    /// Cost and ItemCost are lists of the same type under different tags, so on load their entries
    /// never mix.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _Cost = new List<global::SanGuo.DB.IDCount>();
    private readonly List<int> _Elements = new List<int>();
    private readonly List<global::SanGuo.DB.IDCount> _ItemCost = new List<global::SanGuo.DB.IDCount>();
    private int _LevelMax;
    /// <summary>
    /// This class does not relate how many entries RelicsLevel holds to LevelMax; each takes
    /// whatever values the data gives.
    /// </summary>
    private readonly List<int> _RelicsLevel = new List<int>();
    private int _UnlockType;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = true, Name=@"RelicsId", DataFormat = DataFormat.TwosComplement)]
    public int RelicsId {
      get {
        return _RelicsId;
      }
      set {
        _RelicsId = value;
      }
    }
    [ProtoMember(2, IsRequired = true, Name=@"AdvanceMax", DataFormat = DataFormat.TwosComplement)]
    public int AdvanceMax {
      get {
        return _AdvanceMax;
      }
      set {
        _AdvanceMax = value;
      }
    }
    [ProtoMember(3, Name=@"Cost", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> Cost {
      get {
        return _Cost;
      }
    }
    [ProtoMember(4, Name=@"Elements", DataFormat = DataFormat.TwosComplement)]
    public List<int> Elements {
      get {
        return _Elements;
      }
    }
    [ProtoMember(5, Name=@"ItemCost", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> ItemCost {
      get {
        return _ItemCost;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"LevelMax", DataFormat = DataFormat.TwosComplement)]
    public int LevelMax {
      get {
        return _LevelMax;
      }
      set {
        _LevelMax = value;
      }
    }
    [ProtoMember(7, Name=@"RelicsLevel", DataFormat = DataFormat.TwosComplement)]
    public List<int> RelicsLevel {
      get {
        return _RelicsLevel;
      }
    }
    [ProtoMember(8, IsRequired = true, Name=@"UnlockType", DataFormat = DataFormat.TwosComplement)]
    public int UnlockType {
      get {
        return _UnlockType;
      }
      set {
        _UnlockType = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
