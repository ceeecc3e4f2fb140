using System;

namespace ZaldeZa.Core
{
	/// <summary>
	/// 文字列リソースをロードするクラス
	/// </summary>
	public class StringResourceLoader : ResourceLoader
	{
		/// <summary>
		/// ロードしたリソースタイプ
		/// </summary>
		public override System.Type[] ResourceType
		{
			// Also serves as the loader for plain object entries, returning the text unchanged.
			get { return new Type[]{typeof(string), typeof(object)}; }
		}

		/// <summary>
		/// リソースのロードを行う
		/// </summary>
		public override object Load(string param)
		{
			return param;
		}
	}
}
