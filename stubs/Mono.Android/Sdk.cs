// Stand-in for the Java SDK that the binding wraps, which can't be had here: the Java side of
// net/hockeyapp/android/metrics/Sender, a small persistence of telemetry files, and the three
// interfaces. Own code written from the binding's callers. Every call that the Sender makes to its
// own methods is virtual, so .NET overrides run.
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace Android.Runtime
{
	static class Sdk
	{
		const string Connection = "Ljava/net/HttpURLConnection;";
		const string SendSignature = "(" + Connection + "Ljava/io/File;Ljava/lang/String;)V";
		/// <summary>Never used by runs or tests: they set the custom server URL.</summary>
		const string DefaultServerUrl = "https://telemetry-collector.example/track";

		internal static void Define (JavaClass obj)
		{
			var persistence = Jvm.New (Jvm.Define ("net/hockeyapp/android/metrics/Persistence", obj).Name, new Persistence ());

			Jvm.Define ("net/hockeyapp/android/metrics/Sender", obj)
				.Def ("<init>()V", (self, args) => {
					self.Fields ["mWeakPersistence"] = Jvm.New ("java/lang/ref/WeakReference", new WeakReference (persistence));
					self.Fields ["mRequestCount"] = 0;
					return null;
				})
				.Def ("getCustomServerURL()Ljava/lang/String;", (self, args) => self.Fields.TryGetValue ("mCustomServerURL", out var url) ? url : Jvm.NewString (DefaultServerUrl))
				.Def ("setCustomServerURL(Ljava/lang/String;)V", (self, args) => self.Fields ["mCustomServerURL"] = args [0])
				.Def ("requestCount()I", (self, args) => self.Fields ["mRequestCount"])
				.Def ("triggerSending()V", (self, args) => Jvm.Invoke (self, "sendAvailableFiles", "()V"))
				.Def ("sendAvailableFiles()V", (self, args) => {
					// Sending runs on the calling thread in this stub, so requestCount is back to
					// its starting value when triggerSending returns; the SDK sends from a
					// background task.
					foreach (var path in PersistenceOf (self).Files ()) {
						var file = Jvm.New ("java/io/File", path);
						var data = Jvm.Invoke (self, "loadData", "(Ljava/io/File;)Ljava/lang/String;", file);
						if (data != null)
							Jvm.Invoke (self, "send", SendSignature, Jvm.Invoke (self, "createConnection", "()" + Connection), file, data);
					}
					return null;
				})
				.Def ("loadData(Ljava/io/File;)Ljava/lang/String;", (self, args) => {
					try {
						return Jvm.NewString (File.ReadAllText ((string) Native (args [0])));
					} catch (IOException e) {
						Log ("Could not read " + Native (args [0]) + ": " + e.Message);
						return null;
					}
				})
				.Def ("createConnection()" + Connection, (self, args) => Jvm.New ("java/net/HttpURLConnection", new HttpConnection ((string) Native (Jvm.Invoke (self, "getCustomServerURL", "()Ljava/lang/String;")))))
				.Def ("getWriter(" + Connection + ")Ljava/io/Writer;", (self, args) => Jvm.New ("java/io/Writer", new StreamWriter (((HttpConnection) Native (args [0])).Body, leaveOpen: true)))
				.Def ("triggerSendingForTesting" + SendSignature, (self, args) => Jvm.Invoke (self, "send", SendSignature, args))
				.Def ("send" + SendSignature, (self, args) => {
					self.Fields ["mRequestCount"] = (int) self.Fields ["mRequestCount"] + 1;
					try {
						using (var writer = (StreamWriter) Native (Jvm.Invoke (self, "getWriter", "(" + Connection + ")Ljava/io/Writer;", args [0])))
							writer.Write ((string) Native (args [2]));
						int code = ((HttpConnection) Native (args [0])).ResponseCode ();
						Jvm.Invoke (self, "onResponse", "(" + Connection + "ILjava/lang/String;Ljava/io/File;)V", args [0], code, args [2], args [1]);
					} catch (HttpRequestException e) {
						// The file stays for a later try.
						Log ("Could not send " + Native (args [1]) + ": " + e.Message);
					} finally {
						self.Fields ["mRequestCount"] = (int) self.Fields ["mRequestCount"] - 1;
					}
					return null;
				})
				.Def ("onResponse(" + Connection + "ILjava/lang/String;Ljava/io/File;)V", (self, args) => {
					int code = (int) args [1];
					if ((bool) Jvm.Invoke (self, "isExpected", "(I)Z", code)) {
						PersistenceOf (self).Delete ((string) Native (args [3]));
					} else if (!(bool) Jvm.Invoke (self, "isRecoverableError", "(I)Z", code)) {
						Jvm.Invoke (self, "onUnexpected", "(" + Connection + "ILjava/lang/StringBuilder;)V", args [0], code, Jvm.New ("java/lang/StringBuilder", new StringBuilder ()));
						PersistenceOf (self).Delete ((string) Native (args [3]));
					}
					return null;
				})
				.Def ("isExpected(I)Z", (self, args) => (int) args [0] >= 200 && (int) args [0] < 300)
				.Def ("isRecoverableError(I)Z", (self, args) => (int) args [0] == 408 || (int) args [0] == 429 || ((int) args [0] >= 500 && (int) args [0] < 600))
				.Def ("onUnexpected(" + Connection + "ILjava/lang/StringBuilder;)V", (self, args) => {
					Jvm.Invoke (self, "readResponse", "(" + Connection + "Ljava/lang/StringBuilder;)V", args [0], args [2]);
					Log ("Unexpected response code " + args [1] + ": " + Native (args [2]));
					return null;
				})
				.Def ("readResponse(" + Connection + "Ljava/lang/StringBuilder;)V", (self, args) => ((StringBuilder) Native (args [1])).Append (((HttpConnection) Native (args [0])).ResponseText ()));

			Jvm.Define ("net/hockeyapp/android/UpdateInfoListener", null).Def ("getCurrentVersionCode()I", Jvm.Abstract);
			Jvm.Define ("net/hockeyapp/android/FeedbackActivityInterface", null).Def ("getLayoutView()Landroid/view/View;", Jvm.Abstract);
			Jvm.Define ("net/hockeyapp/android/UpdateActivityInterface", null).Def ("getLayoutView()Landroid/view/View;", Jvm.Abstract);
		}

		static object Native (object instance)
		{
			return ((JavaInstance) instance)?.Native;
		}

		static Persistence PersistenceOf (JavaInstance sender)
		{
			var weak = (WeakReference) Native (sender.Fields ["mWeakPersistence"]);
			return (Persistence) Native (weak.Target);
		}

		static void Log (string message)
		{
			Console.Error.WriteLine ("Sender: " + message);
		}

		/// <summary>Telemetry files waiting to be sent, in the folder that TELEMETRY_DIR names.</summary>
		sealed class Persistence
		{
			/// <summary>
			/// Files come from TELEMETRY_DIR or a telemetry folder in the temp path, read on every
			/// call; the Android SDK does not read this variable.
			/// </summary>
			static string Folder => Environment.GetEnvironmentVariable ("TELEMETRY_DIR") ?? Path.Combine (Path.GetTempPath (), "telemetry");

			public string [] Files ()
			{
				var files = Directory.GetFiles (Directory.CreateDirectory (Folder).FullName);
				Array.Sort (files, StringComparer.Ordinal);
				return files;
			}

			public void Delete (string path)
			{
				File.Delete (path);
			}
		}

		/// <summary>A POST of what is written to Body, made when the response is first asked for.</summary>
		sealed class HttpConnection
		{
			static readonly HttpClient client = new HttpClient ();
			readonly string url;
			HttpResponseMessage response;

			public HttpConnection (string url)
			{
				this.url = url;
			}

			public MemoryStream Body { get; } = new MemoryStream ();

			public int ResponseCode ()
			{
				return (int) Response ().StatusCode;
			}

			public string ResponseText ()
			{
				return Response ().Content.ReadAsStringAsync ().GetAwaiter ().GetResult ();
			}

			HttpResponseMessage Response ()
			{
				if (response == null) {
					var content = new ByteArrayContent (Body.ToArray ());
					content.Headers.ContentType = new MediaTypeHeaderValue ("application/json");
					response = client.PostAsync (url, content).GetAwaiter ().GetResult ();
				}
				return response;
			}
		}
	}
}
