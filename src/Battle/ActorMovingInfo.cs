/*
 * Plain parameter objects for moving one actor toward another actor or to a spot; the base class
 * holds the collision-check settings that both share. Field initializers give each instance its
 * own dictionary and list, set the move mode to Fast, and set moveSpeedOrMoveTime to 1.0.
 */
using System.Collections.Generic;

namespace Battle
{
    public class ActorMovingInfo
    {
        public bool changeDirBeforeMove = true;
        public bool shouldCheckCollide;
        public Dictionary<int, int> collideCheckExcludeActorIdDic = new Dictionary<int, int>();
    }

    /// <summary>
    /// Actor朝向Actor移动参数
    /// </summary>
    public class ActorMovingToActorInfo : ActorMovingInfo
    {
        public int moveActorId;
        public bool isForAtk;
        public string atkAnim;
        public int destActorId;
        public bool useMoveSpeed;
        public ActorMoveMode actorMoveMode = ActorMoveMode.Fast;
        public float moveSpeedOrMoveTime = 1.0f;
    }

    /// <summary>
    /// Actor移动到Spot参数
    /// </summary>
    public class ActorMovingToSpotInfo : ActorMovingInfo
    {
        public int moveActorId;
        public Camp destSpotCamp;
        public int destSpotIdx;
        public bool isForAtk;
        public string atkAnim;
        public PointActorMoveTo pointActorMoveTo;
        public bool useMoveSpeed;
        public List<int> hitActorIdList = new List<int>();
        public ActorMoveMode actorMoveMode = ActorMoveMode.Fast;
        public float moveSpeedOrMoveTime = 1.0f;
    }
}
