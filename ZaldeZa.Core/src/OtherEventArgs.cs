/*
 * Event data types for a canvas: a zoom with its center point and factor, a marking that wraps
 * Microsoft.Ink strokes, a stroke event built on InkCollectorStrokeEventArgs, and a move that
 * carries the new center point.
 */
using System;
using System.Drawing;

using Microsoft.Ink;

namespace ZaldeZa.Core
{
	/// <summary>
	/// ズーム時のイベントハンドラーです。
	/// </summary>
	public class ZoomEventArgs : EventArgs
	{
		/// <summary>
		/// ズーム中心座標を取得します。
		/// </summary>
		public Point CenterPoint { get; private set; }

		/// <summary>
		/// ズーム倍率を取得します。
		/// </summary>
		public double ZoomFactor { get; private set; }

		public ZoomEventArgs(Point centerPoint, double zoomFactor)
		{
			this.CenterPoint = centerPoint;
			this.ZoomFactor = zoomFactor;
		}
	}

	/// <summary>
	/// マーキング時のイベントハンドラーです。
	/// </summary>
	public class MarkingEventArgs : EventArgs
	{
		/// <summary>
		/// マーキングされたストローク配列を取得します。
		/// </summary>
		public InkStrokesInfo Strokes { get; private set; }

		/// <summary>
		/// The ink Strokes are converted to InkStrokesInfo when the event is created, so handlers
		/// see that wrapper and not the ink collection.
		/// </summary>
		public MarkingEventArgs(Strokes strokes)
		{
			Strokes = new InkStrokesInfo(strokes);
		}
	}

	/// <summary>
	/// Adds no members; gives canvas stroke events their own type while passing the cursor, stroke
	/// and cancel flag to the base.
	/// </summary>
	public class InkCanvasStrokeEventArgs : InkCollectorStrokeEventArgs
	{
		/// <summary>
		/// 新しく作成された<see cref="InkCanvasStrokeEventArgs"/>クラスのインスタンスを初期化します。
		/// </summary>
		public InkCanvasStrokeEventArgs(Cursor cursor, Microsoft.Ink.Stroke stroke, bool cancel)
			: base(cursor, stroke, cancel)
		{}
	}

	public class MovingEventArgs : EventArgs
	{
		/// <summary>
		/// スクロール後の中心座標を取得します。
		/// </summary>
		public Point CenterPoint { get; private set; }

		public MovingEventArgs(Point centerPoint)
		{
			this.CenterPoint = centerPoint;
		}
	}
}
