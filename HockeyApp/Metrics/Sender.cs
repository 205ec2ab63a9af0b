/*
 * Binds a Java sender class so .NET code can call it and subclass it. Each wrapped member looks up
 * a JNI method or field ID on first use, caches it in a static field, and calls Java through the
 * instance Handle. When the runtime type is a subclass, the call goes non-virtually to Sender's
 * own Java implementation. In the other direction, each Get...Handler builds and caches a delegate
 * to an n_ method. Java invokes that method, which wraps the raw JNI arguments and calls the
 * virtual .NET member, so a .NET override runs when Java calls it. All IDs and delegates are
 * static and shared by every instance.
 */
using System;
using Android.Runtime;

namespace HockeyApp.Metrics
{
	[global::Android.Runtime.Register ("net/hockeyapp/android/metrics/Sender", DoNotGenerateAcw=true)]
	public partial class Sender : global::Java.Lang.Object
	{
		/// <summary>
		/// Cached JNI field ID of the Java mWeakPersistence field. IntPtr.Zero means it has not
		/// been looked up yet, and both accessors of MWeakPersistence fill it on first use.
		/// </summary>
		static IntPtr mWeakPersistence_jfieldId;

		/// <summary>
		/// Holds the Java class handle. JNIEnv.FindClass fills it through the ref argument in
		/// class_ref, so the class is resolved once and later reads reuse it.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Cached ID of the parameterless Java constructor, used only when the object being built
		/// is exactly Sender and not a subclass.
		/// </summary>
		static IntPtr id_ctor;

