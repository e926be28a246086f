/*
 * Three uint lists, maps, chapters and scenes, each created empty when the object is built.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGTPVERecordInfo
    {
        public List<uint> maps = new List<uint>();
        public List<uint> chapters = new List<uint>();
        public List<uint> scenes = new List<uint>();
    }
}
