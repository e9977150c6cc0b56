// Stand-in for the part of the Unity player that its public API does not show: it keeps the scene's
// objects, runs a frame with a fixed time step (input, Awake/Start/Update, coroutines, tweens,
// end-of-frame, destroys) and sends the application pause, focus and quit messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float step = 1f / 60f;
		/// <summary>Exceptions thrown by the game's scripts; Unity logs them and goes on.</summary>
		public static List<Exception> exceptions = new List<Exception>();
		internal static List<GameObject> mObjects = new List<GameObject>();
		internal static List<MonoBehaviour> mBehaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> mCoroutines = new List<Coroutine>();
		internal static List<Object> mDestroyQueue = new List<Object>();
		static int mFrame;
		static Dictionary<(Type, string, int), MethodInfo> mMethods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>Empties the scene and sets time, input, screen and platform back.</summary>
		public static void Reset()
		{
			foreach (GameObject go in mObjects) markDestroyed(go);
			mObjects.Clear(); mBehaviours.Clear(); mCoroutines.Clear(); mDestroyQueue.Clear(); exceptions.Clear();
			DG.Tweening.DOTween.mTweens.Clear();
			Time.time = 0; mFrame = 0;
			Input.mHeld = Input.mDown = Input.mUp = false;
			Screen.width = 1080; Screen.height = 1920;
		}

		/// <summary>The pointer at a screen position, pressed or not, for the next frame.</summary>
		public static void SetPointer(Vector2 screenPosition, bool pressed)
		{
			Input.mousePosition = screenPosition;
			Input.mDown = pressed && !Input.mHeld;
			Input.mUp = !pressed && Input.mHeld;
			Input.mHeld = pressed;
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / step); i++) RunFrame();
		}

		public static void RunFrame()
		{
			mFrame++;
			Time.deltaTime = step;
			Time.time += step;
			foreach (MonoBehaviour mb in mBehaviours.ToList())
				if (running(mb) && !mb.mStarted) { mb.mStarted = true; call(mb, "Start", null); }
			// Only Start and Update are sent each frame; Unity also sends FixedUpdate and
			// LateUpdate, which scripts here never receive.
			foreach (MonoBehaviour mb in mBehaviours.ToList())
				if (running(mb) && mb.mStarted) call(mb, "Update", null);
			// A coroutine that yields anything other than null, WaitForSeconds or
			// WaitForEndOfFrame, such as a nested Coroutine, is never resumed; Unity waits for the
			// nested routine to finish.
			foreach (Coroutine c in mCoroutines.ToList())
				if (!c.mDone && (c.mWait == null ? c.mFrame < mFrame : c.mWait is WaitForSeconds && Time.time + 1e-4f >= c.mResumeAt)) resume(c);
			DG.Tweening.DOTween.update(step);
			foreach (Coroutine c in mCoroutines.ToList())
				if (!c.mDone && c.mWait is WaitForEndOfFrame) resume(c);
			foreach (Object o in mDestroyQueue.ToList()) destroyNow(o);
			mDestroyQueue.Clear();
			mCoroutines.RemoveAll(c => c.mDone || !c.mOwner || !c.mOwner.gameObject.activeInHierarchy);
			Input.mDown = Input.mUp = false;
		}

		/// <summary>An application message (OnApplicationPause, OnApplicationFocus, OnApplicationQuit)
		/// to every running behaviour that has it.</summary>
		public static void Send(string message, object value = null)
		{
			foreach (MonoBehaviour mb in mBehaviours.ToList())
				if (mb && mb.gameObject.activeInHierarchy) invoke(mb, message, value);
		}

		static bool running(MonoBehaviour mb) { return mb && mb.enabled && mb.gameObject.activeInHierarchy; }

		internal static void awaken(GameObject go)
		{
			if (!go || !go.activeInHierarchy) return;
			foreach (MonoBehaviour mb in go.mComponents.OfType<MonoBehaviour>().ToList())
			{
				if (mb.mAwoken) continue;
				mb.mAwoken = true;
				mBehaviours.Add(mb);
				// Awake is the only call here; Unity also sends OnEnable right after Awake and
				// whenever the object is enabled again, which this stub never does.
				call(mb, "Awake", null);
			}
			foreach (Transform child in go.transform.mChildren.ToList()) awaken(child.gameObject);
		}

		internal static MethodInfo findMethod(Type type, string name, int parameters)
		{
			MethodInfo method;
			if (mMethods.TryGetValue((type, name, parameters), out method)) return method;
			for (Type t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
			return mMethods[(type, name, parameters)] = method;
		}

		/// <summary>Calls the named method with the value, or with nothing when there is no value or
		/// the method takes none.</summary>
		internal static bool invoke(Component c, string name, object value)
		{
			if (!(c is MonoBehaviour)) return false;
			if (value != null && findMethod(c.GetType(), name, 1) != null) return call(c, name, new[] { value });
			return call(c, name, null) || call(c, name, new[] { value });
		}

		static bool call(Component c, string name, object[] args)
		{
			MethodInfo method = findMethod(c.GetType(), name, args == null ? 0 : 1);
			if (method == null) return false;
			try
			{
				IEnumerator routine = method.Invoke(c, args) as IEnumerator;
				if (routine != null) ((MonoBehaviour)c).StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				exceptions.Add(e.InnerException);
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		internal static void resume(Coroutine c)
		{
			try
			{
				if (!c.mRoutine.MoveNext()) { c.mDone = true; return; }
			}
			catch (Exception e)
			{
				exceptions.Add(e);
				Debug.LogError(e);
				c.mDone = true;
				return;
			}
			c.mFrame = mFrame;
			c.mWait = c.mRoutine.Current;
			WaitForSeconds wait = c.mWait as WaitForSeconds;
			if (wait != null) c.mResumeAt = Time.time + wait.mSeconds;
		}

		/// <summary>
		/// No OnDestroy is sent to the destroyed behaviours, unlike Unity.
		/// </summary>
		static void destroyNow(Object o)
		{
			GameObject go = o as GameObject;
			if (go != null)
			{
				if (go.transform.parent != null) go.transform.parent.mChildren.Remove(go.transform);
				markDestroyed(go);
			}
			else
			{
				if (o is Component) ((Component)o).gameObject.mComponents.Remove((Component)o);
				o.mDestroyed = true;
			}
			mObjects.RemoveAll(x => x.mDestroyed);
			mBehaviours.RemoveAll(x => x.mDestroyed);
		}

		static void markDestroyed(GameObject go)
		{
			go.mDestroyed = true;
			foreach (Component c in go.mComponents) c.mDestroyed = true;
			foreach (Transform child in go.transform.mChildren) markDestroyed(child.gameObject);
		}

		internal static GameObject copyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			bool rect = source.transform is RectTransform;
			GameObject copy = new GameObject(source.name, rect ? new[] { typeof(RectTransform) } : new Type[0]);
			copy.mActiveSelf = source.mActiveSelf;
			copy.tag = source.tag;
			copy.layer = source.layer;
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (rect)
			{
				((RectTransform)copy.transform).sizeDelta = ((RectTransform)source.transform).sizeDelta;
				((RectTransform)copy.transform).pivot = ((RectTransform)source.transform).pivot;
			}
			if (parent != null) copy.transform.SetParent(parent, false);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.mComponents.Where(c => !(c is Transform)))
			{
				Component component = (Component)Activator.CreateInstance(c.GetType(), true);
				component.gameObject = copy;
				copy.mComponents.Add(component);
				map[c] = component;
			}
			foreach (Transform child in source.transform.mChildren) copyHierarchy(child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>Copies what Unity serialises: public and [SerializeField] fields (all fields of the
		/// engine's own components); references into the copied hierarchy point at the copies.</summary>
		internal static void copyFields(Component source, Component copy, Dictionary<Object, Object> map)
		{
			if (source is Behaviour) ((Behaviour)copy).enabled = ((Behaviour)source).enabled;
			for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Host).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!(engine || f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.IsNotSerialized || f.IsInitOnly) continue;
					if (typeof(Delegate).IsAssignableFrom(f.FieldType) || typeof(IDictionary).IsAssignableFrom(f.FieldType)) continue;
					f.SetValue(copy, remap(f.GetValue(source), map));
				}
			}
		}

		static object remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null)) return map.ContainsKey(o) ? map[o] : o;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(remap(array.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			// Values that are not Unity objects, arrays or lists, such as plain [Serializable]
			// class instances, are shared with the copy; Unity's Instantiate gives the copy its
			// own deep copy of them.
			if (list == null) return value;
			IList copyList = (IList)Activator.CreateInstance(list.GetType());
			foreach (object item in list) copyList.Add(remap(item, map));
			return copyList;
		}
	}
}
