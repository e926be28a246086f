/*
 * Drives idle animation for up to two scene characters. Each character has a slot made of a parent
 * object, a hero id or fallback resource key, and an Animation. Start plays Idle on the
 * placeholder "Mesh" and "Mesh1" children, then asks the resource manager to load each slot's
 * model. The load callbacks parent the model, strip its collider and particles, and switch anim or
 * anim1 to the loaded model's own "Mesh" Animation. Update shares one countdown between both
 * slots: when it runs out, both play SpeIdle once and return to Idle, and a new random delay
 * starts.
 */
using UnityEngine;

using SanGuo.DB;
using CALNEREN.Patterns;

/// <summary>
/// 场景人物随机动作播放
/// </summary>
public class NCPAction : MonoBehaviour
{
    public GameObject objparent;
    public int heroid;
    /// <summary>
    /// Resource key loaded for the first slot only when heroid is 0.
    /// </summary>
    public string other;
    public GameObject objparent1;
    public int heroid1;
    public string other1;

    public Animation anim;
    public Animation anim1;

    /// <summary>
    /// Bounds in seconds for the random delay between SpeIdle plays; Update draws a new delay from
    /// this range after each play.
    /// </summary>
    public float TimeMin = 4;
    public float TimeMax = 8;
    private float timedata;
    public string Idle = "Idle";
    public string SpeIdle = "SpeIdle";

    // Use this for initialization
    void Start()
    {
        // These placeholders are replaced by the loaded models' Animations once SetHeroModel and
        // SetHeroModel1 run.
        anim = PublicFunction.GetComponentByLocalPath<Animation>(this.gameObject, "Mesh");
        anim1 = PublicFunction.GetComponentByLocalPath<Animation>(this.gameObject, "Mesh1");
        if (anim != null && !string.IsNullOrEmpty(Idle))
        {
            anim.CrossFade(Idle);
            anim.clip = anim.GetClip(Idle);
        }
        if (anim1 != null && !string.IsNullOrEmpty(Idle))
        {
            anim1.CrossFade(Idle);
            anim1.clip = anim1.GetClip(Idle);
        }
        // With the default bounds, the first SpeIdle comes 4 to 8 seconds after Start.
        timedata = Random.Range(TimeMin, TimeMax);

        if (DBStore.instance != null)
        {
            // A nonzero heroid takes precedence over other: if the id is missing from the hero
            // table, nothing is loaded and other is not tried. No model loads for either slot
            // while DBStore.instance is null.
            if (heroid != 0)
            {
                if (DBStore.instance.HeroDic().ContainsKey(heroid))
                {
                    Game.GetResourceManager().LoadResByKey(DBStore.instance.getHero(heroid).Model,
                    new ResourceManager.ResLoadFinishDelegate(SetHeroModel));
                }
            }
            else if (!string.IsNullOrEmpty(other))
            {
                Game.GetResourceManager().LoadResByKey(other, new ResourceManager.ResLoadFinishDelegate(SetHeroModel));
            }

            if (heroid1 != 0)
            {
                if (DBStore.instance.HeroDic().ContainsKey(heroid1))
                {
                    Game.GetResourceManager().LoadResByKey(DBStore.instance.getHero(heroid1).Model,
                    new ResourceManager.ResLoadFinishDelegate(SetHeroModel1));
                }
            }
            else if (!string.IsNullOrEmpty(other1))
            {
                Game.GetResourceManager().LoadResByKey(other1, new ResourceManager.ResLoadFinishDelegate(SetHeroModel1));
            }
        }
    }

