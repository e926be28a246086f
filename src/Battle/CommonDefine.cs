/*
 * Shared constants for the battle code: enums naming event points in an attack sequence, damage
 * display styles, effect and bullet kinds, actor attachment points, camera focus and trace
 * targets, camps, facing and coordinate frames, movement styles and floating-text styles, plus a
 * completion callback type. A separate namespace holds an internal enum of network message kinds.
 * None of these types has behaviour, so their numeric values are the whole contract, and any
 * stored table or message holding these numbers depends on them staying fixed.
 */
namespace Battle
{
    /// <summary>
    /// Values are explicit and spaced by ten, so members such as 62, 63 and 65 can sit between
    /// existing ones without renumbering the events after them.
    /// </summary>
    public enum GlobalEvent
    {
        NONE = 0,

        BeforeStartAction1 = 10,
        BeforeStartAction2 = 20,

        BeforeAttackMove1 = 30,
        BeforeAttackMove2 = 40,

        BeforeAttackAnimation1 = 50,
        BeforeAttackAnimation2 = 60,

        BeforeHitEffectStart1 = 62,
        BeforeHitEffectStart2 = 63,

        LastHitTime = 65,

        BeforeReturn1 = 70,
        BeforeReturn2 = 80,

        BeforeNextRound1 = 90,
        BeforeNextRound2 = 100,

        BeforeSendBullet1 = 110,
        BeforeSendBullet2 = 120,
    }

    /// <summary>
    /// 剧烈程度，HP的显示类型
    /// </summary>
    public enum HarmType : int
    {
        Blood = 0,
        Hurt = 1,
        Crit = 2,

    }

    public enum RolePosMode : int
    {
        BattlePos = 0,
        WorldPos = 1,
    }

    public enum CameraSegmentStartTimeMode : int
    {
        StartByCameraBeginEvent = 0,
        StartByEvent = 1,
    }

    /// <summary>
    /// 固定位置类型，角色用来设置自己身上特技的位置，场景用来设置场景性播放特技的位置
    /// </summary>
    public enum SubEffectType : int
    {
        OldType = 0,
        ModelEffect = 1,    //模型特技
        ModelHitEffect = 2, //模型_击打特技
        SceneHitEffect = 3, //场景_击打特技
        ModelBuffEffect = 4, //模型BUFF特技
        StraightLineBullet = 5, //直线子弹
        ParabolaBullet = 6, //抛物线子弹
        /// <summary>
        /// SIZE is implicitly 7, one past ParabolaBullet = 6, so it matches the member count only
        /// while values stay contiguous from 0; new kinds go before it.
        /// </summary>
        SIZE,
    }

    /// <summary>
    /// 特技播放位置
    /// </summary>
    public enum EffectPlace : int
    {
        Attacker = 0,
        Hit = 1,
    }

    /// <summary>
    /// Actor挂载点类型
    /// </summary>
    public enum FixedPosition : int
    {
        None = 0,
        ActorHeadTop = 1,
        ActorFootBottom = 2,
        ActorChest = 3,
        ActorLeftHand = 4,
        ActorRightHand = 5,
        ActorDoubleHand = 6,
        ActorAtkPoint = 7,
        ActorHitPoint = 8,
        ActorCenter = 9,
        Scene = 10, //战场中心
        /// <summary>
        /// SIZE is set explicitly to 11, so a member added after Scene needs this number raised by
        /// hand.
        /// </summary>
        SIZE = 11,
    }

    /// <summary>
    /// 固定位置类型
    /// </summary>
    public enum FixedPosMode : int
    {
        None = 0,
        ActorFixedPos = 1,      //固定的Actor的位置
        SceneFixedPos = 2,      //固定的场景的位置
    }

    /// <summary>
    /// 镜头聚焦Entity
    /// </summary>
    public enum CameraFocusEntity : int
    {
        NONE = 0,
        Attacker = 1,           //以施法者为焦点
        Target = 2,             //以目标为焦点
        Bullet = 3,             //以子弹为焦点
        AttackerTeamCenter = 4, //施法者阵中心
        TargetTeamCenter = 5,   //目标阵中心
        SceneCenter = 6,        //战场中心
        BeforeFormation = 7,    //摆阵
        AttackerTargetCenterBeforeAttack = 8,
        AttackerTargetCenterWhenAttack = 9,
    }

    public enum CameraTraceEntity : int
    {
        NONE = 0,
        Attacker = 1,           //以施法者为目标
        Target = 2,             //以目标为目标
        Bullet = 3,             //以子弹为目标

    }

