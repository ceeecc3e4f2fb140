using System;
using System.Drawing;
using System.IO;

namespace ZaldeZa.Core
{
	/// <summary>
	/// イメージリソースをロードするクラス
	/// </summary>
	public class ImageResourceLoader : ResourceLoader
	{
		/// <summary>
		/// ロードしたリソースタイプ
		/// </summary>
		public override System.Type[] ResourceType
		{
			get { return new Type[]{typeof(Image)}; }
		}

		/// <summary>
		/// リソースのロードを行う
		/// </summary>
		public override object Load(string param)
		{
			if (param == null)
			{
				return null;
			}
			// The path is relative to RootPath; the stream stays open because the image reads from
			// it later.
			FileStream stream = File.OpenRead(Path.Combine(RootPath, param));
			return Image.FromStream(stream, false, false);
		}
	}
}
