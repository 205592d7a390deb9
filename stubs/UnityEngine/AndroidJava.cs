// Stand-in for the engine (UnityEngine): the Android bridge. A Java class name is answered by the
// C# stand-in marked with [AndroidJavaStandIn("that.java.Name")]; calls go to its members by
// name. The engine's own com.unity3d.player.UnityPlayer is here.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Class)]
	public class AndroidJavaStandIn : Attribute
	{
		public readonly string JavaName;
		public AndroidJavaStandIn (string javaName) { JavaName = javaName; }
	}

	public class AndroidJavaException : Exception { public AndroidJavaException (string m) : base (m) { } }

	public partial class AndroidJavaObject : IDisposable
	{
		internal object instance;
		internal Type type;

		internal AndroidJavaObject (object instance) { this.instance = instance; type = instance.GetType (); }
		protected AndroidJavaObject (Type type) { this.type = type; }
		public AndroidJavaObject (string className, params object[] args)
		{
			type = Lookup (className);
			ConstructorInfo c = type.GetConstructors ().FirstOrDefault (k => k.GetParameters ().Length == args.Length)
				?? type.GetConstructors ().First (k => k.GetParameters ().Length > 0 && k.GetParameters ().Last ().IsDefined (typeof (ParamArrayAttribute), false));
			instance = c.Invoke (Fit (c.GetParameters (), args));
		}

		internal static Type Lookup (string className)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies ())
				foreach (Type t in SafeTypes (a)) {
					AndroidJavaStandIn s = t.GetCustomAttribute<AndroidJavaStandIn> ();
					if (s != null && s.JavaName == className) return t;
				}
			throw new AndroidJavaException ("java.lang.ClassNotFoundException: " + className);
		}
		static Type[] SafeTypes (Assembly a) { try { return a.GetTypes (); } catch (ReflectionTypeLoadException e) { return e.Types.Where (t => t != null).ToArray (); } }

		// The last parameter may be a params array, as Java varargs are.
		static object[] Fit (ParameterInfo[] ps, object[] args)
		{
			if (ps.Length == args.Length && (ps.Length == 0 || !ps.Last ().IsDefined (typeof (ParamArrayAttribute), false) || ps.Last ().ParameterType.IsInstanceOfType (args.Last ()))) return args;
			object[] fitted = new object[ps.Length];
			Array.Copy (args, fitted, ps.Length - 1);
			Type e = ps.Last ().ParameterType.GetElementType ();
			Array rest = Array.CreateInstance (e, args.Length - ps.Length + 1);
			for (int i = 0; i < rest.Length; i++) rest.SetValue (args [ps.Length - 1 + i], i);
			fitted [ps.Length - 1] = rest;
			return fitted;
		}

		object Invoke (string method, object target, object[] args)
		{
			BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
			MethodInfo m = type.GetMethods (flags).FirstOrDefault (x => x.Name == method && x.GetParameters ().Length == args.Length)
				?? type.GetMethods (flags).FirstOrDefault (x => x.Name == method);
			if (m == null) throw new AndroidJavaException ("java.lang.NoSuchMethodError: " + method);
			return Wrap (m.Invoke (target, Fit (m.GetParameters (), args.Select (Unwrap).ToArray ())));
		}
		static object Unwrap (object a) { return a is AndroidJavaObject ? ((AndroidJavaObject)a).instance : a; }
		static object Wrap (object r) { return r == null || r is string || r.GetType ().IsPrimitive || r is AndroidJavaObject ? r : new AndroidJavaObject (r); }
		static T Cast<T> (object r) { return r == null ? default (T) : (T)r; }

		object Field (string name, object target)
		{
			BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
			FieldInfo f = type.GetField (name, flags);
			if (f != null) return Wrap (f.GetValue (target));
			PropertyInfo p = type.GetProperty (name, flags);
			if (p != null) return Wrap (p.GetValue (target));
			throw new AndroidJavaException ("java.lang.NoSuchFieldError: " + name);
		}

		public void Call (string method, params object[] args) { Invoke (method, instance, args); }
		public T Call<T> (string method, params object[] args) { return Cast<T> (Invoke (method, instance, args)); }
		public void CallStatic (string method, params object[] args) { Invoke (method, null, args); }
		public T CallStatic<T> (string method, params object[] args) { return Cast<T> (Invoke (method, null, args)); }
		public T Get<T> (string field) { return Cast<T> (Field (field, instance)); }
		public T GetStatic<T> (string field) { return Cast<T> (Field (field, null)); }
		public void Set<T> (string field, T value) { type.GetField (field).SetValue (instance, Unwrap (value)); }
		public void SetStatic<T> (string field, T value) { type.GetField (field).SetValue (null, Unwrap (value)); }
		/// <summary>
		/// Dispose does nothing here; in Unity it releases the object's reference to the Java side.
		/// </summary>
		public void Dispose () { }
	}

	public partial class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (Lookup (className)) { }
	}

	/// <summary>The engine's Java activity holder: currentActivity is the app's context.</summary>
	[AndroidJavaStandIn ("com.unity3d.player.UnityPlayer")]
	public class UnityPlayerActivity
	{
		public static readonly UnityPlayerActivity currentActivity = new UnityPlayerActivity ();
		public string getPackageName () { return Application.bundleIdentifier; }
	}
}
