/*
 * Represents a mail message in the application's own types and converts it to and from
 * Rebex.Mail.MailMessage. The constructor taking a Rebex message copies the body, headers and
 * addresses. It also saves every attachment and linked resource to its own temporary file, which
 * that Attachment's CleanTemporaryFile deletes. GetMailMessage goes the other way, building a
 * Rebex message step by step. Any failure there is wrapped in a MailComponentException whose text
 * names the field and values involved. MimeOptions is cast directly to Rebex.Mime.MimeOptions, so
 * its numeric values must match that type's values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Rebex.Mail;
using Rebex.Mime.Headers;
using Rebex;

using Attachment = Rebex.Mail.Attachment;
using MailAddress = ZaldeZa.Core.MailAddress;

namespace ZaldeZa.Core
{
    /// <summary>
    /// メールメッセージ
    /// </summary>
    public class MailMessage
    {
        #region 「MailMessage」クラス固有の列挙型定義

        #region メールの優先度
        /// <summary>
        /// メールの優先度
        /// </summary>
        public enum MailPriority : int
        {
            /// <summary>
            /// 低
            /// </summary>
            Low = -1,

            /// <summary>
            /// 標準
            /// </summary>
            Normal = 0,

            /// <summary>
            /// 高
            /// </summary>
            High = 1
        }
        #endregion

        #region メッセージの差出人に宛てた返信を作成するための文字列変換設定
        /// <summary>
        /// メッセージの差出人に宛てた返信を作成するための文字列変換設定
        /// </summary>
        public enum ReplyBodyTransformation : int
        {
            /// <summary>
            /// 変換しない (本文が空)
            /// </summary>
            None = 0,
            /// <summary>
            /// 変換しない (元の本文を保持)
            /// </summary>
            KeepOriginal = 1,
            /// <summary>
            /// 本文が添付ファイルとして挿入します
            /// </summary>
            Attachment = 2
        }
        #endregion

        #region 添付ファイルの転送エンコーディング
        /// <summary>
        /// 添付ファイルの転送エンコーディング
        /// </summary>
        public enum TransferEncoding : int
        {
            /// <summary>
            /// 不明
            /// </summary>
            Unknown = -1,

            /// <summary>
            /// Quoted-Printable エンコード
            /// </summary>
            QuotedPrintable = 0,
            /// <summary>
            /// Base64 の符号化
            /// </summary>
            Base64 = 1,
            /// <summary>
            /// 7ビットの米国の ASCII ビットエンコーディング
            /// </summary>
            SevenBit = 2,
            /// <summary>
            /// 8ビットのコードページ/Unicode ビットエンコード
            /// </summary>
            EightBit = 3,
            /// <summary>
            /// バイナリエンコード
            /// </summary>
            Binary = 4
        }

        #endregion

        #region MIME パーサー/ジェネレータオプション

        /// <summary>
        /// MIME パーサー/ジェネレータオプション
        /// </summary>
        public enum MimeOptions : int
        {
            /// <summary>
            /// 作成するときに、BCC フィールドを書き込みません
            /// </summary>
            DoNotWriteBcc = 0x1,

            /// <summary>
            /// MIME 木を解析しません
            /// </summary>
            DoNotParseMimeTree = 0x2,

            /// <summary>
            /// パーサーは、認識されていないすべてのヘッダーを扱います
            /// </summary>
            ProcessAllHeaders = 0x4,

            /// <summary>
            /// 解析に失敗したヘッダーを無視し、未知のヘッダーフィールドとして扱います
            /// </summary>
            IgnoreUnparsableHeaders = 0x8,

            /// <summary>
            /// すべての MIME エンティティに Content-Transfer-Encoding ヘッダーを書き込みます
            /// </summary>
            AlwaysWriteContentTransferEncoding = 0x10,

            /// <summary>
            /// 解析に失敗した署名を無視します
            /// </summary>
            IgnoreUnparsableSignatures = 0x20,

            /// <summary>
            /// ヘッダーと本文で任意の文字を許容します
            /// </summary>
            AllowAnyTextCharacters = 0x40,

            /// <summary>
            /// 問題のある文字列をエスケープしません
            /// </summary>
            DoNotQuoteProblematicSequences = 0x80,

            /// <summary>
            /// ヘッダーのみを解析します
            /// </summary>
            OnlyParseHeaders = 0x100,

            /// <summary>
            /// 件名と差出人が無い場合に、作成するときに日付を追加しません
            /// </summary>
            DoNotAddDateIfNoSubjectAndFrom = 0x200,

            /// <summary>
            /// 暗号化キーの設定を無効にします
            /// </summary>
            DisableEncryptionKeyPreference = 0x400,

            /// <summary>
            /// S/MIME 機能属性を無効にします
            /// </summary>
            DisableSMimeCapabilitiesAttribute = 0x800
        }

        #endregion

        #endregion

        #region 「MailMessage」クラス固有の型定義

        #region 「MailMessage」クラスの添付ファイルクラス
        /// <summary>
        /// 「MailMessage」クラスの添付ファイルクラス
        /// </summary>
        public class Attachment
        {
            /// <summary>
            /// 添付ファイル名を取得または設定します。
            /// </summary>
            /// <value>添付ファイル名</value>
            public string FileName { get; set; }

            /// <summary>
            /// 添付ファイルのコンテンツへの入力ストリームを取得または設定します。
            /// </summary>
            /// <value>添付ファイルのコンテンツへの入力ストリーム</value>
            public Stream ContentStream { get; set; }

            /// <summary>
            /// ダウンロードしたファイルの名前を取得または設定します。
            /// </summary>
            /// <value>ダウンロードしたファイルの名前</value>
            public string DisplayName { get; set; }

            /// <summary>
            /// テンポラリ用ファイルの場所を取得または設定します。
            /// </summary>
            /// <value>テンポラリ用ファイルの場所</value>
            public string TemporaryFilePath { get; set; }

            /// <summary>
            /// 関連するメディアタイプを取得または設定します。例: "application/pdf"
            /// </summary>
            /// <value>関連するメディアタイプ</value>
            public string MediaType { get; set; }

            /// <summary>
            /// メディアIDを取得または設定します。
            /// </summary>
            /// <value>メディアID</value>
            public string ContentId { get; set; }

            /// <summary>
            /// <see cref="Attachment" />クラスの新しいインスタンスを初期化します。
            /// </summary>
            public Attachment()
            {
            }

            /// <summary>
            /// ファイルパス指定で添付ファイルの<see cref="Attachment" />クラスの新しいインスタンスを初期化します。
            /// </summary>
            /// <param name="fileName">添付ファイルのファイルパス</param>
            public Attachment(string fileName)
            {
                // With only a path set, GetMailMessage builds a file attachment using the
                // one-argument Rebex constructor, because DisplayName and MediaType are null.
                this.FileName = fileName;
            }

            /// <summary>
            /// ストリームとファイル名指定で<see cref="Attachment" />クラスの新しいインスタンスを初期化します。
            /// 入力ストリームのコンテンツの識別子として機能します
            /// </summary>
            /// <param name="contentStream">添付ファイルのストリーム</param>
            /// <param name="name">添付ファイル名を表すストリング</param>
            public Attachment(Stream contentStream, string name)
            {
                // Setting ContentStream makes GetMailMessage build a stream attachment and ignore
                // FileName entirely.
                this.ContentStream = contentStream;
                this.DisplayName = name;
            }

            /// <summary>
            /// ファイルパスと添付ファイル表示名指定で<see cref="Attachment" />クラスの新しいインスタンスを初期化します。
            /// </summary>
            /// <param name="fileName">添付ファイルのファイルパス</param>
            /// <param name="name">添付ファイル名を表すストリング</param>
            public Attachment(string fileName, string name)
            {
                // With a path and a display name but no media type, GetMailMessage uses the
                // two-argument Rebex file constructor.
                this.DisplayName = name;
                this.FileName = fileName;
            }

            /// <summary>
            /// <see cref="Attachment" />クラスの新しいインスタンスを初期化します。
            /// </summary>
            /// <param name="contentStream">添付ファイルのストリーム</param>
            /// <param name="name">添付ファイル名を表すストリング</param>
            /// <param name="mediaType">ファイルのメディアタイプ</param>
            public Attachment(Stream contentStream, string name, string mediaType)
            {
                this.ContentStream = contentStream;
                this.DisplayName = name;
                this.MediaType = mediaType;
            }

            /// <summary>
            /// ファイルパスの指定で<see cref="Attachment" />クラスの新しいインスタンスを初期化します。
            /// </summary>
            /// <param name="fileName">添付ファイルのファイルパス</param>
            /// <param name="name">添付ファイル名を表すストリング</param>
            /// <param name="mediaType">ファイルのメディアタイプ</param>
            public Attachment(string fileName, string name, string mediaType)
            {
                this.FileName = fileName;
                this.DisplayName = name;
                this.MediaType = mediaType;
            }

            /// <summary>
            /// <see cref="Attachment" />クラスの新しいインスタンスを初期化します。
            /// </summary>
            /// <param name="attachment">Rebex添付ファイル</param>
            internal Attachment(Rebex.Mail.Attachment attachment)
            {
                // This constructor is used when reading a received message; the content is written
                // out to a temporary file below rather than kept in a stream.
                FileName = attachment.FileName;
                DisplayName = attachment.DisplayName;
                MediaType = attachment.MediaType;

                if (attachment.ContentId != null)
                {
                    // Only the Id string of the content id is kept, and ContentId stays null when
                    // the Rebex attachment has none.
                    ContentId = attachment.ContentId.Id;
                }

                // GetTempFileName creates an empty, uniquely named file and returns its path. Save
                // then writes the content into it, and the file remains on disk until
                // CleanTemporaryFile is called.
                TemporaryFilePath = Path.GetTempFileName();

                attachment.Save(TemporaryFilePath);

            }

            /// <summary>
            /// <see cref="Attachment" />クラスの新しいインスタンスを初期化します。
            /// </summary>
            /// <param name="resource">Rebexリソース情報</param>
            internal Attachment(LinkedResource resource)
            {
                // When the resource has no file name, FileName falls back to the content id, so
                // inline resources still get a name. DisplayName keeps the raw resource file name,
                // which may be null.
                FileName = resource.FileName;
                if (FileName == null && resource.ContentId != null)
                {
                    FileName = resource.ContentId.Id;
                }

                DisplayName = resource.FileName;
                MediaType = resource.MediaType;

                if (resource.ContentId != null)
                {
                    ContentId = resource.ContentId.Id;
                }

                // Each linked resource also gets its own temporary file, created and filled the
                // same way as for attachments.
                TemporaryFilePath = Path.GetTempFileName();

                resource.Save(TemporaryFilePath);

            }

            /// <summary>
            /// テンポラリファイルのパスを削除
            /// </summary>
            public void CleanTemporaryFile()
            {
                // ファイルが存在する場合には削除する
                if (TemporaryFilePath != null)
                {
                    // File.Delete does not throw when the file is already gone, so repeated calls
                    // do not fail; TemporaryFilePath is left set.
                    File.Delete(TemporaryFilePath);
                }
            }

        }
        #endregion

        #endregion

        #region 「MailMessage」クラスのメンバ

        /// <summary>
        /// 添付ファイルを取得または設定します。
        /// </summary>
        /// <value>添付ファイル</value>
        public List<Attachment> Attachments { get; set; }

        /// <summary>
        /// BCC (blind carbon copy) のヘッダーを取得または設定します。
        /// </summary>
        /// <value>BCC (blind carbon copy) のヘッダー</value>
        public MailAddressCollection Bcc { get; set; }

        /// <summary>
        /// メールメッセージの本文を取得または設定します。
        /// </summary>
        /// <value>メールメッセージの本文</value>
        public string BodyText { get; set; }

        /// <summary>
        /// メールメッセージの本文を取得または設定します。
        /// </summary>
        /// <value> メールメッセージ本文 [HTML]</value>
        public string BodyHtml { get; set; }

        /// <summary>
        /// CC (carbon copy) のヘッダーを取得または設定します。
        /// </summary>
        /// <value>CC (carbon copy) のヘッダー</value>
        public MailAddressCollection CC { get; set; }

        /// <summary>
        /// メッセージの作成者のアドレスを取得または設定
        /// </summary>
        /// <value>メッセージの作成者のアドレス</value>
        public string From { get; set; }

        /// <summary>
        /// メールメッセージの受信者のメールアドレスを取得または設定します。
        /// </summary>
        /// <value>メールメッセージの受信者のメールアドレス</value>
        public MailAddressCollection To { get; set; }

        /// <summary>
        /// MIMEのオプションを取得または設定します。
        /// </summary>
        /// <value>MIMEのオプション</value>
        public MimeOptions Options { get; set; }

        /// <summary>
        /// このメールが依頼者の発信を取得または設定します。
        /// </summary>
        /// <value>依頼者</value>
        public MailAddress Sender { get; set; }

        /// <summary>
        /// このメールの件名を取得または設定します。
        /// </summary>
        /// <value>件名</value>
        public string Subject { get; set; }

        /// <summary>
        /// メールの受信日時を取得または設定します。
        /// </summary>
        /// <value>メール受信日時</value>
        public DateTime Date { get; set; }

        #endregion

        #region 「MailMessage」クラスのメソッド

        #region コンストラクタ

        /// <summary>
        /// <see cref="MailMessage"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public MailMessage()
        {
            // 各アドレスの初期化
            Attachments = new List<Attachment>();
            // GetMailMessage iterates CC and To without a null check, so these collections must
            // stay non-null. Only Bcc and Attachments are null-checked there.
            Bcc = new MailAddressCollection();
            CC = new MailAddressCollection();
            To = new MailAddressCollection();
        }

        /// <summary>
        /// <see cref="MailMessage"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="msg">Rebex用メールメッセージ</param>
        public MailMessage(Rebex.Mail.MailMessage msg)
        {
            // 本文の初期化
            BodyText = msg.BodyText;
            BodyHtml = msg.BodyHtml;

            // ヘッダーの初期化 (差出人は送信時と同じ "表示名<アドレス>" の形の文字列)
            foreach (Rebex.Mime.Headers.MailAddress address in msg.From)
            {
                // Only the first From address is used, flattened into "DisplayName<Address>" text.
                // A null display name adds nothing, leaving just the bracketed address.
                From = address.DisplayName + "<" + address.Address + ">";
                break;
            }
            if (msg.Sender != null)
            {
                // Sender is copied only when the Rebex message has one; otherwise it stays null.
                Sender = new MailAddress(msg.Sender.Address, msg.Sender.DisplayName);
            }
            Subject = msg.Subject;
            Date = msg.Date.LocalTime;
            // All three address collections are created even when the Rebex message has no such
            // addresses.
            Bcc = new MailAddressCollection();
            CC = new MailAddressCollection();
            To = new MailAddressCollection();
            foreach (Rebex.Mime.Headers.MailAddress address in msg.Bcc)
            {
                Bcc.Add(new MailAddress(address.Address, address.DisplayName));
            }
            foreach (Rebex.Mime.Headers.MailAddress address in msg.CC)
            {
                CC.Add(new MailAddress(address.Address, address.DisplayName));
            }
            foreach (Rebex.Mime.Headers.MailAddress address in msg.To)
            {
                To.Add(new MailAddress(address.Address, address.DisplayName));
            }

            // 添付ファイルの初期化
            // リソース内の添付ファイル
            Attachments = new List<Attachment>();
            // Regular attachments are added first, then linked resources, both into the same
            // Attachments list, and each one creates a temporary file.
            foreach (Rebex.Mail.Attachment attachment in msg.Attachments)
            {
                Attachments.Add(new Attachment(attachment));
            }

            // リソースファイル
            foreach (Rebex.Mail.LinkedResource resource in msg.Resources)
            {
                Attachments.Add(new Attachment(resource));
            }
        }

        #endregion

        /// <summary>
        /// Rebex用メールメッセージを作成します。
        /// </summary>
        /// <returns>Rebex用メールメッセージ</returns>
        internal Rebex.Mail.MailMessage GetMailMessage()
        {
            // Fields are copied in a fixed order: attachments, Bcc, body text, CC, From, Options,
            // To, Sender, Subject. The first failure throws MailComponentException, and nothing
            // after that field is copied.
            Rebex.Mail.MailMessage msg = new Rebex.Mail.MailMessage();

            // 添付ファイルの読み込み
            Rebex.Mail.Attachment att;
            // A null Attachments list is skipped, while an empty list adds nothing.
            if (Attachments != null)
            {
                // 復元した添付ファイルを追加
                foreach (Attachment attachment in Attachments)
                {
                    try
                    {
                        //  添付ファイルを作成
                        att = null;

                        // ストリームの添付ファイル
                        if (attachment.ContentStream != null)
                        {
                            // A stream attachment takes precedence over FileName. DisplayName is
                            // passed as the name even when it is null.
                            if (attachment.MediaType != null)
                            {
                                // 添付ファイルのメディアタイプが指定されている時
                                att = new Rebex.Mail.Attachment(attachment.ContentStream,
                                    attachment.DisplayName,
                                    attachment.MediaType);
                            }
                            else
                            {
                                // 添付ファイルのメディアタイプ指定されていない時
                                att = new Rebex.Mail.Attachment(attachment.ContentStream,
                                    attachment.DisplayName);
                            }
                        }
                        else
                        {
                            // ファイルパスの添付ファイル
                            if (attachment.MediaType != null)
                            {
                                // 添付ファイルのメディアタイプが指定されている時
                                att = new Rebex.Mail.Attachment(attachment.FileName,
                                    attachment.DisplayName,
                                    attachment.MediaType);
                            }
                            else if (attachment.DisplayName != null)
                            {
                                // 添付ファイルの表示名が指定されている時
                                att = new Rebex.Mail.Attachment(attachment.FileName,
                                    attachment.DisplayName);
                            }
                            else
                            {
                                // 添付ファイルのみのの时
                                att = new Rebex.Mail.Attachment(attachment.FileName);
                            }
                        }
                        // Each branch above assigns att, so a constructor exception is the only
                        // way to reach the catch without adding an attachment.
                        msg.Attachments.Add(att);
                    }
                    catch (Exception ex)
                    {
                        // The original exception is passed along, and the text lists the
                        // attachment's FileName, DisplayName and MediaType. For a stream
                        // attachment, FileName is usually null here.
                        throw new MailComponentException(
                            "メールメッセージ作成に失敗しました。" +
                            "\n添付ファイル設定エラー" +
                            "\n[Attach FileName]" + attachment.FileName +
                            "\n[Attach DisplayName]" + attachment.DisplayName +
                            "\n[Attach MediaType]" + attachment.MediaType
                            , ex);
                    }
                }
            }

            // BCC
            Rebex.Mime.Headers.MailAddress mailBcc;
            // A null Bcc is skipped, unlike CC and To below.
            if (Bcc != null)
            {
                foreach (MailAddress address in Bcc)
                {
                    try
                    {

                        // Each address is rebuilt as a Rebex address from its Address and
                        // DisplayName. A value Rebex rejects ends the whole build with a Bcc
                        // error.
                        mailBcc = new Rebex.Mime.Headers.MailAddress(address.Address, address.DisplayName);
                        msg.Bcc.Add(mailBcc);
                    }
                    catch (Exception ex)
                    {
                        throw new MailComponentException(
                            "メールメッセージ作成に失敗しました。" +
                            "\nBCC設定エラー" +
                            "\n[MailAddress Address]" + address.Address +
                            "\n[MailAddress DisplayName]" + address.DisplayName
                            , ex);
                    }
                }
            }

            // 本文
            try
            {
                // The plain-text body is copied as it is; a failure reports the full body text in
                // the exception message.
                msg.BodyText = BodyText;
            }
            catch (Exception ex)
            {
                throw new MailComponentException(
                    "メールメッセージ作成に失敗しました。" +
                    "\nBodyText設定エラー" +
                    "\n[BodyText]" + BodyText
                    , ex);
            }

            // CC
            Rebex.Mime.Headers.MailAddress mailCc;
            // The foreach itself is outside any try block. A null CC therefore surfaces as
            // NullReferenceException rather than MailComponentException.
            foreach (MailAddress address in CC)
            {
                try
                {
                    mailCc = new Rebex.Mime.Headers.MailAddress(address.Address, address.DisplayName);
                    msg.CC.Add(mailCc);
                }
                catch (Exception ex)
                {
                    throw new MailComponentException(
                            "メールメッセージ作成に失敗しました。" +
                            "\nCC設定エラー" +
                            "\n[MailAddress Address]" + address.Address +
                            "\n[MailAddress DisplayName]" + address.DisplayName
                            , ex);
                }
            }

            // 送信者
            try
            {
                // From is a single string assigned as it is, so it must be text Rebex can parse,
                // such as the "DisplayName<Address>" form the receiving constructor produces.
                msg.From = From;
            }
            catch (Exception ex)
            {
                throw new MailComponentException(
                    "メールメッセージ作成に失敗しました。" +
                    "\nFrom設定エラー" +
                    "\n[From]" + From
                    , ex);
            }

            // オプション
            try
            {
                // The cast keeps the numeric flag values, so combined flags such as DoNotWriteBcc
                // | OnlyParseHeaders (0x1 | 0x100 = 0x101) reach Rebex unchanged.
                msg.Options = (Rebex.Mime.MimeOptions)Options;
            }
            catch (Exception ex)
            {
                throw new MailComponentException(
                    "メールメッセージ作成に失敗しました。" +
                    "\nOptions設定エラー" +
                    "\n[Options]" + Options
                    , ex);
            }

            // To
            Rebex.Mime.Headers.MailAddress mail;
            // To is enumerated without a null check, in the same way as CC.
            foreach (MailAddress address in To)
            {
                try
                {
                    mail = new Rebex.Mime.Headers.MailAddress(address.Address, address.DisplayName);
                    msg.To.Add(mail);
                }
                catch (Exception ex)
                {
                    throw new MailComponentException(
                        "メールメッセージ作成に失敗しました。" +
                        "\nTo設定エラー" +
                        "\n[MailAddress Address]" + address.Address +
                        "\n[MailAddress DisplayName]" + address.DisplayName
                        , ex);
                }
            }

            // 依頼者
            Rebex.Mime.Headers.MailAddress senderAddress;
            // When Sender is absent, it is explicitly set to null, so the built message carries no
            // Sender.
            if (Sender != null)
            {
                try
                {
                    senderAddress = new Rebex.Mime.Headers.MailAddress(Sender.Address, Sender.DisplayName);
                    msg.Sender = senderAddress;
                }
                catch (Exception ex)
                {
                    throw new MailComponentException(
                            "メールメッセージ作成に失敗しました。" +
                            "\nSender設定エラー" +
                            "\n[MailAddress Address]" + Sender.Address +
                            "\n[MailAddress DisplayName]" + Sender.DisplayName
                            , ex);
                }
            }
            else
            {
                msg.Sender = null;
            }

            // 件名
            try
            {
                // Subject is the last field copied, and a null subject is passed to Rebex as it
                // is.
                msg.Subject = Subject;
            }
            catch (Exception ex)
            {
                throw new MailComponentException(
                    "メールメッセージ作成に失敗しました。" +
                    "\nSubject設定エラー" +
                    "\n[Subject]" + Subject
                    , ex);
            }

            return msg;
        }
        #endregion
    }
}
