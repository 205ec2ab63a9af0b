/*
 * Lets C# and Java share an object that implements the Java FeedbackActivityInterface, whose only
 * member returns a layout View. C# calls reach Java through the invoker's LayoutView getter. Java
 * calls reach a C# implementation through the handler named in the Register attribute, which binds
 * n_GetLayoutView. The class reference, the method ID and the callback delegate are each looked up
 * on first use and then cached.
 */
using System;

using Android.Runtime;
using Android.Views;

namespace HockeyApp
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='net.hockeyapp.android']/interface[@name='FeedbackActivityInterface']"
	[global::Android.Runtime.Register ("net/hockeyapp/android/FeedbackActivityInterface", "", "HockeyApp.IFeedbackActivityInterfaceInvoker")]
	public interface IFeedbackActivityInterface : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		global::Android.Views.View LayoutView {
			[global::Android.Runtime.Register ("getLayoutView", "()Landroid/view/View;", "GetGetLayoutViewHandler:HockeyApp.IFeedbackActivityInterfaceInvoker, GarviNex")]
			get;
		}
	}

	[global::Android.Runtime.Register ("net/hockeyapp/android/FeedbackActivityInterface", DoNotGenerateAcw=true)]
	internal class IFeedbackActivityInterfaceInvoker : global::Java.Lang.Object, IFeedbackActivityInterface {

		static IntPtr java_class_ref;

		static IntPtr class_ref {
			// FindClass fills java_class_ref on the first call and returns the stored reference
			// after that.
			get { return JNIEnv.FindClass ("net/hockeyapp/android/FeedbackActivityInterface", ref java_class_ref); }
		}

		public IFeedbackActivityInterfaceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		static Delegate cb_getLayoutView;
#pragma warning disable 0169
		/// <summary>
		/// Nothing in C# calls this method; it is reached only through its name in the interface's
		/// Register attribute. The delegate is built once and kept in cb_getLayoutView.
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
			// DoNotTransfer is used because the handle still belongs to the Java caller. The View
			// is returned as a new local reference for Java to use.
			global::HockeyApp.IFeedbackActivityInterface __this = global::Java.Lang.Object.GetObject<global::HockeyApp.IFeedbackActivityInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LayoutView);
		}

		IntPtr id_getLayoutView;
		public unsafe global::Android.Views.View LayoutView {
			get {
				if (id_getLayoutView == IntPtr.Zero)
					id_getLayoutView = JNIEnv.GetMethodID (class_ref, "getLayoutView", "()Landroid/view/View;");
				// TransferLocalRef gives the wrapper ownership of the local reference returned by
				// the call.
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod (Handle, id_getLayoutView), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