    /// <summary>
    /// 阵营类型
    /// </summary>
    public enum Camp : int
    {
        NONE = 0,
        Self = 1,   //自己
        Enemy = 2,  //敌人
    }

    /// <summary>
    /// 开始面向对象位置
    /// </summary>
    public enum FixedScenePosition : int
    {
        CampCenter = 0,			//使用原点设置的阵营朝向
        HorizontalCenter = 1,	//使用水平中心线为朝向
        /// <summary>
        /// SIZE is implicitly 2, the count of the two placements above it.
        /// </summary>
        SIZE
    }

    /// <summary>
    /// 改变Actor朝向的模式
    /// </summary>
    public enum ChangeActorDirMode : int
    {
        UseScenePointInfo = 0,	//读表用配置的索引来查找
        UseActorId = 1,			//直接修改相应单位的朝向
        UseCampForward = 2,		//使用阵营朝向
        FaceCamera = 3,			//面向摄像机
    }

    public enum SgnBeforeZero : int
    {
        Positive = 0,           //正值
        Negetive = 1,           //负值
        None = 2,               //没有正负值之分
    }

    public enum CoordinateSystem : int
    {
        AttackerForward = 0,    //施法者朝向
        TargetForward = 1,      //目标朝向
        AttackerToTarget = 2,   //施法者指向目标
        AttackerToTargetNormalizedUsingAttackerOrigin = 3, //施法者指向目标归一化
        TargetToAttackerNormalizedUsingTargetOrigin = 4,   //目标指向施法者归一化
        BulletFoward = 5,       //子弹朝向
        AttackerCampForward = 6,//施法者阵朝向
        TargetCampForward = 7,  //目标阵朝向
        SelfCampForward = 8,    //我方阵朝向
        EnemyCampForward = 9,   //敌方阵朝向
        SceneCenterOrigin = 10, //Scene原点
        TargetToAttacker = 11,  //目标指向施法者未归一化
        AttackerOriginForward = 12, //Attacker的原始朝向
    }

    /// <summary>
    /// 移动模式
    /// </summary>
    public enum MoveMode : int
    {
        StraightLine = 0,		//直线移动
        Parabola = 1			//抛物线移动
    }

    public enum MoveRoleMode : int
    {
        Instant = 0,			//瞬间移动到
        Run = 1					//跑动到
    }

    public enum PointActorMoveTo : int
    {
        NONE = 0,
        Origin = 1,
        Front = 2,
        Behind = 3,
        Verticle = 4,
        Horizontal = 5,
        SceneCenter = 6,
        TeamCenter = 7,
    }

    public enum EventMode : int
    {
        GlobalEvent = 0,
        UserDefineEvent = 1,
    }

    /// <summary>
    /// 飞字类型
    /// </summary>
    public enum FlyWordType
    {
        /// <summary>
        /// 普通数字
        /// </summary>
        Figure = 0,

        /// <summary>
        /// 为特殊文字
        /// </summary>
        SpecialText = 1,

        /// <summary>
        /// 为带符号以及后缀的特殊数字
        /// </summary>
        SpecialFigure = 2
    }

    /// <summary>
    /// 飞字叠加色类型
    /// </summary>
    public enum FlyWorldGradientType
    {
        None = -1,
        /// <summary>
        /// Default aliases None, so both hold -1 and cannot be told apart at run time; Buff starts
        /// the real kinds at 0.
        /// </summary>
        Default = None,
        Buff = 0,
        Attack = 1,
        /// <summary>
        /// Max is implicitly 2, which counts only Buff and Attack because None sits below zero.
        /// </summary>
        Max
    }

    /// <summary>
    /// userData is untyped, so a receiver must cast it back to whatever type the caller passed.
    /// </summary>
    public delegate void FinishDelegate(object userData);
}

namespace SanGuo.Protocol
{
    // 消息种类
    internal enum eMsgType
    {
        // 开始的几个msg是为GameClient的连接验证使用的，已成为err-code protocol
        NETMSG_KEEPALIVE,				// 连接重试
        /// <summary>
        /// Numbering is implicit: KEEPALIVE is 0, this is 1 and COMMON ends at 4, so inserting a
        /// member shifts every later value.
        /// </summary>
        NETMSG_CHECKTIME,				// 检验服务器时间是否一致
        NETMSG_NETBUSY,				    // 网络堵塞
        NETMSG_TOOOLD,					// 客户端太旧,要求升级

        // 基础通用协议
        NETMSG_COMMON,                  // 基础类型错误
    }
}
