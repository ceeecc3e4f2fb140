namespace ZaldeZa.Core
{
    /// <summary>
    /// メールのアドレス
    /// </summary>
    public class MailAddress
    {
        #region プロパティ

        /// <summary>
        /// メールのアドレスを取得または設定します。
        /// </summary>
        /// <value>アドレス メールのアドレス</value>
        public string Address { get; set; }

        /// <summary>
        /// メール送信者の名前を取得または設定します。
        /// </summary>
        /// <value>メール送信者の名前</value>
        public string DisplayName { get; set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 指定したメールアドレスを使用して、「MailAddress」クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="address">メールアドレス</param>
        public MailAddress(string address)
        {
            // DisplayName stays null here, and Rebex header addresses built from this object
            // receive that null name.
            Address = address;
        }


        /// <summary>
        /// 指定したメールアドレスおよびメール送信者の名前を使用して、
        /// <see cref="MailAddress"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="address">メールのアドレス。</param>
        /// <param name="displayName">メール送信者の名前。</param>
        public MailAddress(string address, string displayName)
        {
            Address = address;
            DisplayName = displayName;
        }

        #endregion
    }
}
