// Stand-in for the engine's navigation agent: no navigation mesh here, the ground is flat at the
// agent's height and the loop moves the object straight toward its destination at its speed.
namespace UnityEngine
{
    public class NavMeshAgent : Behaviour
    {
        Vector3? target;

        public float speed = 3.5f;

        /// <summary>Starts at the object's position; keeps the agent's own height.</summary>
        public Vector3 destination { get { return target ?? transform.position; } set { target = new Vector3(value.x, transform.position.y, value.z); } }

        internal override void EngineUpdate()
        {
            if (enabled) transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }
}
