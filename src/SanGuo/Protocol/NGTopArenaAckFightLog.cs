/*
 * Wraps a TopArenaFightLog list, created empty so it is never null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGTopArenaAckFightLog
    {
        public List<TopArenaFightLog> vecFightLog = new List<TopArenaFightLog>();
    }
}
