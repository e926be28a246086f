/*
 * Describes one guide sub-step as a protobuf-net message with six required fields under tags 1 to
 * 6 and a repeated Tips string list under tag 7. It also nests the EnumKeys enum, which names
 * individual sub-step ids. The properties only get and set their backing fields. Tips has no
 * setter, so callers and the deserializer add to the list created with the object.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"GuideSubStep")]
  [Serializable]
  public class GuideSubStep : IExtensible {
    private int _ID;
    private string _HandPosAndSize;
    private int _OpenLV;
    private int _Remember;
    private int _ShowBG;
    private int _Sound;
    /// <summary>
    /// Tips is repeated and has no required flag. Each string is written under its own tag-7 key,
    /// and an empty list writes nothing. Reading a message with two Tips entries leaves two items
    /// here.
    /// </summary>
    private readonly List<string> _Tips = new List<string>();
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
    /// HandPosAndSize is kept as one string, and nothing in this class parses it; its layout is up
    /// to the code that reads it.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"HandPosAndSize", DataFormat = DataFormat.Default)]
    public string HandPosAndSize {
      get {
        return _HandPosAndSize;
      }
      set {
        _HandPosAndSize = value;
      }
    }
    [ProtoMember(3, IsRequired = true, Name=@"OpenLV", DataFormat = DataFormat.TwosComplement)]
    public int OpenLV {
      get {
        return _OpenLV;
      }
      set {
        _OpenLV = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"Remember", DataFormat = DataFormat.TwosComplement)]
    public int Remember {
      get {
        return _Remember;
      }
      set {
        _Remember = value;
      }
    }
    [ProtoMember(5, IsRequired = true, Name=@"ShowBG", DataFormat = DataFormat.TwosComplement)]
    public int ShowBG {
      get {
        return _ShowBG;
      }
      set {
        _ShowBG = value;
      }
    }
    [ProtoMember(6, IsRequired = true, Name=@"Sound", DataFormat = DataFormat.TwosComplement)]
    public int Sound {
      get {
        return _Sound;
      }
      set {
        _Sound = value;
      }
    }
    [ProtoMember(7, Name=@"Tips", DataFormat = DataFormat.Default)]
    public List<string> Tips {
      get {
        return _Tips;
      }
    }
    /// <summary>
    /// With createIfMissing false, this returns the stored extension, which stays null until an
    /// unknown field has been read. With true, it creates the extension on first use and then
    /// returns that same object.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Sub-step ids that GuideWnd compares with the server's current sub-step
    /// (GuideProxy.topForceGuideStep.curSubGuideID); each name ends in its id, as the sub-step
    /// literals beside them do (11 to 18 for the first chapter, 21 to 24 for recruiting, ...).
    /// </summary>
    [ProtoContract(Name=@"EnumKeys")]
    public enum EnumKeys {
      
      /// <summary>
      /// The values are ids, not positions. They jump from 53 to 111 and later from 245 to 1341, so
      /// a cast such as (EnumKeys)54 is legal C# but matches no named member.
      /// </summary>
      [ProtoEnum(Name=@"MainTask51", Value=51)]
      MainTask51 = 51,
      
      [ProtoEnum(Name=@"MainTask52", Value=52)]
      MainTask52 = 52,
      
      [ProtoEnum(Name=@"MainTask53", Value=53)]
      MainTask53 = 53,
      
      [ProtoEnum(Name=@"DayTask111", Value=111)]
      DayTask111 = 111,
      
      [ProtoEnum(Name=@"DayTask112", Value=112)]
      DayTask112 = 112,
      
      [ProtoEnum(Name=@"DayTask113", Value=113)]
      DayTask113 = 113,
      
      /// <summary>
      /// The Arena ids run without a gap from 121 to 127, which makes seven sub-steps.
      /// </summary>
      [ProtoEnum(Name=@"Arena121", Value=121)]
      Arena121 = 121,
      
      [ProtoEnum(Name=@"Arena122", Value=122)]
      Arena122 = 122,
      
      [ProtoEnum(Name=@"Arena123", Value=123)]
      Arena123 = 123,
      
      [ProtoEnum(Name=@"Arena124", Value=124)]
      Arena124 = 124,
      
      [ProtoEnum(Name=@"Arena125", Value=125)]
      Arena125 = 125,
      
      [ProtoEnum(Name=@"Arena126", Value=126)]
      Arena126 = 126,
      
      [ProtoEnum(Name=@"Arena127", Value=127)]
      Arena127 = 127,
      
      [ProtoEnum(Name=@"Camp161", Value=161)]
      Camp161 = 161,
      
      [ProtoEnum(Name=@"Camp162", Value=162)]
      Camp162 = 162,
      
      [ProtoEnum(Name=@"Camp163", Value=163)]
      Camp163 = 163,
      
      [ProtoEnum(Name=@"Camp164", Value=164)]
      Camp164 = 164,
      
      /// <summary>
      /// EquipInlay is the largest group, with eight consecutive ids from 211 to 218.
      /// </summary>
      [ProtoEnum(Name=@"EquipInlay211", Value=211)]
      EquipInlay211 = 211,
      
      [ProtoEnum(Name=@"EquipInlay212", Value=212)]
      EquipInlay212 = 212,
      
      [ProtoEnum(Name=@"EquipInlay213", Value=213)]
      EquipInlay213 = 213,
      
      [ProtoEnum(Name=@"EquipInlay214", Value=214)]
      EquipInlay214 = 214,
      
      [ProtoEnum(Name=@"EquipInlay215", Value=215)]
      EquipInlay215 = 215,
      
      [ProtoEnum(Name=@"EquipInlay216", Value=216)]
      EquipInlay216 = 216,
      
      [ProtoEnum(Name=@"EquipInlay217", Value=217)]
      EquipInlay217 = 217,
      
      [ProtoEnum(Name=@"EquipInlay218", Value=218)]
      EquipInlay218 = 218,
      
      [ProtoEnum(Name=@"Friend241", Value=241)]
      Friend241 = 241,
      
      [ProtoEnum(Name=@"Friend242", Value=242)]
      Friend242 = 242,
      
      [ProtoEnum(Name=@"Friend243", Value=243)]
      Friend243 = 243,
      
      [ProtoEnum(Name=@"Friend244", Value=244)]
      Friend244 = 244,
      
      [ProtoEnum(Name=@"Friend245", Value=245)]
      Friend245 = 245,
      
      /// <summary>
      /// These DayTask ids share a stem with 111 to 113 but form separate ranges, 1341 to 1343 and
      /// 1351 to 1353. As protobuf varints, values above 127 take two bytes; 1341 encodes as 0xBD
      /// 0x0A.
      /// </summary>
      [ProtoEnum(Name=@"DayTask1341", Value=1341)]
      DayTask1341 = 1341,
      
      [ProtoEnum(Name=@"DayTask1342", Value=1342)]
      DayTask1342 = 1342,
      
      [ProtoEnum(Name=@"DayTask1343", Value=1343)]
      DayTask1343 = 1343,
      
      [ProtoEnum(Name=@"DayTask1351", Value=1351)]
      DayTask1351 = 1351,
      
      [ProtoEnum(Name=@"DayTask1352", Value=1352)]
      DayTask1352 = 1352,
      
      [ProtoEnum(Name=@"DayTask1353", Value=1353)]
      DayTask1353 = 1353
    }
  }
}
