using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using Rebex.Mail;
using Rebex.Net;
using Rebex.Security.Certificates;

namespace ZaldeZa.Core
{
	/// <summary>
	/// SMTPのクライアント機能です。
	/// メールサーバーを経由したインターネットのメール送信のみに特化しています。
	/// </summary>
	[ToolboxItem(false)]
	public class MailSendComponent : Component
	{
		#region private delegate

		private delegate void FinishEventHandler(IAsyncResult asyncResult);
		private delegate void SmtpTransferProgressEventHandler(SmtpTransferProgressEventArgs args);

		#endregion

		#region private 変数定義

		/// <summary>
		/// SMTPサーバーに接続します。
		/// </summary>
		readonly Smtp smtp;
		// アップロードの進歩状況を表示する
		private IProgressForm progressForm;
		// セキュリティ設定
		Rebex.Net.SmtpSecurity security;
		/// <summary>
		/// メインフォーム。プログレス表示でないと不要。
		/// </summary>
		private Form mainForm;
		/// <summary>
		/// 認証済みの証明書リストを格納し、認証スキップ時に使用する
		/// </summary>
		static readonly Hashtable acceptedCertificates = new Hashtable();

		#endregion

		#region public 定数

		/// <summary>
		/// 代表的な送信サーバー設定列挙型
		/// </summary>
		public enum ProviderProfile
		{
			/// <summary>
			/// 何でも良い
			/// </summary>
			None = 0,
			/// <summary>
			/// MSN HotMail
			/// </summary>
			Microsoft_Windows_Live_Hotmail = 10
		}
		/// <summary>
		/// SMTPセキュリティ
		/// </summary>
		public enum SmtpSecurity
		{
			/// <summary>
			/// 暗号化しない
			/// </summary>
			Unsecure = 0,
			/// <summary>
			/// コマンド STARTTLS の下で暗号化
			/// </summary>
			Secure = 2,
			/// <summary> 呼び出し側 (Family/Senior) の名前: None は暗号化しない、ほかは STARTTLS </summary>
			None = Unsecure, StartTLS = Secure, SmtpTLS = Secure, LoginWithoutAuthCheck = Secure
		}
		/// <summary>
		/// 状態列挙型
		/// </summary>
		public enum SmtpTransferState
		{
			/// <summary>
			/// 進行状況なし
			/// </summary>
			None = 0,
			/// <summary>
			/// 送信
			/// </summary>
			Sending = 2
		}

