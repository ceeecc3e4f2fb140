/*
 * Tests the launcher and the Core board framework against the throwaway app ZzTest, which the
 * constructor writes into the apps folder. It consists of an .apps file with skin, ticker, update
 * URL and three application menu entries, plus board files, an RSS 1.0 help feed and an update
 * file. Most tests start the app with Ui.StartApp or ApplicationManager and then check the window,
 * logo menu, ticker, F5 reload and error dialogs on the UI thread. One test instead runs the built
 * executable as a separate process and reads its log. Dispose releases any started form through
 * Ui.Run and deletes the ZzTest folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using ZaldeZa.Core;

namespace ZaldeZa.Tests
{
	/// <summary>
	/// ランチャー (002) と Core のボード枠組みのテスト。テスト用アプリ ZzTest を apps/ に置いて起動する
	/// </summary>
	public class LauncherTests : IDisposable
	{
		private static readonly string Apps = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "apps");
		private static readonly string TestApp = Path.Combine(Apps, "ZzTest");
		/// <summary>
		/// Holds the started form so that Dispose can release it even when a test fails.
		/// </summary>
		private Form app;

		public LauncherTests()
		{
			Directory.CreateDirectory(Path.Combine(TestApp, "images"));
			using (Bitmap bmp = new Bitmap(40, 30))
			{
				bmp.Save(Path.Combine(TestApp, "images/bg.png"), ImageFormat.Png);
			}
			// UpdateUrl is a file URI pointing at update.xml in the same folder, so the update
			// check reads a local file. The third application menu entry points at missing.board
			// for the error test.
			File.WriteAllText(Path.Combine(TestApp, "ZzTest.apps"), @"<AppsConfig><Name>ZZ TEST</Name>
  <Skin width='1280' height='800'><BackgroundImage>images/bg.png</BackgroundImage><TopMargin>80</TopMargin>
    <Ticker><Visible>true</Visible><Width>800</Width><Height>30</Height><Source>file:///./help.xml</Source><DefaultSource>file:///./help.xml</DefaultSource></Ticker></Skin>
  <Dll>../../ZaldeZa.Core.dll</Dll><UpdateUrl>" + new Uri(Path.Combine(TestApp, "update.xml")).AbsoluteUri + @"</UpdateUrl><Version>1.0</Version>
  <InitialBoard>menu.board</InitialBoard>
  <ApplicationMenu><Text>ダイアログ</Text><Url>dialog.board</Url></ApplicationMenu>
  <ApplicationMenu><Text>ボード</Text><Url>second.board</Url><IsDialog>false</IsDialog></ApplicationMenu>
  <ApplicationMenu><Text>なし</Text><Url>missing.board</Url><IsDialog>false</IsDialog></ApplicationMenu>
</AppsConfig>");
			string menu = @"<BoardConfig><ControlName>MenuBaseBoard</ControlName><Skin width='1280' height='800'><BackgroundImage>images/bg.png</BackgroundImage>
  <Menu><Url>second.board</Url><Location>10, 20</Location><Size>40, 30</Size><NormalImage>images/bg.png</NormalImage></Menu></Skin></BoardConfig>";
			File.WriteAllText(Path.Combine(TestApp, "menu.board"), menu);
			// second.board differs only in giving the namespace-qualified type name, so both forms
			// of ControlName get loaded.
			File.WriteAllText(Path.Combine(TestApp, "second.board"), menu.Replace("MenuBaseBoard", "ZaldeZa.Core.MenuBaseBoard"));
			File.WriteAllText(Path.Combine(TestApp, "dialog.board"), "<BoardConfig><ControlName>MenuBaseBoard</ControlName></BoardConfig>");
			// missing.board names a type that does not exist and drives the error path.
			File.WriteAllText(Path.Combine(TestApp, "missing.board"), "<BoardConfig><ControlName>NoSuchBoard</ControlName></BoardConfig>");
			// Two RSS 1.0 items: one with a link and one with an empty link element.
			File.WriteAllText(Path.Combine(TestApp, "help.xml"), @"<rdf:RDF xmlns:rdf='http://www.w3.org/1999/02/22-rdf-syntax-ns#' xmlns='http://purl.org/rss/1.0/'>
  <item><title>お知らせ一</title><link>http://localhost/1</link></item><item><title>お知らせ二</title><link /></item></rdf:RDF>");
			File.WriteAllText(Path.Combine(TestApp, "update.xml"), "<UpdateData><Version>2.0</Version><Message>新しいバージョンがあります</Message><Link>http://localhost/</Link></UpdateData>");
		}

		public void Dispose()
		{
			// The form is disposed on the UI thread through Ui.Run, and only when a test started
			// one.
			if (app != null) Ui.Run(() => app.Dispose());
			Directory.Delete(TestApp, true);
		}

		private static T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
		}

		private static List<string> TickerTexts(Form form)
		{
			return Ui.Find<TickerControl>(form, "HelpTicker").TextList.Select(t => t.Text).ToList();
		}

		[Fact]
		public void StartWithoutArgumentOpensTheAppNamedByInitialApps()
		{
			// 利用者と同じく実行フォルダーの ZaldeZa.exe を引数なしで起動する (ZaldeZa.exe.config の InitialApps は Family)
			string exeDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../ZaldeZa/bin/Debug/net48"));
			string home = Path.Combine(Path.GetTempPath(), "zz-start-" + Guid.NewGuid().ToString("N"));
			System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo("mono", "ZaldeZa.exe") { WorkingDirectory = exeDir, UseShellExecute = false };
			// A fresh XDG_CONFIG_HOME gives the process a new log location, so lines left by
			// earlier runs cannot satisfy the check.
			info.EnvironmentVariables["XDG_CONFIG_HOME"] = home;
			string log = Path.Combine(home, "ZaldeZa/log/ZaldeZa.log");
			using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(info))
			{
				string text = "";
				// Polls the log up to 300 times at 100 ms (about 30 s) until the main-window setup
				// line appears, then kills the process. The log must name Family as the started
				// app and contain no not-found message.
				for (int i = 0; i < 300 && !text.Contains("メインウィンドウの設定"); i++)
				{
					System.Threading.Thread.Sleep(100);
					text = File.Exists(log) ? File.ReadAllText(log) : "";
				}
				process.Kill();
				Assert.Contains("起動アプリケーション[Family]", text);
				Assert.DoesNotContain("見つかりませんでした", text);
			}
		}

		[Fact]
		public void StartWithAnArgumentOpensThatAppWithItsSkin()
		{
			app = Ui.StartApp("ZzTest");
			Ui.Run(() =>
			{
				Assert.Equal("ZZ TEST", app.Text);
				// Window size and menu button bounds come straight from the skin width and height
				// and from the Menu Location and Size in the XML.
				Assert.Equal(new Size(1280, 800), app.Size);
				Assert.NotNull(app.BackgroundImage);
				Assert.True(Ui.Find<ImageButtonControl>(app, "ApplicationMenuButton").Visible);
				Assert.True(Ui.Find<TickerControl>(app, "HelpTicker").Visible);
				Board board = Ui.CurrentBoard(app);
				Assert.IsType<MenuBaseBoard>(board);
				Assert.NotNull(board.BackgroundImage);
				AnimationButtonControl menu = Ui.Find<AnimationButtonControl>(board, "Menu1");
				Assert.Equal(new Rectangle(10, 20, 40, 30), menu.Bounds);
			});
		}

		[Fact]
		public void StartWithoutAppsOrWithATooLargeSkinShowsItsMessageAndEnds()
		{
			List<string> seen = new List<string>();
			string hidden = Apps + ".hidden";
			// With apps moved aside, Initialize finds no app definition. finally moves the folder
			// back even when an assertion inside fails.
			Directory.Move(Apps, hidden);
			try
			{
				Ui.Run(() =>
				{
					using (Ui.CloseDialogs(f => seen.Add(f is ErrorDialogForm ? ((ErrorDialogForm)f).Message : f.Text)))
					{
						Assert.False(new ApplicationManager().Initialize(new string[0]));
					}
				});
			}
			finally
			{
				Directory.Move(hidden, Apps);
			}
			Assert.Contains("アプリケーションファイルが定義されていません", seen.Single());

			// Rewrites the skin as 9000x9000, which Initialize must refuse with a message naming
			// that screen size.
			File.WriteAllText(Path.Combine(TestApp, "ZzTest.apps"), File.ReadAllText(Path.Combine(TestApp, "ZzTest.apps")).Replace("width='1280' height='800'", "width='9000' height='9000'"));
			seen.Clear();
			Ui.Run(() =>
			{
				// Mono の MessageBox は本文をフィールドに持って描画する
				using (Ui.CloseDialogs(f => seen.Add(string.Join(" ", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Select(x => x.GetValue(f) as string)))))
				{
					Assert.False(new ApplicationManager().Initialize(new[] { "ZzTest" }));
				}
			});
			Assert.Contains("画面サイズ(9000x9000)", seen.Single());
		}

		[Fact]
		public void LogoMenuOpensDialogAndBoardEntriesAndEndEndsTheProgram()
		{
			app = Ui.StartApp("ZzTest");
			Ui.Run(() =>
			{
				ContextMenuStrip menu = Field<ContextMenuStrip>(app, "mainMenu");
				Assert.Equal(new[] { "ダイアログ", "ボード", "なし" }, menu.Items.Cast<ToolStripItem>().Take(3).Select(i => i.Text));
				Board main = Ui.CurrentBoard(app);

				// Entry 0 opens as a dialog inside the lock panel while the main board stays
				// current; closing the dialog must dispose it.
				menu.Items[0].PerformClick();
				LockFormControl lockPanel = Ui.Find<LockFormControl>(app, "lockFormPanel");
				Board dialog = lockPanel.Controls.OfType<Board>().Single();
				Assert.True(lockPanel.Visible);
				Assert.Same(main, Ui.CurrentBoard(app));
				dialog.Close();
				Assert.True(dialog.IsDisposed);

				// Entry 1 has IsDialog false, so it replaces the current board with one loaded
				// from second.board.
				menu.Items[1].PerformClick();
				Assert.EndsWith("second.board", Ui.CurrentBoard(app).Config.ConfigPath);

				Field<ToolStripMenuItem>(app, "MenuEnd").PerformClick();
				// The end item must hide the main window.
				Assert.False(app.Visible);
			});
		}

		[Fact]
		public void TickerShowsRss1And2TitlesAndTheUpdateMessage()
		{
			app = Ui.StartApp("ZzTest");
			Ui.Run(() =>
			{
				// Waits up to 30000 for the RSS titles and the update message to reach the ticker;
				// update.xml offers version 2.0 against the configured 1.0.
				Assert.True(Ui.Pump(() => TickerTexts(app).Contains("お知らせ二") && TickerTexts(app).Contains("新しいバージョンがあります"), 30000));
				Assert.Contains("お知らせ一", TickerTexts(app));
				app.Dispose();
			});
			// Also starts the Senior app and requires its ticker to show at least one entry.
			app = Ui.StartApp("Senior");
			Ui.Run(() => Assert.True(Ui.Pump(() => TickerTexts(app).Count > 0, 30000)));
		}

		[Fact]
		public void F5ReloadsTheBoardAndAMissingBoardShowsTheErrorWhileTheProgramStaysUp()
		{
			app = Ui.StartApp("ZzTest");
			List<string> seen = new List<string>();
			// 利用者と同じく、ボードをクリックしてから F5 を押すたびに読み直す (X の入力)
			Board before = Ui.Run(() => Ui.CurrentBoard(app));
			// Uses real X input: the click at the window centre focuses it, and each F5 must
			// produce a new board instance with the same config path. before then moves on, so the
			// second F5 is compared with the first reload.
			Point center = Ui.Run(() => app.PointToScreen(new Point(app.ClientSize.Width / 2, app.ClientSize.Height / 2)));
			Ui.X("mousemove", center.X, center.Y, "click", 1);
			for (int i = 0; i < 2; i++)
			{
				Ui.X("key", "F5");
				Board after = null;
				Assert.True(Ui.Run(() => Ui.Pump(() => (after = Ui.CurrentBoard(app)) != before, 5000)), "F5 " + (i + 1));
				Assert.Equal(before.Config.ConfigPath, after.Config.ConfigPath);
				before = after;
			}
			Ui.Run(() =>
			{
				using (Ui.CloseDialogs(f => seen.Add(((ErrorDialogForm)f).DetailMessage)))
				{
					// Entry 2 targets missing.board. The detail text of the one error dialog must
					// name that file, and the window must stay visible.
					Field<ContextMenuStrip>(app, "mainMenu").Items[2].PerformClick();
				}
				Assert.True(app.Visible);
			});
			Assert.Contains("missing.board", seen.Single());
		}
	}
}
