/*
 * Holds the list-level and header-level data of one POP3 message: sequence number, unique id,
 * sender, recipients, CC, subject and date. The Pop3MessageInfo constructor copies these from the
 * Rebex list entry. It re-encodes each Rebex address and the Subject header to text and parses
 * that text back, so the stored names and subject are decoded strings. Instances order by date
 * through IComparable and compare equal when their unique ids match. MailReceiveComponent builds
 * the two-argument form for the message list and the full form for a single message's headers.
 */
using System;
using System.Text;
using Rebex.Net;
using System.IO;

namespace ZaldeZa.Core
{
    /// <summary>
    /// メール情報
    /// </summary>
    public class MailInfo : System.IComparable
    {
        #region メール一覧の情報
        /// <summary>
        /// メールの番号を取得または設定します。
        /// </summary>
        /// <value>The sequence number.</value>
        public int SequenceNumber { get; private set; }

        /// <summary>
        /// UniqueIdを取得または設定します。
        /// </summary>
        /// <value>UniqueId</value>
        public string UniqueId { get; private set; }
        #endregion

        #region メールのヘッダーの情報

        /// <summary>
        /// メールの送信者を取得または設定します。
        /// </summary>
        /// <value>メールの送信者</value>
        public MailAddress From { get; set; }

        /// <summary>
        /// メールの宛先を取得または設定します。
        /// </summary>
        /// <value>メールの宛先</value>
        public MailAddressCollection To { get; set; }

        /// <summary>
        /// 同報の宛先を取得または設定します。
        /// </summary>
        /// <value>同報の宛先</value>
        public MailAddressCollection CC { get; set; }

        /// <summary>
        /// メールの件名を取得または設定します。
        /// </summary>
        /// <value>メールの件名</value>
        public string Subject { get; set; }

        /// <summary>
        /// メールの受信日時 を取得または設定します。
        /// </summary>
        /// <value>メールの受信日時</value>
        public DateTime Date { get; set; }

        #endregion

        /// <summary>
        /// 未読かどうかを取得または設定します。
        /// </summary>
        /// <value>未読の場合は<c>true</c></value>
        public bool Unread { get; set; }

        /// <summary>
        /// <see cref="MailInfo"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="sequenceNumber">メールの番号</param>
        /// <param name="uniqueId">メールのUniqueId</param>
        public MailInfo(int sequenceNumber, string uniqueId)
        {
            // Only the two identifiers are set here. From, To, CC and Subject stay null, and Date
            // stays DateTime.MinValue, which is what GetList produces.
            SequenceNumber = sequenceNumber;
            UniqueId = uniqueId;
        }

        /// <summary>
        /// <see cref="MailInfo"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="info">メール情報。</param>
        public MailInfo(Pop3MessageInfo info)
        {
            SequenceNumber = info.SequenceNumber;
            UniqueId = info.UniqueId;

            // 送信者
            Rebex.Mime.Headers.MailAddress mailFrom;
            // Only the first From address is kept because the loop breaks after one. With no From
            // address, From stays null.
            foreach (Rebex.Mime.Headers.MailAddress address in info.From)
            {
                // The address goes through GetMailAddress, so the stored name and address come
                // from re-parsed encoded text, not from this object directly.
                mailFrom = GetMailAddress(address);
                From = new MailAddress(mailFrom.Address, mailFrom.DisplayName);
                break;
            }

            // 宛先
            To = new MailAddressCollection();
            // To is created even when the message has no recipients, so a fully built MailInfo has
            // an empty rather than null list.
            Rebex.Mime.Headers.MailAddress mailTo;
            foreach (Rebex.Mime.Headers.MailAddress address in info.To)
            {
                mailTo = GetMailAddress(address);
                To.Add(new MailAddress(mailTo.Address, mailTo.DisplayName));
            }

            // 同報
            CC = new MailAddressCollection();
            Rebex.Mime.Headers.MailAddress mailCc;
            foreach (Rebex.Mime.Headers.MailAddress address in info.CC)
            {
                mailCc = GetMailAddress(address);
                CC.Add(new MailAddress(mailCc.Address, mailCc.DisplayName));
            }
            // 件名
            Subject = GetSubject(info.Headers["Subject"]);

            // The date is stored as its LocalTime value, so CompareTo orders messages by local
            // time.
            Date = info.Date.LocalTime;
        }