		/// <summary>
		/// 許可された Ssl/Tlsバージョンの列挙型
		/// </summary>
		public enum TlsVersion
		{
			/// <summary>
			/// バージョンが許可されていない。
			/// </summary>
			None = 0,
			/// <summary>
			/// Ssl 3.0 Security 機能を使用
			/// </summary>
			SSL30 = 1,
			/// <summary>
			/// Tls 1.0 コンピュータ間での安全なオーバー ネットワーク通信の実現
			/// </summary>
			TLS10 = 2,
			/// <summary>
			/// TLS 1.1
			/// </summary>
			TLS11 = 4,
			/// <summary> TLS 1.2 </summary>
			TLS1_2 = 8,
			/// <summary> 呼び出し側 (Family/Senior) の名前 </summary>
			SSL3_0 = SSL30, TLS1_0 = TLS10,
			/// <summary>
			/// どれにでも対応
			/// </summary>
			Any = 0xFFFF
		}
		/// <summary>
		/// 暗号スイートの列挙型
		/// </summary>
		public enum TlsCipherSuite : long
		{
			/// <summary>
			/// None
			/// </summary>
			None = 0,
			/// <summary>
			/// RSA_EXPORT_WITH_RC4_40_MD5
			/// </summary>
			RSA_EXPORT_WITH_RC4_40_MD5 = 1,
			/// <summary>
			/// RSA_WITH_RC4_128_MD5
			/// </summary>
			RSA_WITH_RC4_128_MD5 = 2,
			/// <summary>
			/// RSA_WITH_RC4_128_SHA
			/// </summary>
			RSA_WITH_RC4_128_SHA = 4,
			/// <summary>
			/// RSA_EXPORT_WITH_RC2_CBC_40_MD5
			/// </summary>
			RSA_EXPORT_WITH_RC2_CBC_40_MD5 = 8,
			/// <summary>
			/// RSA_EXPORT_WITH_DES40_CBC_SHA
			/// </summary>
			RSA_EXPORT_WITH_DES40_CBC_SHA = 16,
			/// <summary>
			/// RSA_WITH_DES_CBC_SHA
			/// </summary>
			RSA_WITH_DES_CBC_SHA = 32,
			/// <summary>
			/// RSA_WITH_3DES_EDE_CBC_SHA
			/// </summary>
			RSA_WITH_3DES_EDE_CBC_SHA = 64,
			/// <summary>
			/// RSA_EXPORT1024_WITH_DES_CBC_SHA
			/// </summary>
			RSA_EXPORT1024_WITH_DES_CBC_SHA = 128,
			/// <summary>
			/// RSA_EXPORT1024_WITH_RC4_56_SHA
			/// </summary>
			RSA_EXPORT1024_WITH_RC4_56_SHA = 256,
			/// <summary>
			/// RSA_WITH_AES_128_CBC_SHA
			/// </summary>
			RSA_WITH_AES_128_CBC_SHA = 512,
			/// <summary>
			/// RSA_WITH_AES_256_CBC_SHA
			/// </summary>
			RSA_WITH_AES_256_CBC_SHA = 1024,
			/// <summary>
			/// DHE_DSS_EXPORT_WITH_DES40_CBC_SHA
			/// </summary>
			DHE_DSS_EXPORT_WITH_DES40_CBC_SHA = 2048,
			/// <summary>
			/// DHE_DSS_WITH_DES_CBC_SHA
			/// </summary>
			DHE_DSS_WITH_DES_CBC_SHA = 4096,
			/// <summary>
			/// DHE_DSS_WITH_3DES_EDE_CBC_SHA
			/// </summary>
			DHE_DSS_WITH_3DES_EDE_CBC_SHA = 8192,
			/// <summary>
			/// DHE_DSS_WITH_AES_128_CBC_SHA
			/// </summary>
			DHE_DSS_WITH_AES_128_CBC_SHA = 16384,
			/// <summary>
			/// DHE_DSS_WITH_AES_256_CBC_SHA
			/// </summary>
			DHE_DSS_WITH_AES_256_CBC_SHA = 32768,
			/// <summary>
			/// DHE_DSS_EXPORT1024_WITH_DES_CBC_SHA
			/// </summary>
			DHE_DSS_EXPORT1024_WITH_DES_CBC_SHA = 65536,
			/// <summary>
			/// DHE_DSS_EXPORT1024_WITH_RC4_56_SHA
			/// </summary>
			DHE_DSS_EXPORT1024_WITH_RC4_56_SHA = 131072,
			/// <summary>
			/// DHE_DSS_WITH_RC4_128_SHA
			/// </summary>
			DHE_DSS_WITH_RC4_128_SHA = 262144,
			/// <summary>
			/// DHE_RSA_EXPORT_WITH_DES40_CBC_SHA
			/// </summary>
			DHE_RSA_EXPORT_WITH_DES40_CBC_SHA = 524288,
			/// <summary>
			/// DHE_RSA_WITH_DES_CBC_SHA
			/// </summary>
			DHE_RSA_WITH_DES_CBC_SHA = 1048576,
			/// <summary>
			/// DHE_RSA_WITH_3DES_EDE_CBC_SHA
			/// </summary>
			DHE_RSA_WITH_3DES_EDE_CBC_SHA = 2097152,
			/// <summary>
			/// DHE_RSA_WITH_AES_128_CBC_SHA
			/// </summary>
			DHE_RSA_WITH_AES_128_CBC_SHA = 4194304,
			/// <summary>
			/// DHE_RSA_WITH_AES_256_CBC_SHA
			/// </summary>
			DHE_RSA_WITH_AES_256_CBC_SHA = 8388608,

