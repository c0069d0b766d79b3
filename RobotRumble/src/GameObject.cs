using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RobotRumble.Input;
using RobotRumble.Physics;

namespace RobotRumble
{
    /// <summary>
    /// Something drawn in a scene, with child objects whose pose is relative to it; input, updates
    /// and drawing pass on to the children.
    /// </summary>
    public class GameObject : DrawableGameComponent
    {
        public Texture2D Texture { get; set; }
        public Vector2 Origin { get; set; }
        public Color Color { get; set; }
        public PhysicsObject PhysicsObject { get; set; }
        public GameObject Parent { get; set; }
        public List<GameObject> GameObjects { get; private set; }

        public GameObject(Game game)
            : base(game)
        {
            Color = Color.White;
            // A pose without a circle; objects that collide replace it with a PhysicsCircle.
            PhysicsObject = new PhysicsObject(this);
            GameObjects = new List<GameObject>();
        }

        public SpriteBatch SpriteBatch
        {
            get { return (SpriteBatch)Game.Services.GetService(typeof(SpriteBatch)); }
        }

        /// <summary>
        /// Where the object stands on screen: a child's position is turned by its parent's rotation
        /// and added to the parent's position.
        /// </summary>
        public Vector2 WorldPosition
        {
            get
            {
                if (Parent == null)
                    return PhysicsObject.Position;
                return Parent.WorldPosition + Vector2.Transform(PhysicsObject.Position,
                    Matrix.CreateRotationZ(Parent.WorldRotation));
            }
        }

        public float WorldRotation
        {
            get
            {
                if (Parent == null)
                    return PhysicsObject.Rotation;
                return Parent.WorldRotation + PhysicsObject.Rotation;
            }
        }

        public void AddGameObject(GameObject gameObject)
        {
            gameObject.Parent = this;
            GameObjects.Add(gameObject);
        }

        public virtual void HandleInput(InputState inputState)
        {
            foreach (GameObject gameObject in GameObjects)
                gameObject.HandleInput(inputState);
        }

        public override void Update(GameTime gameTime)
        {
            foreach (GameObject gameObject in GameObjects)
                gameObject.Update(gameTime);
            base.Update(gameTime);
        }

        /// <summary>
        /// Draws inside the Begin and End that the scene opened.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            if (Texture != null)
                SpriteBatch.Draw(Texture, WorldPosition, null, Color, WorldRotation, Origin, 1f,
                    SpriteEffects.None, 0f);
            foreach (GameObject gameObject in GameObjects)
                gameObject.Draw(gameTime);
        }
    }
}
