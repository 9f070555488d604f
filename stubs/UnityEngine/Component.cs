// Stand-in for Unity's Component, Behaviour, MonoBehaviour (Invoke, coroutines) and Transform
// (world position = parent's position + local; no rotation or scale in the hierarchy).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken;
        internal bool started;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }

        public T GetComponent<T>() where T : Component => owner.GetComponent<T>();
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.invoke(this, methodName, time, -1f);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.invoke(this, methodName, time, repeatRate);

        public void CancelInvoke(string methodName) => Engine.cancel_invoke(this, methodName);

        /// <summary>
        /// Returns nothing here, while Unity's StartCoroutine returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.start_coroutine(this, routine);
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parent_t;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parent_t is null ? localPosition : parent_t.position + localPosition;
            set => localPosition = parent_t is null ? value : value - parent_t.position;
        }

        public Transform parent
        {
            get => parent_t;
            set
            {
                Vector3 world = position;
                if (parent_t is not null) parent_t.children.Remove(this);
                else Engine.roots.Remove(this);
                parent_t = value;
                if (value is not null) value.children.Add(this);
                else Engine.roots.Add(this);
                position = world;
            }
        }

        /// <summary>
        /// Checks direct children by exact name only; Unity's Transform.Find also accepts a path
        /// such as a/b.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);

        public void Translate(Vector3 translation) => localPosition = localPosition + translation;

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }
}
