/*
 * Holds a record keyed by ID with quality and star values, as three required varint integers under
 * tags 1 to 3. Unknown tags read from a stream are kept in the extension object.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"HeroStarRecycle")]
  [Serializable]
  public class HeroStarRecycle : IExtensible {
    private int _ID;
    private int _Quality;
    private int _Star;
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
    [ProtoMember(2, IsRequired = true, Name=@"Quality", DataFormat = DataFormat.TwosComplement)]
    public int Quality {
      get {
        return _Quality;
      }
      set {
        _Quality = value;
      }
    }
    /// <summary>
    /// Tag 3 with the varint wire type gives key byte 18, so Star = 4 is written as 18 04, and Star
    /// = 0 is still written as 18 00 because the member is required.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"Star", DataFormat = DataFormat.TwosComplement)]
    public int Star {
      get {
        return _Star;
      }
      set {
        _Star = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
