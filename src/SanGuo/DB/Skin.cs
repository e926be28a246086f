/*
 * Holds one record of seven values that protobuf-net reads and writes by tag number: five scalars
 * at tags 1 to 5 and two integer lists at tags 6 and 7. The scalars are marked required, so they
 * are written even when zero. The lists are written only for the elements they hold.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Skin")]
  [Serializable]
  public class Skin : IExtensible {
    private int _ID;
    private float _Delay;
    private string _Language;
    private string _Model;
    private int _ModelSoundID;
    private readonly List<int> _NewScale = new List<int>();
    private readonly List<int> _UpgradeScale = new List<int>();
    /// <summary>
    /// Starts null. The extension helper creates it only when fields with unknown tags must be
    /// kept, so such fields survive a read-then-write round trip.
    /// </summary>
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
    /// A float is always encoded in four bytes; FixedSize states that explicitly.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"Delay", DataFormat = DataFormat.FixedSize)]
    public float Delay {
      get {
        return _Delay;
      }
      set {
        _Delay = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"Language", DataFormat = DataFormat.Default)]
    public string Language {
      get {
        return _Language;
      }
      set {
        _Language = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"Model", DataFormat = DataFormat.Default)]
    public string Model {
      get {
        return _Model;
      }
      set {
        _Model = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"ModelSoundID", DataFormat = DataFormat.TwosComplement)]
    public int ModelSoundID {
      get {
        return _ModelSoundID;
      }
      set {
        _ModelSoundID = value;
      }
    }
    /// <summary>
    /// The list is getter-only and readonly, so the serializer adds decoded elements to this
    /// existing list. Reading into an already filled instance therefore appends rather than
    /// replaces.
    /// </summary>
    [ProtoMember(6, Name=@"NewScale", DataFormat = DataFormat.TwosComplement)]
    public List<int> NewScale {
      get {
        return _NewScale;
      }
    }
    [ProtoMember(7, Name=@"UpgradeScale", DataFormat = DataFormat.TwosComplement)]
    public List<int> UpgradeScale {
      get {
        return _UpgradeScale;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
