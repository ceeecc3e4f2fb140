/*
 * Turns Windows touch, gesture and flick window messages for one control into .NET events. The
 * owner forwards each message to WndProc. Depending on Mode, WM_TOUCH or WM_GESTURE is decoded;
 * flicks are decoded in any mode when IsFlickEnable is set and a handler is attached. Registration
 * with the touch API is redone whenever the handle is created or Mode changes. Zoom and pan events
 * depend on state kept from the previous gesture message.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZaldeZa.Core
{
	/// <summary>
	/// Windows のタッチ、ジェスチャ、フリックのメッセージを解釈してイベントを発生させるコンポーネント。
	/// 対象コントロールの WndProc からすべてのメッセージを渡してもらう
	/// </summary>
	public class TouchEventComponent
	{
		#region 定数・API
		private const int WM_GESTURE = 0x0119;
		private const int WM_TOUCH = 0x0240;
		private const int WM_TABLET_FLICK = 0x02CB;
		private const int TOUCHEVENTF_MOVE = 0x0001;
		private const int TOUCHEVENTF_DOWN = 0x0002;
		private const int TOUCHEVENTF_UP = 0x0004;
		private const int GID_ZOOM = 3;
		private const int GID_PAN = 4;
		private const int GID_TWOFINGERTAP = 6;
		private const int GF_BEGIN = 1;

		[StructLayout(LayoutKind.Sequential)]
		private struct TOUCHINPUT
		{
			public int x;
			public int y;
			public IntPtr hSource;
			public int dwID;
			public int dwFlags;
			public int dwMask;
			public int dwTime;
			public IntPtr dwExtraInfo;
			public int cxContact;
			public int cyContact;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct GESTUREINFO
		{
			public int cbSize;
			public int dwFlags;
			public int dwID;
			public IntPtr hwndTarget;
			public short x;
			public short y;
			public int dwInstanceID;
			public int dwSequenceID;
			public long ullArguments;
			public int cbExtraArgs;
		}

		[DllImport("user32")]
		private static extern bool RegisterTouchWindow(IntPtr hWnd, uint ulFlags);

		[DllImport("user32")]
		private static extern bool UnregisterTouchWindow(IntPtr hWnd);

		[DllImport("user32")]
		private static extern bool GetTouchInputInfo(IntPtr hTouchInput, int cInputs, [Out] TOUCHINPUT[] pInputs, int cbSize);

		[DllImport("user32")]
		private static extern void CloseTouchInputHandle(IntPtr lParam);

		[DllImport("user32")]
		private static extern bool GetGestureInfo(IntPtr hGestureInfo, ref GESTUREINFO pGestureInfo);

		[DllImport("user32")]
		private static extern bool CloseGestureInfoHandle(IntPtr hGestureInfo);
		#endregion

		#region 型
		/// <summary>
		/// フリックの方向 (Windows の FLICKDIRECTION と同じ値)
		/// </summary>
		public enum FlickDirection { Min = 0, Right = 0, UpRight = 1, Up = 2, UpLeft = 3, Left = 4, DownLeft = 5, Down = 6, DownRight = 7, Invalid = 8 }

		/// <summary>
		/// 受け取るメッセージの種類
		/// </summary>
		public enum TouchMode { Touch, Gesture, FlickOnly }

		public class TouchEventArgs : EventArgs
		{
			public int Id { get; set; }
			public Point Location { get; set; }
			public DateTime AbsoluteTime { get; set; }
		}

		public class FlickEventArgs : EventArgs
		{
			public FlickDirection Direction { get; set; }
		}

		public class GestureEventArgs : EventArgs
		{
			public Point Center { get; set; }
			public double ZoomFactor { get; set; }
			public Size PanTranslation { get; set; }
		}
		#endregion

		public event EventHandler<TouchEventArgs> TouchDown;
		public event EventHandler<TouchEventArgs> TouchMove;
		public event EventHandler<TouchEventArgs> TouchUp;
		public event EventHandler<FlickEventArgs> Flick;
		public event EventHandler<GestureEventArgs> GesturePan;
		public event EventHandler<GestureEventArgs> GestureZoomBegin;
		public event EventHandler<GestureEventArgs> GestureZoom;
		public event EventHandler<GestureEventArgs> GestureTwoFingerTap;

		private Control target;
		private TouchMode mode = TouchMode.Gesture;
		private long lastZoomDistance;
		private Point lastPanLocation;

		/// <summary>
		/// 新しいTouchEventComponentインスタンスを初期化する
		/// </summary>
		/// <param name="target">メッセージを受け取るコントロール</param>
		public TouchEventComponent(Control target)
		{
			this.target = target;
			IsFlickEnable = true;
			// The handler registers again after each handle recreation, because registration
			// belongs to the window handle; the direct call below covers a handle that already
			// exists.
			target.HandleCreated += delegate { RegisterWindow(); };
			if (target.IsHandleCreated)
			{
				RegisterWindow();
			}
		}

		/// <summary>
		/// 受け取るメッセージの種類 (既定はジェスチャ)
		/// </summary>
		public TouchMode Mode
		{
			get { return mode; }
			set
			{
				mode = value;
				if (target.IsHandleCreated)
				{
					RegisterWindow();
				}
			}
		}

		/// <summary>
		/// フリックイベントを発生させるかどうか
		/// </summary>
		public bool IsFlickEnable { get; set; }

		private void RegisterWindow()
		{
			// タッチ API のない環境ではタッチメッセージは届かないので登録しない
			try
			{
				// Only Touch mode registers for raw WM_TOUCH. A window registered this way stops
				// receiving WM_GESTURE, so the other modes unregister to get gestures back.
				if (mode == TouchMode.Touch)
				{
					RegisterTouchWindow(target.Handle, 0);
				}
				else
				{
					UnregisterTouchWindow(target.Handle);
				}
			}
			catch (DllNotFoundException)
			{
			}
			catch (EntryPointNotFoundException)
			{
			}
		}

		/// <summary>
		/// ウィンドウメッセージを処理する。処理したメッセージは m.Result を 0 以外にする
		/// </summary>
		public void WndProc(ref Message m)
		{
			// Touch and gesture messages arriving in the other mode fall through undecoded, while
			// flicks are decoded whatever the Mode.
			switch (m.Msg)
			{
				case WM_TOUCH:
					if (mode == TouchMode.Touch && DecodeTouch(m))
					{
						m.Result = new IntPtr(1);
					}
					break;
				case WM_GESTURE:
					if (mode == TouchMode.Gesture && DecodeGesture(m))
					{
						m.Result = new IntPtr(1);
					}
					break;
				case WM_TABLET_FLICK:
					if (IsFlickEnable && Flick != null)
					{
						FlickEventArgs e = new FlickEventArgs();
						// The direction sits in bits 5 to 7 of WParam. For example, a WParam of
						// 0x40 gives (0x40 >> 5) & 7 = 2, which is Up.
						e.Direction = (FlickDirection)(((int)m.WParam.ToInt64() >> 5) & 0x7);
						Flick(target, e);
						m.Result = new IntPtr(1);
					}
					break;
			}
		}

		private bool DecodeTouch(Message m)
		{
			// The low 16 bits of WParam give the number of touch points packed into this message.
			int count = (int)(m.WParam.ToInt64() & 0xFFFF);
			TOUCHINPUT[] inputs = new TOUCHINPUT[count];
			if (!GetTouchInputInfo(m.LParam, count, inputs, Marshal.SizeOf(typeof(TOUCHINPUT))))
			{
				return false;
			}
			foreach (TOUCHINPUT input in inputs)
			{
				TouchEventArgs e = new TouchEventArgs();
				e.Id = input.dwID;
				// 座標は画面座標の 1/100 ピクセル単位
				e.Location = target.PointToClient(new Point(input.x / 100, input.y / 100));
				e.AbsoluteTime = DateTime.Now;
				// Down is checked before Up and Up before Move, so a point carrying several flags
				// raises only the first matching event, and a point with none raises nothing.
				EventHandler<TouchEventArgs> handler = (input.dwFlags & TOUCHEVENTF_DOWN) != 0 ? TouchDown
					: (input.dwFlags & TOUCHEVENTF_UP) != 0 ? TouchUp
					: (input.dwFlags & TOUCHEVENTF_MOVE) != 0 ? TouchMove : null;
				if (handler != null)
				{
					handler(target, e);
				}
			}
			CloseTouchInputHandle(m.LParam);
			return true;
		}

		private bool DecodeGesture(Message m)
		{
			GESTUREINFO info = new GESTUREINFO();
			info.cbSize = Marshal.SizeOf(typeof(GESTUREINFO));
			if (!GetGestureInfo(m.LParam, ref info))
			{
				return false;
			}
			GestureEventArgs e = new GestureEventArgs();
			e.Center = target.PointToClient(new Point(info.x, info.y));
			e.ZoomFactor = 1;
			// GF_BEGIN marks the first message of a zoom or pan; that message sets a new baseline
			// instead of reporting a change.
			bool begin = (info.dwFlags & GF_BEGIN) != 0;
			bool handled = true;
			switch (info.dwID)
			{
				case GID_ZOOM:
					if (begin)
					{
						// The begin message stores the finger distance as the baseline. Each later
						// message reports its ratio to the previous distance and then replaces it,
						// so going from 200 to 300 yields a ZoomFactor of 1.5. Factors therefore
						// multiply across one gesture.
						lastZoomDistance = info.ullArguments;
						if (GestureZoomBegin != null) GestureZoomBegin(target, e);
					}
					else
					{
						// 前回からの指の間隔の比率
						e.ZoomFactor = lastZoomDistance == 0 ? 1 : (double)info.ullArguments / lastZoomDistance;
						lastZoomDistance = info.ullArguments;
						if (GestureZoom != null) GestureZoom(target, e);
					}
					break;
				case GID_PAN:
					if (!begin)
					{
						// PanTranslation is the centre's movement since the previous pan message,
						// so moving from (100,50) to (130,40) gives (30,-10). The begin message
						// only records the starting point.
						e.PanTranslation = new Size(e.Center.X - lastPanLocation.X, e.Center.Y - lastPanLocation.Y);
						if (GesturePan != null) GesturePan(target, e);
					}
					lastPanLocation = e.Center;
					break;
				case GID_TWOFINGERTAP:
					if (GestureTwoFingerTap != null) GestureTwoFingerTap(target, e);
					break;
				default:
					// Other gesture IDs count as unhandled, but their info handle is still closed
					// below.
					handled = false;
					break;
			}
			CloseGestureInfoHandle(m.LParam);
			return handled;
		}
	}
}
