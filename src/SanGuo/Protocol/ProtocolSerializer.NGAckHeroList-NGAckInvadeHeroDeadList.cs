using System;
using System.Collections.Generic;
using OneBuf;
using OneBuf.Meta;

namespace SanGuo.Protocol
{
  public sealed partial class ProtocolSerializer : OneBuf.Meta.TypeModel
  {

    private static void WriteNGAckHeroList(NGAckHeroList a, OneBuf.ProtoWriter b)
    {
      // Only the exact type is accepted. A subclass instance throws here instead of being written
      // with the base layout.
      if ((((object)(((a))).GetType())) != typeof(NGAckHeroList))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckHeroList), (((object)(((a))).GetType())));
 {
        // Wire layout: a 16-bit item count, then each hero card in list order. ReadNGAckHeroList
        // reads it back the same way.
        System.Collections.Generic.List<THeroCard> val = a.heroList;
        // A null list writes nothing at all, not even a zero count. An empty list writes a count
        // of 0 and no items.
        if (val != null)
        {
          System.Collections.Generic.List<THeroCard> parr3 = val;
          System.Int32 numArr3 = parr3.Count;
          {
              // The cast to UInt16 is unchecked, so counts above 65535 wrap. For example, 70000
              // items give a count of 4464, but the loop below still writes all 70000 cards.
              OneBuf.ProtoWriter.WriteUInt16((System.UInt16)numArr3, b);
              foreach (THeroCard THeroCard_loopCounter4 in parr3)
                WriteTHeroCard(THeroCard_loopCounter4, b);
          }
        }
      }
    }


    /// <summary>
    /// Pass an existing instance to fill it, or null to get a new one. The instance is returned
    /// either way.
    /// </summary>
    private static NGAckHeroList ReadNGAckHeroList(NGAckHeroList a, OneBuf.ProtoReader b)
    {
      // The new instance is recorded with the reader. Once a is non-null, this check and every
      // later repeat of it do nothing.
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckHeroList()))), b);
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckHeroList()))), b);
 {
        // Items are appended to whatever the field already holds, so a reused instance keeps its
        // earlier cards.
        System.Collections.Generic.List<THeroCard> list5 = (a).heroList;
        if (list5 == null)
        {
            (a).heroList = list5 = new System.Collections.Generic.List<THeroCard>();
        }
        // The count is read first, so it must come before the items. Its range is 0 to 65535.
        System.UInt16 count5 = b.ReadUInt16();
        // Counting down stops at zero, so a count of 0 reads no items.
        while (count5 != 0)
        {
            // Passing null makes each card a fresh object instead of reusing an earlier one.
            list5.Add(ReadTHeroCard(null, b));
            count5--;
        }
      }
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckHeroList()))), b);
      return a;
    }


    /// <summary>
    /// Field order on the wire is heroID, then heroexp, then heroData. ReadNGAckHeroRebirth reads
    /// them in that same order.
    /// </summary>
    private static void WriteNGAckHeroRebirth(NGAckHeroRebirth a, OneBuf.ProtoWriter b)
    {
      // Only the exact type is accepted; subclasses throw.
      if ((((object)(((a))).GetType())) != typeof(NGAckHeroRebirth))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckHeroRebirth), (((object)(((a))).GetType())));
 {
        System.UInt32 numArr4 = a.heroID;
        OneBuf.ProtoWriter.WriteUInt32((System.UInt32)numArr4, b);
      }
 {
        System.UInt32 numArr6 = a.heroexp;
        OneBuf.ProtoWriter.WriteUInt32((System.UInt32)numArr6, b);
      }
 {
        THeroCard val7 = a.heroData;
        // A null card writes nothing, so no bytes follow the two 32-bit fields.
        if (val7 != null)
        {
            WriteTHeroCard(val7, b);
        }
      }
    }


    private static NGAckHeroRebirth ReadNGAckHeroRebirth(NGAckHeroRebirth a, OneBuf.ProtoReader b)
    {
      uint num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckHeroRebirth()))), b);
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckHeroRebirth()))), b);
      // Fields must be read in the same order they were written: heroID first, then heroexp.
      num2 = b.ReadUInt32();
      (a).heroID = (System.UInt32)num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckHeroRebirth()))), b);
      num2 = b.ReadUInt32();
      (a).heroexp = (System.UInt32)num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckHeroRebirth()))), b);
 {
        // The existing card is passed in so the reader can fill it in place.
        THeroCard none7 = (a).heroData;
        THeroCard val7 = ReadTHeroCard(none7, b);
        // The field is replaced only when a card comes back; a null result leaves the previous
        // value in place.
        if (val7 != null)
        {
            (a).heroData = val7;
        }
      }
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckHeroRebirth()))), b);
      return a;
    }


    /// <summary>
    /// The list field is named len but holds the recruit entries. It is written as a 16-bit count
    /// followed by the items.
    /// </summary>
    private static void WriteNGAckHeroRecruit(NGAckHeroRecruit a, OneBuf.ProtoWriter b)
    {
      if ((((object)(((a))).GetType())) != typeof(NGAckHeroRecruit))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckHeroRecruit), (((object)(((a))).GetType())));
 {
        System.Collections.Generic.List<NGTRecruitHero> val = a.len;
        if (val != null)
        {
          System.Collections.Generic.List<NGTRecruitHero> parr4 = val;
          System.Int32 numArr4 = parr4.Count;
          {
              // The UInt16 cast wraps silently when there are more than 65535 entries.
              OneBuf.ProtoWriter.WriteUInt16((System.UInt16)numArr4, b);
              foreach (NGTRecruitHero NGTRecruitHero_loopCounter5 in parr4)
                WriteNGTRecruitHero(NGTRecruitHero_loopCounter5, b);
          }
        }
      }
    }


    private static NGAckHeroRecruit ReadNGAckHeroRecruit(NGAckHeroRecruit a, OneBuf.ProtoReader b)
    {
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckHeroRecruit()))), b);
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckHeroRecruit()))), b);
 {
        System.Collections.Generic.List<NGTRecruitHero> list5 = (a).len;
        if (list5 == null)
        {
            (a).len = list5 = new System.Collections.Generic.List<NGTRecruitHero>();
        }
        // The count comes first and can be 0 to 65535. A count of 0 reads no entries.
        System.UInt16 count5 = b.ReadUInt16();
        while (count5 != 0)
        {
            // Each entry is read into a new object.
            list5.Add(ReadNGTRecruitHero(null, b));
            count5--;
        }
      }
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckHeroRecruit()))), b);
      return a;
    }


    /// <summary>
    /// The message has a single field: last_time as a 32-bit value.
    /// </summary>
    private static void WriteNGAckHeroRecruitInfo(NGAckHeroRecruitInfo a, OneBuf.ProtoWriter b)
    {
      if ((((object)(((a))).GetType())) != typeof(NGAckHeroRecruitInfo))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckHeroRecruitInfo), (((object)(((a))).GetType())));
 {
        System.UInt32 numArr1 = a.last_time;
        OneBuf.ProtoWriter.WriteUInt32((System.UInt32)numArr1, b);
      }
    }


    private static NGAckHeroRecruitInfo ReadNGAckHeroRecruitInfo(NGAckHeroRecruitInfo a, OneBuf.ProtoReader b)
    {
      uint num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckHeroRecruitInfo()))), b);
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckHeroRecruitInfo()))), b);
      // This reads exactly 4 bytes, matching the WriteUInt32 in the writer.
      num2 = b.ReadUInt32();
      (a).last_time = (System.UInt32)num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckHeroRecruitInfo()))), b);
      return a;
    }


    /// <summary>
    /// Layout is a 64-bit uid followed by a 32-bit star, 12 bytes in all.
    /// </summary>
    private static void WriteNGAckHeroStarUp(NGAckHeroStarUp a, OneBuf.ProtoWriter b)
    {
      if ((((object)(((a))).GetType())) != typeof(NGAckHeroStarUp))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckHeroStarUp), (((object)(((a))).GetType())));
 {
        System.UInt64 numArr8 = a.uid;
        OneBuf.ProtoWriter.WriteUInt64((System.UInt64)numArr8, b);
      }
 {
        System.UInt32 numArr10 = a.star;
        OneBuf.ProtoWriter.WriteUInt32((System.UInt32)numArr10, b);
      }
    }


    private static NGAckHeroStarUp ReadNGAckHeroStarUp(NGAckHeroStarUp a, OneBuf.ProtoReader b)
    {
      ulong num2;
      uint num3;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckHeroStarUp()))), b);
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckHeroStarUp()))), b);
      // The 8-byte uid comes before the star, so the read order here must not change.
      num2 = b.ReadUInt64();
      (a).uid = (System.UInt64)num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckHeroStarUp()))), b);
      num3 = b.ReadUInt32();
      (a).star = (System.UInt32)num3;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckHeroStarUp()))), b);
      return a;
    }


    /// <summary>
    /// Layout is three bytes, six UInt32 values, one byte, one UInt32, then two counted lists. Both
    /// the reader and the writer depend on this exact order.
    /// </summary>
    private static void WriteNGAckInnerCityInfo(NGAckInnerCityInfo a, OneBuf.ProtoWriter b)
    {
      if ((((object)(((a))).GetType())) != typeof(NGAckInnerCityInfo))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckInnerCityInfo), (((object)(((a))).GetType())));
 {
        // Byte fields take one byte each on the wire, unlike the 4-byte UInt32 fields.
        System.Byte numArr10 = a.byCityId;
        OneBuf.ProtoWriter.WriteByte((System.Byte)numArr10, b);
      }
 {
        System.Byte numArr29 = a.bySelfState;
        OneBuf.ProtoWriter.WriteByte((System.Byte)numArr29, b);
      }
 {
        System.Byte numArr34 = a.byCityStep;
        OneBuf.ProtoWriter.WriteByte((System.Byte)numArr34, b);
      }
 {
        System.UInt32 numArr37 = a.dwLeagueRank;
        OneBuf.ProtoWriter.WriteUInt32((System.UInt32)numArr37, b);
      }
 {
        System.UInt32 numArr39 = a.dwUserRank;
        OneBuf.ProtoWriter.WriteUInt32((System.UInt32)numArr39, b);
      }
 {
        System.UInt32 numArr41 = a.dwCountDown;
        OneBuf.ProtoWriter.WriteUInt32((System.UInt32)numArr41, b);
      }
 {
        System.UInt32 numArr45 = a.dwInnerStartCountDown;
        OneBuf.ProtoWriter.WriteUInt32((System.UInt32)numArr45, b);
      }
 {
        System.UInt32 numArr47 = a.dwCurrentHp;
        OneBuf.ProtoWriter.WriteUInt32((System.UInt32)numArr47, b);
      }
 {
        System.UInt32 numArr49 = a.dwHpMax;
        OneBuf.ProtoWriter.WriteUInt32((System.UInt32)numArr49, b);
      }
 {
        System.Byte numArr52 = a.byStrongPoint;
        OneBuf.ProtoWriter.WriteByte((System.Byte)numArr52, b);
      }
 {
        System.UInt32 numArr54 = a.propDebuff;
        OneBuf.ProtoWriter.WriteUInt32((System.UInt32)numArr54, b);
      }
 {
        // The rank list comes before the strong point list. Each has its own 16-bit count, and a
        // null list writes neither count nor items.
        System.Collections.Generic.List<STLeagueRank> val = a.wRank;
        if (val != null)
        {
          System.Collections.Generic.List<STLeagueRank> parr60 = val;
          System.Int32 numArr60 = parr60.Count;
          {
              // The count wraps above 65535 because the cast is unchecked.
              OneBuf.ProtoWriter.WriteUInt16((System.UInt16)numArr60, b);
              foreach (STLeagueRank STLeagueRank_loopCounter61 in parr60)
                WriteSTLeagueRank(STLeagueRank_loopCounter61, b);
          }
        }
      }
 {
        System.Collections.Generic.List<STStrongPointInfo> val = a.wStrongPoint;
        if (val != null)
        {
          System.Collections.Generic.List<STStrongPointInfo> parr62 = val;
          System.Int32 numArr62 = parr62.Count;
          {
              OneBuf.ProtoWriter.WriteUInt16((System.UInt16)numArr62, b);
              foreach (STStrongPointInfo STStrongPointInfo_loopCounter63 in parr62)
                WriteSTStrongPointInfo(STStrongPointInfo_loopCounter63, b);
          }
        }
      }
    }


    /// <summary>
    /// Fields are read in the writer's order. A mismatch would shift every value that follows.
    /// </summary>
    private static NGAckInnerCityInfo ReadNGAckInnerCityInfo(NGAckInnerCityInfo a, OneBuf.ProtoReader b)
    {
      int num2;
      uint num3;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInnerCityInfo()))), b);
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInnerCityInfo()))), b);
      // ReadByte returns an int, which is narrowed back to a byte here. Values always fit, because
      // only one byte is read.
      num2 = b.ReadByte();
      (a).byCityId = (System.Byte)num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInnerCityInfo()))), b);
      num2 = b.ReadByte();
      (a).bySelfState = (System.Byte)num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInnerCityInfo()))), b);
      num2 = b.ReadByte();
      (a).byCityStep = (System.Byte)num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInnerCityInfo()))), b);
      num3 = b.ReadUInt32();
      (a).dwLeagueRank = (System.UInt32)num3;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInnerCityInfo()))), b);
      num3 = b.ReadUInt32();
      (a).dwUserRank = (System.UInt32)num3;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInnerCityInfo()))), b);
      num3 = b.ReadUInt32();
      (a).dwCountDown = (System.UInt32)num3;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInnerCityInfo()))), b);
      num3 = b.ReadUInt32();
      (a).dwInnerStartCountDown = (System.UInt32)num3;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInnerCityInfo()))), b);
      num3 = b.ReadUInt32();
      (a).dwCurrentHp = (System.UInt32)num3;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInnerCityInfo()))), b);
      num3 = b.ReadUInt32();
      (a).dwHpMax = (System.UInt32)num3;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInnerCityInfo()))), b);
      num2 = b.ReadByte();
      (a).byStrongPoint = (System.Byte)num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInnerCityInfo()))), b);
      // propDebuff is 4 bytes and comes after the one-byte byStrongPoint.
      num3 = b.ReadUInt32();
      (a).propDebuff = (System.UInt32)num3;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInnerCityInfo()))), b);
 {
        System.Collections.Generic.List<STLeagueRank> list61 = (a).wRank;
        if (list61 == null)
        {
            (a).wRank = list61 = new System.Collections.Generic.List<STLeagueRank>();
        }
        // The rank count comes first; a value of 0 skips straight to the strong point count.
        System.UInt16 count61 = b.ReadUInt16();
        while (count61 != 0)
        {
            list61.Add(ReadSTLeagueRank(null, b));
            count61--;
        }
      }
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInnerCityInfo()))), b);
 {
        System.Collections.Generic.List<STStrongPointInfo> list62 = (a).wStrongPoint;
        if (list62 == null)
        {
            (a).wStrongPoint = list62 = new System.Collections.Generic.List<STStrongPointInfo>();
        }
        // This second count must be read only after every rank entry has been consumed.
        System.UInt16 count62 = b.ReadUInt16();
        while (count62 != 0)
        {
            list62.Add(ReadSTStrongPointInfo(null, b));
            count62--;
        }
      }
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInnerCityInfo()))), b);
      return a;
    }


    /// <summary>
    /// Layout is castlehp, then the counted wave list, then six UInt32 values. The list sits in the
    /// middle, so its length moves the offsets of every field after it.
    /// </summary>
    private static void WriteNGAckInvadeBasicInfo(NGAckInvadeBasicInfo a, OneBuf.ProtoWriter b)
    {
      if ((((object)(((a))).GetType())) != typeof(NGAckInvadeBasicInfo))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckInvadeBasicInfo), (((object)(((a))).GetType())));
 {
        System.UInt32 numArr15 = a.castlehp;
        OneBuf.ProtoWriter.WriteUInt32((System.UInt32)numArr15, b);
      }
 {
        System.Collections.Generic.List<InvadeWaveInfo> val = a.wave;
        // A null wave list writes nothing, and waveidx follows castlehp directly.
        if (val != null)
        {
          System.Collections.Generic.List<InvadeWaveInfo> parr17 = val;
          System.Int32 numArr17 = parr17.Count;
          {
              // The wave count wraps above 65535 because the cast is unchecked.
              OneBuf.ProtoWriter.WriteUInt16((System.UInt16)numArr17, b);
              foreach (InvadeWaveInfo InvadeWaveInfo_loopCounter18 in parr17)
                WriteInvadeWaveInfo(InvadeWaveInfo_loopCounter18, b);
          }
        }
      }
 {
        System.UInt32 numArr25 = a.waveidx;
        OneBuf.ProtoWriter.WriteUInt32((System.UInt32)numArr25, b);
      }
 {
        System.UInt32 numArr27 = a.nexttime;
        OneBuf.ProtoWriter.WriteUInt32((System.UInt32)numArr27, b);
      }
 {
        System.UInt32 numArr29 = a.friendnum;
        OneBuf.ProtoWriter.WriteUInt32((System.UInt32)numArr29, b);
      }
 {
        System.UInt32 numArr31 = a.eventid;
        OneBuf.ProtoWriter.WriteUInt32((System.UInt32)numArr31, b);
      }
 {
        System.UInt32 numArr33 = a.estoptime;
        OneBuf.ProtoWriter.WriteUInt32((System.UInt32)numArr33, b);
      }
 {
        System.UInt32 numArr35 = a.ebuftime;
        OneBuf.ProtoWriter.WriteUInt32((System.UInt32)numArr35, b);
      }
    }


    private static NGAckInvadeBasicInfo ReadNGAckInvadeBasicInfo(NGAckInvadeBasicInfo a, OneBuf.ProtoReader b)
    {
      uint num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeBasicInfo()))), b);
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeBasicInfo()))), b);
      num2 = b.ReadUInt32();
      (a).castlehp = (System.UInt32)num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeBasicInfo()))), b);
 {
        System.Collections.Generic.List<InvadeWaveInfo> list17 = (a).wave;
        if (list17 == null)
        {
            (a).wave = list17 = new System.Collections.Generic.List<InvadeWaveInfo>();
        }
        // All wave entries must be consumed before waveidx is read.
        System.UInt16 count17 = b.ReadUInt16();
        while (count17 != 0)
        {
            list17.Add(ReadInvadeWaveInfo(null, b));
            count17--;
        }
      }
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeBasicInfo()))), b);
      num2 = b.ReadUInt32();
      (a).waveidx = (System.UInt32)num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeBasicInfo()))), b);
      num2 = b.ReadUInt32();
      (a).nexttime = (System.UInt32)num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeBasicInfo()))), b);
      num2 = b.ReadUInt32();
      (a).friendnum = (System.UInt32)num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeBasicInfo()))), b);
      num2 = b.ReadUInt32();
      (a).eventid = (System.UInt32)num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeBasicInfo()))), b);
      num2 = b.ReadUInt32();
      (a).estoptime = (System.UInt32)num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeBasicInfo()))), b);
      num2 = b.ReadUInt32();
      (a).ebuftime = (System.UInt32)num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeBasicInfo()))), b);
      return a;
    }


    /// <summary>
    /// The message has a single 32-bit field, hid.
    /// </summary>
    private static void WriteNGAckInvadeBuyAlive(NGAckInvadeBuyAlive a, OneBuf.ProtoWriter b)
    {
      if ((((object)(((a))).GetType())) != typeof(NGAckInvadeBuyAlive))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckInvadeBuyAlive), (((object)(((a))).GetType())));
 {
        System.UInt32 numArr1 = a.hid;
        OneBuf.ProtoWriter.WriteUInt32((System.UInt32)numArr1, b);
      }
    }


    private static NGAckInvadeBuyAlive ReadNGAckInvadeBuyAlive(NGAckInvadeBuyAlive a, OneBuf.ProtoReader b)
    {
      uint num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeBuyAlive()))), b);
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeBuyAlive()))), b);
      num2 = b.ReadUInt32();
      (a).hid = (System.UInt32)num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeBuyAlive()))), b);
      return a;
    }


    /// <summary>
    /// The monster list is written as a 16-bit count followed by the items.
    /// </summary>
    private static void WriteNGAckInvadeEventInfo(NGAckInvadeEventInfo a, OneBuf.ProtoWriter b)
    {
      if ((((object)(((a))).GetType())) != typeof(NGAckInvadeEventInfo))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckInvadeEventInfo), (((object)(((a))).GetType())));
 {
        System.Collections.Generic.List<InvadeMonster> val = a.monster;
        if (val != null)
        {
          System.Collections.Generic.List<InvadeMonster> parr1 = val;
          System.Int32 numArr1 = parr1.Count;
          {
              // A null list writes nothing; more than 65535 monsters makes the count wrap.
              OneBuf.ProtoWriter.WriteUInt16((System.UInt16)numArr1, b);
              foreach (InvadeMonster InvadeMonster_loopCounter2 in parr1)
                WriteInvadeMonster(InvadeMonster_loopCounter2, b);
          }
        }
      }
    }


    private static NGAckInvadeEventInfo ReadNGAckInvadeEventInfo(NGAckInvadeEventInfo a, OneBuf.ProtoReader b)
    {
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeEventInfo()))), b);
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeEventInfo()))), b);
 {
        System.Collections.Generic.List<InvadeMonster> list1 = (a).monster;
        if (list1 == null)
        {
            list1 = new System.Collections.Generic.List<InvadeMonster>();
        }
        // A count of 0 yields no monsters and reads nothing more.
        System.UInt16 count1 = b.ReadUInt16();
        while (count1 != 0)
        {
            list1.Add(ReadInvadeMonster(null, b));
            count1--;
        }
      }
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeEventInfo()))), b);
      return a;
    }


    /// <summary>
    /// Layout is the fightnum UInt32, then a 16-bit count, then that many raw UInt32 values.
    /// </summary>
    private static void WriteNGAckInvadeFightAwardStatus(NGAckInvadeFightAwardStatus a, OneBuf.ProtoWriter b)
    {
      if ((((object)(((a))).GetType())) != typeof(NGAckInvadeFightAwardStatus))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckInvadeFightAwardStatus), (((object)(((a))).GetType())));
 {
        System.UInt32 numArr52 = a.fightnum;
        OneBuf.ProtoWriter.WriteUInt32((System.UInt32)numArr52, b);
      }
 {
        System.Collections.Generic.List<System.UInt32> val = a.fightaward;
        if (val != null)
        {
          System.Collections.Generic.List<System.UInt32> parr54 = val;
          System.Int32 numArr54 = parr54.Count;
          {
              // Each award is a plain 4-byte value. For example, 3 awards take 2 + 3×4 = 14 bytes
              // after fightnum.
              OneBuf.ProtoWriter.WriteUInt16((System.UInt16)numArr54, b);
              foreach (System.UInt32 UInt32_loopCounter55 in parr54)
                OneBuf.ProtoWriter.WriteUInt32((System.UInt32)UInt32_loopCounter55, b);
          }
        }
      }
    }


    private static NGAckInvadeFightAwardStatus ReadNGAckInvadeFightAwardStatus(NGAckInvadeFightAwardStatus a, OneBuf.ProtoReader b)
    {
      uint num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeFightAwardStatus()))), b);
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeFightAwardStatus()))), b);
      num2 = b.ReadUInt32();
      (a).fightnum = (System.UInt32)num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeFightAwardStatus()))), b);
 {
        System.Collections.Generic.List<System.UInt32> list54 = (a).fightaward;
        if (list54 == null)
        {
            list54 = new System.Collections.Generic.List<System.UInt32>();
        }
        System.UInt16 count54 = b.ReadUInt16();
        while (count54 != 0)
        {
            // Each award is read directly as a UInt32, with no nested object.
            list54.Add(b.ReadUInt32());
            count54--;
        }
      }
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeFightAwardStatus()))), b);
      return a;
    }


    /// <summary>
    /// Layout is a one-byte win followed by a UInt32 line, 5 bytes in all.
    /// </summary>
    private static void WriteNGAckInvadeFinish(NGAckInvadeFinish a, OneBuf.ProtoWriter b)
    {
      if ((((object)(((a))).GetType())) != typeof(NGAckInvadeFinish))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckInvadeFinish), (((object)(((a))).GetType())));
 {
        System.Byte numArr1 = a.win;
        OneBuf.ProtoWriter.WriteByte((System.Byte)numArr1, b);
      }
 {
        System.UInt32 numArr43 = a.line;
        OneBuf.ProtoWriter.WriteUInt32((System.UInt32)numArr43, b);
      }
    }


    private static NGAckInvadeFinish ReadNGAckInvadeFinish(NGAckInvadeFinish a, OneBuf.ProtoReader b)
    {
      int num2;
      uint num3;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeFinish()))), b);
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeFinish()))), b);
      // The byte is read into an int and narrowed; it always fits.
      num2 = b.ReadByte();
      (a).win = (System.Byte)num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeFinish()))), b);
      num3 = b.ReadUInt32();
      (a).line = (System.UInt32)num3;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeFinish()))), b);
      return a;
    }


    /// <summary>
    /// The rank list is written as a 16-bit count followed by the items. A null list writes
    /// nothing.
    /// </summary>
    private static void WriteNGAckInvadeFriendAndRank(NGAckInvadeFriendAndRank a, OneBuf.ProtoWriter b)
    {
      if ((((object)(((a))).GetType())) != typeof(NGAckInvadeFriendAndRank))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckInvadeFriendAndRank), (((object)(((a))).GetType())));
 {
        System.Collections.Generic.List<InvadeRankInfo> val = a.list;
        if (val != null)
        {
          System.Collections.Generic.List<InvadeRankInfo> parr1 = val;
          System.Int32 numArr1 = parr1.Count;
          {
              // The count wraps above 65535 because the cast is unchecked.
              OneBuf.ProtoWriter.WriteUInt16((System.UInt16)numArr1, b);
              foreach (InvadeRankInfo InvadeRankInfo_loopCounter2 in parr1)
                WriteInvadeRankInfo(InvadeRankInfo_loopCounter2, b);
          }
        }
      }
    }


    private static NGAckInvadeFriendAndRank ReadNGAckInvadeFriendAndRank(NGAckInvadeFriendAndRank a, OneBuf.ProtoReader b)
    {
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeFriendAndRank()))), b);
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeFriendAndRank()))), b);
 {
        System.Collections.Generic.List<InvadeRankInfo> list1 = (a).list;
        if (list1 == null)
        {
            list1 = new System.Collections.Generic.List<InvadeRankInfo>();
        }
        // A count of 0 reads no rank entries.
        System.UInt16 count1 = b.ReadUInt16();
        while (count1 != 0)
        {
            list1.Add(ReadInvadeRankInfo(null, b));
            count1--;
        }
      }
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeFriendAndRank()))), b);
      return a;
    }


    /// <summary>
    /// The message has a single UInt32 field, fightnum.
    /// </summary>
    private static void WriteNGAckInvadeGetFightAward(NGAckInvadeGetFightAward a, OneBuf.ProtoWriter b)
    {
      if ((((object)(((a))).GetType())) != typeof(NGAckInvadeGetFightAward))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckInvadeGetFightAward), (((object)(((a))).GetType())));
 {
        System.UInt32 numArr45 = a.fightnum;
        OneBuf.ProtoWriter.WriteUInt32((System.UInt32)numArr45, b);
      }
    }


    private static NGAckInvadeGetFightAward ReadNGAckInvadeGetFightAward(NGAckInvadeGetFightAward a, OneBuf.ProtoReader b)
    {
      uint num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeGetFightAward()))), b);
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeGetFightAward()))), b);
      num2 = b.ReadUInt32();
      (a).fightnum = (System.UInt32)num2;
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeGetFightAward()))), b);
      return a;
    }


    /// <summary>
    /// The battleground is written as one byte block. A null array writes nothing.
    /// </summary>
    private static void WriteNGAckInvadeGetGround(NGAckInvadeGetGround a, OneBuf.ProtoWriter b)
    {
      if ((((object)(((a))).GetType())) != typeof(NGAckInvadeGetGround))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckInvadeGetGround), (((object)(((a))).GetType())));
 {
        System.Byte[] val = a.battleground;
        if (val != null)
        {
            OneBuf.ProtoWriter.WriteBytes((System.Byte[])val, b);
        }
      }
    }


    private static NGAckInvadeGetGround ReadNGAckInvadeGetGround(NGAckInvadeGetGround a, OneBuf.ProtoReader b)
    {
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeGetGround()))), b);
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeGetGround()))), b);
 {
        // Any existing array is handed to AppendBytes. The field is replaced only when a non-null
        // array comes back.
        System.Byte[] val = OneBuf.ProtoReader.AppendBytes((a).battleground, b);
        if (val != null)
        {
            (a).battleground = val;
        }
      }
      if ((a) == null)
          OneBuf.ProtoReader.NoteObject(((((a) = new NGAckInvadeGetGround()))), b);
      return a;
    }


    /// <summary>
    /// The kill list is written as a 16-bit count followed by the items. A null list writes
    /// nothing.
    /// </summary>
    private static void WriteNGAckInvadeHeroDeadList(NGAckInvadeHeroDeadList a, OneBuf.ProtoWriter b)
    {
      if ((((object)(((a))).GetType())) != typeof(NGAckInvadeHeroDeadList))
          OneBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NGAckInvadeHeroDeadList), (((object)(((a))).GetType())));
 {
        System.Collections.Generic.List<InvadeHeroKill> val = a.kill;
        if (val != null)
        {
          System.Collections.Generic.List<InvadeHeroKill> parr17 = val;
          System.Int32 numArr17 = parr17.Count;
          {
              // The count wraps above 65535 because the cast is unchecked, while every item is
              // still written.
              OneBuf.ProtoWriter.WriteUInt16((System.UInt16)numArr17, b);
              foreach (InvadeHeroKill InvadeHeroKill_loopCounter18 in parr17)
                WriteInvadeHeroKill(InvadeHeroKill_loopCounter18, b);
          }
        }
      }
    }
  }
}
