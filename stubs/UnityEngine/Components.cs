// Stand-in for the game engine's built-in components and assets: Camera (a plain top-down
// projection), Rigidbody (moved by the fixed step), SpriteRenderer, Sprite, AudioSource
// and AudioClip (the sound device's stand-in writes the clip's name to the log), and the
// attributes the scripts carry.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        const float pixelsPerUnit = 10;

        public float nearClipPlane = 0.3f;

        /// <summary>
        /// The first camera of the scene.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.all)
                {
                    Camera camera = go.GetComponent<Camera>();
                    if (camera != null) return camera;
                }
                return null;
            }
        }

        /// <summary>
        /// Looks straight down: world x and z become screen x and y around the screen's centre, and
        /// screen z is the depth below the camera.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3((position.x - eye.x) * pixelsPerUnit + Screen.width / 2f, (position.z - eye.z) * pixelsPerUnit + Screen.height / 2f, eye.y - position.y);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3((position.x - Screen.width / 2f) / pixelsPerUnit + eye.x, eye.y - position.z, (position.y - Screen.height / 2f) / pixelsPerUnit + eye.z);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        Vector3 force;

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        /// <summary>
        /// Unit mass: the force is applied at the next fixed step.
        /// </summary>
        public void AddForce(Vector3 value)
        {
            force += value;
        }

        internal void Step(float deltaTime)
        {
            velocity += force * deltaTime;
            position += velocity * deltaTime;
            force = Vector3.zero;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("AudioSource::PlayOneShot: " + clip.name);
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public class Header : Attribute
    {
        public Header(string header)
        {
        }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }
}
