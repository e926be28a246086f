/*
 * Saves in-memory lists of records held in instance.dbStoreList to disk, one file per list, for
 * element types whose names run from Hero through Mysticshop. Every method repeats the same steps:
 * get a directory path from CheckDBTempDir, create or truncate "<path>/<TypeName>.pro", get a
 * stream for the matching list from CommonFunc.GetMSGStream, copy that stream into a byte array,
 * write the whole array to the file, then close both streams. The methods share no state beyond
 * the lists they read and the directory they write to, and none calls another, so they can run in
 * any order and each can be called on its own.
 */
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using UnityEngine;

namespace SanGuo.DB
{
    public partial class DBStore
    {
        #region SelfSerialize

            #region Hero

            /// <summary>
            /// Writes listHero to Hero.pro. If CheckDBTempDir returned "D", the path opened below
            /// is "D" + "/" + "Hero" + ".pro", which is "D/Hero.pro".
            /// </summary>
            public void SelfSerializeHero()
            {
                // The directory comes first because File.Open with FileMode.Create does not create
                // missing folders; if the directory in the path is absent it throws
                // DirectoryNotFoundException.
                string tempPath = CheckDBTempDir();
                // FileMode.Create makes the file when it is missing and truncates an existing one
                // to zero length, so a payload shorter than the previous one leaves no old bytes
                // trailing after it.
                FileStream fs = File.Open(tempPath + "/" + "Hero" + ".pro", FileMode.Create);
                // The generic argument names the same element type as the list passed in; the
                // stream that comes back supplies the bytes that end up in the file.
                var stream = CommonFunc.GetMSGStream<List<Hero>>(instance.dbStoreList.listHero);
                // ToArray returns the stream's contents as a single array, so the write below
                // needs no loop over the stream.
                byte[] data = stream.ToArray();
                // Offset 0 and data.Length cover the whole array, so every byte from ToArray
                // reaches the file in this one call.
                fs.Write(data, 0, data.Length);
                stream.Close();
                // Closing fs flushes anything it still buffers; until this line runs, the file on
                // disk may not hold all of data.
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region HeroBase

            /// <summary>
            /// Writes listHeroBase to HeroBase.pro with the same steps as SelfSerializeHero. Only
            /// the generic argument, the list field and the name literal change, and all three must
            /// refer to the same table, or this file would carry another list's bytes under the
            /// HeroBase name.
            /// </summary>
            public void SelfSerializeHeroBase()
            {
                // The directory is looked up on every call rather than passed in, so this method
                // works without any other method having run first.
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "HeroBase" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<HeroBase>>(instance.dbStoreList.listHeroBase);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region HeroEvolution

            /// <summary>
            /// Writes listHeroEvolution to HeroEvolution.pro inside the directory that
            /// CheckDBTempDir returns.
            /// </summary>
            public void SelfSerializeHeroEvolution()
            {
                string tempPath = CheckDBTempDir();
                // File.Open given only a path and a mode opens for reading and writing with no
                // sharing. While this handle is open, a second open of HeroEvolution.pro throws
                // IOException, so two overlapping calls cannot write the file at the same time.
                FileStream fs = File.Open(tempPath + "/" + "HeroEvolution" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<HeroEvolution>>(instance.dbStoreList.listHeroEvolution);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region HeroEvolutionColor

            /// <summary>
            /// Writes listHeroEvolutionColor to HeroEvolutionColor.pro, a separate file from the
            /// HeroEvolution.pro written by the method above.
            /// </summary>
            public void SelfSerializeHeroEvolutionColor()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "HeroEvolutionColor" + ".pro", FileMode.Create);
                // The list is read through instance.dbStoreList, so the bytes saved belong to
                // whatever object instance refers to when the call runs.
                var stream = CommonFunc.GetMSGStream<List<HeroEvolutionColor>>(instance.dbStoreList.listHeroEvolutionColor);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region HeroExp

            /// <summary>
            /// Writes listHeroExp to HeroExp.pro.
            /// </summary>
            public void SelfSerializeHeroExp()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "HeroExp" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<HeroExp>>(instance.dbStoreList.listHeroExp);
                // If the stream is empty, data has length zero and the write below adds nothing,
                // leaving HeroExp.pro present but empty after the truncating open above.
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region HeroFetters

            /// <summary>
            /// Writes listHeroFetters to HeroFetters.pro. Two calls in a row leave only the second
            /// call's bytes, because each open truncates the file first.
            /// </summary>
            public void SelfSerializeHeroFetters()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "HeroFetters" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<HeroFetters>>(instance.dbStoreList.listHeroFetters);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                // data already holds the bytes, so closing the source stream here does not change
                // what has been handed to fs.
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region HeroGift

            /// <summary>
            /// Writes listHeroGift to HeroGift.pro.
            /// </summary>
            public void SelfSerializeHeroGift()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "HeroGift" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<HeroGift>>(instance.dbStoreList.listHeroGift);
                byte[] data = stream.ToArray();
                // The count passed is the array's own length, so the number of bytes written
                // always equals what ToArray produced, whether the list holds one record or many.
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region HeroGiftCost

            /// <summary>
            /// Writes listHeroGiftCost to HeroGiftCost.pro. For a directory string "T" the file is
            /// "T/HeroGiftCost.pro".
            /// </summary>
            public void SelfSerializeHeroGiftCost()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "HeroGiftCost" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<HeroGiftCost>>(instance.dbStoreList.listHeroGiftCost);
                byte[] data = stream.ToArray();
                // A freshly created or truncated FileStream starts at position 0, so the payload
                // begins at the very first byte of the file.
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region HeroGiftProp

            /// <summary>
            /// Writes listHeroGiftProp to HeroGiftProp.pro.
            /// </summary>
            public void SelfSerializeHeroGiftProp()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "HeroGiftProp" + ".pro", FileMode.Create);
                // Only listHeroGiftProp is read here. Every other list in dbStoreList is left
                // untouched and goes to its own file through its own method.
                var stream = CommonFunc.GetMSGStream<List<HeroGiftProp>>(instance.dbStoreList.listHeroGiftProp);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region HeroGiftSkill

            /// <summary>
            /// Writes listHeroGiftSkill to HeroGiftSkill.pro.
            /// </summary>
            public void SelfSerializeHeroGiftSkill()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "HeroGiftSkill" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<HeroGiftSkill>>(instance.dbStoreList.listHeroGiftSkill);
                byte[] data = stream.ToArray();
                // The whole payload goes out in one Write from index 0, so once the file is closed
                // its length equals data.Length.
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region HeroLabel

            /// <summary>
            /// Writes listHeroLabel to HeroLabel.pro.
            /// </summary>
            public void SelfSerializeHeroLabel()
            {
                string tempPath = CheckDBTempDir();
                // The literal "HeroLabel" alone fixes the file name. Renaming the type or the list
                // field does not change it, so the literal must be edited too if the file name
                // should follow.
                FileStream fs = File.Open(tempPath + "/" + "HeroLabel" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<HeroLabel>>(instance.dbStoreList.listHeroLabel);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region HeroRecycle

            /// <summary>
            /// Writes listHeroRecycle to HeroRecycle.pro.
            /// </summary>
            public void SelfSerializeHeroRecycle()
            {
                string tempPath = CheckDBTempDir();
                // tempPath is used exactly as returned and joined with a literal "/". With
                // tempPath "X" the result is "X/HeroRecycle.pro".
                FileStream fs = File.Open(tempPath + "/" + "HeroRecycle" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<HeroRecycle>>(instance.dbStoreList.listHeroRecycle);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region HeroSkin

            /// <summary>
            /// Writes listHeroSkin to HeroSkin.pro.
            /// </summary>
            public void SelfSerializeHeroSkin()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "HeroSkin" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<HeroSkin>>(instance.dbStoreList.listHeroSkin);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                // fs is closed last, after the write and after the source stream is released;
                // nothing in this method touches the file after this point.
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region HeroSoul

            /// <summary>
            /// Writes listHeroSoul to HeroSoul.pro.
            /// </summary>
            public void SelfSerializeHeroSoul()
            {
                string tempPath = CheckDBTempDir();
                // The directory path is already known before this open, because CheckDBTempDir ran
                // on the line above.
                FileStream fs = File.Open(tempPath + "/" + "HeroSoul" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<HeroSoul>>(instance.dbStoreList.listHeroSoul);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region HeroSoulSec

            /// <summary>
            /// Writes listHeroSoulSec to HeroSoulSec.pro. It is separate from
            /// SelfSerializeHeroSoul, which writes HeroSoul.pro, so the two lists never share a
            /// file.
            /// </summary>
            public void SelfSerializeHeroSoulSec()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "HeroSoulSec" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<HeroSoulSec>>(instance.dbStoreList.listHeroSoulSec);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region HeroStar

            /// <summary>
            /// Writes listHeroStar to HeroStar.pro.
            /// </summary>
            public void SelfSerializeHeroStar()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "HeroStar" + ".pro", FileMode.Create);
                // The stream is built from listHeroStar as it stands at this moment; changes made
                // to the list after this line are not in the file.
                var stream = CommonFunc.GetMSGStream<List<HeroStar>>(instance.dbStoreList.listHeroStar);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region HeroStarRecycle

            /// <summary>
            /// Writes listHeroStarRecycle to HeroStarRecycle.pro, a different file from the
            /// HeroRecycle.pro written by SelfSerializeHeroRecycle.
            /// </summary>
            public void SelfSerializeHeroStarRecycle()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "HeroStarRecycle" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<HeroStarRecycle>>(instance.dbStoreList.listHeroStarRecycle);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region Introduce

            /// <summary>
            /// Writes listIntroduce to Introduce.pro, using the same open, convert, write and close
            /// steps as the Hero methods above.
            /// </summary>
            public void SelfSerializeIntroduce()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "Introduce" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<Introduce>>(instance.dbStoreList.listIntroduce);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region Item

            /// <summary>
            /// Writes listItem to Item.pro.
            /// </summary>
            public void SelfSerializeItem()
            {
                string tempPath = CheckDBTempDir();
                // Every method here uses the same ".pro" extension; only the base name tells the
                // files in the directory apart.
                FileStream fs = File.Open(tempPath + "/" + "Item" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<Item>>(instance.dbStoreList.listItem);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region KickOutReason

            /// <summary>
            /// Writes listKickOutReason to KickOutReason.pro.
            /// </summary>
            public void SelfSerializeKickOutReason()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "KickOutReason" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<KickOutReason>>(instance.dbStoreList.listKickOutReason);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region Language

            /// <summary>
            /// Writes listLanguage to Language.pro. Each suffixed variant below writes its own list
            /// to its own file, so Language.pro holds only listLanguage.
            /// </summary>
            public void SelfSerializeLanguage()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "Language" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<Language>>(instance.dbStoreList.listLanguage);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region LanguageCN

            /// <summary>
            /// Writes listLanguageCN to LanguageCN.pro. The suffix is part of both the list field
            /// and the file name literal, so the two must change together.
            /// </summary>
            public void SelfSerializeLanguageCN()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "LanguageCN" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<LanguageCN>>(instance.dbStoreList.listLanguageCN);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region LanguageEN

            /// <summary>
            /// Writes listLanguageEN to LanguageEN.pro.
            /// </summary>
            public void SelfSerializeLanguageEN()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "LanguageEN" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<LanguageEN>>(instance.dbStoreList.listLanguageEN);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region LanguageJP

            /// <summary>
            /// Writes listLanguageJP to LanguageJP.pro.
            /// </summary>
            public void SelfSerializeLanguageJP()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "LanguageJP" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<LanguageJP>>(instance.dbStoreList.listLanguageJP);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region LanguageKR

            /// <summary>
            /// Writes listLanguageKR to LanguageKR.pro.
            /// </summary>
            public void SelfSerializeLanguageKR()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "LanguageKR" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<LanguageKR>>(instance.dbStoreList.listLanguageKR);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region LanguageTA

            /// <summary>
            /// Writes listLanguageTA to LanguageTA.pro.
            /// </summary>
            public void SelfSerializeLanguageTA()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "LanguageTA" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<LanguageTA>>(instance.dbStoreList.listLanguageTA);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region LanguageVT

            /// <summary>
            /// Writes listLanguageVT to LanguageVT.pro. Like each Language method, it can be called
            /// alone to refresh one file without rewriting the other variants.
            /// </summary>
            public void SelfSerializeLanguageVT()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "LanguageVT" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<LanguageVT>>(instance.dbStoreList.listLanguageVT);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region LastName

            /// <summary>
            /// Writes listLastName to LastName.pro.
            /// </summary>
            public void SelfSerializeLastName()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "LastName" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<LastName>>(instance.dbStoreList.listLastName);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region LegendRecruitRank

            /// <summary>
            /// Writes listLegendRecruitRank to LegendRecruitRank.pro.
            /// </summary>
            public void SelfSerializeLegendRecruitRank()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "LegendRecruitRank" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<LegendRecruitRank>>(instance.dbStoreList.listLegendRecruitRank);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region LegendRecruitTimes

            /// <summary>
            /// Writes listLegendRecruitTimes to LegendRecruitTimes.pro, separate from the
            /// LegendRecruitRank.pro file written just above.
            /// </summary>
            public void SelfSerializeLegendRecruitTimes()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "LegendRecruitTimes" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<LegendRecruitTimes>>(instance.dbStoreList.listLegendRecruitTimes);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region LevelUpReward

            /// <summary>
            /// Writes listLevelUpReward to LevelUpReward.pro.
            /// </summary>
            public void SelfSerializeLevelUpReward()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "LevelUpReward" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<LevelUpReward>>(instance.dbStoreList.listLevelUpReward);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region LoadingHero

            /// <summary>
            /// Writes listLoadingHero to LoadingHero.pro.
            /// </summary>
            public void SelfSerializeLoadingHero()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "LoadingHero" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<LoadingHero>>(instance.dbStoreList.listLoadingHero);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region LoadingTips

            /// <summary>
            /// Writes listLoadingTips to LoadingTips.pro.
            /// </summary>
            public void SelfSerializeLoadingTips()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "LoadingTips" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<LoadingTips>>(instance.dbStoreList.listLoadingTips);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region LoginActReward

            /// <summary>
            /// Writes listLoginActReward to LoginActReward.pro.
            /// </summary>
            public void SelfSerializeLoginActReward()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "LoginActReward" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<LoginActReward>>(instance.dbStoreList.listLoginActReward);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region LoginLottery

            /// <summary>
            /// Writes listLoginLottery to LoginLottery.pro.
            /// </summary>
            public void SelfSerializeLoginLottery()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "LoginLottery" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<LoginLottery>>(instance.dbStoreList.listLoginLottery);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region LoginLotteryBase

            /// <summary>
            /// Writes listLoginLotteryBase to LoginLotteryBase.pro. Its file is distinct from
            /// LoginLottery.pro, so either method can run without affecting the other's output.
            /// </summary>
            public void SelfSerializeLoginLotteryBase()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "LoginLotteryBase" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<LoginLotteryBase>>(instance.dbStoreList.listLoginLotteryBase);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region Lottery

            /// <summary>
            /// Writes listLottery to Lottery.pro.
            /// </summary>
            public void SelfSerializeLottery()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "Lottery" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<Lottery>>(instance.dbStoreList.listLottery);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region LotteryBase

            /// <summary>
            /// Writes listLotteryBase to LotteryBase.pro.
            /// </summary>
            public void SelfSerializeLotteryBase()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "LotteryBase" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<LotteryBase>>(instance.dbStoreList.listLotteryBase);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region LuckyTurntable

            /// <summary>
            /// Writes listLuckyTurntable to LuckyTurntable.pro.
            /// </summary>
            public void SelfSerializeLuckyTurntable()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "LuckyTurntable" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<LuckyTurntable>>(instance.dbStoreList.listLuckyTurntable);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region LuckyTurntableBase

            /// <summary>
            /// Writes listLuckyTurntableBase to LuckyTurntableBase.pro.
            /// </summary>
            public void SelfSerializeLuckyTurntableBase()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "LuckyTurntableBase" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<LuckyTurntableBase>>(instance.dbStoreList.listLuckyTurntableBase);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region MaleFirstName

            /// <summary>
            /// Writes listMaleFirstName to MaleFirstName.pro.
            /// </summary>
            public void SelfSerializeMaleFirstName()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "MaleFirstName" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<MaleFirstName>>(instance.dbStoreList.listMaleFirstName);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region MineBase

            /// <summary>
            /// Writes listMineBase to MineBase.pro.
            /// </summary>
            public void SelfSerializeMineBase()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "MineBase" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<MineBase>>(instance.dbStoreList.listMineBase);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region MineProduction

            /// <summary>
            /// Writes listMineProduction to MineProduction.pro.
            /// </summary>
            public void SelfSerializeMineProduction()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "MineProduction" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<MineProduction>>(instance.dbStoreList.listMineProduction);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region MineSpeed

            /// <summary>
            /// Writes listMineSpeed to MineSpeed.pro.
            /// </summary>
            public void SelfSerializeMineSpeed()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "MineSpeed" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<MineSpeed>>(instance.dbStoreList.listMineSpeed);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region MineUnlock

            /// <summary>
            /// Writes listMineUnlock to MineUnlock.pro. Each of the four Mine methods opens a
            /// different file, so their calls can be made in any order.
            /// </summary>
            public void SelfSerializeMineUnlock()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "MineUnlock" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<MineUnlock>>(instance.dbStoreList.listMineUnlock);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region ModelSound

            /// <summary>
            /// Writes listModelSound to ModelSound.pro.
            /// </summary>
            public void SelfSerializeModelSound()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "ModelSound" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<ModelSound>>(instance.dbStoreList.listModelSound);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region MonsterBase

            /// <summary>
            /// Writes listMonsterBase to MonsterBase.pro.
            /// </summary>
            public void SelfSerializeMonsterBase()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "MonsterBase" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<MonsterBase>>(instance.dbStoreList.listMonsterBase);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region MonsterProperty

            /// <summary>
            /// Writes listMonsterProperty to MonsterProperty.pro.
            /// </summary>
            public void SelfSerializeMonsterProperty()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "MonsterProperty" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<MonsterProperty>>(instance.dbStoreList.listMonsterProperty);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region MonsterStrength

            /// <summary>
            /// Writes listMonsterStrength to MonsterStrength.pro.
            /// </summary>
            public void SelfSerializeMonsterStrength()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "MonsterStrength" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<MonsterStrength>>(instance.dbStoreList.listMonsterStrength);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region Mounts

            /// <summary>
            /// Writes listMounts to Mounts.pro.
            /// </summary>
            public void SelfSerializeMounts()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "Mounts" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<Mounts>>(instance.dbStoreList.listMounts);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region MountsEquip

            /// <summary>
            /// Writes listMountsEquip to MountsEquip.pro.
            /// </summary>
            public void SelfSerializeMountsEquip()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "MountsEquip" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<MountsEquip>>(instance.dbStoreList.listMountsEquip);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region MountsEquipment

            /// <summary>
            /// Writes listMountsEquipment to MountsEquipment.pro. This is a different file from the
            /// MountsEquip.pro written above, even though the names share a prefix.
            /// </summary>
            public void SelfSerializeMountsEquipment()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "MountsEquipment" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<MountsEquipment>>(instance.dbStoreList.listMountsEquipment);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region MountsStar

            /// <summary>
            /// Writes listMountsStar to MountsStar.pro.
            /// </summary>
            public void SelfSerializeMountsStar()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "MountsStar" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<MountsStar>>(instance.dbStoreList.listMountsStar);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region MountsTrain

            /// <summary>
            /// Writes listMountsTrain to MountsTrain.pro.
            /// </summary>
            public void SelfSerializeMountsTrain()
            {
                string tempPath = CheckDBTempDir();
                FileStream fs = File.Open(tempPath + "/" + "MountsTrain" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<MountsTrain>>(instance.dbStoreList.listMountsTrain);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
            #region Mysticshop

            /// <summary>
            /// Writes listMysticshop to Mysticshop.pro. The literal keeps the lowercase "s", and on
            /// case-sensitive file systems "Mysticshop.pro" and "MysticShop.pro" are different
            /// files, so any code reading this file must use the same spelling.
            /// </summary>
            public void SelfSerializeMysticshop()
            {
                string tempPath = CheckDBTempDir();
                // Because the file is opened with FileMode.Create, every call replaces
                // Mysticshop.pro entirely with the current list's bytes.
                FileStream fs = File.Open(tempPath + "/" + "Mysticshop" + ".pro", FileMode.Create);
                var stream = CommonFunc.GetMSGStream<List<Mysticshop>>(instance.dbStoreList.listMysticshop);
                byte[] data = stream.ToArray();
                fs.Write(data, 0, data.Length);
                stream.Close();
                fs.Close();
                stream = null;
                fs = null;
            }
            #endregion
        #endregion
    }
}
