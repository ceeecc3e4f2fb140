/*
 * Animates registered controls from their location and size at registration to target values over
 * TotalTime milliseconds by linear interpolation. Add stores a ResizeControlInfo keyed by control
 * Name, and Start starts a Windows Forms timer that ticks every 50 ms. Each tick places every
 * control for its LapsedTime and then advances that time by one interval. Entries that pass
 * TotalTime are snapped to their targets and removed. On the first tick that finds the collection
 * empty, the timer stops and Finished is raised.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace ZaldeZa.Core
{
	/// <summary>
	/// コントロールのサイズを変更するクラス
	/// </summary>
	public class ResizeManagerComponent
	{
		/// <summary>
		/// Used as the initial TotalTime, 1000 ms.
		/// </summary>
		private const int DEFAULT_TOTAL_TIME = 1000;

		/// <summary>
		/// リサイズ時間
		/// </summary>
		public int TotalTime
		{
			// Read on every tick as the divisor in GetNowLocation and GetNowSize, so changing it
			// mid-animation changes the pace at once.
			get;
			set;
		}

		/// <summary>
		/// Raised one interval after the last entry is removed, from the tick that finds the
		/// collection empty.
		/// </summary>
		public event EventHandler Finished;

		/// <summary>
		/// Controls are keyed by Name, so two controls with the same Name replace each other's
		/// entry.
		/// </summary>
		Dictionary<string, ResizeControlInfo> controls;

		/// <summary>
		/// コントローラーを変更する間隔(ミリ秒)
		/// </summary>
		int RESIZE_INTERVAL = 50;

		/// <summary>
		/// This is the Windows Forms timer, so ticks run on the UI thread and may set control
		/// bounds directly.
		/// </summary>
		private Timer resizeTimer;

		/// <summary>
		/// リサイズ情報クラス
		/// </summary>
		public class ResizeControlInfo
		{
			/// <summary>
			/// リサイズするコントロースルインスタンスを表す
			/// </summary>
			private Control targetControl;

			/// <summary>
			/// リサイズするコントロールを表す
			/// </summary>
			public Control TargetControl
			{
				get
				{
					return targetControl;
				}
				// Assigning a control captures its current bounds as the start and resets
				// LapsedTime, which restarts the animation from where the control is now.
				set
				{
					targetControl = value;
					BaseLocation = targetControl.Location;
					BaseSize = targetControl.Size;
					LapsedTime = 0;
				}
			}

			/// <summary>
			/// This is the target location the animation ends at.
			/// </summary>
			public Point Location
			{
				get;
				set;
			}

			public Size Size
			{
				get;
				set;
			}

			/// <summary>
			/// リサイズ開始後の時刻
			/// </summary>
			internal int LapsedTime
			{
				// This is the elapsed time in milliseconds, advanced by the manager's interval
				// each tick.
				get;
				set;
			}

			/// <summary>
			/// リサイズ開始時のロケーション
			/// </summary>
			private Point BaseLocation
			{
				get;
				set;
			}

			/// <summary>
			/// リサイズ開始時のサイズ
			/// </summary>
			private Size BaseSize
			{
				get;
				set;
			}

			/// <summary>
			/// 新しいリサイズ情報インスタンスを初期化する
			/// </summary>
			/// <param name="targetControl">リサイズするコントロールのインスタンス</param>
			/// <param name="location">リサイズ後のロケーション</param>
			/// <param name="size">リサイズ後のサイズ</param>
			public ResizeControlInfo(Control targetControl, Point location, Size size)
			{
				TargetControl = targetControl;
				Location = location;
				Size = size;
			}

			/// <summary>
			/// リサイズ開始時のロケーションからリサイズ後のロケーションに
			/// 何ミリ秒かで到達するかを表す時間(ミリ秒)を計算し、現在の時刻で
			/// どのくらいのロケーションになっているか計算し、返す
			/// </summary>
			/// <param name="totalTime">リサイズ後のロケーションに到達する時間(ミリ秒)</param>
			/// <returns>現在時刻におけるロケーションを示すPoint</returns>
			internal Point GetNowLocation(int totalTime)
			{
				// The per-millisecond step is the distance divided by totalTime, and the result is
				// truncated toward zero. Example: X moves from 0 to 200 over 1000 ms, a step of
				// 0.2, so at 250 ms X is 50.
				float incrementX = ((float)Location.X - (float)BaseLocation.X) / totalTime;
				float incrementY = ((float)Location.Y - (float)BaseLocation.Y) / totalTime;
				return new Point(BaseLocation.X + (int)(incrementX * LapsedTime), BaseLocation.Y + (int)(incrementY * LapsedTime));
			}

			/// <summary>
			/// リサイズ開始時のサイズからリサイズ後のサイズに
			/// 何ミリ秒かで到達するかを表す時間(ミリ秒)を計算し、現在の時刻で
			/// どのくらいのサイズになっているか計算し、返す
			/// </summary>
			/// <param name="totalTime">リサイズ後のサイズに到達する時間(ミリ秒)</param>
			/// <returns>現在でのサイズを示すSize</returns>
			internal Size GetNowSize(int totalTime)
			{
				// This works like GetNowLocation. Example: a width growing from 100 to 300 over
				// 1000 ms is 100 + (int)(0.2 * 500) = 200 at 500 ms.
				float incrementW = ((float)Size.Width - (float)BaseSize.Width) / totalTime;
				float incrementH = ((float)Size.Height - (float)BaseSize.Height) / totalTime;
				return new Size(BaseSize.Width + (int)(incrementW * LapsedTime), BaseSize.Height + (int)(incrementH * LapsedTime));
			}
		}

		/// <summary>
		/// 新しいResizeManagerComponentインスタンスを初期化する
		/// </summary>
		public ResizeManagerComponent()
		{
			controls = new Dictionary<string, ResizeControlInfo>();
			resizeTimer = new Timer();
			resizeTimer.Interval = RESIZE_INTERVAL;
			resizeTimer.Tick += new EventHandler(ResizeTimer_Tick);
			TotalTime = DEFAULT_TOTAL_TIME;
		}

		/// <summary>
		/// リサイズ情報をコレクションに登録する
		/// </summary>
		/// <param name="control">リサイズ情報東</param>
		public void Add(ResizeControlInfo control)
		{
			if (control == null)
			{
				return;
			}
			if (control.TargetControl == null)
			{
				return;
			}
			// Re-adding a control replaces its pending entry; the new entry's start bounds are
			// those captured when it was constructed.
			string targetControlName = control.TargetControl.Name;
			if (controls.ContainsKey(targetControlName))
			{
				controls.Remove(targetControlName);
			}
			controls.Add(targetControlName, control);
		}

		/// <summary>
		/// リサイズを開始する
		/// </summary>
		public void Start()
		{
			// Starting the timer does not reset entries; with nothing registered, the first tick
			// stops the timer and raises Finished.
			resizeTimer.Start();
		}

		private void ResizeTimer_Tick(object sender, EventArgs e)
		{
			// The empty check comes before any movement, which is why Finished trails the last
			// removal by one tick.
			if (controls.Keys.Count <= 0)
			{
				resizeTimer.Stop();
				if (Finished != null)
				{
					Finished(this, EventArgs.Empty);
				}
				return;
			}
			// Finished names are collected and removed after the loop, because a Dictionary cannot
			// be modified while its keys are enumerated.
			List<string> controlNames = new List<string>();
			foreach(string nowControl in controls.Keys)
			{
				ResizeControlInfo control = controls[nowControl];
				// Bounds are computed before LapsedTime grows, so the first tick draws the start
				// bounds. With 1000 ms and a 50 ms step, ticks draw at 0, 50, … 1000; the time
				// then becomes 1050, which exceeds 1000, so the entry finishes after 21 ticks.
				control.TargetControl.Location = control.GetNowLocation(TotalTime);
				control.TargetControl.Size  = control.GetNowSize(TotalTime);
				control.LapsedTime += RESIZE_INTERVAL;
				if (control.LapsedTime > TotalTime)
				{
					controlNames.Add(nowControl);
				}
			}
			foreach (string controlName in controlNames)
			{
				ResizeControlInfo control = controls[controlName];
				// Snapping to the exact targets removes truncation left by the integer casts.
				if (control.TargetControl.Location != control.Location)
				{
					control.TargetControl.Location = control.Location;
				}
				if (control.TargetControl.Size != control.Size)
				{
					control.TargetControl.Size = control.Size;
				}
				controls.Remove(controlName);
			}
		}
	}
}
