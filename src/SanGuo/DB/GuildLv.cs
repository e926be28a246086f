/*
 * Holds one GuildLv record for protobuf-net as eleven required integers under tags 1 to 11.
 * Besides ID, GuildExp and MaxMember, there are two parallel sets of four donation values, one for
 * coin and one for gold. The class does no arithmetic on these numbers; it only carries them, and
 * every field is written on serialization even when it is 0.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"GuildLv")]
  [Serializable]
  public class GuildLv : IExtensible {
    private int _ID;
    /// <summary>
    /// The coin fields take tags 2 to 5 and the gold fields take tags 6 to 9 in the same order, so
    /// DonateCoinFund (4) and DonateGoldFund (8) sit four tags apart.
    /// </summary>
    private int _DonateCoinCost;
    private int _DonateCoinExploit;
    private int _DonateCoinFund;
    private int _DonateCoinGuildExp;
    private int _DonateGoldCost;
    private int _DonateGoldExploit;
    private int _DonateGoldFund;
    private int _DonateGoldGuildExp;
    private int _GuildExp;
    private int _MaxMember;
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
    [ProtoMember(2, IsRequired = true, Name=@"DonateCoinCost", DataFormat = DataFormat.TwosComplement)]
    public int DonateCoinCost {
      get {
        return _DonateCoinCost;
      }
      set {
        _DonateCoinCost = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"DonateCoinExploit", DataFormat = DataFormat.TwosComplement)]
    public int DonateCoinExploit {
      get {
        return _DonateCoinExploit;
      }
      set {
        _DonateCoinExploit = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"DonateCoinFund", DataFormat = DataFormat.TwosComplement)]
    public int DonateCoinFund {
      get {
        return _DonateCoinFund;
      }
      set {
        _DonateCoinFund = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"DonateCoinGuildExp", DataFormat = DataFormat.TwosComplement)]
    public int DonateCoinGuildExp {
      get {
        return _DonateCoinGuildExp;
      }
      set {
        _DonateCoinGuildExp = value;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"DonateGoldCost", DataFormat = DataFormat.TwosComplement)]
    public int DonateGoldCost {
      get {
        return _DonateGoldCost;
      }
      set {
        _DonateGoldCost = value;
      }
    }
    [ProtoMember(7, IsRequired = true, Name=@"DonateGoldExploit", DataFormat = DataFormat.TwosComplement)]
    public int DonateGoldExploit {
      get {
        return _DonateGoldExploit;
      }
      set {
        _DonateGoldExploit = value;
      }
    }
    [ProtoMember(8, IsRequired = true, Name=@"DonateGoldFund", DataFormat = DataFormat.TwosComplement)]
    public int DonateGoldFund {
      get {
        return _DonateGoldFund;
      }
      set {
        _DonateGoldFund = value;
      }
    }
    [ProtoMember(9, IsRequired = true, Name=@"DonateGoldGuildExp", DataFormat = DataFormat.TwosComplement)]
    public int DonateGoldGuildExp {
      get {
        return _DonateGoldGuildExp;
      }
      set {
        _DonateGoldGuildExp = value;
      }
    }
    /// <summary>
    /// GuildExp and MaxMember come after both donation sets, as tags 10 and 11. All eleven tags are
    /// below 16, so each key fits in one byte; for GuildExp it is 0x50.
    /// </summary>
    [ProtoMember(10, IsRequired = true, Name=@"GuildExp", DataFormat = DataFormat.TwosComplement)]
    public int GuildExp {
      get {
        return _GuildExp;
      }
      set {
        _GuildExp = value;
      }
    }
    [ProtoMember(11, IsRequired = true, Name=@"MaxMember", DataFormat = DataFormat.TwosComplement)]
    public int MaxMember {
      get {
        return _MaxMember;
      }
      set {
        _MaxMember = value;
      }
    }
    /// <summary>
    /// Reading data with a tag above 11 leaves that field in this extension object, and it is
    /// written again when the record is serialized.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
