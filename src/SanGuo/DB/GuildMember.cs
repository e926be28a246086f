/*
 * Describes a GuildMember record for protobuf-net, with four required integers under tags 1 to 4
 * and a required PositionName string under tag 5.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"GuildMember")]
  [Serializable]
  public class GuildMember : IExtensible {
    private int _ID;
    /// <summary>
    /// The two donate counts are independent varint fields. A value such as 3 costs two bytes (key
    /// and value), and since both fields are required, a count of 0 is still written.
    /// </summary>
    private int _GuildDonateCoinNum;
    private int _GuildDonateGoldNum;
    private int _KickCost;
    private string _PositionName;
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
    [ProtoMember(2, IsRequired = true, Name=@"GuildDonateCoinNum", DataFormat = DataFormat.TwosComplement)]
    public int GuildDonateCoinNum {
      get {
        return _GuildDonateCoinNum;
      }
      set {
        _GuildDonateCoinNum = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"GuildDonateGoldNum", DataFormat = DataFormat.TwosComplement)]
    public int GuildDonateGoldNum {
      get {
        return _GuildDonateGoldNum;
      }
      set {
        _GuildDonateGoldNum = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"KickCost", DataFormat = DataFormat.TwosComplement)]
    public int KickCost {
      get {
        return _KickCost;
      }
      set {
        _KickCost = value;
      }
    }
    /// <summary>
    /// PositionName is the only text field and comes last, at tag 5 with key byte 0x2A.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name=@"PositionName", DataFormat = DataFormat.Default)]
    public string PositionName {
      get {
        return _PositionName;
      }
      set {
        _PositionName = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
