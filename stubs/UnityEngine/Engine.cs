// Stand-in for the Unity engine's player loop and scene loading, not Unity's own code: the host
// registers a builder per build index, loads a scene and calls Frame with a fixed deltaTime.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public double resumeAt;
			public int frame;
			public bool stopped;
		}

		class Call
		{
			public MonoBehaviour owner;
			public string method;
			public double dueAt;
		}

		static readonly Dictionary<int, System.Action> builders = new Dictionary<int, System.Action>();
		static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();
		static List<Routine> routines = new List<Routine>();
		static List<Call> calls = new List<Call>();
		static int pendingScene = -1;
		static int frameCount;
		internal static double now;
		internal static bool loading;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

		public static void RegisterScene(int _index, System.Action _builder)
		{
			builders[_index] = _builder;
		}

		/// <summary>
		/// Ends the current scene's objects, coroutines, invokes and tweens, builds the scene, then
		/// wakes its active objects in creation order.
		/// </summary>
		public static void LoadScene(int _index)
		{
			// The old scene's objects are simply dropped, with no OnDisable or OnDestroy. Unity
			// calls both on the objects of a scene it unloads.
			pendingScene = -1;
			objects = new List<GameObject>();
			behaviours = new List<MonoBehaviour>();
			routines = new List<Routine>();
			calls = new List<Call>();
			DG.Tweening.DOTween.tweens.Clear();

			loading = true;
			builders[_index]();
			loading = false;

			foreach (GameObject gameObject in objects.ToArray())
				gameObject.Refresh(false);
		}

		/// <summary>
		/// Presses the screen for the next frame.
		/// </summary>
		public static void Tap()
		{
			Input.pressed = true;
		}

		public static void Frame(float _deltaTime)
		{
			frameCount += 1;
			now += _deltaTime;
			Time.deltaTime = _deltaTime;
			Time.time = (float)now;

			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (behaviour.started == false && behaviour.enabledState)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (behaviour.started && behaviour.enabledState)
					Send(behaviour, "Update");
			}

			foreach (Routine routine in routines.ToArray())
			{
				// A yielded WaitForSeconds delays the next step. Any other yielded value,
				// including a nested coroutine, resumes next frame; Unity waits for a nested
				// coroutine to finish.
				if (routine.stopped == false && routine.frame != frameCount && routine.resumeAt <= now + 1e-6)
					Resume(routine);
			}
			routines.RemoveAll(_routine => _routine.stopped);

			List<Call> due = calls.FindAll(_call => _call.dueAt <= now + 1e-6);
			calls.RemoveAll(due.Contains);
			foreach (Call call in due)
				Send(call.owner, call.method);

			DG.Tweening.DOTween.Step(_deltaTime);

			Input.pressed = false;
			if (pendingScene >= 0)
				LoadScene(pendingScene);
		}

		internal static void RequestScene(int _index)
		{
			pendingScene = _index;
		}

		internal static object Send(object _target, string _method)
		{
			System.Type type = _target.GetType();
			if (methods.TryGetValue((type, _method), out MethodInfo method) == false)
			{
				for (System.Type t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethod(_method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
				methods[(type, _method)] = method;
			}
			return method == null ? null : method.Invoke(_target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static void StartRoutine(MonoBehaviour _owner, string _name)
		{
			Routine routine = new Routine { owner = _owner, name = _name, body = (IEnumerator)Send(_owner, _name) };
			routines.Add(routine);
			Resume(routine);
		}

		internal static void StopRoutines(MonoBehaviour _owner, string _name)
		{
			foreach (Routine routine in routines)
			{
				if (routine.owner == _owner && routine.name == _name)
					routine.stopped = true;
			}
		}

		static void Resume(Routine _routine)
		{
			if (_routine.body.MoveNext() == false)
			{
				_routine.stopped = true;
				return;
			}

			WaitForSeconds wait = _routine.body.Current as WaitForSeconds;
			_routine.resumeAt = wait == null ? now : now + wait.seconds;
			_routine.frame = frameCount;
		}

		internal static void Schedule(MonoBehaviour _owner, string _method, float _delay)
		{
			calls.Add(new Call { owner = _owner, method = _method, dueAt = now + _delay });
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// Loads the scene at the end of the current frame.
		/// </summary>
		public static void LoadScene(int _sceneBuildIndex)
		{
			Engine.RequestScene(_sceneBuildIndex);
		}
	}
}