		/// <summary>
		/// Exposes the Java field directly rather than through a Java getter. Each read returns a
		/// managed wrapper around whatever WeakReference the field currently holds.
		/// </summary>
		[Register ("mWeakPersistence")]
		protected Java.Lang.Ref.WeakReference MWeakPersistence {
			get {
				// The field ID is looked up lazily. Two threads may both do the lookup, but JNI
				// returns the same ID for the same class and field, so either result can be
				// stored.
				if (mWeakPersistence_jfieldId == IntPtr.Zero)
					mWeakPersistence_jfieldId = JNIEnv.GetFieldID (class_ref, "mWeakPersistence", "Ljava/lang/ref/WeakReference;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mWeakPersistence_jfieldId);
				// TransferLocalRef hands the local reference returned by GetObjectField to the
				// wrapper, which becomes responsible for releasing it.
				return global::Java.Lang.Object.GetObject<Java.Lang.Ref.WeakReference> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mWeakPersistence_jfieldId == IntPtr.Zero)
					mWeakPersistence_jfieldId = JNIEnv.GetFieldID (class_ref, "mWeakPersistence", "Ljava/lang/ref/WeakReference;");

				// Makes a local JNI reference for the value. The Java field keeps its own
				// reference after SetField, so the local one is needed only for the call.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mWeakPersistence_jfieldId, native_value);
				} finally {
					// Deleting in finally frees the local reference even when SetField throws, so
					// repeated sets do not pile up local references.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Resolves the Java class on first access and returns the cached handle afterwards. Every
		/// method and field ID lookup in this class goes through it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/hockeyapp/android/metrics/Sender", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and .NET type this wrapper binds.
		/// Each wrapped method compares GetType() with ThresholdType to choose virtual or
		/// non-virtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Sender); }
		}

		/// <summary>
		/// Used to wrap a Java object that already exists. The transfer argument says whether the
		/// wrapper takes over the given reference.
		/// </summary>
		protected Sender (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.hockeyapp.android.metrics']/class[@name='Sender']/constructor[@name='Sender' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		protected unsafe Sender () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already attached, for instance when an
			// existing Java instance is being wrapped. In that case no new Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a .NET subclass, the Java object is created from the subclass's own Java
				// type, found through GetType(). This is what lets Java calls to overridden
				// methods reach the managed overrides.
				if (GetType () != typeof (Sender)) {
					// The handle is set between StartCreateInstance and FinishCreateInstance. That
					// ties the managed object to the Java object before the Java constructor runs.
					SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Exact Sender: uses the cached constructor ID of the bound Java class, looking it
				// up only on first construction.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android.metrics']/class[@name='Sender']/method[@name='getCustomServerURL' and count(parameter)=0]"
		protected virtual unsafe string CustomServerURL {
			// The getter and the setter each map to their own Java accessor. Each can be
			// overridden from .NET through the handler named in its Register attribute.
			[Register ("getCustomServerURL", "()Ljava/lang/String;", "GetGetCustomServerURLHandler")]
			get {
				if (id_getCustomServerURL == IntPtr.Zero)
					id_getCustomServerURL = JNIEnv.GetMethodID (class_ref, "getCustomServerURL", "()Ljava/lang/String;");
				try {

					// An exact Sender dispatches virtually. For a subclass, a virtual call would
					// land in the Java override, which routes back into the .NET override. Calling
					// Sender's Java method non-virtually lets base.CustomServerURL inside an
					// override run the Java code instead of looping. The method ID for this path
					// is looked up again on every call rather than cached.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getCustomServerURL), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCustomServerURL", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setCustomServerURL", "(Ljava/lang/String;)V", "GetSetCustomServerURL_Ljava_lang_String_Handler")]
			set {
				if (id_setCustomServerURL_Ljava_lang_String_ == IntPtr.Zero)
					id_setCustomServerURL_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCustomServerURL", "(Ljava/lang/String;)V");
				// NewString makes a local reference to a Java copy of the string. The finally
				// block frees it after the call, even when the call throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// One JValue slot on the stack holds the single string argument, matching the
					// (Ljava/lang/String;)V signature.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setCustomServerURL_Ljava_lang_String_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCustomServerURL", "(Ljava/lang/String;)V"), __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_getCustomServerURL;
		/// <summary>
		/// Entry point Java invokes for getCustomServerURL. It finds the managed object for the
		/// Java this without taking ownership of the reference, reads the virtual property, and
		/// returns a new local Java string to the caller.
		/// </summary>
		static IntPtr n_GetCustomServerURL (IntPtr jnienv, IntPtr native__this)
		{
			global::HockeyApp.Metrics.Sender __this = global::Java.Lang.Object.GetObject<global::HockeyApp.Metrics.Sender> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.CustomServerURL);
		}

#pragma warning disable 0169
		/// <summary>
		/// Found by name from the Register attribute on the getter. Builds the wrapped delegate on
		/// the first call and returns the cached one afterwards.
		/// </summary>
		static Delegate GetGetCustomServerURLHandler ()
		{
			if (cb_getCustomServerURL == null)
				cb_getCustomServerURL = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCustomServerURL);
			return cb_getCustomServerURL;
		}
#pragma warning restore 0169

		static Delegate cb_setCustomServerURL_Ljava_lang_String_;
		/// <summary>
		/// Java setter entry point. The incoming string reference belongs to the Java caller, so it
		/// is read with DoNotTransfer and then assigned through the virtual property.
		/// </summary>
		static void n_SetCustomServerURL_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::HockeyApp.Metrics.Sender __this = global::Java.Lang.Object.GetObject<global::HockeyApp.Metrics.Sender> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CustomServerURL = p0;
		}

#pragma warning disable 0169
		static Delegate GetSetCustomServerURL_Ljava_lang_String_Handler ()
		{
			if (cb_setCustomServerURL_Ljava_lang_String_ == null)
				cb_setCustomServerURL_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCustomServerURL_Ljava_lang_String_);
			return cb_setCustomServerURL_Ljava_lang_String_;
		}
#pragma warning restore 0169

		/// <summary>
		/// Static method ID cache shared by all instances, one field per Java method. Each stays
		/// IntPtr.Zero until the matching wrapper first looks it up.
		/// </summary>
		static IntPtr id_getCustomServerURL;
		static IntPtr id_setCustomServerURL_Ljava_lang_String_;
		static IntPtr id_createConnection;
		static IntPtr id_getWriter_Ljava_net_HttpURLConnection_;
		static IntPtr id_isExpected_I;
		static IntPtr id_isRecoverableError_I;
		static IntPtr id_loadData_Ljava_io_File_;
		static IntPtr id_onResponse_Ljava_net_HttpURLConnection_ILjava_lang_String_Ljava_io_File_;
		static IntPtr id_onUnexpected_Ljava_net_HttpURLConnection_ILjava_lang_StringBuilder_;
		static IntPtr id_readResponse_Ljava_net_HttpURLConnection_Ljava_lang_StringBuilder_;
		static IntPtr id_requestCount;
		static IntPtr id_send_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_;
		static IntPtr id_sendAvailableFiles;
		static IntPtr id_triggerSending;
		static IntPtr id_triggerSendingForTesting_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android.metrics']/class[@name='Sender']/method[@name='createConnection' and count(parameter)=0]"
		[Register ("createConnection", "()Ljava/net/HttpURLConnection;", "GetCreateConnectionHandler")]
		protected virtual unsafe global::Java.Net.HttpURLConnection CreateConnection ()
		{
			// Follows the same lazy ID lookup and dispatch rule as CustomServerURL. The returned
			// connection reference is handed to the new wrapper with TransferLocalRef.
			if (id_createConnection == IntPtr.Zero)
				id_createConnection = JNIEnv.GetMethodID (class_ref, "createConnection", "()Ljava/net/HttpURLConnection;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<Java.Net.HttpURLConnection> (JNIEnv.CallObjectMethod  (Handle, id_createConnection), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<Java.Net.HttpURLConnection> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createConnection", "()Ljava/net/HttpURLConnection;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_createConnection;
		static IntPtr n_CreateConnection (IntPtr jnienv, IntPtr native__this)
		{
			global::HockeyApp.Metrics.Sender __this = global::Java.Lang.Object.GetObject<global::HockeyApp.Metrics.Sender> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference to the connection the .NET method
			// returned, and the Java caller then owns it.
			return JNIEnv.ToLocalJniHandle (__this.CreateConnection ());
		}

#pragma warning disable 0169
		static Delegate GetCreateConnectionHandler ()
		{
			if (cb_createConnection == null)
				cb_createConnection = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_CreateConnection);
			return cb_createConnection;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android.metrics']/class[@name='Sender']/method[@name='getWriter' and count(parameter)=1 and parameter[1][@type='java.net.HttpURLConnection']]"
		[Register ("getWriter", "(Ljava/net/HttpURLConnection;)Ljava/io/Writer;", "GetGetWriter_Ljava_net_HttpURLConnection_Handler")]
		protected virtual unsafe global::Java.IO.Writer GetWriter (global::Java.Net.HttpURLConnection p0)
		{
			if (id_getWriter_Ljava_net_HttpURLConnection_ == IntPtr.Zero)
				id_getWriter_Ljava_net_HttpURLConnection_ = JNIEnv.GetMethodID (class_ref, "getWriter", "(Ljava/net/HttpURLConnection;)Ljava/io/Writer;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.IO.Writer> (JNIEnv.CallObjectMethod  (Handle, id_getWriter_Ljava_net_HttpURLConnection_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.IO.Writer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getWriter", "(Ljava/net/HttpURLConnection;)Ljava/io/Writer;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_getWriter_Ljava_net_HttpURLConnection_;
		/// <summary>
		/// Java entry point for getWriter. It wraps the connection argument without owning it,
		/// calls the managed GetWriter, and returns the result as a new local reference.
		/// </summary>
		static IntPtr n_GetWriter_Ljava_net_HttpURLConnection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::HockeyApp.Metrics.Sender __this = global::Java.Lang.Object.GetObject<global::HockeyApp.Metrics.Sender> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.HttpURLConnection p0 = global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetWriter (p0));
			return __ret;
		}

#pragma warning disable 0169
		/// <summary>
		/// Same one-time delegate creation as the other handlers. The name pairs with the Register
		/// attribute of GetWriter.
		/// </summary>
		static Delegate GetGetWriter_Ljava_net_HttpURLConnection_Handler ()
		{
			if (cb_getWriter_Ljava_net_HttpURLConnection_ == null)
				cb_getWriter_Ljava_net_HttpURLConnection_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetWriter_Ljava_net_HttpURLConnection_);
			return cb_getWriter_Ljava_net_HttpURLConnection_;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android.metrics']/class[@name='Sender']/method[@name='isExpected' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isExpected", "(I)Z", "GetIsExpected_IHandler")]
		protected virtual unsafe bool IsExpected (int p0)
		{
			if (id_isExpected_I == IntPtr.Zero)
				id_isExpected_I = JNIEnv.GetMethodID (class_ref, "isExpected", "(I)Z");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isExpected_I, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isExpected", "(I)Z"), __args);
			} finally {
			}
		}

		static Delegate cb_isExpected_I;
		/// <summary>
		/// The int argument is a JNI primitive, so it passes through unchanged, and the bool result
		/// goes straight back to Java.
		/// </summary>
		static bool n_IsExpected_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::HockeyApp.Metrics.Sender __this = global::Java.Lang.Object.GetObject<global::HockeyApp.Metrics.Sender> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsExpected (p0);
		}

#pragma warning disable 0169
		static Delegate GetIsExpected_IHandler ()
		{
			if (cb_isExpected_I == null)
				cb_isExpected_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_IsExpected_I);
			return cb_isExpected_I;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android.metrics']/class[@name='Sender']/method[@name='isRecoverableError' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isRecoverableError", "(I)Z", "GetIsRecoverableError_IHandler")]
		protected virtual unsafe bool IsRecoverableError (int p0)
		{
			if (id_isRecoverableError_I == IntPtr.Zero)
				id_isRecoverableError_I = JNIEnv.GetMethodID (class_ref, "isRecoverableError", "(I)Z");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isRecoverableError_I, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isRecoverableError", "(I)Z"), __args);
			} finally {
			}
		}

		static Delegate cb_isRecoverableError_I;
		/// <summary>
		/// Same shape as n_IsExpected_I but calls IsRecoverableError. No references are created or
		/// released here.
		/// </summary>
		static bool n_IsRecoverableError_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::HockeyApp.Metrics.Sender __this = global::Java.Lang.Object.GetObject<global::HockeyApp.Metrics.Sender> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsRecoverableError (p0);
		}

#pragma warning disable 0169
		static Delegate GetIsRecoverableError_IHandler ()
		{
			if (cb_isRecoverableError_I == null)
				cb_isRecoverableError_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_IsRecoverableError_I);
			return cb_isRecoverableError_I;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android.metrics']/class[@name='Sender']/method[@name='loadData' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[Register ("loadData", "(Ljava/io/File;)Ljava/lang/String;", "GetLoadData_Ljava_io_File_Handler")]
		protected virtual unsafe string LoadData (global::Java.IO.File p0)
		{
			if (id_loadData_Ljava_io_File_ == IntPtr.Zero)
				id_loadData_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "loadData", "(Ljava/io/File;)Ljava/lang/String;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_loadData_Ljava_io_File_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "loadData", "(Ljava/io/File;)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_loadData_Ljava_io_File_;
		/// <summary>
		/// Wraps the Java File without owning it, calls LoadData, and converts the returned .NET
		/// string into a new Java string for the caller.
		/// </summary>
		static IntPtr n_LoadData_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::HockeyApp.Metrics.Sender __this = global::Java.Lang.Object.GetObject<global::HockeyApp.Metrics.Sender> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.File p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.LoadData (p0));
			return __ret;
		}

#pragma warning disable 0169
		static Delegate GetLoadData_Ljava_io_File_Handler ()
		{
			if (cb_loadData_Ljava_io_File_ == null)
				cb_loadData_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_LoadData_Ljava_io_File_);
			return cb_loadData_Ljava_io_File_;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android.metrics']/class[@name='Sender']/method[@name='onResponse' and count(parameter)=4 and parameter[1][@type='java.net.HttpURLConnection'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.io.File']]"
		[Register ("onResponse", "(Ljava/net/HttpURLConnection;ILjava/lang/String;Ljava/io/File;)V", "GetOnResponse_Ljava_net_HttpURLConnection_ILjava_lang_String_Ljava_io_File_Handler")]
		protected virtual unsafe void OnResponse (global::Java.Net.HttpURLConnection p0, int p1, string p2, global::Java.IO.File p3)
		{
			if (id_onResponse_Ljava_net_HttpURLConnection_ILjava_lang_String_Ljava_io_File_ == IntPtr.Zero)
				id_onResponse_Ljava_net_HttpURLConnection_ILjava_lang_String_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "onResponse", "(Ljava/net/HttpURLConnection;ILjava/lang/String;Ljava/io/File;)V");
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (p3);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onResponse_Ljava_net_HttpURLConnection_ILjava_lang_String_Ljava_io_File_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onResponse", "(Ljava/net/HttpURLConnection;ILjava/lang/String;Ljava/io/File;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		static Delegate cb_onResponse_Ljava_net_HttpURLConnection_ILjava_lang_String_Ljava_io_File_;
		/// <summary>
		/// Java onResponse entry point. The connection and File become non-owning wrappers, the
		/// String becomes a .NET copy, and the int passes through. All four go to OnResponse in
		/// Java's parameter order.
		/// </summary>
		static void n_OnResponse_Ljava_net_HttpURLConnection_ILjava_lang_String_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::HockeyApp.Metrics.Sender __this = global::Java.Lang.Object.GetObject<global::HockeyApp.Metrics.Sender> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.HttpURLConnection p0 = global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.File p3 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.OnResponse (p0, p1, p2, p3);
		}

