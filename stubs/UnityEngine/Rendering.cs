// Stand-in of the Unity engine for running the scripts here: what is drawn and moved, kept as plain state for the player to show.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        internal override Component CopyTo(GameObject owner)
        {
            Renderer copy = (Renderer)base.CopyTo(owner);
            copy.material = new Material();
            copy.material.color = material.color;
            return copy;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Material
    {
        public Color color = new Color(1f, 1f, 1f, 1f);

        public void SetColor(string propertyName, Color color)
        {
            if (propertyName == "_Color")
            {
                this.color = color;
            }
        }
    }

    /// <summary>
    /// Blank placeholder art: only a name.
    /// </summary>
    public class Sprite : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class Canvas : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return FindObjectOfType<Camera>(); }
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// The triggers set so far, in order, for the screen.
        /// </summary>
        public List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }
    }

    /// <summary>
    /// Mass 1, no gravity and no collisions.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force)
        {
            velocity.x += force.x * Time.deltaTime;
            velocity.y += force.y * Time.deltaTime;
        }

        internal void Step()
        {
            transform.position.x += velocity.x * Time.deltaTime;
            transform.position.y += velocity.y * Time.deltaTime;
        }
    }
}