			/// <summary>
			/// Secure
			/// </summary>
			Secure = RSA_WITH_RC4_128_SHA + RSA_WITH_3DES_EDE_CBC_SHA + RSA_WITH_AES_128_CBC_SHA + RSA_WITH_AES_256_CBC_SHA +
				DHE_DSS_WITH_3DES_EDE_CBC_SHA + DHE_DSS_WITH_AES_128_CBC_SHA + DHE_DSS_WITH_AES_256_CBC_SHA + DHE_DSS_WITH_RC4_128_SHA +
				DHE_RSA_WITH_3DES_EDE_CBC_SHA + DHE_RSA_WITH_AES_128_CBC_SHA + DHE_RSA_WITH_AES_256_CBC_SHA,
			/// <summary>
			/// All
			/// </summary>
			All = 0x7FFFFFFF,

			/// <summary>
			/// DH_anon_EXPORT_WITH_DES40_CBC_SHA
			/// </summary>
			DH_anon_EXPORT_WITH_DES40_CBC_SHA = 288230376151711744,
			/// <summary>
			/// DH_anon_EXPORT_WITH_RC4_40_MD5
			/// </summary>
			DH_anon_EXPORT_WITH_RC4_40_MD5 = 576460752303423488,
			/// <summary>
			/// DH_anon_WITH_DES_CBC_SHA
			/// </summary>
			DH_anon_WITH_DES_CBC_SHA = 1152921504606846976,
			/// <summary>
			/// DH_anon_WITH_3DES_EDE_CBC_SHA
			/// </summary>
			DH_anon_WITH_3DES_EDE_CBC_SHA = 2305843009213693952,
			/// <summary>
			/// DH_anon_WITH_RC4_128_MD5
			/// </summary>
			DH_anon_WITH_RC4_128_MD5 = 4611686018427387904,
			/// <summary>
			/// Anonymous
			/// </summary>
			Anonymous = DH_anon_EXPORT_WITH_DES40_CBC_SHA + DH_anon_EXPORT_WITH_RC4_40_MD5 +
				DH_anon_WITH_DES_CBC_SHA + DH_anon_WITH_3DES_EDE_CBC_SHA + DH_anon_WITH_RC4_128_MD5
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// 接続するSMTPサーバーのURLを取得するか、または設定します。
		/// この場合、SMTPサーバーそのものを指します。
		/// </summary>
		public string ServerHost { get; set; }

		/// <summary>
		/// SMTPサーバーとの通信に使用するポートの番号を取得または設定します。
		/// </summary>
		public int ServerPort { get; set; }

		/// <summary>
		/// 許可するTLSバージョンを取得または設定する
		/// </summary>
		public TlsVersion TLSVersion { get; set; }

		/// <summary>
		/// TLSの暗号的なスイートを取得または設定する
		/// </summary>
		public TlsCipherSuite TLSCipherSuite { get; set; }

		/// <summary>
		/// 添付するファイル
		/// </summary>
		public string AttachmentFilename { get; set;}

		/// <summary>
		/// セキュリティ設定 Default:Unsecure
		/// </summary>
		public SmtpSecurity Security
		{
			get
			{
				// Rebex Explicit is the STARTTLS mode, and every non-Unsecure value reads back as
				// Secure.
				if (security == Rebex.Net.SmtpSecurity.Unsecure)
				{
					return SmtpSecurity.Unsecure;
				}
				return SmtpSecurity.Secure;
			}
			set
			{
				if (value == SmtpSecurity.Unsecure)
				{
					security = Rebex.Net.SmtpSecurity.Unsecure;
				}
				else
				{
					security = Rebex.Net.SmtpSecurity.Explicit;
				}
			}
		}

		/// <summary> ユーザー名 </summary>
		public string UserName { get; set; }

		/// <summary> パスワード </summary>
		public string Password { get; set; }
		#endregion

		#region イベント

		/// <summary>
		/// 非同期メールの送信終了イベント
		/// </summary>
		public event EventHandler FinishSend;

		#endregion

		#region メソッド(constructor)

		/// <summary>
		/// MailSendComponentオブジェクトの新しいインスタンスを初期化します。
		/// </summary>
		public MailSendComponent()
		{
			// Every send connects, optionally logs in, sends and disconnects; no connection is
			// kept between messages.
			smtp = new Smtp();
			Initialize();
		}

