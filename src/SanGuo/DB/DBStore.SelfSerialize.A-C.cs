/*
 * Writes each table list held in instance.dbStoreList to its own file in the directory returned by
 * CheckDBTempDir. Each public method fetches that directory, serializes one List<T> into a
 * MemoryStream through CommonFunc.GetMSGStream, and copies the stream's bytes into an array. It
 * then writes them to a file named after the element type with a .pro extension, replacing any
 * earlier file of that name. The methods share no state beyond that directory and the lists they
 * read, and none calls another, so they can be run singly or in any order. Each file holds its
 * complete data only after its FileStream has been closed.
 */
using System.Collections.Generic;
using System.IO;

namespace SanGuo.DB
{
    public partial class DBStore
    {
		/// <summary>
		/// Writes listASevenDayTask to ASevenDayTask.pro. The same open, serialize, copy, write and
		/// close steps repeat for every table below, so a change to these steps normally has to be
		/// made in all of them.
		/// </summary>
		public void SelfSerializeASevenDayTask()
		{
			// The directory is requested again on every call rather than kept in a field, so
			// whatever CheckDBTempDir does runs before each single file is written.
			string dir = CheckDBTempDir();

			// The file name is the element type plus .pro, joined with a forward slash, which the
			// .NET file APIs accept as a separator on Windows as well as on Unix.
			string ASevenDayTask_filepath = dir + "/ASevenDayTask.pro";
			// FileMode.Create makes a new file or truncates an existing one to zero length when it
			// is opened. For example, an old 5,000-byte file that receives 1,200 new bytes ends at
			// 1,200 bytes, with no stale tail left from the earlier run.
			FileStream ASevenDayTask_file = File.Open(ASevenDayTask_filepath, FileMode.Create);
			// GetMSGStream is handed the live list, so the file captures the list's contents as
			// they are at this moment; later edits to the list reach disk only through another
			// call.
			MemoryStream ASevenDayTask_stream = CommonFunc.GetMSGStream<List<ASevenDayTask>>(instance.dbStoreList.listASevenDayTask);
			// ToArray copies exactly the bytes written, from the start of the stream and
			// regardless of its Position, so it does not matter where GetMSGStream left the
			// position. GetBuffer, by contrast, could also return unused capacity.
			byte[] ASevenDayTask_buffer = ASevenDayTask_stream.ToArray();
			// Offset 0 and Length write the whole array in one call; with a 1,200-byte buffer the
			// file becomes exactly 1,200 bytes long.
			ASevenDayTask_file.Write(ASevenDayTask_buffer, 0, ASevenDayTask_buffer.Length);
			// The byte array is an independent copy, so closing the memory stream here cannot
			// affect what has already been handed to the file.
			ASevenDayTask_stream.Close();
			// Closing the FileStream flushes its internal buffer and releases the handle. Until
			// then no other handle can open the file, because File.Open with only a mode uses
			// FileShare.None.
			ASevenDayTask_file.Close();
			ASevenDayTask_stream = null;
			ASevenDayTask_file = null;
		}

		/// <summary>
		/// Saves listActiveReward to ActiveReward.pro with the same steps as the method above,
		/// overwriting whatever an earlier call left there.
		/// </summary>
		public void SelfSerializeActiveReward()
		{
			string dir = CheckDBTempDir();

			string ActiveReward_filepath = dir + "/ActiveReward.pro";
			// The file is opened and emptied before the list is serialized on the next line, so
			// ActiveReward.pro is already zero-length while GetMSGStream runs.
			FileStream ActiveReward_file = File.Open(ActiveReward_filepath, FileMode.Create);
			MemoryStream ActiveReward_stream = CommonFunc.GetMSGStream<List<ActiveReward>>(instance.dbStoreList.listActiveReward);
			byte[] ActiveReward_buffer = ActiveReward_stream.ToArray();
			ActiveReward_file.Write(ActiveReward_buffer, 0, ActiveReward_buffer.Length);
			ActiveReward_stream.Close();
			ActiveReward_file.Close();
			ActiveReward_stream = null;
			ActiveReward_file = null;
		}

		/// <summary>
		/// Saves listActivity as Activity.pro. The file name comes from the element type Activity;
		/// the list field carries an extra list prefix that is not part of the name.
		/// </summary>
		public void SelfSerializeActivity()
		{
			string dir = CheckDBTempDir();

			string Activity_filepath = dir + "/Activity.pro";
			FileStream Activity_file = File.Open(Activity_filepath, FileMode.Create);
			MemoryStream Activity_stream = CommonFunc.GetMSGStream<List<Activity>>(instance.dbStoreList.listActivity);
			byte[] Activity_buffer = Activity_stream.ToArray();
			Activity_file.Write(Activity_buffer, 0, Activity_buffer.Length);
			Activity_stream.Close();
			Activity_file.Close();
			Activity_stream = null;
			Activity_file = null;
		}

		/// <summary>
		/// Serializes listActivityBase into ActivityBase.pro. It shares nothing with
		/// SelfSerializeActivity except the directory, so either can be called without the other.
		/// </summary>
		public void SelfSerializeActivityBase()
		{
			string dir = CheckDBTempDir();

			string ActivityBase_filepath = dir + "/ActivityBase.pro";
			FileStream ActivityBase_file = File.Open(ActivityBase_filepath, FileMode.Create);
			// The explicit type argument List<ActivityBase> has to match the field's type, or be
			// convertible from it, for this call to compile.
			MemoryStream ActivityBase_stream = CommonFunc.GetMSGStream<List<ActivityBase>>(instance.dbStoreList.listActivityBase);
			byte[] ActivityBase_buffer = ActivityBase_stream.ToArray();
			ActivityBase_file.Write(ActivityBase_buffer, 0, ActivityBase_buffer.Length);
			ActivityBase_stream.Close();
			ActivityBase_file.Close();
			ActivityBase_stream = null;
			ActivityBase_file = null;
		}

		/// <summary>
		/// Writes listActivityFight to ActivityFight.pro, truncating any previous copy as soon as
		/// the file is opened.
		/// </summary>
		public void SelfSerializeActivityFight()
		{
			string dir = CheckDBTempDir();

			string ActivityFight_filepath = dir + "/ActivityFight.pro";
			FileStream ActivityFight_file = File.Open(ActivityFight_filepath, FileMode.Create);
			MemoryStream ActivityFight_stream = CommonFunc.GetMSGStream<List<ActivityFight>>(instance.dbStoreList.listActivityFight);
			byte[] ActivityFight_buffer = ActivityFight_stream.ToArray();
			ActivityFight_file.Write(ActivityFight_buffer, 0, ActivityFight_buffer.Length);
			ActivityFight_stream.Close();
			ActivityFight_file.Close();
			ActivityFight_stream = null;
			ActivityFight_file = null;
		}

