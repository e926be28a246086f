/*
 * Holds the setup for sub-effects. SubEffectCfg is an inspector component with timing, target and
 * motion settings, and SubActorEffect keeps the parent and local pose that an effect returns to.
 * Call SetSpaceInfo first; InitSpaceInfo then reparents the cached transform and reapplies that
 * pose.
 */
using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using SanGuo.DB;

namespace Battle{
public class SubActorEffect : BattleEffect{
	
	public SubEffectCfg subEffectCfg;

	Transform mParent;
	Vector3 mInitLocalPos;
	Quaternion mInitLocalRotation;
	Vector3 mInitLocalScale;

	public void SetSpaceInfo(Transform parent, Vector3 localPos, Quaternion localRot, Vector3 localScale){
		mParent = parent;
		mInitLocalPos = localPos;
		mInitLocalRotation = localRot;
		mInitLocalScale = localScale;
	}

	public void InitSpaceInfo(){

		// The parent is set before the local values, so they are applied relative to the new
		// parent.
		mCachedTransorm.parent = mParent;
		mCachedTransorm.localPosition = mInitLocalPos;
		mCachedTransorm.localRotation = mInitLocalRotation;
		mCachedTransorm.localScale = mInitLocalScale;

	}
	
}

public class SubEffectCfg : MonoBehaviour{
	
	public SubEffectType selectSubEffectType;
	
	public bool shieldByTerrain;// 是否受地形影响
	public float lifeTime;		// 生命期

	public bool isFollowParent;	// 是否跟随父节点
	public float triggerTime;	// 飞行物出生后等待一段时间在显示(发射之前)
	public float endEventTime;	// 命中之后，等待一段时间结束
	public float finishTime;		// 前摇动作之后，经过多长时间，才执行角色的DoAction
	public bool isFixedScale;	// 保持默认的Scale,之后就不在改变了

	public bool isFixedScenePositionMode;
	public FixedScenePosition fixedScenePosition;

	public bool hasDest;
	public int attackId;	// 给服务器读的攻击点ID
	public FixedPosition HitDestFixedPos;	// 当hasDest为False的时候
	public float hitDestDistance;	// 在Hit位置上前进或后退的位置
	
	public MoveMode moveMode;
	public float speed;

	public float angle;
	
	/// <summary>
	/// Unity calls Reset when the component is added or reset in the inspector. Defaults: 5 s life,
	/// speed 20, straight-line moves, attack point 1, hit at the actor's hit point.
	/// </summary>
	void Reset(){
		this.shieldByTerrain = false;
		this.lifeTime = 5.0f;
		this.isFollowParent = true;
		this.triggerTime = 0.0f;
		this.endEventTime = 0.0f;
		this.finishTime = 0.0f;
		this.isFixedScale = true;

		this.isFixedScenePositionMode = false;
		this.fixedScenePosition = FixedScenePosition.CampCenter;

		this.hasDest = false;
		this.attackId = 1;
		this.HitDestFixedPos = FixedPosition.ActorHitPoint;
		this.hitDestDistance = 0.0f;
		
		this.moveMode = MoveMode.StraightLine;
		this.speed = 20;

		this.angle = 0.5f;
	}
}
}
