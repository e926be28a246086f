// Stand-in for Unity's navigation: no nav mesh is loaded, so a NavMeshAgent walks a straight
// line to its destination at its speed, one step a frame (see Engine.Frame).
namespace UnityEngine
{
    /// <summary>
    /// Agents move only through Tick, which Engine.Frame calls each frame. The off-mesh link
    /// members either do nothing or always return a fixed value, so no agent ever reports being on
    /// a link.
    /// </summary>
    public enum OffMeshLinkType { LinkTypeManual = 0, LinkTypeDropDown = 1, LinkTypeJumpAcross = 2 }

    public struct OffMeshLinkData
    {
        public OffMeshLinkType linkType { get; set; }
        public Vector3 startPos { get; set; }
        public Vector3 endPos { get; set; }
    }

    public sealed class NavMeshAgent : Behaviour
    {
        Vector3 dest;
        bool moving, stopped;

        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }
        /// <summary>
        /// In Unity this is true while a path is still being computed. Here it is always false, so
        /// a destination set by SetDestination takes effect at once.
        /// </summary>
        public bool pathPending { get { return false; } }
        public bool autoTraverseOffMeshLink { get; set; } = true;
        public bool isOnOffMeshLink { get { return false; } }
        public OffMeshLinkData currentOffMeshLinkData { get { return default(OffMeshLinkData); } }
        public void CompleteOffMeshLink() { }
        public void ActivateCurrentOffMeshLink(bool activated) { }

        public float remainingDistance
        {
            get { return moving ? Vector3.Distance(transform.position, dest) : 0f; }
        }

        public Vector3 velocity
        {
            get { return moving && !stopped ? (dest - transform.position).normalized * speed : Vector3.zero; }
        }

        public bool SetDestination(Vector3 target)
        {
            dest = target;
            moving = true;
            stopped = false;
            return true;
        }

        public void Stop() { stopped = true; }
        public void Stop(bool stopUpdates) { stopped = true; }
        public void Resume() { stopped = false; }

        internal void Tick(float deltaTime)
        {
            if (!moving || stopped) return;
            Vector3 pos = transform.position;
            float left = Vector3.Distance(pos, dest) - stoppingDistance;
            float step = speed * deltaTime;
            if (step >= left)
            {
                transform.position = Vector3.MoveTowards(pos, dest, Mathf.Max(left, 0f));
                moving = false;
            }
            else transform.position = Vector3.MoveTowards(pos, dest, step);
        }
    }
}