#pragma warning disable 0169
		static Delegate GetOnResponse_Ljava_net_HttpURLConnection_ILjava_lang_String_Ljava_io_File_Handler ()
		{
			if (cb_onResponse_Ljava_net_HttpURLConnection_ILjava_lang_String_Ljava_io_File_ == null)
				cb_onResponse_Ljava_net_HttpURLConnection_ILjava_lang_String_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, IntPtr, IntPtr>) n_OnResponse_Ljava_net_HttpURLConnection_ILjava_lang_String_Ljava_io_File_);
			return cb_onResponse_Ljava_net_HttpURLConnection_ILjava_lang_String_Ljava_io_File_;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android.metrics']/class[@name='Sender']/method[@name='onUnexpected' and count(parameter)=3 and parameter[1][@type='java.net.HttpURLConnection'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.StringBuilder']]"
		[Register ("onUnexpected", "(Ljava/net/HttpURLConnection;ILjava/lang/StringBuilder;)V", "GetOnUnexpected_Ljava_net_HttpURLConnection_ILjava_lang_StringBuilder_Handler")]
		protected virtual unsafe void OnUnexpected (global::Java.Net.HttpURLConnection p0, int p1, global::Java.Lang.StringBuilder p2)
		{
			if (id_onUnexpected_Ljava_net_HttpURLConnection_ILjava_lang_StringBuilder_ == IntPtr.Zero)
				id_onUnexpected_Ljava_net_HttpURLConnection_ILjava_lang_StringBuilder_ = JNIEnv.GetMethodID (class_ref, "onUnexpected", "(Ljava/net/HttpURLConnection;ILjava/lang/StringBuilder;)V");
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onUnexpected_Ljava_net_HttpURLConnection_ILjava_lang_StringBuilder_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onUnexpected", "(Ljava/net/HttpURLConnection;ILjava/lang/StringBuilder;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_onUnexpected_Ljava_net_HttpURLConnection_ILjava_lang_StringBuilder_;
		/// <summary>
		/// The Java StringBuilder is passed as a wrapper over the same Java object, so any text
		/// OnUnexpected appends is visible to the Java caller.
		/// </summary>
		static void n_OnUnexpected_Ljava_net_HttpURLConnection_ILjava_lang_StringBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
		{
			global::HockeyApp.Metrics.Sender __this = global::Java.Lang.Object.GetObject<global::HockeyApp.Metrics.Sender> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.HttpURLConnection p0 = global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.StringBuilder p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.StringBuilder> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OnUnexpected (p0, p1, p2);
		}

#pragma warning disable 0169
		static Delegate GetOnUnexpected_Ljava_net_HttpURLConnection_ILjava_lang_StringBuilder_Handler ()
		{
			if (cb_onUnexpected_Ljava_net_HttpURLConnection_ILjava_lang_StringBuilder_ == null)
				cb_onUnexpected_Ljava_net_HttpURLConnection_ILjava_lang_StringBuilder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_OnUnexpected_Ljava_net_HttpURLConnection_ILjava_lang_StringBuilder_);
			return cb_onUnexpected_Ljava_net_HttpURLConnection_ILjava_lang_StringBuilder_;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android.metrics']/class[@name='Sender']/method[@name='readResponse' and count(parameter)=2 and parameter[1][@type='java.net.HttpURLConnection'] and parameter[2][@type='java.lang.StringBuilder']]"
		[Register ("readResponse", "(Ljava/net/HttpURLConnection;Ljava/lang/StringBuilder;)V", "GetReadResponse_Ljava_net_HttpURLConnection_Ljava_lang_StringBuilder_Handler")]
		protected virtual unsafe void ReadResponse (global::Java.Net.HttpURLConnection p0, global::Java.Lang.StringBuilder p1)
		{
			if (id_readResponse_Ljava_net_HttpURLConnection_Ljava_lang_StringBuilder_ == IntPtr.Zero)
				id_readResponse_Ljava_net_HttpURLConnection_Ljava_lang_StringBuilder_ = JNIEnv.GetMethodID (class_ref, "readResponse", "(Ljava/net/HttpURLConnection;Ljava/lang/StringBuilder;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_readResponse_Ljava_net_HttpURLConnection_Ljava_lang_StringBuilder_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "readResponse", "(Ljava/net/HttpURLConnection;Ljava/lang/StringBuilder;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_readResponse_Ljava_net_HttpURLConnection_Ljava_lang_StringBuilder_;
		/// <summary>
		/// ReadResponse gets the same kind of StringBuilder wrapper, so what it writes lands in the
		/// Java caller's buffer rather than in a copy.
		/// </summary>
		static void n_ReadResponse_Ljava_net_HttpURLConnection_Ljava_lang_StringBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::HockeyApp.Metrics.Sender __this = global::Java.Lang.Object.GetObject<global::HockeyApp.Metrics.Sender> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.HttpURLConnection p0 = global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.StringBuilder p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.StringBuilder> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ReadResponse (p0, p1);
		}

#pragma warning disable 0169
		static Delegate GetReadResponse_Ljava_net_HttpURLConnection_Ljava_lang_StringBuilder_Handler ()
		{
			if (cb_readResponse_Ljava_net_HttpURLConnection_Ljava_lang_StringBuilder_ == null)
				cb_readResponse_Ljava_net_HttpURLConnection_Ljava_lang_StringBuilder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ReadResponse_Ljava_net_HttpURLConnection_Ljava_lang_StringBuilder_);
			return cb_readResponse_Ljava_net_HttpURLConnection_Ljava_lang_StringBuilder_;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android.metrics']/class[@name='Sender']/method[@name='requestCount' and count(parameter)=0]"
		[Register ("requestCount", "()I", "GetRequestCountHandler")]
		protected virtual unsafe int RequestCount ()
		{
			// Same lazy ID lookup as the other methods. The int result comes back as a primitive,
			// with no reference to release.
			if (id_requestCount == IntPtr.Zero)
				id_requestCount = JNIEnv.GetMethodID (class_ref, "requestCount", "()I");
			try {

				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_requestCount);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "requestCount", "()I"));
			} finally {
			}
		}

		static Delegate cb_requestCount;
		/// <summary>
		/// Java requestCount entry point. It returns the managed RequestCount result to Java as a
		/// plain int.
		/// </summary>
		static int n_RequestCount (IntPtr jnienv, IntPtr native__this)
		{
			global::HockeyApp.Metrics.Sender __this = global::Java.Lang.Object.GetObject<global::HockeyApp.Metrics.Sender> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RequestCount ();
		}

#pragma warning disable 0169
		static Delegate GetRequestCountHandler ()
		{
			if (cb_requestCount == null)
				cb_requestCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_RequestCount);
			return cb_requestCount;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android.metrics']/class[@name='Sender']/method[@name='send' and count(parameter)=3 and parameter[1][@type='java.net.HttpURLConnection'] and parameter[2][@type='java.io.File'] and parameter[3][@type='java.lang.String']]"
		[Register ("send", "(Ljava/net/HttpURLConnection;Ljava/io/File;Ljava/lang/String;)V", "GetSend_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_Handler")]
		protected virtual unsafe void Send (global::Java.Net.HttpURLConnection p0, global::Java.IO.File p1, string p2)
		{
			if (id_send_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_ == IntPtr.Zero)
				id_send_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "send", "(Ljava/net/HttpURLConnection;Ljava/io/File;Ljava/lang/String;)V");
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_send_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "send", "(Ljava/net/HttpURLConnection;Ljava/io/File;Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		static Delegate cb_send_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_;
		/// <summary>
		/// Java send entry point. The connection and File are non-owning wrappers, and the String
		/// is copied into a .NET string before Send runs.
		/// </summary>
		static void n_Send_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::HockeyApp.Metrics.Sender __this = global::Java.Lang.Object.GetObject<global::HockeyApp.Metrics.Sender> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.HttpURLConnection p0 = global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.File p1 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.Send (p0, p1, p2);
		}

