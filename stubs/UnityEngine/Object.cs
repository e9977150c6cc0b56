// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour):
// plain C# objects that the host in Host.cs drives frame by frame. No rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string mName = "";
		internal bool mDestroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		/// <summary>A destroyed object equals null and tests false, as in Unity.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.mDestroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		/// <summary>Copies the object's GameObject with its children and components; a component
		/// original hands back the same component on the copy.</summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Host.copyHierarchy(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.ToList())
				if (pair.Key is Component && !(pair.Key is Transform))
					Host.copyFields((Component)pair.Key, (Component)pair.Value, map);
			if (copy.activeInHierarchy) Host.awaken(copy);
			return map[original];
		}

		/// <summary>Destroys the object at the end of the frame.</summary>
		public static void Destroy(Object obj) { if (obj) Host.mDestroyQueue.Add(obj); }

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Host.mObjects.ToList())
				if (go && go.activeInHierarchy)
					foreach (Component c in go.mComponents)
						if (c is T) return (T)(Object)c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; internal set; }

		/// <summary>Pass typeof(RectTransform) to make a UI object.</summary>
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			mComponents.Add(transform);
			Host.mObjects.Add(this);
		}

		public bool activeSelf { get { return mActiveSelf; } }
		public bool activeInHierarchy { get { return mActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public GameObject gameObject { get { return this; } }

		/// <summary>
		/// No OnEnable or OnDisable is sent, unlike Unity; turning off only drops coroutines whose
		/// owners are now inactive, and turning on awakens behaviours not yet awoken.
		/// </summary>
		public void SetActive(bool value)
		{
			if (mActiveSelf == value) return;
			mActiveSelf = value;
			if (value && activeInHierarchy) Host.awaken(this);
			if (!value) Host.mCoroutines.RemoveAll(c => !c.mOwner.gameObject.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(require.m_Type) == null) AddComponent(require.m_Type);
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			mComponents.Add(component);
			if (activeInHierarchy) Host.awaken(this);
			return component;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return mComponents.FirstOrDefault(c => type.IsInstanceOfType(c)); }

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			if (!includeInactive && !activeInHierarchy) return default(T);
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in transform.mChildren)
			{
				found = child.gameObject.GetComponentInChildren<T>(includeInactive);
				if (found != null) return found;
			}
			return default(T);
		}

		/// <summary>Calls the named method on every behaviour of this object, as Unity does.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in mComponents.ToList())
				received |= Host.invoke(c, methodName, value);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name)
		{
			return Host.mObjects.FirstOrDefault(go => go && go.activeInHierarchy && go.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.mObjects.FirstOrDefault(go => go && go.activeInHierarchy && go.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken, mStarted;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine coroutine = new Coroutine { mOwner = this, mRoutine = routine };
			Host.resume(coroutine);
			if (!coroutine.mDone) Host.mCoroutines.Add(coroutine);
			return coroutine;
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			return StartCoroutine((IEnumerator)Host.findMethod(GetType(), methodName, 1).Invoke(this, new[] { value }));
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour mOwner;
		internal IEnumerator mRoutine;
		internal bool mDone;
		internal int mFrame;
		internal object mWait;
		internal float mResumeAt;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float mSeconds;
		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class PropertyAttribute : Attribute { }
	public sealed class HideInInspector : Attribute { }
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type;
		public RequireComponent(Type requiredComponent) { m_Type = requiredComponent; }
	}
}
