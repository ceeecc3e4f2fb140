/*
 * Runs every WinForms action in the tests on one hidden STA thread, which starts the first time it
 * is needed and keeps a message loop going. Run sends work to that thread and passes results and
 * exceptions back. Pump, Mouse, Drag and CloseDialogs drive the forms from inside that thread.
 * Reachable uses the X server's window stacking to check that a control can actually be seen and
 * clicked, and X sends real input through xdotool.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// WinForms は1つのスレッドで動かすので、テストは順番に実行する
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZaldeZa.Tests
{
	/// <summary>
	/// すべての画面操作を1つのUIスレッドで実行するためのテスト補助
	/// </summary>
	public static class Ui
	{
		/// <summary>
		/// A hidden form whose handle is the target of Invoke, so every Run call is carried out on
		/// the thread that created it.
		/// </summary>
		private static Form host;

		private static void Ensure()
		{
			// The null check starts only one UI thread because the assembly attribute runs the
			// tests one at a time.
			if (host != null) return;
			ManualResetEvent ready = new ManualResetEvent(false);
			Thread thread = new Thread(() =>
			{
				// Opacity 0 and no taskbar entry keep the form out of sight; reading Handle
				// creates the window before ready is set, so Invoke has a handle to post to.
				host = new Form { ShowInTaskbar = false, Opacity = 0 };
				host.CreateControl();
				IntPtr handle = host.Handle;
				ready.Set();
				// Run without a form keeps this thread's message loop going for as long as the
				// process lives.
				System.Windows.Forms.Application.Run();
			});
			// A background thread does not keep the test process alive, and WinForms needs an STA
			// thread.
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			ready.WaitOne();
		}

		/// <summary>
		/// UIスレッドで処理を実行し、例外はそのまま呼び出し元へ投げる
		/// </summary>
		public static T Run<T>(Func<T> func)
		{
			Ensure();
			T result = default(T);
			ExceptionDispatchInfo error = null;
			// Invoke blocks until the delegate has run on the UI thread; the exception is captured
			// there and rethrown here with its original stack trace.
			host.Invoke((MethodInvoker)delegate
			{
				try { result = func(); }
				catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); }
			});
			if (error != null) error.Throw();
			return result;
		}

		public static void Run(Action action)
		{
			Run<object>(() => { action(); return null; });
		}

		/// <summary>
		/// UIスレッド上で、条件が満たされるまでメッセージを処理する
		/// </summary>
		public static bool Pump(Func<bool> condition, int timeoutMs = 10000)
		{
			// Runs on the UI thread, since DoEvents only handles the current thread's messages;
			// after the deadline the condition is checked one last time, so a condition met just
			// as time ran out still counts.
			DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
			while (DateTime.Now < end)
			{
				System.Windows.Forms.Application.DoEvents();
				if (condition()) return true;
				Thread.Sleep(20);
			}
			return condition();
		}

		/// <summary>
		/// UIスレッド上で一定時間メッセージを処理する
		/// </summary>
		public static void Pump(int ms)
		{
			// The condition is never true, so this always pumps for the full time.
			Pump(() => false, ms);
		}

		/// <summary>
		/// ランチャーと同じ手順でアプリを起動し、メインウィンドウを表示する (id が null なら引数なし)
		/// </summary>
		public static Form StartApp(string id)
		{
			return Run(() =>
			{
				// Mono の WindowsFormsSynchronizationContext は最初に WinForms を使ったスレッドの部品へ Post する。
				// UI スレッド以外でフォームを作るテストが先に走ると、ダウンロードや BackgroundWorker の完了が届かないので、UI スレッドの部品にする
				Control own = new Control();
				own.CreateControl();
				typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, own);
				ApplicationManager manager = new ApplicationManager();
				// With no id the application gets an empty argument array.
				Assert.True(manager.Initialize(id == null ? new string[0] : new string[] { id }));
				manager.MainForm.Show();
				// Pumping for 300 ms lets the newly shown window handle its first layout and paint
				// messages.
				Pump(300);
				return manager.MainForm;
			});
		}

		/// <summary>
		/// メインウィンドウに表示中のボードを返す
		/// </summary>
		public static ZaldeZa.Core.Board CurrentBoard(Form application)
		{
			return Find<Panel>(application, "mainPanel").Controls.OfType<ZaldeZa.Core.Board>().FirstOrDefault();
		}

		/// <summary>
		/// 開いているフォームのうち、条件に合う最初のものを返す
		/// </summary>
		public static T OpenForm<T>(Func<T, bool> condition = null) where T : Form
		{
			return System.Windows.Forms.Application.OpenForms.OfType<T>().FirstOrDefault(f => condition == null || condition(f));
		}

		/// <summary>
		/// 保護メソッド On(Mouse)xxx を呼ぶ (プログラム自身のマウス処理を通す)
		/// </summary>
		public static void Mouse(Control control, string method, Point p, int clicks = 1, MouseButtons button = MouseButtons.Left)
		{
			// Looks up the protected handler on Control that takes a MouseEventArgs; Invoke
			// dispatches it as a virtual call, so the control's own override runs, with a wheel
			// delta of 0.
			MethodInfo m = typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null);
			m.Invoke(control, new object[] { new MouseEventArgs(button, clicks, p.X, p.Y, 0) });
		}

		/// <summary>
		/// 点列を結ぶ線をマウスで書く (10 ピクセルごとに移動)
		/// </summary>
		public static void Drag(Control control, params Point[] points)
		{
			Mouse(control, "OnMouseDown", points[0]);
			for (int i = 1; i < points.Length; i++)
			{
				Point a = points[i - 1], b = points[i];
				// The number of steps is the segment length divided by 10, rounded down, and at
				// least 1; from (0,0) to (30,40) the length is 50, giving 5 moves of (6,8) each,
				// and the last one lands exactly on the end point.
				int steps = Math.Max(1, (int)(Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y)) / 10));
				for (int s = 1; s <= steps; s++)
				{
					Mouse(control, "OnMouseMove", new Point(a.X + (b.X - a.X) * s / steps, a.Y + (b.Y - a.Y) * s / steps));
				}
			}
			Mouse(control, "OnMouseUp", points[points.Length - 1]);
		}

		/// <summary>
		/// 画面で見えて押せること: 表示され、その中心が親ごとの表示域の中にあり、そこに重なる兄弟より X の重なり順で上にある
		/// </summary>
		public static void Reachable(Control control)
		{
			Assert.True(control.Visible, control.Name + " visible");
			// The control's centre starts in its own coordinates and is shifted by each Left and
			// Top, so at every level it is in the parent's client coordinates.
			Point p = new Point(control.Width / 2, control.Height / 2);
			for (Control c = control; c.Parent != null; c = c.Parent)
			{
				p.Offset(c.Left, c.Top);
				Assert.True(c.Parent.ClientRectangle.Contains(p), c.Name + " " + c.Bounds + " inside " + c.Parent.Name + " " + c.Parent.ClientRectangle);
				// XQueryTree lists children from bottom to top, so a sibling covering the point
				// must sit at a lower index than the control.
				IntPtr[] order = Children(c.Parent.Handle);
				foreach (Control other in c.Parent.Controls)
				{
					if (other != c && other.Visible && other.Bounds.Contains(p))
						Assert.True(Array.IndexOf(order, Frame(other)) < Array.IndexOf(order, Frame(c)), c.Name + " covered by " + other.Name);
				}
			}
		}

		[DllImport("libX11.so.6")]
		private static extern IntPtr XOpenDisplay(IntPtr name);
		[DllImport("libX11.so.6")]
		private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
		/// <summary>
		/// The X display connection is opened once, on first use, and kept for the whole process.
		/// </summary>
		private static readonly Lazy<IntPtr> display = new Lazy<IntPtr>(() => XOpenDisplay(IntPtr.Zero));

		/// <summary> X の子ウィンドウ (下から上への重なり順) </summary>
		private static IntPtr[] Children(IntPtr window)
		{
			IntPtr root, parent, list;
			int count;
			XQueryTree(display.Value, window, out root, out parent, out list, out count);
			IntPtr[] children = new IntPtr[count];
			// When a window has no children, count is 0 and an empty array is returned without
			// copying.
			if (count > 0) Marshal.Copy(list, children, 0, count);
			return children;
		}

		/// <summary> コントロールの表示域を包む X ウィンドウ (兄弟と重なり順を比べる単位) </summary>
		private static IntPtr Frame(Control control)
		{
			IntPtr root, parent, list;
			int count;
			// The parent of the control's own X window is the frame that is compared with those of
			// its siblings.
			XQueryTree(display.Value, control.Handle, out root, out parent, out list, out count);
			return parent;
		}

		/// <summary>
		/// 利用者と同じ X のマウスとキーの入力を xdotool で送る
		/// </summary>
		public static void X(params object[] args)
		{
			// The arguments are joined with spaces into one command line, and xdotool must exit
			// with code 0.
			using (System.Diagnostics.Process xdotool = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdotool", string.Join(" ", args)) { UseShellExecute = false }))
			{
				xdotool.WaitForExit();
				Assert.Equal(0, xdotool.ExitCode);
			}
		}

		/// <summary>
		/// 名前でコントロールを深さ優先で探す
		/// </summary>
		public static T Find<T>(Control parent, string name) where T : Control
		{
			Control[] found = parent.Controls.Find(name, true);
			// The search includes nested controls; the result is null when nothing matches or the
			// first match is not a T.
			return found.Length == 0 ? null : found[0] as T;
		}

		/// <summary>
		/// モーダルダイアログが開いたら、その内容を記録して閉じるタイマーを仕掛ける
		/// </summary>
		public static System.Windows.Forms.Timer CloseDialogs(Action<Form> seen)
		{
			// A Forms timer ticks on the message loop of the thread that created it, so it is
			// created on the UI thread; the caller stops and disposes it.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += delegate
			{
				// OpenForms is copied with ToArray because closing a form changes the collection
				// while it is being looped over.
				foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToArray())
				{
					if (form.Modal)
					{
						seen(form);
						form.DialogResult = DialogResult.OK;
						form.Close();
					}
				}
			};
			timer.Start();
			return timer;
		}
	}
}
