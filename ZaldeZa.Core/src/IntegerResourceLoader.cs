using System;

namespace ZaldeZa.Core
{
	/// <summary>
	/// int32型をロードするクラス
	/// </summary>
	public class IntegerResourceLoader : ResourceLoader
	{
		/// <summary>
		/// ロードしたリソースタイプ
		/// </summary>
		public override System.Type[] ResourceType
		{
			get { return new Type[]{typeof(int)}; }
		}

		/// <summary>
		/// リソースのロードを行う
		/// </summary>
		public override object Load(string param)
		{
			int result = 0;
			if (int.TryParse(param, out result))
			{
				return result;
			}
			else
			{
				// Text that is not a whole number, or is null or out of Int32 range, loads as 0.
				return 0;
			}
		}
	}
}
