/*
 * Runs a world boss that, during a daily time window, walks between numbered attack locations and
 * performs a scripted attack at each. Start indexes the database's location records for boss 1 by
 * location and finds the child anchor nodes. Init checks the time window, loads the boss model and
 * starts the coroutine state machine. Update and the coroutines hand off through shared fields:
 * Update waits out WalkWait and then sets a new destination and the Move state. Move starts the
 * attack on arrival, and the attack sets WalkWait and IamWalking so Update picks the next
 * location.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using SanGuo.DB;

public class SceneWorldBoss : MonoBehaviour
{
    GameObject EffectItem;
    GameObject AttackPoint;
    GameObject EffectPoint;
    GameObject Effect;

    NavMeshAgent agent;
    public Animation anim;

    public bool StartWalk = false;
    public bool IamWalking = false;

    string locoState = "Locomotion_Stand";
    /// <summary>
    /// -999 marks that no wait is running; Update returns early while the field holds this value.
    /// </summary>
    public float WalkWait = -999.0f;

    private Dictionary<int, WorldBossCity> WorldBossCityDic = new Dictionary<int, WorldBossCity>();

    public float mwalkAnimationSpeed = 2.0f;
    public float mrun2AnimationSpeed = 2.5f;

    int NowChooseBossType;

    GameObject heroModel1;
    GameObject heroModel;
    GameObject EffModel1;
    GameObject EffModel;

    bool havatk = false;
    public float AtkTime = 0.0f;

    // Use this for initialization
    void Start()
    {
        if (DBStore.instance != null)
        {
            foreach (var item in DBStore.instance.WorldBossCityDic().Values)
            {
                if (item.BossId == 1)
                {
                    // Keys are BossLocation values. Later code draws keys from 1 up to Count - 1
                    // and looks up anchor children named by the same number.
                    WorldBossCityDic[item.BossLocation] = item;
                }
            }
        }
        EffectItem = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "EffectItem").gameObject;
        AttackPoint = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "AttackPoint").gameObject;
        EffectPoint = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "EffectPoint").gameObject;
        Effect = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Effect").gameObject;

        agent = PublicFunction.GetComponentByLocalPath<NavMeshAgent>(this.gameObject, "Boss");

        Init();
    }

    // Update is called once per frame
    void Update()
    {
        if (IamWalking)
        {
            if (WalkWait == -999)
            {
                return;
            }

            if (WalkWait > 0)
            {
                WalkWait -= Time.deltaTime;
            }
            else
            {
                if (WalkWait <= 0)
                {
                    WalkWait = -999;
                    // Random.Range with ints excludes the upper bound, so with 4 locations it
                    // gives 1, 2 or 3. Up to two redraws lower the chance of picking the current
                    // location again, but a repeat can still come through.
                    int randnum = Random.Range(1, WorldBossCityDic.Count);
                    if (NowChooseBossType == randnum)
                    {
                        randnum = Random.Range(1, WorldBossCityDic.Count);
                    }

                    if (NowChooseBossType == randnum)
                    {
                        randnum = Random.Range(1, WorldBossCityDic.Count);
                    }

                    NowChooseBossType = randnum;
                    // Setting Move here makes the state machine leave the Atk state it has been
                    // cycling in since the last attack.
                    locoState = "Locomotion_Move";
                    agent.SetDestination(GetAttackPoint(NowChooseBossType).transform.localPosition);
                    IamWalking = false;
                }
            }
        }
        else
        {
            // StartWalk is a one-shot trigger that turns on the WalkWait countdown.
            if (StartWalk)
            {
                StartWalk = false;
                IamWalking = true;
            }
        }
    }

    public void Init()
    {
        if (Game.GetTimeManager() != null)
        {
            // The remaining server time is taken modulo 86400 seconds, one day, and compared with
            // the window from the boss base record. Outside times[0] to times[1] the boss is not
            // started.
            int serverremaintimemin = Game.GetTimeManager().serverRemainTime() % 86400;
            List<int> times = DBStore.instance.getWorldBossBase(1).Value;
            if (serverremaintimemin < times[0] || serverremaintimemin > times[1])
            {
                return;
            }

            ChangeTransfiguration("Model6002");

            // The first move happens 3 seconds after the countdown begins.
            WalkWait = 3f;
            StartCoroutine(AnimationStateMachine());

            StartWalk = true;
        }
    }

    public void ChangeTransfiguration(string modol)
    {
        PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Boss").gameObject.SetActive(true);
        heroModel1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Boss/Player").gameObject;
        // A model is loaded only when Boss/Player is empty, so repeated calls do not reload it.
        if (this.heroModel1.transform.childCount == 0)
        {
            Game.GetResourceManager().LoadResByKey(modol, new ResourceManager.ResLoadFinishDelegate(SetHeroModel));
        }
    }

    private void SetHeroModel(string id, UnityEngine.Object obj, object userData = null)
    {
        if (heroModel1 == null)
        {
            return;
        }

        // Old children are cleared before the new instance is added, so one model stays under
        // Boss/Player.
        PublicFunction.DestoryTargeAllChildren(this.heroModel1);
        if (obj != null)
        {
            GameObject _heroModel = Instantiate(obj) as GameObject;

            float mDefaultScale = _heroModel.transform.localScale.x;

            _heroModel.transform.parent = this.heroModel1.transform;
            _heroModel.transform.localEulerAngles = new Vector3(0, 0, 0);
            _heroModel.transform.localScale = new Vector3(1, 1, 1);
            _heroModel.transform.localPosition = new Vector3(0, 0, 0);

            this.heroModel = _heroModel;

            if (this.heroModel.GetComponent<CapsuleCollider>() != null)
            {
                Destroy(this.heroModel.GetComponent<CapsuleCollider>());
            }
            anim = PublicFunction.GetComponentByLocalPath<Animation>(this.heroModel.gameObject, "Mesh");

            // The boss starts at a random location: both the destination and the agent's position
            // are set to that attack point.
            NowChooseBossType = Random.Range(1, WorldBossCityDic.Count);
            agent.SetDestination(GetAttackPoint(NowChooseBossType).transform.localPosition);

            agent.transform.localPosition = GetAttackPoint(NowChooseBossType).transform.localPosition;

            BodyEffect[] particleSys = _heroModel.gameObject.GetComponentsInChildren<BodyEffect>(true);
            foreach (BodyEffect ps in particleSys)
            {
                DestroyImmediate(ps.gameObject);
            }
        }
    }

    /// <summary>
    /// building effects
    /// </summary>
    /// <param name="modol"></param>
    public void BuildEff(string modol)
    {
        Game.GetResourceManager().LoadResByKey(modol, new ResourceManager.ResLoadFinishDelegate(SetEff));
    }

    private void SetEff(string id, UnityEngine.Object obj, object userData = null)
    {
        // Load callback for BuildEff. Any previous content of the current EffModel1 is removed,
        // and the new effect is placed at its origin and kept in EffModel so the attack can
        // destroy it later.
        PublicFunction.DestoryTargeAllChildren(this.EffModel1);
        if (EffModel1 == null)
        {
            return;
        }
        if (obj != null)
        {
            GameObject hemodel = Instantiate(obj) as GameObject;
            float mDefaultScale = hemodel.transform.localScale.x;
            hemodel.transform.parent = EffModel1.transform;
            hemodel.transform.localEulerAngles = new Vector3(0, 0, 0);
            hemodel.transform.localScale = new Vector3(1, 1, 1);
            hemodel.transform.localPosition = new Vector3(0, 0, 0);
            EffModel = hemodel;
            EffModel.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Restarts the coroutine named by locoState each time the previous one ends; the names must
    /// match the method names exactly.
    /// </summary>
    IEnumerator AnimationStateMachine()
    {
        while (Application.isPlaying)
        {
            yield return StartCoroutine(locoState);
        }
    }

    IEnumerator Locomotion_Stand()
    {
        if (anim == null)
        {
            yield return new WaitForSeconds(0);
        }
        do
        {
            UpdateAnimationBlend();
            yield return new WaitForSeconds(0);
        } while (agent.remainingDistance == 0);

        locoState = "Locomotion_Move";
        yield return null;
    }

    /// <summary>
    /// Waiting state while an attack plays: it waits one frame and returns, so the machine keeps
    /// re-running it until Update sets Move.
    /// </summary>
    IEnumerator Locomotion_Atk()
    {
        yield return new WaitForSeconds(0);
    }

    IEnumerator Locomotion_Move()
    {
        if (anim == null)
        {
            yield return new WaitForSeconds(0);
        }
        do
        {
            UpdateAnimationBlend();
            yield return new WaitForSeconds(0);
        } while (agent.remainingDistance != 0);

        // StartCoroutine runs DoLocomotion_Atk up to its first yield straight away, so locoState
        // is already Locomotion_Atk when this coroutine ends. havatk stops a second attack from
        // starting while one is running.
        if (Mathf.Abs(agent.remainingDistance) == 0 && !agent.pathPending && !havatk)
        {
            StartCoroutine(DoLocomotion_Atk());
        }

        yield return null;
    }

    IEnumerator DoLocomotion_Atk()
    {
        havatk = true;

        locoState = "Locomotion_Atk";

        anim.CrossFade(WorldBossCityDic[NowChooseBossType].ActionName);
        anim.PlayQueued("Idle");

        // The attack sound only plays while the main scene window is the one just opened.
        if (Game.GetUIManager().IsJustOpenMainSceneWnd())
        {
            Game.GetAudioManager().PlayUIAudio(WorldBossCityDic[NowChooseBossType].Sound1);
        }



        // The boss turns toward the location's effect point, aimed at height 0.
        agent.transform.LookAt(new Vector3(GetEffectPoint(NowChooseBossType).transform.position.x, 0, GetEffectPoint(NowChooseBossType).transform.position.z));

        // After AtkTime seconds, a copy of EffectItem is spawned under Effect, placed at the
        // right-finger bone if the model has one, and tweened toward the effect point.
        yield return new WaitForSeconds(AtkTime);

        GameObject go = Instantiate(EffectItem) as GameObject;
        go.transform.parent = Effect.transform;

        if (anim == null)
        {
            yield return null;
        }
        Transform[] BodyEffects = anim.gameObject.GetComponentsInChildren<Transform>(true);
        foreach (Transform bod in BodyEffects)
        {
            if (bod.name == "Bip001 R Finger1")
            {
                go.transform.position = bod.position;
            }
        }

        go.GetComponent<TweenPosition>().from = go.transform.localPosition;
        go.GetComponent<TweenPosition>().to = GetEffectPoint(NowChooseBossType).transform.localPosition;
        // EffModel1 is set before BuildEff so the loaded projectile effect is parented into this
        // copy; the copy itself is destroyed after 5 seconds.
        EffModel1 = PublicFunction.GetComponentByLocalPath<Transform>(go.gameObject, "EffectItem").gameObject;
        BuildEff(WorldBossCityDic[NowChooseBossType].EffectName);
        go.gameObject.SetActive(true);

        Destroy(go, 5);

        // Setting the stay time and IamWalking here starts Update's countdown to the next move
        // while the rest of this attack is still running.
        WalkWait = WorldBossCityDic[NowChooseBossType].StayTime;
        IamWalking = true;

        // After StoneLastTime seconds, the projectile effect is removed, the second sound plays
        // under the same window rule, and the hit effect is loaded.
        yield return new WaitForSeconds(WorldBossCityDic[NowChooseBossType].StoneLastTime);
        if (EffModel != null)
        {
            DestroyImmediate(EffModel);
        }

        if (Game.GetUIManager().IsJustOpenMainSceneWnd())
        {
            Game.GetAudioManager().PlayUIAudio(WorldBossCityDic[NowChooseBossType].Sound2);
        }
        BuildEff(WorldBossCityDic[NowChooseBossType].HitEffect);

        havatk = false;

        yield break;
    }
    // Animation setups
    void AnimationSetup()
    {
        if (anim == null)
        {
            return;
        }
        anim["Run"].layer = 1;
        anim.SyncLayer(1);

        anim.CrossFade("Idle", 0.1f, PlayMode.StopAll);
    }

    void UpdateAnimationBlend()
    {
        if (anim == null)
        {
            return;
        }

        // With the defaults, the Run threshold is (2.0 + 2.5) / 2 = 2.25. Example: at speed 2.5,
        // Run plays at 2.5 / 2.5 * 1.2 = 1.2. At speed 1 it plays at 1 / 2.0 * 0.5 = 0.25. At 0.1
        // or below, Idle replaces all clips.
        float walkAnimationSpeed = mwalkAnimationSpeed;
        float runAnimationSpeed = mrun2AnimationSpeed;
        float minimumAnimationSpeed = 0.1f;

        Vector3 lv = new Vector3(agent.velocity.x, 0, agent.velocity.z);
        float speed = (float)lv.magnitude;
        if (speed > (walkAnimationSpeed + runAnimationSpeed) / 2)
        {
            anim["Run"].speed = (speed / runAnimationSpeed) * 1.2f;
            anim.CrossFade("Run");
        }


        else if (speed > minimumAnimationSpeed)
        {
            anim["Run"].speed = (speed / walkAnimationSpeed) * .5f;
            anim.CrossFade("Run");
        }
        else
        {
            anim.CrossFade("Idle", 0.1f, PlayMode.StopAll);
        }
    }

    /// <summary>
    /// Finds the child of AttackPoint whose name is the index as text, such as "3". When no child
    /// matches, it logs a warning and returns the boss's own GameObject, so the boss is sent to its
    /// own position.
    /// </summary>
    GameObject GetAttackPoint(int index)
    {
        for (int i = 0; i < AttackPoint.transform.childCount; i++)
        {
            if (AttackPoint.transform.GetChild(i).name == index.ToString())
            {
                return AttackPoint.transform.GetChild(i).gameObject;
            }
        }
        Debug.LogWarning("no find index = " + index);
        return this.gameObject;
    }

    /// <summary>
    /// Same lookup under EffectPoint, with the same fallback to this GameObject.
    /// </summary>
    GameObject GetEffectPoint(int index)
    {
        for (int i = 0; i < EffectPoint.transform.childCount; i++)
        {
            if (EffectPoint.transform.GetChild(i).name == index.ToString())
            {
                return EffectPoint.transform.GetChild(i).gameObject;
            }
        }
        Debug.LogWarning("no find index = " + index);
        return this.gameObject;
    }
}
