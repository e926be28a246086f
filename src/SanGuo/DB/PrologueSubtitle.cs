/*
 * Subtitle row as a protobuf-net message: an integer ID, the float timing values Continue and
 * Interval, a string Language and an integer SoundID, all required.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"PrologueSubtitle")]
  [Serializable]
  public class PrologueSubtitle : IExtensible {
    private int _ID;
    private float _Continue;
    private float _Interval;
    private string _Language;
    private int _SoundID;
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
    /// FixedSize stores the float as four bytes after its one-byte tag, so 1.5f costs five bytes
    /// whatever its value; floats are never varint-encoded.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"Continue", DataFormat = DataFormat.FixedSize)]
    public float Continue {
      get {
        return _Continue;
      }
      set {
        _Continue = value;
      }
    }
    /// <summary>
    /// Continue and Interval are binary floats, so a value written as 0.1 reads back as the nearest
    /// float, not an exact decimal.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"Interval", DataFormat = DataFormat.FixedSize)]
    public float Interval {
      get {
        return _Interval;
      }
      set {
        _Interval = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"Language", DataFormat = DataFormat.Default)]
    public string Language {
      get {
        return _Language;
      }
      set {
        _Language = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"SoundID", DataFormat = DataFormat.TwosComplement)]
    public int SoundID {
      get {
        return _SoundID;
      }
      set {
        _SoundID = value;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
