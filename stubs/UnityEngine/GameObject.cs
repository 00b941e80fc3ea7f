// Stand-in for the Unity engine: scene objects and their components, without rendering.
namespace UnityEngine
{
    public class GameObject
    {
        public readonly string name;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public bool activeSelf { get; private set; } = true;

        public Transform transform { get; }

        /// <summary>
        /// Only stores the flag here. Unity also calls OnEnable or OnDisable on the object's
        /// enabled behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            if (component is MonoBehaviour behaviour)
            {
                Engine.Add(behaviour);
            }
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(System.Collections.IEnumerator routine)
        {
            Engine.StartCoroutine(routine);
        }
    }

    public class Transform : Component
    {
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        // Kept in [0, 360) as Unity reports them.
        public Vector3 localEulerAngles { get; private set; }

        /// <summary>
        /// Adds each angle to that axis's stored Euler angle. Unity composes the turn as a rotation
        /// in local space, which agrees with this only for turns about a single axis.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            var angles = localEulerAngles;
            localEulerAngles = new Vector3(Wrap(angles.x + xAngle), Wrap(angles.y + yAngle), Wrap(angles.z + zAngle));
        }

        private static float Wrap(float degrees)
        {
            degrees %= 360f;
            return degrees < 0f ? degrees + 360f : degrees;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class AudioSource : Behaviour
    {
        // No audio output: a played clip is only marked as playing.
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }
}
