/*
 * Reads a scene's monster spawn point from the FightBorn table. The start is one less than the
 * first MonsterBorn entry, so 3 gives start 2 and destination 3. Both stay 0 when the row is
 * missing or empty, and the setters can override them.
 */
using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using SanGuo.DB;


namespace Battle{
public class TeamStartPosData{

	int mStartPos = 0;
	int mDestPos = 0;

	public TeamStartPosData(int sceneId){
		
		FightBorn fightBorn = DBStore.instance.getFightBorn(sceneId);
		if(fightBorn != null && fightBorn.MonsterBorn.Count > 0){
			mStartPos = fightBorn.MonsterBorn[0] - 1;
			mDestPos = fightBorn.MonsterBorn[0];
		}
		
	}

	public int StartPos{
		get{
			return mStartPos;
		}
		set{
			mStartPos = value;
		}
	}
	public int DestPos{
		get{
			return mDestPos;
		}
		set{
			mDestPos = value;
		}
	}
}

}
