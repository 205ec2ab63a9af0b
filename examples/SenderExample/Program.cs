// Plays the app and the Java side of the binding, against the stand-ins in stubs/: a Sender
// subclass sends the stored telemetry files to the local collector, and the app's implementations
// of the three interfaces are called as Java calls them.
using System;
using System.IO;
using System.Linq;
using Android.Runtime;
using HockeyApp;
using HockeyApp.Metrics;

namespace SenderExample
{
	class AppSender : Sender
	{
		public AppSender (string url)
		{
			CustomServerURL = url;
		}

		/// <summary>
		/// Against the stub Sender, every file is sent before TriggerSending returns, and send
		/// lowers the count again in a finally block, so this prints 0.
		/// </summary>
		public void Run ()
		{
			TriggerSending ();
			Console.WriteLine ("requests under way: " + RequestCount ());
		}

		/// <summary>
		/// Java's onResponse reaches this override through the Register connector. With the stub
		/// Sender, the base call answers true for 200 to 299.
		/// </summary>
		protected override bool IsExpected (int p0)
		{
			Console.WriteLine ("Java asked IsExpected (" + p0 + ")");
			return base.IsExpected (p0);
		}

		/// <summary>
		/// The base runs first so that, with the stub's Java side, p2 already holds the reply text
		/// when it is printed.
		/// </summary>
		protected override void OnUnexpected (Java.Net.HttpURLConnection p0, int p1, Java.Lang.StringBuilder p2)
		{
			base.OnUnexpected (p0, p1, p2);
			Console.WriteLine ("unexpected " + p1 + ", the server said: " + p2);
		}
	}

	class App : Java.Lang.Object, IUpdateInfoListener, IFeedbackActivityInterface, IUpdateActivityInterface
	{
		public int CurrentVersionCode => 42;
		public Android.Views.View LayoutView { get; } = new Android.Views.View ();
	}

	static class Program
	{
		/// <summary>
		/// The method is unsafe because the JNIEnv call methods take JValue* parameters, even when
		/// those are left at their default.
		/// </summary>
		static unsafe void Main ()
		{
			var folder = Directory.CreateTempSubdirectory ("telemetry").FullName;
			Environment.SetEnvironmentVariable ("TELEMETRY_DIR", folder);
			using var server = new Stubs.LocalServer (folder);

			// Each round sends every file still in the folder, asking for that round's status. In
			// the 503 round, event-503 is kept because 5xx is recoverable. In the 200 round,
			// event-503 is sent again with event-200, and both are deleted. In the 400 round,
			// event-400 is deleted after OnUnexpected.
			foreach (var status in new [] { 503, 200, 400 }) {
				File.WriteAllText (Path.Combine (folder, "event-" + status + ".json"), "{\"name\":\"event-" + status + "\"}");
				Console.WriteLine ("-- collector answers " + status);
				new AppSender (server.Url + "track?status=" + status).Run ();
				Console.WriteLine ("received: " + string.Join (", ", server.Received));
				Console.WriteLine ("kept: " + string.Join (", ", Directory.GetFiles (folder).Select (Path.GetFileName)));
			}

			var app = new App ();
			IntPtr listener = IntPtr.Zero, feedback = IntPtr.Zero, update = IntPtr.Zero;
			var versionCode = JNIEnv.GetMethodID (JNIEnv.FindClass ("net/hockeyapp/android/UpdateInfoListener", ref listener), "getCurrentVersionCode", "()I");
			Console.WriteLine ("version code from Java: " + JNIEnv.CallIntMethod (app.Handle, versionCode));
			foreach (var name in new [] { "net/hockeyapp/android/FeedbackActivityInterface", "net/hockeyapp/android/UpdateActivityInterface" }) {
				IntPtr cls = IntPtr.Zero;
				var view = JNIEnv.CallObjectMethod (app.Handle, JNIEnv.GetMethodID (JNIEnv.FindClass (name, ref cls), "getLayoutView", "()Landroid/view/View;"));
				// TransferLocalRef lets GetObject drop the returned local reference. The app's
				// View is already the peer of that Java object, so the same instance comes back
				// and this prints True.
				Console.WriteLine (name + ".getLayoutView is the app's View: " + (Java.Lang.Object.GetObject<Android.Views.View> (view, JniHandleOwnership.TransferLocalRef) == app.LayoutView));
			}
			Directory.Delete (folder, true);
		}
	}
}