		/// <summary>
		/// Writes listActivityOpen to ActivityOpen.pro. Nothing is appended, so calling it twice
		/// leaves only the second snapshot on disk.
		/// </summary>
		public void SelfSerializeActivityOpen()
		{
			string dir = CheckDBTempDir();

			string ActivityOpen_filepath = dir + "/ActivityOpen.pro";
			FileStream ActivityOpen_file = File.Open(ActivityOpen_filepath, FileMode.Create);
			MemoryStream ActivityOpen_stream = CommonFunc.GetMSGStream<List<ActivityOpen>>(instance.dbStoreList.listActivityOpen);
			byte[] ActivityOpen_buffer = ActivityOpen_stream.ToArray();
			ActivityOpen_file.Write(ActivityOpen_buffer, 0, ActivityOpen_buffer.Length);
			ActivityOpen_stream.Close();
			ActivityOpen_file.Close();
			ActivityOpen_stream = null;
			ActivityOpen_file = null;
		}

		/// <summary>
		/// Writes listAllRank to AllRank.pro. The list is read once, at the GetMSGStream call, and
		/// that snapshot is what the file receives.
		/// </summary>
		public void SelfSerializeAllRank()
		{
			string dir = CheckDBTempDir();

			string AllRank_filepath = dir + "/AllRank.pro";
			FileStream AllRank_file = File.Open(AllRank_filepath, FileMode.Create);
			MemoryStream AllRank_stream = CommonFunc.GetMSGStream<List<AllRank>>(instance.dbStoreList.listAllRank);
			// If GetMSGStream produces an empty stream, ToArray returns a zero-length array, Write
			// writes nothing, and AllRank.pro is left at 0 bytes because it was truncated at open.
			byte[] AllRank_buffer = AllRank_stream.ToArray();
			AllRank_file.Write(AllRank_buffer, 0, AllRank_buffer.Length);
			AllRank_stream.Close();
			AllRank_file.Close();
			AllRank_stream = null;
			AllRank_file = null;
		}

		/// <summary>
		/// Writes listArena to Arena.pro, building the path from the directory CheckDBTempDir
		/// returns followed by /Arena.pro.
		/// </summary>
		public void SelfSerializeArena()
		{
			string dir = CheckDBTempDir();

			string Arena_filepath = dir + "/Arena.pro";
			FileStream Arena_file = File.Open(Arena_filepath, FileMode.Create);
			MemoryStream Arena_stream = CommonFunc.GetMSGStream<List<Arena>>(instance.dbStoreList.listArena);
			byte[] Arena_buffer = Arena_stream.ToArray();
			Arena_file.Write(Arena_buffer, 0, Arena_buffer.Length);
			Arena_stream.Close();
			Arena_file.Close();
			Arena_stream = null;
			Arena_file = null;
		}

		/// <summary>
		/// Writes listArenaBase to ArenaBase.pro. The bytes on disk are exactly what GetMSGStream
		/// produced, because nothing here adds a header or length prefix.
		/// </summary>
		public void SelfSerializeArenaBase()
		{
			string dir = CheckDBTempDir();

			string ArenaBase_filepath = dir + "/ArenaBase.pro";
			FileStream ArenaBase_file = File.Open(ArenaBase_filepath, FileMode.Create);
			MemoryStream ArenaBase_stream = CommonFunc.GetMSGStream<List<ArenaBase>>(instance.dbStoreList.listArenaBase);
			byte[] ArenaBase_buffer = ArenaBase_stream.ToArray();
			ArenaBase_file.Write(ArenaBase_buffer, 0, ArenaBase_buffer.Length);
			ArenaBase_stream.Close();
			ArenaBase_file.Close();
			ArenaBase_stream = null;
			ArenaBase_file = null;
		}

		/// <summary>
		/// Writes listArenaReward to ArenaReward.pro. The serialized table sits briefly in memory
		/// twice: once in the stream and once in the array copy made from it.
		/// </summary>
		public void SelfSerializeArenaReward()
		{
			string dir = CheckDBTempDir();

			string ArenaReward_filepath = dir + "/ArenaReward.pro";
			FileStream ArenaReward_file = File.Open(ArenaReward_filepath, FileMode.Create);
			MemoryStream ArenaReward_stream = CommonFunc.GetMSGStream<List<ArenaReward>>(instance.dbStoreList.listArenaReward);
			byte[] ArenaReward_buffer = ArenaReward_stream.ToArray();
			ArenaReward_file.Write(ArenaReward_buffer, 0, ArenaReward_buffer.Length);
			ArenaReward_stream.Close();
			ArenaReward_file.Close();
			ArenaReward_stream = null;
			ArenaReward_file = null;
		}

		/// <summary>
		/// Writes listArenaTopReward to ArenaTopReward.pro. A misspelt file name here would quietly
		/// create a different file rather than fail, since FileMode.Create does not require the
		/// file to exist.
		/// </summary>
		public void SelfSerializeArenaTopReward()
		{
			string dir = CheckDBTempDir();

			string ArenaTopReward_filepath = dir + "/ArenaTopReward.pro";
			FileStream ArenaTopReward_file = File.Open(ArenaTopReward_filepath, FileMode.Create);
			MemoryStream ArenaTopReward_stream = CommonFunc.GetMSGStream<List<ArenaTopReward>>(instance.dbStoreList.listArenaTopReward);
			byte[] ArenaTopReward_buffer = ArenaTopReward_stream.ToArray();
			ArenaTopReward_file.Write(ArenaTopReward_buffer, 0, ArenaTopReward_buffer.Length);
			ArenaTopReward_stream.Close();
			ArenaTopReward_file.Close();
			ArenaTopReward_stream = null;
			ArenaTopReward_file = null;
		}

		/// <summary>
		/// Writes listArms to Arms.pro in the directory returned for this call.
		/// </summary>
		public void SelfSerializeArms()
		{
			string dir = CheckDBTempDir();

			string Arms_filepath = dir + "/Arms.pro";
			FileStream Arms_file = File.Open(Arms_filepath, FileMode.Create);
			// The file name Arms.pro and the type argument Arms both follow the element type, so
			// renaming that type means updating both places here.
			MemoryStream Arms_stream = CommonFunc.GetMSGStream<List<Arms>>(instance.dbStoreList.listArms);
			byte[] Arms_buffer = Arms_stream.ToArray();
			Arms_file.Write(Arms_buffer, 0, Arms_buffer.Length);
			Arms_stream.Close();
			Arms_file.Close();
			Arms_stream = null;
			Arms_file = null;
		}

