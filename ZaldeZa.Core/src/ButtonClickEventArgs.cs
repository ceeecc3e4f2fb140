using System;

namespace ZaldeZa.Core
{
	/// <summary>
	/// ButtonGroupControl.ButtonClick のイベントデータ (押されたボタンの値) です。
	/// </summary>
	public class ButtonClickEventArgs : EventArgs
	{
		/// <summary>
		/// 押されたボタンの値を指定して作成します。
		/// </summary>
		public ButtonClickEventArgs(string value)
		{
			Value = value;
		}

		/// <summary>
		/// 押されたボタンの値
		/// </summary>
		public string Value { get; private set; }
	}
}
