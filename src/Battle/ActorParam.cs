/*
 * Data holders for actors to display, each with an asset id, id, scale and optional mount asset;
 * each ActorListInfo starts with an empty list of its own.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// Actor表演参数用于进漫游场景时，显示Actor(主角和影子主角)
    /// </summary>
    public class ActorInfo
    {
        public string assetId;
        public int id;
        public float scale;
        public bool hasMount;
        public string mountAssetId;
    }

    public class ActorListInfo
    {
        public List<ActorInfo> actorInfoList = new List<ActorInfo>();
    }
}
