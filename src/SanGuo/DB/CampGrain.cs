/*
 * Row of the CampGrain table as a protobuf-net message: the ID, a GrainName string and the
 * RobRewardNum int, all required, under tags 1 to 3.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"CampGrain")]
  [Serializable]
  public class CampGrain : IExtensible {
    private int _ID;
    private string _GrainName;
    private int _RobRewardNum;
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
    [ProtoMember(2, IsRequired = true, Name=@"GrainName", DataFormat = DataFormat.Default)]
    public string GrainName {
      get {
        return _GrainName;
      }
      set {
        _GrainName = value;
      }
    }
    /// <summary>
    /// Encoded as a plain varint (TwosComplement), so a value of 300 takes two bytes and any
    /// negative value ten; being required, a 0 is still written.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"RobRewardNum", DataFormat = DataFormat.TwosComplement)]
    public int RobRewardNum {
      get {
        return _RobRewardNum;
      }
      set {
        _RobRewardNum = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
