// Stand-in for android.os.Looper/Handler/Message: one main message loop that the host pumps (Looper.Pump).
using System;
using System.Collections.Generic;
using System.Threading;


namespace Android.OS
{
	public sealed class Looper : Java.Lang.Object
	{
		static readonly Looper main = new Looper();
		readonly object gate = new object();
		readonly List<(long due, long seq, Handler handler, Action action)> queue = new List<(long, long, Handler, Action)>();
		long seq;

		internal Thread Thread { get; private set; }

		public static Looper MainLooper
		{
			get { if (main.Thread == null) main.Thread = System.Threading.Thread.CurrentThread; return main; }
		}

		/// <summary>
		/// Any thread but the main one gets null here, while on Android each thread that called
		/// Prepare has its own looper.
		/// </summary>
		public static Looper MyLooper() => main.Thread == System.Threading.Thread.CurrentThread ? main : null;

		/// <summary>Makes the calling thread the main (UI) thread, with a synchronization context that posts to the loop
		/// (the host calls this; otherwise the first thread to use the loop or pump it counts as the main thread).</summary>
		public static void PrepareMainLooper()
		{
			main.Thread = System.Threading.Thread.CurrentThread;
			SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext());
		}

		/// <summary>
		/// Does nothing here, while Android creates a looper for the calling thread and throws if
		/// that thread already has one.
		/// </summary>
		public static void Prepare() { }

		public bool IsCurrentThread => Thread == System.Threading.Thread.CurrentThread;

		internal void Enqueue(Handler handler, Action action, long delayMillis)
		{
			lock (gate)
				queue.Add((System.Environment.TickCount64 + System.Math.Max(0, delayMillis), ++seq, handler, action));
		}

		internal void Remove(Handler handler, Action action)
		{
			lock (gate)
				queue.RemoveAll(m => m.handler == handler && (action == null || m.action == action || Equals(m.action.Target, action.Target) && m.action.Method == action.Method));
		}

		/// <summary>Runs the posted messages that are due (and, with <paramref name="runDelayed"/>, those posted
		/// with a delay before this call) on the calling thread, which becomes the main thread. Returns how many ran (quiet ones aside).</summary>
		public static int Pump(bool runDelayed = false)
		{
			var l = MainLooper;
			l.Thread = System.Threading.Thread.CurrentThread;
			long limit;
			lock (l.gate) limit = runDelayed ? l.seq : long.MaxValue;
			int count = 0, quiet = 0;
			while (count + quiet < 100000)
			{
				(long due, long seq, Handler handler, Action action) next = default;
				lock (l.gate)
				{
					long now = System.Environment.TickCount64;
					int best = -1;
					for (int i = 0; i < l.queue.Count; i++)
					{
						var m = l.queue[i];
						if ((m.due <= now || m.seq <= limit && runDelayed) && (best < 0 || m.due < l.queue[best].due || m.due == l.queue[best].due && m.seq < l.queue[best].seq))
							best = i;
					}
					if (best < 0)
						break;
					next = l.queue[best];
					l.queue.RemoveAt(best);
				}
				try { next.action(); }
				catch (System.Exception e) when (Android.Runtime.AndroidEnvironment.RaiseUnhandled(e)) { }
				if (next.handler.Quiet) quiet++; else count++;
			}
			return count;
		}

		/// <summary>Pending message count (for the host and tests).</summary>
		public static int PendingCount { get { lock (main.gate) return main.queue.Count; } }

		/// <summary>
		/// Only drops the pending messages: later posts still queue and Post still returns true,
		/// while a quit Android looper refuses them.
		/// </summary>
		public void Quit() { lock (gate) queue.Clear(); }
		public void QuitSafely() => Quit();
	}

	sealed class LooperSynchronizationContext : SynchronizationContext
	{
		static readonly Handler handler = new Handler(Looper.MainLooper);
		public override void Post(SendOrPostCallback d, object state) => handler.Post(() => d(state));
		public override void Send(SendOrPostCallback d, object state)
		{
			if (Looper.MainLooper.IsCurrentThread) d(state);
			else { using var done = new ManualResetEventSlim(); handler.Post(() => { try { d(state); } finally { done.Set(); } }); done.Wait(); }
		}
		public override SynchronizationContext CreateCopy() => this;
	}

	public class Message : Java.Lang.Object
	{
		public int What;
		public int Arg1;
		public int Arg2;
		public Java.Lang.Object Obj;
		public Handler Target { get; set; }
		public Bundle Data { get; set; } = new Bundle();
		public static Message Obtain() => new Message();
		public static Message Obtain(Handler h, int what) => new Message { Target = h, What = what };
		public static Message Obtain(Handler h, int what, Java.Lang.Object obj) => new Message { Target = h, What = what, Obj = obj };
		public void SendToTarget() => Target.SendMessage(this);
	}

	public class Handler : Java.Lang.Object
	{
		readonly Looper looper;
		readonly Action<Message> callback;

		public Handler() : this(Looper.MainLooper) { }
		public Handler(Looper looper) { this.looper = looper ?? Looper.MainLooper; }
		public Handler(Action<Message> handler) : this() { callback = handler; }
		public Handler(Looper looper, Action<Message> handler) : this(looper) { callback = handler; }

		public Looper Looper => looper;
		/// <summary>Messages of a quiet handler (a page's timer ticks) are not counted as work by Pump.</summary>
		internal bool Quiet { get; set; }

		public virtual void HandleMessage(Message msg) => callback?.Invoke(msg);

		public bool Post(Action action) { looper.Enqueue(this, action, 0); return true; }
		public bool Post(Java.Lang.IRunnable r) => Post(r.Run);
		public bool PostDelayed(Action action, long delayMillis) { looper.Enqueue(this, action, delayMillis); return true; }
		public bool PostDelayed(Java.Lang.IRunnable r, long delayMillis) => PostDelayed(r.Run, delayMillis);
		/// <summary>
		/// Queues at the back like Post, while Android runs such an action ahead of everything
		/// already queued.
		/// </summary>
		public bool PostAtFrontOfQueue(Action action) => Post(action);
		public void RemoveCallbacks(Action action) => looper.Remove(this, action);
		public void RemoveCallbacks(Java.Lang.IRunnable r) => looper.Remove(this, r.Run);
		/// <summary>
		/// The token is ignored and every message and callback of this handler is removed, while
		/// Android removes only those whose object equals a non-null token.
		/// </summary>
		public void RemoveCallbacksAndMessages(Java.Lang.Object token) => looper.Remove(this, null);
		/// <summary>
		/// Removes every message and callback of this handler, not only those with that what code
		/// as on Android.
		/// </summary>
		public void RemoveMessages(int what) => looper.Remove(this, null);

		public bool SendMessage(Message msg) => SendMessageDelayed(msg, 0);
		public bool SendMessageDelayed(Message msg, long delayMillis)
		{
			msg.Target = this;
			looper.Enqueue(this, () => HandleMessage(msg), delayMillis);
			return true;
		}
		public bool SendEmptyMessage(int what) => SendMessage(new Message { What = what });
		public bool SendEmptyMessageDelayed(int what, long delayMillis) => SendMessageDelayed(new Message { What = what }, delayMillis);
		public Message ObtainMessage() => new Message { Target = this };
		public Message ObtainMessage(int what) => Message.Obtain(this, what);
		public Message ObtainMessage(int what, Java.Lang.Object obj) => Message.Obtain(this, what, obj);
	}
}