		/// <summary>
		/// MailSendComponentオブジェクトの新しいインスタンスを初期化します
		/// </summary>
		/// <param name="container">
		/// MailSendComponent コンポーネントを格納する System.ComponentModel.IContainer
		/// </param>
		public MailSendComponent(IContainer container)
		{
			smtp = new Smtp();
			Initialize();
			container.Add(this);
		}

		/// <summary>
		/// SMTPの代表プロファイルを利用して、MailSendComponentオブジェクトの新しいインスタンスを初期化します
		/// </summary>
		/// <param name="provider"></param>
		public MailSendComponent(ProviderProfile provider)
		{
			smtp = new Smtp();
			Initialize();
			switch (provider)
			{
				// MSN HotMail
				case ProviderProfile.Microsoft_Windows_Live_Hotmail:
					Security = SmtpSecurity.Secure;
					// Every version bit except SSL 3.0: 0xFFFF & ~1 = 0xFFFE.
					TLSVersion = TlsVersion.Any & ~TlsVersion.SSL30;
					ServerHost = "smtp.live.com";
					ServerPort = 25;
					break;
			}
		}

		#endregion

		#region メソッド(public)

		/// <summary>
		/// サーバーに接続しメール送信を行う 同期
		/// </summary>
		/// <param name="message"></param>
		public void SendMessageSync(MailMessage message)
		{
			try
			{
				Connect();
				// メールの作成
				Rebex.Mail.MailMessage mail = message.GetMailMessage();
				// メールの送信
				try
				{
					smtp.Send(mail);
				}
				catch (Exception ex)
				{
					// Any failure, including one from Connect, is caught below, which disconnects
					// and rethrows.
					throw new MailComponentException("メールの送信に失敗しました。\n", ex);
				}
				smtp.Disconnect();
			}
			catch (Exception ex)
			{
				smtp.Disconnect();
				throw ex;
			}
		}

		/// <summary>
		/// サーバーに接続しメール送信を行う 非同期
		/// </summary>
		/// <param name="message"></param>
		public void SendMessageAsync(MailMessage message)
		{
			try
			{
				Connect();
				// メールの作成
				Rebex.Mail.MailMessage mail = message.GetMailMessage();
				// メール送信開始処理
				try
				{
					// The connection stays open after this returns and is closed in
					// OnAsyncSendCompleted.
					smtp.BeginSend(mail, AsyncSendCompletedProxy, null);
				}
				catch (Exception ex)
				{
					throw new MailComponentException("メールの送信開始に失敗しました。", ex);
				}
			}
			catch (Exception ex)
			{
				smtp.Disconnect();
				throw ex;
			}
		}

		/// <summary>
		/// サーバーに接続しメール送信を行う
		/// (プログレスバー付)
		/// </summary>
		/// <param name="message"></param>
		/// <param name="mainForm"></param>
		public void SendMessageWithProgressDialog(MailMessage message, Form mainForm)
		{
			SendMessageWithProgressDialog(message, mainForm, null);
		}