		/// <summary>
		/// Writes listArmsProp to ArmsProp.pro. Like the other methods it returns nothing, so a
		/// caller learns of a failure only through an exception.
		/// </summary>
		public void SelfSerializeArmsProp()
		{
			string dir = CheckDBTempDir();

			string ArmsProp_filepath = dir + "/ArmsProp.pro";
			FileStream ArmsProp_file = File.Open(ArmsProp_filepath, FileMode.Create);
			MemoryStream ArmsProp_stream = CommonFunc.GetMSGStream<List<ArmsProp>>(instance.dbStoreList.listArmsProp);
			byte[] ArmsProp_buffer = ArmsProp_stream.ToArray();
			ArmsProp_file.Write(ArmsProp_buffer, 0, ArmsProp_buffer.Length);
			ArmsProp_stream.Close();
			ArmsProp_file.Close();
			ArmsProp_stream = null;
			ArmsProp_file = null;
		}

		/// <summary>
		/// Writes listArmsSkill to ArmsSkill.pro. File.Open with only a mode opens the file for
		/// reading and writing, though only writing is used here.
		/// </summary>
		public void SelfSerializeArmsSkill()
		{
			string dir = CheckDBTempDir();

			string ArmsSkill_filepath = dir + "/ArmsSkill.pro";
			FileStream ArmsSkill_file = File.Open(ArmsSkill_filepath, FileMode.Create);
			MemoryStream ArmsSkill_stream = CommonFunc.GetMSGStream<List<ArmsSkill>>(instance.dbStoreList.listArmsSkill);
			byte[] ArmsSkill_buffer = ArmsSkill_stream.ToArray();
			ArmsSkill_file.Write(ArmsSkill_buffer, 0, ArmsSkill_buffer.Length);
			ArmsSkill_stream.Close();
			ArmsSkill_file.Close();
			ArmsSkill_stream = null;
			ArmsSkill_file = null;
		}

		/// <summary>
		/// Writes listArtifact to Artifact.pro. Its file name differs from every other name written
		/// by these methods, so no two of them target the same file.
		/// </summary>
		public void SelfSerializeArtifact()
		{
			string dir = CheckDBTempDir();

			string Artifact_filepath = dir + "/Artifact.pro";
			FileStream Artifact_file = File.Open(Artifact_filepath, FileMode.Create);
			MemoryStream Artifact_stream = CommonFunc.GetMSGStream<List<Artifact>>(instance.dbStoreList.listArtifact);
			byte[] Artifact_buffer = Artifact_stream.ToArray();
			Artifact_file.Write(Artifact_buffer, 0, Artifact_buffer.Length);
			Artifact_stream.Close();
			Artifact_file.Close();
			Artifact_stream = null;
			Artifact_file = null;
		}

		/// <summary>
		/// Writes listArtifactSlot to ArtifactSlot.pro, replacing the file's previous contents in
		/// full.
		/// </summary>
		public void SelfSerializeArtifactSlot()
		{
			string dir = CheckDBTempDir();

			string ArtifactSlot_filepath = dir + "/ArtifactSlot.pro";
			FileStream ArtifactSlot_file = File.Open(ArtifactSlot_filepath, FileMode.Create);
			MemoryStream ArtifactSlot_stream = CommonFunc.GetMSGStream<List<ArtifactSlot>>(instance.dbStoreList.listArtifactSlot);
			// The array length equals the number of bytes GetMSGStream wrote, which is also the
			// final size of ArtifactSlot.pro.
			byte[] ArtifactSlot_buffer = ArtifactSlot_stream.ToArray();
			ArtifactSlot_file.Write(ArtifactSlot_buffer, 0, ArtifactSlot_buffer.Length);
			ArtifactSlot_stream.Close();
			ArtifactSlot_file.Close();
			ArtifactSlot_stream = null;
			ArtifactSlot_file = null;
		}

		/// <summary>
		/// Writes listArtifactStar to ArtifactStar.pro using the shared open, serialize, copy,
		/// write and close order.
		/// </summary>
		public void SelfSerializeArtifactStar()
		{
			string dir = CheckDBTempDir();

			string ArtifactStar_filepath = dir + "/ArtifactStar.pro";
			FileStream ArtifactStar_file = File.Open(ArtifactStar_filepath, FileMode.Create);
			MemoryStream ArtifactStar_stream = CommonFunc.GetMSGStream<List<ArtifactStar>>(instance.dbStoreList.listArtifactStar);
			byte[] ArtifactStar_buffer = ArtifactStar_stream.ToArray();
			ArtifactStar_file.Write(ArtifactStar_buffer, 0, ArtifactStar_buffer.Length);
			ArtifactStar_stream.Close();
			ArtifactStar_file.Close();
			ArtifactStar_stream = null;
			ArtifactStar_file = null;
		}

		/// <summary>
		/// Writes listArtifactStrengthen to ArtifactStrengthen.pro. The path string is rebuilt on
		/// each call from the directory returned at that moment.
		/// </summary>
		public void SelfSerializeArtifactStrengthen()
		{
			string dir = CheckDBTempDir();

			string ArtifactStrengthen_filepath = dir + "/ArtifactStrengthen.pro";
			FileStream ArtifactStrengthen_file = File.Open(ArtifactStrengthen_filepath, FileMode.Create);
			MemoryStream ArtifactStrengthen_stream = CommonFunc.GetMSGStream<List<ArtifactStrengthen>>(instance.dbStoreList.listArtifactStrengthen);
			byte[] ArtifactStrengthen_buffer = ArtifactStrengthen_stream.ToArray();
			ArtifactStrengthen_file.Write(ArtifactStrengthen_buffer, 0, ArtifactStrengthen_buffer.Length);
			ArtifactStrengthen_stream.Close();
			ArtifactStrengthen_file.Close();
			ArtifactStrengthen_stream = null;
			ArtifactStrengthen_file = null;
		}

		/// <summary>
		/// Writes listArtifactUpgrade to ArtifactUpgrade.pro, independently of the other Artifact
		/// tables.
		/// </summary>
		public void SelfSerializeArtifactUpgrade()
		{
			string dir = CheckDBTempDir();

			string ArtifactUpgrade_filepath = dir + "/ArtifactUpgrade.pro";
			FileStream ArtifactUpgrade_file = File.Open(ArtifactUpgrade_filepath, FileMode.Create);
			MemoryStream ArtifactUpgrade_stream = CommonFunc.GetMSGStream<List<ArtifactUpgrade>>(instance.dbStoreList.listArtifactUpgrade);
			byte[] ArtifactUpgrade_buffer = ArtifactUpgrade_stream.ToArray();
			ArtifactUpgrade_file.Write(ArtifactUpgrade_buffer, 0, ArtifactUpgrade_buffer.Length);
			ArtifactUpgrade_stream.Close();
			ArtifactUpgrade_file.Close();
			ArtifactUpgrade_stream = null;
			ArtifactUpgrade_file = null;
		}

