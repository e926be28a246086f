/*
 * Writes each in-memory table held in DBStore.instance.dbStoreList to its own file in the
 * directory returned by CheckDBTempDir, with one method per table, in alphabetical order from
 * MysticshopRefreshCost to SnowmanBase. Every method follows the same steps. It builds the path,
 * opens the target file with FileMode.Create so any older copy is truncated, and has
 * CommonFunc.GetMSGStream turn the list into a MemoryStream. It then copies those bytes out with
 * ToArray, writes them in one call and closes both streams. Each file is named after its table's
 * type plus ".pro". The methods only read the singleton's lists, and none of them calls another.
 */
using System.Collections.Generic;
using System.IO;
using SanGuo.DB;
using ProtoBuf;

namespace SanGuo.DB
{
	public partial class DBStore {
		
		// Serialize
		public void SelfSerializeMysticshopRefreshCost() {
			// Each method fetches the directory itself instead of relying on a path stored by an
			// earlier call. The returned string becomes the prefix of the file path.
			string dirTemp = CheckDBTempDir();
			
			// The path is built by plain concatenation with a forward slash. A returned "Temp"
			// gives "Temp/MysticshopRefreshCost.pro", and a path already ending in a slash gives a
			// doubled slash. The file is opened, and so truncated, before the data is serialized,
			// so an exception from GetMSGStream leaves an empty file behind.
			FileStream fileStream = File.Open(dirTemp + "/MysticshopRefreshCost.pro" , FileMode.Create);
			// The list is read through the DBStore.instance singleton rather than this. The table
			// written is therefore the singleton's, even when the method is called on another
			// DBStore object.
			MemoryStream ms = CommonFunc.GetMSGStream<List<MysticshopRefreshCost>>(DBStore.instance.dbStoreList.listMysticshopRefreshCost);
			// ToArray copies the whole buffer regardless of the stream's current Position, so the
			// write below needs no rewind of ms.
			byte[] result = ms.ToArray();
			// Writes from offset 0 for the array's full length in a single call. If the stream was
			// empty, the length is 0, nothing is written, and the file stays at the zero length
			// FileMode.Create gave it.
			fileStream.Write(result, 0, result.Length);
			// ms is closed only after its bytes have been copied into result. That array is a
			// separate copy, so closing the stream does not affect it.
			ms.Close();
			// Closing the file last flushes any buffered bytes to disk and releases the handle, so
			// the file can be opened again.
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeNPC() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/NPC.pro" , FileMode.Create);
			// This method neither clears nor reassigns listNPC, so the in-memory table stays
			// usable after the file is written. The all-capitals file name "NPC.pro" is kept
			// exactly, which matters on case-sensitive file systems.
			MemoryStream ms = CommonFunc.GetMSGStream<List<NPC>>(DBStore.instance.dbStoreList.listNPC);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeOffice() {
			string dirTemp = CheckDBTempDir();
			
			// Office.pro and OfficeBase.pro are distinct files. Each method owns exactly one path,
			// so serializing Office leaves the OfficeBase output untouched, and the reverse is
			// also true.
			FileStream fileStream = File.Open(dirTemp + "/Office.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<Office>>(DBStore.instance.dbStoreList.listOffice);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeOfficeBase() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/OfficeBase.pro" , FileMode.Create);
			// listOfficeBase must be convertible to the generic argument List<OfficeBase>, or this
			// call does not compile. Changing one without the other breaks the build.
			MemoryStream ms = CommonFunc.GetMSGStream<List<OfficeBase>>(DBStore.instance.dbStoreList.listOfficeBase);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeOfficePrestigeLevel() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/OfficePrestigeLevel.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<OfficePrestigeLevel>>(DBStore.instance.dbStoreList.listOfficePrestigeLevel);
			// The array length equals the stream's Length. For example, a 120-byte stream gives a
			// 120-byte result and a 120-byte OfficePrestigeLevel.pro.
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeOfficeType() {
			string dirTemp = CheckDBTempDir();
			
			// If the directory from CheckDBTempDir does not exist when File.Open runs, the open
			// throws DirectoryNotFoundException and nothing is written for OfficeType.
			FileStream fileStream = File.Open(dirTemp + "/OfficeType.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<OfficeType>>(DBStore.instance.dbStoreList.listOfficeType);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeParameters() {
			string dirTemp = CheckDBTempDir();
			
			// Because FileMode.Create truncates, the file holds only the current list and never
			// bytes left over from a longer earlier run. A 300-byte old Parameters.pro rewritten
			// with 200 bytes ends at 200 bytes.
			FileStream fileStream = File.Open(dirTemp + "/Parameters.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<Parameters>>(DBStore.instance.dbStoreList.listParameters);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializePay() {
			string dirTemp = CheckDBTempDir();
			
			// File.Open with only a FileMode opens for read and write with no sharing. Any other
			// open of Pay.pro fails until fileStream is closed below.
			FileStream fileStream = File.Open(dirTemp + "/Pay.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<Pay>>(DBStore.instance.dbStoreList.listPay);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializePeakArena() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/PeakArena.pro" , FileMode.Create);
			// The whole listPeakArena is handed over as one value in a single GetMSGStream call,
			// not one call per row.
			MemoryStream ms = CommonFunc.GetMSGStream<List<PeakArena>>(DBStore.instance.dbStoreList.listPeakArena);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializePeakArenaAddTimesCost() {
			string dirTemp = CheckDBTempDir();
			
			// The file name is a string literal, not derived from the type. Renaming the
			// PeakArenaAddTimesCost type does not rename its file, and the literal must be edited
			// by hand to keep them matching.
			FileStream fileStream = File.Open(dirTemp + "/PeakArenaAddTimesCost.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<PeakArenaAddTimesCost>>(DBStore.instance.dbStoreList.listPeakArenaAddTimesCost);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializePeakArenaBase() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/PeakArenaBase.pro" , FileMode.Create);
			// PeakArenaBase is written independently of the other PeakArena tables. A failure here
			// neither undoes nor blocks PeakArena.pro or the other files written by sibling
			// methods.
			MemoryStream ms = CommonFunc.GetMSGStream<List<PeakArenaBase>>(DBStore.instance.dbStoreList.listPeakArenaBase);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializePeakArenaFormat() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/PeakArenaFormat.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<PeakArenaFormat>>(DBStore.instance.dbStoreList.listPeakArenaFormat);
			byte[] result = ms.ToArray();
			// The full array is given to Write in one call, so no loop over partial writes is
			// needed. FileStream.Write either writes all count bytes or throws.
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializePeakArenaMatch() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/PeakArenaMatch.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<PeakArenaMatch>>(DBStore.instance.dbStoreList.listPeakArenaMatch);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			// Until this Close, written bytes may still sit in the FileStream buffer. Afterwards
			// PeakArenaMatch.pro holds exactly result.Length bytes.
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializePeakArenaReward() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/PeakArenaReward.pro" , FileMode.Create);
			// The list is read from dbStoreList at call time. Rows present before the call are
			// included, and later changes to listPeakArenaReward need another call to reach the
			// file.
			MemoryStream ms = CommonFunc.GetMSGStream<List<PeakArenaReward>>(DBStore.instance.dbStoreList.listPeakArenaReward);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializePlot() {
			string dirTemp = CheckDBTempDir();
			
			// All tables land in the same directory. A returned "out" path gives "out/Plot.pro"
			// here, beside "out/PlotRole.pro" from the next method.
			FileStream fileStream = File.Open(dirTemp + "/Plot.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<Plot>>(DBStore.instance.dbStoreList.listPlot);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializePlotRole() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/PlotRole.pro" , FileMode.Create);
			// listPlotRole is passed as it stands. GetMSGStream decides what an empty or null list
			// produces, and whatever bytes its stream holds are copied to the file unchanged.
			MemoryStream ms = CommonFunc.GetMSGStream<List<PlotRole>>(DBStore.instance.dbStoreList.listPlotRole);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializePowerSet() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/PowerSet.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<PowerSet>>(DBStore.instance.dbStoreList.listPowerSet);
			// ToArray returns a new array separate from the stream's internal buffer. That is why
			// result stays valid after ms is closed two lines below.
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializePrologueSubtitle() {
			string dirTemp = CheckDBTempDir();
			
			// No return value or flag reports success. The method either finishes with
			// PrologueSubtitle.pro written or ends by throwing.
			FileStream fileStream = File.Open(dirTemp + "/PrologueSubtitle.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<PrologueSubtitle>>(DBStore.instance.dbStoreList.listPrologueSubtitle);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializePromotionsBase() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/PromotionsBase.pro" , FileMode.Create);
			// The MemoryStream holds the entire serialized PromotionsBase table in memory before
			// any byte reaches disk, so peak memory grows with the size of the list.
			MemoryStream ms = CommonFunc.GetMSGStream<List<PromotionsBase>>(DBStore.instance.dbStoreList.listPromotionsBase);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializePropTransformation() {
			string dirTemp = CheckDBTempDir();
			
			// Opening with FileMode.Create needs write permission on the directory and the file.
			// If a read-only PropTransformation.pro already exists, File.Open throws.
			FileStream fileStream = File.Open(dirTemp + "/PropTransformation.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<PropTransformation>>(DBStore.instance.dbStoreList.listPropTransformation);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializePushMessages() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/PushMessages.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<PushMessages>>(DBStore.instance.dbStoreList.listPushMessages);
			byte[] result = ms.ToArray();
			// Writing from offset 0 matters because result starts at the first serialized byte. A
			// nonzero offset would drop leading bytes of the PushMessages data.
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeQuenchProp() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/QuenchProp.pro" , FileMode.Create);
			// The type argument QuenchProp must match the element type of listQuenchProp. The file
			// name repeats the same word, so all three change together when the table is renamed.
			MemoryStream ms = CommonFunc.GetMSGStream<List<QuenchProp>>(DBStore.instance.dbStoreList.listQuenchProp);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeQuestionRank() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/QuestionRank.pro" , FileMode.Create);
			// Each call rewrites QuestionRank.pro in full. Calling this method twice in a row
			// leaves one copy of the data, not two appended copies.
			MemoryStream ms = CommonFunc.GetMSGStream<List<QuestionRank>>(DBStore.instance.dbStoreList.listQuestionRank);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeRanking() {
			string dirTemp = CheckDBTempDir();
			
			// FileMode.Create, not FileMode.Append, is what keeps each run of Ranking.pro a single
			// serialized list rather than a concatenation of runs.
			FileStream fileStream = File.Open(dirTemp + "/Ranking.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<Ranking>>(DBStore.instance.dbStoreList.listRanking);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeRecruitBase() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/RecruitBase.pro" , FileMode.Create);
			// The field name follows the pattern "list" plus the type name, here listRecruitBase.
			// Adding a table means adding a field with that name and a method copied from this
			// shape.
			MemoryStream ms = CommonFunc.GetMSGStream<List<RecruitBase>>(DBStore.instance.dbStoreList.listRecruitBase);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeRecruitShowList() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/RecruitShowList.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<RecruitShowList>>(DBStore.instance.dbStoreList.listRecruitShowList);
			byte[] result = ms.ToArray();
			// result.Length is the count passed to Write. An empty RecruitShowList stream gives 0,
			// which FileStream.Write accepts and treats as writing nothing.
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeRelicsStrength() {
			string dirTemp = CheckDBTempDir();
			
			// RelicsStrength, RelicsTask and RelicsUpgrade are serialized by three separate calls.
			// Writing the whole Relics group requires calling all three.
			FileStream fileStream = File.Open(dirTemp + "/RelicsStrength.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<RelicsStrength>>(DBStore.instance.dbStoreList.listRelicsStrength);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeRelicsTask() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/RelicsTask.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<RelicsTask>>(DBStore.instance.dbStoreList.listRelicsTask);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			// Closing ms releases the MemoryStream. The bytes already copied into result are what
			// reached RelicsTask.pro, so later changes to listRelicsTask are not reflected until
			// this runs again.
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeRelicsUpgrade() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/RelicsUpgrade.pro" , FileMode.Create);
			// GetMSGStream is a static call on CommonFunc, so its behaviour is not tied to this
			// DBStore object. Only the list argument changes between methods.
			MemoryStream ms = CommonFunc.GetMSGStream<List<RelicsUpgrade>>(DBStore.instance.dbStoreList.listRelicsUpgrade);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeRising() {
			string dirTemp = CheckDBTempDir();
			
			// The table's type name is used verbatim as the file stem, so "Rising" gives
			// "Rising.pro" with no prefix or suffix added.
			FileStream fileStream = File.Open(dirTemp + "/Rising.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<Rising>>(DBStore.instance.dbStoreList.listRising);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeRoleAvatar() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/RoleAvatar.pro" , FileMode.Create);
			// Every Role table (Avatar, Base, Exp, Model, NameBase) has its own method and file,
			// so a change to one role table needs only its matching method to be rerun.
			MemoryStream ms = CommonFunc.GetMSGStream<List<RoleAvatar>>(DBStore.instance.dbStoreList.listRoleAvatar);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeRoleBase() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/RoleBase.pro" , FileMode.Create);
			// If listRoleBase is a large table, its bytes exist twice in memory at this point, in
			// the stream and in result, until ms is closed.
			MemoryStream ms = CommonFunc.GetMSGStream<List<RoleBase>>(DBStore.instance.dbStoreList.listRoleBase);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeRoleExp() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/RoleExp.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<RoleExp>>(DBStore.instance.dbStoreList.listRoleExp);
			byte[] result = ms.ToArray();
			// Write targets the file opened two steps earlier. Nothing else writes RoleExp.pro in
			// this class, so the file content is exactly this array.
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeRoleModel() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/RoleModel.pro" , FileMode.Create);
			// The generic argument List<RoleModel> and the field listRoleModel must stay the same
			// list type. A field retyped to a different element type stops this line compiling.
			MemoryStream ms = CommonFunc.GetMSGStream<List<RoleModel>>(DBStore.instance.dbStoreList.listRoleModel);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeRoleNameBase() {
			string dirTemp = CheckDBTempDir();
			
			// "RoleNameBase.pro" is opened relative to whatever directory string CheckDBTempDir
			// returns. A relative return value is resolved against the process's current
			// directory.
			FileStream fileStream = File.Open(dirTemp + "/RoleNameBase.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<RoleNameBase>>(DBStore.instance.dbStoreList.listRoleNameBase);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeRules() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/Rules.pro" , FileMode.Create);
			// listRules and listRulesAward are distinct fields. Rules.pro here does not include
			// award rows, which go to RulesAward.pro in the next method.
			MemoryStream ms = CommonFunc.GetMSGStream<List<Rules>>(DBStore.instance.dbStoreList.listRules);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeRulesAward() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/RulesAward.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<RulesAward>>(DBStore.instance.dbStoreList.listRulesAward);
			byte[] result = ms.ToArray();
			// The single Write puts the RulesAward bytes at the start of the freshly truncated
			// file, so the file length afterwards equals result.Length.
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeScene() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/Scene.pro" , FileMode.Create);
			// Scene.pro is overwritten on every call. Keeping an earlier version means copying it
			// away before calling this method.
			MemoryStream ms = CommonFunc.GetMSGStream<List<Scene>>(DBStore.instance.dbStoreList.listScene);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeSevenDayShop() {
			string dirTemp = CheckDBTempDir();
			
			// SevenDayShop and SevenDayTask write separate files through separate calls. Neither
			// method reads the other's list.
			FileStream fileStream = File.Open(dirTemp + "/SevenDayShop.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<SevenDayShop>>(DBStore.instance.dbStoreList.listSevenDayShop);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeSevenDayTask() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/SevenDayTask.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<SevenDayTask>>(DBStore.instance.dbStoreList.listSevenDayTask);
			byte[] result = ms.ToArray();
			// FileStream.Write may throw on a full disk or I/O error. In that case
			// SevenDayTask.pro can be left partly written, with the Close calls below skipped.
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeShareBase() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/ShareBase.pro" , FileMode.Create);
			// Each table method opens the file, fills it and closes it before returning. No handle
			// to ShareBase.pro stays open between calls.
			MemoryStream ms = CommonFunc.GetMSGStream<List<ShareBase>>(DBStore.instance.dbStoreList.listShareBase);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeShieldWord() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/ShieldWord.pro" , FileMode.Create);
			// listShieldWord is written exactly as held in memory. This method applies no
			// filtering, sorting or deduplication to its rows.
			MemoryStream ms = CommonFunc.GetMSGStream<List<ShieldWord>>(DBStore.instance.dbStoreList.listShieldWord);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeShopReset() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/ShopReset.pro" , FileMode.Create);
			// The path literal must keep the leading slash, because CheckDBTempDir's result is
			// concatenated directly. Without it, "Temp" would yield "TempShopReset.pro".
			MemoryStream ms = CommonFunc.GetMSGStream<List<ShopReset>>(DBStore.instance.dbStoreList.listShopReset);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeShopitem() {
			string dirTemp = CheckDBTempDir();
			
			// The file name uses a lowercase "i", as the type does. On case-sensitive file systems
			// "Shopitem.pro" and "ShopItem.pro" are different files.
			FileStream fileStream = File.Open(dirTemp + "/Shopitem.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<Shopitem>>(DBStore.instance.dbStoreList.listShopitem);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeShopturn() {
			string dirTemp = CheckDBTempDir();
			
			// "Shopturn.pro" likewise keeps the type's exact casing, so the file and the Shopturn
			// type share one spelling.
			FileStream fileStream = File.Open(dirTemp + "/Shopturn.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<Shopturn>>(DBStore.instance.dbStoreList.listShopturn);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeSignPay() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/SignPay.pro" , FileMode.Create);
			// SignPay and SignReward are independent tables. Serializing one leaves the other's
			// file as it was.
			MemoryStream ms = CommonFunc.GetMSGStream<List<SignPay>>(DBStore.instance.dbStoreList.listSignPay);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeSignReward() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/SignReward.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<SignReward>>(DBStore.instance.dbStoreList.listSignReward);
			byte[] result = ms.ToArray();
			// The write covers the whole array, from 0 to result.Length, so SignReward.pro
			// receives every serialized byte in one pass.
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeSkill() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/Skill.pro" , FileMode.Create);
			// Skill.pro holds only listSkill. The other Skill tables below (Base, Element, Gift,
			// Point, Sound, Tree) each need their own call.
			MemoryStream ms = CommonFunc.GetMSGStream<List<Skill>>(DBStore.instance.dbStoreList.listSkill);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeSkillBase() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/SkillBase.pro" , FileMode.Create);
			// The stream is built from the current listSkillBase just after the file has been
			// emptied. If GetMSGStream throws here, SkillBase.pro stays empty.
			MemoryStream ms = CommonFunc.GetMSGStream<List<SkillBase>>(DBStore.instance.dbStoreList.listSkillBase);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeSkillElement() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/SkillElement.pro" , FileMode.Create);
			// For example, a 2,048-byte SkillElement stream yields a 2,048-element result, and the
			// file ends at 2,048 bytes.
			MemoryStream ms = CommonFunc.GetMSGStream<List<SkillElement>>(DBStore.instance.dbStoreList.listSkillElement);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeSkillGift() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/SkillGift.pro" , FileMode.Create);
			// The element type SkillGift appears in three places: the generic argument, the field
			// name and the file name. All three must stay in step when the table changes.
			MemoryStream ms = CommonFunc.GetMSGStream<List<SkillGift>>(DBStore.instance.dbStoreList.listSkillGift);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeSkillPoint() {
			string dirTemp = CheckDBTempDir();
			
			// As with every table here, the file is truncated on open. A shorter new SkillPoint
			// list never leaves stale trailing bytes from a previous run.
			FileStream fileStream = File.Open(dirTemp + "/SkillPoint.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<SkillPoint>>(DBStore.instance.dbStoreList.listSkillPoint);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeSkillSound() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/SkillSound.pro" , FileMode.Create);
			MemoryStream ms = CommonFunc.GetMSGStream<List<SkillSound>>(DBStore.instance.dbStoreList.listSkillSound);
			byte[] result = ms.ToArray();
			// ms is closed right after the write, once result holds its own copy of the SkillSound
			// bytes.
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeSkillTree() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/SkillTree.pro" , FileMode.Create);
			// The list goes to GetMSGStream as one object, so the whole SkillTree table is
			// serialized in a single stream rather than row by row.
			MemoryStream ms = CommonFunc.GetMSGStream<List<SkillTree>>(DBStore.instance.dbStoreList.listSkillTree);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeSkin() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/Skin.pro" , FileMode.Create);
			// "Skin.pro" is separate from the Skill files despite the similar name. Each of them
			// is written only by its own method.
			MemoryStream ms = CommonFunc.GetMSGStream<List<Skin>>(DBStore.instance.dbStoreList.listSkin);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

		// Serialize
		public void SelfSerializeSnowmanBase() {
			string dirTemp = CheckDBTempDir();
			
			FileStream fileStream = File.Open(dirTemp + "/SnowmanBase.pro" , FileMode.Create);
			// SnowmanBase is the last table in this alphabetical run. The file's steps match every
			// method above, only with listSnowmanBase and "SnowmanBase.pro".
			MemoryStream ms = CommonFunc.GetMSGStream<List<SnowmanBase>>(DBStore.instance.dbStoreList.listSnowmanBase);
			byte[] result = ms.ToArray();
			fileStream.Write(result, 0, result.Length);
			ms.Close();
			fileStream.Close();
			
			ms = null;
			fileStream = null;
		}

	}
}
