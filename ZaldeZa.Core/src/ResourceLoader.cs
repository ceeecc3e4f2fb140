using System;

namespace ZaldeZa.Core
{
	/// <summary>
	/// 設定文字列からリソースを生成するローダーの基底クラス
	/// </summary>
	public abstract class ResourceLoader
	{
		/// <summary>
		/// ファイル名を解決する基準フォルダ
		/// </summary>
		public string RootPath { get; set; }

		/// <summary>
		/// ロードしたリソースタイプ
		/// </summary>
		public abstract Type[] ResourceType { get; }

		/// <summary>
		/// リソースのロードを行う
		/// </summary>
		public abstract object Load(string param);
	}
}