		/// <summary>
		/// Writes listArtifactWash to ArtifactWash.pro. The memory stream is closed before the
		/// file, but since the data already lives in the array, that order does not affect the
		/// file's contents.
		/// </summary>
		public void SelfSerializeArtifactWash()
		{
			string dir = CheckDBTempDir();

			string ArtifactWash_filepath = dir + "/ArtifactWash.pro";
			FileStream ArtifactWash_file = File.Open(ArtifactWash_filepath, FileMode.Create);
			MemoryStream ArtifactWash_stream = CommonFunc.GetMSGStream<List<ArtifactWash>>(instance.dbStoreList.listArtifactWash);
			byte[] ArtifactWash_buffer = ArtifactWash_stream.ToArray();
			ArtifactWash_file.Write(ArtifactWash_buffer, 0, ArtifactWash_buffer.Length);
			ArtifactWash_stream.Close();
			ArtifactWash_file.Close();
			ArtifactWash_stream = null;
			ArtifactWash_file = null;
		}

		/// <summary>
		/// Writes listAwake to Awake.pro, taking the list from instance.dbStoreList when the method
		/// is called.
		/// </summary>
		public void SelfSerializeAwake()
		{
			string dir = CheckDBTempDir();

			string Awake_filepath = dir + "/Awake.pro";
			FileStream Awake_file = File.Open(Awake_filepath, FileMode.Create);
			MemoryStream Awake_stream = CommonFunc.GetMSGStream<List<Awake>>(instance.dbStoreList.listAwake);
			byte[] Awake_buffer = Awake_stream.ToArray();
			Awake_file.Write(Awake_buffer, 0, Awake_buffer.Length);
			Awake_stream.Close();
			Awake_file.Close();
			Awake_stream = null;
			Awake_file = null;
		}

		/// <summary>
		/// Writes listBackGift to BackGift.pro. The Back tables below each go to their own file and
		/// can be saved separately.
		/// </summary>
		public void SelfSerializeBackGift()
		{
			string dir = CheckDBTempDir();

			string BackGift_filepath = dir + "/BackGift.pro";
			FileStream BackGift_file = File.Open(BackGift_filepath, FileMode.Create);
			MemoryStream BackGift_stream = CommonFunc.GetMSGStream<List<BackGift>>(instance.dbStoreList.listBackGift);
			byte[] BackGift_buffer = BackGift_stream.ToArray();
			BackGift_file.Write(BackGift_buffer, 0, BackGift_buffer.Length);
			BackGift_stream.Close();
			BackGift_file.Close();
			BackGift_stream = null;
			BackGift_file = null;
		}

		/// <summary>
		/// Writes listBackLogin to BackLogin.pro, truncating any earlier file at open.
		/// </summary>
		public void SelfSerializeBackLogin()
		{
			string dir = CheckDBTempDir();

			string BackLogin_filepath = dir + "/BackLogin.pro";
			FileStream BackLogin_file = File.Open(BackLogin_filepath, FileMode.Create);
			MemoryStream BackLogin_stream = CommonFunc.GetMSGStream<List<BackLogin>>(instance.dbStoreList.listBackLogin);
			byte[] BackLogin_buffer = BackLogin_stream.ToArray();
			BackLogin_file.Write(BackLogin_buffer, 0, BackLogin_buffer.Length);
			BackLogin_stream.Close();
			BackLogin_file.Close();
			BackLogin_stream = null;
			BackLogin_file = null;
		}

		/// <summary>
		/// Writes listBackPay to BackPay.pro. The write is synchronous, so the bytes have reached
		/// the FileStream before Close flushes them.
		/// </summary>
		public void SelfSerializeBackPay()
		{
			string dir = CheckDBTempDir();

			string BackPay_filepath = dir + "/BackPay.pro";
			FileStream BackPay_file = File.Open(BackPay_filepath, FileMode.Create);
			MemoryStream BackPay_stream = CommonFunc.GetMSGStream<List<BackPay>>(instance.dbStoreList.listBackPay);
			byte[] BackPay_buffer = BackPay_stream.ToArray();
			BackPay_file.Write(BackPay_buffer, 0, BackPay_buffer.Length);
			BackPay_stream.Close();
			BackPay_file.Close();
			BackPay_stream = null;
			BackPay_file = null;
		}

		/// <summary>
		/// Writes listBarbarian to Barbarian.pro. The Barbarian-prefixed tables that follow are
		/// saved by separate methods, not here.
		/// </summary>
		public void SelfSerializeBarbarian()
		{
			string dir = CheckDBTempDir();

			string Barbarian_filepath = dir + "/Barbarian.pro";
			FileStream Barbarian_file = File.Open(Barbarian_filepath, FileMode.Create);
			// The type argument selects List<Barbarian>. Changing it without changing the field
			// and file name would make these three disagree.
			MemoryStream Barbarian_stream = CommonFunc.GetMSGStream<List<Barbarian>>(instance.dbStoreList.listBarbarian);
			byte[] Barbarian_buffer = Barbarian_stream.ToArray();
			Barbarian_file.Write(Barbarian_buffer, 0, Barbarian_buffer.Length);
			Barbarian_stream.Close();
			Barbarian_file.Close();
			Barbarian_stream = null;
			Barbarian_file = null;
		}

		/// <summary>
		/// Writes listBarbarianBase to BarbarianBase.pro with the shared steps.
		/// </summary>
		public void SelfSerializeBarbarianBase()
		{
			string dir = CheckDBTempDir();

			string BarbarianBase_filepath = dir + "/BarbarianBase.pro";
			FileStream BarbarianBase_file = File.Open(BarbarianBase_filepath, FileMode.Create);
			MemoryStream BarbarianBase_stream = CommonFunc.GetMSGStream<List<BarbarianBase>>(instance.dbStoreList.listBarbarianBase);
			byte[] BarbarianBase_buffer = BarbarianBase_stream.ToArray();
			BarbarianBase_file.Write(BarbarianBase_buffer, 0, BarbarianBase_buffer.Length);
			BarbarianBase_stream.Close();
			BarbarianBase_file.Close();
			BarbarianBase_stream = null;
			BarbarianBase_file = null;
		}

