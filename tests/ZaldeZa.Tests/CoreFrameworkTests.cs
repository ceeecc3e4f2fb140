/*
 * Runs xUnit facts directly against ZaldeZa.Core types. The dialog fact needs a message loop and a
 * display. The other facts read XML from strings or from files in fixed folders under the temp
 * path; each run creates those folders if they are missing and overwrites the files in them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;
using ZaldeZa.Core;

namespace ZaldeZa.Tests
{
	/// <summary>
	/// ボード枠組みが拠り所にする規則 (スキンの選択、.board の読み込み、ローダー、XML の既定値) のテスト
	/// </summary>
	public class CoreFrameworkTests
	{
		/// <summary>
		/// 画像ボタンは既定のボタンとして押されるとクリックになり、その DialogResult でダイアログを閉じる
		/// </summary>
		[Fact]
		public void ImageButtonAsAcceptButtonClosesDialogWithItsResult()
		{
			Ui.Run(() =>
			{
				using (System.Windows.Forms.Form form = new System.Windows.Forms.Form())
				{
					ImageButtonControl ok = new ImageButtonControl { DialogResult = System.Windows.Forms.DialogResult.OK };
					int clicks = 0;
					ok.Click += (s, e) => clicks++;
					form.Controls.Add(ok);
					form.AcceptButton = ok;
					// The timer is a guard. If the click does not close the dialog, Close after
					// 5000 ms ends ShowDialog with Cancel, so the first assertion fails instead of
					// the test hanging.
					System.Windows.Forms.Timer giveUp = new System.Windows.Forms.Timer { Interval = 5000 };
					giveUp.Tick += (s, e) => form.Close();
					// The click goes through the form's AcceptButton, which is typed as
					// IButtonControl, and it is raised from Shown because ShowDialog blocks until
					// the form closes.
					form.Shown += (s, e) => { giveUp.Start(); form.AcceptButton.PerformClick(); };
					Assert.Equal(System.Windows.Forms.DialogResult.OK, form.ShowDialog());
					giveUp.Stop();
					Assert.Equal(1, clicks);
				}
			});
		}

		[Fact]
		public void SkinChoiceTakesTheLargestThatFitsElseTheSmallest()
		{
			// The sizes are listed out of order. For 1366x900, 1920 is too wide, so 1024 and 1280
			// fit and the larger, 1280, is chosen. At 1920x1200 all three fit, and at 800x600 none
			// do.
			SkinConfigs skins = new SkinConfigs { new SkinConfig(1920, 1080), new SkinConfig(1024, 768), new SkinConfig(1280, 800) };
			Assert.Equal(1280, skins.GetConfig(1366, 900).Width);
			Assert.Equal(1920, skins.GetConfig(1920, 1200).Width);
			// 収まるものがなければ、画面より大きい最小のものを返す (起動時の画面サイズのメッセージのため)
			Assert.Equal(1024, skins.GetConfig(800, 600).Width);
		}

		[Fact]
		public void BoardConfigReadsControlsMenusAndTickerAndNeverGivesNoSkin()
		{
			string dir = Path.Combine(Path.GetTempPath(), "zz-board");
			Directory.CreateDirectory(dir);
			string path = Path.Combine(dir, "a.board");
			// The 1280x800 skin has a background, a ticker, one control and one menu without a
			// name. The 640x480 skin is empty.
			File.WriteAllText(path, @"<BoardConfig><ControlName>X</ControlName>
  <Skin width='1280' height='800'><BackgroundImage>bg.png</BackgroundImage><Ticker><Source>file:///./h.xml</Source></Ticker>
    <Control name='Pad'><Tag>kb/hira.xml</Tag><Width>10</Width></Control><Menu><Url>b.board</Url></Menu></Skin>
  <Skin width='640' height='480' /></BoardConfig>");
			BoardConfig config = new BoardConfig(path);
			Assert.Equal(dir, config.RootPath);
			SkinConfig skin = config.GetSkinConfig(1280, 800);
			Assert.Equal("bg.png", skin.BackgroundImage);
			Assert.Equal("file:///./h.xml", skin.Ticker.Source);
			Assert.Null(skin.Ticker.DefaultSource);
			ControlConfig pad = skin.ControlConfigs.Single();
			Assert.Equal("Pad", pad.Name);
			Assert.Equal("kb/hira.xml", pad.Properties["Tag"]);
			Assert.Null(skin.MenuConfigs.Single().Name);
			// 800x600 is too small for 1280x800 but fits 640x480, so the empty skin comes back
			// with no background.
			Assert.Null(config.GetSkinConfig(800, 600).BackgroundImage);

			// With no Skin element at all, a lookup still returns a skin, and its ticker is
			// hidden.
			File.WriteAllText(path, "<BoardConfig><ControlName>X</ControlName></BoardConfig>");
			Assert.False(new BoardConfig(path).GetSkinConfig(1280, 800).Ticker.Visible);
			File.WriteAllText(path, "not xml");
			Assert.Throws<ZaldeZaException>(() => new BoardConfig(path));
		}

		[Fact]
		public void LoadersResolveNamesAgainstRootPath()
		{
			string dir = Path.Combine(Path.GetTempPath(), "zz-loader");
			Directory.CreateDirectory(Path.Combine(dir, "images"));
			// A 3x2 image is loaded by a relative name, so its size shows that the name was joined
			// with RootPath.
			using (Bitmap bmp = new Bitmap(3, 2)) bmp.Save(Path.Combine(dir, "images/x.png"));
			Assert.Equal(new Size(3, 2), ((Image)new ImageResourceLoader { RootPath = dir }.Load("images/x.png")).Size);
			Assert.Null(new ImageResourceLoader { RootPath = dir }.Load(null));
			Assert.Equal(0, new IntegerResourceLoader().Load("abc"));
			Assert.Equal(Color.Red, new ColorResourceLoader().Load("Red"));
			Assert.Equal(new Point(10, 20), new PointResourceLoader().Load("10, 20"));
		}

		[Fact]
		public void XmlConfigUtilGivesTheDefaultForMissingNullOrBadValues()
		{
			XmlDocument xml = new XmlDocument();
			xml.LoadXml("<A w='x' h='5'><N>12</N><B>yes</B><S></S></A>");
			XmlNode a = xml.DocumentElement;
			Assert.Equal("d", XmlConfigUtil.GetNodeString(null, "N", "d"));
			Assert.Equal("d", XmlConfigUtil.GetNodeString(a, "Missing", "d"));
			// An empty element yields an empty string rather than the default, so the default
			// covers only a null parent or a missing child.
			Assert.Equal("", XmlConfigUtil.GetNodeString(a, "S", "d"));
			Assert.Equal(12, XmlConfigUtil.GetNodeInt(a, "N", 0));
			Assert.True(XmlConfigUtil.GetNodeBoolean(a, "B", true));
			// The attribute w holds x, which is not a number, so the default 7 comes back; h holds
			// 5.
			Assert.Equal(7, XmlConfigUtil.GetAttributeInt(a, "w", 7));
			Assert.Equal(5, XmlConfigUtil.GetAttributeInt(a, "h", 7));
		}
	}
}
