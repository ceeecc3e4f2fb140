using System.Windows.Forms;
using Xunit;
using ZaldeZa.Core;

namespace ZaldeZa.Tests
{
	public class LauncherTests
	{
		[Fact]
		public void StartWithoutArgumentOpensInitialApps()
		{
			Form app = Ui.StartApp(null);
			Ui.Run(() =>
			{
				Assert.Equal("SENIOR COMM", app.Text);
				Assert.IsType<MenuBaseBoard>(Ui.CurrentBoard(app));
				app.Close();
			});
		}
	}
}