		/// <summary>
		/// Writes listBarbarianEvent to BarbarianEvent.pro, overwriting rather than appending.
		/// </summary>
		public void SelfSerializeBarbarianEvent()
		{
			string dir = CheckDBTempDir();

			string BarbarianEvent_filepath = dir + "/BarbarianEvent.pro";
			FileStream BarbarianEvent_file = File.Open(BarbarianEvent_filepath, FileMode.Create);
			MemoryStream BarbarianEvent_stream = CommonFunc.GetMSGStream<List<BarbarianEvent>>(instance.dbStoreList.listBarbarianEvent);
			byte[] BarbarianEvent_buffer = BarbarianEvent_stream.ToArray();
			BarbarianEvent_file.Write(BarbarianEvent_buffer, 0, BarbarianEvent_buffer.Length);
			BarbarianEvent_stream.Close();
			BarbarianEvent_file.Close();
			BarbarianEvent_stream = null;
			BarbarianEvent_file = null;
		}

		/// <summary>
		/// Writes listBarbarianMonster to BarbarianMonster.pro. The file is complete only once the
		/// FileStream is closed.
		/// </summary>
		public void SelfSerializeBarbarianMonster()
		{
			string dir = CheckDBTempDir();

			string BarbarianMonster_filepath = dir + "/BarbarianMonster.pro";
			FileStream BarbarianMonster_file = File.Open(BarbarianMonster_filepath, FileMode.Create);
			MemoryStream BarbarianMonster_stream = CommonFunc.GetMSGStream<List<BarbarianMonster>>(instance.dbStoreList.listBarbarianMonster);
			byte[] BarbarianMonster_buffer = BarbarianMonster_stream.ToArray();
			BarbarianMonster_file.Write(BarbarianMonster_buffer, 0, BarbarianMonster_buffer.Length);
			BarbarianMonster_stream.Close();
			BarbarianMonster_file.Close();
			BarbarianMonster_stream = null;
			BarbarianMonster_file = null;
		}

		/// <summary>
		/// Writes listBarbarianRank to BarbarianRank.pro, capturing the list as it stands when
		/// GetMSGStream reads it.
		/// </summary>
		public void SelfSerializeBarbarianRank()
		{
			string dir = CheckDBTempDir();

			string BarbarianRank_filepath = dir + "/BarbarianRank.pro";
			FileStream BarbarianRank_file = File.Open(BarbarianRank_filepath, FileMode.Create);
			MemoryStream BarbarianRank_stream = CommonFunc.GetMSGStream<List<BarbarianRank>>(instance.dbStoreList.listBarbarianRank);
			byte[] BarbarianRank_buffer = BarbarianRank_stream.ToArray();
			BarbarianRank_file.Write(BarbarianRank_buffer, 0, BarbarianRank_buffer.Length);
			BarbarianRank_stream.Close();
			BarbarianRank_file.Close();
			BarbarianRank_stream = null;
			BarbarianRank_file = null;
		}

		/// <summary>
		/// Writes listBarbarianTimesAward to BarbarianTimesAward.pro. The long name is used
		/// unchanged for the type, the field suffix and the file.
		/// </summary>
		public void SelfSerializeBarbarianTimesAward()
		{
			string dir = CheckDBTempDir();

			string BarbarianTimesAward_filepath = dir + "/BarbarianTimesAward.pro";
			FileStream BarbarianTimesAward_file = File.Open(BarbarianTimesAward_filepath, FileMode.Create);
			MemoryStream BarbarianTimesAward_stream = CommonFunc.GetMSGStream<List<BarbarianTimesAward>>(instance.dbStoreList.listBarbarianTimesAward);
			byte[] BarbarianTimesAward_buffer = BarbarianTimesAward_stream.ToArray();
			BarbarianTimesAward_file.Write(BarbarianTimesAward_buffer, 0, BarbarianTimesAward_buffer.Length);
			BarbarianTimesAward_stream.Close();
			BarbarianTimesAward_file.Close();
			BarbarianTimesAward_stream = null;
			BarbarianTimesAward_file = null;
		}

		/// <summary>
		/// Writes listBossDrop to BossDrop.pro in the directory CheckDBTempDir returns.
		/// </summary>
		public void SelfSerializeBossDrop()
		{
			string dir = CheckDBTempDir();

			string BossDrop_filepath = dir + "/BossDrop.pro";
			FileStream BossDrop_file = File.Open(BossDrop_filepath, FileMode.Create);
			MemoryStream BossDrop_stream = CommonFunc.GetMSGStream<List<BossDrop>>(instance.dbStoreList.listBossDrop);
			byte[] BossDrop_buffer = BossDrop_stream.ToArray();
			BossDrop_file.Write(BossDrop_buffer, 0, BossDrop_buffer.Length);
			BossDrop_stream.Close();
			BossDrop_file.Close();
			BossDrop_stream = null;
			BossDrop_file = null;
		}

		/// <summary>
		/// Writes listBoxN to BoxN.pro using the same sequence as the other tables.
		/// </summary>
		public void SelfSerializeBoxN()
		{
			string dir = CheckDBTempDir();

			string BoxN_filepath = dir + "/BoxN.pro";
			FileStream BoxN_file = File.Open(BoxN_filepath, FileMode.Create);
			// GetMSGStream receives List<BoxN>; the file name BoxN.pro is built from that same
			// element type name.
			MemoryStream BoxN_stream = CommonFunc.GetMSGStream<List<BoxN>>(instance.dbStoreList.listBoxN);
			byte[] BoxN_buffer = BoxN_stream.ToArray();
			BoxN_file.Write(BoxN_buffer, 0, BoxN_buffer.Length);
			BoxN_stream.Close();
			BoxN_file.Close();
			BoxN_stream = null;
			BoxN_file = null;
		}

		/// <summary>
		/// Writes listBuffList to BuffList.pro. The element type itself is named BuffList, so the
		/// field reads listBuffList.
		/// </summary>
		public void SelfSerializeBuffList()
		{
			string dir = CheckDBTempDir();

			string BuffList_filepath = dir + "/BuffList.pro";
			FileStream BuffList_file = File.Open(BuffList_filepath, FileMode.Create);
			MemoryStream BuffList_stream = CommonFunc.GetMSGStream<List<BuffList>>(instance.dbStoreList.listBuffList);
			byte[] BuffList_buffer = BuffList_stream.ToArray();
			BuffList_file.Write(BuffList_buffer, 0, BuffList_buffer.Length);
			BuffList_stream.Close();
			BuffList_file.Close();
			BuffList_stream = null;
			BuffList_file = null;
		}

		/// <summary>
		/// Writes listCampActOpen to CampActOpen.pro. The Camp tables below each have their own
		/// method and file.
		/// </summary>
		public void SelfSerializeCampActOpen()
		{
			string dir = CheckDBTempDir();

			string CampActOpen_filepath = dir + "/CampActOpen.pro";
			FileStream CampActOpen_file = File.Open(CampActOpen_filepath, FileMode.Create);
			MemoryStream CampActOpen_stream = CommonFunc.GetMSGStream<List<CampActOpen>>(instance.dbStoreList.listCampActOpen);
			byte[] CampActOpen_buffer = CampActOpen_stream.ToArray();
			CampActOpen_file.Write(CampActOpen_buffer, 0, CampActOpen_buffer.Length);
			CampActOpen_stream.Close();
			CampActOpen_file.Close();
			CampActOpen_stream = null;
			CampActOpen_file = null;
		}

