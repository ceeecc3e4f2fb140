using System;
using System.Drawing;

namespace ZaldeZa.Core
{
	/// <summary>
	/// サイズリソースをロードするクラス
	/// </summary>
	public class SizeResourceLoader : ResourceLoader
	{
		/// <summary>
		/// ロードしたリソースタイプ
		/// </summary>
		public override System.Type[] ResourceType
		{
			get { return new Type[]{typeof(Size)}; }
		}

		/// <summary>
		/// リソースのロードを行う
		/// </summary>
		public override object Load(string param)
		{
			SizeConverter converter = new SizeConverter();
			// Text is width and height in list-separator form, such as 640, 480; bad text throws.
			return converter.ConvertFromString(param);
		}
	}
}
