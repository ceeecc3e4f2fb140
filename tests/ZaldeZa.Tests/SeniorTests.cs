using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZaldeZa.Core;

namespace ZaldeZa.Tests
{
	/// <summary>
	/// Senior アプリの仕事を ZaldeZa.exe Senior と同じ起動 (Ui.StartApp) から画面の操作で通すテスト。
	/// メールは .ci/mailservers.sh のローカルサーバー (SMTP 5870 STARTTLS、POP3S 9950、test@localhost / secret) を使う。
	/// </summary>
	public class SeniorTests
	{
		private const string User = "test@localhost";
		private const string Password = "secret";

		/// <summary> user.config の senior の値を設定する (null は削除) </summary>
		private static void Config(params string[] keyValues)
		{
			UserConfig config = new UserConfig("senior");
			for (int i = 0; i < keyValues.Length; i += 2)
			{
				if (keyValues[i + 1] == null) config.RemoveConfig(keyValues[i]);
				else config.SetConfig(keyValues[i], keyValues[i + 1]);
			}
			config.Save();
		}

		private static string ConfigValue(string key)
		{
			return new UserConfig("senior").GetConfig(key);
		}

		/// <summary> ローカルのメールサーバーを指す設定 (password は送受信とも) </summary>
		private static void MailConfig(string password)
		{
			Config("SMTP_SERVER_HOST", "localhost", "SMTP_SERVER_PORT", "5870", "SMTP_SERVER_SECURITY", "true",
				"SMTP_SERVER_TLS10", "true", "SMTP_SERVER_SSL30", "true",
				"POP3_SERVER_HOST", "localhost", "POP3_SERVER_PORT", "9950", "POP3_SERVER_SECURITY", "true",
				"MAIL_DISPLAY_NAME", "山田花子", "MAIL_ADDRESS", User, "MAIL_USER_NAME", User, "MAIL_PASSWORD", password);
		}

		/// <summary> 起動し直しと同じく、メールボックスを未初期化に戻す </summary>
		private static void ResetMailBox()
		{
			MailBoxComponent.Instance.Stop();
			typeof(MailBoxComponent).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		}

		private static void Mouse(Control control, string method, Point p)
		{
			MethodInfo m = typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null);
			m.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
		}

		/// <summary> コントロールをタップする (プログラム自身のマウス処理: 押す、クリック、離す) </summary>
		private static void Tap(Control control, Point? at = null)
		{
			Point p = at ?? new Point(control.Width / 2, control.Height / 2);
			Mouse(control, "OnMouseDown", p);
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
			Mouse(control, "OnMouseClick", p);
			Mouse(control, "OnMouseUp", p);
			Ui.Pump(50);
		}

		private static void Tap(Control parent, string name)
		{
			Control control = Ui.Find<Control>(parent, name);
			Assert.True(control != null, name);
			Tap(control);
		}

