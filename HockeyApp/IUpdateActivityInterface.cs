/*
 * Bridges the Java UpdateActivityInterface, a single getter for a layout View, in both directions.
 * Managed callers use the invoker, which wraps a Java handle and calls getLayoutView through JNI.
 * Java callers are routed by the Register attribute to GetGetLayoutViewHandler, whose delegate
 * runs n_GetLayoutView against the C# implementation. Lookups are stored in fields so that JNI
 * resolves each one only once.
 */
using System;

using Android.Runtime;
using Android.Views;

namespace HockeyApp
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='net.hockeyapp.android']/interface[@name='UpdateActivityInterface']"
	[global::Android.Runtime.Register ("net/hockeyapp/android/UpdateActivityInterface", "", "HockeyApp.IUpdateActivityInterfaceInvoker")]
	public interface IUpdateActivityInterface : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		global::Android.Views.View LayoutView {
			[global::Android.Runtime.Register ("getLayoutView", "()Landroid/view/View;", "GetGetLayoutViewHandler:HockeyApp.IUpdateActivityInterfaceInvoker, GarviNex")]
			get;
		}
	}

	[global::Android.Runtime.Register ("net/hockeyapp/android/UpdateActivityInterface", DoNotGenerateAcw=true)]
	internal class IUpdateActivityInterfaceInvoker : global::Java.Lang.Object, IUpdateActivityInterface {

		static IntPtr java_class_ref;

		static IntPtr class_ref {
			// Passing java_class_ref by reference lets FindClass store the class on the first
			// lookup and reuse it on later ones.
			get { return JNIEnv.FindClass ("net/hockeyapp/android/UpdateActivityInterface", ref java_class_ref); }
		}

		public IUpdateActivityInterfaceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		static Delegate cb_getLayoutView;
#pragma warning disable 0169
		/// <summary>
		/// This is referenced only by the string in the Register attribute. It creates the native
		/// callback delegate on the first request.
		/// </summary>
		static Delegate GetGetLayoutViewHandler ()
		{
			if (cb_getLayoutView == null)
				cb_getLayoutView = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLayoutView);
			return cb_getLayoutView;
		}
#pragma warning restore 0169

		static IntPtr n_GetLayoutView (IntPtr jnienv, IntPtr native__this)
		{
			// The handle comes from Java and stays owned there, hence DoNotTransfer.
			global::HockeyApp.IUpdateActivityInterface __this = global::Java.Lang.Object.GetObject<global::HockeyApp.IUpdateActivityInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LayoutView);
		}

		IntPtr id_getLayoutView;
		public unsafe global::Android.Views.View LayoutView {
			get {
				// The ID is cached per instance, so it is looked up the first time this getter
				// runs on each wrapper.
				if (id_getLayoutView == IntPtr.Zero)
					id_getLayoutView = JNIEnv.GetMethodID (class_ref, "getLayoutView", "()Landroid/view/View;");
				// The wrapper takes over the local reference returned by CallObjectMethod.
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod (Handle, id_getLayoutView), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
