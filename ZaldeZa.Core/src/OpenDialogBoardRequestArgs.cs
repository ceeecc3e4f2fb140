/*
 * Event data pairing a configuration path with a BoardSession.
 */
using System;

namespace ZaldeZa.Core
{
	public class OpenDialogBoardRequestArgs : EventArgs
	{

		public string ConfigPath { get; set; }
		public BoardSession Session { get; set; }
		public OpenDialogBoardRequestArgs()
		{
		}
	}
}