		private static T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
		}

		private static Board Dialog(Form app)
		{
			Board board = Field<Board>(app, "dialogBoard");
			return board == null || board.IsDisposed ? null : board;
		}

		/// <summary> ロゴメニューの項目を選ぶ </summary>
		private static void LogoMenu(Form app, string text)
		{
			ContextMenuStrip menu = Field<ContextMenuStrip>(app, "mainMenu");
			menu.Items.OfType<ToolStripMenuItem>().First(i => i.Text == text).PerformClick();
			Ui.Pump(200);
		}

		private static void Type(Control parent, string name, string text)
		{
			Ui.Find<TextBox>(parent, name).Text = text;
		}

		/// <summary>
		/// 仕事 1: メール設定 (ロゴメニュー)。空の表示名、誤ったアドレス、短いパスワード、違う確認パスワードは断られ、OK で MAIL_* が保存されて受信が始まる
		/// </summary>
		[Fact]
		public void MailSettingsValidateSaveAndStartReceiving()
		{
			MailConfig(Password);
			Config("MAIL_DISPLAY_NAME", null, "MAIL_ADDRESS", null, "MAIL_USER_NAME", null, "MAIL_PASSWORD", null);
			ResetMailBox();
			Form app = Ui.StartApp("Senior");
			Ui.Run(() =>
			{
				LogoMenu(app, "メール設定");
				Board dialog = Dialog(app);
				Assert.Equal("MailSettingBoard", dialog.GetType().Name);
				string[][] refused = {
					new[] { "", User, Password, Password },
					new[] { "花子", "test@", Password, Password },
					new[] { "花子", User, "abc", "abc" },
					new[] { "花子", User, Password, "secreT" } };
				foreach (string[] input in refused)
				{
					Type(dialog, "TextDisplayName", input[0]);
					Type(dialog, "MailAddress", input[1]);
					Type(dialog, "Password", input[2]);
					Type(dialog, "ConfirmPassword", input[3]);
					Tap(dialog, "ButtonOK");
					Assert.Same(dialog, Dialog(app));
					Assert.Null(ConfigValue("MAIL_ADDRESS"));
				}
				Type(dialog, "TextDisplayName", "花子");
				Type(dialog, "MailAddress", User);
				Type(dialog, "ConfirmPassword", Password);
				Assert.Equal(User, Ui.Find<TextBox>(dialog, "UserName").Text);
				Tap(dialog, "ButtonOK");
				Assert.Null(Dialog(app));
				Assert.Equal("花子", ConfigValue("MAIL_DISPLAY_NAME"));
				Assert.Equal(User, ConfigValue("MAIL_USER_NAME"));
				Assert.Equal(Password, ConfigValue("MAIL_PASSWORD"));
				Assert.True(MailBoxComponent.Instance.Running);
				app.Close();
			});
		}

		/// <summary>
		/// 仕事 2: アドレス帳 (ロゴメニュー)。名前とアドレスを確かめて追加し、一覧に出て、削除できる
		/// </summary>
		[Fact]
		public void AddressBookAddListDelete()
		{
			string name = "友人" + DateTime.Now.Ticks % 100000, address = "friend" + DateTime.Now.Ticks % 100000 + "@example.jp";
			Form app = Ui.StartApp("Senior");
			Ui.Run(() =>
			{
				LogoMenu(app, "アドレス帳");
				Assert.Equal("AddressBookSettingBoard", Dialog(app).GetType().Name);
				Tap(Dialog(app), "ButtonAddAddress");
				Board insert = Dialog(app);
				Assert.Equal("AddressBookInsertBoard", insert.GetType().Name);
				Type(insert, "TextName", "");
				Type(insert, "TextAddress", address);
				Tap(insert, "ButtonAdd");
				Type(insert, "TextName", name);
				Type(insert, "TextAddress", "friend.example.jp");
				Tap(insert, "ButtonAdd");
				Assert.Same(insert, Dialog(app));
				Type(insert, "TextAddress", address);
				Tap(insert, "ButtonAdd");
				Board setting = Dialog(app);
				Assert.Equal("AddressBookSettingBoard", setting.GetType().Name);
				ListBox list = Ui.Find<ListBox>(setting, "AddressBoxList");
				int index = list.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == name + "\t: " + address);
				Assert.True(index >= 0);
				list.SelectedIndex = index;
				Tap(setting, "ButtonRemoveAddress");
				Assert.DoesNotContain(list.Items.Cast<object>(), i => i.ToString().Contains(address));
				Assert.DoesNotContain(new AddressManagerComponentProbe().Addresses(), a => a.Contains(address));
				Tap(setting, "ButtonClose");
				Assert.Null(Dialog(app));
				app.Close();
			});
		}

		/// <summary> 保存されたアドレス帳の値 </summary>
		private class AddressManagerComponentProbe
		{
			public IEnumerable<string> Addresses()
			{
				UserConfig config = new UserConfig("senior");
				int max = int.Parse(config.GetConfig("ADDRESS_BOOK_MAX_LENGTH", "0"));
				for (int i = 1; i <= max; i++)
				{
					string value = config.GetConfig("ADDRESS_BOOK_" + i);
					if (value != null) yield return value;
				}
			}
		}
	}
}
