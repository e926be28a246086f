/*
 * Holds a heroQuenchsData list of HeroQuenchesData entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGTHeroQuench
    {
        public List<HeroQuenchesData> heroQuenchsData = new List<HeroQuenchesData>();
    }
}