		/// <summary>
		/// Writes listCampBase to CampBase.pro, replacing its earlier contents in full.
		/// </summary>
		public void SelfSerializeCampBase()
		{
			string dir = CheckDBTempDir();

			string CampBase_filepath = dir + "/CampBase.pro";
			FileStream CampBase_file = File.Open(CampBase_filepath, FileMode.Create);
			MemoryStream CampBase_stream = CommonFunc.GetMSGStream<List<CampBase>>(instance.dbStoreList.listCampBase);
			byte[] CampBase_buffer = CampBase_stream.ToArray();
			CampBase_file.Write(CampBase_buffer, 0, CampBase_buffer.Length);
			CampBase_stream.Close();
			CampBase_file.Close();
			CampBase_stream = null;
			CampBase_file = null;
		}

		/// <summary>
		/// Writes listCampBattlePersonalTask to CampBattlePersonalTask.pro with the shared open,
		/// serialize, write and close order.
		/// </summary>
		public void SelfSerializeCampBattlePersonalTask()
		{
			string dir = CheckDBTempDir();

			string CampBattlePersonalTask_filepath = dir + "/CampBattlePersonalTask.pro";
			FileStream CampBattlePersonalTask_file = File.Open(CampBattlePersonalTask_filepath, FileMode.Create);
			MemoryStream CampBattlePersonalTask_stream = CommonFunc.GetMSGStream<List<CampBattlePersonalTask>>(instance.dbStoreList.listCampBattlePersonalTask);
			byte[] CampBattlePersonalTask_buffer = CampBattlePersonalTask_stream.ToArray();
			CampBattlePersonalTask_file.Write(CampBattlePersonalTask_buffer, 0, CampBattlePersonalTask_buffer.Length);
			CampBattlePersonalTask_stream.Close();
			CampBattlePersonalTask_file.Close();
			CampBattlePersonalTask_stream = null;
			CampBattlePersonalTask_file = null;
		}

		/// <summary>
		/// Writes listCampBattleSlot to CampBattleSlot.pro, truncating the file before the new
		/// bytes arrive.
		/// </summary>
		public void SelfSerializeCampBattleSlot()
		{
			string dir = CheckDBTempDir();

			string CampBattleSlot_filepath = dir + "/CampBattleSlot.pro";
			FileStream CampBattleSlot_file = File.Open(CampBattleSlot_filepath, FileMode.Create);
			MemoryStream CampBattleSlot_stream = CommonFunc.GetMSGStream<List<CampBattleSlot>>(instance.dbStoreList.listCampBattleSlot);
			byte[] CampBattleSlot_buffer = CampBattleSlot_stream.ToArray();
			CampBattleSlot_file.Write(CampBattleSlot_buffer, 0, CampBattleSlot_buffer.Length);
			CampBattleSlot_stream.Close();
			CampBattleSlot_file.Close();
			CampBattleSlot_stream = null;
			CampBattleSlot_file = null;
		}

		/// <summary>
		/// Writes listCampBattleSpot to CampBattleSpot.pro. It is separate from
		/// CampBattleSpotLine.pro, which the next method writes.
		/// </summary>
		public void SelfSerializeCampBattleSpot()
		{
			string dir = CheckDBTempDir();

			string CampBattleSpot_filepath = dir + "/CampBattleSpot.pro";
			FileStream CampBattleSpot_file = File.Open(CampBattleSpot_filepath, FileMode.Create);
			MemoryStream CampBattleSpot_stream = CommonFunc.GetMSGStream<List<CampBattleSpot>>(instance.dbStoreList.listCampBattleSpot);
			byte[] CampBattleSpot_buffer = CampBattleSpot_stream.ToArray();
			CampBattleSpot_file.Write(CampBattleSpot_buffer, 0, CampBattleSpot_buffer.Length);
			CampBattleSpot_stream.Close();
			CampBattleSpot_file.Close();
			CampBattleSpot_stream = null;
			CampBattleSpot_file = null;
		}

		/// <summary>
		/// Writes listCampBattleSpotLine to CampBattleSpotLine.pro, independently of the spot
		/// table.
		/// </summary>
		public void SelfSerializeCampBattleSpotLine()
		{
			string dir = CheckDBTempDir();

			string CampBattleSpotLine_filepath = dir + "/CampBattleSpotLine.pro";
			FileStream CampBattleSpotLine_file = File.Open(CampBattleSpotLine_filepath, FileMode.Create);
			MemoryStream CampBattleSpotLine_stream = CommonFunc.GetMSGStream<List<CampBattleSpotLine>>(instance.dbStoreList.listCampBattleSpotLine);
			byte[] CampBattleSpotLine_buffer = CampBattleSpotLine_stream.ToArray();
			CampBattleSpotLine_file.Write(CampBattleSpotLine_buffer, 0, CampBattleSpotLine_buffer.Length);
			CampBattleSpotLine_stream.Close();
			CampBattleSpotLine_file.Close();
			CampBattleSpotLine_stream = null;
			CampBattleSpotLine_file = null;
		}

		/// <summary>
		/// Writes listCampBattleTask to CampBattleTask.pro. Only this list is read; no other table
		/// is consulted.
		/// </summary>
		public void SelfSerializeCampBattleTask()
		{
			string dir = CheckDBTempDir();

			string CampBattleTask_filepath = dir + "/CampBattleTask.pro";
			FileStream CampBattleTask_file = File.Open(CampBattleTask_filepath, FileMode.Create);
			MemoryStream CampBattleTask_stream = CommonFunc.GetMSGStream<List<CampBattleTask>>(instance.dbStoreList.listCampBattleTask);
			byte[] CampBattleTask_buffer = CampBattleTask_stream.ToArray();
			CampBattleTask_file.Write(CampBattleTask_buffer, 0, CampBattleTask_buffer.Length);
			CampBattleTask_stream.Close();
			CampBattleTask_file.Close();
			CampBattleTask_stream = null;
			CampBattleTask_file = null;
		}

