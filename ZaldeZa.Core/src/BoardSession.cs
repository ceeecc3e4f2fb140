/*
 * Holds per-session values by string key in one dictionary shared by both accessor pairs. Missing
 * keys read as null, and Remove ignores them. GetData casts the stored value to string, so it
 * expects values written through SetData.
 */
using System.Collections.Generic;

namespace ZaldeZa.Core
{
	public class BoardSession
	{
		private Dictionary<string, object> sessionData;

		public BoardSession()
		{
			sessionData = new Dictionary<string, object>();
		}
		public string GetData(string key)
		{
			if (sessionData.ContainsKey(key))
			{
				return (string)sessionData[key];
			}
			return null;
		}
		public void SetData(string key, string value)
		{
			sessionData[key] = value;
		}

		public object GetDataObject(string key)
		{
			if (sessionData.ContainsKey(key))
			{
				return sessionData[key];
			}
			return null;
		}
		public void SetDataObject(string key, object value)
		{
			sessionData[key] = value;
		}
		public void Remove(string key)
		{
			if (sessionData.ContainsKey(key))
			{
				sessionData.Remove(key);
			}
		}
		public void Clear()
		{
			sessionData.Clear();
		}
	}
}
