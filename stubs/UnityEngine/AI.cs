// Stand-in for the Unity engine (not the engine itself): the NavMeshAgent walks straight toward
// its destination; there is no navmesh.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool isStopped;
        public Vector3 destination;
        bool hasDestination;

        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            return true;
        }

        internal void Move(float deltaTime)
        {
            float distance = Vector3.Distance(transform.position, destination);
            if (!enabled || isStopped || !hasDestination || distance == 0)
            {
                return;
            }
            transform.position += (destination - transform.position) * System.Math.Min(1, speed * deltaTime / distance);
        }
    }
}
