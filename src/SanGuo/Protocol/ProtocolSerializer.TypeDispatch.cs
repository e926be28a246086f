/*
 * Encodes and decodes protocol messages by dispatching on an integer key for each message type.
 * GetKeyImpl maps a runtime Type to its key through the static knownTypes dictionary, or to -1
 * when the type is not in it. Serialize and Deserialize switch on that key, cast the object to the
 * one concrete type bound to the key, and pass it with the writer or reader to the matching Write
 * or Read method. Each returns true when a case handled the key and false otherwise, so -1 and
 * unused numbers go back to the caller unhandled. The two switches cover overlapping but not
 * identical sets of keys.
 */
namespace SanGuo.Protocol
{
	using OneBuf;
	using OneBuf.Meta;
	using System.Collections.Generic;
	
	
	public sealed partial class ProtocolSerializer : TypeModel
	{
		/// <summary>
		/// Maps each protocol type to its key. Filled by the static constructor.
		/// </summary>
		private static readonly Dictionary<System.Type, int> knownTypes;
		
		/// <summary>
		/// The one model that the game encodes and decodes its messages with.
		/// </summary>
		public static readonly ProtocolSerializer Instance = new ProtocolSerializer();
		
		/// <summary>
		/// The key of exactly this type, or -1 when it is not a protocol type of this model.
		/// </summary>
		protected override int GetKeyImpl(System.Type type)
		{
			// Receives the key on a hit. On a miss TryGetValue sets it to default(int), which is
			// 0, but that 0 is never returned because the miss branch returns -1 instead.
			int key;
			// Dictionary lookup by exact Type, so a subclass of a listed type is not found unless
			// it has its own entry, and a value whose runtime type is derived gets -1. A null type
			// makes TryGetValue throw ArgumentNullException. knownTypes has no field initializer,
			// so until it is assigned this line throws NullReferenceException instead.
			if (knownTypes.TryGetValue(type, out key))
			{
				// The key returned here is the number the Serialize and Deserialize switches
				// branch on. The number knownTypes holds for a type must therefore equal the case
				// label that casts to that same type. For example, a type mapped to 23 is cast to
				// Equipment by Serialize, so any type other than Equipment mapped to 23 fails that
				// cast.
				return key;
			}
			// -1 matches no case label in either switch, so an unknown type ends in the default
			// branches and both Serialize and Deserialize return false for it. No negative key is
			// used anywhere here: every case label is positive, and the lowest in both switches is
			// 7.
			return -1;
		}
		