        #region IComparable メンバ

        /// <summary>
        /// 現在のインスタンスと同じ型の別のオブジェクトを比較します。
        /// </summary>
        /// <param name="obj">このインスタンスと比較するオブジェクト。</param>
        /// <returns>
        /// このインスタンスとobj引数が示す値の相対順序を示す32ビット符号付き整数。戻り値の意味は次のとおりです。
        /// 値の意味
        /// 負の数値 このインスタンスが、obj引数より小さい値であることを示します。
        /// 0 このインスタンスがobj引数に等しいことを示します。
        /// 正の数値 このインスタンスが、obj引数より大きい値であることを示します。
        /// </returns>
        /// <exception cref="T:System.ArgumentException">objが null ではなく、現在のインスタンスとは型が異なります。</exception>
        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                // A null argument sorts before this instance, following the IComparable
                // convention.
                return 1;
            }

            // An exact type match is required, so comparing with a subclass of MailInfo throws
            // ArgumentException.
            if (GetType() != obj.GetType())
            {
                throw new ArgumentException("object is not a MailInfo");
            }

            MailInfo target = (MailInfo)obj;

            // Equal unique ids give 0 even when the dates differ. Otherwise only the dates decide,
            // so two different messages with the same date also compare as 0.
            if (UniqueId == target.UniqueId)
            {
                return 0;
            }

            return Date.CompareTo(target.Date);
        }

        #endregion

        /// <summary>
        /// メールアドレスを取得します。
        /// </summary>
        /// <param name="address">取得するアドレス</param>
        /// <returns>整形済みメール情報</returns>
        private Rebex.Mime.Headers.MailAddress GetMailAddress(Rebex.Mime.Headers.MailAddress address)
        {
            // The address is written to memory with its own Encode and then read back as text. The
            // result is a new Rebex address parsed from the encoded header form.
            using (MemoryStream mem = new MemoryStream())
            using (TextWriter writer = new StreamWriter(mem))
            {
                address.Encode(writer);
                writer.Flush();
                mem.Position = 0;

                // The reader uses ISO-2022-JP, a 7-bit encoding whose bytes coincide with ASCII
                // for encoded headers. The whole text is read, so a folded header stays whole.
                StreamReader reader = new StreamReader(mem, Encoding.GetEncoding("iso-2022-jp"));

                string str = reader.ReadToEnd();

                // The explicit conversion from string parses the encoded text back into an address
                // object.
                return (Rebex.Mime.Headers.MailAddress)str;
            }
        }

        /// <summary>
        /// メールの件名を取得します。
        /// </summary>
        /// <param name="subject">取得するMimeHeader件名</param>
        /// <returns>整形済みメールの件名</returns>
        private string GetSubject(Rebex.Mime.MimeHeader subject)
        {
            // 件名が無い時
            if (subject == null)
            {
                // A missing Subject header gives a null subject, unlike the empty string returned
                // further down when the field name is not found.
                return null;
            }

            string str;
            using (MemoryStream mem = new MemoryStream())
            using (TextWriter writer = new StreamWriter(mem))
            {
                // The header is encoded to memory and read back in the same way as in
                // GetMailAddress.
                subject.Encode(writer);
                writer.Flush();
                mem.Position = 0;

                StreamReader reader = new StreamReader(mem, Encoding.GetEncoding("iso-2022-jp"));

                str = reader.ReadToEnd();
            }

            // DecodeMimeHeader turns encoded words in the header text into plain characters. The
            // field name is still present at this point, and the search below strips it.
            string text = Rebex.Mime.MimeHeader.DecodeMimeHeader(str);

            string subjectText = "";
            string find = "Subject: ";

            // Only the first "Subject: " is searched, and everything after it becomes the subject.
            // For example, "Subject: Hello" gives "Hello".
            int findIndex = text.IndexOf(find);

            if (findIndex >= 0)
            {
                subjectText = text.Substring(findIndex + find.Length);
            }

            // An empty string is returned when the field name is not found.
            return subjectText;
        }
    }
}
