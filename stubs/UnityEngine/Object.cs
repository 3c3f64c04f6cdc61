// Stand-in for Unity's object model (Object, GameObject, Component, MonoBehaviour, Transform),
// not Unity's own code: only the members the game calls, with Unity's lifecycle order.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string ownName;

		public virtual string name
		{
			get { return ownName; }
			set { ownName = value; }
		}

		/// <summary>
		/// Copies the whole hierarchy of the original, with references into it pointing at the copies.
		/// </summary>
		public static T Instantiate<T>(T _original) where T : Object
		{
			GameObject source = _original as GameObject ?? ((Component)(Object)_original).gameObject;
			Dictionary<object, object> copies = new Dictionary<object, object>();

			bool wasLoading = Engine.loading;
			Engine.loading = true;
			GameObject copy = GameObject.Clone(source, null, copies);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in copies)
			{
				if (pair.Key is Component)
					CopyFields(pair.Key, pair.Value, copies);
			}
			Engine.loading = wasLoading;

			copy.Refresh(true);
			return (T)copies[_original];
		}

		static void CopyFields(object _source, object _copy, Dictionary<object, object> _copies)
		{
			for (System.Type type = _source.GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Copies every field not marked NonSerialized, private ones included.
					// References other than objects, arrays and generic lists, such as a Queue,
					// stay the same shared instance. Unity copies only serialized fields and
					// leaves the rest at their defaults.
					if (field.IsDefined (typeof(System.NonSerializedAttribute), false) == false)
						field.SetValue(_copy, Remap(field.GetValue(_source), _copies));
				}
			}
		}

		static object Remap(object _value, Dictionary<object, object> _copies)
		{
			if (_value is Object && _copies.TryGetValue(_value, out object copy))
				return copy;

			if (_value is System.Array array)
			{
				System.Array arrayCopy = (System.Array)array.Clone();
				for (int i = 0; i < array.Length; i++)
					arrayCopy.SetValue(Remap(array.GetValue(i), _copies), i);
				return arrayCopy;
			}

			if (_value is IList list && _value.GetType().IsGenericType)
			{
				IList listCopy = (IList)System.Activator.CreateInstance(_value.GetType());
				foreach (object item in list)
					listCopy.Add(Remap(item, _copies));
				return listCopy;
			}
			return _value;
		}
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();

		public Transform transform { get; private set; }

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parentTransform == null || transform.parentTransform.gameObject.activeInHierarchy); }
		}

		public GameObject(string _name, params System.Type[] _components)
		{
			name = _name;
			Engine.objects.Add(this);
			transform = (Transform)Attach(System.Array.IndexOf(_components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
			foreach (System.Type type in _components)
			{
				if (typeof(Transform).IsAssignableFrom(type) == false)
					AddComponent(type);
			}
		}

		public void SetActive(bool _value)
		{
			activeSelf = _value;
			Refresh(true);
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found)
					return found;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(System.Type _type)
		{
			Component component = Attach((Component)System.Activator.CreateInstance(_type, true));
			(component as MonoBehaviour)?.Notify();
			return component;
		}

		Component Attach(Component _component)
		{
			_component.gameObject = this;
			components.Add(_component);
			if (_component is MonoBehaviour behaviour)
				Engine.behaviours.Add(behaviour);
			return _component;
		}

		/// <summary>
		/// Brings each behaviour's Awake, OnEnable or OnDisable up to date with activeInHierarchy.
		/// </summary>
		internal void Refresh(bool _children)
		{
			foreach (Component component in components.ToArray())
				(component as MonoBehaviour)?.Notify();

			if (_children == false)
				return;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Refresh(true);
		}

		internal static GameObject Clone(GameObject _source, Transform _parent, Dictionary<object, object> _copies)
		{
			GameObject copy = new GameObject(_source.name, _source.transform.GetType());
			copy.activeSelf = _source.activeSelf;
			_copies[_source] = copy;
			foreach (Component component in _source.components)
				_copies[component] = component is Transform ? copy.transform : copy.Attach((Component)System.Activator.CreateInstance(component.GetType(), true));

			if (_parent != null)
			{
				copy.transform.parentTransform = _parent;
				_parent.children.Add(copy.transform);
			}
			foreach (Transform child in _source.transform.children)
				Clone(child.gameObject, copy.transform, _copies);
			return copy;
		}
	}

	public class Component : Object
	{
		[System.NonSerialized] public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		[System.NonSerialized] bool awoken;
		[System.NonSerialized] internal bool enabledState;
		[System.NonSerialized] internal bool started;

		/// <summary>
		/// Awake once when first active in the hierarchy, then OnEnable if still active; OnDisable
		/// when it leaves.
		/// </summary>
		internal void Notify()
		{
			bool active = gameObject.activeInHierarchy;
			if (Engine.loading || active == enabledState)
				return;

			if (active == false)
			{
				enabledState = false;
				Engine.Send(this, "OnDisable");
				return;
			}
			if (awoken == false)
			{
				awoken = true;
				Engine.Send(this, "Awake");
				if (gameObject.activeInHierarchy == false || enabledState)
					return;
			}
			enabledState = true;
			Engine.Send(this, "OnEnable");
		}

		/// <summary>
		/// Only the string form exists here; Unity also accepts an IEnumerator.
		/// </summary>
		public void StartCoroutine(string _methodName)
		{
			Engine.StartRoutine(this, _methodName);
		}

		public void StopCoroutine(string _methodName)
		{
			Engine.StopRoutines(this, _methodName);
		}

		public void Invoke(string _methodName, float _time)
		{
			Engine.Schedule(this, _methodName, _time);
		}
	}

	/// <summary>
	/// A 2D hierarchy: the parent's z rotation and scale apply to the child's local position.
	/// </summary>
	public class Transform : Component
	{
		[System.NonSerialized] internal Transform parentTransform;
		[System.NonSerialized] internal List<Transform> children = new List<Transform>();

		Vector3 ownLocalEulerAngles;

		public Vector3 localPosition { get; set; }

		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 localEulerAngles
		{
			get { return ownLocalEulerAngles; }
			set { ownLocalEulerAngles = new Vector3(Mathf.Repeat(value.x, 360f), Mathf.Repeat(value.y, 360f), Mathf.Repeat(value.z, 360f)); }
		}

		public Vector3 eulerAngles
		{
			// Angles are added component by component and not wrapped: a parent z of 350 plus a
			// local z of 20 gives 370. Unity reports 10 and combines real 3D rotations.
			get { return parentTransform == null ? localEulerAngles : parentTransform.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
		}

		Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get
			{
				if (parentTransform == null)
					return localPosition;
				// Only the parent's z angle rotates the offset; Unity also applies the x and y
				// rotation.
				return parentTransform.position + Rotate(Vector3.Scale(parentTransform.lossyScale, localPosition), parentTransform.eulerAngles.z);
			}
			set
			{
				if (parentTransform == null)
				{
					localPosition = value;
					return;
				}
				Vector3 scale = parentTransform.lossyScale;
				Vector3 local = Rotate(value - parentTransform.position, -parentTransform.eulerAngles.z);
				localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int _index)
		{
			return children[_index];
		}

		/// <summary>
		/// Keeps the world position.
		/// </summary>
		public void SetParent(Transform _parent)
		{
			Vector3 worldPosition = position;
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = _parent;
			if (_parent != null)
				_parent.children.Add(this);
			position = worldPosition;
			gameObject.Refresh(true);
		}

		static Vector3 Rotate(Vector3 _vector, float _degree)
		{
			float cos = Mathf.Cos(_degree * Mathf.Deg2Rad);
			float sin = Mathf.Sin(_degree * Mathf.Deg2Rad);
			return new Vector3(_vector.x * cos - _vector.y * sin, _vector.x * sin + _vector.y * cos, _vector.z);
		}
	}

	public class RectTransform : Transform
	{
	}
}
