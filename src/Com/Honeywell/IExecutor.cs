/*
 * Binds com.honeywell.IExecutor as an Android IInterface with two calls that each take a
 * com.honeywell.Message. Execute returns a Message, while ExecuteAsync returns nothing and also
 * takes a second IExecutor.
 */
using Android.OS;
using Android.Runtime;
using Com.Honeywell;


namespace Com.Honeywell {
	/// <summary>
	/// The invoker type named here wraps Java objects of this interface. By the declared
	/// nullability, Execute accepts a null Message but promises a non-null result, and ExecuteAsync
	/// requires its Message but allows a null IExecutor.
	/// </summary>
	[global::Android.Runtime.Register ("com/honeywell/IExecutor", "", "Com.Honeywell.IExecutorInvoker")]
	public interface IExecutor : global::Android.OS.IInterface {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell']/interface[@name='IExecutor']/method[@name='execute' and count(parameter)=1 and parameter[1][@type='com.honeywell.Message']]"
		[global::Android.Runtime.Register ("execute", "(Lcom/honeywell/Message;)Lcom/honeywell/Message;", "GetExecute_Lcom_honeywell_Message_Handler:Com.Honeywell.IExecutorInvoker, Lanrabex.DeviceSupport.Bindings")]
		global::Com.Honeywell.Message Execute (global::Com.Honeywell.Message? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell']/interface[@name='IExecutor']/method[@name='executeAsync' and count(parameter)=2 and parameter[1][@type='com.honeywell.Message'] and parameter[2][@type='com.honeywell.IExecutor']]"
		[global::Android.Runtime.Register ("executeAsync", "(Lcom/honeywell/Message;Lcom/honeywell/IExecutor;)V", "GetExecuteAsync_Lcom_honeywell_Message_Lcom_honeywell_IExecutor_Handler:Com.Honeywell.IExecutorInvoker, Lanrabex.DeviceSupport.Bindings")]
		void ExecuteAsync (global::Com.Honeywell.Message p0, global::Com.Honeywell.IExecutor? p1);
	}
}
