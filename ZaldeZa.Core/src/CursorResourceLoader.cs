/*
 * Opens the named file under RootPath as a stream and builds a Windows Forms cursor from it. A
 * null or empty name returns null instead.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace ZaldeZa.Core
{
	/// <summary>
	/// カーソルリソースをロードするクラス
	/// </summary>
	public class CursorResourceLoader : ResourceLoader
	{
		/// <summary>
		/// ロードしたリソースタイプ
		/// </summary>
		public override System.Type[] ResourceType
		{
			get { return new Type[]{typeof(Cursor)}; }
		}

		/// <summary>
		/// リソースのロードを行う
		/// </summary>
		public override object Load(string param)
		{
			if (param == null   || param.Length <=0)
			{
				return null;
			}
			// The stream is handed to the Cursor constructor, which reads the cursor data from it.
			FileStream stream = File.OpenRead(Path.Combine(RootPath, param));
			return new Cursor(stream);
		}
	}
}
