/*
 * Parses a font description string into a Font through the standard FontConverter, for example
 * "Arial, 12pt", with no file access involved.
 */
using System;
using System.Drawing;

namespace ZaldeZa.Core
{
	/// <summary>
	/// フォントリソースをロードするクラス
	/// </summary>
	public class FontResourceLoader : ResourceLoader
	{
		/// <summary>
		/// ロードしたリソースタイプ
		/// </summary>
		public override System.Type[] ResourceType
		{
			get { return new Type[]{typeof(Font)}; }
		}

		/// <summary>
		/// リソースのロードを行う
		/// </summary>
		public override object Load(string param)
		{
			FontConverter converter = new FontConverter();
			// The string's format follows FontConverter's rules for the current culture, and text
			// it cannot parse raises its exception.
			return converter.ConvertFromString(param);
		}
	}
}
