/*
 * Pay entry as a protobuf-net message of seventeen fields, nine integers and eight strings, tagged
 * 1 to 17. ID comes first and the rest follow in name order, ignoring case. Every field is marked
 * IsRequired, so each one is written on every save, even at its default value. The class has no
 * collections and no logic: values arrive through the serializer or the setters and are read back
 * unchanged.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Pay")]
  [Serializable]
  public class Pay : IExtensible {
    private int _ID;
    private int _BuyDay;
    private string _Currency;
    private int _FirstGain;
    private string _FirstMark;
    private int _Gain;
    private int _GiveGain;
    private string _ItemIcon;
    /// <summary>
    /// ItemID is a string, unlike the integer ID under tag 1. Changing its C# type to a number
    /// would change its wire type and make stored data unreadable under tag 9.
    /// </summary>
    private string _ItemID;
    private string _MarkIcon;
    private string _NameID;
    private int _Part;
    /// <summary>
    /// payCount and Paynull keep this exact spelling in their Name strings, which protobuf-net uses
    /// as field names in any schema it generates; the binary layout depends only on the tag
    /// numbers.
    /// </summary>
    private string _payCount;
    private string _Paynull;
    private int _Return;
    private int _Type;
    private int _VipExp;
    private IExtension extensionObject;

    /// <summary>
    /// TwosComplement writes the int as a plain varint. An ID of 150 takes two bytes, while any
    /// negative value is sign-extended and takes ten.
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
    [ProtoMember(2, IsRequired = true, Name=@"BuyDay", DataFormat = DataFormat.TwosComplement)]
    public int BuyDay {
      get {
        return _BuyDay;
      }
      set {
        _BuyDay = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"Currency", DataFormat = DataFormat.Default)]
    public string Currency {
      get {
        return _Currency;
      }
      set {
        _Currency = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"FirstGain", DataFormat = DataFormat.TwosComplement)]
    public int FirstGain {
      get {
        return _FirstGain;
      }
      set {
        _FirstGain = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"FirstMark", DataFormat = DataFormat.Default)]
    public string FirstMark {
      get {
        return _FirstMark;
      }
      set {
        _FirstMark = value;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"Gain", DataFormat = DataFormat.TwosComplement)]
    public int Gain {
      get {
        return _Gain;
      }
      set {
        _Gain = value;
      }
    }
    [ProtoMember(7, IsRequired = true, Name=@"GiveGain", DataFormat = DataFormat.TwosComplement)]
    public int GiveGain {
      get {
        return _GiveGain;
      }
      set {
        _GiveGain = value;
      }
    }
    [ProtoMember(8, IsRequired = true, Name=@"ItemIcon", DataFormat = DataFormat.Default)]
    public string ItemIcon {
      get {
        return _ItemIcon;
      }
      set {
        _ItemIcon = value;
      }
    }
    [ProtoMember(9, IsRequired = true, Name=@"ItemID", DataFormat = DataFormat.Default)]
    public string ItemID {
      get {
        return _ItemID;
      }
      set {
        _ItemID = value;
      }
    }
    [ProtoMember(10, IsRequired = true, Name=@"MarkIcon", DataFormat = DataFormat.Default)]
    public string MarkIcon {
      get {
        return _MarkIcon;
      }
      set {
        _MarkIcon = value;
      }
    }
    [ProtoMember(11, IsRequired = true, Name=@"NameID", DataFormat = DataFormat.Default)]
    public string NameID {
      get {
        return _NameID;
      }
      set {
        _NameID = value;
      }
    }
    [ProtoMember(12, IsRequired = true, Name=@"Part", DataFormat = DataFormat.TwosComplement)]
    public int Part {
      get {
        return _Part;
      }
      set {
        _Part = value;
      }
    }
    [ProtoMember(13, IsRequired = true, Name=@"payCount", DataFormat = DataFormat.Default)]
    public string payCount {
      get {
        return _payCount;
      }
      set {
        _payCount = value;
      }
    }
    [ProtoMember(14, IsRequired = true, Name=@"Paynull", DataFormat = DataFormat.Default)]
    public string Paynull {
      get {
        return _Paynull;
      }
      set {
        _Paynull = value;
      }
    }
    [ProtoMember(15, IsRequired = true, Name=@"Return", DataFormat = DataFormat.TwosComplement)]
    public int Return {
      get {
        return _Return;
      }
      set {
        _Return = value;
      }
    }
    [ProtoMember(16, IsRequired = true, Name=@"Type", DataFormat = DataFormat.TwosComplement)]
    public int Type {
      get {
        return _Type;
      }
      set {
        _Type = value;
      }
    }
    [ProtoMember(17, IsRequired = true, Name=@"VipExp", DataFormat = DataFormat.TwosComplement)]
    public int VipExp {
      get {
        return _VipExp;
      }
      set {
        _VipExp = value;
      }
    }
    /// <summary>
    /// Unknown fields met while reading go into extensionObject, which Extensible creates only when
    /// createIfMissing is true; they are written back out on the next save.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