		/// <summary>
		/// サーバーに接続しメール送信を行う
		/// (プログレスバー付)
		/// </summary>
		/// <param name="message"></param>
		/// <param name="mainForm"></param>
		/// <param name="progressForm"></param>
		/// <exception cref="MailComponentException"></exception>
		public void SendMessageWithProgressDialog(MailMessage message, Form mainForm, IProgressForm progressForm)
		{
			try
			{
				// メインフォーム
				this.mainForm = mainForm;
				// メールの作成
				var mail = message.GetMailMessage();
				// メール送信準備
				Connect();
				// プログレス表示
				if (progressForm != null)
				{
					this.progressForm = progressForm;
				}
				else
				{
					this.progressForm = new DefaultProgressForm();
				}
				this.progressForm.Show();
				// イベントバインド
				smtp.TransferProgress += Smtp_TransferProgress;
				// Mailのビットストリーム長計算
				MemoryStream ms = new MemoryStream();
				// The message is saved to memory only to measure its length for the progress
				// maximum. The bytes sent come from mail itself.
				mail.Save(ms);
				// プログレスバーの終了位置
				this.progressForm.MessageLength = ms.Length;
				// Rebexのメール送信開始処理
				try
				{
					smtp.BeginSend(mail, AsyncSendCompletedProxy, null);
				}
				catch (Exception ex)
				{
					throw new MailComponentException("メールの送信開始に失敗しました。", ex);
				}

			}
			catch (Exception ex)
			{
				// The progress handler is unbound before the dialog closes, so no further progress
				// calls reach a closed form.
				if (this.progressForm != null)
				{
					Unbind();
					this.progressForm.Close();
					this.progressForm = null;
				}
				smtp.Disconnect();
				throw ex;
			}
		}
		/// <summary>
		/// SMTPServerに接続を行います
		/// </summary>
		public void Connect()
		{
			TlsParameters tls = new TlsParameters();
			// These casts go by number, so the values in TlsVersion and TlsCipherSuite must stay
			// equal to their Rebex counterparts. Secure is a sum of distinct single bits, which
			// equals their OR. The anonymous suites lie above All (0x7FFFFFFF), so All does not
			// include them.
			tls.Version = (Rebex.Net.TlsVersion)TLSVersion;
			tls.AllowedSuites = (Rebex.Net.TlsCipherSuite)TLSCipherSuite;
			// Each connection gets a new Verifier, but the accepted-certificate table is static
			// and shared by every instance.
			tls.CertificateVerifier = new Verifier();
			try
			{
				// メールサーバー接続
				smtp.Connect(ServerHost, ServerPort, tls, security);
			}
			catch (Exception ex)
			{
				throw new MailComponentException(
					string.Format(
						"SMTPサーバーに接続できません。\n[ServerHost]{0}\n[ServerPort]{1}\n[Security]{2}"
						, ServerHost, ServerPort, security), ex);
			}
			//接続後のログイン
			if (UserName != null && UserName.Length > 0)
			{
				try
				{
					smtp.Login(UserName, Password);
				}
				catch (Exception ex)
				{
					throw new MailComponentException(string.Format("SMTPのログイン処理に失敗しました。\n[UserName]{0}", UserName), ex);
				}
			}
		}

		/// <summary>
		/// 解放
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// 送信終了時のイベント実行
		/// </summary>
		protected void OnFinishSend()
		{
			if (FinishSend != null)
			{
				FinishSend(this, EventArgs.Empty);
			}
		}


		/// <summary>
		/// 非同期送信にてメール送信完了時に呼ばれる
		/// </summary>
		/// <param name="asyncResult"></param>
		private void AsyncSendCompletedProxy(IAsyncResult asyncResult)
		{
			try
			{
				if (mainForm != null)
				{
					// Completion is marshalled to mainForm's UI thread. When mainForm is null the
					// completion runs directly on this thread.
					// Invoke blocks the worker thread, and exceptions thrown by the handler come back
					// on that thread, where they are caught below.
					mainForm.Invoke(new FinishEventHandler(OnAsyncSendCompleted), new object[] { asyncResult });
				}
				else
				{
					OnAsyncSendCompleted(asyncResult);
				}
			}
			catch (Exception)
			{
				// 接続とダイアログは OnAsyncSendCompleted で解放済み。このスレッドには受け手がない。
			}
		}

		/// <summary>
		/// 非同期送信にてメール送信完了時に呼ばれる
		/// </summary>
		/// <param name="asyncResult"></param>
		private void OnAsyncSendCompleted(IAsyncResult asyncResult)
		{
			try
			{
				if (progressForm != null)
				{
					// Progress events are unbound before EndSend, so no late progress call reaches
					// a dialog that is finishing.
					Unbind();
				}
				// 非同期処理の終了処理
				try
				{
					smtp.EndSend(asyncResult);
				}
				catch (Exception ex)
				{
					throw new MailComponentException("SMTP送信終了処理に失敗しました。", ex);
				}
				OnFinishSend();
				// プログレスバーを消す
				if (this.progressForm != null)
				{
					progressForm.Finish();
					progressForm = null;
				}
			}
			catch (Exception ex)
			{
				if (this.progressForm != null)
				{
					progressForm.Dispose();
					progressForm = null;
				}
				smtp.Disconnect();
				throw ex;
			}
			// メールサーバとの接続終了
			// 接続の保持をせず、一通メールを送信するごとに
			// 再度メールサーバに接続する仕組みなのはメールサーバへの接続が
			// 切れてしまう機能向け
			smtp.Disconnect();
		}
		#endregion

