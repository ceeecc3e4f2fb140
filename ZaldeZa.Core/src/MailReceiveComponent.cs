/*
 * Wraps a Rebex Pop3 client to connect and log in, list messages, fetch one message's headers or
 * full content, and disconnect. Callers set ServerHost, ServerPort, UserName and Password, call
 * Login before any fetch, and call Disconnect when done. All methods share the single Pop3
 * instance created in the constructor. Failures are rethrown as MailComponentException carrying
 * the original exception, and results are converted into MailInfo and MailMessage.
 */
using System;
using System.Collections.Generic;
using Rebex.Net;
using System.ComponentModel;

namespace ZaldeZa.Core
{
    /// <summary>
    /// POP3通信コンポーネント
    /// </summary>
    [ToolboxItem(false)]
    public class MailReceiveComponent : Component
    {
        /// <summary>
        /// The client is created once per component and reused by every method, so Login, the fetch
        /// methods and Disconnect all act on the same session.
        /// </summary>
        private readonly Pop3 pop3;

        /// <summary>
        /// POP3サーバーのホスト名を取得または設定します。
        /// </summary>
        /// <value>POP3サーバーのホスト名</value>
        public string ServerHost
        {
            get;
            set;
        }

        /// <summary>
        /// POP3サーバーのポート番号を取得または設定します。
        /// </summary>
        /// <value>POP3サーバーのポート番号</value>
        public int ServerPort
        {
            get;
            set;
        }

        /// <summary>
        /// POP3サーバーへのログイン名を取得または設定します。
        /// </summary>
        /// <value>POP3サーバーへのログイン名</value>
        public string UserName
        {
            get;
            set;
        }

        /// <summary>
        /// POP3サーバーへのログインパスワードを取得または設定します。
        /// </summary>
        /// <value>
        /// POP3サーバーへのログインパスワード
        /// </value>
        public string Password
        {
            get;
            set;
        }

        /// <summary>
        /// <see cref="MailReceiveComponent"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        public MailReceiveComponent()
        {
            // コンポーネント初期化
            pop3 = new Pop3();
        }

        /// <summary>
        /// POP3サーバーにログインします。
        /// </summary>
        public void Login()
        {
            // A port of 0 counts as unset, as does a null host, user name or password. Empty
            // strings pass this check.
            if (ServerHost == null
                || ServerPort == 0
                || UserName == null
                || Password == null)
            {
                // POP3設定がされていない時
                throw new MailComponentException("POP3設定が設定されていません。");
            }

            // Connect and Login share one try block, so a failure in either step surfaces as the
            // same login exception with the original attached.
            try
            {
                // POP3サーバーに接続
                pop3.Connect(ServerHost, ServerPort, null, Pop3Security.Secure);
                // POP3サーバーにログイン
                pop3.Login(UserName, Password);
            }
            catch (Exception ex)
            {
                throw new MailComponentException("POP3サーバーへのログインに失敗しました。", ex);
            }
        }

        /// <summary>
        /// POP3サーバーから切断します。
        /// </summary>
        public void Disconnect()
        {
            try
            {
                // Disconnect failures are wrapped just like login failures, so callers see only
                // MailComponentException from this method.
                pop3.Disconnect();
            }
            catch (Exception ex)
            {
                throw new MailComponentException("POP3サーバーからの切断に失敗しました。", ex);
            }
        }

        /// <summary>
        /// 受信メールの一覧を取得します。
        /// </summary>
        /// <returns>メール一覧</returns>
        public List<MailInfo> GetList()
        {
            List<MailInfo> mailList = new List<MailInfo>();
            // UniqueId, Size and Envelope are requested, but only the sequence number and unique
            // id are kept. The resulting MailInfo objects have null From, To, CC and Subject.
            try
            {
                // 取得するリストのフィールド指定
                Pop3ListFields fields = Pop3ListFields.UniqueId
                    | Pop3ListFields.Size
                    | Pop3ListFields.Envelope;
                Pop3MessageInfoCollection messageInfos = pop3.GetMessageList(fields);

                foreach (Pop3MessageInfo info in messageInfos)
                {
                    mailList.Add(new MailInfo(info.SequenceNumber, info.UniqueId));
                }
            }
            catch (Pop3Exception ex)
            {
                // Only Pop3Exception is wrapped here. Other exceptions pass through unchanged.
                throw new MailComponentException("メール一覧の取得に失敗しました。", ex);
            }

            return mailList;
        }

        /// <summary>
        /// メールのヘッダーを取得します。
        /// </summary>
        /// <param name="sequenceNumber">メールの番号</param>
        /// <returns>取得したメールのヘッダー</returns>
        public MailInfo GetMessageInfo(int sequenceNumber)
        {
            MailInfo info = null;

            try
            {
                // FullHeaders is added because the MailInfo constructor reads the Subject header
                // from info.Headers.
                Pop3ListFields fields = Pop3ListFields.UniqueId
                    | Pop3ListFields.Size
                    | Pop3ListFields.Envelope
                    | Pop3ListFields.FullHeaders;

                // The Rebex entry is converted right away, so address and subject decoding happen
                // inside this try block.
                info = new MailInfo(pop3.GetMessageInfo(sequenceNumber, fields));
            }
            catch (Pop3Exception ex)
            {
                throw new MailComponentException("メールヘッダーの取得に失敗しました。", ex);
            }
            return info;
        }

        /// <summary>
        /// メールの本文を取得します。
        /// </summary>
        /// <param name="sequenceNumber">メールの番号</param>
        /// <returns>取得したメールの本文</returns>
        public MailMessage GetMessage(int sequenceNumber)
        {
            MailMessage message = null;

            try
            {
                // The whole message is downloaded. The MailMessage constructor then writes each
                // attachment and linked resource to a temporary file, which the caller removes
                // with CleanTemporaryFile.
                message = new MailMessage(pop3.GetMailMessage(sequenceNumber));
            }
            catch (Pop3Exception ex)
            {
                // A failure inside the MailMessage constructor, such as an IOException while
                // saving an attachment, is not a Pop3Exception and passes through unwrapped.
                throw new MailComponentException("メール本文の取得に失敗しました。", ex);
            }
            return message;
        }
    }
}