		/// <summary>
		/// Writes value with the Write method of its key. A key without one is left to the runtime,
		/// which writes the fields in declaration order.
		/// </summary>
		protected override bool Serialize(int key, object value, ProtoWriter dest)
		{
			// Each case takes the same three steps: cast value to the type bound to the key, call
			// that type's Write method with dest, and return true. The cast runs before the call,
			// so a value of the wrong type throws InvalidCastException before this method writes
			// anything for it. Labels appear in ascending order, but order does not affect which
			// case matches, because a switch selects by value. Keys are sparse, and any number
			// between labels goes to the default branch.
			switch (key)
			{
				// Worked case: Serialize(7, info, dest), where info is a CampHeroShowInfo, reaches
				// this label; WriteCampHeroShowInfo writes it and true is returned. The same call
				// with key 7 and an Equipment value fails the cast instead.
				case 7:
					// WriteCampHeroShowInfo receives the value already cast and the same dest;
					// this method does nothing further with dest after the call.
					WriteCampHeroShowInfo((CampHeroShowInfo)value, dest);
					// Returning straight after the call ends the switch. C# forbids falling into
					// the next case, so every case here must end in a return.
					return true;
				// Key 8 has a Write case here but no Read case in Deserialize, whose switch goes
				// from 7 to 22. Deserialize(8, ...) therefore returns false while this call
				// returns true.
				case 8:
					WriteCampNewBattleGhostData((CampNewBattleGhostData)value, dest);
					return true;
				// Keys 9 through 21 have no label, so Serialize returns false for them; the next
				// handled key after 8 is 22.
				case 22:
					WriteEquipKV((EquipKV)value, dest);
					return true;
				case 23:
					WriteEquipment((Equipment)value, dest);
					return true;
				case 24:
					WriteEquipPartResInfo((EquipPartResInfo)value, dest);
					return true;
				// Key 25, between EquipPartResInfo at 24 and FightRecord at 26, has no case and
				// returns false. The same holds for 28, between FormInfo and GroupInfoFight.
				case 26:
					WriteFightRecord((FightRecord)value, dest);
					return true;
				case 27:
					WriteFormInfo((FormInfo)value, dest);
					return true;
				case 29:
					WriteGroupInfoFight((GroupInfoFight)value, dest);
					return true;
				case 30:
					WriteGroupLog((GroupLog)value, dest);
					return true;
				// After 30 the next label is 89, so keys 31 through 88 all take the default
				// branch. Adding a Write method for one of them also needs a new case label here;
				// defining the method alone does not route any value to it.
				case 89:
					WriteHeroHP((HeroHP)value, dest);
					return true;
				case 91:
					WriteHeroShowInfo((HeroShowInfo)value, dest);
					return true;
				case 92:
					WriteIDCCampRes((IDCCampRes)value, dest);
					return true;
				case 93:
					WriteIdCount((IdCount)value, dest);
					return true;
				// Key 95 is handled only on the write side, because Deserialize's switch goes from
				// 93 to 96. Key 94 is absent from both switches. From 95 to 111 every number has a
				// write case.
				case 95:
					WriteInvadeHeroKill((InvadeHeroKill)value, dest);
					return true;
				case 96:
					WriteInvadeMonster((InvadeMonster)value, dest);
					return true;
				case 97:
					WriteInvadeMonsterHero((InvadeMonsterHero)value, dest);
					return true;
				case 98:
					WriteInvadeRankInfo((InvadeRankInfo)value, dest);
					return true;
				case 99:
					WriteInvadeWaveInfo((InvadeWaveInfo)value, dest);
					return true;
				case 100:
					WriteInvadeWaveInfoBoom((InvadeWaveInfoBoom)value, dest);
					return true;
				// The called method's name is Write followed by the type name exactly as spelled,
				// including a lower-case first letter, so the type levelgift pairs with
				// Writelevelgift. The Read side follows the same rule with Read.
				case 101:
					Writelevelgift((levelgift)value, dest);
					return true;
				case 102:
					WriteLFAckBuyAlive((LFAckBuyAlive)value, dest);
					return true;
				case 103:
					WriteLFAttackForm((LFAttackForm)value, dest);
					return true;
				case 104:
					WriteLFAttackHero((LFAttackHero)value, dest);
					return true;
				case 105:
					WriteLFReqBuyAlive((LFReqBuyAlive)value, dest);
					return true;
				case 106:
					WriteMemberCount((MemberCount)value, dest);
					return true;
				case 107:
					WriteMemberInfo((MemberInfo)value, dest);
					return true;
				case 108:
					WriteMemberSummary((MemberSummary)value, dest);
					return true;
				case 109:
					WriteMonsterDead((MonsterDead)value, dest);
					return true;
				case 110:
					WriteMonsterHP((MonsterHP)value, dest);
					return true;
				case 111:
					WriteMonsterLock((MonsterLock)value, dest);
					return true;
				// Keys 112 and 114 have no label, so in this stretch 111, 113 and 115 are handled
				// and the two numbers between them return false.
				case 113:
					WriteMSGGift((MSGGift)value, dest);
					return true;
				case 115:
					WriteNewCampResData((NewCampResData)value, dest);
					return true;
				// Keys 116 through 124 are skipped. From 125, every number up to 134 has a case
				// here.
				case 125:
					WriteNGAckActLevelGiftRecord((NGAckActLevelGiftRecord)value, dest);
					return true;
				case 126:
					WriteNGAckApplyList((NGAckApplyList)value, dest);
					return true;
				case 127:
					WriteNGAckArenaBattle((NGAckArenaBattle)value, dest);
					return true;
				case 128:
					WriteNGAckArenaResult((NGAckArenaResult)value, dest);
					return true;
				case 129:
					WriteNGAckASevenTaskList((NGAckASevenTaskList)value, dest);
					return true;
				case 130:
					WriteNGAckASevenTaskReward((NGAckASevenTaskReward)value, dest);
					return true;
				case 131:
					WriteNGAckBackGift((NGAckBackGift)value, dest);
					return true;
				case 132:
					WriteNGAckBagList((NGAckBagList)value, dest);
					return true;
				case 133:
					WriteNGAckBasicInfo((NGAckBasicInfo)value, dest);
					return true;
				// Key 134 is write-only: Deserialize ends this run at 133 and resumes at 150, so
				// reading 134 returns false. Keys 135 to 149 have no case on either side.
				case 134:
					WriteNGAckBattleLeagueLobbyInfo((NGAckBattleLeagueLobbyInfo)value, dest);
					return true;
				// 150 through 165 is an unbroken run of write cases covering 16 keys.
				case 150:
					WriteNGAckCampFightSelect((NGAckCampFightSelect)value, dest);
					return true;
				case 151:
					WriteNGAckCampFightSelf((NGAckCampFightSelf)value, dest);
					return true;
				case 152:
					WriteNGAckCampFightTarget((NGAckCampFightTarget)value, dest);
					return true;
				case 153:
					WriteNGAckCampGrainGet((NGAckCampGrainGet)value, dest);
					return true;
				case 154:
					WriteNGAckCampGrainInfo((NGAckCampGrainInfo)value, dest);
					return true;
				case 155:
					WriteNGAckCampGrainRob((NGAckCampGrainRob)value, dest);
					return true;
				case 156:
					WriteNGAckCampGrainSelfCar((NGAckCampGrainSelfCar)value, dest);
					return true;
				case 157:
					WriteNGAckCampGrainStart((NGAckCampGrainStart)value, dest);
					return true;
				case 158:
					WriteNGAckCampInfo((NGAckCampInfo)value, dest);
					return true;
				case 159:
					WriteNGAckCampJoin((NGAckCampJoin)value, dest);
					return true;
				case 160:
					WriteNGAckCampMineJoin((NGAckCampMineJoin)value, dest);
					return true;
				case 161:
					WriteNGAckCampMineRob((NGAckCampMineRob)value, dest);
					return true;
				case 162:
					WriteNGAckCampMineZoneState((NGAckCampMineZoneState)value, dest);
					return true;
				case 163:
					WriteNGAckCampNewBattleDeleteGhost((NGAckCampNewBattleDeleteGhost)value, dest);
					return true;
				case 164:
					WriteNGAckCampNewBattleFullHp((NGAckCampNewBattleFullHp)value, dest);
					return true;
				// Key 165 closes this run on the write side only, since Deserialize stops at 164.
				// Between 166 and 217 neither switch has a label except 217, which Deserialize
				// reads but this switch does not write.
				case 165:
					WriteNGAckCampNewBattleGhostInfo((NGAckCampNewBattleGhostInfo)value, dest);
					return true;
				// From 218 to 231 every number already has a case. A new type placed in this range
				// needs an unused number, because two case labels with the same constant are a
				// compile error in C#.
				case 218:
					WriteNGAckEquipSaveWashProperty((NGAckEquipSaveWashProperty)value, dest);
					return true;
				case 219:
					WriteNGAckEquipSell((NGAckEquipSell)value, dest);
					return true;
				case 220:
					WriteNGAckEquipStar((NGAckEquipStar)value, dest);
					return true;
				case 221:
					WriteNGAckEquipStrength((NGAckEquipStrength)value, dest);
					return true;
				case 222:
					WriteNGAckEquipUpgrade((NGAckEquipUpgrade)value, dest);
					return true;
				case 223:
					WriteNGAckEquipUpLevel((NGAckEquipUpLevel)value, dest);
					return true;
				case 224:
					WriteNGAckEquipWash((NGAckEquipWash)value, dest);
					return true;
				case 225:
					WriteNGAckExpShopInfo((NGAckExpShopInfo)value, dest);
					return true;
				case 226:
					WriteNGAckFashionBuyInfo((NGAckFashionBuyInfo)value, dest);
					return true;
				case 227:
					WriteNGAckFashionICon((NGAckFashionICon)value, dest);
					return true;
				case 228:
					WriteNGAckFeedLeagueBossMonster((NGAckFeedLeagueBossMonster)value, dest);
					return true;
				case 229:
					WriteNGAckFeedMount((NGAckFeedMount)value, dest);
					return true;
				case 230:
					WriteNGAckFightBoss((NGAckFightBoss)value, dest);
					return true;
				// Key 231 is written here but not read, because Deserialize goes from 230 to 275.
				// In the other direction, 275 is read but not written, since this switch goes from
				// 231 to 276.
				case 231:
					WriteNGAckFightHigherTarget((NGAckFightHigherTarget)value, dest);
					return true;
				// 276 through 307 form one unbroken run of 32 write cases.
				case 276:
					WriteNGAckGetStarReset((NGAckGetStarReset)value, dest);
					return true;
				case 277:
					WriteNGAckGetStarSweet((NGAckGetStarSweet)value, dest);
					return true;
				case 278:
					WriteNGAckGetTrialsCampHistoryList((NGAckGetTrialsCampHistoryList)value, dest);
					return true;
				case 279:
					WriteNGAckGetVipDayGiftAck((NGAckGetVipDayGiftAck)value, dest);
					return true;
				case 280:
					WriteNGAckGetVipGiftAck((NGAckGetVipGiftAck)value, dest);
					return true;
				case 281:
					WriteNGAckGetVitGiftListAck((NGAckGetVitGiftListAck)value, dest);
					return true;
				case 282:
					WriteNGAckGiftAutoLevelUp((NGAckGiftAutoLevelUp)value, dest);
					return true;
				case 283:
					WriteNGAckGiftLevelUp((NGAckGiftLevelUp)value, dest);
					return true;
				case 284:
					WriteNGAckGMTActiveList((NGAckGMTActiveList)value, dest);
					return true;
				case 285:
					WriteNGAckGroupInfo((NGAckGroupInfo)value, dest);
					return true;
				case 286:
					WriteNGAckHasAward((NGAckHasAward)value, dest);
					return true;
				case 287:
					WriteNGAckHeroArmsLevelUp((NGAckHeroArmsLevelUp)value, dest);
					return true;
				case 288:
					WriteNGAckHeroArmsSkillSel((NGAckHeroArmsSkillSel)value, dest);
					return true;
				case 289:
					WriteNGAckHeroAwake((NGAckHeroAwake)value, dest);
					return true;
				case 290:
					WriteNGAckHeroBreakUp((NGAckHeroBreakUp)value, dest);
					return true;
				case 291:
					WriteNGAckHeroEvolve((NGAckHeroEvolve)value, dest);
					return true;
				case 292:
					WriteNGAckHeroLevelUp((NGAckHeroLevelUp)value, dest);
					return true;
				case 293:
					WriteNGAckHeroList((NGAckHeroList)value, dest);
					return true;
				case 294:
					WriteNGAckHeroRebirth((NGAckHeroRebirth)value, dest);
					return true;
				case 295:
					WriteNGAckHeroRecruit((NGAckHeroRecruit)value, dest);
					return true;
				case 296:
					WriteNGAckHeroRecruitInfo((NGAckHeroRecruitInfo)value, dest);
					return true;
				case 297:
					WriteNGAckHeroStarUp((NGAckHeroStarUp)value, dest);
					return true;
				case 298:
					WriteNGAckInnerCityInfo((NGAckInnerCityInfo)value, dest);
					return true;
				case 299:
					WriteNGAckInvadeBasicInfo((NGAckInvadeBasicInfo)value, dest);
					return true;
				case 300:
					WriteNGAckInvadeBuyAlive((NGAckInvadeBuyAlive)value, dest);
					return true;
				case 301:
					WriteNGAckInvadeEventInfo((NGAckInvadeEventInfo)value, dest);
					return true;
				case 302:
					WriteNGAckInvadeFightAwardStatus((NGAckInvadeFightAwardStatus)value, dest);
					return true;
				case 303:
					WriteNGAckInvadeFinish((NGAckInvadeFinish)value, dest);
					return true;
				case 304:
					WriteNGAckInvadeFriendAndRank((NGAckInvadeFriendAndRank)value, dest);
					return true;
				case 305:
					WriteNGAckInvadeGetFightAward((NGAckInvadeGetFightAward)value, dest);
					return true;
				case 306:
					WriteNGAckInvadeGetGround((NGAckInvadeGetGround)value, dest);
					return true;
				// 307 is the last key of this run and is handled only for writing, since
				// Deserialize's run ends at 306. Keys 308 to 344 are unused by both switches and
				// return false.
				case 307:
					WriteNGAckInvadeHeroDeadList((NGAckInvadeHeroDeadList)value, dest);
					return true;
				// 345 to 418 is the longest unbroken run of write cases, 74 keys, so any number in
				// it is taken.
				case 345:
					WriteNGAckMagicalBoxInfo((NGAckMagicalBoxInfo)value, dest);
					return true;
				case 346:
					WriteNGAckMailInfo((NGAckMailInfo)value, dest);
					return true;
				case 347:
					WriteNGAckMailList((NGAckMailList)value, dest);
					return true;
				case 348:
					WriteNGAckMatchInfo((NGAckMatchInfo)value, dest);
					return true;
				case 349:
					WriteNGAckMatrixFrom((NGAckMatrixFrom)value, dest);
					return true;
				case 350:
					WriteNGAckMineHarvest((NGAckMineHarvest)value, dest);
					return true;
				case 351:
					WriteNGAckMineLevelUp((NGAckMineLevelUp)value, dest);
					return true;
				case 352:
					WriteNGAckMineList((NGAckMineList)value, dest);
					return true;
				case 353:
					WriteNGAckMineSpeedUp((NGAckMineSpeedUp)value, dest);
					return true;
				case 354:
					WriteNGAckMineUnlock((NGAckMineUnlock)value, dest);
					return true;
				case 355:
					WriteNGAckMonsterDetail((NGAckMonsterDetail)value, dest);
					return true;
				case 356:
					WriteNGAckMsgLogoutGame((NGAckMsgLogoutGame)value, dest);
					return true;
				case 357:
					WriteNGAckNewArenaMatchList((NGAckNewArenaMatchList)value, dest);
					return true;
				case 358:
					WriteNGAckNewZoneRanks((NGAckNewZoneRanks)value, dest);
					return true;
				case 359:
					WriteNGAckOfficeInfo((NGAckOfficeInfo)value, dest);
					return true;
				case 360:
					WriteNGAckOfficeOpen((NGAckOfficeOpen)value, dest);
					return true;
				case 361:
					WriteNGAckOfficialPosition((NGAckOfficialPosition)value, dest);
					return true;
				case 362:
					WriteNGAckOnLeaguePveBattleGround((NGAckOnLeaguePveBattleGround)value, dest);
					return true;
				case 363:
					WriteNGAckOnLeaguePveBattleSubmit((NGAckOnLeaguePveBattleSubmit)value, dest);
					return true;
				case 364:
					WriteNGAckOnlineRewardBaseInfo((NGAckOnlineRewardBaseInfo)value, dest);
					return true;
				case 365:
					WriteNGAckOPBackAll((NGAckOPBackAll)value, dest);
					return true;
				case 366:
					WriteNGAckOpenBox((NGAckOpenBox)value, dest);
					return true;
				case 367:
					WriteNGAckOpenBoxN((NGAckOpenBoxN)value, dest);
					return true;
				case 368:
					WriteNGAckOpenLeaguePve((NGAckOpenLeaguePve)value, dest);
					return true;
				case 369:
					WriteNGAckOpenPveboss((NGAckOpenPveboss)value, dest);
					return true;
				case 370:
					WriteNGAckOperateMail((NGAckOperateMail)value, dest);
					return true;
				case 371:
					WriteNGAckPassBoss((NGAckPassBoss)value, dest);
					return true;
				case 372:
					WriteNGAckPayOpen((NGAckPayOpen)value, dest);
					return true;
				case 373:
					WriteNGAckPayStatus((NGAckPayStatus)value, dest);
					return true;
				case 374:
					WriteNGAckPaySumDaysInfo((NGAckPaySumDaysInfo)value, dest);
					return true;
				case 375:
					WriteNGAckPaySumDaysSimpleInfo((NGAckPaySumDaysSimpleInfo)value, dest);
					return true;
				case 376:
					WriteNGAckPeakednessFightReport((NGAckPeakednessFightReport)value, dest);
					return true;
				case 377:
					WriteNGAckPraiseCommentInfo((NGAckPraiseCommentInfo)value, dest);
					return true;
				case 378:
					WriteNGAckPraiseCommentReport((NGAckPraiseCommentReport)value, dest);
					return true;
				case 379:
					WriteNGAckPraiseCommentReward((NGAckPraiseCommentReward)value, dest);
					return true;
				case 380:
					WriteNGAckProgress((NGAckProgress)value, dest);
					return true;
				case 381:
					WriteNGAckProLeagueList((NGAckProLeagueList)value, dest);
					return true;
				case 382:
					WriteNGAckPullModulePersons((NGAckPullModulePersons)value, dest);
					return true;
				case 383:
					WriteNGAckPullOfflinePersons((NGAckPullOfflinePersons)value, dest);
					return true;
				case 384:
					WriteNGAckPvebossBaseInfo((NGAckPvebossBaseInfo)value, dest);
					return true;
				case 385:
					WriteNGAckPVESweepDrop((NGAckPVESweepDrop)value, dest);
					return true;
				case 386:
					WriteNGAckRace1Rank((NGAckRace1Rank)value, dest);
					return true;
				case 387:
					WriteNGAckRace1Summary((NGAckRace1Summary)value, dest);
					return true;
				case 388:
					WriteNGAckRankList((NGAckRankList)value, dest);
					return true;
				case 389:
					WriteNGAckReleaseTarget((NGAckReleaseTarget)value, dest);
					return true;
				case 390:
					WriteNGAckRelicsBaseInfo((NGAckRelicsBaseInfo)value, dest);
					return true;
				case 391:
					WriteNGAckRelicsGrade((NGAckRelicsGrade)value, dest);
					return true;
				case 392:
					WriteNGAckRelicsStrong((NGAckRelicsStrong)value, dest);
					return true;
				case 393:
					WriteNGAckRelicsUnlock((NGAckRelicsUnlock)value, dest);
					return true;
				case 394:
					WriteNGAckRequestLottery((NGAckRequestLottery)value, dest);
					return true;
				case 395:
					WriteNGAckResetShopBuyCount((NGAckResetShopBuyCount)value, dest);
					return true;
				case 396:
					WriteNGAckRoleFormsInfo((NGAckRoleFormsInfo)value, dest);
					return true;
				case 397:
					WriteNGAckRolesFormInfo((NGAckRolesFormInfo)value, dest);
					return true;
				case 398:
					WriteNGAckRolesShowInfo((NGAckRolesShowInfo)value, dest);
					return true;
				case 399:
					WriteNGAckRoomCreate((NGAckRoomCreate)value, dest);
					return true;
				case 400:
					WriteNGAckRoomInfo((NGAckRoomInfo)value, dest);
					return true;
				case 401:
					WriteNGAckRoomJoin((NGAckRoomJoin)value, dest);
					return true;
				case 402:
					WriteNGAckRoomKick((NGAckRoomKick)value, dest);
					return true;
				case 403:
					WriteNGAckRoomLeave((NGAckRoomLeave)value, dest);
					return true;
				case 404:
					WriteNGAckRoomList((NGAckRoomList)value, dest);
					return true;
				case 405:
					WriteNGAckRoomReady((NGAckRoomReady)value, dest);
					return true;
				case 406:
					WriteNGAckRoomSummary((NGAckRoomSummary)value, dest);
					return true;
				case 407:
					WriteNGAckSaveForm((NGAckSaveForm)value, dest);
					return true;
				case 408:
					WriteNGAckSaveSpotStars((NGAckSaveSpotStars)value, dest);
					return true;
				case 409:
					WriteNGAckSelfInfo((NGAckSelfInfo)value, dest);
					return true;
				case 410:
					WriteNGAckSendMail((NGAckSendMail)value, dest);
					return true;
				case 411:
					WriteNGAckShareInfo((NGAckShareInfo)value, dest);
					return true;
				case 412:
					WriteNGAckShopData((NGAckShopData)value, dest);
					return true;
				case 413:
					WriteNGAckShoping((NGAckShoping)value, dest);
					return true;
				case 414:
					WriteNGAckShopItems((NGAckShopItems)value, dest);
					return true;
				case 415:
					WriteNGAckSingleRecordReport((NGAckSingleRecordReport)value, dest);
					return true;
				case 416:
					WriteNGAckSnowAwsQuestion((NGAckSnowAwsQuestion)value, dest);
					return true;
				case 417:
					WriteNGAckSnowBaseInfo((NGAckSnowBaseInfo)value, dest);
					return true;
				// Key 418 is write-only and 431 is read-only: this switch goes from 418 to 432,
				// while Deserialize goes from 417 to 431. Keys 419 to 430 are handled by neither.
				case 418:
					WriteNGAckSpecialShopList((NGAckSpecialShopList)value, dest);
					return true;
				// 432 through 446 are handled here without a gap.
				case 432:
					WriteNGAckTrialsReliveHero((NGAckTrialsReliveHero)value, dest);
					return true;
				case 433:
					WriteNGAckTrialsRest((NGAckTrialsRest)value, dest);
					return true;
				case 434:
					WriteNGAckTrialsSetCamp((NGAckTrialsSetCamp)value, dest);
					return true;
				case 435:
					WriteNGAckTrialsStoreData((NGAckTrialsStoreData)value, dest);
					return true;
				case 436:
					WriteNGAckTrialsSweet((NGAckTrialsSweet)value, dest);
					return true;
				case 437:
					WriteNGAckUnMount((NGAckUnMount)value, dest);
					return true;
				case 438:
					WriteNGAckUpgradeGrade((NGAckUpgradeGrade)value, dest);
					return true;
				case 439:
					WriteNGAckUpgradeStar((NGAckUpgradeStar)value, dest);
					return true;
				case 440:
					WriteNGAckUpLeagueFlag((NGAckUpLeagueFlag)value, dest);
					return true;
				case 441:
					WriteNGAckUpMount((NGAckUpMount)value, dest);
					return true;
				case 442:
					WriteNGAckUpMountEquip((NGAckUpMountEquip)value, dest);
					return true;
				case 443:
					WriteNGAckUseItem((NGAckUseItem)value, dest);
					return true;
				case 444:
					WriteNGAckUserDead((NGAckUserDead)value, dest);
					return true;
				case 445:
					WriteNGAckUserGroupLog((NGAckUserGroupLog)value, dest);
					return true;
				// Key 446 is write-only, since Deserialize's run ends at 445. Values for 447 to
				// 458 fall to the default branch on both sides.
				case 446:
					WriteNGAckUserList((NGAckUserList)value, dest);
					return true;
				// 459, 463 and 496 are isolated labels. The numbers around them, such as 460 to
				// 462 or 464 to 495, return false.
				case 459:
					WriteNGBattleHero((NGBattleHero)value, dest);
					return true;
				case 463:
					WriteNGCampInfo((NGCampInfo)value, dest);
					return true;
				case 496:
					WriteNGPVEDropItem((NGPVEDropItem)value, dest);
					return true;
				// This run starts at 555 here but at 554 in Deserialize, so key 554 can be read
				// but not written by this method. 497 to 553 are unhandled on the write side.
				case 555:
					WriteNGReqCampNewBattlePutPhantom((NGReqCampNewBattlePutPhantom)value, dest);
					return true;
				case 556:
					WriteNGReqCampNewBattleStartFind((NGReqCampNewBattleStartFind)value, dest);
					return true;
				case 557:
					WriteNGReqCampRoleRank((NGReqCampRoleRank)value, dest);
					return true;
				case 558:
					WriteNGReqCampRolesNum((NGReqCampRolesNum)value, dest);
					return true;
				case 559:
					WriteNGReqCampScores((NGReqCampScores)value, dest);
					return true;
				case 560:
					WriteNGReqCampTitles((NGReqCampTitles)value, dest);
					return true;
				case 561:
					WriteNGReqCampTurnEvent((NGReqCampTurnEvent)value, dest);
					return true;
				case 562:
					WriteNGReqCampTurnItems((NGReqCampTurnItems)value, dest);
					return true;
				case 563:
					WriteNGReqCampTurnRoll((NGReqCampTurnRoll)value, dest);
					return true;
				case 564:
					WriteNGReqCampZoneInfo((NGReqCampZoneInfo)value, dest);
					return true;
				case 565:
					WriteNGReqCarbonBattleGround((NGReqCarbonBattleGround)value, dest);
					return true;
				case 566:
					WriteNGReqCarbonBattleSubmit((NGReqCarbonBattleSubmit)value, dest);
					return true;
				case 567:
					WriteNGReqChangeLeagueFlag((NGReqChangeLeagueFlag)value, dest);
					return true;
				case 568:
					WriteNGReqChangeLeagueName((NGReqChangeLeagueName)value, dest);
					return true;
				case 569:
					WriteNGReqChangeSkin((NGReqChangeSkin)value, dest);
					return true;
				case 570:
					WriteNGReqCityInfo((NGReqCityInfo)value, dest);
					return true;
				case 571:
					WriteNGReqCombineFrag((NGReqCombineFrag)value, dest);
					return true;
				case 572:
					WriteNGReqCommitCommPveBattle((NGReqCommitCommPveBattle)value, dest);
					return true;
				case 573:
					WriteNGReqCommitGround((NGReqCommitGround)value, dest);
					return true;
				// 574 is the last label of the run and is write-only, since Deserialize ends at
				// 573. The next label, 743, follows a gap of 168 unhandled keys, 575 through 742.
				case 574:
					WriteNGReqCreateLeague((NGReqCreateLeague)value, dest);
					return true;
				// 743 is the only label between 575 and 797 and appears in both switches, so a
				// NGReqSaveCamp value round-trips through WriteNGReqSaveCamp and
				// ReadNGReqSaveCamp.
				case 743:
					WriteNGReqSaveCamp((NGReqSaveCamp)value, dest);
					return true;
				// From 798 the labels are close together but with single gaps, such as 800, 802,
				// 804 and 805, and each of those returns false.
				case 798:
					WriteNGTArenaRankUid((NGTArenaRankUid)value, dest);
					return true;
				case 799:
					WriteNGTArenaResult((NGTArenaResult)value, dest);
					return true;
				case 801:
					WriteNGTCampGrainCar((NGTCampGrainCar)value, dest);
					return true;
				case 803:
					WriteNGTCampMineZoneState((NGTCampMineZoneState)value, dest);
					return true;
				case 806:
					WriteNGTCampRobbedEvent((NGTCampRobbedEvent)value, dest);
					return true;
				case 809:
					WriteNGTCodeBackItem((NGTCodeBackItem)value, dest);
					return true;
				case 812:
					WriteNGTCondition((NGTCondition)value, dest);
					return true;
				case 814:
					WriteNGTDrop((NGTDrop)value, dest);
					return true;
				case 819:
					WriteNGTExpShopItem((NGTExpShopItem)value, dest);
					return true;
				case 823:
					WriteNGTGift((NGTGift)value, dest);
					return true;
				// Key 827 is written here but has no Read case, because Deserialize goes from 823
				// straight to 828.
				case 827:
					WriteNGTLeagueFlag((NGTLeagueFlag)value, dest);
					return true;
				case 828:
					WriteNGTLeagueFlagInfo((NGTLeagueFlagInfo)value, dest);
					return true;
				case 831:
					WriteNGTLeagueSummary((NGTLeagueSummary)value, dest);
					return true;
				case 833:
					WriteNGTMailAttach((NGTMailAttach)value, dest);
					return true;
				case 834:
					WriteNGTMailEntity((NGTMailEntity)value, dest);
					return true;
				case 835:
					WriteNGTMailParameter((NGTMailParameter)value, dest);
					return true;
				case 836:
					WriteNGTMailTemplate((NGTMailTemplate)value, dest);
					return true;
				case 837:
					WriteNGTMailText((NGTMailText)value, dest);
					return true;
				case 838:
					WriteNGTMineRolePair((NGTMineRolePair)value, dest);
					return true;
				case 839:
					WriteNGTopArenaAckFightLog((NGTopArenaAckFightLog)value, dest);
					return true;
				case 840:
					WriteNGTopArenaAckFightReport((NGTopArenaAckFightReport)value, dest);
					return true;
				case 841:
					WriteNGTopArenaAckFightTarget((NGTopArenaAckFightTarget)value, dest);
					return true;
				case 842:
					WriteNGTopArenaAckRank((NGTopArenaAckRank)value, dest);
					return true;
				case 843:
					WriteNGTopArenaAckSelfInfo((NGTopArenaAckSelfInfo)value, dest);
					return true;
				case 844:
					WriteNGTopArenaAckTarget((NGTopArenaAckTarget)value, dest);
					return true;
				case 845:
					WriteNGTopArenaAckTeamInfo((NGTopArenaAckTeamInfo)value, dest);
					return true;
				case 846:
					WriteNGTopArenaReqFightReport((NGTopArenaReqFightReport)value, dest);
					return true;
				case 847:
					WriteNGTopArenaReqFightTarget((NGTopArenaReqFightTarget)value, dest);
					return true;
				case 848:
					WriteNGTopArenaReqRank((NGTopArenaReqRank)value, dest);
					return true;
				case 849:
					WriteNGTopArenaReqSaveTeamInfo((NGTopArenaReqSaveTeamInfo)value, dest);
					return true;
				case 850:
					WriteNGTopArenaReqTarget((NGTopArenaReqTarget)value, dest);
					return true;
				case 851:
					WriteNGTopArenaReqTeamInfo((NGTopArenaReqTeamInfo)value, dest);
					return true;
				case 852:
					WriteNGTPushList((NGTPushList)value, dest);
					return true;
				case 853:
					WriteNGTPVEDrop((NGTPVEDrop)value, dest);
					return true;
				case 854:
					WriteNGTPVENewRecord((NGTPVENewRecord)value, dest);
					return true;
				case 855:
					WriteNGTPVERecordArray((NGTPVERecordArray)value, dest);
					return true;
				case 856:
					WriteNGTPVERecordEx((NGTPVERecordEx)value, dest);
					return true;
				case 857:
					WriteNGTPVERecordInfo((NGTPVERecordInfo)value, dest);
					return true;
				case 858:
					WriteNGTRecruitHero((NGTRecruitHero)value, dest);
					return true;
				case 859:
					WriteNGTRoleFormInfo((NGTRoleFormInfo)value, dest);
					return true;
				case 860:
					WriteNGTRoleSkill((NGTRoleSkill)value, dest);
					return true;
				case 861:
					WriteNGTRunalotteryRecord((NGTRunalotteryRecord)value, dest);
					return true;
				// Key 862 is write-only, since Deserialize goes from 861 to 864. Key 863 has no
				// case on either side.
				case 862:
					WriteNGTSceneReset((NGTSceneReset)value, dest);
					return true;
				case 864:
					WriteNGTTaskItem((NGTTaskItem)value, dest);
					return true;
				// Key 877, just below this label, is read by Deserialize but not written here,
				// because this switch goes from 864 to 878. 878 through 904 then run without a
				// gap.
				case 878:
					WriteNLServerRecordDitchInfo((NLServerRecordDitchInfo)value, dest);
					return true;
				case 879:
					WriteNtyCampFightRecord((NtyCampFightRecord)value, dest);
					return true;
				case 880:
					WriteNtyCampNewBattleTaskOver((NtyCampNewBattleTaskOver)value, dest);
					return true;
				case 881:
					WriteNtyTopRankReward((NtyTopRankReward)value, dest);
					return true;
				// The type officelist is used as spelled, and its method is Writeofficelist. C#
				// names are case-sensitive, so the call must match the lower-case spelling
				// exactly.
				case 882:
					Writeofficelist((officelist)value, dest);
					return true;
				case 883:
					WritePaySum((PaySum)value, dest);
					return true;
				case 884:
					WritePeakednessGroup((PeakednessGroup)value, dest);
					return true;
				case 885:
					WritePersonInfo((PersonInfo)value, dest);
					return true;
				case 886:
					WritePIDCOUNT((PIDCOUNT)value, dest);
					return true;
				case 887:
					WritePkgLimitCharge((PkgLimitCharge)value, dest);
					return true;
				case 888:
					WriteQuenches((Quenches)value, dest);
					return true;
				case 889:
					WriteRace1Rank((Race1Rank)value, dest);
					return true;
				case 890:
					WriteRace1Summary((Race1Summary)value, dest);
					return true;
				case 891:
					WriteRecruitData((RecruitData)value, dest);
					return true;
				case 892:
					WriteReqAckChangeFragConvert((ReqAckChangeFragConvert)value, dest);
					return true;
				case 893:
					WriteRoleAndScore((RoleAndScore)value, dest);
					return true;
				case 894:
					WriteRoleFormInfo((RoleFormInfo)value, dest);
					return true;
				case 895:
					WriteRoleFormInfoWithPowerStar((RoleFormInfoWithPowerStar)value, dest);
					return true;
				case 896:
					WriteRoleFormReqForms((RoleFormReqForms)value, dest);
					return true;
				case 897:
					WriteRoleShowInfo((RoleShowInfo)value, dest);
					return true;
				case 898:
					WriteRoleTitle((RoleTitle)value, dest);
					return true;
				case 899:
					WriteRoomItem((RoomItem)value, dest);
					return true;
				case 900:
					WriteRoomSummary((RoomSummary)value, dest);
					return true;
				case 901:
					WriteSFashionHas((SFashionHas)value, dest);
					return true;
				// sHeroFashionInfo begins with a lower-case letter, and its methods keep it:
				// WritesHeroFashionInfo here and ReadsHeroFashionInfo in Deserialize.
				case 902:
					WritesHeroFashionInfo((sHeroFashionInfo)value, dest);
					return true;
				case 903:
					WriteShowInfoWithFormsList((ShowInfoWithFormsList)value, dest);
					return true;
				case 904:
					WriteSTCityInfo((STCityInfo)value, dest);
					return true;
				case 906:
					WriteStEquipIdCount((StEquipIdCount)value, dest);
					return true;
				case 911:
					WriteSTLeagueRank((STLeagueRank)value, dest);
					return true;
				// Key 914 is write-only, since Deserialize goes from 911 to 918.
				case 914:
					WriteSTLFUserInfo((STLFUserInfo)value, dest);
					return true;
				case 918:
					WriteSTStrongPointInfo((STStrongPointInfo)value, dest);
					return true;
				case 920:
					WriteTBackGift((TBackGift)value, dest);
					return true;
				case 922:
					WriteTChargeStatus((TChargeStatus)value, dest);
					return true;
				// Key 938 has a Read case in Deserialize but none here, since this switch goes
				// from 922 to 941.
				case 941:
					WriteTHeroCard((THeroCard)value, dest);
					return true;
				case 942:
					WriteTHeroInfo((THeroInfo)value, dest);
					return true;
				case 943:
					WriteTLeaguePve((TLeaguePve)value, dest);
					return true;
				case 944:
					WriteTLegendRankAward((TLegendRankAward)value, dest);
					return true;
				case 945:
					WriteTLegendRecruit((TLegendRecruit)value, dest);
					return true;
				case 946:
					WriteTLegendRecruitBox((TLegendRecruitBox)value, dest);
					return true;
				case 947:
					WriteTLPVESPOTRecord((TLPVESPOTRecord)value, dest);
					return true;
				case 948:
					WriteTOnlineRewardRecord((TOnlineRewardRecord)value, dest);
					return true;
				case 949:
					WriteTopActive((TopActive)value, dest);
					return true;
				case 950:
					WriteTopArenaFightLog((TopArenaFightLog)value, dest);
					return true;
				case 951:
					WriteTopArenaOneTeam((TopArenaOneTeam)value, dest);
					return true;
				case 952:
					WriteTopArenaRankInfo((TopArenaRankInfo)value, dest);
					return true;
				case 953:
					WriteTopArenaReqSaveSelfNotify((TopArenaReqSaveSelfNotify)value, dest);
					return true;
				case 954:
					WriteTopArenaTargetInfo((TopArenaTargetInfo)value, dest);
					return true;
				case 955:
					WriteTopArenaType((TopArenaType)value, dest);
					return true;
				case 956:
					WriteTPackItem((TPackItem)value, dest);
					return true;
				case 957:
					WriteTPaySumDaySta((TPaySumDaySta)value, dest);
					return true;
				case 959:
					WriteTPVEBossSpot((TPVEBossSpot)value, dest);
					return true;
				case 960:
					WriteTRankItem((TRankItem)value, dest);
					return true;
				case 961:
					WriteTRelicsBase((TRelicsBase)value, dest);
					return true;
				case 962:
					WriteTRelicsSub((TRelicsSub)value, dest);
					return true;
				// Key 966 is write-only, since Deserialize goes from 962 to 968.
				case 966:
					WriteTSpecialShopping((TSpecialShopping)value, dest);
					return true;
				case 968:
					WriteTTrialsAttr((TTrialsAttr)value, dest);
					return true;
				case 969:
					WriteTTrialsCampHistory((TTrialsCampHistory)value, dest);
					return true;
				// 972 is the highest key in both switches. Any larger key, like any unused smaller
				// one, reaches the default branch.
				case 972:
					WriteUserBattleInfo((UserBattleInfo)value, dest);
					return true;
				// Reached for -1 from GetKeyImpl and for any number without a label. Nothing is
				// written to dest and value is not cast, so no InvalidCastException can arise
				// here; false tells the caller that this method did not handle the key.
				default:
					return false;
			}
		}
		
