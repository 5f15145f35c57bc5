// Engine stand-in (not the engine): the scene object model that the scripts run on, with only the
// members that src/ and the other stand-ins call.
using System.Collections.Generic;
using System.Linq;

#pragma warning disable CS0660, CS0661 // equality to null follows destruction, as in the engine

namespace UnityEngine
{
    public class Object
    {
        public string name;
        bool destroyed;

        internal virtual bool alive => !destroyed;

        /// <summary>A destroyed object equals null and is false in a condition.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = a is null || !a.alive, bGone = b is null || !b.alive;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            return copy;
        }

        public static void Destroy(Object obj) => obj.destroyed = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        bool active = true;
        readonly List<Component> components = new List<Component>();

        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && alive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T[] GetComponents<T>() => components.Where(c => c).OfType<T>().ToArray();

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

        /// <summary>The first active object of the loaded scene with this name.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        internal override bool alive => base.alive && gameObject.alive;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live;

        /// <summary>Calls the named method of this script after that many seconds of scaled time.</summary>
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);

        /// <summary>Drops this script's pending Invokes of the named method.</summary>
        public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);

        /// <summary>Runs the named IEnumerator method of this script to its first yield, then once a frame.</summary>
        public void StartCoroutine(string methodName) => Engine.Step(this, (System.Collections.IEnumerator)Engine.Send(this, methodName));

        public static void print(object message) => Debug.Log(message);
    }

    public class HideInInspector : System.Attribute
    {
    }
}
