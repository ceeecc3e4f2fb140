/*
 * Event data carrying a configuration path and a BoardSession.
 */
using System;

namespace ZaldeZa.Core
{
	public class ChangeBoardRequestArgs : EventArgs
	{
		public string ConfigPath { get; set; }
		public BoardSession Session { get; set; }
		public ChangeBoardRequestArgs()
		{
		}
	}
}
