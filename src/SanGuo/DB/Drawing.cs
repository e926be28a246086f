/*
 * Protobuf-net contract for a record mixing required integers (ID, Goods, ShowOrder, ShowOrNot)
 * with three repeated fields: an integer list Cost and two IDCount lists, CostCoin and Forgetype.
 * The lists are readonly and setter-less and are created empty with each instance, so reading data
 * fills them by appending.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Drawing")]
  [Serializable]
  public class Drawing : IExtensible {
    private int _ID;
    private readonly List<int> _Cost = new List<int>();
    private readonly List<global::SanGuo.DB.IDCount> _CostCoin = new List<global::SanGuo.DB.IDCount>();
    private readonly List<global::SanGuo.DB.IDCount> _Forgetype = new List<global::SanGuo.DB.IDCount>();
    private int _Goods;
    private int _ShowOrder;
    private int _ShowOrNot;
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
    /// No IsPacked is set, so each integer in Cost is written as its own tag and varint; a list of
    /// three values writes tag 2 three times.
    /// </summary>
    [ProtoMember(2, Name=@"Cost", DataFormat = DataFormat.TwosComplement)]
    public List<int> Cost {
      get {
        return _Cost;
      }
    }
    [ProtoMember(3, Name=@"CostCoin", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> CostCoin {
      get {
        return _CostCoin;
      }
    }
    [ProtoMember(4, Name=@"Forgetype", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> Forgetype {
      get {
        return _Forgetype;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"Goods", DataFormat = DataFormat.TwosComplement)]
    public int Goods {
      get {
        return _Goods;
      }
      set {
        _Goods = value;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"ShowOrder", DataFormat = DataFormat.TwosComplement)]
    public int ShowOrder {
      get {
        return _ShowOrder;
      }
      set {
        _ShowOrder = value;
      }
    }
    /// <summary>
    /// ShowOrNot is a plain int with no range check here, so any integer, not just 0 or 1,
    /// round-trips unchanged.
    /// </summary>
    [ProtoMember(7, IsRequired = true, Name=@"ShowOrNot", DataFormat = DataFormat.TwosComplement)]
    public int ShowOrNot {
      get {
        return _ShowOrNot;
      }
      set {
        _ShowOrNot = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
