// Stand-in for the Java wrapper classes of Mono.Android (Java.Lang.Object and the few Java types
// that the binding names). Only the members that the binding and its apps call.
using System;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Object", DoNotGenerateAcw=true)]
	public class Object : IJavaObject
	{
		static IntPtr class_ref;
		static IntPtr id_toString;

		/// <summary>For .NET classes that extend a Java class or implement a Java interface.</summary>
		public Object ()
		{
			SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, "()V");
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		public IntPtr Handle { get; private set; }

		protected virtual IntPtr ThresholdClass {
			get { return JNIEnv.FindClass ("java/lang/Object", ref class_ref); }
		}

		protected virtual Type ThresholdType {
			get { return typeof (Object); }
		}

		/// <summary>
		/// Keeps the given reference, or a new one of its own when the caller keeps the given one.
		/// The first wrapper of a Java object becomes its peer.
		/// </summary>
		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			if (value == IntPtr.Zero)
				return;
			Handle = transfer == JniHandleOwnership.TransferLocalRef ? value : Jvm.NewRef (Jvm.Get (value));
			var target = Jvm.Get (Handle);
			target.Peer = target.Peer ?? this;
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return GetObject<T> (handle, transfer);
		}

		/// <summary>
		/// The peer of the handle's object, else a new wrapper; an interface is wrapped by the
		/// invoker type that its Register names.
		/// </summary>
		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			if (handle == IntPtr.Zero)
				return null;
			if (Jvm.Get (handle).Peer is T peer) {
				if (transfer == JniHandleOwnership.TransferLocalRef)
					JNIEnv.DeleteLocalRef (handle);
				return peer;
			}
			var type = typeof (T);
			if (type.IsInterface)
				type = type.Assembly.GetType (type.GetCustomAttribute<RegisterAttribute> ().Connector, true);
			return (T) Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object [] { handle, transfer }, null);
		}

		public override unsafe string ToString ()
		{
			if (id_toString == IntPtr.Zero)
				id_toString = JNIEnv.GetMethodID (JNIEnv.FindClass ("java/lang/Object", ref class_ref), "toString", "()Ljava/lang/String;");
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_toString), JniHandleOwnership.TransferLocalRef);
		}

		public void Dispose ()
		{
			if (Handle == IntPtr.Zero)
				return;
			var target = Jvm.Get (Handle);
			if (target.Peer == this)
				target.Peer = null;
			JNIEnv.DeleteLocalRef (Handle);
			Handle = IntPtr.Zero;
		}
	}

	[Register ("java/lang/StringBuilder", DoNotGenerateAcw=true)]
	public sealed class StringBuilder : Object
	{
		public StringBuilder (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}

namespace Java.Lang.Ref
{
	[Register ("java/lang/ref/WeakReference", DoNotGenerateAcw=true)]
	public class WeakReference : Java.Lang.Object
	{
		public WeakReference (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}

namespace Java.IO
{
	[Register ("java/io/File", DoNotGenerateAcw=true)]
	public class File : Java.Lang.Object
	{
		public File (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}

	[Register ("java/io/Writer", DoNotGenerateAcw=true)]
	public class Writer : Java.Lang.Object
	{
		protected Writer (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}

namespace Java.Net
{
	[Register ("java/net/HttpURLConnection", DoNotGenerateAcw=true)]
	public class HttpURLConnection : Java.Lang.Object
	{
		protected HttpURLConnection (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}

namespace Android.Views
{
	[Register ("android/view/View", DoNotGenerateAcw=true)]
	public class View : Java.Lang.Object
	{
		public View ()
		{
		}

		public View (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}
