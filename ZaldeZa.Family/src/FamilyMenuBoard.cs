using System.Windows.Forms;


using ZaldeZa.Core;

namespace ZaldeZa.Family
{
	/// <summary>
	/// 家族用メニュー画面。<see cref="MenuBaseBoard">MenuBaseBoard</see> から
	/// 派生しています。<br/>
	/// 詳細は <see cref="MenuBaseBoard"/> を参照してください。
	/// </summary>
	public partial class FamilyMenuBoard : MenuBaseBoard
	{
		#region CONSTRUCTOR

		/// <summary>
		/// Family menu screen; only a white background is set here.
		/// </summary>
		public FamilyMenuBoard()
		{
			InitializeComponent();
		}

		#endregion
	}
}
