using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"VipBase")]
  [Serializable]
  public class VipBase : IExtensible {
    private int _ID;
    private int _Reveal;
    private string _Value;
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
    [ProtoMember(2, IsRequired = true, Name=@"Reveal", DataFormat = DataFormat.TwosComplement)]
    public int Reveal {
      get {
        return _Reveal;
      }
      set {
        _Reveal = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"Value", DataFormat = DataFormat.Default)]
    public string Value {
      get {
        return _Value;
      }
      set {
        _Value = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Privilege ids: the row ID here and the id of a VipCount.Privilege entry, whose count is the
    /// privilege's amount at that VIP level (VIPProxy.GetFunctionNumByVIPLv). The ids are not in
    /// the client (18, the sign-in privilege VIPProxy reads by number, is left free); the two
    /// trial revive names are one privilege.
    /// </summary>
    [ProtoContract(Name=@"EnumKeys")]
    public enum EnumKeys {
      [ProtoEnum(Name=@"ADD_POWER", Value=1)]
      ADD_POWER = 1,
      [ProtoEnum(Name=@"ADD_STAMINA", Value=2)]
      ADD_STAMINA = 2,
      [ProtoEnum(Name=@"GOLD", Value=3)]
      GOLD = 3,
      [ProtoEnum(Name=@"MYSTICALTIMES", Value=4)]
      MYSTICALTIMES = 4,
      [ProtoEnum(Name=@"TENDONATE", Value=5)]
      TENDONATE = 5,
      [ProtoEnum(Name=@"GetStarQuickCountMax", Value=6)]
      GetStarQuickCountMax = 6,
      [ProtoEnum(Name=@"Trial_ReliveCount", Value=7)]
      Trial_ReliveCount = 7,
      TrialFuhuoCount = Trial_ReliveCount,
      [ProtoEnum(Name=@"campThroughTimes", Value=8)]
      campThroughTimes = 8,
      [ProtoEnum(Name=@"VipMaxLevel", Value=9)]
      VipMaxLevel = 9,
    }
  }
}
