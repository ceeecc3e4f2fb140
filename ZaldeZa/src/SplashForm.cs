using System.Windows.Forms;

namespace ZaldeZa
{
	/// <summary>
	/// 起動中に表示するスプラッシュ画面 (ShowSplash は何も表示しない)
	/// </summary>
	public class SplashForm : Form
	{
	}
}