		/// <summary>
		/// Writes listCampBattleTaskOpen to CampBattleTaskOpen.pro, a file distinct from
		/// CampBattleTask.pro.
		/// </summary>
		public void SelfSerializeCampBattleTaskOpen()
		{
			string dir = CheckDBTempDir();

			string CampBattleTaskOpen_filepath = dir + "/CampBattleTaskOpen.pro";
			FileStream CampBattleTaskOpen_file = File.Open(CampBattleTaskOpen_filepath, FileMode.Create);
			MemoryStream CampBattleTaskOpen_stream = CommonFunc.GetMSGStream<List<CampBattleTaskOpen>>(instance.dbStoreList.listCampBattleTaskOpen);
			byte[] CampBattleTaskOpen_buffer = CampBattleTaskOpen_stream.ToArray();
			CampBattleTaskOpen_file.Write(CampBattleTaskOpen_buffer, 0, CampBattleTaskOpen_buffer.Length);
			CampBattleTaskOpen_stream.Close();
			CampBattleTaskOpen_file.Close();
			CampBattleTaskOpen_stream = null;
			CampBattleTaskOpen_file = null;
		}

		/// <summary>
		/// Writes listCampGrain to CampGrain.pro in the directory fetched on this call.
		/// </summary>
		public void SelfSerializeCampGrain()
		{
			string dir = CheckDBTempDir();

			string CampGrain_filepath = dir + "/CampGrain.pro";
			FileStream CampGrain_file = File.Open(CampGrain_filepath, FileMode.Create);
			MemoryStream CampGrain_stream = CommonFunc.GetMSGStream<List<CampGrain>>(instance.dbStoreList.listCampGrain);
			byte[] CampGrain_buffer = CampGrain_stream.ToArray();
			CampGrain_file.Write(CampGrain_buffer, 0, CampGrain_buffer.Length);
			CampGrain_stream.Close();
			CampGrain_file.Close();
			CampGrain_stream = null;
			CampGrain_file = null;
		}

		/// <summary>
		/// Writes listCampMine to CampMine.pro. The CampMine tables below are saved by their own
		/// methods.
		/// </summary>
		public void SelfSerializeCampMine()
		{
			string dir = CheckDBTempDir();

			string CampMine_filepath = dir + "/CampMine.pro";
			FileStream CampMine_file = File.Open(CampMine_filepath, FileMode.Create);
			MemoryStream CampMine_stream = CommonFunc.GetMSGStream<List<CampMine>>(instance.dbStoreList.listCampMine);
			byte[] CampMine_buffer = CampMine_stream.ToArray();
			CampMine_file.Write(CampMine_buffer, 0, CampMine_buffer.Length);
			CampMine_stream.Close();
			CampMine_file.Close();
			CampMine_stream = null;
			CampMine_file = null;
		}

		/// <summary>
		/// Writes listCampMineProduction to CampMineProduction.pro, overwriting any earlier copy.
		/// </summary>
		public void SelfSerializeCampMineProduction()
		{
			string dir = CheckDBTempDir();

			string CampMineProduction_filepath = dir + "/CampMineProduction.pro";
			FileStream CampMineProduction_file = File.Open(CampMineProduction_filepath, FileMode.Create);
			MemoryStream CampMineProduction_stream = CommonFunc.GetMSGStream<List<CampMineProduction>>(instance.dbStoreList.listCampMineProduction);
			byte[] CampMineProduction_buffer = CampMineProduction_stream.ToArray();
			CampMineProduction_file.Write(CampMineProduction_buffer, 0, CampMineProduction_buffer.Length);
			CampMineProduction_stream.Close();
			CampMineProduction_file.Close();
			CampMineProduction_stream = null;
			CampMineProduction_file = null;
		}

		/// <summary>
		/// Writes listCampMineUnlock to CampMineUnlock.pro with the shared steps.
		/// </summary>
		public void SelfSerializeCampMineUnlock()
		{
			string dir = CheckDBTempDir();

			string CampMineUnlock_filepath = dir + "/CampMineUnlock.pro";
			FileStream CampMineUnlock_file = File.Open(CampMineUnlock_filepath, FileMode.Create);
			MemoryStream CampMineUnlock_stream = CommonFunc.GetMSGStream<List<CampMineUnlock>>(instance.dbStoreList.listCampMineUnlock);
			byte[] CampMineUnlock_buffer = CampMineUnlock_stream.ToArray();
			CampMineUnlock_file.Write(CampMineUnlock_buffer, 0, CampMineUnlock_buffer.Length);
			CampMineUnlock_stream.Close();
			CampMineUnlock_file.Close();
			CampMineUnlock_stream = null;
			CampMineUnlock_file = null;
		}

		/// <summary>
		/// Writes listCampMineUpgrade to CampMineUpgrade.pro. The bytes written equal the ToArray
		/// length, with no padding from the stream's capacity.
		/// </summary>
		public void SelfSerializeCampMineUpgrade()
		{
			string dir = CheckDBTempDir();

			string CampMineUpgrade_filepath = dir + "/CampMineUpgrade.pro";
			FileStream CampMineUpgrade_file = File.Open(CampMineUpgrade_filepath, FileMode.Create);
			MemoryStream CampMineUpgrade_stream = CommonFunc.GetMSGStream<List<CampMineUpgrade>>(instance.dbStoreList.listCampMineUpgrade);
			byte[] CampMineUpgrade_buffer = CampMineUpgrade_stream.ToArray();
			CampMineUpgrade_file.Write(CampMineUpgrade_buffer, 0, CampMineUpgrade_buffer.Length);
			CampMineUpgrade_stream.Close();
			CampMineUpgrade_file.Close();
			CampMineUpgrade_stream = null;
			CampMineUpgrade_file = null;
		}

		/// <summary>
		/// Writes listCampOfficeRank to CampOfficeRank.pro, taking the list at call time.
		/// </summary>
		public void SelfSerializeCampOfficeRank()
		{
			string dir = CheckDBTempDir();

			string CampOfficeRank_filepath = dir + "/CampOfficeRank.pro";
			FileStream CampOfficeRank_file = File.Open(CampOfficeRank_filepath, FileMode.Create);
			MemoryStream CampOfficeRank_stream = CommonFunc.GetMSGStream<List<CampOfficeRank>>(instance.dbStoreList.listCampOfficeRank);
			byte[] CampOfficeRank_buffer = CampOfficeRank_stream.ToArray();
			CampOfficeRank_file.Write(CampOfficeRank_buffer, 0, CampOfficeRank_buffer.Length);
			CampOfficeRank_stream.Close();
			CampOfficeRank_file.Close();
			CampOfficeRank_stream = null;
			CampOfficeRank_file = null;
		}

