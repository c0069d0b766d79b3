namespace RobotRumble.Physics
{
    /// <summary>
    /// A PhysicsObject with a round body, which the collision spaces test.
    /// </summary>
    public class PhysicsCircle : PhysicsObject
    {
        public float Radius { get; private set; }

        public PhysicsCircle(GameObject owner, float radius)
            : base(owner)
        {
            Radius = radius;
        }
    }
}
