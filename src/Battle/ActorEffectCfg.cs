/*
 * Holds one actor effect's sub-effect list and fills it from a binary stream: an int32 count, then
 * that many SubEffectInfo records. Each record is an asset id string followed by its start
 * settings and then its destination settings.
 */
using UnityEngine;
using System.IO;

namespace Battle
{
    public class ActorEffectCfg : MonoBehaviour, IBinWriteRead
    {
        [System.Serializable]
        public class SubEffectInfo : IBinWriteRead
        {
            public string subEffectAssetId;
            public EffectStartConfig effectStartConfig;
            public EffectDestConfig effectDestConfig;

            #region IBinWriteRead Members

            public void Read(BinaryReader br)
            {
                subEffectAssetId = br.ReadString();
                effectStartConfig = new EffectStartConfig();
                effectStartConfig.Read(br);
                effectDestConfig = new EffectDestConfig();
                effectDestConfig.Read(br);
            }

            #endregion
        }

        #region field definition
        public SubEffectInfo[] subEffectInfoArr;
        #endregion

        #region IBinWriteRead Members

        /// <summary>
        /// The stream must sit on the int32 count. A count of 0 gives an empty array. Records are
        /// read in place, so the field order here must match the writer byte for byte.
        /// </summary>
        public void Read(BinaryReader br)
        {
            int subEffectCount = br.ReadInt32();
            subEffectInfoArr = new SubEffectInfo[subEffectCount];
            for (int i = 0; i < subEffectCount; i++)
            {
                subEffectInfoArr[i] = new SubEffectInfo();
                subEffectInfoArr[i].Read(br);
            }
        }

        #endregion
    }
}