		#region メソッド(internal)

		#region プログレスバー付非同期送信関連

		/// <summary>
		/// 各ステートごとのTransferProgressイベント情報
		/// </summary>
		public class SmtpTransferProgressEventArgs : Rebex.Net.SmtpTransferProgressEventArgs
		{
			/// <summary>
			/// Transfer状態
			/// </summary>
			public new SmtpTransferState State
			{
				get { return (SmtpTransferState)base.State; }
			}
			/// <summary>
			///  データが前回のイベント以降で、これまでに何バイト受信または送信したか
			/// </summary>
			public new long BytesTransferred
			{
				get { return base.BytesTransferred; }
			}
			/// <summary>
			/// 前回のTransferProgressイベント以降に送受信されたバイト数を取得します。 
			/// </summary>
			public new long BytesSinceLastEvent
			{
				get { return base.BytesSinceLastEvent; }
			}
			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="state">状態</param>
			/// <param name="bytesTransferred">送受信合計バイト数</param>
			/// <param name="bytesSinceLastEvent">送受信バイト</param>
			public SmtpTransferProgressEventArgs(SmtpTransferState state, long bytesTransferred, int bytesSinceLastEvent)
				: base((Rebex.Net.SmtpTransferState)state, bytesTransferred, bytesSinceLastEvent)
			{ }
		}

		#endregion

		#region プログレスバー付メール送信中実行イベント関連

		/// <summary>
		/// ファイル送信のプログレスバーの表示インターフェイス
		/// プログレスバーを使う場合、必ずイベントハンドルを実装しなくてはならない
		/// </summary>
		public interface IProgressForm
		{
			/// <summary>
			/// 送信ファイルのサイズ
			/// </summary>
			long MessageLength { get; set; }
			/// <summary>
			/// 進行状況
			/// </summary>
			void Progress(SmtpTransferProgressEventArgs e);
			/// <summary>
			/// 表示
			/// </summary>
			void Show();
			/// <summary>
			/// 閉じる
			/// </summary>
			void Close();
			/// <summary>
			/// 表示終了
			/// </summary>
			void Finish();
			/// <summary>
			/// 解放処理
			/// </summary>
			void Dispose();
		}

		/// <summary>
		/// メール送信の進捗状況ダイアログ
		/// </summary>
		private class DefaultProgressForm : Form, IProgressForm
		{
			#region 宣言
			private Label lblStatus;
			private ProgressBar pbMain;
			/// <summary>
			/// 送信ファイルのサイズ
			/// </summary>
			public long MessageLength
			{
				get { return pbMain.Maximum; }
				set
				{
					unchecked
					{
						// ProgressBar.Maximum is an int, so larger lengths are capped at
						// int.MaxValue.
						if (value > int.MaxValue)
						{
							pbMain.Maximum = int.MaxValue;
						}
						else
						{
							pbMain.Maximum = (int)(value);
						}
					}
				}
			}
			private Button btnOK;
			private System.ComponentModel.Container components;
			#endregion
			#region メソッド(public)
			/// <summary>
			/// コンストラクタ
			/// </summary>
			public DefaultProgressForm()
			{
				InitializeComponent();
				// Any access from a thread other than the UI thread throws, which is why progress
				// is routed through Invoke.
				CheckForIllegalCrossThreadCalls = true;
			}

			/// <summary>
			/// 終了の時に呼ばれる
			/// </summary>
			public void Finish()
			{
				pbMain.Value = pbMain.Maximum;
				lblStatus.Text = "メール送信が完了しました。";
				btnOK.Visible = true;
			}

			/// <summary>
			/// 進捗イベント
			/// </summary>
			/// <param name="e"></param>
			public void Progress(SmtpTransferProgressEventArgs e)
			{
				// 状態更新
				switch (e.State)
				{
					case SmtpTransferState.None:
						return;
					default:
						lblStatus.Text = string.Format("{0}... {1} バイト 送信済み.", e.State, e.BytesTransferred);
						break;
				}
				// Clamped because the transferred byte count can exceed the measured length, and
				// Value may not pass Maximum.
				if (e.BytesTransferred > pbMain.Maximum)
				{
					pbMain.Value = pbMain.Maximum;
				}
				else
				{
					pbMain.Value = (int)(e.BytesTransferred);
				}
			}

