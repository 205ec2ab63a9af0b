using System;

using Android.Runtime;
using Android.Views;

namespace HockeyApp
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='net.hockeyapp.android']/interface[@name='FeedbackActivityInterface']"
	[global::Android.Runtime.Register ("net/hockeyapp/android/FeedbackActivityInterface", "", "HockeyApp.IFeedbackActivityInterfaceInvoker")]
	public interface IFeedbackActivityInterface : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		/// <summary>
		/// Java code calls getLayoutView through this binding, so the Register name, the
		/// ()Landroid/view/View; signature and the invoker handler must stay matched to the Java
		/// interface.
		/// </summary>
		global::Android.Views.View LayoutView {
			[global::Android.Runtime.Register ("getLayoutView", "()Landroid/view/View;", "GetGetLayoutViewHandler:HockeyApp.IFeedbackActivityInterfaceInvoker, GarviNex")]
			get;
		}
	}
}
