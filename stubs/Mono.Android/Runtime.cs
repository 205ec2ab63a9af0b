// Stand-in for Android.Runtime of Mono.Android (the Xamarin.Android runtime), which can't be had
// here. Only the members that the binding and its apps call; the JVM behind them is in Jvm.cs.
using System;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor | AttributeTargets.Field)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public RegisterAttribute (string name, string signature, string connector) : this (name)
		{
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }
		public string Signature { get; }
		public string Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	/// <summary>
	/// This enum has only two members; Mono.Android's enum also has TransferGlobalRef.
	/// </summary>
	public enum JniHandleOwnership
	{
		DoNotTransfer,
		TransferLocalRef,
	}

	/// <summary>
	/// This struct holds only a reference and an int, unlike Mono.Android's JValue, which also
	/// holds long, float and double values. Call reads every primitive except Z as an int.
	/// </summary>
	public struct JValue
	{
		internal readonly IntPtr l;
		internal readonly int i;

		public JValue (IntPtr value)
		{
			l = value;
			i = 0;
		}

		public JValue (int value)
		{
			l = IntPtr.Zero;
			i = value;
		}

		public JValue (IJavaObject value) : this (value == null ? IntPtr.Zero : value.Handle)
		{
		}
	}

	public static class JNINativeWrapper
	{
		// The runtime wraps the delegate to hand .NET exceptions to Java; here they pass through.
		public static Delegate CreateDelegate (Delegate dlg)
		{
			return dlg;
		}
	}

	/// <summary>
	/// Handles are keys into the JVM's table of references. A null jclass means a virtual call.
	/// </summary>
	public static unsafe class JNIEnv
	{
		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = Jvm.Class (classname).Handle;
			return cachedJniClassHandle;
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature)
		{
			var cls = (JavaClass) Jvm.Deref (kls);
			// A missing method throws System.MissingMethodException from Find here, rather than
			// JNI's NoSuchMethodError.
			cls.Find (name, signature);
			return Jvm.MemberId (cls, name, signature);
		}

		/// <summary>
		/// Any field name gets an ID without a check, whereas JNI's GetFieldID fails with
		/// NoSuchFieldError for a field the class lacks.
		/// </summary>
		public static IntPtr GetFieldID (IntPtr kls, string name, string signature)
		{
			return Jvm.MemberId ((JavaClass) Jvm.Deref (kls), name, signature);
		}

		public static IntPtr GetObjectField (IntPtr jobject, IntPtr jfieldID)
		{
			Jvm.Get (jobject).Fields.TryGetValue (Jvm.Member (jfieldID).Name, out var value);
			return Jvm.NewRef (value as JavaInstance);
		}

		public static void SetField (IntPtr jobject, IntPtr jfieldID, IntPtr val)
		{
			Jvm.Get (jobject).Fields [Jvm.Member (jfieldID).Name] = Jvm.Get (val);
		}

		static object Call (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			var (name, sig) = Jvm.Member (jmethod);
			var kinds = Jvm.Parameters (sig);
			var args = kinds.Select ((kind, n) => kind == 'L' ? Jvm.Get (parms [n].l) : kind == 'Z' ? (object) (parms [n].i != 0) : parms [n].i).ToArray ();
			var self = Jvm.Get (jobject);
			if (jclass == IntPtr.Zero)
				return Jvm.Invoke (self, name, sig, args);
			return ((JavaClass) Jvm.Deref (jclass)).Find (name, sig) (self, args);
		}

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms = null)
		{
			return Jvm.NewRef ((JavaInstance) Call (jobject, IntPtr.Zero, jmethod, parms));
		}

		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms = null)
		{
			return Jvm.NewRef ((JavaInstance) Call (jobject, jclass, jmethod, parms));
		}

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms = null)
		{
			Call (jobject, IntPtr.Zero, jmethod, parms);
		}

		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms = null)
		{
			Call (jobject, jclass, jmethod, parms);
		}

		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod)
		{
			return (int) Call (jobject, IntPtr.Zero, jmethod, null);
		}

		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod)
		{
			return (int) Call (jobject, jclass, jmethod, null);
		}

		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return (bool) Call (jobject, IntPtr.Zero, jmethod, parms);
		}

		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return (bool) Call (jobject, jclass, jmethod, parms);
		}

		public static IntPtr NewString (string text)
		{
			return Jvm.NewRef (Jvm.NewString (text));
		}

		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			var text = (string) Jvm.Get (value)?.Native;
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteLocalRef (value);
			return text;
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value)
		{
			return value == null ? IntPtr.Zero : Jvm.NewRef (Jvm.Get (value.Handle));
		}

		public static void DeleteLocalRef (IntPtr handle)
		{
			Jvm.DeleteRef (handle);
		}

		/// <summary>
		/// The Java object of a .NET type stands for the Java class generated for it, unless the
		/// type is itself a bound Java class.
		/// </summary>
		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature)
		{
			var bound = type;
			while (bound.GetCustomAttribute<RegisterAttribute> (false) == null)
				bound = bound.BaseType;
			return Jvm.NewRef (new JavaInstance (Jvm.Class (bound.GetCustomAttribute<RegisterAttribute> (false).Name)) { Generated = bound != type });
		}

		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId)
		{
			return Jvm.NewRef (new JavaInstance ((JavaClass) Jvm.Deref (jclass)));
		}

		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature)
		{
			var self = Jvm.Get (instance);
			self.Class.Find ("<init>", jniCtorSignature) (self, new object [0]);
		}

		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId)
		{
			var self = Jvm.Get (instance);
			self.Class.Find ("<init>", Jvm.Member (constructorId).Signature) (self, new object [0]);
		}
	}
}
