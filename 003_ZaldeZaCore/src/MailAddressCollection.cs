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
            // Entries are split on commas only and are not trimmed, so "a@x, b@x" yields " b@x"
            // with a leading space. A display name that contains a comma is split into two
            // entries. A null string throws NullReferenceException.
            string[] list = addresses.Split(',');

            foreach (var address in list)
            {
                mailbox.Add(new MailAddress(address));
            }

            return mailbox;
        }

        #endregion
    }
}