		/// <summary>
		/// Writes listCampOfficeRight to CampOfficeRight.pro. No other handle can open the file
		/// until the Close call below.
		/// </summary>
		public void SelfSerializeCampOfficeRight()
		{
			string dir = CheckDBTempDir();

			string CampOfficeRight_filepath = dir + "/CampOfficeRight.pro";
			FileStream CampOfficeRight_file = File.Open(CampOfficeRight_filepath, FileMode.Create);
			MemoryStream CampOfficeRight_stream = CommonFunc.GetMSGStream<List<CampOfficeRight>>(instance.dbStoreList.listCampOfficeRight);
			byte[] CampOfficeRight_buffer = CampOfficeRight_stream.ToArray();
			CampOfficeRight_file.Write(CampOfficeRight_buffer, 0, CampOfficeRight_buffer.Length);
			CampOfficeRight_stream.Close();
			CampOfficeRight_file.Close();
			CampOfficeRight_stream = null;
			CampOfficeRight_file = null;
		}

		/// <summary>
		/// Writes listCampReward to CampReward.pro, separately from CampRoleReward.pro.
		/// </summary>
		public void SelfSerializeCampReward()
		{
			string dir = CheckDBTempDir();

			string CampReward_filepath = dir + "/CampReward.pro";
			FileStream CampReward_file = File.Open(CampReward_filepath, FileMode.Create);
			MemoryStream CampReward_stream = CommonFunc.GetMSGStream<List<CampReward>>(instance.dbStoreList.listCampReward);
			byte[] CampReward_buffer = CampReward_stream.ToArray();
			CampReward_file.Write(CampReward_buffer, 0, CampReward_buffer.Length);
			CampReward_stream.Close();
			CampReward_file.Close();
			CampReward_stream = null;
			CampReward_file = null;
		}

		/// <summary>
		/// Writes listCampRoleReward to CampRoleReward.pro, truncating the file at open.
		/// </summary>
		public void SelfSerializeCampRoleReward()
		{
			string dir = CheckDBTempDir();

			string CampRoleReward_filepath = dir + "/CampRoleReward.pro";
			FileStream CampRoleReward_file = File.Open(CampRoleReward_filepath, FileMode.Create);
			MemoryStream CampRoleReward_stream = CommonFunc.GetMSGStream<List<CampRoleReward>>(instance.dbStoreList.listCampRoleReward);
			byte[] CampRoleReward_buffer = CampRoleReward_stream.ToArray();
			CampRoleReward_file.Write(CampRoleReward_buffer, 0, CampRoleReward_buffer.Length);
			CampRoleReward_stream.Close();
			CampRoleReward_file.Close();
			CampRoleReward_stream = null;
			CampRoleReward_file = null;
		}

		/// <summary>
		/// Writes listCampThrough to CampThrough.pro. CampThroughItem has its own file and method.
		/// </summary>
		public void SelfSerializeCampThrough()
		{
			string dir = CheckDBTempDir();

			string CampThrough_filepath = dir + "/CampThrough.pro";
			FileStream CampThrough_file = File.Open(CampThrough_filepath, FileMode.Create);
			MemoryStream CampThrough_stream = CommonFunc.GetMSGStream<List<CampThrough>>(instance.dbStoreList.listCampThrough);
			byte[] CampThrough_buffer = CampThrough_stream.ToArray();
			CampThrough_file.Write(CampThrough_buffer, 0, CampThrough_buffer.Length);
			CampThrough_stream.Close();
			CampThrough_file.Close();
			CampThrough_stream = null;
			CampThrough_file = null;
		}

		/// <summary>
		/// Writes listCampThroughItem to CampThroughItem.pro with the shared sequence.
		/// </summary>
		public void SelfSerializeCampThroughItem()
		{
			string dir = CheckDBTempDir();

			string CampThroughItem_filepath = dir + "/CampThroughItem.pro";
			FileStream CampThroughItem_file = File.Open(CampThroughItem_filepath, FileMode.Create);
			MemoryStream CampThroughItem_stream = CommonFunc.GetMSGStream<List<CampThroughItem>>(instance.dbStoreList.listCampThroughItem);
			byte[] CampThroughItem_buffer = CampThroughItem_stream.ToArray();
			CampThroughItem_file.Write(CampThroughItem_buffer, 0, CampThroughItem_buffer.Length);
			CampThroughItem_stream.Close();
			CampThroughItem_file.Close();
			CampThroughItem_stream = null;
			CampThroughItem_file = null;
		}

		/// <summary>
		/// Writes listCampTurntable to CampTurntable.pro, leaving exactly the serialized bytes in
		/// the file.
		/// </summary>
		public void SelfSerializeCampTurntable()
		{
			string dir = CheckDBTempDir();

			string CampTurntable_filepath = dir + "/CampTurntable.pro";
			FileStream CampTurntable_file = File.Open(CampTurntable_filepath, FileMode.Create);
			MemoryStream CampTurntable_stream = CommonFunc.GetMSGStream<List<CampTurntable>>(instance.dbStoreList.listCampTurntable);
			byte[] CampTurntable_buffer = CampTurntable_stream.ToArray();
			CampTurntable_file.Write(CampTurntable_buffer, 0, CampTurntable_buffer.Length);
			CampTurntable_stream.Close();
			CampTurntable_file.Close();
			CampTurntable_stream = null;
			CampTurntable_file = null;
		}

		/// <summary>
		/// Writes listChannelBase to ChannelBase.pro in the directory returned by CheckDBTempDir.
		/// </summary>
		public void SelfSerializeChannelBase()
		{
			string dir = CheckDBTempDir();

			string ChannelBase_filepath = dir + "/ChannelBase.pro";
			FileStream ChannelBase_file = File.Open(ChannelBase_filepath, FileMode.Create);
			MemoryStream ChannelBase_stream = CommonFunc.GetMSGStream<List<ChannelBase>>(instance.dbStoreList.listChannelBase);
			byte[] ChannelBase_buffer = ChannelBase_stream.ToArray();
			ChannelBase_file.Write(ChannelBase_buffer, 0, ChannelBase_buffer.Length);
			ChannelBase_stream.Close();
			ChannelBase_file.Close();
			ChannelBase_stream = null;
			ChannelBase_file = null;
		}

		/// <summary>
		/// Writes listChapter to Chapter.pro, the last table handled here. It follows the same
		/// open, serialize, copy, write and close order as every method above.
		/// </summary>
		public void SelfSerializeChapter()
		{
			string dir = CheckDBTempDir();

			string Chapter_filepath = dir + "/Chapter.pro";
			FileStream Chapter_file = File.Open(Chapter_filepath, FileMode.Create);
			MemoryStream Chapter_stream = CommonFunc.GetMSGStream<List<Chapter>>(instance.dbStoreList.listChapter);
			byte[] Chapter_buffer = Chapter_stream.ToArray();
			// Whatever length the serialized chapter table has, the whole array goes out in this
			// single Write call, and Chapter.pro ends at exactly that length.
			Chapter_file.Write(Chapter_buffer, 0, Chapter_buffer.Length);
			Chapter_stream.Close();
			Chapter_file.Close();
			Chapter_stream = null;
			Chapter_file = null;
		}
    }

}