			#endregion

			#region メソッド(private)

			/// <summary>
			/// 解放
			/// </summary>
			/// <param name="disposing"></param>
			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}

			/// <summary>
			/// OKボタンの処理
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void btnOK_Click(object sender, EventArgs e)
			{
				Close();
			}

			/// <summary>
			/// フォーム初期化
			/// </summary>
			private void InitializeComponent()
			{
				pbMain = new ProgressBar();
				lblStatus = new Label();
				btnOK = new Button();
				SuspendLayout();
				//
				// pbMain
				//
				pbMain.Dock = DockStyle.Bottom;
				pbMain.Location = new System.Drawing.Point(0, 65);
				pbMain.Name = "pbMain";
				pbMain.Size = new System.Drawing.Size(298, 23);
				pbMain.TabIndex = 0;
				//
				// lblStatus
				//
				lblStatus.Location = new System.Drawing.Point(8, 7);
				lblStatus.Name = "lblStatus";
				lblStatus.Size = new System.Drawing.Size(280, 23);
				lblStatus.TabIndex = 1;
				lblStatus.Text = "Preparing email...";
				lblStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
				//
				// btnOK
				//
				btnOK.Location = new System.Drawing.Point(104, 30);
				btnOK.Name = "btnOK";
				btnOK.Size = new System.Drawing.Size(75, 21);
				btnOK.TabIndex = 2;
				btnOK.Text = "OK";
				btnOK.Click += btnOK_Click;
				btnOK.Visible = false;
				//
				// ProgressForm
				//
				AutoScaleBaseSize = new System.Drawing.Size(5, 12);
				ClientSize = new System.Drawing.Size(298, 88);
				ControlBox = false;
				Controls.Add(btnOK);
				Controls.Add(lblStatus);
				Controls.Add(pbMain);
				FormBorderStyle = FormBorderStyle.FixedToolWindow;
				Name = "Progress";
				StartPosition = FormStartPosition.CenterParent;
				Text = "Progress";
				ResumeLayout(false);
			}

			#endregion

			void IProgressForm.Show()
			{
				Show();
			}

			void IProgressForm.Close()
			{
				Close();
			}
		}

		#endregion
		#endregion

		#region メソッド(private)
		/// <summary>
		/// 送信がされた時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Smtp_TransferProgress(object sender, Rebex.Net.SmtpTransferProgressEventArgs e)
		{
			if (progressForm != null)
			{
				// BytesSinceLastEvent is narrowed to int; only BytesTransferred is used for the
				// bar.
				var args = new SmtpTransferProgressEventArgs((SmtpTransferState)e.State, e.BytesTransferred, (int)(e.BytesSinceLastEvent));

				// TransferProgress is raised on the send thread, so the update is marshalled to
				// mainForm.
				mainForm.Invoke(new SmtpTransferProgressEventHandler(TransferProgress),
					args);
			}
		}

		/// <summary>
		/// 送信中処理
		/// </summary>
		/// <param name="e"></param>
		private void TransferProgress(SmtpTransferProgressEventArgs e)
		{
			progressForm.Progress(e);
		}

		/// <summary>
		/// 初期化
		/// </summary>
		void Initialize()
		{
			// デフォルトは SSL 3.0 以外の全バージョン・暗号セット Secure で
			TLSVersion = TlsVersion.Any & ~TlsVersion.SSL30;
			TLSCipherSuite = TlsCipherSuite.Secure;
		}

		/// <summary>
		/// イベント解除
		/// </summary>
		void Unbind()
		{
			if (smtp != null)
			{
				smtp.TransferProgress -= Smtp_TransferProgress;
			}
		}
		#endregion
		#region  private class Verifier

