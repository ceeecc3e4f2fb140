using System;

namespace ZaldeZa
{
	/// <summary>
	/// アプリケーション切り替え要求のイベントデータ
	/// </summary>
	public class ChangeApplicationArgs : EventArgs
	{
		/// <summary>
		/// 切り替え先のアプリケーションID
		/// </summary>
		public string Id { get; set; }
	}
}
