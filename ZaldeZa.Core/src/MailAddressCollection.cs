using System.Collections.Generic;

namespace ZaldeZa.Core
{
    /// <summary>
    /// メールアドレスの管理クラス
    /// </summary>
    public class MailAddressCollection : List<MailAddress>
    {
        #region コンストラクタ

        /// <summary>
        /// <see cref="MailAddressCollection" />クラスの新しいインスタンスを初期化します。
        /// </summary>
        public MailAddressCollection() : base()
        {
        }

        #endregion

        #region Operators

        /// <summary>
        /// MailAddressをMailAddressCollectionに暗黙的に変換します。
        /// </summary>
        /// <param name="mailbox">変換するMailAddress。</param>
        /// <returns>変換されたMailAddressCollection。</returns>
        public static implicit operator MailAddressCollection(MailAddress mailbox)
        {
            // Implicit conversion lets a single MailAddress be assigned wherever a collection is
            // expected.
            return new MailAddressCollection() { mailbox };
        }

        /// <summary>
        /// 文字列をMailAddressCollectionに暗黙的に変換します。
        /// </summary>
        /// <param name="addresses">変換する文字列。</param>
        /// <returns>変換されたMailAddressCollection。</returns>
        public static implicit operator MailAddressCollection(string addresses)
        {
            MailAddressCollection mailbox = new MailAddressCollection();
            // Entries are split on commas outside quoted display names and are not trimmed, so
            // "a@x, b@x" yields " b@x" with a leading space. Blank entries are skipped.
            // A null string throws NullReferenceException.
            string[] list = SplitAddresses(addresses);

            foreach (var address in list)
            {
                if (string.IsNullOrWhiteSpace(address))
                {
                    continue;
                }

                mailbox.Add(new MailAddress(address));
            }

            return mailbox;
        }

        private static string[] SplitAddresses(string addresses)
        {
            var list = new List<string>();
            bool quoted = false;
            int start = 0;
            for (int i = 0; i < addresses.Length; i++)
            {
                char c = addresses[i];
                if (quoted && c == '\\')
                {
                    i++;
                }
                else if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (c == ',' && !quoted)
                {
                    list.Add(addresses.Substring(start, i - start));
                    start = i + 1;
                }
            }

            list.Add(addresses.Substring(start));
            return list.ToArray();
        }

        #endregion
    }
}
