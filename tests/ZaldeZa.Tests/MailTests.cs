/*
 * Tests mail sending and mailbox storage end to end against the local SMTP and POP3 servers. A
 * test usually empties the test mailbox over POP3, sends a mail built by NewMail through a sender
 * from NewSender, and then polls with WaitForMail until its subject shows up. Each subject gets a
 * random 8-character suffix, so mail left over from another run cannot match. The mailbox tests
 * use the shared MailBoxComponent.Instance, which carries its state from test to test, so each
 * test calls Initialize again with a fresh folder and removes any event handler it added. The
 * failure tests use a wrong password or ClosedPort and check the exception or error event that
 * results.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using MailKit.Net.Pop3;
using MailKit.Security;
using MimeKit;
using Xunit;
using ZaldeZa.Core;
using MailMessage = ZaldeZa.Core.MailMessage;

namespace ZaldeZa.Tests
{
	/// <summary>
	/// メールの送信 (MailSendComponent)・受信と保管 (MailBoxComponent) のテスト。
	/// .ci/mailservers.sh が立てたローカルの postfix (localhost = 127.0.0.1:5870) と dovecot (POP3S 127.0.0.1:9950) を使う。
	/// (Mono の既定の証明書検査は IP の名前を照合しないので、ホスト名は証明書の CN と同じ localhost)
	/// </summary>
	public class MailTests
	{
		private const string Host = "localhost";
		private const int SmtpPort = 5870;
		private const int Pop3Port = 9950;
		/// <summary>
		/// A port the failure tests treat as having no server, so connecting to it fails.
		/// </summary>
		private const int ClosedPort = 5879;
		private const string User = "test@localhost";
		private const string Password = "secret";

		/// <summary> Senior の ServerManagerComponent の既定 (セキュリティ true、TLS1.0・SSL3.0 も許可) と同じ形で送信部品を用意する </summary>
		private static MailSendComponent NewSender(string password, int port)
		{
			MailSendComponent sender = new MailSendComponent();
			sender.ServerHost = Host;
			sender.ServerPort = port;
			sender.Security = MailSendComponent.SmtpSecurity.LoginWithoutAuthCheck;
			// OR-ing adds TLS 1.0 and SSL 3.0 to the versions TLSVersion already allows, rather
			// than replacing them.
			sender.TLSVersion |= MailSendComponent.TlsVersion.TLS10 | MailSendComponent.TlsVersion.SSL30;
			sender.UserName = User;
			sender.Password = password;
			return sender;
		}

		/// <summary> 日本語の件名・差出人名・本文と JPEG を添付したメール </summary>
		private static MailMessage NewMail(string subject, out byte[] jpeg)
		{
			// The bitmap is saved as a real JPEG in a temp file, and the bytes are read back so
			// the received attachment can be compared byte for byte; the attachment then points at
			// this same file.
			string path = Path.GetTempFileName();
			using (Bitmap bitmap = new Bitmap(16, 16))
			{
				bitmap.SetPixel(3, 4, Color.Red);
				bitmap.Save(path, ImageFormat.Jpeg);
			}
			jpeg = File.ReadAllBytes(path);
			MailMessage mail = new MailMessage();
			// The sender is given as a "name<address>" string;
			// MailFromAddressWithoutDisplayNameIsListed replaces it with the bare address.
			mail.From = "山田花子<" + User + ">";
			mail.To = new ZaldeZa.Core.MailAddress(User, "テスト受信者");
			mail.Subject = subject;
			// The body uses CRLF line breaks, so the assertions convert to LF and trim trailing
			// line breaks before comparing.
			mail.BodyText = "こんにちは。\r\n絵を送ります。";
			mail.Attachments.Add(new MailMessage.Attachment(path, "image.jpg", "image/jpeg"));
			return mail;
		}

		private static Pop3Client OpenPop3()
		{
			Pop3Client client = new Pop3Client();
			// The POP3S port uses TLS from the first byte (SslOnConnect), and the client is
			// authenticated before it is returned; callers dispose it.
			client.Connect(Host, Pop3Port, SecureSocketOptions.SslOnConnect);
			client.Authenticate(User, Password);
			return client;
		}

		/// <summary> 試験用メールボックスを空にする </summary>
		private static void EmptyMailbox()
		{
			using (Pop3Client client = OpenPop3())
			{
				if (client.Count > 0)
				{
					// POP3 only marks messages for deletion and removes them when the session ends
					// with QUIT, so Disconnect(true) is what actually empties the box.
					client.DeleteAllMessages();
				}
				client.Disconnect(true);
			}
		}

		/// <summary> 件名が subject のメールがサーバーに届くまで待って返す </summary>
		private static MimeMessage WaitForMail(string subject)
		{
			// Tries up to 60 times with 500 ms pauses, about 30 seconds in all, and logs in again
			// each round so mail delivered since the last session is seen.
			for (int i = 0; i < 60; i++)
			{
				using (Pop3Client client = OpenPop3())
				{
					// Every message is downloaded and its decoded subject compared, and the first
					// match is returned.
					for (int n = 0; n < client.Count; n++)
					{
						MimeMessage message = client.GetMessage(n);
						if (message.Subject == subject)
						{
							return message;
						}
					}
				}
				Thread.Sleep(500);
			}
			throw new TimeoutException("mail did not arrive: " + subject);
		}

		private static string NewFolder()
		{
			// A fresh GUID-named folder per test, so the database and attachments start empty.
			string folder = Path.Combine(Path.GetTempPath(), "zaldeza-mail-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>
		/// SendMessageSync で送ったメールが件名・差出人名・本文・JPEG ともそのまま届く
		/// </summary>
		[Fact]
		public void SendMessageSyncDeliversJapaneseMailWithJpeg()
		{
			EmptyMailbox();
			string subject = "絵のお便り " + Guid.NewGuid().ToString("N").Substring(0, 8);
			byte[] jpeg;
			NewSender(Password, SmtpPort).SendMessageSync(NewMail(subject, out jpeg));

			MimeMessage received = WaitForMail(subject);
			MailboxAddress from = received.From.Mailboxes.Single();
			Assert.Equal("山田花子", from.Name);
			Assert.Equal(User, from.Address);
			Assert.Equal("テスト受信者", received.To.Mailboxes.Single().Name);
			Assert.Equal("こんにちは。\n絵を送ります。", received.TextBody.Replace("\r\n", "\n").TrimEnd());
			// Single requires exactly one MimePart attachment and throws if there is none or more
			// than one.
			MimePart part = received.Attachments.OfType<MimePart>().Single();
			Assert.Equal("image.jpg", part.FileName);
			Assert.Equal("image/jpeg", part.ContentType.MimeType);
			using (MemoryStream content = new MemoryStream())
			{
				// DecodeTo undoes the transfer encoding, so the result is compared with the
				// original JPEG bytes.
				part.Content.DecodeTo(content);
				Assert.Equal(jpeg, content.ToArray());
			}
		}

		/// <summary>
		/// MailBoxComponent が POP3 で受け取り receive_mail.db と attachments/ に保管し、
		/// 一覧・本文・既読・削除ができる (削除したメールは再受信しない)。折り返される長い件名も丸ごと残る。
		/// 送信済みメールも追加・一覧・本文・削除ができる。
		/// </summary>
		[Fact]
		public void MailBoxReceivesStoresListsReadsAndRemoves()
		{
			EmptyMailbox();
			// The long Japanese subject becomes longer than one header line once encoded and is
			// folded; the exact match later shows it was joined back whole.
			string subject = "長い件名のテストです。日本語の件名は符号化されると一行に収まらず折り返されます " + Guid.NewGuid().ToString("N").Substring(0, 8);
			byte[] jpeg;
			NewSender(Password, SmtpPort).SendMessageSync(NewMail(subject, out jpeg));
			// Waiting for delivery first means the mailbox's first receive finds the mail.
			WaitForMail(subject);

			string folder = NewFolder();
			MailBoxComponent box = MailBoxComponent.Instance;
			// The event sets this signal once a receive has finished, and the test waits on it for
			// up to 60 seconds.
			ManualResetEventSlim received = new ManualResetEventSlim();
			EventHandler onReceived = (s, e) => received.Set();
			box.MailReceived += onReceived;
			try
			{
				box.Initialize(Host, Pop3Port, User, Password, folder);
				box.Start();
				Assert.True(received.Wait(TimeSpan.FromSeconds(60)));
				box.Stop();
			}
			finally
			{
				box.MailReceived -= onReceived;
			}
			Assert.True(File.Exists(Path.Combine(folder, "receive_mail.db")));

			MailInfo info = box.GetReceiveHeaderList().Single(m => m.Subject == subject);
			Assert.True(info.Unread);
			Assert.Equal(User, info.From.Address);
			Assert.Equal("山田花子", info.From.DisplayName);
			// Received attachments are stored under AttachFolderRootPath in a subfolder named
			// after the mail's UniqueId.
			string attachPath = Path.Combine(box.AttachFolderRootPath, info.UniqueId, "image.jpg");
			Assert.Equal(jpeg, File.ReadAllBytes(attachPath));

			MailMessage message = box.GetReceiveMessage(info.SequenceNumber);
			Assert.Equal("こんにちは。\n絵を送ります。", message.BodyText.Replace("\r\n", "\n").TrimEnd());
			// The stored message gives its attachment as a path relative to AttachFolderRootPath
			// (UniqueId plus file name), not as the bare name.
			Assert.Equal(Path.Combine(info.UniqueId, "image.jpg"), message.Attachments.Single().FileName);

			box.ReadMail(info.SequenceNumber);
			Assert.False(box.GetReceiveHeaderList().Single(m => m.Subject == subject).Unread);

			// Removing a mail deletes its row and its attachment file; the Receive call that
			// follows checks that the mail does not come back.
			box.RemoveReceiveMessage(info);
			Assert.DoesNotContain(box.GetReceiveHeaderList(), m => m.Subject == subject);
			Assert.False(File.Exists(attachPath));
			box.Receive(box);
			Assert.DoesNotContain(box.GetReceiveHeaderList(), m => m.Subject == subject);

			// 送信済みメール
			string temp = Path.GetTempFileName();
			File.WriteAllBytes(temp, jpeg);
			MailMessage sent = new MailMessage();
			sent.To = new ZaldeZa.Core.MailAddress("friend@localhost", "友だち");
			sent.Subject = "送った件名";
			sent.BodyText = "送った本文";
			// A sent attachment is given by TemporaryFilePath; the copy kept by AddSendMessage is
			// found later through the FileName that GetSendMessage reports.
			sent.Attachments.Add(new MailMessage.Attachment { FileName = "image.jpg", TemporaryFilePath = temp });
			// The returned id is the SequenceNumber that the send list, GetSendMessage and
			// RemoveSendMessage use.
			int id = box.AddSendMessage(sent);

			MailInfo sentInfo = box.GetSendHeaderList().Single(m => m.SequenceNumber == id);
			Assert.Equal("送った件名", sentInfo.Subject);
			Assert.Equal("友だち", sentInfo.To[0].DisplayName);
			MailMessage sentMessage = box.GetSendMessage(id);
			Assert.Equal("送った本文", sentMessage.BodyText);
			string sentPath = Path.Combine(box.AttachFolderRootPath, sentMessage.Attachments.Single().FileName);
			Assert.Equal(jpeg, File.ReadAllBytes(sentPath));

			box.RemoveSendMessage(id);
			Assert.DoesNotContain(box.GetSendHeaderList(), m => m.SequenceNumber == id);
			Assert.False(File.Exists(sentPath));
		}

		/// <summary>
		/// Family のように表示名の無い差出人のメールも、受信一覧に出る (表示名の NULL 列で一覧が壊れない)
		/// </summary>
		[Fact]
		public void MailFromAddressWithoutDisplayNameIsListed()
		{
			EmptyMailbox();
			string subject = "かきかた " + Guid.NewGuid().ToString("N").Substring(0, 8);
			byte[] jpeg;
			MailMessage mail = NewMail(subject, out jpeg);
			// A bare address, so the sender has no display name and DisplayName must come back
			// null.
			mail.From = User;
			NewSender(Password, SmtpPort).SendMessageSync(mail);
			WaitForMail(subject);

			MailBoxComponent box = MailBoxComponent.Instance;
			box.Initialize(Host, Pop3Port, User, Password, NewFolder());
			// Receive is called directly without Start, and the list is read right after it.
			box.Receive(box);
			MailInfo info = box.GetReceiveHeaderList().Single(m => m.Subject == subject);
			Assert.Equal(User, info.From.Address);
			Assert.Null(info.From.DisplayName);
		}

		/// <summary>
		/// 送信: パスワード違いも閉じたポートも MailComponentException になる
		/// </summary>
		[Fact]
		public void SendFailuresEndInMailComponentException()
		{
			byte[] jpeg;
			// A wrong password fails at authentication and a closed port fails at connecting; both
			// must come out as MailComponentException.
			Assert.Throws<MailComponentException>(() => NewSender("wrong", SmtpPort).SendMessageSync(NewMail("x", out jpeg)));
			Assert.Throws<MailComponentException>(() => NewSender(Password, ClosedPort).SendMessageSync(NewMail("x", out jpeg)));
		}

		/// <summary>
		/// 受信: パスワード違いも閉じたポートも MailReceiveError イベントになり、受信タイマーは止まり、プロセスは落ちない
		/// </summary>
		[Fact]
		public void ReceiveFailuresRaiseMailReceiveError()
		{
			MailBoxComponent box = MailBoxComponent.Instance;
			// Each pair is (password, port): a wrong password on the real port, then the right
			// password on the closed port.
			foreach (KeyValuePair<string, int> setting in new[] { new KeyValuePair<string, int>("wrong", Pop3Port), new KeyValuePair<string, int>(Password, ClosedPort) })
			{
				Exception error = null;
				ManualResetEventSlim raised = new ManualResetEventSlim();
				// The handler keeps the reported exception and sets the signal that the wait below
				// checks.
				MailBoxComponent.MailReceiveErrorEventHandler onError = (s, e) => { error = e.Exception; raised.Set(); };
				box.MailReceiveError += onError;
				try
				{
					// Initialize is called again for each case with a new folder, so the second
					// case starts from a clean setup.
					box.Initialize(Host, setting.Value, User, setting.Key, NewFolder());
					box.Start();
					Assert.True(raised.Wait(TimeSpan.FromSeconds(60)));
				}
				finally
				{
					box.MailReceiveError -= onError;
				}
				Assert.IsType<MailComponentException>(error);
				// 切断 (Disconnect) のあとで接続中が下りる
				Assert.True(SpinWait.SpinUntil(() => !box.Running && !box.Connectiong, 10000), "running " + box.Running + ", connecting " + box.Connectiong);
			}
		}
	}
}
