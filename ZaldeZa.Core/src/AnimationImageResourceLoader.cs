/*
 * Loads an animated image from a file under RootPath, named by the parameter. A null or empty
 * parameter yields null instead of an image.
 */
using System;
using System.IO;

namespace ZaldeZa.Core
{
	/// <summary>
	/// アニメーションイメージリソースをロードするクラス
	/// </summary>
	public class AnimationImageResourceLoader : ResourceLoader
	{
		/// <summary>
		/// ロードしたリソースタイプ
		/// </summary>
		public override System.Type[] ResourceType
		{
			get { return new Type[]{typeof(AnimationImage)}; }
		}

		/// <summary>
		/// リソースのロードを行う
		/// </summary>
		public override object Load(string param)
		{
			// Null or empty names return null before any path is built, so no file access is
			// attempted for them.
			if (param == null|| param.Length <= 0)
			{
				return null;
			}
			AnimationImage image = AnimationImage.FromFile(Path.Combine(RootPath, param));

			return image;
		}
	}
}
