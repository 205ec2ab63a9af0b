/*
 * Tests the Java-bound HockeyApp Sender and interface implementations through the Android binding.
 * TELEMETRY_DIR points the sender at a temporary folder, and LocalServer serves that folder and
 * records request bodies. TestSender targets a local URL, wraps LoadData output in brackets, and
 * logs unexpected responses. InterfaceTests calls interface methods by JNI on a managed object's
 * handle.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Runtime;
using HockeyApp;
using HockeyApp.Metrics;
using Stubs;
using Xunit;

namespace Tests
{
    public class SenderTests : IDisposable
    {
        readonly string folder = Directory.CreateTempSubdirectory("telemetry").FullName;
        readonly LocalServer server;

        public SenderTests()
        {
            Environment.SetEnvironmentVariable("TELEMETRY_DIR", folder);
            server = new LocalServer(folder);
        }

        public void Dispose()
        {
            server.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Subclass whose overrides let tests see both the Java callbacks and their results.
        /// </summary>
        class TestSender : Sender
        {
            public readonly List<string> Unexpected = new List<string>();

            public TestSender(string url)
            {
                CustomServerURL = url;
            }

            public int Run()
            {
                TriggerSending();
                // Sending is triggered first, so the returned count is read after it; the test
                // expects 0.
                return RequestCount();
            }

            protected override string LoadData(Java.IO.File p0)
            {
                // The brackets show in the sent body, which proves Java called this override and
                // the base call returned the file's contents.
                return "[" + base.LoadData(p0) + "]";
            }

            protected override void OnUnexpected(Java.Net.HttpURLConnection p0, int p1, Java.Lang.StringBuilder p2)
            {
                base.OnUnexpected(p0, p1, p2);
                // Records the status and the body read by the base call, for example "400 answered
                // 400".
                Unexpected.Add(p1 + " " + p2);
            }
        }

        void Store(params string[] names)
        {
            foreach (var name in names)
                File.WriteAllText(Path.Combine(folder, name), "{\"event\":\"" + name + "\"}");
        }

        [Fact]
        public void TriggerSending_SendsStoredFilesAndDeletesThem()
        {
            Store("a.json", "b.json");

            Assert.Equal(0, new TestSender(server.Url + "track").Run());

            // Split on quotes takes the event name: "[{\"event\":\"a.json\"}]" splits into "[{",
            // "event", ":", "a.json", "}]", and index 3 is "a.json".
            Assert.Equal(new[] { "a.json", "b.json" }, server.Received.Select(body => body.Split('"')[3]));
            Assert.Empty(Directory.GetFiles(folder));
        }

        [Fact]
        public void Override_IsCalledFromJava_AndItsBaseReachesJava()
        {
            Store("a.json");

            new TestSender(server.Url + "track").Run();

            Assert.Equal("[{\"event\":\"a.json\"}]", Assert.Single(server.Received));
        }

        [Theory]
        [InlineData(503, true, null)]
        [InlineData(400, false, "400 answered 400")]
        public void Response_RecoverableKeepsFile_UnexpectedDropsItAndReadsBody(int status, bool kept, string unexpected)
        {
            Store("a.json");
            // The status query asks the server to answer with this code; 503 should keep the file,
            // while 400 should drop it and reach OnUnexpected.
            var sender = new TestSender(server.Url + "track?status=" + status);

            sender.Run();

            Assert.Equal(kept, File.Exists(Path.Combine(folder, "a.json")));
            Assert.Equal(unexpected == null ? new string[0] : new[] { unexpected }, sender.Unexpected);
        }
    }

    public class InterfaceTests
    {
        /// <summary>
        /// Implements three Java interfaces in one managed object, so JNI calls can reach its
        /// members.
        /// </summary>
        class App : Java.Lang.Object, IUpdateInfoListener, IFeedbackActivityInterface, IUpdateActivityInterface
        {
            public int CurrentVersionCode => 42;
            public Android.Views.View LayoutView { get; } = new Android.Views.View();
        }

        static IntPtr Method(string javaInterface, string name, string signature)
        {
            // FindClass takes this reference by ref; it starts as zero.
            IntPtr cls = IntPtr.Zero;
            return JNIEnv.GetMethodID(JNIEnv.FindClass(javaInterface, ref cls), name, signature);
        }

        [Fact]
        public void UpdateInfoListener_GetCurrentVersionCodeFromJava()
        {
            var app = new App();

            // "()I" is the JNI signature of a no-argument method returning int, which should reach
            // CurrentVersionCode.
            Assert.Equal(42, JNIEnv.CallIntMethod(app.Handle, Method("net/hockeyapp/android/UpdateInfoListener", "getCurrentVersionCode", "()I")));
        }

        [Theory]
        [InlineData("net/hockeyapp/android/FeedbackActivityInterface")]
        [InlineData("net/hockeyapp/android/UpdateActivityInterface")]
        public unsafe void ActivityInterface_GetLayoutViewFromJava(string javaInterface)
        {
            var app = new App();

            var view = JNIEnv.CallObjectMethod(app.Handle, Method(javaInterface, "getLayoutView", "()Landroid/view/View;"));

            // TransferLocalRef gives the local reference to the wrapper; Same expects the original
            // managed view back.
            Assert.Same(app.LayoutView, Java.Lang.Object.GetObject<Android.Views.View>(view, JniHandleOwnership.TransferLocalRef));
        }
    }
}
