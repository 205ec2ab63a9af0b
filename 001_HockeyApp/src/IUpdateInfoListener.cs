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
}
