using System;

using Android.Runtime;
using Android.Views;

namespace HockeyApp
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='net.hockeyapp.android']/interface[@name='UpdateActivityInterface']"
	[global::Android.Runtime.Register ("net/hockeyapp/android/UpdateActivityInterface", "", "HockeyApp.IUpdateActivityInterfaceInvoker")]
	public interface IUpdateActivityInterface : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		/// <summary>
		/// Same contract as the feedback screen: Java calls getLayoutView with signature
		/// ()Landroid/view/View;, so renaming this property or its Register strings breaks that
		/// lookup.
		/// </summary>
		global::Android.Views.View LayoutView {
			[global::Android.Runtime.Register ("getLayoutView", "()Landroid/view/View;", "GetGetLayoutViewHandler:HockeyApp.IUpdateActivityInterfaceInvoker, GarviNex")]
			get;
		}
	}
}
