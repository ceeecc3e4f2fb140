/*
 * Drives the Senior app end to end, starting it with Ui.StartApp and acting on its controls by
 * calling their protected mouse and click handlers through reflection rather than sending real
 * input. Each test first writes settings into the "senior" user config, then starts the app and
 * runs its steps on the UI thread inside Ui.Run. A timer built by CollectDialogs records the text
 * of every modal dialog and closes it with the shared answer value. Mail tests go through the
 * local SMTP and POP3 servers and read the server back with MailKit. The mailbox singleton is
 * reset before and after each test, and BrowserSpy records what the app hands to the browser
 * engine.
 */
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
	public class SeniorTests : IDisposable
	{
		/// <summary> テストごとに起動したアプリと、ダイアログを閉じるタイマー (失敗しても Dispose で片付ける) </summary>
		private Form app;
		/// <summary>
		/// Set only by tests that call CollectDialogs; it stays null otherwise, which is why
		/// Dispose checks it.
		/// </summary>
		private System.Windows.Forms.Timer closer;

		/// <summary>
		/// xUnit builds a new instance for every test, so this reset runs before each one and
		/// clears any mailbox left over from an earlier test.
		/// </summary>
		public SeniorTests()
		{
			ResetMailBox();
		}

		public void Dispose()
		{
			// Both objects belong to the UI thread, so they are stopped and closed there; each is
			// null-checked because a test can fail before assigning it.
			Ui.Run(() =>
			{
				if (closer != null) closer.Stop();
				if (app != null) app.Close();
			});
			// Resetting again after the form closes means the next test never sees this test's
			// running mailbox.
			ResetMailBox();
		}

		private const string User = "test@localhost";
		private const string Password = "secret";

		/// <summary> user.config の senior の値を設定する (null は削除) </summary>
		private static void Config(params string[] keyValues)
		{
			UserConfig config = new UserConfig("senior");
			// Arguments are read in pairs of key and value. Config("A", "1", "B", null) sets A to
			// 1 and removes B. An odd count throws when the last key has no value.
			for (int i = 0; i < keyValues.Length; i += 2)
			{
				if (keyValues[i + 1] == null) config.RemoveConfig(keyValues[i]);
				else config.SetConfig(keyValues[i], keyValues[i + 1]);
			}
			// Nothing is written until Save, so a single call stores all of its pairs together.
			config.Save();
		}

		private static string ConfigValue(string key)
		{
			// A new UserConfig is read on every call, so the result reflects whatever was last
			// saved, for example by the app's own settings dialog.
			return new UserConfig("senior").GetConfig(key);
		}

		/// <summary> ローカルのメールサーバーを指す設定 (password は送受信とも) </summary>
		private static void MailConfig(string password)
		{
			// SMTP on port 5870 and POP3 on port 9950 both point at localhost and share one user
			// and password, so a wrong password makes sending and receiving fail alike.
			Config("SMTP_SERVER_HOST", "localhost", "SMTP_SERVER_PORT", "5870", "SMTP_SERVER_SECURITY", "true",
				"SMTP_SERVER_TLS10", "true", "SMTP_SERVER_SSL30", "true",
				"POP3_SERVER_HOST", "localhost", "POP3_SERVER_PORT", "9950", "POP3_SERVER_SECURITY", "true",
				"MAIL_DISPLAY_NAME", "山田花子", "MAIL_ADDRESS", User, "MAIL_USER_NAME", User, "MAIL_PASSWORD", password);
		}

		/// <summary> 起動し直しと同じく、メールボックスを未初期化に戻す </summary>
		private static void ResetMailBox()
		{
			// Stop comes before the field is cleared so that the old instance is no longer running
			// when it is dropped.
			MailBoxComponent.Instance.Stop();
			// The private static backing field is set to null by reflection. The next test's
			// access to MailBoxComponent.Instance then starts from the same empty field as a fresh
			// start.
			typeof(MailBoxComponent).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		}

		/// <summary> コントロールをタップする (プログラム自身のマウス処理: 押す、クリック、離す) </summary>
		private static void Tap(Control control, Point? at = null)
		{
			Ui.Reachable(control);
			// Without a point the tap lands in the centre; a 100x40 button is tapped at (50, 20).
			Point p = at ?? new Point(control.Width / 2, control.Height / 2);
			Ui.Mouse(control, "OnMouseDown", p);
			// OnClick is protected on Control, so it is reached by reflection and called between
			// the down and up events, in the same order as the program's own mouse handling.
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
			Ui.Mouse(control, "OnMouseClick", p);
			Ui.Mouse(control, "OnMouseUp", p);
			// Pumping for 50 ms lets messages posted by the handlers run before the caller checks
			// the result.
			Ui.Pump(50);
		}

		private static void Tap(Control parent, string name)
		{
			Control control = Ui.Find<Control>(parent, name);
			// The name is passed as the message so a failure shows which control was missing.
			Assert.True(control != null, name);
			Tap(control);
		}

		private static T Field<T>(object target, string name)
		{
			// GetField with these flags searches the object's runtime type and does not return
			// private fields declared on base classes. A wrong name makes GetField return null,
			// and the GetValue call then throws.
			return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
		}

		private static Board Dialog(Form app)
		{
			Board board = Field<Board>(app, "dialogBoard");
			// A board that is already disposed counts as closed, so tests can assert null right
			// after a dialog closes even while the field still refers to it.
			return board == null || board.IsDisposed ? null : board;
		}

		/// <summary> メニューのボタンを押し、(押したアニメーションの後で) 開いたボードを返す </summary>
		private static Board Menu(Form app, string name)
		{
			Board menu = Ui.CurrentBoard(app);
			// Waits up to 3 s for the button to appear while the menu settles; the tap follows
			// whatever the outcome.
			Ui.Pump(() => Ui.Find<Control>(menu, name).Visible, 3000);
			Tap(menu, name);
			// The new board is detected when CurrentBoard stops returning the menu, which allows
			// up to 5 s for the press animation.
			Assert.True(Ui.Pump(() => Ui.CurrentBoard(app) != menu, 5000), "menu " + name);
			return Ui.CurrentBoard(app);
		}

		/// <summary> ロゴメニューの項目を選ぶ </summary>
		private static void LogoMenu(Form app, string text)
		{
			ContextMenuStrip menu = Field<ContextMenuStrip>(app, "mainMenu");
			// First throws if no top-level item has exactly this text; PerformClick runs the
			// item's handler at once.
			menu.Items.OfType<ToolStripMenuItem>().First(i => i.Text == text).PerformClick();
			Ui.Pump(200);
		}

		private static void Type(Control parent, string name, string text)
		{
			// Setting Text directly raises TextChanged but no key events.
			Ui.Find<TextBox>(parent, name).Text = text;
		}

		/// <summary>
		/// メール設定 (ロゴメニュー)。空の表示名、誤ったアドレス、短いパスワード、違う確認パスワードは断られ、OK で MAIL_* が保存されて受信が始まる
		/// </summary>
		[Fact]
		public void MailSettingsValidateSaveAndStartReceiving()
		{
			MailConfig(Password);
			// The server settings stay, but the four account keys are removed so the dialog opens
			// with no saved address. The loop then relies on MAIL_ADDRESS staying null after each
			// refusal.
			Config("MAIL_DISPLAY_NAME", null, "MAIL_ADDRESS", null, "MAIL_USER_NAME", null, "MAIL_PASSWORD", null);
			app = Ui.StartApp("Senior");
			Ui.Run(() =>
			{
				LogoMenu(app, "メール設定");
				Board dialog = Dialog(app);
				Assert.Equal("MailSettingBoard", dialog.GetType().Name);
				// Each row holds display name, address, password and confirmation. Each row breaks
				// one thing: an empty name, an address with nothing after @, a three-character
				// password, a confirmation differing only in case, or a long address ending in
				// "!".
				string[][] refused = {
					new[] { "", User, Password, Password },
					new[] { "花子", "test@", Password, Password },
					new[] { "花子", User, "abc", "abc" },
					new[] { "花子", User, Password, "secreT" },
					new[] { "花子", "hanako@" + new string('a', 21) + "!", Password, Password } };
				foreach (string[] input in refused)
				{
					Type(dialog, "TextDisplayName", input[0]);
					Type(dialog, "MailAddress", input[1]);
					Type(dialog, "Password", input[2]);
					Type(dialog, "ConfirmPassword", input[3]);
					DateTime start = DateTime.Now;
					Tap(dialog, "ButtonOK");
					// アドレスの検査は長い誤りでもすぐ終わる (入れ子の繰り返しで指数時間かかり画面が止まっていた)
					Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(1), input[1]);
					// A refusal keeps the same dialog open and saves nothing.
					Assert.Same(dialog, Dialog(app));
					Assert.Null(ConfigValue("MAIL_ADDRESS"));
				}
				// The password box still holds the value from the last refused row, so only the
				// other three boxes are set here.
				Type(dialog, "TextDisplayName", "花子");
				Type(dialog, "MailAddress", User);
				Type(dialog, "ConfirmPassword", Password);
				// UserName is never typed; the assertion shows it follows the address.
				Assert.Equal(User, Ui.Find<TextBox>(dialog, "UserName").Text);
				Tap(dialog, "ButtonOK");
				Assert.Null(Dialog(app));
				Assert.Equal("花子", ConfigValue("MAIL_DISPLAY_NAME"));
				Assert.Equal(User, ConfigValue("MAIL_USER_NAME"));
				Assert.Equal(Password, ConfigValue("MAIL_PASSWORD"));
				// Saving with OK must leave the mailbox receiving.
				Assert.True(MailBoxComponent.Instance.Running);
			});
		}

		/// <summary>
		/// アドレス帳 (ロゴメニュー)。名前とアドレスを確かめて追加し、一覧に出て、削除できる
		/// </summary>
		[Fact]
		public void AddressBookAddListDelete()
		{
			string name = "友人" + DateTime.Now.Ticks % 100000, address = "friend" + DateTime.Now.Ticks % 100000 + "@example.jp";
			app = Ui.StartApp("Senior");
			Ui.Run(() =>
			{
				LogoMenu(app, "アドレス帳");
				Assert.Equal("AddressBookSettingBoard", Dialog(app).GetType().Name);
				Tap(Dialog(app), "ButtonAddAddress");
				Board insert = Dialog(app);
				Assert.Equal("AddressBookInsertBoard", insert.GetType().Name);
				Type(insert, "TextName", "");
				Type(insert, "TextAddress", address);
				// With an empty name the add does nothing visible here; the dot-less address below
				// is checked for staying on the insert board.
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
				// List items show the name, a tab, ": " and the address, so the match is on that
				// exact string.
				int index = list.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == name + "\t: " + address);
				Assert.True(index >= 0);
				list.SelectedIndex = index;
				Tap(setting, "ButtonRemoveAddress");
				Assert.DoesNotContain(list.Items.Cast<object>(), i => i.ToString().Contains(address));
				// Checks the saved config as well as the list, so the delete must reach storage.
				Assert.DoesNotContain(new AddressManagerComponentProbe().Addresses(), a => a.Contains(address));
				Tap(setting, "ButtonClose");
				Assert.Null(Dialog(app));
			});
		}

		/// <summary> モーダルダイアログ (MessageBox など) に答える値 </summary>
		private static DialogResult answer = DialogResult.OK;

		/// <summary> 開いたモーダルダイアログの文字列を集め、answer で閉じる </summary>
		private static System.Windows.Forms.Timer CollectDialogs(List<string> texts)
		{
			answer = DialogResult.OK;
			// A Windows Forms timer ticks on the UI thread, and it keeps ticking while a modal
			// dialog runs its own message loop, so it can close that dialog.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += delegate
			{
				// The open forms are copied to an array first because closing one changes
				// OpenForms during the loop.
				foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
				{
					// An ErrorDialogForm is recorded as message|detail. Any other modal form is
					// recorded as its title followed by every string field reflection finds on it,
					// so text held in a field, such as a message box body, can be searched.
					texts.Add(form is ErrorDialogForm ? ((ErrorDialogForm)form).Message + "|" + ((ErrorDialogForm)form).DetailMessage
						: form.Text + "|" + string.Join("|", form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
							.Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(form))));
					// Setting DialogResult before Close makes ShowDialog return the chosen answer
					// to the code that opened the dialog.
					form.DialogResult = answer;
					form.Close();
				}
			};
			timer.Start();
			return timer;
		}

		/// <summary>
		/// WebBrowser に渡されたもの (Navigate の URL、DocumentText の HTML、戻る・進む) を記録する。
		/// Mono の WebBrowser は表示エンジンがなく何も保持しないので、エンジン (Mono.WebBrowser.IWebBrowser) への呼び出しを記録して元へ渡す。
		/// </summary>
		private class BrowserSpy : System.Runtime.Remoting.Proxies.RealProxy
		{
			/// <summary>
			/// The same list is handed to every proxy created for returned objects, so all recorded
			/// calls end up in one place in call order.
			/// </summary>
			public readonly List<string> Calls;
			private readonly object target;

			/// <summary>
			/// RealProxy needs an interface or a MarshalByRefObject type; here it is always an
			/// engine interface.
			/// </summary>
			private BrowserSpy(Type type, object target, List<string> calls) : base(type)
			{
				this.target = target;
				Calls = calls;
			}

			public static List<string> Attach(WebBrowser browser)
			{
				// Swaps WebBrowserBase's private webHost for a transparent proxy that implements
				// the same interface. Only calls made after Attach are recorded, so it must run
				// before the action under test.
				FieldInfo field = typeof(WebBrowserBase).GetField("webHost", BindingFlags.Instance | BindingFlags.NonPublic);
				object host = field.GetValue(browser);
				// The interface is picked by its simple name from those the host implements.
				Type type = host.GetType().GetInterfaces().First(i => i.Name == "IWebBrowser");
				BrowserSpy spy = new BrowserSpy(type, host, new List<string>());
				field.SetValue(browser, spy.GetTransparentProxy());
				return spy.Calls;
			}

			public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
			{
				System.Runtime.Remoting.Messaging.IMethodCallMessage call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
				Type type = ((MethodInfo)call.MethodBase).ReturnType;
				// A proxy made for a null result has no target and returns defaults: a new value
				// for value types such as false for a bool, and null for reference types and void.
				object result = target != null ? call.MethodBase.Invoke(target, call.Args) : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
				// Navigation や Document.DocumentElement (エンジンがなければ null) も記録する代理に替える
				if (type.IsInterface && type.Namespace.StartsWith("Mono.WebBrowser"))
				{
					result = new BrowserSpy(type, result, Calls).GetTransparentProxy();
				}
				// Only these four calls are recorded, as name, a colon and the first argument: a
				// Navigate shows up as "Go:" plus the URL, and Back() as "Back:".
				if (call.MethodName == "Go" || call.MethodName == "set_OuterHTML" || call.MethodName == "Back" || call.MethodName == "Forward")
				{
					Calls.Add(call.MethodName + ":" + (call.ArgCount > 0 ? call.Args[0] : ""));
				}
				// Returns the result with no out arguments and keeps the caller's call context.
				return new System.Runtime.Remoting.Messaging.ReturnMessage(result, null, 0, call.LogicalCallContext, call);
			}
		}

		/// <summary> ButtonGroupControl の値 value のキーをタップする </summary>
		private static void Key(Control board, string group, string value)
		{
			ButtonGroupControl keys = Ui.Find<ButtonGroupControl>(board, group);
			// First throws if no button has this value; each key is found by value, not by its
			// position in the list.
			ButtonInfo info = keys.ButtonList.First(b => b.Value == value);
			Rectangle r = keys.GetButtonBounds(info);
			// The group control works out which key was hit from the point, so only OnMouseClick
			// is sent, at the centre of the key's bounds; bounds (10, 20, 60, 40) give (40, 40).
			Ui.Mouse(keys, "OnMouseClick", new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
			Ui.Pump(20);
		}

		/// <summary> 候補の一覧 (ListBox) から text を選んでタップする </summary>
		private static void Candidate(Control board, string list, string text)
		{
			ListBox box = Ui.Find<ListBox>(board, list);
			// Candidates may appear later, so this waits up to 5 s; on failure the message lists
			// what the box did hold.
			Assert.True(Ui.Pump(() => box.Items.Contains(text), 5000), text + " in " + string.Join(",", box.Items.Cast<object>()));
			Rectangle r = box.GetItemRectangle(box.Items.IndexOf(text));
			Tap(box, new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
		}

		/// <summary> 件名 subject のメールがサーバーに届くまで待って返す </summary>
		private static MimeKit.MimeMessage WaitForMail(string subject)
		{
			List<string> seen = new List<string>();
			// Up to 60 polls, 500 ms apart, so about 30 s of sleeping plus connection time before
			// giving up.
			for (int i = 0; i < 60; i++)
			{
				seen.Clear();
				// A new connection on each poll lets mail that arrived after the last poll be
				// seen; messages are only read, never deleted.
				using (MailKit.Net.Pop3.Pop3Client client = new MailKit.Net.Pop3.Pop3Client())
				{
					client.Connect("localhost", 9950, MailKit.Security.SecureSocketOptions.SslOnConnect);
					client.Authenticate(User, Password);
					for (int n = 0; n < client.Count; n++)
					{
						MimeKit.MimeMessage message = client.GetMessage(n);
						if (message.Subject == subject) return message;
						// Holds only the last poll's subjects, which go into the timeout message.
						seen.Add(message.Subject);
					}
				}
				System.Threading.Thread.Sleep(500);
			}
			throw new TimeoutException("mail did not arrive: " + subject + " in " + string.Join(",", seen));
		}

		/// <summary> アドレス帳に address がなければ加える </summary>
		private static void AddressBookEntry(string address, string name)
		{
			UserConfig config = new UserConfig("senior");
			// The address book is stored as ADDRESS_BOOK_1 to ADDRESS_BOOK_N with N in
			// ADDRESS_BOOK_MAX_LENGTH; each value is the address, a space and the name.
			int max = int.Parse(config.GetConfig("ADDRESS_BOOK_MAX_LENGTH", "0"));
			for (int i = 1; i <= max; i++)
			{
				if (config.GetConfig("ADDRESS_BOOK_" + i) == address + " " + name) return;
			}
			// A missing entry goes after the last one: with a maximum of 3 it writes
			// ADDRESS_BOOK_4 and raises the maximum to 4. An existing entry makes the method
			// return early, so repeated calls do not add duplicates.
			Config("ADDRESS_BOOK_" + (max + 1), address + " " + name, "ADDRESS_BOOK_MAX_LENGTH", (max + 1).ToString());
		}

		/// <summary> メニューからアドレス選択へ進み、test@localhost を選んで書く画面を開く </summary>
		private static Board OpenMailWrite(Form app, List<string> dialogs)
		{
			Board select = Menu(app, "MailWriteMenu");
			Assert.Equal("AddressSelectBoard", select.GetType().Name);
			// Submitting with nothing chosen must raise the choose-a-recipient dialog, so a dialog
			// collector has to be running before this call.
			Tap(select, "SubmitButton");
			Assert.True(Ui.Pump(() => dialogs.Any(d => d.Contains("宛先を選択してください。")), 3000));
			ListView list = Ui.Find<ListView>(select, "AddressSelectList");
			ListViewItem row = list.Items.Cast<ListViewItem>().First(i => ((ZaldeZa.Senior.AddressInfo)i.Tag).Address == User);
			// Taps inside the row 100 pixels from its left edge, and the row must then be checked.
			Tap(list, new Point(row.Bounds.X + 100, row.Bounds.Y + row.Bounds.Height / 2));
			Assert.True(row.Checked);
			Tap(select, "SubmitButton");
			Board write = Ui.CurrentBoard(app);
			Assert.Equal("MailWriteBoard", write.GetType().Name);
			return write;
		}

		/// <summary>
		/// 宛先を選び (未選択は断られる)、手書き・50 音キーボード (かな→漢字候補)・携帯キー (複数回押し) で書いて送る。
		/// 書いたとおりの本文がサーバーに届き、送信済みに残り、完了画像をタップするとメニューに戻る
		/// </summary>
		[Fact]
		public void WriteByHandKeyboardAndKeypadThenSend()
		{
			MailConfig(Password);
			AddressBookEntry(User, "テスト受信者");
			// Six digits from the clock, zero-padded by D6, so ticks ending in 0042317 give
			// "042317".
			string id = (DateTime.Now.Ticks % 1000000).ToString("D6");
			List<string> dialogs = new List<string>();
			app = Ui.StartApp("Senior");
			Ui.Run(() =>
			{
				// Started before any step that can open a dialog.
				closer = CollectDialogs(dialogs);
				Board write = OpenMailWrite(app, dialogs);
				RichTextBox edit = Ui.Find<RichTextBox>(write, "MailKeyboardEdit");
				// 50 音キーボード: 数字で件名を書いて空白で確定、かなを書いて漢字候補を選び、改行 (SendKeys のキー) で次の行へ
				Tap(write, "ChangeKeyboardButton");
				Assert.False(Ui.Find<Control>(write, "MobilePanel").Visible);
				Tap(write, "NumberTypeButton");
				foreach (char c in id) Key(write, "KeyboradButton", c.ToString());
				// The space confirms the digits, giving the first line and subject "id " followed
				// by what comes next.
				Tap(write, "SpaceButton");
				Tap(write, "HiraganaTypeButton");
				// The ゛ key voices the last kana, so the reading becomes かんじ and 漢字 can be picked.
				foreach (string k in new[] { "か", "ん", "し", "゛" }) Key(write, "KeyboradButton", k);
				Candidate(write, "CandidateList", "漢字");
				Key(write, "KeyboradButton", "\n");
				Assert.True(Ui.Pump(() => edit.Text == id + " 漢字\n", 3000), "改行: " + edit.Text);
				// 携帯キー: な を 4 回で ね、か を 5 回で こ、改行で確定
				Tap(write, "MobileTypeSelectButton1");
				// Pressing a different key commits the pending ね without an explicit confirm.
				for (int i = 0; i < 4; i++) Key(write, "MobileKeyboardButton", "なにぬねの");
				for (int i = 0; i < 5; i++) Key(write, "MobileKeyboardButton", "かきくけこ");
				Tap(write, "MobileEnterButton");
				Assert.Equal(id + " 漢字\nねこ\n", edit.Text);
				// 空白で確定した後の同じキーは初めの字 (な) から
				for (int i = 0; i < 4; i++) Key(write, "MobileKeyboardButton", "なにぬねの");
				Tap(write, "MobileSpaceButton");
				Key(write, "MobileKeyboardButton", "なにぬねの");
				Tap(write, "MobileEnterButton");
				Assert.Equal(id + " 漢字\nねこ\nね な\n", edit.Text);
				// 候補で確定した後の同じキーも初めの字から
				Key(write, "MobileKeyboardButton", "なにぬねの");
				Candidate(write, "CandidateList", "名");
				Key(write, "MobileKeyboardButton", "なにぬねの");
				Tap(write, "MobileEnterButton");
				Assert.Equal(id + " 漢字\nねこ\nね な\n名な\n", edit.Text);
				// 手書き: 一 を書いて認識候補から選ぶ
				Tap(write, "ChangeWriteButton2");
				InkCanvasControl canvas = Ui.Find<InkCanvasControl>(write, "MailWriteCanvas");
				// A horizontal stroke from (30, 80) to (130, 80) in 10-pixel moves.
				Ui.Mouse(canvas, "OnMouseDown", new Point(30, 80));
				for (int x = 40; x <= 130; x += 10) Ui.Mouse(canvas, "OnMouseMove", new Point(x, 80));
				Ui.Mouse(canvas, "OnMouseUp", new Point(130, 80));
				Candidate(write, "WriteCandidateList", "一");
				Assert.Equal(id + " 漢字\nねこ\nね な\n名な\n一", edit.Text);
				Tap(write, "SendMailButton");
				Board send = Dialog(app);
				Assert.Equal("MailSendBoard", send.GetType().Name);
				PictureBox done = Ui.Find<PictureBox>(send, "ImageSendComplete");
				// Sending may take a while, so this waits up to 30 s for the completion image.
				Assert.True(Ui.Pump(() => done.Visible, 30000));
				MimeKit.MimeMessage mail = WaitForMail(id + " 漢字");
				// Line endings are normalised before comparing; the delivered body ends with an
				// extra newline after the last line.
				Assert.Equal(id + " 漢字\nねこ\nね な\n名な\n一\n", mail.TextBody.Replace("\r\n", "\n"));
				// The display name comes from MAIL_DISPLAY_NAME as set by MailConfig.
				Assert.Equal("山田花子", ((MimeKit.MailboxAddress)mail.From[0]).Name);
				Assert.Contains(MailBoxComponent.Instance.GetSendHeaderList(), m => m.Subject == id + " 漢字");
				// Tapping the completion image closes the send dialog and returns to the menu
				// board.
				Tap(done);
				Assert.Null(Dialog(app));
				Assert.IsType<MenuBaseBoard>(Ui.CurrentBoard(app));
			});
		}

		/// <summary>
		/// 失敗: パスワード違いの送信はエラーパネルを出し、詳細でエラーダイアログ (宛先入り) を出し、閉じると書く画面に残る
		/// </summary>
		[Fact]
		public void FailedSendShowsErrorPanelAndDetail()
		{
			MailConfig("wrong-password");
			AddressBookEntry(User, "テスト受信者");
			List<string> dialogs = new List<string>();
			app = Ui.StartApp("Senior");
			Ui.Run(() =>
			{
				closer = CollectDialogs(dialogs);
				Board write = OpenMailWrite(app, dialogs);
				Tap(write, "SendMailButton");
				Board send = Dialog(app);
				Panel error = Ui.Find<Panel>(send, "ErrorPanel");
				// The failing login may take longer than a success, so this waits up to 60 s.
				Assert.True(Ui.Pump(() => error.Visible, 60000));
				Assert.False(Ui.Find<PictureBox>(send, "ImageSendComplete").Visible);
				Tap(send, "DetailButton");
				// The detail dialog must start with the failure text and name the recipient as
				// address and name in brackets.
				Assert.True(Ui.Pump(() => dialogs.Any(d => d.StartsWith("メールが送信できませんでした。") && d.Contains("送信先:[" + User + " テスト受信者]")), 3000), string.Join("\n", dialogs));
				Tap(send, "CloseButton");
				Assert.Null(Dialog(app));
				Assert.Same(write, Ui.CurrentBoard(app));
			});
		}

		/// <summary> 差出人 from のメールをサーバーに置く (PNG 添付) </summary>
		private static void PutMail(string from, string subject, string body)
		{
			// A unique name in the temp folder keeps parallel or repeated runs from overwriting
			// each other's images.
			string png = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "senior-" + Guid.NewGuid().ToString("N") + ".png");
			using (Bitmap bitmap = new Bitmap(8, 8)) bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);
			MailSendComponent sender = new MailSendComponent();
			sender.ServerHost = "localhost";
			sender.ServerPort = 5870;
			// Sends through the app's own MailSendComponent, synchronously, so the message has
			// been handed to the server when this returns.
			sender.Security = MailSendComponent.SmtpSecurity.LoginWithoutAuthCheck;
			sender.UserName = User;
			sender.Password = Password;
			MailMessage mail = new MailMessage();
			// From is given as a raw string of the form name<address>; the reply test expects the
			// same string back.
			mail.From = from;
			mail.To = new MailAddress(User, "テスト");
			mail.Subject = subject;
			mail.BodyText = body;
			mail.Attachments.Add(new MailMessage.Attachment(png, "picture.png", "image/png"));
			sender.SendMessageSync(mail);
		}

		private static ListViewItem Row(ListView list, string subject)
		{
			// SubItems[1] is the subject column. FirstOrDefault returns null when the row is
			// missing, which the polling waits rely on.
			return list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.SubItems[1].Text == subject);
		}

		/// <summary>
		/// 設定を保存して起動し直すと、サーバーのメールが受信一覧に入る (未読は青)。選ぶと本文と添付画像が表示部へ渡り既読になる。
		/// 送信一覧も出る。削除は確かめてから消す。返信は差出人あての書く画面を開き、差出人をアドレス帳に加える
		/// </summary>
		[Fact]
		public void ReceiveReadListDeleteAndReply()
		{
			MailConfig(Password);
			string id = Guid.NewGuid().ToString("N").Substring(0, 8), sender = "sender-" + id + "@localhost";
			PutMail("差出人" + id + "<" + sender + ">", "返信用" + id, "本文" + id + "\r\n二行目");
			PutMail("差出人" + id + "<" + sender + ">", "削除用" + id, "消す");
			// Both messages must be on the server before the app starts, so its first receive
			// after start includes them.
			WaitForMail("返信用" + id);
			WaitForMail("削除用" + id);
			List<string> dialogs = new List<string>();
			app = Ui.StartApp("Senior");
			Ui.Run(() =>
			{
				closer = CollectDialogs(dialogs);
				Board view = Menu(app, "MailViewMenu");
				Assert.Equal("MailViewBoard", view.GetType().Name);
				ListView list = Ui.Find<ListView>(view, "ReceiveMailList");
				Assert.True(Ui.Pump(() => Row(list, "返信用" + id) != null && Row(list, "削除用" + id) != null, 30000));
				ListViewItem row = Row(list, "返信用" + id);
				// Unread rows are shown in blue.
				Assert.Equal(Color.Blue, row.ForeColor);
				// Attached before the row is selected so the HTML handed to the engine is
				// recorded.
				List<string> shown = BrowserSpy.Attach(Ui.Find<WebBrowser>(view, "ReceiveMailBrowser"));
				row.Selected = true;
				Ui.Pump(100);
				string html = shown.Last(c => c.StartsWith("set_OuterHTML:"));
				Assert.Contains("本文" + id, html);
				// The image src is taken from the HTML as written; it is HTML-decoded before the
				// file check, so the attachment must exist as a real file.
				string image = System.Text.RegularExpressions.Regex.Match(html, "<img src=\"([^\"]+)\"").Groups[1].Value;
				Assert.EndsWith("picture.png", image);
				Assert.True(System.IO.File.Exists(System.Net.WebUtility.HtmlDecode(image)));
				Assert.False(MailBoxComponent.Instance.GetReceiveHeaderList().First(m => m.Subject == "返信用" + id).Unread);
				// 送信一覧
				Tap(view, "SendListTab");
				Assert.Equal(MailBoxComponent.Instance.GetSendHeaderList().Count, Ui.Find<ListView>(view, "SendMailList").Items.Count);
				Tap(view, "ReceiveListTab");
				// 削除: いいえ なら残り、はい で消える
				Row(list, "削除用" + id).Selected = true;
				// With No the confirmation appears and the mail stays; with Yes the same button
				// removes it from the list and the mailbox.
				answer = DialogResult.No;
				Tap(view, "ReceiveMailDeleteButton");
				Assert.Contains(dialogs, d => d.Contains("メールを削除してもよろしいですか。"));
				Assert.NotNull(Row(list, "削除用" + id));
				answer = DialogResult.Yes;
				Tap(view, "ReceiveMailDeleteButton");
				Assert.Null(Row(list, "削除用" + id));
				Assert.DoesNotContain(MailBoxComponent.Instance.GetReceiveHeaderList(), m => m.Subject == "削除用" + id);
				// 返信
				Row(list, "返信用" + id).Selected = true;
				Tap(view, "ReplyButton");
				Board write = Ui.CurrentBoard(app);
				Assert.Equal("MailWriteBoard", write.GetType().Name);
				// A reply fills the address box with the sender's raw From string and adds
				// "address name" to the address book.
				Assert.Equal("差出人" + id + "<" + sender + ">", Ui.Find<ComboBox>(write, "MailAddress").Text);
				Assert.Contains(new AddressManagerComponentProbe().Addresses(), a => a == sender + " 差出人" + id);
			});
		}

		/// <summary> 一 (横線) をキャンバスの中ほどに書く </summary>
		private static void WriteIchi(Control canvas)
		{
			// Positions scale with the canvas: a 200x100 canvas gives y = 50, left = 20, right =
			// 120, with moves at x = 30 to 110.
			int y = canvas.Height / 2, left = canvas.Width / 10, right = canvas.Width * 6 / 10;
			Ui.Mouse(canvas, "OnMouseDown", new Point(left, y));
			for (int x = left + 10; x < right; x += 10) Ui.Mouse(canvas, "OnMouseMove", new Point(x, y));
			Ui.Mouse(canvas, "OnMouseUp", new Point(right, y));
		}

		/// <summary>
		/// インターネットメニューから三種の検索それぞれで、キーボード (やま→山) と手書き (一) の語をサイトの文字コードで URL に入れてブラウザを移動させる。
		/// 戻る・進む・全画面と戻しも動く
		/// </summary>
		[Fact]
		public void WebSearchByKeyboardAndHandwriting()
		{
			// Each entry has the menu button, the site part of the control names, and the expected
			// URL prefixes for the keyboard word and the handwritten word. Each word is escaped in
			// that site's own encoding, so the same word can give different escapes.
			var searches = new[] {
				new { Menu = "SearchMenu", Site = "General", Keyboard = "http://www.bing.com/search?q=%e5%b1%b1&form=OSDSRC", Hand = "http://www.bing.com/search?q=%e4%b8%80&form=OSDSRC" },
				new { Menu = "GourmetMenu", Site = "Gourmet", Keyboard = "http://gsearch.gnavi.co.jp/rest/search.php?key=%e5%b1%b1&company=", Hand = "http://gsearch.gnavi.co.jp/rest/search.php?key=%e4%b8%80&company=" },
				new { Menu = "TravelMenu", Site = "Travel", Keyboard = "http://kw.travel.rakuten.co.jp/keyword/Search.do?f_query=%8eR&f_max=30", Hand = "http://kw.travel.rakuten.co.jp/keyword/Search.do?f_query=%88%ea&f_max=30" } };
			app = Ui.StartApp("Senior");
			Ui.Run(() =>
			{
				Board board = null;
				List<string> calls = null;
				foreach (var search in searches)
				{
					// From the second search on, goes back from the previous search board to the
					// menu.
					if (board != null) Tap(board, "BackButton");
					Board menu = Menu(app, "InternetMenu");
					Assert.Equal("InternetMenuBoard", menu.GetType().Name);
					Tap(menu, search.Menu);
					board = Ui.CurrentBoard(app);
					Assert.Equal("InternetBoard", board.GetType().Name);
					// Each search opens a new board, so the spy is attached again each time.
					calls = BrowserSpy.Attach(Ui.Find<WebBrowser>(board, "InternetBrowser"));
					Tap(board, "ChangeKeyboardButton");
					Key(board, "KeyboradButton", "や");
					Key(board, "KeyboradButton", "ま");
					Candidate(board, "CandidateList", "山");
					if (search.Site == "General")
					{
						// 携帯キー: 候補で確定した後の同じキーは初めの字 (な) から
						TextBox word = Ui.Find<TextBox>(board, "SearchWordText");
						Tap(board, "MobileTypeSelectButton1");
						Key(board, "MobileKeyboardButton", "なにぬねの");
						Candidate(board, "CandidateList", "名");
						Key(board, "MobileKeyboardButton", "なにぬねの");
						Candidate(board, "CandidateList", "な");
						Assert.Equal("山名な", word.Text);
						// Restores the word to 山 so the general search sends the same expected URL
						// as the other sites.
						word.Text = "山";
						Tap(board, "KeyboardTypeSelectButton2");
					}
					Tap(board, "KeyboardSearchButton");
					// StartsWith lets any later query parameters pass.
					Assert.StartsWith("Go:" + search.Keyboard, calls.Last(c => c.StartsWith("Go:")));
					Tap(board, "ChangeWriteButton1");
					WriteIchi(Ui.Find<InkCanvasControl>(board, "Search" + search.Site + "Word1"));
					Tap(board, "Write" + search.Site + "SubmitButton");
					Assert.StartsWith("Go:" + search.Hand, calls.Last(c => c.StartsWith("Go:")));
				}
				Tap(board, "BrowserBackButton");
				Tap(board, "BrowserForwardButton");
				// The last two recorded calls must be exactly Back then Forward, with empty
				// arguments.
				Assert.Equal(new[] { "Back:", "Forward:" }, calls.Skip(calls.Count - 2));
				Panel view = Ui.Find<Panel>(board, "BrowserViewPanel");
				Size small = view.Size;
				Tap(board, "ResizeUpButton");
				Control down = Ui.Find<Control>(board, "ResizeDownButton");
				// Enlarging moves the view panel onto the board itself at the board's full size
				// and shows the shrink button.
				Assert.True(Ui.Pump(() => view.Parent == board && view.Size == board.Size && down.Visible, 5000), "up " + view.Size + " " + board.Size);
				Tap(board, "ResizeDownButton");
				// Shrinking must put the panel back under its former parent at its former size and
				// hide the button again.
				Assert.True(Ui.Pump(() => view.Parent != board && view.Size == small && !down.Visible, 5000), "down " + view.Size);
			});
		}

		/// <summary>
		/// 受信に失敗すると (POP3 のパスワード違い) 受信エラーのメッセージが出て、受信は止まる
		/// </summary>
		[Fact]
		public void ReceiveFailureShowsMessage()
		{
			// Opening the mail view starts receiving, which fails with the wrong password.
			MailConfig("wrong-password");
			List<string> dialogs = new List<string>();
			app = Ui.StartApp("Senior");
			Ui.Run(() =>
			{
				closer = CollectDialogs(dialogs);
				Menu(app, "MailViewMenu");
				Assert.True(Ui.Pump(() => dialogs.Any(d => d.Contains("メールが受信できませんでした。")), 30000));
				// After the failure the mailbox must no longer be running.
				Assert.False(MailBoxComponent.Instance.Running);
			});
		}

		/// <summary>
		/// 同じ分に送った 2 通は送信一覧で別の行になる (送信メールの UniqueId が空で 1 行にまとめられていた)
		/// </summary>
		[Fact]
		public void SentMailsOfTheSameMinuteAreListedApart()
		{
			MailConfig(Password);
			string id = Guid.NewGuid().ToString("N").Substring(0, 8);
			app = Ui.StartApp("Senior");
			Ui.Run(() =>
			{
				// Opening the mail view once and waiting for FolderPath makes the mailbox ready
				// before mail is added directly; the wait's result is not asserted.
				Tap(Ui.CurrentBoard(app), "MailViewMenu");
				Ui.Pump(() => MailBoxComponent.Instance.FolderPath != null, 5000);
				Board view = Ui.CurrentBoard(app);
				Tap(view, "BackButton");
				foreach (string n in new[] { "1", "2" })
				{
					MailMessage mail = new MailMessage();
					mail.To.Add(new MailAddress(User, "テスト"));
					mail.Subject = "同じ分" + id;
					mail.BodyText = n;
					// Two sent messages with the same subject, added in quick succession, fall in
					// the same minute.
					MailBoxComponent.Instance.AddSendMessage(mail);
				}
				view = Menu(app, "MailViewMenu");
				ListView sent = Ui.Find<ListView>(view, "SendMailList");
				// Both must show as separate rows with that subject.
				Assert.Equal(2, sent.Items.Cast<ListViewItem>().Count(i => i.SubItems[1].Text == "同じ分" + id));
			});
		}

		/// <summary>
		/// 50 音キーボードの 小/大 は英字の大小を入れ替え (a→A→a)、かなを小さくする (つ→っ)。゛ は ち を ぢ にする
		/// </summary>
		[Fact]
		public void KeyboardCapsAndDakuten()
		{
			AddressBookEntry(User, "テスト受信者");
			List<string> dialogs = new List<string>();
			app = Ui.StartApp("Senior");
			Ui.Run(() =>
			{
				closer = CollectDialogs(dialogs);
				Board write = OpenMailWrite(app, dialogs);
				RichTextBox edit = Ui.Find<RichTextBox>(write, "MailKeyboardEdit");
				Tap(write, "ChangeKeyboardButton");
				Tap(write, "AlphabetTypeButton");
				Key(write, "KeyboradButton", "a");
				// Lower turns a into A. The b below is toggled twice and comes back lower case,
				// which gives "A b ".
				Tap(write, "LowerButton");
				Tap(write, "SpaceButton");
				Key(write, "KeyboradButton", "b");
				Tap(write, "LowerButton");
				Tap(write, "LowerButton");
				Tap(write, "SpaceButton");
				Tap(write, "HiraganaTypeButton");
				// {CAPS} shrinks the preceding つ to っ, and ゛ turns ち into ぢ.
				foreach (string k in new[] { "つ", "{CAPS}", "ち", "゛" }) Key(write, "KeyboradButton", k);
				Tap(write, "SpaceButton");
				Assert.Equal("A b っぢ ", edit.Text);
			});
		}

		/// <summary> 保存されたアドレス帳の値 </summary>
		private class AddressManagerComponentProbe
		{
			public IEnumerable<string> Addresses()
			{
				UserConfig config = new UserConfig("senior");
				// Yields the stored values from 1 to the maximum, skipping numbers with no value.
				// The config is read only when the result is enumerated.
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