		/// <summary>
		/// サーバー証明書のチェック用クラス
		/// </summary>
		private class Verifier : Rebex.Net.ICertificateVerifier
		{
			/// <summary>
			/// サーバー証明書の問題をすべてリストアップしてみます。
			/// 返却値:認証する場合TlsCertificateAcceptance.Accept
			///        拒否する場合それ以外
			/// </summary>
			/// <param name="socket"></param>
			/// <param name="commonName"></param>
			/// <param name="certificateChain"></param>
			/// <returns></returns>
			public TlsCertificateAcceptance Verify(TlsSocket socket, string commonName, CertificateChain certificateChain)
			{
				// 証明書の検査
				ValidationResult result = certificateChain.Validate(commonName, ValidationOptions.None);

				// 成功の場合
				if (result.Valid) { return TlsCertificateAcceptance.Accept; }
				// アイテム取得
				ValidationStatus status = result.Status;
				// エラー詳細を列挙型で取得
				ValidationStatus[] options = (ValidationStatus[])Enum.GetValues(typeof(ValidationStatus));
				// 説明文
				StringBuilder sb = new System.Text.StringBuilder();
				// Walks every defined status value. Each set flag adds one line of text and is
				// then cleared from the local copy with XOR.
				for (int i = 0; i < options.Length; i++)
				{
					if ((status & options[i]) != 0)
					{
						status ^= options[i];
						// エラーコードを日本語化
						string detail;
						switch (options[i])
						{
							case ValidationStatus.TimeNotValid:
								detail = "サーバ証明書は、期限が切れたか、またはまだ有効ではありません。";
								break;
							case ValidationStatus.Revoked:
								detail = "サーバ証明書は取り消されました。";
								break;
							case ValidationStatus.UnknownCa:
								detail = "サーバ証明書は未知の認証機関によって発行されました。";
								break;
							case ValidationStatus.RootNotTrusted:
								detail = "サーバ証明書は信頼されていない認証機関によって発行されました。";
								break;
							case ValidationStatus.IncompleteChain:
								detail = "サーバ証明書は信用あるルート認証機関とつながりがありません。";
								break;
							case ValidationStatus.Malformed:
								detail = "サーバ証明書は不正な形式です。";
								break;
							case ValidationStatus.CnNotMatch:
								detail = "サーバホスト名は証明書に合っていません。";
								break;
							case ValidationStatus.UnknownError:
								detail = string.Format("エラーコード {0:x} サーバー証明書のチェック中に見つかった誤り。", result.ErrorCode);
								break;
							default:
								detail = options[i].ToString();
								break;
						}
						sb.AppendFormat("{0}\r\n", detail);
					}
				}

				// サーバー証明書
				Certificate serverCert = certificateChain.LeafCertificate;
				// サーバー証明書の文字列化
				string certificateHash = BitConverter.ToString(serverCert.GetCertHash());

				// 認証済みの証明書リストにヒットした場合は問答無用で認証する
				if (acceptedCertificates.Contains(certificateHash))
				{
					return TlsCertificateAcceptance.Accept;
				}

				// 戻り値

				// 有効期限切れ
				if ((result.Status & ValidationStatus.TimeNotValid) != 0)
				{
					return TlsCertificateAcceptance.Expired;
				}
				// 取り消し済み
				if ((result.Status & ValidationStatus.Revoked) != 0)
				{
					return TlsCertificateAcceptance.Revoked;
				}
				// 不明・信頼されていない認証機関
				if ((result.Status & ValidationStatus.UnknownCa) != 0 ||
					 (result.Status & ValidationStatus.RootNotTrusted) != 0 ||
					 (result.Status & ValidationStatus.IncompleteChain) != 0)
				{
					return TlsCertificateAcceptance.UnknownAuthority;
				}
				// 不正な形式・その他のエラー
				if ((result.Status & ValidationStatus.Malformed) != 0 ||
					 (result.Status & ValidationStatus.UnknownError) != 0)
				{
					return TlsCertificateAcceptance.Other;
				}
				// Any remaining failure, such as CnNotMatch alone, is rejected as Bad.
				return TlsCertificateAcceptance.Bad;
			}
		}
		#endregion

		#region メソッド(component models)
#pragma warning disable
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private IContainer components = null;
#pragma warning restore

		#endregion
	}
}
