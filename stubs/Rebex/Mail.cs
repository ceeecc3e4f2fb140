// Rebex.Mail の代替 (stubs/Rebex)。ZaldeZa.Core が呼ぶメンバーだけを MimeKit で実装したもの。
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MimeKit;
using Rebex.Mime;
using Rebex.Mime.Headers;

namespace Rebex.Mail
{
	/// <summary> メールメッセージ (送信時は MimeKit の MimeMessage を組み立て、受信時は MimeMessage から読む) </summary>
	public class MailMessage
	{
		/// <summary> 添付ファイル </summary>
		public AttachmentCollection Attachments { get; } = new AttachmentCollection();

		/// <summary> 本文から Content-ID で参照されるリソース (インライン画像など) </summary>
		public LinkedResourceCollection Resources { get; } = new LinkedResourceCollection();

		/// <summary> 差出人 </summary>
		public MailAddressCollection From { get; set; } = new MailAddressCollection();

		/// <summary> 宛先 </summary>
		public MailAddressCollection To { get; set; } = new MailAddressCollection();

		/// <summary> 同報 </summary>
		public MailAddressCollection CC { get; set; } = new MailAddressCollection();

		/// <summary> 隠し同報 </summary>
		public MailAddressCollection Bcc { get; set; } = new MailAddressCollection();

		/// <summary> 送信者 </summary>
		public MailAddress Sender { get; set; }

		/// <summary> 件名 </summary>
		public string Subject { get; set; }

		/// <summary> 日時 (受信したメッセージの Date ヘッダー) </summary>
		public MailDateTime Date { get; private set; }

		/// <summary> テキスト本文 </summary>
		public string BodyText { get; set; }

		/// <summary> HTML 本文 </summary>
		public string BodyHtml { get; set; }

		/// <summary> MIME オプション </summary>
		public MimeOptions Options { get; set; }

		/// <summary> 空のメッセージを作成します。 </summary>
		public MailMessage()
		{
		}

		/// <summary> 受信したメッセージから作成します。 </summary>
		internal MailMessage(MimeMessage message)
		{
			From = MailAddressCollection.From(message.From);
			To = MailAddressCollection.From(message.To);
			CC = MailAddressCollection.From(message.Cc);
			Bcc = MailAddressCollection.From(message.Bcc);
			Sender = message.Sender == null ? null : new MailAddress(message.Sender);
			Subject = message.Subject;
			Date = new MailDateTime(message.Date);
			BodyText = message.TextBody;
			BodyHtml = message.HtmlBody;
			foreach (MimePart part in message.Attachments.OfType<MimePart>())
			{
				Attachments.Add(new Attachment(part));
			}
			foreach (MimePart part in message.BodyParts.OfType<MimePart>())
			{
				TextPart text = part as TextPart;
				if (!part.IsAttachment && part.ContentId != null && !(text != null && (text.IsPlain || text.IsHtml)))
				{
					Resources.Add(new LinkedResource(part));
				}
			}
		}

		/// <summary> 送信用の MimeMessage を組み立てます。 </summary>
		internal MimeMessage ToMimeMessage()
		{
			MimeMessage message = new MimeMessage();
			From.CopyTo(message.From);
			To.CopyTo(message.To);
			CC.CopyTo(message.Cc);
			Bcc.CopyTo(message.Bcc);
			if (Sender != null)
			{
				message.Sender = Sender.ToMailbox();
			}
			if (Subject != null)
			{
				message.Subject = Subject;
			}
			BodyBuilder builder = new BodyBuilder { TextBody = BodyText, HtmlBody = BodyHtml };
			foreach (Attachment attachment in Attachments)
			{
				builder.Attachments.Add(attachment.Part);
			}
			foreach (LinkedResource resource in Resources)
			{
				builder.LinkedResources.Add(resource.Part);
			}
			message.Body = builder.ToMessageBody();
			return message;
		}

		/// <summary> MIME 形式でストリームに書き出します。 </summary>
		public void Save(Stream output)
		{
			ToMimeMessage().WriteTo(output);
		}
	}

	/// <summary> 添付ファイル </summary>
	public class Attachment
	{
		internal readonly MimePart Part;

		internal Attachment(MimePart part)
		{
			Part = part;
		}

		/// <summary> ストリームの内容を添付します。 </summary>
		public Attachment(Stream content, string displayName) : this(content, displayName, null)
		{
		}

		/// <summary> ストリームの内容をメディアタイプ付きで添付します。 </summary>
		public Attachment(Stream content, string displayName, string mediaType)
		{
			MemoryStream copy = new MemoryStream();
			content.CopyTo(copy);
			copy.Position = 0;
			Part = new MimePart(ContentType.Parse(mediaType ?? MimeTypes.GetMimeType(displayName ?? "")))
			{
				Content = new MimeContent(copy),
				ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
				ContentTransferEncoding = ContentEncoding.Base64,
				FileName = displayName
			};
		}

		/// <summary> ファイルを添付します。 </summary>
		public Attachment(string fileName) : this(fileName, null, null)
		{
		}

		/// <summary> ファイルを表示名付きで添付します。 </summary>
		public Attachment(string fileName, string displayName) : this(fileName, displayName, null)
		{
		}

		/// <summary> ファイルを表示名・メディアタイプ付きで添付します。 </summary>
		public Attachment(string fileName, string displayName, string mediaType)
			: this(new MemoryStream(File.ReadAllBytes(fileName)), displayName ?? Path.GetFileName(fileName), mediaType)
		{
		}

		/// <summary> ファイル名 </summary>
		public string FileName
		{
			get { return Part.FileName; }
		}

		/// <summary> 表示名 </summary>
		public string DisplayName
		{
			get { return Part.ContentType.Name ?? Part.FileName; }
		}

		/// <summary> メディアタイプ (例: image/jpeg) </summary>
		public string MediaType
		{
			get { return Part.ContentType.MimeType; }
		}

		/// <summary> Content-ID (無ければ null) </summary>
		public ContentId ContentId
		{
			get { return Part.ContentId == null ? null : new ContentId(Part.ContentId); }
		}

		/// <summary> 内容を復号してファイルに保存します。 </summary>
		public void Save(string path)
		{
			Resource.Save(Part, path);
		}
	}

	/// <summary> 本文から参照されるリソース </summary>
	public class LinkedResource
	{
		internal readonly MimePart Part;

		internal LinkedResource(MimePart part)
		{
			Part = part;
		}

		/// <summary> ファイル名 (無ければ null) </summary>
		public string FileName
		{
			get { return Part.FileName; }
		}

		/// <summary> メディアタイプ </summary>
		public string MediaType
		{
			get { return Part.ContentType.MimeType; }
		}

		/// <summary> Content-ID </summary>
		public ContentId ContentId
		{
			get { return Part.ContentId == null ? null : new ContentId(Part.ContentId); }
		}

		/// <summary> 内容を復号してファイルに保存します。 </summary>
		public void Save(string path)
		{
			Resource.Save(Part, path);
		}
	}

	/// <summary> 添付ファイルの一覧 </summary>
	public class AttachmentCollection : List<Attachment>
	{
	}

	/// <summary> リソースの一覧 </summary>
	public class LinkedResourceCollection : List<LinkedResource>
	{
	}

	internal static class Resource
	{
		internal static void Save(MimePart part, string path)
		{
			using (FileStream file = File.Create(path))
			{
				if (part.Content != null)
				{
					part.Content.DecodeTo(file);
				}
			}
		}
	}
}
