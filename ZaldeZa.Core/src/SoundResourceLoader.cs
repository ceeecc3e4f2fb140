using System;
using System.Media;
using System.IO;

namespace ZaldeZa.Core
{
	/// <summary>
	/// サウンドリソースをロードするクラス
	/// </summary>
	public class SoundResourceLoader : ResourceLoader
	{
		/// <summary>
		/// ロードしたリソースタイプ
		/// </summary>
		public override System.Type[] ResourceType
		{
			get { return new Type[]{typeof(SoundPlayer)}; }
		}

		/// <summary>
		/// リソースのロードを行う
		/// </summary>
		public override object Load(string param)
		{
			// Null or empty text means no sound rather than an error.
			if (param == null || param.Length <=0)
			{
				return null;
			}
			// The stream stays open because the player reads the sound from it when played.
			FileStream stream = File.OpenRead(Path.Combine(RootPath, param));
			return new SoundPlayer(stream);
		}
	}
}
