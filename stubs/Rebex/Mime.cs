// Rebex.Mime / Rebex.Mime.Headers の代替 (stubs/Rebex)。ZaldeZa.Core が呼ぶメンバーだけを MimeKit で実装したもの。
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MimeKit;
using System.Text.RegularExpressions;
using MimeKit.Utils;

namespace Rebex.Mime
{
	/// <summary> MIME の作成・解析オプション (MimeKit が既定の動作をするので値は受け取るだけ) </summary>
	[Flags]
	public enum MimeOptions
	{
	}

	/// <summary> メールのヘッダー 1 行 </summary>
	public class MimeHeader
	{
		private readonly Header header;

		internal MimeHeader(Header header)
		{
			this.header = header;
		}

		/// <summary> 符号化された形 ("名前: 値" と改行、折り返しも受信したまま) で書き出します。 </summary>
		public void Encode(TextWriter writer)
		{
			writer.Write(header.Field + ":" + Encoding.UTF8.GetString(header.RawValue));
		}

		/// <summary> 折り返しを戻し、符号化語 (=?charset?B?...?=) を復号した文字列を返します。 </summary>
		public static string DecodeMimeHeader(string text)
		{
			return Rfc2047.DecodeText(Encoding.UTF8.GetBytes(Regex.Replace(text, "\r?\n(?=[ \t])", "").Trim()));
		}
	}
}

namespace Rebex.Mime.Headers
{
	/// <summary> メールアドレス (表示名付き) </summary>
	public class MailAddress
	{
		/// <summary> アドレス </summary>
		public string Address { get; private set; }

		/// <summary> 表示名 </summary>
		public string DisplayName { get; private set; }

		/// <summary> アドレスと表示名から作成します。 </summary>
		public MailAddress(string address, string displayName)
		{
			Address = address;
			DisplayName = displayName;
		}

		internal MailAddress(MailboxAddress mailbox) : this(mailbox.Address, string.IsNullOrEmpty(mailbox.Name) ? null : mailbox.Name)
		{
		}

		/// <summary> MimeKit のアドレスに変換します (表示名が無ければ "名前&lt;アドレス&gt;" の形も解釈)。 </summary>
		internal MailboxAddress ToMailbox()
		{
			return DisplayName == null ? MailboxAddress.Parse(Address) : new MailboxAddress(DisplayName, Address.Trim());
		}

		/// <summary> ヘッダーに書く符号化された形で書き出します。 </summary>
		public void Encode(TextWriter writer)
		{
			writer.Write(ToMailbox().ToString(true));
		}

		/// <summary> "表示名 &lt;アドレス&gt;" (符号化語も可) を解析します。 </summary>
		public static explicit operator MailAddress(string text)
		{
			return new MailAddress(MailboxAddress.Parse(text));
		}
	}

	/// <summary> メールアドレスの一覧 </summary>
	public class MailAddressCollection : List<MailAddress>
	{
		/// <summary> "名前&lt;アドレス&gt;, ..." の形の文字列を解析します。 </summary>
		public static implicit operator MailAddressCollection(string text)
		{
			MailAddressCollection list = new MailAddressCollection();
			if (text != null)
			{
				list.AddRange(InternetAddressList.Parse(text).Mailboxes.Select(m => new MailAddress(m)));
			}
			return list;
		}

		internal static MailAddressCollection From(IEnumerable<InternetAddress> addresses)
		{
			MailAddressCollection list = new MailAddressCollection();
			list.AddRange(addresses.OfType<MailboxAddress>().Select(m => new MailAddress(m)));
			return list;
		}

		internal void CopyTo(InternetAddressList target)
		{
			target.AddRange(this.Select(a => a.ToMailbox()));
		}
	}

	/// <summary> Content-ID </summary>
	public class ContentId
	{
		/// <summary> ID (山括弧なし) </summary>
		public string Id { get; private set; }

		internal ContentId(string id)
		{
			Id = id;
		}
	}

	/// <summary> メールの日時 </summary>
	public class MailDateTime
	{
		/// <summary> 地方時 </summary>
		public DateTime LocalTime { get; private set; }

		internal MailDateTime(DateTimeOffset date)
		{
			LocalTime = date.LocalDateTime;
		}
	}

	/// <summary> ヘッダーの一覧 </summary>
	public class MimeHeaderCollection
	{
		private readonly HeaderList headers;

		internal MimeHeaderCollection(HeaderList headers)
		{
			this.headers = headers;
		}

		/// <summary> 名前でヘッダーを返します (無ければ null)。 </summary>
		public MimeHeader this[string name]
		{
			get
			{
				Header header = headers.FirstOrDefault(h => string.Equals(h.Field, name, StringComparison.OrdinalIgnoreCase));
				return header == null ? null : new MimeHeader(header);
			}
		}
	}
}
