using System;
using System.Drawing;

namespace ZaldeZa.Core
{
	/// <summary>
	/// ButtonGroupControl のボタン 1 つ分の情報 (配置と値) です。
	/// 位置と大きさはボタングループを等分した升目の単位で持ちます。
	/// </summary>
	public class ButtonInfo
	{
		/// <summary>
		/// 升目上の位置 (列, 行) と大きさ (列数, 行数)
		/// </summary>
		public Rectangle Cell { get; set; }

		/// <summary>
		/// ボタンを押したときに ButtonClick で渡す値
		/// </summary>
		public string Value { get; set; }

		/// <summary>
		/// ボタンに表示する文字列
		/// </summary>
		public string Text { get; set; }
	}
}
