using System;
using System.Drawing;

namespace ZaldeZa.Core
{
	/// <summary>
	/// 色リソースをロードするクラス
	/// </summary>
	public class ColorResourceLoader : ResourceLoader
	{
		/// <summary>
		/// ロードしたリソースタイプ
		/// </summary>
		public override System.Type[] ResourceType
		{
			get { return new Type[]{typeof(Color)}; }
		}

		/// <summary>
		/// リソースのロードを行う
		/// </summary>
		public override object Load(string param)
		{
			// Accepts names such as Black as well as hash-prefixed hex; an empty string gives
			// Color.Empty.
			return ColorTranslator.FromHtml(param);
		}
	}
}
