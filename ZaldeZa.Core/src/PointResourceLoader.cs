/*
 * Parses a coordinate string into a Point through the standard PointConverter, for example "10,
 * 20" becoming X 10 and Y 20.
 */
using System;
using System.Drawing;

namespace ZaldeZa.Core
{
	/// <summary>
	/// 座標リソースをロードするクラス
	/// </summary>
	public class PointResourceLoader : ResourceLoader
	{
		/// <summary>
		/// ロードしたリソースタイプ
		/// </summary>
		public override System.Type[] ResourceType
		{
			get { return new Type[]{typeof(Point)}; }
		}

		/// <summary>
		/// リソースのロードを行う
		/// </summary>
		public override object Load(string param)
		{
			PointConverter converter = new PointConverter();
			// The separator and number format follow PointConverter's rules for the current
			// culture, and malformed text raises the converter's exception.
			return converter.ConvertFromString(param);
		}
	}
}