		/// <summary>
		/// Reads into value (a new instance when it is null) with the Read method of its key. A key
		/// without one is left to the runtime.
		/// </summary>
		protected override bool Deserialize(int key, ref object value, ProtoReader source)
		{
			// Each case casts the incoming value to the type bound to the key, passes it with
			// source to that type's Read method, stores the result back into value and returns
			// true. Because value is passed by ref, the caller sees the returned object itself,
			// not only changes made to the one it passed. For a class type, casting null gives
			// null without error; a non-null value of another type throws InvalidCastException
			// before anything is read.
			switch (key)
			{
				// Worked case: Deserialize(7, ref v, source) with v null casts null to
				// CampHeroShowInfo and calls ReadCampHeroShowInfo(null, source); v then holds
				// whatever that call returned.
				case 7:
					// The assignment back into value is what hands a newly created object to the
					// caller. Without it, value would stay as it came in, which is null in the
					// worked case.
					value = ReadCampHeroShowInfo((CampHeroShowInfo)value, source);
					return true;
				// Key 8, which Serialize writes, has no case here because this switch goes from 7
				// to 22. Deserialize(8, ...) therefore returns false and leaves value unchanged.
				case 22:
					value = ReadEquipKV((EquipKV)value, source);
					return true;
				case 23:
					value = ReadEquipment((Equipment)value, source);
					return true;
				case 24:
					value = ReadEquipPartResInfo((EquipPartResInfo)value, source);
					return true;
				case 26:
					value = ReadFightRecord((FightRecord)value, source);
					return true;
				case 27:
					value = ReadFormInfo((FormInfo)value, source);
					return true;
				case 29:
					value = ReadGroupInfoFight((GroupInfoFight)value, source);
					return true;
				case 30:
					value = ReadGroupLog((GroupLog)value, source);
					return true;
				case 89:
					value = ReadHeroHP((HeroHP)value, source);
					return true;
				case 91:
					value = ReadHeroShowInfo((HeroShowInfo)value, source);
					return true;
				case 92:
					value = ReadIDCCampRes((IDCCampRes)value, source);
					return true;
				case 93:
					value = ReadIdCount((IdCount)value, source);
					return true;
				// Key 95, which Serialize handles, has no Read case, because this switch goes from
				// 93 to 96.
				case 96:
					value = ReadInvadeMonster((InvadeMonster)value, source);
					return true;
				case 97:
					value = ReadInvadeMonsterHero((InvadeMonsterHero)value, source);
					return true;
				case 98:
					value = ReadInvadeRankInfo((InvadeRankInfo)value, source);
					return true;
				case 99:
					value = ReadInvadeWaveInfo((InvadeWaveInfo)value, source);
					return true;
				case 100:
					value = ReadInvadeWaveInfoBoom((InvadeWaveInfoBoom)value, source);
					return true;
				case 101:
					// Readlevelgift pairs with Writelevelgift at the same key, 101, so a levelgift
					// written by Serialize is read back by this case.
					value = Readlevelgift((levelgift)value, source);
					return true;
				case 102:
					value = ReadLFAckBuyAlive((LFAckBuyAlive)value, source);
					return true;
				case 103:
					value = ReadLFAttackForm((LFAttackForm)value, source);
					return true;
				case 104:
					value = ReadLFAttackHero((LFAttackHero)value, source);
					return true;
				case 105:
					value = ReadLFReqBuyAlive((LFReqBuyAlive)value, source);
					return true;
				case 106:
					value = ReadMemberCount((MemberCount)value, source);
					return true;
				case 107:
					value = ReadMemberInfo((MemberInfo)value, source);
					return true;
				case 108:
					value = ReadMemberSummary((MemberSummary)value, source);
					return true;
				case 109:
					value = ReadMonsterDead((MonsterDead)value, source);
					return true;
				case 110:
					value = ReadMonsterHP((MonsterHP)value, source);
					return true;
				case 111:
					value = ReadMonsterLock((MonsterLock)value, source);
					return true;
				case 113:
					value = ReadMSGGift((MSGGift)value, source);
					return true;
				case 115:
					value = ReadNewCampResData((NewCampResData)value, source);
					return true;
				case 125:
					value = ReadNGAckActLevelGiftRecord((NGAckActLevelGiftRecord)value, source);
					return true;
				case 126:
					value = ReadNGAckApplyList((NGAckApplyList)value, source);
					return true;
				case 127:
					value = ReadNGAckArenaBattle((NGAckArenaBattle)value, source);
					return true;
				case 128:
					value = ReadNGAckArenaResult((NGAckArenaResult)value, source);
					return true;
				case 129:
					value = ReadNGAckASevenTaskList((NGAckASevenTaskList)value, source);
					return true;
				case 130:
					value = ReadNGAckASevenTaskReward((NGAckASevenTaskReward)value, source);
					return true;
				case 131:
					value = ReadNGAckBackGift((NGAckBackGift)value, source);
					return true;
				case 132:
					value = ReadNGAckBagList((NGAckBagList)value, source);
					return true;
				case 133:
					value = ReadNGAckBasicInfo((NGAckBasicInfo)value, source);
					return true;
				// Key 134 is missing here although Serialize writes it, because this run ends at
				// 133. From 150 the read cases run unbroken to 164.
				case 150:
					value = ReadNGAckCampFightSelect((NGAckCampFightSelect)value, source);
					return true;
				case 151:
					value = ReadNGAckCampFightSelf((NGAckCampFightSelf)value, source);
					return true;
				case 152:
					value = ReadNGAckCampFightTarget((NGAckCampFightTarget)value, source);
					return true;
				case 153:
					value = ReadNGAckCampGrainGet((NGAckCampGrainGet)value, source);
					return true;
				case 154:
					value = ReadNGAckCampGrainInfo((NGAckCampGrainInfo)value, source);
					return true;
				case 155:
					value = ReadNGAckCampGrainRob((NGAckCampGrainRob)value, source);
					return true;
				case 156:
					value = ReadNGAckCampGrainSelfCar((NGAckCampGrainSelfCar)value, source);
					return true;
				case 157:
					value = ReadNGAckCampGrainStart((NGAckCampGrainStart)value, source);
					return true;
				case 158:
					value = ReadNGAckCampInfo((NGAckCampInfo)value, source);
					return true;
				case 159:
					value = ReadNGAckCampJoin((NGAckCampJoin)value, source);
					return true;
				case 160:
					value = ReadNGAckCampMineJoin((NGAckCampMineJoin)value, source);
					return true;
				case 161:
					value = ReadNGAckCampMineRob((NGAckCampMineRob)value, source);
					return true;
				case 162:
					value = ReadNGAckCampMineZoneState((NGAckCampMineZoneState)value, source);
					return true;
				case 163:
					value = ReadNGAckCampNewBattleDeleteGhost((NGAckCampNewBattleDeleteGhost)value, source);
					return true;
				case 164:
					value = ReadNGAckCampNewBattleFullHp((NGAckCampNewBattleFullHp)value, source);
					return true;
				// Key 217 exists only on the read side, since Serialize's run starts at 218. Key
				// 165, which Serialize writes, is absent here.
				case 217:
					value = ReadNGAckEquipRecycle((NGAckEquipRecycle)value, source);
					return true;
				case 218:
					value = ReadNGAckEquipSaveWashProperty((NGAckEquipSaveWashProperty)value, source);
					return true;
				case 219:
					value = ReadNGAckEquipSell((NGAckEquipSell)value, source);
					return true;
				case 220:
					value = ReadNGAckEquipStar((NGAckEquipStar)value, source);
					return true;
				case 221:
					value = ReadNGAckEquipStrength((NGAckEquipStrength)value, source);
					return true;
				case 222:
					value = ReadNGAckEquipUpgrade((NGAckEquipUpgrade)value, source);
					return true;
				case 223:
					value = ReadNGAckEquipUpLevel((NGAckEquipUpLevel)value, source);
					return true;
				case 224:
					value = ReadNGAckEquipWash((NGAckEquipWash)value, source);
					return true;
				case 225:
					value = ReadNGAckExpShopInfo((NGAckExpShopInfo)value, source);
					return true;
				case 226:
					value = ReadNGAckFashionBuyInfo((NGAckFashionBuyInfo)value, source);
					return true;
				case 227:
					value = ReadNGAckFashionICon((NGAckFashionICon)value, source);
					return true;
				case 228:
					value = ReadNGAckFeedLeagueBossMonster((NGAckFeedLeagueBossMonster)value, source);
					return true;
				case 229:
					value = ReadNGAckFeedMount((NGAckFeedMount)value, source);
					return true;
				case 230:
					value = ReadNGAckFightBoss((NGAckFightBoss)value, source);
					return true;
				// Key 275 is read-only and 231 is write-only: this switch goes from 230 to 275,
				// while Serialize goes from 231 to 276.
				case 275:
					value = ReadNGAckGetStarRank((NGAckGetStarRank)value, source);
					return true;
				case 276:
					value = ReadNGAckGetStarReset((NGAckGetStarReset)value, source);
					return true;
				case 277:
					value = ReadNGAckGetStarSweet((NGAckGetStarSweet)value, source);
					return true;
				case 278:
					value = ReadNGAckGetTrialsCampHistoryList((NGAckGetTrialsCampHistoryList)value, source);
					return true;
				case 279:
					value = ReadNGAckGetVipDayGiftAck((NGAckGetVipDayGiftAck)value, source);
					return true;
				case 280:
					value = ReadNGAckGetVipGiftAck((NGAckGetVipGiftAck)value, source);
					return true;
				case 281:
					value = ReadNGAckGetVitGiftListAck((NGAckGetVitGiftListAck)value, source);
					return true;
				case 282:
					value = ReadNGAckGiftAutoLevelUp((NGAckGiftAutoLevelUp)value, source);
					return true;
				case 283:
					value = ReadNGAckGiftLevelUp((NGAckGiftLevelUp)value, source);
					return true;
				case 284:
					value = ReadNGAckGMTActiveList((NGAckGMTActiveList)value, source);
					return true;
				case 285:
					value = ReadNGAckGroupInfo((NGAckGroupInfo)value, source);
					return true;
				case 286:
					value = ReadNGAckHasAward((NGAckHasAward)value, source);
					return true;
				case 287:
					value = ReadNGAckHeroArmsLevelUp((NGAckHeroArmsLevelUp)value, source);
					return true;
				case 288:
					value = ReadNGAckHeroArmsSkillSel((NGAckHeroArmsSkillSel)value, source);
					return true;
				case 289:
					value = ReadNGAckHeroAwake((NGAckHeroAwake)value, source);
					return true;
				case 290:
					value = ReadNGAckHeroBreakUp((NGAckHeroBreakUp)value, source);
					return true;
				case 291:
					value = ReadNGAckHeroEvolve((NGAckHeroEvolve)value, source);
					return true;
				case 292:
					value = ReadNGAckHeroLevelUp((NGAckHeroLevelUp)value, source);
					return true;
				case 293:
					value = ReadNGAckHeroList((NGAckHeroList)value, source);
					return true;
				case 294:
					value = ReadNGAckHeroRebirth((NGAckHeroRebirth)value, source);
					return true;
				case 295:
					value = ReadNGAckHeroRecruit((NGAckHeroRecruit)value, source);
					return true;
				case 296:
					value = ReadNGAckHeroRecruitInfo((NGAckHeroRecruitInfo)value, source);
					return true;
				case 297:
					value = ReadNGAckHeroStarUp((NGAckHeroStarUp)value, source);
					return true;
				case 298:
					value = ReadNGAckInnerCityInfo((NGAckInnerCityInfo)value, source);
					return true;
				case 299:
					value = ReadNGAckInvadeBasicInfo((NGAckInvadeBasicInfo)value, source);
					return true;
				case 300:
					value = ReadNGAckInvadeBuyAlive((NGAckInvadeBuyAlive)value, source);
					return true;
				case 301:
					value = ReadNGAckInvadeEventInfo((NGAckInvadeEventInfo)value, source);
					return true;
				case 302:
					value = ReadNGAckInvadeFightAwardStatus((NGAckInvadeFightAwardStatus)value, source);
					return true;
				case 303:
					value = ReadNGAckInvadeFinish((NGAckInvadeFinish)value, source);
					return true;
				case 304:
					value = ReadNGAckInvadeFriendAndRank((NGAckInvadeFriendAndRank)value, source);
					return true;
				case 305:
					value = ReadNGAckInvadeGetFightAward((NGAckInvadeGetFightAward)value, source);
					return true;
				case 306:
					value = ReadNGAckInvadeGetGround((NGAckInvadeGetGround)value, source);
					return true;
				// Key 307, which Serialize writes, has no case here because the run above ends at
				// 306. From 345 the read cases continue without a gap to 417.
				case 345:
					value = ReadNGAckMagicalBoxInfo((NGAckMagicalBoxInfo)value, source);
					return true;
				case 346:
					value = ReadNGAckMailInfo((NGAckMailInfo)value, source);
					return true;
				case 347:
					value = ReadNGAckMailList((NGAckMailList)value, source);
					return true;
				case 348:
					value = ReadNGAckMatchInfo((NGAckMatchInfo)value, source);
					return true;
				case 349:
					value = ReadNGAckMatrixFrom((NGAckMatrixFrom)value, source);
					return true;
				case 350:
					value = ReadNGAckMineHarvest((NGAckMineHarvest)value, source);
					return true;
				case 351:
					value = ReadNGAckMineLevelUp((NGAckMineLevelUp)value, source);
					return true;
				case 352:
					value = ReadNGAckMineList((NGAckMineList)value, source);
					return true;
				case 353:
					value = ReadNGAckMineSpeedUp((NGAckMineSpeedUp)value, source);
					return true;
				case 354:
					value = ReadNGAckMineUnlock((NGAckMineUnlock)value, source);
					return true;
				case 355:
					value = ReadNGAckMonsterDetail((NGAckMonsterDetail)value, source);
					return true;
				case 356:
					value = ReadNGAckMsgLogoutGame((NGAckMsgLogoutGame)value, source);
					return true;
				case 357:
					value = ReadNGAckNewArenaMatchList((NGAckNewArenaMatchList)value, source);
					return true;
				case 358:
					value = ReadNGAckNewZoneRanks((NGAckNewZoneRanks)value, source);
					return true;
				case 359:
					value = ReadNGAckOfficeInfo((NGAckOfficeInfo)value, source);
					return true;
				case 360:
					value = ReadNGAckOfficeOpen((NGAckOfficeOpen)value, source);
					return true;
				case 361:
					value = ReadNGAckOfficialPosition((NGAckOfficialPosition)value, source);
					return true;
				case 362:
					value = ReadNGAckOnLeaguePveBattleGround((NGAckOnLeaguePveBattleGround)value, source);
					return true;
				case 363:
					value = ReadNGAckOnLeaguePveBattleSubmit((NGAckOnLeaguePveBattleSubmit)value, source);
					return true;
				case 364:
					value = ReadNGAckOnlineRewardBaseInfo((NGAckOnlineRewardBaseInfo)value, source);
					return true;
				case 365:
					value = ReadNGAckOPBackAll((NGAckOPBackAll)value, source);
					return true;
				case 366:
					value = ReadNGAckOpenBox((NGAckOpenBox)value, source);
					return true;
				case 367:
					value = ReadNGAckOpenBoxN((NGAckOpenBoxN)value, source);
					return true;
				case 368:
					value = ReadNGAckOpenLeaguePve((NGAckOpenLeaguePve)value, source);
					return true;
				case 369:
					value = ReadNGAckOpenPveboss((NGAckOpenPveboss)value, source);
					return true;
				case 370:
					value = ReadNGAckOperateMail((NGAckOperateMail)value, source);
					return true;
				case 371:
					value = ReadNGAckPassBoss((NGAckPassBoss)value, source);
					return true;
				case 372:
					value = ReadNGAckPayOpen((NGAckPayOpen)value, source);
					return true;
				case 373:
					value = ReadNGAckPayStatus((NGAckPayStatus)value, source);
					return true;
				case 374:
					value = ReadNGAckPaySumDaysInfo((NGAckPaySumDaysInfo)value, source);
					return true;
				case 375:
					value = ReadNGAckPaySumDaysSimpleInfo((NGAckPaySumDaysSimpleInfo)value, source);
					return true;
				case 376:
					value = ReadNGAckPeakednessFightReport((NGAckPeakednessFightReport)value, source);
					return true;
				case 377:
					value = ReadNGAckPraiseCommentInfo((NGAckPraiseCommentInfo)value, source);
					return true;
				case 378:
					value = ReadNGAckPraiseCommentReport((NGAckPraiseCommentReport)value, source);
					return true;
				case 379:
					value = ReadNGAckPraiseCommentReward((NGAckPraiseCommentReward)value, source);
					return true;
				case 380:
					value = ReadNGAckProgress((NGAckProgress)value, source);
					return true;
				case 381:
					value = ReadNGAckProLeagueList((NGAckProLeagueList)value, source);
					return true;
				case 382:
					value = ReadNGAckPullModulePersons((NGAckPullModulePersons)value, source);
					return true;
				case 383:
					value = ReadNGAckPullOfflinePersons((NGAckPullOfflinePersons)value, source);
					return true;
				case 384:
					value = ReadNGAckPvebossBaseInfo((NGAckPvebossBaseInfo)value, source);
					return true;
				case 385:
					value = ReadNGAckPVESweepDrop((NGAckPVESweepDrop)value, source);
					return true;
				case 386:
					value = ReadNGAckRace1Rank((NGAckRace1Rank)value, source);
					return true;
				case 387:
					value = ReadNGAckRace1Summary((NGAckRace1Summary)value, source);
					return true;
				case 388:
					value = ReadNGAckRankList((NGAckRankList)value, source);
					return true;
				case 389:
					value = ReadNGAckReleaseTarget((NGAckReleaseTarget)value, source);
					return true;
				case 390:
					value = ReadNGAckRelicsBaseInfo((NGAckRelicsBaseInfo)value, source);
					return true;
				case 391:
					value = ReadNGAckRelicsGrade((NGAckRelicsGrade)value, source);
					return true;
				case 392:
					value = ReadNGAckRelicsStrong((NGAckRelicsStrong)value, source);
					return true;
				case 393:
					value = ReadNGAckRelicsUnlock((NGAckRelicsUnlock)value, source);
					return true;
				case 394:
					value = ReadNGAckRequestLottery((NGAckRequestLottery)value, source);
					return true;
				case 395:
					value = ReadNGAckResetShopBuyCount((NGAckResetShopBuyCount)value, source);
					return true;
				case 396:
					value = ReadNGAckRoleFormsInfo((NGAckRoleFormsInfo)value, source);
					return true;
				case 397:
					value = ReadNGAckRolesFormInfo((NGAckRolesFormInfo)value, source);
					return true;
				case 398:
					value = ReadNGAckRolesShowInfo((NGAckRolesShowInfo)value, source);
					return true;
				case 399:
					value = ReadNGAckRoomCreate((NGAckRoomCreate)value, source);
					return true;
				case 400:
					value = ReadNGAckRoomInfo((NGAckRoomInfo)value, source);
					return true;
				case 401:
					value = ReadNGAckRoomJoin((NGAckRoomJoin)value, source);
					return true;
				case 402:
					value = ReadNGAckRoomKick((NGAckRoomKick)value, source);
					return true;
				case 403:
					value = ReadNGAckRoomLeave((NGAckRoomLeave)value, source);
					return true;
				case 404:
					value = ReadNGAckRoomList((NGAckRoomList)value, source);
					return true;
				case 405:
					value = ReadNGAckRoomReady((NGAckRoomReady)value, source);
					return true;
				case 406:
					value = ReadNGAckRoomSummary((NGAckRoomSummary)value, source);
					return true;
				case 407:
					value = ReadNGAckSaveForm((NGAckSaveForm)value, source);
					return true;
				case 408:
					value = ReadNGAckSaveSpotStars((NGAckSaveSpotStars)value, source);
					return true;
				case 409:
					value = ReadNGAckSelfInfo((NGAckSelfInfo)value, source);
					return true;
				case 410:
					value = ReadNGAckSendMail((NGAckSendMail)value, source);
					return true;
				case 411:
					value = ReadNGAckShareInfo((NGAckShareInfo)value, source);
					return true;
				case 412:
					value = ReadNGAckShopData((NGAckShopData)value, source);
					return true;
				case 413:
					value = ReadNGAckShoping((NGAckShoping)value, source);
					return true;
				case 414:
					value = ReadNGAckShopItems((NGAckShopItems)value, source);
					return true;
				case 415:
					value = ReadNGAckSingleRecordReport((NGAckSingleRecordReport)value, source);
					return true;
				case 416:
					value = ReadNGAckSnowAwsQuestion((NGAckSnowAwsQuestion)value, source);
					return true;
				case 417:
					value = ReadNGAckSnowBaseInfo((NGAckSnowBaseInfo)value, source);
					return true;
				// Key 431 is read-only and starts this run. Key 418, which Serialize writes, is
				// absent here, so the run before ends at 417.
				case 431:
					value = ReadNGAckTrialsItemDetail((NGAckTrialsItemDetail)value, source);
					return true;
				case 432:
					value = ReadNGAckTrialsReliveHero((NGAckTrialsReliveHero)value, source);
					return true;
				case 433:
					value = ReadNGAckTrialsRest((NGAckTrialsRest)value, source);
					return true;
				case 434:
					value = ReadNGAckTrialsSetCamp((NGAckTrialsSetCamp)value, source);
					return true;
				case 435:
					value = ReadNGAckTrialsStoreData((NGAckTrialsStoreData)value, source);
					return true;
				case 436:
					value = ReadNGAckTrialsSweet((NGAckTrialsSweet)value, source);
					return true;
				case 437:
					value = ReadNGAckUnMount((NGAckUnMount)value, source);
					return true;
				case 438:
					value = ReadNGAckUpgradeGrade((NGAckUpgradeGrade)value, source);
					return true;
				case 439:
					value = ReadNGAckUpgradeStar((NGAckUpgradeStar)value, source);
					return true;
				case 440:
					value = ReadNGAckUpLeagueFlag((NGAckUpLeagueFlag)value, source);
					return true;
				case 441:
					value = ReadNGAckUpMount((NGAckUpMount)value, source);
					return true;
				case 442:
					value = ReadNGAckUpMountEquip((NGAckUpMountEquip)value, source);
					return true;
				case 443:
					value = ReadNGAckUseItem((NGAckUseItem)value, source);
					return true;
				case 444:
					value = ReadNGAckUserDead((NGAckUserDead)value, source);
					return true;
				case 445:
					value = ReadNGAckUserGroupLog((NGAckUserGroupLog)value, source);
					return true;
				// Key 446 has no Read case: the run above ends at 445, while Serialize goes one
				// key further.
				case 459:
					value = ReadNGBattleHero((NGBattleHero)value, source);
					return true;
				case 463:
					value = ReadNGCampInfo((NGCampInfo)value, source);
					return true;
				case 496:
					value = ReadNGPVEDropItem((NGPVEDropItem)value, source);
					return true;
				// Key 554 has a Read case but no Write case, because Serialize's run begins at
				// 555.
				case 554:
					value = ReadNGReqCampNewBattleProvocation((NGReqCampNewBattleProvocation)value, source);
					return true;
				case 555:
					value = ReadNGReqCampNewBattlePutPhantom((NGReqCampNewBattlePutPhantom)value, source);
					return true;
				case 556:
					value = ReadNGReqCampNewBattleStartFind((NGReqCampNewBattleStartFind)value, source);
					return true;
				case 557:
					value = ReadNGReqCampRoleRank((NGReqCampRoleRank)value, source);
					return true;
				case 558:
					value = ReadNGReqCampRolesNum((NGReqCampRolesNum)value, source);
					return true;
				case 559:
					value = ReadNGReqCampScores((NGReqCampScores)value, source);
					return true;
				case 560:
					value = ReadNGReqCampTitles((NGReqCampTitles)value, source);
					return true;
				case 561:
					value = ReadNGReqCampTurnEvent((NGReqCampTurnEvent)value, source);
					return true;
				case 562:
					value = ReadNGReqCampTurnItems((NGReqCampTurnItems)value, source);
					return true;
				case 563:
					value = ReadNGReqCampTurnRoll((NGReqCampTurnRoll)value, source);
					return true;
				case 564:
					value = ReadNGReqCampZoneInfo((NGReqCampZoneInfo)value, source);
					return true;
				case 565:
					value = ReadNGReqCarbonBattleGround((NGReqCarbonBattleGround)value, source);
					return true;
				case 566:
					value = ReadNGReqCarbonBattleSubmit((NGReqCarbonBattleSubmit)value, source);
					return true;
				case 567:
					value = ReadNGReqChangeLeagueFlag((NGReqChangeLeagueFlag)value, source);
					return true;
				case 568:
					value = ReadNGReqChangeLeagueName((NGReqChangeLeagueName)value, source);
					return true;
				case 569:
					value = ReadNGReqChangeSkin((NGReqChangeSkin)value, source);
					return true;
				case 570:
					value = ReadNGReqCityInfo((NGReqCityInfo)value, source);
					return true;
				case 571:
					value = ReadNGReqCombineFrag((NGReqCombineFrag)value, source);
					return true;
				case 572:
					value = ReadNGReqCommitCommPveBattle((NGReqCommitCommPveBattle)value, source);
					return true;
				case 573:
					value = ReadNGReqCommitGround((NGReqCommitGround)value, source);
					return true;
				// This run ends at 573 here but at 574 in Serialize, so reading key 574 returns
				// false.
				case 743:
					value = ReadNGReqSaveCamp((NGReqSaveCamp)value, source);
					return true;
				case 798:
					value = ReadNGTArenaRankUid((NGTArenaRankUid)value, source);
					return true;
				case 799:
					value = ReadNGTArenaResult((NGTArenaResult)value, source);
					return true;
				case 801:
					value = ReadNGTCampGrainCar((NGTCampGrainCar)value, source);
					return true;
				case 803:
					value = ReadNGTCampMineZoneState((NGTCampMineZoneState)value, source);
					return true;
				case 806:
					value = ReadNGTCampRobbedEvent((NGTCampRobbedEvent)value, source);
					return true;
				case 809:
					value = ReadNGTCodeBackItem((NGTCodeBackItem)value, source);
					return true;
				case 812:
					value = ReadNGTCondition((NGTCondition)value, source);
					return true;
				case 814:
					value = ReadNGTDrop((NGTDrop)value, source);
					return true;
				case 819:
					value = ReadNGTExpShopItem((NGTExpShopItem)value, source);
					return true;
				case 823:
					value = ReadNGTGift((NGTGift)value, source);
					return true;
				// Key 827 is absent here although Serialize writes it, because this switch goes
				// from 823 to 828.
				case 828:
					value = ReadNGTLeagueFlagInfo((NGTLeagueFlagInfo)value, source);
					return true;
				case 831:
					value = ReadNGTLeagueSummary((NGTLeagueSummary)value, source);
					return true;
				case 833:
					value = ReadNGTMailAttach((NGTMailAttach)value, source);
					return true;
				case 834:
					value = ReadNGTMailEntity((NGTMailEntity)value, source);
					return true;
				case 835:
					value = ReadNGTMailParameter((NGTMailParameter)value, source);
					return true;
				case 836:
					value = ReadNGTMailTemplate((NGTMailTemplate)value, source);
					return true;
				case 837:
					value = ReadNGTMailText((NGTMailText)value, source);
					return true;
				case 838:
					value = ReadNGTMineRolePair((NGTMineRolePair)value, source);
					return true;
				case 839:
					value = ReadNGTopArenaAckFightLog((NGTopArenaAckFightLog)value, source);
					return true;
				case 840:
					value = ReadNGTopArenaAckFightReport((NGTopArenaAckFightReport)value, source);
					return true;
				case 841:
					value = ReadNGTopArenaAckFightTarget((NGTopArenaAckFightTarget)value, source);
					return true;
				case 842:
					value = ReadNGTopArenaAckRank((NGTopArenaAckRank)value, source);
					return true;
				case 843:
					value = ReadNGTopArenaAckSelfInfo((NGTopArenaAckSelfInfo)value, source);
					return true;
				case 844:
					value = ReadNGTopArenaAckTarget((NGTopArenaAckTarget)value, source);
					return true;
				case 845:
					value = ReadNGTopArenaAckTeamInfo((NGTopArenaAckTeamInfo)value, source);
					return true;
				case 846:
					value = ReadNGTopArenaReqFightReport((NGTopArenaReqFightReport)value, source);
					return true;
				case 847:
					value = ReadNGTopArenaReqFightTarget((NGTopArenaReqFightTarget)value, source);
					return true;
				case 848:
					value = ReadNGTopArenaReqRank((NGTopArenaReqRank)value, source);
					return true;
				case 849:
					value = ReadNGTopArenaReqSaveTeamInfo((NGTopArenaReqSaveTeamInfo)value, source);
					return true;
				case 850:
					value = ReadNGTopArenaReqTarget((NGTopArenaReqTarget)value, source);
					return true;
				case 851:
					value = ReadNGTopArenaReqTeamInfo((NGTopArenaReqTeamInfo)value, source);
					return true;
				case 852:
					value = ReadNGTPushList((NGTPushList)value, source);
					return true;
				case 853:
					value = ReadNGTPVEDrop((NGTPVEDrop)value, source);
					return true;
				case 854:
					value = ReadNGTPVENewRecord((NGTPVENewRecord)value, source);
					return true;
				case 855:
					value = ReadNGTPVERecordArray((NGTPVERecordArray)value, source);
					return true;
				case 856:
					value = ReadNGTPVERecordEx((NGTPVERecordEx)value, source);
					return true;
				case 857:
					value = ReadNGTPVERecordInfo((NGTPVERecordInfo)value, source);
					return true;
				case 858:
					value = ReadNGTRecruitHero((NGTRecruitHero)value, source);
					return true;
				case 859:
					value = ReadNGTRoleFormInfo((NGTRoleFormInfo)value, source);
					return true;
				case 860:
					value = ReadNGTRoleSkill((NGTRoleSkill)value, source);
					return true;
				case 861:
					value = ReadNGTRunalotteryRecord((NGTRunalotteryRecord)value, source);
					return true;
				// Key 862 has no Read case although Serialize writes it, and 863 is unhandled on
				// both sides.
				case 864:
					value = ReadNGTTaskItem((NGTTaskItem)value, source);
					return true;
				// Key 877 is read here but never written by Serialize, which goes from 864 to 878.
				case 877:
					value = ReadNLReqMsgRegisterAccount((NLReqMsgRegisterAccount)value, source);
					return true;
				case 878:
					value = ReadNLServerRecordDitchInfo((NLServerRecordDitchInfo)value, source);
					return true;
				case 879:
					value = ReadNtyCampFightRecord((NtyCampFightRecord)value, source);
					return true;
				case 880:
					value = ReadNtyCampNewBattleTaskOver((NtyCampNewBattleTaskOver)value, source);
					return true;
				case 881:
					value = ReadNtyTopRankReward((NtyTopRankReward)value, source);
					return true;
				// Key 882 is handled on both sides, so an officelist written by Writeofficelist
				// comes back through Readofficelist.
				case 882:
					value = Readofficelist((officelist)value, source);
					return true;
				case 883:
					value = ReadPaySum((PaySum)value, source);
					return true;
				case 884:
					value = ReadPeakednessGroup((PeakednessGroup)value, source);
					return true;
				case 885:
					value = ReadPersonInfo((PersonInfo)value, source);
					return true;
				case 886:
					value = ReadPIDCOUNT((PIDCOUNT)value, source);
					return true;
				case 887:
					value = ReadPkgLimitCharge((PkgLimitCharge)value, source);
					return true;
				case 888:
					value = ReadQuenches((Quenches)value, source);
					return true;
				case 889:
					value = ReadRace1Rank((Race1Rank)value, source);
					return true;
				case 890:
					value = ReadRace1Summary((Race1Summary)value, source);
					return true;
				case 891:
					value = ReadRecruitData((RecruitData)value, source);
					return true;
				case 892:
					value = ReadReqAckChangeFragConvert((ReqAckChangeFragConvert)value, source);
					return true;
				case 893:
					value = ReadRoleAndScore((RoleAndScore)value, source);
					return true;
				case 894:
					value = ReadRoleFormInfo((RoleFormInfo)value, source);
					return true;
				case 895:
					value = ReadRoleFormInfoWithPowerStar((RoleFormInfoWithPowerStar)value, source);
					return true;
				case 896:
					value = ReadRoleFormReqForms((RoleFormReqForms)value, source);
					return true;
				case 897:
					value = ReadRoleShowInfo((RoleShowInfo)value, source);
					return true;
				case 898:
					value = ReadRoleTitle((RoleTitle)value, source);
					return true;
				case 899:
					value = ReadRoomItem((RoomItem)value, source);
					return true;
				case 900:
					value = ReadRoomSummary((RoomSummary)value, source);
					return true;
				case 901:
					value = ReadSFashionHas((SFashionHas)value, source);
					return true;
				// As in Serialize, 901 and 902 cast to two distinct types, SFashionHas and
				// sHeroFashionInfo, and each reads through its own method.
				case 902:
					value = ReadsHeroFashionInfo((sHeroFashionInfo)value, source);
					return true;
				case 903:
					value = ReadShowInfoWithFormsList((ShowInfoWithFormsList)value, source);
					return true;
				case 904:
					value = ReadSTCityInfo((STCityInfo)value, source);
					return true;
				case 906:
					value = ReadStEquipIdCount((StEquipIdCount)value, source);
					return true;
				case 911:
					value = ReadSTLeagueRank((STLeagueRank)value, source);
					return true;
				// Key 914 is not handled on this side although Serialize writes it.
				case 918:
					value = ReadSTStrongPointInfo((STStrongPointInfo)value, source);
					return true;
				case 920:
					value = ReadTBackGift((TBackGift)value, source);
					return true;
				case 922:
					value = ReadTChargeStatus((TChargeStatus)value, source);
					return true;
				// Key 938 is read-only, because Serialize has no label between 922 and 941.
				case 938:
					value = ReadTGetStarRank((TGetStarRank)value, source);
					return true;
				case 941:
					value = ReadTHeroCard((THeroCard)value, source);
					return true;
				case 942:
					value = ReadTHeroInfo((THeroInfo)value, source);
					return true;
				case 943:
					value = ReadTLeaguePve((TLeaguePve)value, source);
					return true;
				case 944:
					value = ReadTLegendRankAward((TLegendRankAward)value, source);
					return true;
				case 945:
					value = ReadTLegendRecruit((TLegendRecruit)value, source);
					return true;
				case 946:
					value = ReadTLegendRecruitBox((TLegendRecruitBox)value, source);
					return true;
				case 947:
					value = ReadTLPVESPOTRecord((TLPVESPOTRecord)value, source);
					return true;
				case 948:
					value = ReadTOnlineRewardRecord((TOnlineRewardRecord)value, source);
					return true;
				case 949:
					value = ReadTopActive((TopActive)value, source);
					return true;
				case 950:
					value = ReadTopArenaFightLog((TopArenaFightLog)value, source);
					return true;
				case 951:
					value = ReadTopArenaOneTeam((TopArenaOneTeam)value, source);
					return true;
				case 952:
					value = ReadTopArenaRankInfo((TopArenaRankInfo)value, source);
					return true;
				case 953:
					value = ReadTopArenaReqSaveSelfNotify((TopArenaReqSaveSelfNotify)value, source);
					return true;
				case 954:
					value = ReadTopArenaTargetInfo((TopArenaTargetInfo)value, source);
					return true;
				case 955:
					value = ReadTopArenaType((TopArenaType)value, source);
					return true;
				case 956:
					value = ReadTPackItem((TPackItem)value, source);
					return true;
				case 957:
					value = ReadTPaySumDaySta((TPaySumDaySta)value, source);
					return true;
				case 959:
					value = ReadTPVEBossSpot((TPVEBossSpot)value, source);
					return true;
				case 960:
					value = ReadTRankItem((TRankItem)value, source);
					return true;
				case 961:
					value = ReadTRelicsBase((TRelicsBase)value, source);
					return true;
				case 962:
					value = ReadTRelicsSub((TRelicsSub)value, source);
					return true;
				// Key 966 has no Read case here, unlike Serialize, because this switch goes from
				// 962 to 968.
				case 968:
					value = ReadTTrialsAttr((TTrialsAttr)value, source);
					return true;
				case 969:
					value = ReadTTrialsCampHistory((TTrialsCampHistory)value, source);
					return true;
				// 972 is the highest read key, matching Serialize's highest.
				case 972:
					value = ReadUserBattleInfo((UserBattleInfo)value, source);
					return true;
				// Reached for -1 and for any key without a label. value is neither cast nor
				// reassigned, so the caller's object comes back unchanged, whether null or not,
				// together with false.
				default:
					return false;
			}
		}
	}
}
