/*
 * Opens the named file under RootPath as a stream and constructs an Icon from it. A null or empty
 * name returns null instead.
 */
using System;
using System.Drawing;
using System.IO;

namespace ZaldeZa.Core
{
	/// <summary>
	/// アイコンリソースをロードするクラス
	/// </summary>
	public class IconResourceLoader : ResourceLoader
	{
		/// <summary>
		/// ロードしたリソースタイプ
		/// </summary>
		public override System.Type[] ResourceType
		{
			get { return new Type[]{typeof(Icon)}; }
		}

		/// <summary>
		/// リソースのロードを行う
		/// </summary>
		public override object Load(string param)
		{
			if (param == null || param.Length <= 0)
			{
				return null;
			}
			// The path is RootPath joined with the parameter, so a relative name such as "app.ico"
			// resolves inside the resource root.
			FileStream stream = File.OpenRead(Path.Combine(RootPath, param));
			return new Icon(stream);
		}
	}
}
