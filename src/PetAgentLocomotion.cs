/*
 * Makes a pet follow the player with a NavMeshAgent and keeps its Run/Idle animation in step with
 * the agent's speed. LateUpdate picks a speed tier from the horizontal distance to the player and
 * sets the destination, or stops the agent within 1.5 units. Separately, a coroutine state machine
 * started in OnEnable runs the coroutine named by locoState over and over, and each state
 * coroutine writes the next state name before it ends. The jump and ladder states move the pet
 * across an off-mesh link by hand, using the link ends and facing stored by SelectLinkAnimation.
 */
using UnityEngine;
using System.Collections;

public class PetAgentLocomotion : MonoBehaviour
{
    public GameObject player;

    NavMeshAgent agent;
    public Animation anim;

    /// <summary>
    /// Must equal a coroutine method name, since AnimationStateMachine starts it by string.
    /// </summary>
    string locoState = "Locomotion_Stand";

    Vector3 linkStart;
    Vector3 linkEnd;
    Quaternion linkRotate;
    bool begin;

    // Use this for initialization
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        // With automatic traversal off, the agent halts at off-mesh links so they can be crossed
        // by the jump or ladder coroutines.
        agent.autoTraverseOffMeshLink = false;
    }

    /// <summary>
    /// On the first activation OnEnable runs before Start, so the agent is fetched here as well.
    /// Any exception from setup or from starting the state machine is logged as a warning and
    /// swallowed.
    /// </summary>
    void OnEnable()
    {
        try
        {
            if (agent == null)
            {
                agent = GetComponent<NavMeshAgent>();
                agent.autoTraverseOffMeshLink = false;
            }
            AnimationSetup();
            StartCoroutine(AnimationStateMachine());
        }
        catch
        {
            Debug.LogWarning("Some thing Error I dont know");
        }
    }

    void LateUpdate()
    {
        // Tiers by horizontal distance: above 8 units speed 12, above 3.5 speed 10, above 1.5
        // speed 6, otherwise stop. Example: a distance of 5 gives speed 10 toward the player's
        // position.
        if (GetDistance(this.gameObject.transform.localPosition, player.transform.localPosition) > 8)
        {
            agent.speed = 12;
            agent.SetDestination(player.transform.localPosition);
            agent.Resume();
        }
        else if (GetDistance(this.gameObject.transform.localPosition, player.transform.localPosition) > 3.5)
        {
            agent.speed = 10;
            agent.SetDestination(player.transform.localPosition);
            agent.Resume();
        }
        else if (GetDistance(this.gameObject.transform.localPosition, player.transform.localPosition) > 1.5)
        {
            agent.speed = 6;
            agent.SetDestination(player.transform.localPosition);
            agent.Resume();
        }
        else
        {
            agent.Stop();
        }
    }

    double GetDistance(Vector3 p1, Vector3 p2)
    {
        // Max minus min is the absolute difference on each axis, so this is the distance in the XZ
        // plane with y ignored. Example: (0,5,0) and (3,0,4) give 5.
        return System.Math.Sqrt(System.Math.Pow((double)(System.Math.Max(p1.x, p2.x) - System.Math.Min(p1.x, p2.x)), 2) + System.Math.Pow((double)(System.Math.Max(p1.z, p2.z) - System.Math.Min(p1.z, p2.z)), 2));
    }



    IEnumerator AnimationStateMachine()
    {
        while (Application.isPlaying)
        {
            yield return StartCoroutine(locoState);
        }
    }

    /// <summary>
    /// Stays in this state while the agent has no remaining distance, and switches to Move once a
    /// destination puts distance on the path.
    /// </summary>
    IEnumerator Locomotion_Stand()
    {
        do
        {
            UpdateAnimationBlend();
            yield return new WaitForSeconds(0);
        } while (agent.remainingDistance == 0);

        locoState = "Locomotion_Move";
        yield return null;

    }

    IEnumerator Locomotion_Move()
    {
        do
        {
            UpdateAnimationBlend();
            yield return new WaitForSeconds(0);
            if (agent.isOnOffMeshLink)
            {
            }
        } while (agent.remainingDistance != 0);

        if (Mathf.Abs(agent.remainingDistance) == 0 && !agent.pathPending)
        {
        }

        locoState = "Locomotion_Stand";
        yield return null;
    }

    // Handle Ground to Air transitions
    IEnumerator Locomotion_Jump()
    {
        string linkAnim = "run2Jump";

        // The pet moves along a straight line from its position to linkEnd, driven by the jump
        // clip's normalizedTime, plus an arc of 0.4 times sin(pi*t). At t = 0.5 it is 0.4 above
        // the line; at 0 and 1 it is on the line.
        Vector3 posStart = transform.position;
        agent.Stop(true);
        anim.CrossFade(linkAnim, 0.1f, PlayMode.StopAll);
        transform.rotation = linkRotate;

        do
        {
            float tlerp = anim[linkAnim].normalizedTime;
            Vector3 newPos = Vector3.Lerp(posStart, linkEnd, tlerp);
            newPos.y += 0.4f * Mathf.Sin(3.14159f * tlerp);
            transform.position = newPos;

            yield return new WaitForSeconds(0);
        } while (anim[linkAnim].normalizedTime < 1.0f);

        // Completing the link and snapping to linkEnd hands control back to the agent on the far
        // side.
        anim.Play("Idle");
        agent.CompleteOffMeshLink();
        agent.Resume();
        transform.position = linkEnd;
        locoState = "Locomotion_Stand";
        yield return null;
    }

    // Handle Ground to Ground transitions
    IEnumerator Locomotion_Ladder()
    {
        Vector3 linkCenter = (linkStart + linkEnd) * 0.5f;
        string linkAnim;

        // Starting above the link's midpoint means climbing down; otherwise the pet climbs up.
        if (transform.position.y > linkCenter.y) // Exit up occurse
            linkAnim = "Ladder Down";
        else	// Exit down occurse
            linkAnim = "Ladder Up";

        agent.Stop(true);

        Quaternion startRot = transform.rotation;
        Vector3 startPos = transform.position;
        float blendTime = 0.2f;
        float tblend = 0.0f;

        // Over 0.2 seconds the pet is blended from where it stood to linkStart and the link
        // facing, before the climb clip starts.
        do
        {
            transform.position = Vector3.Lerp(startPos, linkStart, tblend / blendTime);
            transform.rotation = Quaternion.Lerp(startRot, linkRotate, tblend / blendTime);
            yield return new WaitForSeconds(0);
            tblend += Time.deltaTime;
        } while (tblend < blendTime);

        transform.position = linkStart;

        anim.CrossFade(linkAnim, 0.1f, PlayMode.StopAll);
        agent.ActivateCurrentOffMeshLink(false);	// Only Undle ladder intentionly ;)

        do
        {
            yield return new WaitForSeconds(0);
        } while (anim[linkAnim].normalizedTime < 1.0f);

        agent.ActivateCurrentOffMeshLink(true);
        anim.Play("Idle");
        transform.position = linkEnd;

        agent.CompleteOffMeshLink();
        agent.Resume();

        locoState = "Locomotion_Stand";
        yield return null;
    }

    string SelectLinkAnimation()
    {
        OffMeshLinkData linkData = agent.currentOffMeshLinkData;

        // The link end nearer to the pet becomes linkStart, so a link can be crossed in either
        // direction. The facing is flattened to the XZ plane. Manual links map to the ladder state
        // and all other links to jump.
        float deltaStart = (transform.position - linkData.startPos).magnitude;
        float deltaEnd = (transform.position - linkData.endPos).magnitude;

        if (deltaStart < deltaEnd)
        {
            linkStart = linkData.startPos;
            linkEnd = linkData.endPos;
        }
        else
        {
            linkStart = linkData.endPos;
            linkEnd = linkData.startPos;
        }

        Vector3 linkDir = linkEnd - linkStart;
        linkDir.y = 0;
        linkRotate = Quaternion.LookRotation(linkDir);

        if (linkData.linkType == OffMeshLinkType.LinkTypeManual)
        {
            return "Locomotion_Ladder";
        }
        return "Locomotion_Jump";
    }

    // Animation setups
    void AnimationSetup()
    {
        // Run goes on layer 1, and SyncLayer keeps the clips on that layer in step.
        anim["Run"].layer = 1;
        anim.SyncLayer(1);

        anim.CrossFade("Idle", 0.1f, PlayMode.StopAll);
    }

    void UpdateAnimationBlend()
    {
        float walkAnimationSpeed = 5.5f;
        float runAnimationSpeed = 10.0f;
        float minimumAnimationSpeed = 0.1f;

        Vector3 lv = new Vector3(agent.velocity.x, 0, agent.velocity.z);
        float speed = (float)lv.magnitude;
        // The Run threshold is (5.5 + 10) / 2 = 7.75. Example: at speed 10, Run plays at 10 / 10 *
        // 2.8 = 2.8. At speed 4 it plays at 4 / 5.5 * 1.8, about 1.31. At 0.1 or below, Idle
        // replaces all clips.
        if (speed > (walkAnimationSpeed + runAnimationSpeed) / 2)
        {
            anim["Run"].speed = (speed / runAnimationSpeed) * 2.8f;
            anim.CrossFade("Run");
        }


        else if (speed > minimumAnimationSpeed)
        {
            anim["Run"].speed = (speed / walkAnimationSpeed) * 1.8f;
            anim.CrossFade("Run");
        }
        else
        {
            anim.CrossFade("Idle", 0.1f, PlayMode.StopAll);
        }
    }
}
