/*
 * Holds five lists, all starting empty: uint boxes and passChapters, plus NGTChapRecord,
 * NGTSceneReset and NGTSceneStar entries.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckChapterList
    {
        public List<uint> boxes = new List<uint>();
        public List<NGTChapRecord> curChapters = new List<NGTChapRecord>();
        public List<uint> passChapters = new List<uint>();
        public List<NGTSceneReset> sceneResetInfo = new List<NGTSceneReset>();
        public List<NGTSceneStar> sceneStars = new List<NGTSceneStar>();
    }
}
