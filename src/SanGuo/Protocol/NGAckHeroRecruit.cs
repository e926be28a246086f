/*
 * Carries len, a list of NGTRecruitHero entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckHeroRecruit
    {
        public List<NGTRecruitHero> len = new List<NGTRecruitHero>();
    }
}
