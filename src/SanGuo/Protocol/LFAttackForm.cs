/*
 * Holds name and league strings that start empty, five uint stats, and an LFAttackHero list that
 * starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class LFAttackForm
    {
        public string name = "";
        public string league = "";
        public uint uid;
        public uint level;
        public uint pic;
        public uint power;
        public uint speed;
        public List<LFAttackHero> forms = new List<LFAttackHero>();
    }
}