#pragma warning disable 0169
		static Delegate GetSend_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_Handler ()
		{
			if (cb_send_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_ == null)
				cb_send_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Send_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_);
			return cb_send_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android.metrics']/class[@name='Sender']/method[@name='sendAvailableFiles' and count(parameter)=0]"
		[Register ("sendAvailableFiles", "()V", "GetSendAvailableFilesHandler")]
		protected virtual unsafe void SendAvailableFiles ()
		{
			// SendAvailableFiles and TriggerSending take no arguments and return nothing, so their
			// wrappers only look up the ID and choose the dispatch path.
			if (id_sendAvailableFiles == IntPtr.Zero)
				id_sendAvailableFiles = JNIEnv.GetMethodID (class_ref, "sendAvailableFiles", "()V");
			try {

				// A subclass override that calls base reaches Sender's Java implementation through
				// the non-virtual branch.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_sendAvailableFiles);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendAvailableFiles", "()V"));
			} finally {
			}
		}

		static Delegate cb_sendAvailableFiles;
		/// <summary>
		/// Lets Java reach SendAvailableFiles on the managed object, so a .NET override runs when
		/// Java code calls sendAvailableFiles.
		/// </summary>
		static void n_SendAvailableFiles (IntPtr jnienv, IntPtr native__this)
		{
			global::HockeyApp.Metrics.Sender __this = global::Java.Lang.Object.GetObject<global::HockeyApp.Metrics.Sender> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SendAvailableFiles ();
		}

