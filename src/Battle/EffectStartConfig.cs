/*
 * Start and destination settings for one sub-effect, each filled by its own Read from a binary
 * stream. The readers take fields in declaration order, so the order of the statements fixes the
 * stream layout and must match the writer exactly.
 */
using System;
using System.IO;
using UnityEngine;

namespace Battle
{
    [Serializable]
    public class EffectStartConfig : IBinWriteRead
    {
        //启动配置
        public bool isForever;//如果设置为是，需要手动关闭此特效
        public float lifeTime;//单位：秒
        public string bindBoneName;
        public Vector3 localPos;
        public Quaternion localRotation;//使用四元数旋转来计算物体朝向方向
        public bool isLocalScale;
        public Vector3 scale;//缩放倍率
        public bool isFollowParent;//是否会跟随主机的朝向，这个选项会使得localRotation失效
        public float triggerTime;//特效设置发射特效的持续时间
        public float endEventTime;
        public float finishTime;
        public bool isFixedScenePositionMode;
        public FixedScenePosition fixedScenePosition;

        #region IBinWriteRead Members

        /// <summary>
        /// Booleans, floats and the length-prefixed bone name come straight from BinaryReader; the
        /// position, scale and rotation are read through Util.
        /// </summary>
        public void Read(BinaryReader br)
        {
            isForever = br.ReadBoolean();
            lifeTime = br.ReadSingle();
            bindBoneName = br.ReadString();
            localPos = Util.ReadVec3(br);
            localRotation = Util.ReadQuaternion(br);
            isLocalScale = br.ReadBoolean();
            scale = Util.ReadVec3(br);
            isFollowParent = br.ReadBoolean();
            triggerTime = br.ReadSingle();
            endEventTime = br.ReadSingle();
            finishTime = br.ReadSingle();
            //特效位置相关
            isFixedScenePositionMode = br.ReadBoolean();
            // The int32 is cast without a range check, so a value outside FixedScenePosition
            // becomes an unnamed enum value instead of an error.
            fixedScenePosition = (FixedScenePosition)br.ReadInt32();
        }

        #endregion
    }

    [Serializable]
    public class EffectDestConfig : IBinWriteRead
    {
        //打击配置
        public bool hasDest;//是否可以计算打击    
        public int attackId;//打击定位对象id，表示此特效会打击到这个对象
        public FixedPosition HitDestFixedPos;
        public float hitDestDistance;//开放特效打击距离，如果距离为0则表示没有限制

        //移动配置
        public MoveMode moveMode;//移动方式，计算起始和目标朝向
        public float speed;//沿着截止和起始点方向运动的速度
        public float angle;//运动方式角度

        #region IBinWriteRead Members

        /// <summary>
        /// Seven fields in fixed order: bool, int32, int32 enum, float, int32 enum, float, float.
        /// </summary>
        public void Read(BinaryReader br)
        {
            hasDest = br.ReadBoolean();
            attackId = br.ReadInt32();
            // Like the other enum casts here, this accepts any int32 without validation.
            HitDestFixedPos = (FixedPosition)br.ReadInt32();
            hitDestDistance = br.ReadSingle();
            moveMode = (MoveMode)br.ReadInt32();
            speed = br.ReadSingle();
            angle = br.ReadSingle();
        }

        #endregion
    }
}
