/*
 * Connects C# and Java for the UpdateInfoListener interface, whose one member reports the current
 * version code as an int. The invoker wraps a Java object and calls getCurrentVersionCode with
 * CallIntMethod. Java calls into a C# implementation through the handler named in the Register
 * attribute. The int crosses JNI directly, with no reference conversion.
 */
using System;

using Android.Runtime;

namespace HockeyApp
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='net.hockeyapp.android']/interface[@name='UpdateInfoListener']"
	[global::Android.Runtime.Register ("net/hockeyapp/android/UpdateInfoListener", "", "HockeyApp.IUpdateInfoListenerInvoker")]
	public interface IUpdateInfoListener : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		int CurrentVersionCode {
			[global::Android.Runtime.Register ("getCurrentVersionCode", "()I", "GetGetCurrentVersionCodeHandler:HockeyApp.IUpdateInfoListenerInvoker, GarviNex")]
			get;
		}
	}

	[global::Android.Runtime.Register ("net/hockeyapp/android/UpdateInfoListener", DoNotGenerateAcw=true)]
	internal class IUpdateInfoListenerInvoker : global::Java.Lang.Object, IUpdateInfoListener {

		static IntPtr java_class_ref;

		static IntPtr class_ref {
			// The class is looked up once and stored in java_class_ref.
			get { return JNIEnv.FindClass ("net/hockeyapp/android/UpdateInfoListener", ref java_class_ref); }
		}

		public IUpdateInfoListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		static Delegate cb_getCurrentVersionCode;
#pragma warning disable 0169
		/// <summary>
		/// Found only by name from the Register attribute on CurrentVersionCode. It wraps
		/// n_GetCurrentVersionCode once and keeps the delegate.
		/// </summary>
		static Delegate GetGetCurrentVersionCodeHandler ()
		{
			if (cb_getCurrentVersionCode == null)
				cb_getCurrentVersionCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCurrentVersionCode);
			return cb_getCurrentVersionCode;
		}
#pragma warning restore 0169

		static int n_GetCurrentVersionCode (IntPtr jnienv, IntPtr native__this)
		{
			// The caller's handle is borrowed, not taken over, so DoNotTransfer is used.
			global::HockeyApp.IUpdateInfoListener __this = global::Java.Lang.Object.GetObject<global::HockeyApp.IUpdateInfoListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CurrentVersionCode;
		}

		IntPtr id_getCurrentVersionCode;
		public unsafe int CurrentVersionCode {
			get {
				// The method ID is resolved on the first read through this wrapper and reused
				// after that.
				if (id_getCurrentVersionCode == IntPtr.Zero)
					id_getCurrentVersionCode = JNIEnv.GetMethodID (class_ref, "getCurrentVersionCode", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getCurrentVersionCode);
			}
		}
	}
}
