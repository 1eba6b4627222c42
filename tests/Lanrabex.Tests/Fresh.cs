// Runs a test that launches the app in a load context of its own, as a new process loads the app: the app, the framework
// and the Android and vendor stand-ins start with none of the state (container, settings, make, messenger, timers,
// dialogs) of an earlier launch in this test process. A test method that launches the app begins with
//     if (Fresh.Elsewhere(this)) return;
// (a helper taking the test's lambda passes the lambda and the test's name: Fresh.Elsewhere(test, name)); a test that
// relaunches on the same data calls Fresh.Run once per launch with the folder (Host.Launch(url, dataFolder)).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using System.Threading;
using System.Threading.Tasks;

namespace Lanrabex.Tests
{
	public static class Fresh
	{
		static readonly string[] Own = { "Lanrabex", "Calcium.Stubs", "Android.Stubs", "Vendors.Stubs", "AndroidHost", "Lanrabex.Tests",
			"SQLite-net", "System.IO.IsolatedStorage", "Newtonsoft.Json" }; // with their own state: table mappings by type name, the store's root, types by name

		/// <summary>False in a launch's own context (the test goes on); else runs <paramref name="method"/> of the test's
		/// class in a new one and answers true (the caller returns).</summary>
		public static bool Elsewhere(object test, [CallerMemberName] string method = null)
		{
			if (AssemblyLoadContext.GetLoadContext(typeof(Fresh).Assembly) != AssemblyLoadContext.Default)
				return false;
			var type = test as Type ?? (test as Delegate)?.Method.DeclaringType ?? test.GetType();
			while (type.IsDefined(typeof(CompilerGeneratedAttribute)) && type.DeclaringType != null)
				type = type.DeclaringType;
			Run(type, method);
			return true;
		}

		/// <summary>Runs a method of a test class (on a new instance) in a new context, with the given arguments.</summary>
		public static void Run(Type type, string method, params object[] args)
		{
			var context = new Context(); // kept, not collected: the launch's threads and timers may still run in it
			var caller = SynchronizationContext.Current; // the launch makes its main looper this thread's context
			try
			{
				using var scope = context.EnterContextualReflection();
				var own = context.LoadFromAssemblyName(typeof(Fresh).Assembly.GetName()).GetType(type.FullName, true);
				var m = own.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
				var result = m.Invoke(m.IsStatic ? null : Activator.CreateInstance(own), args);
				(result as Task)?.GetAwaiter().GetResult();
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			finally
			{
				SynchronizationContext.SetSynchronizationContext(caller);
				EndTimers(context);
			}
		}

		/// <summary>Cancels the timers of the launch's code, as the end of its process would: the app's periodic timers (network
		/// poll, tab headers, nag screen ...) would otherwise go on firing in every earlier launch's context for the rest of the run.</summary>
		static void EndTimers(AssemblyLoadContext context)
		{
			const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
			var queueType = typeof(Timer).Assembly.GetType("System.Threading.TimerQueue");
			var timerType = typeof(Timer).Assembly.GetType("System.Threading.TimerQueueTimer");
			bool Launched(Delegate d) => d?.GetInvocationList().Any(x => AssemblyLoadContext.GetLoadContext(x.Method.Module.Assembly) == context
				|| x.Target is System.Timers.Timer t && Launched((Delegate)typeof(System.Timers.Timer).GetField("_onIntervalElapsed", all).GetValue(t))) == true;
			foreach (var queue in (Array)queueType?.GetProperty("Instances", all)?.GetValue(null) ?? Array.Empty<object>())
				foreach (var timer in ((System.Collections.IEnumerable)queueType.GetMethod("GetTimersForDebugger", all).Invoke(queue, null)).Cast<object>().ToList())
					if (Launched((Delegate)timerType.GetField("_timerCallback", all).GetValue(timer)))
						timerType.GetMethod("Dispose", Type.EmptyTypes).Invoke(timer, null);
		}

		sealed class Context : AssemblyLoadContext
		{
			public Context() : base("launch") { }

			protected override Assembly Load(AssemblyName name) =>
				Own.Contains(name.Name) ? LoadFromAssemblyPath(Default.LoadFromAssemblyName(name).Location) : null;
		}
	}
}
