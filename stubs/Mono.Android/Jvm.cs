// Stand-in for the JVM behind Mono.Android: a table of references to Java-side objects, classes
// found by JNI name, method and field IDs, and the virtual dispatch that reaches .NET overrides
// through the [Register] connectors. Java-side classes are written in C# (see Sdk.cs).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Android.Runtime
{
	delegate object JavaMethod (JavaInstance self, object [] args);

	sealed class JavaInstance
	{
		public JavaInstance (JavaClass cls)
		{
			Class = cls;
		}

		public JavaClass Class { get; }
		public object Native { get; set; }
		/// <summary>
		/// Fields are kept by name alone, so a field that a subclass redeclares shares one slot
		/// with the superclass field. A JVM keeps the two apart.
		/// </summary>
		public Dictionary<string, object> Fields { get; } = new Dictionary<string, object> ();
		public Java.Lang.Object Peer { get; set; }
		/// <summary>Made for a .NET type: its methods may be overridden in .NET.</summary>
		public bool Generated { get; set; }
	}

	sealed class JavaClass
	{
		readonly Dictionary<string, JavaMethod> methods = new Dictionary<string, JavaMethod> ();

		public JavaClass (string name, JavaClass super)
		{
			Name = name;
			Super = super;
			Handle = Jvm.NewRef (this);
		}

		public string Name { get; }
		public JavaClass Super { get; }
		public IntPtr Handle { get; }

		public JavaClass Def (string nameAndSignature, JavaMethod body)
		{
			methods [nameAndSignature] = body;
			return this;
		}

		public JavaMethod Find (string name, string signature)
		{
			if (methods.TryGetValue (name + signature, out var body))
				return body;
			return Super?.Find (name, signature) ?? throw new MissingMethodException (Name, name + signature);
		}
	}

	static class Jvm
	{
		static readonly ConcurrentDictionary<IntPtr, object> refs = new ConcurrentDictionary<IntPtr, object> ();
		static readonly ConcurrentDictionary<(JavaClass, string, string), IntPtr> memberIds = new ConcurrentDictionary<(JavaClass, string, string), IntPtr> ();
		static readonly ConcurrentDictionary<IntPtr, (string Name, string Signature)> members = new ConcurrentDictionary<IntPtr, (string, string)> ();
		static readonly ConcurrentDictionary<(Type, string), Delegate> handlers = new ConcurrentDictionary<(Type, string), Delegate> ();
		static readonly Dictionary<string, JavaClass> classes = new Dictionary<string, JavaClass> ();
		static long next;

		internal static readonly JavaMethod Abstract = (self, args) => throw new InvalidOperationException ("AbstractMethodError");

		static Jvm ()
		{
			var obj = Define ("java/lang/Object", null)
				.Def ("<init>()V", (self, args) => null)
				.Def ("toString()Ljava/lang/String;", (self, args) => NewString (self.Native?.ToString () ?? self.Class.Name + "@" + self.GetHashCode ().ToString ("x")));
			foreach (var name in new [] { "java/lang/String", "java/lang/StringBuilder", "java/lang/ref/WeakReference", "java/io/File", "java/io/Writer", "java/net/HttpURLConnection", "android/view/View" })
				Define (name, obj);
			Sdk.Define (obj);
		}

		internal static JavaClass Define (string name, JavaClass super)
		{
			return classes [name] = new JavaClass (name, super);
		}

		internal static JavaClass Class (string name)
		{
			return classes.TryGetValue (name, out var cls) ? cls : throw new TypeLoadException ("NoClassDefFoundError: " + name);
		}

		internal static IntPtr NewRef (object value)
		{
			if (value == null)
				return IntPtr.Zero;
			var handle = (IntPtr) Interlocked.Increment (ref next);
			refs [handle] = value;
			return handle;
		}

		internal static object Deref (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			return refs.TryGetValue (handle, out var value) ? value : throw new ArgumentException ("Invalid JNI handle " + handle);
		}

		internal static JavaInstance Get (IntPtr handle)
		{
			return (JavaInstance) Deref (handle);
		}

		internal static void DeleteRef (IntPtr handle)
		{
			refs.TryRemove (handle, out _);
		}

		internal static JavaInstance New (string className, object native)
		{
			return new JavaInstance (Class (className)) { Native = native };
		}

		internal static JavaInstance NewString (string text)
		{
			return text == null ? null : New ("java/lang/String", text);
		}

		internal static IntPtr MemberId (JavaClass cls, string name, string signature)
		{
			return memberIds.GetOrAdd ((cls, name, signature), key => {
				var id = (IntPtr) Interlocked.Increment (ref next);
				members [id] = (name, signature);
				return id;
			});
		}

		internal static (string Name, string Signature) Member (IntPtr id)
		{
			return members [id];
		}

		/// <summary>One letter a parameter: 'L' for an object, else its primitive's letter.</summary>
		internal static List<char> Parameters (string signature)
		{
			var kinds = new List<char> ();
			for (int i = 1; signature [i] != ')'; i++) {
				kinds.Add (signature [i]);
				if (signature [i] == 'L')
					i = signature.IndexOf (';', i);
			}
			return kinds;
		}

		/// <summary>
		/// A virtual call. On an object made for a .NET type, a [Register] connector found for the
		/// method on the peer's type, bases or interfaces takes the call into .NET; otherwise the
		/// Java-side code runs.
		/// </summary>
		internal static object Invoke (JavaInstance self, string name, string signature, params object [] args)
		{
			var handler = self.Generated && self.Peer != null ? Handler (self.Peer.GetType (), name, signature) : null;
			if (handler == null)
				return self.Class.Find (name, signature) (self, args);

			var kinds = Parameters (signature);
			var native = new object [args.Length + 2];
			// The JNIEnv pointer handed to a connector's delegate is always zero here, where the
			// JVM passes the calling thread's JNIEnv.
			native [0] = IntPtr.Zero;
			native [1] = NewRef (self);
			for (int i = 0; i < args.Length; i++)
				native [i + 2] = kinds [i] == 'L' ? NewRef (args [i]) : args [i];
			try {
				var result = handler.Method.Invoke (handler.Target, BindingFlags.DoNotWrapExceptions, null, native, null);
				if (signature [signature.IndexOf (')') + 1] != 'L')
					return result;
				var returned = Get ((IntPtr) result);
				DeleteRef ((IntPtr) result);
				return returned;
			} finally {
				for (int i = 1; i < native.Length; i++)
					if (native [i] is IntPtr handle)
						DeleteRef (handle);
			}
		}

		static Delegate Handler (Type type, string name, string signature)
		{
			return handlers.GetOrAdd ((type, name + signature), key => {
				var chain = new List<Type> ();
				for (var t = type; t != null; t = t.BaseType)
					chain.Add (t);
				foreach (var t in chain.Concat (type.GetInterfaces ()))
					foreach (var method in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						var register = method.GetCustomAttribute<RegisterAttribute> (false);
						if (register == null || register.Name != name || register.Signature != signature)
							continue;
						var connector = register.Connector.Split (':');
						var declaring = connector.Length > 1 ? Type.GetType (connector [1], true) : t;
						var getHandler = declaring.GetMethod (connector [0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
						return (Delegate) getHandler.Invoke (null, null);
					}
				return null;
			});
		}
	}
}
