/*
 * Reads strings, integers, booleans and integer attributes from XML nodes by XPath or attribute
 * name. The caller's default is returned whenever the node is null, nothing matches, or the text
 * does not parse.
 */
using System.Xml;

namespace ZaldeZa.Core
{
	/// <summary>
	/// 設定XMLから値を取得するユーティリティ。ノードがない場合は既定値を返す
	/// </summary>
	public static class XmlConfigUtil
	{
		public static string GetNodeString(XmlNode node, string xpath, string defaultValue)
		{
			return GetNodeString(node, xpath, defaultValue, null);
		}

		public static string GetNodeString(XmlNode node, string xpath, string defaultValue, XmlNamespaceManager nsmgr)
		{
			if (node == null)
			{
				return defaultValue;
			}
			XmlNode target = nsmgr == null ? node.SelectSingleNode(xpath) : node.SelectSingleNode(xpath, nsmgr);
			// For an element, InnerText joins all descendant text, so nested markup is flattened
			// into one string.
			return target == null ? defaultValue : target.InnerText;
		}

		public static int GetNodeInt(XmlNode node, string xpath, int defaultValue)
		{
			int value;
			// A missing node yields null, which TryParse rejects, so both absence and bad text
			// fall back to the default.
			return int.TryParse(GetNodeString(node, xpath, null), out value) ? value : defaultValue;
		}

		public static bool GetNodeBoolean(XmlNode node, string xpath, bool defaultValue)
		{
			bool value;
			return bool.TryParse(GetNodeString(node, xpath, null), out value) ? value : defaultValue;
		}

		public static int GetAttributeInt(XmlNode node, string attributeName, int defaultValue)
		{
			int value;
			XmlAttribute attribute = node == null || node.Attributes == null ? null : node.Attributes[attributeName];
			return attribute != null && int.TryParse(attribute.Value, out value) ? value : defaultValue;
		}
	}
}
