/*
 * Reward row as a protobuf-net message of four required integers, ID, Rank, RewardPerHour and
 * RewardsType, under tags 1 to 4.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"PeakArenaReward")]
  [Serializable]
  public class PeakArenaReward : IExtensible {
    private int _ID;
    private int _Rank;
    private int _RewardPerHour;
    private int _RewardsType;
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
    [ProtoMember(2, IsRequired = true, Name=@"Rank", DataFormat = DataFormat.TwosComplement)]
    public int Rank {
      get {
        return _Rank;
      }
      set {
        _Rank = value;
      }
    }
    /// <summary>
    /// TwosComplement keeps the value as a plain varint. A value of 300 takes two bytes, and a
    /// negative one takes ten.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"RewardPerHour", DataFormat = DataFormat.TwosComplement)]
    public int RewardPerHour {
      get {
        return _RewardPerHour;
      }
      set {
        _RewardPerHour = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"RewardsType", DataFormat = DataFormat.TwosComplement)]
    public int RewardsType {
      get {
        return _RewardsType;
      }
      set {
        _RewardsType = value;
      }
    }
    /// <summary>
    /// Unknown tags in the input are stored in extensionObject, created on first need, so saving
    /// again keeps them.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
