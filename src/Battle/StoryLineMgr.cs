/*
 * Declares an empty StoryLineMgr class in Battle, with no members.
 */
using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using SanGuo.DB;
using Battle;

namespace Battle
{
	public class StoryLineMgr
	{
	}
}
