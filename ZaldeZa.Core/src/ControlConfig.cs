/*
 * Holds a name and a string-to-string property dictionary, created empty so entries can be added
 * directly.
 */
using System.Collections.Generic;

namespace ZaldeZa.Core
{
	public class ControlConfig
	{

		public string Name { get; set; }

		public Dictionary<string, string> Properties { get; set; }

		public ControlConfig()
		{
			Properties = new Dictionary<string, string>();
		}
	}
}
