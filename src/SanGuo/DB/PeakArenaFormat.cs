/*
 * Format row as a protobuf-net message: an ID, a repeated JoinJob list of IDCount entries, and the
 * required integers MatchHeroNum and WinTimes, tagged 1 to 4.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"PeakArenaFormat")]
  [Serializable]
  public class PeakArenaFormat : IExtensible {
    private int _ID;
    /// <summary>
    /// JoinJob is created empty with the instance and never replaced, so code can add to it
    /// directly; reading adds one IDCount for each tag-2 entry in the input.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _JoinJob = new List<global::SanGuo.DB.IDCount>();
    private int _MatchHeroNum;
    private int _WinTimes;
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
    /// JoinJob carries no IsRequired flag, because a repeated field has no single value to force
    /// onto the wire; an empty list writes no bytes at all.
    /// </summary>
    [ProtoMember(2, Name=@"JoinJob", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> JoinJob {
      get {
        return _JoinJob;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"MatchHeroNum", DataFormat = DataFormat.TwosComplement)]
    public int MatchHeroNum {
      get {
        return _MatchHeroNum;
      }
      set {
        _MatchHeroNum = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"WinTimes", DataFormat = DataFormat.TwosComplement)]
    public int WinTimes {
      get {
        return _WinTimes;
      }
      set {
        _WinTimes = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
