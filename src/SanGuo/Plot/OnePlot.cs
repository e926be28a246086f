using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using UnityEngine;

namespace SanGuo.Plot
{
    /// <summary>
    /// One story scene as the plot editor saves it: a graph of nodes, walked from startNodeID
    /// along each node's childrenID. Load reads it from the resource at path (the graph as a
    /// protobuf message).
    /// </summary>
    [ProtoContract]
    public class OnePlot
    {
        [ProtoMember(1)]
        public int startNodeID;

        [ProtoMember(2)]
        public List<global::Battle.LogicBaseFNode> nodeList = new List<global::Battle.LogicBaseFNode>();

        public Dictionary<int, global::Battle.LogicBaseFNode> nodeDic = new Dictionary<int, global::Battle.LogicBaseFNode>();

        /// <summary>
        /// False when the resource is missing or cannot be read.
        /// </summary>
        public bool Load(string path)
        {
            TextAsset asset = Resources.Load(path) as TextAsset;
            if (asset == null)
            {
                return false;
            }
            try
            {
                using (MemoryStream ms = new MemoryStream(asset.bytes))
                {
                    OnePlot plot = Serializer.Deserialize<OnePlot>(ms);
                    startNodeID = plot.startNodeID;
                    nodeList = plot.nodeList;
                }
            }
            catch (System.Exception ex)
            {
                Debug.LogError("OnePlot " + path + ": " + ex.Message);
                return false;
            }
            nodeDic.Clear();
            foreach (global::Battle.LogicBaseFNode node in nodeList)
            {
                nodeDic[node.id] = node;
            }
            return nodeDic.ContainsKey(startNodeID);
        }
    }
}
