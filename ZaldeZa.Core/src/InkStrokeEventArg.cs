/*
 * Event data that carries one InkStrokeInfo stroke to handlers.
 */
using System;

namespace ZaldeZa.Core
{
	public class InkStrokeEventArg : EventArgs
	{
		public InkStrokeInfo Stroke { get; private set; }

		public InkStrokeEventArg(InkStrokeInfo stroke)
		{
			Stroke = stroke;
		}

	}
}
