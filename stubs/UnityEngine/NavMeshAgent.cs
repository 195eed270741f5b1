// Stand-in for the engine's navigation agent: no navigation mesh here, the loop moves the object
// straight toward its destination at its speed.
namespace UnityEngine
{
    public class NavMeshAgent : Behaviour
    {
        Vector3? target;

        public float speed = 3.5f;

        /// <summary>Starts at the object's position.</summary>
        public Vector3 destination { get { return target ?? transform.position; } set { target = value; } }

        internal override void EngineUpdate()
        {
            if (enabled) transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }
}
