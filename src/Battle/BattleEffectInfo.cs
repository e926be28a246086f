using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Where and how to play one sub-effect: on which actor, towards which actor or point, with
    /// the start and flight settings of its config.
    /// </summary>
    public class BattleEffectInfo
    {
        public int actorId;
        public int destActorId;
        public Camp destCamp;
        public bool useDestPos;
        public Vector3 destPos;
        public float rotAngleWhenSceneEffect;
        public bool onlyRunOneInOneActor;
        public EffectStartConfig effectStartCfg;
        public EffectDestConfig effectDestCfg;
    }
}
