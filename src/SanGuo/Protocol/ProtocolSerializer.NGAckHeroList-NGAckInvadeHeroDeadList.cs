/*
 * Converts a series of hand-written message types to and from a OneBuf byte stream, with one Write
 * and one Read method per type. Each writer first checks that the object is exactly the declared
 * type, then emits its fields in a fixed order. The fields carry no tag or field number, so each
 * reader must consume them in exactly that order and at the same widths. Lists go out as a UInt16
 * count followed by each element, encoded by the element type's own Write/Read helper or, for
 * UInt32 lists, directly. Readers fill the instance they are given, or create one and register it
 * with the reader through NoteObject, and then return it.
 */
using System;
using System.Collections.Generic;
using OneBuf;
using OneBuf.Meta;

namespace SanGuo.Protocol
{
  public sealed partial class ProtocolSerializer : OneBuf.Meta.TypeModel
  {

    /// <summary>
    /// Writes the hero list as a UInt16 count followed by every card, each encoded through
    /// WriteTHeroCard. For example, three cards produce the value 3 and then three card encodings
    /// back to back.
    /// </summary>
    private static void WriteNGAckHeroList(NGAckHeroList obj, OneBuf.ProtoWriter writer)
    {
      // Exact-type check: an instance of a class derived from NGAckHeroList is rejected through
      // ThrowUnexpectedSubtype rather than written with the base layout. A null obj fails earlier,
      // because calling GetType on a null reference throws NullReferenceException.
      if ((((object)(((obj))).GetType())) != typeof(NGAckHeroList))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckHeroList), (((object)(((obj))).GetType())));
 {
        System.Collections.Generic.List<THeroCard> val = obj.heroList;
        if (val != null)
        {
          System.Int32 count = val.Count;
          {
              // The count is written at 16-bit width, the same width ReadNGAckHeroList uses when
              // it calls ReadUInt16 to size its loop.
              OneBuf.ProtoWriter.WriteUInt16((System.UInt16)count, writer);
              foreach (THeroCard item in val)
                WriteTHeroCard(item, writer);
          }
        }
      }
    }


    /// <summary>
    /// Fills obj, or a fresh instance when obj is null, from the reader and returns it. The format
    /// has no field tags, so this method depends on the bytes arriving in the order
    /// WriteNGAckHeroList produced them.
    /// </summary>
    private static NGAckHeroList ReadNGAckHeroList(NGAckHeroList obj, OneBuf.ProtoReader reader)
    {
      // The new instance is recorded with the reader. Once obj is non-null, this check and every
      // later repeat of it do nothing.
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckHeroList()))), reader);
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckHeroList()))), reader);
 {
        System.Collections.Generic.List<THeroCard> heroList = (obj).heroList;
        // An existing list is kept and added to, so a caller passing a populated obj gets the
        // decoded cards after its current ones. When the field is null, a new empty list is stored
        // on obj first, so even a count of 0 leaves heroList non-null.
        if (heroList == null)
        {
            (obj).heroList = heroList = new System.Collections.Generic.List<THeroCard>();
        }
        System.UInt16 count = reader.ReadUInt16();
        // Counts down from the wire count. A count of 2 runs the body twice (2 to 1, then 1 to 0)
        // and then stops, while 0 skips the body entirely.
        while (count != 0)
        {
            // Passing null asks ReadTHeroCard for a new card on every pass instead of filling an
            // existing one.
            heroList.Add(ReadTHeroCard(null, reader));
            count--;
        }
      }
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckHeroList()))), reader);
      // When the caller passed a non-null obj, this is that same instance, now filled, rather than
      // a copy.
      return obj;
    }


    /// <summary>
    /// Writes heroID, then heroexp, then the card, in the order ReadNGAckHeroRebirth reads them
    /// back. Both numbers are UInt32 values.
    /// </summary>
    private static void WriteNGAckHeroRebirth(NGAckHeroRebirth obj, OneBuf.ProtoWriter writer)
    {
      if ((((object)(((obj))).GetType())) != typeof(NGAckHeroRebirth))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckHeroRebirth), (((object)(((obj))).GetType())));
 {
        System.UInt32 heroID = obj.heroID;
        OneBuf.ProtoWriter.WriteUInt32(heroID, writer);
      }
 {
        System.UInt32 heroexp = obj.heroexp;
        OneBuf.ProtoWriter.WriteUInt32(heroexp, writer);
      }
 {
        THeroCard heroData = obj.heroData;
        if (heroData != null)
        {
            WriteTHeroCard(heroData, writer);
        }
      }
    }


    /// <summary>
    /// intValue is a scratch variable shared by both UInt32 fields. Each value is stored on obj
    /// before the next read overwrites it.
    /// </summary>
    private static NGAckHeroRebirth ReadNGAckHeroRebirth(NGAckHeroRebirth obj, OneBuf.ProtoReader reader)
    {
      uint intValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckHeroRebirth()))), reader);
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckHeroRebirth()))), reader);
      // heroID is read first because the writer emits it first. Swapping these two reads would put
      // the experience value into heroID and the ID into heroexp.
      intValue = reader.ReadUInt32();
      (obj).heroID = intValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckHeroRebirth()))), reader);
      intValue = reader.ReadUInt32();
      (obj).heroexp = intValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckHeroRebirth()))), reader);
 {
        // The current card is handed to ReadTHeroCard so it can be filled in. obj.heroData is
        // replaced only when the call returns non-null, so a null result leaves the previous card
        // in place.
        THeroCard oldHeroData = (obj).heroData;
        THeroCard heroData = ReadTHeroCard(oldHeroData, reader);
        if (heroData != null)
        {
            (obj).heroData = heroData;
        }
      }
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckHeroRebirth()))), reader);
      return obj;
    }


    /// <summary>
    /// Same layout as the hero list: a UInt16 count, then each element through WriteNGTRecruitHero.
    /// The elements come from the list field named len.
    /// </summary>
    private static void WriteNGAckHeroRecruit(NGAckHeroRecruit obj, OneBuf.ProtoWriter writer)
    {
      if ((((object)(((obj))).GetType())) != typeof(NGAckHeroRecruit))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckHeroRecruit), (((object)(((obj))).GetType())));
 {
        System.Collections.Generic.List<NGTRecruitHero> val = obj.len;
        if (val != null)
        {
          System.Int32 count = val.Count;
          {
              OneBuf.ProtoWriter.WriteUInt16((System.UInt16)count, writer);
              foreach (NGTRecruitHero item in val)
                WriteNGTRecruitHero(item, writer);
          }
        }
      }
    }


    /// <summary>
    /// Mirrors WriteNGAckHeroRecruit: it reads a UInt16 count and then exactly that many
    /// NGTRecruitHero entries into obj.len.
    /// </summary>
    private static NGAckHeroRecruit ReadNGAckHeroRecruit(NGAckHeroRecruit obj, OneBuf.ProtoReader reader)
    {
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckHeroRecruit()))), reader);
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckHeroRecruit()))), reader);
 {
        System.Collections.Generic.List<NGTRecruitHero> len = (obj).len;
        // As with heroList, a null len is replaced by a new list stored on obj before the loop,
        // and a non-null one is added to.
        if (len == null)
        {
            (obj).len = len = new System.Collections.Generic.List<NGTRecruitHero>();
        }
        System.UInt16 count = reader.ReadUInt16();
        while (count != 0)
        {
            // Each entry is decoded into a new NGTRecruitHero because null is passed, and entries
            // keep their wire order in the list.
            len.Add(ReadNGTRecruitHero(null, reader));
            count--;
        }
      }
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckHeroRecruit()))), reader);
      return obj;
    }


    /// <summary>
    /// Writes a single field, last_time, as an unsigned 32-bit value.
    /// </summary>
    private static void WriteNGAckHeroRecruitInfo(NGAckHeroRecruitInfo obj, OneBuf.ProtoWriter writer)
    {
      if ((((object)(((obj))).GetType())) != typeof(NGAckHeroRecruitInfo))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckHeroRecruitInfo), (((object)(((obj))).GetType())));
 {
        System.UInt32 last_time = obj.last_time;
        OneBuf.ProtoWriter.WriteUInt32(last_time, writer);
      }
    }


    /// <summary>
    /// Reads back the one UInt32 and stores it in last_time without any range check, so any value
    /// from 0 to 4294967295 is accepted.
    /// </summary>
    private static NGAckHeroRecruitInfo ReadNGAckHeroRecruitInfo(NGAckHeroRecruitInfo obj, OneBuf.ProtoReader reader)
    {
      uint last_time;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckHeroRecruitInfo()))), reader);
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckHeroRecruitInfo()))), reader);
      last_time = reader.ReadUInt32();
      (obj).last_time = last_time;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckHeroRecruitInfo()))), reader);
      return obj;
    }


    /// <summary>
    /// Writes uid at 64 bits and then star at 32 bits. ReadNGAckHeroStarUp calls ReadUInt64 and
    /// then ReadUInt32 in that order, so changing either width or the order here would make the
    /// reader take the wrong bytes.
    /// </summary>
    private static void WriteNGAckHeroStarUp(NGAckHeroStarUp obj, OneBuf.ProtoWriter writer)
    {
      if ((((object)(((obj))).GetType())) != typeof(NGAckHeroStarUp))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckHeroStarUp), (((object)(((obj))).GetType())));
 {
        System.UInt64 uid = obj.uid;
        OneBuf.ProtoWriter.WriteUInt64(uid, writer);
      }
 {
        System.UInt32 star = obj.star;
        OneBuf.ProtoWriter.WriteUInt32(star, writer);
      }
    }


    /// <summary>
    /// The uid and star locals only carry each value from the reader to obj. The field order
    /// matches the writer: uid first, then star.
    /// </summary>
    private static NGAckHeroStarUp ReadNGAckHeroStarUp(NGAckHeroStarUp obj, OneBuf.ProtoReader reader)
    {
      ulong uid;
      uint star;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckHeroStarUp()))), reader);
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckHeroStarUp()))), reader);
      uid = reader.ReadUInt64();
      (obj).uid = uid;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckHeroStarUp()))), reader);
      star = reader.ReadUInt32();
      (obj).star = star;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckHeroStarUp()))), reader);
      return obj;
    }


    /// <summary>
    /// Writes eleven scalar fields and then two lists. The scalars mix widths: three leading bytes,
    /// six UInt32 values, a byte for byStrongPoint and a UInt32 for propDebuff. Each width here
    /// must match the Read call used for the same field in ReadNGAckInnerCityInfo.
    /// </summary>
    private static void WriteNGAckInnerCityInfo(NGAckInnerCityInfo obj, OneBuf.ProtoWriter writer)
    {
      if ((((object)(((obj))).GetType())) != typeof(NGAckInnerCityInfo))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckInnerCityInfo), (((object)(((obj))).GetType())));
 {
        System.Byte byCityId = obj.byCityId;
        OneBuf.ProtoWriter.WriteByte(byCityId, writer);
      }
 {
        System.Byte bySelfState = obj.bySelfState;
        OneBuf.ProtoWriter.WriteByte(bySelfState, writer);
      }
 {
        System.Byte byCityStep = obj.byCityStep;
        OneBuf.ProtoWriter.WriteByte(byCityStep, writer);
      }
 {
        System.UInt32 dwLeagueRank = obj.dwLeagueRank;
        OneBuf.ProtoWriter.WriteUInt32(dwLeagueRank, writer);
      }
 {
        System.UInt32 dwUserRank = obj.dwUserRank;
        OneBuf.ProtoWriter.WriteUInt32(dwUserRank, writer);
      }
 {
        System.UInt32 dwCountDown = obj.dwCountDown;
        OneBuf.ProtoWriter.WriteUInt32(dwCountDown, writer);
      }
 {
        System.UInt32 dwInnerStartCountDown = obj.dwInnerStartCountDown;
        OneBuf.ProtoWriter.WriteUInt32(dwInnerStartCountDown, writer);
      }
 {
        System.UInt32 dwCurrentHp = obj.dwCurrentHp;
        OneBuf.ProtoWriter.WriteUInt32(dwCurrentHp, writer);
      }
 {
        System.UInt32 dwHpMax = obj.dwHpMax;
        OneBuf.ProtoWriter.WriteUInt32(dwHpMax, writer);
      }
 {
        System.Byte byStrongPoint = obj.byStrongPoint;
        OneBuf.ProtoWriter.WriteByte(byStrongPoint, writer);
      }
 {
        System.UInt32 propDebuff = obj.propDebuff;
        OneBuf.ProtoWriter.WriteUInt32(propDebuff, writer);
      }
 {
        // The lists follow all the scalars: wRank first, then wStrongPoint, each as a UInt16 count
        // followed by its elements.
        System.Collections.Generic.List<STLeagueRank> val = obj.wRank;
        if (val != null)
        {
          System.Int32 count = val.Count;
          {
              OneBuf.ProtoWriter.WriteUInt16((System.UInt16)count, writer);
              foreach (STLeagueRank item in val)
                WriteSTLeagueRank(item, writer);
          }
        }
      }
 {
        System.Collections.Generic.List<STStrongPointInfo> val = obj.wStrongPoint;
        if (val != null)
        {
          System.Int32 count = val.Count;
          {
              OneBuf.ProtoWriter.WriteUInt16((System.UInt16)count, writer);
              foreach (STStrongPointInfo item in val)
                WriteSTStrongPointInfo(item, writer);
          }
        }
      }
    }


    /// <summary>
    /// byteValue and intValue are shared scratch variables. Every byte-wide field passes through
    /// byteValue and every UInt32 field through intValue, and each value is stored before the next
    /// read.
    /// </summary>
    private static NGAckInnerCityInfo ReadNGAckInnerCityInfo(NGAckInnerCityInfo obj, OneBuf.ProtoReader reader)
    {
      int byteValue;
      uint intValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInnerCityInfo()))), reader);
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInnerCityInfo()))), reader);
      // ReadByte's result is held in an int and narrowed with a cast to System.Byte before it is
      // stored in the field.
      byteValue = reader.ReadByte();
      (obj).byCityId = (System.Byte)byteValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInnerCityInfo()))), reader);
      byteValue = reader.ReadByte();
      (obj).bySelfState = (System.Byte)byteValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInnerCityInfo()))), reader);
      byteValue = reader.ReadByte();
      (obj).byCityStep = (System.Byte)byteValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInnerCityInfo()))), reader);
      intValue = reader.ReadUInt32();
      (obj).dwLeagueRank = intValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInnerCityInfo()))), reader);
      intValue = reader.ReadUInt32();
      (obj).dwUserRank = intValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInnerCityInfo()))), reader);
      intValue = reader.ReadUInt32();
      (obj).dwCountDown = intValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInnerCityInfo()))), reader);
      intValue = reader.ReadUInt32();
      (obj).dwInnerStartCountDown = intValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInnerCityInfo()))), reader);
      intValue = reader.ReadUInt32();
      (obj).dwCurrentHp = intValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInnerCityInfo()))), reader);
      intValue = reader.ReadUInt32();
      (obj).dwHpMax = intValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInnerCityInfo()))), reader);
      // byStrongPoint is read as a byte between the six UInt32 values and propDebuff, which
      // matches where the writer places it.
      byteValue = reader.ReadByte();
      (obj).byStrongPoint = (System.Byte)byteValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInnerCityInfo()))), reader);
      intValue = reader.ReadUInt32();
      (obj).propDebuff = intValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInnerCityInfo()))), reader);
 {
        // Same list pattern as above: a null wRank gets a new list stored on obj, a non-null one
        // is added to, and the UInt16 count sets how many STLeagueRank entries are read.
        System.Collections.Generic.List<STLeagueRank> wRank = (obj).wRank;
        if (wRank == null)
        {
            (obj).wRank = wRank = new System.Collections.Generic.List<STLeagueRank>();
        }
        System.UInt16 count = reader.ReadUInt16();
        while (count != 0)
        {
            wRank.Add(ReadSTLeagueRank(null, reader));
            count--;
        }
      }
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInnerCityInfo()))), reader);
 {
        System.Collections.Generic.List<STStrongPointInfo> wStrongPoint = (obj).wStrongPoint;
        if (wStrongPoint == null)
        {
            (obj).wStrongPoint = wStrongPoint = new System.Collections.Generic.List<STStrongPointInfo>();
        }
        // The wStrongPoint count sits right after the last STLeagueRank entry. It can only be read
        // correctly once every wRank element has been fully consumed.
        System.UInt16 count = reader.ReadUInt16();
        while (count != 0)
        {
            wStrongPoint.Add(ReadSTStrongPointInfo(null, reader));
            count--;
        }
      }
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInnerCityInfo()))), reader);
      return obj;
    }


    /// <summary>
    /// Writes castlehp, then the wave list, then six UInt32 fields. Because the list sits between
    /// scalar fields, the reader must consume the whole list before it can reach waveidx.
    /// </summary>
    private static void WriteNGAckInvadeBasicInfo(NGAckInvadeBasicInfo obj, OneBuf.ProtoWriter writer)
    {
      if ((((object)(((obj))).GetType())) != typeof(NGAckInvadeBasicInfo))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckInvadeBasicInfo), (((object)(((obj))).GetType())));
 {
        System.UInt32 castlehp = obj.castlehp;
        OneBuf.ProtoWriter.WriteUInt32(castlehp, writer);
      }
 {
        System.Collections.Generic.List<InvadeWaveInfo> val = obj.wave;
        if (val != null)
        {
          System.Int32 count = val.Count;
          {
              OneBuf.ProtoWriter.WriteUInt16((System.UInt16)count, writer);
              foreach (InvadeWaveInfo item in val)
                WriteInvadeWaveInfo(item, writer);
          }
        }
      }
 {
        System.UInt32 waveidx = obj.waveidx;
        OneBuf.ProtoWriter.WriteUInt32(waveidx, writer);
      }
 {
        System.UInt32 nexttime = obj.nexttime;
        OneBuf.ProtoWriter.WriteUInt32(nexttime, writer);
      }
 {
        System.UInt32 friendnum = obj.friendnum;
        OneBuf.ProtoWriter.WriteUInt32(friendnum, writer);
      }
 {
        System.UInt32 eventid = obj.eventid;
        OneBuf.ProtoWriter.WriteUInt32(eventid, writer);
      }
 {
        System.UInt32 estoptime = obj.estoptime;
        OneBuf.ProtoWriter.WriteUInt32(estoptime, writer);
      }
 {
        System.UInt32 ebuftime = obj.ebuftime;
        OneBuf.ProtoWriter.WriteUInt32(ebuftime, writer);
      }
    }


    private static NGAckInvadeBasicInfo ReadNGAckInvadeBasicInfo(NGAckInvadeBasicInfo obj, OneBuf.ProtoReader reader)
    {
      uint intValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeBasicInfo()))), reader);
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeBasicInfo()))), reader);
      intValue = reader.ReadUInt32();
      (obj).castlehp = intValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeBasicInfo()))), reader);
 {
        System.Collections.Generic.List<InvadeWaveInfo> wave = (obj).wave;
        if (wave == null)
        {
            (obj).wave = wave = new System.Collections.Generic.List<InvadeWaveInfo>();
        }
        // With a count of 2, two InvadeWaveInfo entries are consumed, and only then does the next
        // ReadUInt32 return waveidx.
        System.UInt16 count = reader.ReadUInt16();
        while (count != 0)
        {
            wave.Add(ReadInvadeWaveInfo(null, reader));
            count--;
        }
      }
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeBasicInfo()))), reader);
      // The six remaining UInt32 fields are read in the writer's order: waveidx, nexttime,
      // friendnum, eventid, estoptime, ebuftime.
      intValue = reader.ReadUInt32();
      (obj).waveidx = intValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeBasicInfo()))), reader);
      intValue = reader.ReadUInt32();
      (obj).nexttime = intValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeBasicInfo()))), reader);
      intValue = reader.ReadUInt32();
      (obj).friendnum = intValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeBasicInfo()))), reader);
      intValue = reader.ReadUInt32();
      (obj).eventid = intValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeBasicInfo()))), reader);
      intValue = reader.ReadUInt32();
      (obj).estoptime = intValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeBasicInfo()))), reader);
      intValue = reader.ReadUInt32();
      (obj).ebuftime = intValue;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeBasicInfo()))), reader);
      return obj;
    }


    /// <summary>
    /// Writes a single UInt32 field, hid.
    /// </summary>
    private static void WriteNGAckInvadeBuyAlive(NGAckInvadeBuyAlive obj, OneBuf.ProtoWriter writer)
    {
      if ((((object)(((obj))).GetType())) != typeof(NGAckInvadeBuyAlive))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckInvadeBuyAlive), (((object)(((obj))).GetType())));
 {
        System.UInt32 hid = obj.hid;
        OneBuf.ProtoWriter.WriteUInt32(hid, writer);
      }
    }


    /// <summary>
    /// Reads the one UInt32 back into hid. A null obj is replaced by a new NGAckInvadeBuyAlive
    /// before the value is stored.
    /// </summary>
    private static NGAckInvadeBuyAlive ReadNGAckInvadeBuyAlive(NGAckInvadeBuyAlive obj, OneBuf.ProtoReader reader)
    {
      uint hid;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeBuyAlive()))), reader);
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeBuyAlive()))), reader);
      hid = reader.ReadUInt32();
      (obj).hid = hid;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeBuyAlive()))), reader);
      return obj;
    }


    /// <summary>
    /// Writes a UInt16 count, then each InvadeMonster through WriteInvadeMonster.
    /// </summary>
    private static void WriteNGAckInvadeEventInfo(NGAckInvadeEventInfo obj, OneBuf.ProtoWriter writer)
    {
      if ((((object)(((obj))).GetType())) != typeof(NGAckInvadeEventInfo))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckInvadeEventInfo), (((object)(((obj))).GetType())));
 {
        System.Collections.Generic.List<InvadeMonster> val = obj.monster;
        if (val != null)
        {
          System.Int32 count = val.Count;
          {
              OneBuf.ProtoWriter.WriteUInt16((System.UInt16)count, writer);
              foreach (InvadeMonster item in val)
                WriteInvadeMonster(item, writer);
          }
        }
      }
    }


    private static NGAckInvadeEventInfo ReadNGAckInvadeEventInfo(NGAckInvadeEventInfo obj, OneBuf.ProtoReader reader)
    {
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeEventInfo()))), reader);
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeEventInfo()))), reader);
 {
        // When monster is already non-null, the decoded monsters are added after its existing
        // entries.
        System.Collections.Generic.List<InvadeMonster> monster = (obj).monster;
        if (monster == null)
        {
            monster = new System.Collections.Generic.List<InvadeMonster>();
        }
        // The count decides how many InvadeMonster entries are taken from the reader. For example,
        // a count of 4 means ReadInvadeMonster is called four times.
        System.UInt16 count = reader.ReadUInt16();
        while (count != 0)
        {
            monster.Add(ReadInvadeMonster(null, reader));
            count--;
        }
      }
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeEventInfo()))), reader);
      return obj;
    }


    /// <summary>
    /// Writes fightnum and then fightaward. The list's elements are raw UInt32 values written
    /// directly, with no per-element helper method.
    /// </summary>
    private static void WriteNGAckInvadeFightAwardStatus(NGAckInvadeFightAwardStatus obj, OneBuf.ProtoWriter writer)
    {
      if ((((object)(((obj))).GetType())) != typeof(NGAckInvadeFightAwardStatus))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckInvadeFightAwardStatus), (((object)(((obj))).GetType())));
 {
        System.UInt32 fightnum = obj.fightnum;
        OneBuf.ProtoWriter.WriteUInt32(fightnum, writer);
      }
 {
        System.Collections.Generic.List<System.UInt32> val = obj.fightaward;
        if (val != null)
        {
          System.Int32 count = val.Count;
          {
              OneBuf.ProtoWriter.WriteUInt16((System.UInt16)count, writer);
              foreach (System.UInt32 item in val)
                OneBuf.ProtoWriter.WriteUInt32(item, writer);
          }
        }
      }
    }


    private static NGAckInvadeFightAwardStatus ReadNGAckInvadeFightAwardStatus(NGAckInvadeFightAwardStatus obj, OneBuf.ProtoReader reader)
    {
      uint fightnum;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeFightAwardStatus()))), reader);
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeFightAwardStatus()))), reader);
      fightnum = reader.ReadUInt32();
      (obj).fightnum = fightnum;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeFightAwardStatus()))), reader);
 {
        // When fightaward is already non-null, the decoded values are added after its current
        // contents.
        System.Collections.Generic.List<System.UInt32> fightaward = (obj).fightaward;
        if (fightaward == null)
        {
            fightaward = new System.Collections.Generic.List<System.UInt32>();
        }
        System.UInt16 count = reader.ReadUInt16();
        while (count != 0)
        {
            // Each element is a plain UInt32 read directly, so a count of 3 means three ReadUInt32
            // calls after the count.
            fightaward.Add(reader.ReadUInt32());
            count--;
        }
      }
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeFightAwardStatus()))), reader);
      return obj;
    }


    /// <summary>
    /// win goes out as a single byte and line as a UInt32, in that order.
    /// </summary>
    private static void WriteNGAckInvadeFinish(NGAckInvadeFinish obj, OneBuf.ProtoWriter writer)
    {
      if ((((object)(((obj))).GetType())) != typeof(NGAckInvadeFinish))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckInvadeFinish), (((object)(((obj))).GetType())));
 {
        System.Byte win = obj.win;
        OneBuf.ProtoWriter.WriteByte(win, writer);
      }
 {
        System.UInt32 line = obj.line;
        OneBuf.ProtoWriter.WriteUInt32(line, writer);
      }
    }


    private static NGAckInvadeFinish ReadNGAckInvadeFinish(NGAckInvadeFinish obj, OneBuf.ProtoReader reader)
    {
      int win;
      uint line;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeFinish()))), reader);
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeFinish()))), reader);
      // ReadByte's result is kept in an int and cast to System.Byte when it is stored in win.
      win = reader.ReadByte();
      (obj).win = (System.Byte)win;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeFinish()))), reader);
      line = reader.ReadUInt32();
      (obj).line = line;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeFinish()))), reader);
      return obj;
    }


    /// <summary>
    /// Writes the list field as a UInt16 count followed by each InvadeRankInfo through
    /// WriteInvadeRankInfo.
    /// </summary>
    private static void WriteNGAckInvadeFriendAndRank(NGAckInvadeFriendAndRank obj, OneBuf.ProtoWriter writer)
    {
      if ((((object)(((obj))).GetType())) != typeof(NGAckInvadeFriendAndRank))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckInvadeFriendAndRank), (((object)(((obj))).GetType())));
 {
        System.Collections.Generic.List<InvadeRankInfo> val = obj.list;
        if (val != null)
        {
          System.Int32 count = val.Count;
          {
              OneBuf.ProtoWriter.WriteUInt16((System.UInt16)count, writer);
              foreach (InvadeRankInfo item in val)
                WriteInvadeRankInfo(item, writer);
          }
        }
      }
    }


    private static NGAckInvadeFriendAndRank ReadNGAckInvadeFriendAndRank(NGAckInvadeFriendAndRank obj, OneBuf.ProtoReader reader)
    {
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeFriendAndRank()))), reader);
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeFriendAndRank()))), reader);
 {
        // When list is already non-null, the decoded InvadeRankInfo entries are added after its
        // existing ones.
        System.Collections.Generic.List<InvadeRankInfo> list = (obj).list;
        if (list == null)
        {
            list = new System.Collections.Generic.List<InvadeRankInfo>();
        }
        System.UInt16 count = reader.ReadUInt16();
        while (count != 0)
        {
            list.Add(ReadInvadeRankInfo(null, reader));
            count--;
        }
      }
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeFriendAndRank()))), reader);
      return obj;
    }


    /// <summary>
    /// Writes a single UInt32 field, fightnum.
    /// </summary>
    private static void WriteNGAckInvadeGetFightAward(NGAckInvadeGetFightAward obj, OneBuf.ProtoWriter writer)
    {
      if ((((object)(((obj))).GetType())) != typeof(NGAckInvadeGetFightAward))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckInvadeGetFightAward), (((object)(((obj))).GetType())));
 {
        System.UInt32 fightnum = obj.fightnum;
        OneBuf.ProtoWriter.WriteUInt32(fightnum, writer);
      }
    }


    /// <summary>
    /// Reads the single fightnum value back into obj, creating the instance first if obj is null.
    /// </summary>
    private static NGAckInvadeGetFightAward ReadNGAckInvadeGetFightAward(NGAckInvadeGetFightAward obj, OneBuf.ProtoReader reader)
    {
      uint fightnum;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeGetFightAward()))), reader);
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeGetFightAward()))), reader);
      fightnum = reader.ReadUInt32();
      (obj).fightnum = fightnum;
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeGetFightAward()))), reader);
      return obj;
    }


    /// <summary>
    /// The battleground byte array is passed to WriteBytes only when it is non-null.
    /// </summary>
    private static void WriteNGAckInvadeGetGround(NGAckInvadeGetGround obj, OneBuf.ProtoWriter writer)
    {
      if ((((object)(((obj))).GetType())) != typeof(NGAckInvadeGetGround))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckInvadeGetGround), (((object)(((obj))).GetType())));
 {
        System.Byte[] val = obj.battleground;
        if (val != null)
        {
            OneBuf.ProtoWriter.WriteBytes(val, writer);
        }
      }
    }


    private static NGAckInvadeGetGround ReadNGAckInvadeGetGround(NGAckInvadeGetGround obj, OneBuf.ProtoReader reader)
    {
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeGetGround()))), reader);
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeGetGround()))), reader);
 {
        // AppendBytes is given the current battleground array. Its result replaces the field only
        // when it is non-null; otherwise the previous array stays on obj.
        System.Byte[] val = OneBuf.ProtoReader.AppendBytes((obj).battleground, reader);
        if (val != null)
        {
            (obj).battleground = val;
        }
      }
      if ((obj) == null)
          OneBuf.ProtoReader.NoteObject(((((obj) = new NGAckInvadeGetGround()))), reader);
      return obj;
    }


    /// <summary>
    /// Writes the kill list as a UInt16 count followed by each InvadeHeroKill through
    /// WriteInvadeHeroKill. It applies the same exact-type check as every other writer in this
    /// class.
    /// </summary>
    private static void WriteNGAckInvadeHeroDeadList(NGAckInvadeHeroDeadList obj, OneBuf.ProtoWriter writer)
    {
      if ((((object)(((obj))).GetType())) != typeof(NGAckInvadeHeroDeadList))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckInvadeHeroDeadList), (((object)(((obj))).GetType())));
 {
        System.Collections.Generic.List<InvadeHeroKill> val = obj.kill;
        if (val != null)
        {
          System.Int32 count = val.Count;
          {
              OneBuf.ProtoWriter.WriteUInt16((System.UInt16)count, writer);
              foreach (InvadeHeroKill item in val)
                WriteInvadeHeroKill(item, writer);
          }
        }
      }
    }
  }
}
