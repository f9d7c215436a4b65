/*
 * Keeps one shared MonoBehaviour alive across scene loads so that code which is not itself a
 * component can start and stop Unity coroutines on it. Each static accessor creates the host
 * GameObject on first use, marks it with DontDestroyOnLoad and caches the added component in one
 * static field, so every later call from any accessor returns that same component. Awake removes
 * extra copies added after the cache is filled. The instance methods are thin wrappers over
 * StartCoroutine, StopCoroutine and StopAllCoroutines.
 */
using OPS.Obfuscator.Attribute;
using UnityEngine;
using System.Collections;

namespace Telemetry
{
	[NotObfuscatedCauseAttribute("Class: Obfuscation of MonoBehaviours in Third Party Assemblies got deactivated by settings.")]
	[NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
	[NotObfuscatedCauseAttribute("Namespace: Obfuscation of MonoBehaviours in Third Party Assemblies got deactivated by settings.")]
	public class CoroutineManager : MonoBehaviour
	{
		/// <summary>
		/// Only the accessors write this field, and Awake never does. Unity's overloaded null check
		/// treats a destroyed component as null, so the first accessor call after destruction
		/// builds a fresh host.
		/// </summary>
		private static CoroutineManager instance;

		public static CoroutineManager Instance
		{
			get
			{
				if (instance == null)
				{
					GameObject host = new GameObject(b.AdText.tVLOWniy());
					host.name = b.AdText.tVLOWniy();
					// Without this, the host would be destroyed at the next scene load, which
					// would end its coroutines and make the cache read as null.
					DontDestroyOnLoad(host);
					// AddComponent runs Awake immediately, while instance is still null, so the
					// new component passes its own duplicate check before it is cached here.
					instance = host.AddComponent<CoroutineManager>();
				}
				return instance;
			}
		}

		/// <summary>
		/// Creates the host the same way as Instance. All accessors share the one cached field, so
		/// whichever runs first decides the host's name.
		/// </summary>
		public static CoroutineManager GetInstance()
		{
			if (instance == null)
			{
				GameObject host = new GameObject(b.AdText.RfCQzDAT());
				host.name = b.AdText.cul();
				DontDestroyOnLoad(host);
				instance = host.AddComponent<CoroutineManager>();
			}
			return instance;
		}

		public static CoroutineManager ObtainInstance()
		{
			if (instance == null)
			{
				GameObject host = new GameObject(b.AdText.RfCQzDAT());
				host.name = b.AdText.cul();
				DontDestroyOnLoad(host);
				instance = host.AddComponent<CoroutineManager>();
			}
			return instance;
		}

		public static CoroutineManager AcquireInstance()
		{
			if (instance == null)
			{
				GameObject host = new GameObject(b.AdText.FkD_2Srf());
				host.name = b.AdText.cum();
				DontDestroyOnLoad(host);
				instance = host.AddComponent<CoroutineManager>();
			}
			return instance;
		}

		public static CoroutineManager FetchInstance()
		{
			if (instance == null)
			{
				GameObject host = new GameObject(b.AdText.tVLOWniy());
				host.name = b.AdText.tVLOWniy();
				DontDestroyOnLoad(host);
				instance = host.AddComponent<CoroutineManager>();
			}
			return instance;
		}

		public static CoroutineManager ResolveInstance()
		{
			if (instance == null)
			{
				GameObject host = new GameObject(b.AdText.RfCQzDAT());
				host.name = b.AdText.cul();
				DontDestroyOnLoad(host);
				instance = host.AddComponent<CoroutineManager>();
			}
			return instance;
		}

		public static CoroutineManager LoadInstance()
		{
			if (instance == null)
			{
				GameObject host = new GameObject(b.AdText.tVLOWniy());
				host.name = b.AdText.tVLOWniy();
				DontDestroyOnLoad(host);
				instance = host.AddComponent<CoroutineManager>();
			}
			return instance;
		}

		public static CoroutineManager RetrieveInstance()
		{
			if (instance == null)
			{
				GameObject host = new GameObject(b.AdText.RfCQzDAT());
				host.name = b.AdText.cul();
				DontDestroyOnLoad(host);
				instance = host.AddComponent<CoroutineManager>();
			}
			return instance;
		}

		public static CoroutineManager ProvideInstance()
		{
			if (instance == null)
			{
				GameObject host = new GameObject(b.AdText.tVLOWniy());
				host.name = b.AdText.tVLOWniy();
				DontDestroyOnLoad(host);
				instance = host.AddComponent<CoroutineManager>();
			}
			return instance;
		}

		[NotObfuscatedCauseAttribute("Because of compatibility component: Unity - Compatibility : Is MonoBehaviour Method.")]
		private void Awake()
		{
			// This branch runs for a component added after the cache is filled, such as a second
			// AddComponent or a copy in a scene. It destroys the whole GameObject, not only the
			// component. A copy that wakes while the cache is still empty is kept but never
			// cached.
			if (instance != null)
			{
				Destroy(gameObject);
			}
		}

		/// <summary>
		/// Routines run on the persistent host, so they continue across scene loads but stop if the
		/// host is destroyed or deactivated. The Coroutine handle is discarded, so a routine can
		/// later be stopped only by passing the same IEnumerator object.
		/// </summary>
		public void StartRoutine(IEnumerator routine)
		{
			StartCoroutine(routine);
		}

		public void RunRoutine(IEnumerator routine)
		{
			StartCoroutine(routine);
		}

		/// <summary>
		/// Forwards to StartRoutine, so it behaves exactly like the other start wrappers.
		/// </summary>
		public void ltmedN19(IEnumerator routine) => StartRoutine(routine);

		public void BeginRoutine(IEnumerator routine)
		{
			StartCoroutine(routine);
		}

		public void LaunchRoutine(IEnumerator routine)
		{
			StartCoroutine(routine);
		}

		public void ExecuteRoutine(IEnumerator routine)
		{
			StartCoroutine(routine);
		}

		public void ScheduleRoutine(IEnumerator routine)
		{
			StartCoroutine(routine);
		}

		public void EnqueueRoutine(IEnumerator routine)
		{
			StartCoroutine(routine);
		}

		public void QueueRoutine(IEnumerator routine)
		{
			StartCoroutine(routine);
		}

		/// <summary>
		/// Unity matches by enumerator object, so pass the exact instance given to a start wrapper.
		/// A new enumerator created from the same method stops nothing.
		/// </summary>
		public void StopRoutine(IEnumerator routine)
		{
			StopCoroutine(routine);
		}

		public void CancelRoutine(IEnumerator routine)
		{
			StopCoroutine(routine);
		}

		public void HaltRoutine(IEnumerator routine)
		{
			StopCoroutine(routine);
		}

		public void EndRoutine(IEnumerator routine)
		{
			StopCoroutine(routine);
		}

		public void AbortRoutine(IEnumerator routine)
		{
			StopCoroutine(routine);
		}

		public void TerminateRoutine(IEnumerator routine)
		{
			StopCoroutine(routine);
		}

		public void KillRoutine(IEnumerator routine)
		{
			StopCoroutine(routine);
		}

		public void CeaseRoutine(IEnumerator routine)
		{
			StopCoroutine(routine);
		}

		public void ClearRoutine(IEnumerator routine)
		{
			StopCoroutine(routine);
		}

		public void DetachRoutine(IEnumerator routine)
		{
			StopCoroutine(routine);
		}

		public void UnscheduleRoutine(IEnumerator routine)
		{
			StopCoroutine(routine);
		}

		public void RemoveRoutine(IEnumerator routine)
		{
			StopCoroutine(routine);
		}

		public void DropRoutine(IEnumerator routine)
		{
			StopCoroutine(routine);
		}

		public void DiscardRoutine(IEnumerator routine)
		{
			StopCoroutine(routine);
		}

		public void ReleaseRoutine(IEnumerator routine)
		{
			StopCoroutine(routine);
		}

		public void DisableRoutine(IEnumerator routine)
		{
			StopCoroutine(routine);
		}

		/// <summary>
		/// Stops every coroutine on this shared host, including ones started by unrelated callers,
		/// but none running on other behaviours.
		/// </summary>
		public void StopAllRoutines()
		{
			StopAllCoroutines();
		}

		public void CancelAllRoutines()
		{
			StopAllCoroutines();
		}

		public void HaltAllRoutines()
		{
			StopAllCoroutines();
		}

		public void AbortAllRoutines()
		{
			StopAllCoroutines();
		}

		public void EndAllRoutines()
		{
			StopAllCoroutines();
		}

		public void TerminateAllRoutines()
		{
			StopAllCoroutines();
		}

		public void KillAllRoutines()
		{
			StopAllCoroutines();
		}

		public void CeaseAllRoutines()
		{
			StopAllCoroutines();
		}

		public void ClearAllRoutines()
		{
			StopAllCoroutines();
		}
	}
}
