// Stand-in for the Unity engine: the members the game calls. Engine.Frame does the engine's frame for coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
	}

	public class GameObject : Object {
		List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name){
			this.name=name;
		}

		public void SetActive(bool value){
			activeSelf=value;
		}

		public T AddComponent<T>() where T : Component, new(){
			T component=new T();
			component.gameObject=this;
			components.Add(component);
			// Awake is called at once, even on an inactive object; Unity waits until the object is
			// first activated.
			MethodInfo awake=typeof(T).GetMethod("Awake",BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
			if(awake!=null) awake.Invoke(component,null);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(component => component is T);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		public Coroutine StartCoroutine(IEnumerator routine){
			Coroutine coroutine=new Coroutine { routine=routine };
			Engine.Resume(coroutine);
			if(!coroutine.done) Engine.running.Add(coroutine);
			return coroutine;
		}

		public static void print(object message){
			Debug.Log(message);
		}
	}

	public class Coroutine {
		internal IEnumerator routine;
		internal bool done;
		internal float until;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds){
			this.seconds=seconds;
		}
	}

	public static class Engine {
		internal static List<Coroutine> running = new List<Coroutine>();

		// One frame of dt seconds: real time moves by dt, game time by dt times timeScale, then each routine whose wait is over resumes.
		public static void Frame(float dt){
			Time.realtimeSinceStartup+=dt;
			Time.time+=dt*Time.timeScale;
			foreach(Coroutine coroutine in running.ToArray()){
				object wait=coroutine.routine.Current;
				if(wait is WaitForSeconds ? Time.time>=coroutine.until : !(wait is Coroutine) || ((Coroutine)wait).done) Resume(coroutine);
			}
			running.RemoveAll(coroutine => coroutine.done);
		}

		internal static void Resume(Coroutine coroutine){
			coroutine.done=!coroutine.routine.MoveNext();
			if(coroutine.routine.Current is WaitForSeconds) coroutine.until=Time.time+((WaitForSeconds)coroutine.routine.Current).seconds;
		}
	}

	public static class Time {
		public static float timeScale=1;
		public static float time;
		public static float realtimeSinceStartup;
	}

	public static class PlayerPrefs {
		static Dictionary<string,int> ints = new Dictionary<string,int>();

		public static int GetInt(string key,int defaultValue){
			return ints.GetValueOrDefault(key,defaultValue);
		}

		public static void SetInt(string key,int value){
			ints[key]=value;
		}
	}

	public static class AudioListener {
		public static float volume=1;
	}

	public static class Application {
		public static string loadedLevelName;

		public static void LoadLevel(string name){
			loadedLevelName=name;
			Debug.Log("Level loaded: "+name);
		}

		/// <summary>
		/// Only logs here; Unity's Application.Quit closes the running player.
		/// </summary>
		public static void Quit(){
			Debug.Log("Application quit");
		}
	}

	public static class Debug {
		public static void Log(object message){
			System.Console.WriteLine(message);
		}
	}

	public class LocalUser {
		public bool authenticated;

		/// <summary>
		/// Succeeds at once every time in this stub; in Unity the result depends on the active
		/// social platform.
		/// </summary>
		public void Authenticate(System.Action<bool> callback){
			authenticated=true;
			callback(true);
		}
	}

	public static class Social {
		public static LocalUser localUser = new LocalUser();

		public static void ReportScore(long score,string board,System.Action<bool> callback){
			Debug.Log("Score "+score+" reported to "+board);
			callback(true);
		}
	}
}
