// Rebex.Net の代替 (stubs/Rebex)。ZaldeZa.Core が呼ぶ POP3/SMTP/TLS のメンバーだけを MailKit で実装したもの。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Authentication;
using System.Threading.Tasks;
using MailKit;
using MailKit.Net.Pop3;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using MimeKit.Utils;
using Rebex.Mime.Headers;
using Rebex.Security.Certificates;

namespace Rebex.Net
{
	/// <summary> POP3 の暗号化方式 </summary>
	public enum Pop3Security
	{
		/// <summary> 暗号化しない </summary>
		Unsecure = 0,
		/// <summary> 接続直後から TLS (POP3S) </summary>
		Secure = 1
	}

	/// <summary> 一覧で取得する項目 </summary>
	[Flags]
	public enum Pop3ListFields
	{
		/// <summary> UIDL </summary>
		UniqueId = 1,
		/// <summary> サイズ </summary>
		Size = 2,
		/// <summary> 差出人・宛先・日時 </summary>
		Envelope = 4,
		/// <summary> 全ヘッダー </summary>
		FullHeaders = 8
	}

	/// <summary> POP3 の失敗 </summary>
	public class Pop3Exception : Exception
	{
		/// <summary> 原因の例外を包みます。 </summary>
		public Pop3Exception(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary> POP3 のメール情報 </summary>
	public class Pop3MessageInfo
	{
		/// <summary> POP3 の番号 (1 から) </summary>
		public int SequenceNumber { get; private set; }

		/// <summary> UIDL </summary>
		public string UniqueId { get; private set; }

		/// <summary> 差出人 </summary>
		public MailAddressCollection From { get; private set; }

		/// <summary> 宛先 </summary>
		public MailAddressCollection To { get; private set; }

		/// <summary> 同報 </summary>
		public MailAddressCollection CC { get; private set; }

		/// <summary> ヘッダー (Envelope または FullHeaders を指定した時) </summary>
		public MimeHeaderCollection Headers { get; private set; }

		/// <summary> 日時 (Date ヘッダー) </summary>
		public MailDateTime Date { get; private set; }

		internal Pop3MessageInfo(int sequenceNumber, string uniqueId, HeaderList headers)
		{
			SequenceNumber = sequenceNumber;
			UniqueId = uniqueId;
			if (headers != null)
			{
				From = Addresses(headers, HeaderId.From);
				To = Addresses(headers, HeaderId.To);
				CC = Addresses(headers, HeaderId.Cc);
				Headers = new MimeHeaderCollection(headers);
				DateTimeOffset date;
				DateUtils.TryParse(headers[HeaderId.Date] ?? "", out date);
				Date = new MailDateTime(date);
			}
		}

		private static MailAddressCollection Addresses(HeaderList headers, HeaderId id)
		{
			InternetAddressList list = new InternetAddressList();
			foreach (Header header in headers.Where(h => h.Id == id))
			{
				InternetAddressList one;
				if (InternetAddressList.TryParse(ParserOptions.Default, header.RawValue, out one))
				{
					list.AddRange(one);
				}
			}
			return MailAddressCollection.From(list.Mailboxes);
		}
	}

	/// <summary> POP3 のメール情報の一覧 </summary>
	public class Pop3MessageInfoCollection : List<Pop3MessageInfo>
	{
	}

	/// <summary> POP3 クライアント (MailKit の Pop3Client に渡す) </summary>
	public class Pop3
	{
		private readonly Pop3Client client = new Pop3Client();

		/// <summary> サーバーに接続します。 </summary>
		public void Connect(string serverName, int serverPort, TlsParameters parameters, Pop3Security security)
		{
			Run(() =>
			{
				if (parameters != null)
				{
					parameters.Apply(client, serverName);
				}
				client.Connect(serverName, serverPort, security == Pop3Security.Secure ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None);
				return 0;
			});
		}

		/// <summary> ログインします。 </summary>
		public void Login(string userName, string password)
		{
			Run(() => { client.Authenticate(userName, password); return 0; });
		}

		/// <summary> 切断します (接続していなければ何もしない)。 </summary>
		public void Disconnect()
		{
			Run(() => { if (client.IsConnected) client.Disconnect(true); return 0; });
		}

		/// <summary> メールの一覧を返します。 </summary>
		public Pop3MessageInfoCollection GetMessageList(Pop3ListFields fields)
		{
			return Run(() =>
			{
				Pop3MessageInfoCollection list = new Pop3MessageInfoCollection();
				IList<string> uids = (fields & Pop3ListFields.UniqueId) != 0 ? client.GetMessageUids() : null;
				for (int i = 0; i < client.Count; i++)
				{
					list.Add(new Pop3MessageInfo(i + 1, uids == null ? null : uids[i], Headers(i, fields)));
				}
				return list;
			});
		}

		/// <summary> 1 通のメール情報を返します。 </summary>
		public Pop3MessageInfo GetMessageInfo(int sequenceNumber, Pop3ListFields fields)
		{
			return Run(() => new Pop3MessageInfo(sequenceNumber,
				(fields & Pop3ListFields.UniqueId) != 0 ? client.GetMessageUid(sequenceNumber - 1) : null,
				Headers(sequenceNumber - 1, fields)));
		}

		/// <summary> 1 通のメール全体を返します。 </summary>
		public Rebex.Mail.MailMessage GetMailMessage(int sequenceNumber)
		{
			return Run(() => new Rebex.Mail.MailMessage(client.GetMessage(sequenceNumber - 1)));
		}

		private HeaderList Headers(int index, Pop3ListFields fields)
		{
			return (fields & (Pop3ListFields.Envelope | Pop3ListFields.FullHeaders)) != 0 ? client.GetMessageHeaders(index) : null;
		}

		private static T Run<T>(Func<T> action)
		{
			try
			{
				return action();
			}
			catch (Exception ex)
			{
				throw new Pop3Exception(ex.Message, ex);
			}
		}
	}

	/// <summary> SMTP の暗号化方式 </summary>
	public enum SmtpSecurity
	{
		/// <summary> 暗号化しない </summary>
		Unsecure = 0,
		/// <summary> STARTTLS で暗号化 </summary>
		Explicit = 2
	}

	/// <summary> 送信の状態 </summary>
	public enum SmtpTransferState
	{
		/// <summary> なし </summary>
		None = 0,
		/// <summary> 送信中 </summary>
		Sending = 2
	}

	/// <summary> 送信の進み具合 </summary>
	public class SmtpTransferProgressEventArgs : EventArgs
	{
		/// <summary> 状態 </summary>
		public SmtpTransferState State { get; private set; }

		/// <summary> これまでに送ったバイト数 </summary>
		public long BytesTransferred { get; private set; }

		/// <summary> 前回のイベントから送ったバイト数 </summary>
		public long BytesSinceLastEvent { get; private set; }

		/// <summary> 作成します。 </summary>
		public SmtpTransferProgressEventArgs(SmtpTransferState state, long bytesTransferred, long bytesSinceLastEvent)
		{
			State = state;
			BytesTransferred = bytesTransferred;
			BytesSinceLastEvent = bytesSinceLastEvent;
		}
	}

	/// <summary> 送信の進み具合のイベント </summary>
	public delegate void SmtpTransferProgressEventHandler(object sender, SmtpTransferProgressEventArgs e);

	/// <summary> SMTP クライアント (MailKit の SmtpClient に渡す) </summary>
	public class Smtp
	{
		private readonly SmtpClient client = new SmtpClient();

		/// <summary> 送信の進み具合 </summary>
		public event SmtpTransferProgressEventHandler TransferProgress;

		/// <summary> サーバーに接続します。 </summary>
		public void Connect(string serverName, int serverPort, TlsParameters parameters, SmtpSecurity security)
		{
			if (parameters != null)
			{
				parameters.Apply(client, serverName);
			}
			client.Connect(serverName, serverPort, security == SmtpSecurity.Explicit ? SecureSocketOptions.StartTls : SecureSocketOptions.None);
		}

		/// <summary> ログインします。 </summary>
		public void Login(string userName, string password)
		{
			client.Authenticate(userName, password);
		}

		/// <summary> メールを送信します。 </summary>
		public void Send(Rebex.Mail.MailMessage mail)
		{
			client.Send(mail.ToMimeMessage(), default(System.Threading.CancellationToken), new Progress(this));
		}

		/// <summary> メールの送信を別スレッドで始めます。 </summary>
		public IAsyncResult BeginSend(Rebex.Mail.MailMessage mail, AsyncCallback callback, object state)
		{
			Task task = Task.Factory.StartNew(s => Send(mail), state);
			if (callback != null)
			{
				task.ContinueWith(t => callback(t));
			}
			return task;
		}

		/// <summary> BeginSend の終わりを待ち、失敗ならその例外を投げます。 </summary>
		public void EndSend(IAsyncResult asyncResult)
		{
			((Task)asyncResult).GetAwaiter().GetResult();
		}

		/// <summary> 切断します (接続していなければ何もしない)。 </summary>
		public void Disconnect()
		{
			if (client.IsConnected)
			{
				client.Disconnect(true);
			}
		}

		private class Progress : ITransferProgress
		{
			private readonly Smtp smtp;
			private long last;

			internal Progress(Smtp smtp)
			{
				this.smtp = smtp;
			}

			public void Report(long bytesTransferred, long totalSize)
			{
				Report(bytesTransferred);
			}

			public void Report(long bytesTransferred)
			{
				SmtpTransferProgressEventHandler handler = smtp.TransferProgress;
				if (handler != null)
				{
					handler(smtp, new SmtpTransferProgressEventArgs(SmtpTransferState.Sending, bytesTransferred, bytesTransferred - last));
				}
				last = bytesTransferred;
			}
		}
	}

	/// <summary> 許可する SSL/TLS の版 (ビットの組) </summary>
	[Flags]
	public enum TlsVersion
	{
		/// <summary> SSL 3.0 </summary>
		SSL30 = 1,
		/// <summary> TLS 1.0 </summary>
		TLS10 = 2,
		/// <summary> TLS 1.1 </summary>
		TLS11 = 4,
		/// <summary> TLS 1.2 </summary>
		TLS12 = 8
	}

	/// <summary> 暗号スイート (実行環境の既定を使うので値は受け取るだけ) </summary>
	[Flags]
	public enum TlsCipherSuite : long
	{
	}

	/// <summary> 証明書を受け入れるかどうか </summary>
	public enum TlsCertificateAcceptance
	{
		/// <summary> 受け入れる </summary>
		Accept,
		/// <summary> 期限切れ </summary>
		Expired,
		/// <summary> 失効 </summary>
		Revoked,
		/// <summary> 不明な認証局 </summary>
		UnknownAuthority,
		/// <summary> その他 </summary>
		Other,
		/// <summary> 不正 </summary>
		Bad
	}

	/// <summary> TLS の接続 (検証の引数として渡すだけ) </summary>
	public class TlsSocket
	{
	}

	/// <summary> サーバー証明書の検証を行うもの </summary>
	public interface ICertificateVerifier
	{
		/// <summary> サーバー証明書を検証します。 </summary>
		TlsCertificateAcceptance Verify(TlsSocket socket, string commonName, CertificateChain certificateChain);
	}

	/// <summary> TLS の設定 </summary>
	public class TlsParameters
	{
		/// <summary> 許可する版 </summary>
		public TlsVersion Version { get; set; } = TlsVersion.TLS10 | TlsVersion.TLS11 | TlsVersion.TLS12;

		/// <summary> 許可する暗号スイート </summary>
		public TlsCipherSuite AllowedSuites { get; set; }

		/// <summary> サーバー証明書の検証 (null なら実行環境の既定の検証) </summary>
		public ICertificateVerifier CertificateVerifier { get; set; }

		internal void Apply(MailService client, string serverName)
		{
			SslProtocols protocols = SslProtocols.None;
			if ((Version & TlsVersion.SSL30) != 0) protocols |= SslProtocols.Ssl3;
			if ((Version & TlsVersion.TLS10) != 0) protocols |= SslProtocols.Tls;
			if ((Version & TlsVersion.TLS11) != 0) protocols |= SslProtocols.Tls11;
			if ((Version & TlsVersion.TLS12) != 0) protocols |= SslProtocols.Tls12;
			client.SslProtocols = protocols;
			ICertificateVerifier verifier = CertificateVerifier;
			if (verifier != null)
			{
				client.ServerCertificateValidationCallback = (sender, certificate, chain, errors) =>
					verifier.Verify(new TlsSocket(), serverName, new CertificateChain(certificate, chain)) == TlsCertificateAcceptance.Accept;
			}
		}
	}
}