#pragma warning disable 0169
		static Delegate GetSendAvailableFilesHandler ()
		{
			if (cb_sendAvailableFiles == null)
				cb_sendAvailableFiles = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SendAvailableFiles);
			return cb_sendAvailableFiles;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android.metrics']/class[@name='Sender']/method[@name='triggerSending' and count(parameter)=0]"
		[Register ("triggerSending", "()V", "GetTriggerSendingHandler")]
		protected virtual unsafe void TriggerSending ()
		{
			if (id_triggerSending == IntPtr.Zero)
				id_triggerSending = JNIEnv.GetMethodID (class_ref, "triggerSending", "()V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_triggerSending);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "triggerSending", "()V"));
			} finally {
			}
		}

		static Delegate cb_triggerSending;
		/// <summary>
		/// Forwards a Java triggerSending call to the virtual TriggerSending on the managed object.
		/// </summary>
		static void n_TriggerSending (IntPtr jnienv, IntPtr native__this)
		{
			global::HockeyApp.Metrics.Sender __this = global::Java.Lang.Object.GetObject<global::HockeyApp.Metrics.Sender> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.TriggerSending ();
		}

#pragma warning disable 0169
		static Delegate GetTriggerSendingHandler ()
		{
			if (cb_triggerSending == null)
				cb_triggerSending = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_TriggerSending);
			return cb_triggerSending;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android.metrics']/class[@name='Sender']/method[@name='triggerSendingForTesting' and count(parameter)=3 and parameter[1][@type='java.net.HttpURLConnection'] and parameter[2][@type='java.io.File'] and parameter[3][@type='java.lang.String']]"
		[Register ("triggerSendingForTesting", "(Ljava/net/HttpURLConnection;Ljava/io/File;Ljava/lang/String;)V", "GetTriggerSendingForTesting_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_Handler")]
		protected virtual unsafe void TriggerSendingForTesting (global::Java.Net.HttpURLConnection p0, global::Java.IO.File p1, string p2)
		{
			if (id_triggerSendingForTesting_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_ == IntPtr.Zero)
				id_triggerSendingForTesting_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "triggerSendingForTesting", "(Ljava/net/HttpURLConnection;Ljava/io/File;Ljava/lang/String;)V");
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_triggerSendingForTesting_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "triggerSendingForTesting", "(Ljava/net/HttpURLConnection;Ljava/io/File;Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		static Delegate cb_triggerSendingForTesting_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_;
		/// <summary>
		/// Unwraps the same three arguments as n_Send, in the same way, and forwards them to
		/// TriggerSendingForTesting.
		/// </summary>
		static void n_TriggerSendingForTesting_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::HockeyApp.Metrics.Sender __this = global::Java.Lang.Object.GetObject<global::HockeyApp.Metrics.Sender> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.HttpURLConnection p0 = global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.File p1 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.TriggerSendingForTesting (p0, p1, p2);
		}

#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for TriggerSendingForTesting once. The Action's five IntPtr
		/// parameters match the JNI environment, the Java this and the three object arguments.
		/// </summary>
		static Delegate GetTriggerSendingForTesting_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_Handler ()
		{
			if (cb_triggerSendingForTesting_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_ == null)
				cb_triggerSendingForTesting_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerSendingForTesting_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_);
			return cb_triggerSendingForTesting_Ljava_net_HttpURLConnection_Ljava_io_File_Ljava_lang_String_;
		}
#pragma warning restore 0169

	}
}