    /// <summary>
    /// On the first activation OnEnable runs before Start, so anim and anim1 are only set here if
    /// they were assigned in the Inspector. On later re-activations they are the Animations found
    /// or loaded earlier, and Idle restarts on them.
    /// </summary>
    void OnEnable()
    {
        if (string.IsNullOrEmpty(Idle))
        {
            return;
        }

        if (anim != null)
        {
            anim.clip = anim.GetClip(Idle);
            anim.CrossFade(Idle);
        }
        if (anim1 != null)
        {
            anim1.clip = anim1.GetClip(Idle);
            anim1.CrossFade(Idle);
        }

    }
    // Update is called once per frame
    void Update()
    {
        // Example with the defaults: a delay drawn as 6.2 falls by each frame's deltaTime. On the
        // first frame it is at or below 0, both characters play SpeIdle with Idle queued to
        // follow, and a new delay between 4 and 8 is drawn.
        if (timedata > 0)
        {
            timedata -= Time.deltaTime;
        }
        else
        {
            timedata = Random.Range(TimeMin, TimeMax);
            if (anim != null)
            {
                anim.CrossFade(SpeIdle);
                anim.CrossFadeQueued(Idle);
            }
            if (anim1 != null)
            {
                anim1.CrossFade(SpeIdle);
                anim1.CrossFadeQueued(Idle);
            }
        }
    }
    /// <summary>
    /// Load callback for the first slot; id and userData are not read. The model is reset to zero
    /// rotation, zero position and unit scale under objparent, so its placement comes from
    /// objparent alone.
    /// </summary>
    private void SetHeroModel(string id, UnityEngine.Object obj, object userData = null)
    {
        if (obj != null)
        {
            GameObject heroModel = Instantiate(obj) as GameObject;

            float mDefaultScale = heroModel.transform.localScale.x;

            if (heroModel.gameObject == null)
                return;

            if (objparent.gameObject == null)
                return;

            heroModel.transform.parent = objparent.transform;
            heroModel.transform.localEulerAngles = new Vector3(0, 0, 0);
            heroModel.transform.localScale = new Vector3(1, 1, 1);
            heroModel.transform.localPosition = new Vector3(0, 0, 0);

            GameObject Model = heroModel;

            if (Model == null)
            {
                Debug.LogWarning("heroModel == null");
                return;
            }

            if (Model.GetComponent<CapsuleCollider>() != null)
            {
                DestroyImmediate(Model.GetComponent<CapsuleCollider>());
            }
            // FindAndSetRenderer repeats the collider and particle removal, and also adds
            // SceneObjSetActive to every Renderer under the model that lacks one.
            FindAndSetRenderer(Model);

            //删除Gameobject下面的挂接点
            ParticleSystem[] particleSystem = Model.gameObject.GetComponentsInChildren<ParticleSystem>(true);
            foreach (ParticleSystem ps in particleSystem)
            {
                if (ps == null)
                {
                    Debug.LogWarning("mCollider == null");
                    return;
                }
                ps.gameObject.SetActive(false);
            }
            //修改拣选盒
            SkinnedMeshRenderer[] smrs = Model.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer sr in smrs)
            {
                if (sr == null)
                {
                    Debug.LogWarning("mCollider == null");
                    return;
                }

                // Setting extents to 0.5 keeps each mesh's bounds centre but makes the box 1 unit
                // on every side, whatever the mesh's real size.
                Bounds setbounds = sr.localBounds;
                setbounds.extents = new Vector3(0.5f, 0.5f, 0.5f);
                sr.localBounds = setbounds;
            }

            // anim now points at the loaded model, so Update's SpeIdle plays act on it instead of
            // the placeholder.
            anim = Util.FindTransformByName(Model.gameObject.transform, "Mesh").GetComponent<Animation>();
            if (anim != null && !string.IsNullOrEmpty(Idle))
            {
                anim.CrossFade(Idle);
                anim.clip = anim.GetClip(Idle);
            }

            // Only the object named NPC13 sends the request, and only after its model has loaded.
            if (this.transform.name == "NPC13")
            {
                PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                playerProxy.SendReqGetBunState(); // 请求红包
            }
        }


    }
    private void SetHeroModel1(string id, UnityEngine.Object obj, object userData = null)
    {
        // Unlike the first slot, a null objparent1 is checked before instantiating, so no model is
        // created without a parent.
        if (obj != null && objparent1 != null)
        {
            GameObject heroModel = Instantiate(obj) as GameObject;

            float mDefaultScale = heroModel.transform.localScale.x;

            heroModel.transform.parent = objparent1.transform;
            heroModel.transform.localEulerAngles = new Vector3(0, 0, 0);
            heroModel.transform.localScale = new Vector3(1, 1, 1);
            heroModel.transform.localPosition = new Vector3(0, 0, 0);

            GameObject Model = heroModel;

            if (Model == null)
            {
                Debug.LogWarning("heroModel == null");
                return;
            }

            FindAndSetRenderer(Model);

            anim1 = Util.FindTransformByName(Model.gameObject.transform, "Mesh").GetComponent<Animation>();
            if (anim1 != null && !string.IsNullOrEmpty(Idle))
            {
                anim1.CrossFade(Idle);
                anim1.clip = anim1.GetClip(Idle);
            }
        }


    }

    /// <summary>
    /// Removes the model's own CapsuleCollider and deactivates the GameObject of every
    /// ParticleSystem in its hierarchy, inactive ones included. It then adds SceneObjSetActive to
    /// each Renderer's object. A null entry in the particle list ends the method before the
    /// renderer step.
    /// </summary>
    private void FindAndSetRenderer(GameObject obj)
    {
        if (obj.GetComponent<CapsuleCollider>() != null)
        {
            DestroyImmediate(obj.GetComponent<CapsuleCollider>());
        }
        ParticleSystem[] particleSystem = obj.gameObject.GetComponentsInChildren<ParticleSystem>(true);
        foreach (ParticleSystem ps in particleSystem)
        {
            if (ps == null)
            {
                Debug.LogWarning("mCollider == null");
                return;
            }
            ps.gameObject.SetActive(false);
        }

        Renderer[] Renderers = obj.GetComponentsInChildren<Renderer>(true);
        foreach (Renderer ren in Renderers)
        {
            if (ren.GetComponent<SceneObjSetActive>() == null)
            {
                ren.gameObject.AddComponent<SceneObjSetActive>();
            }
        }

    }

}
