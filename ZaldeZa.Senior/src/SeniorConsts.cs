namespace ZaldeZa.Senior
{
    /// <summary>
    /// シニアアプリ定数クラス
    /// </summary>
    class SeniorConsts
    {
        /// <summary>
        /// アプリID
        /// </summary>
        public const string APPS_IDENTIFIER = "senior";

        /// <summary>
        /// ロガー用識別文字列
        /// </summary>
        public const string LOGGER_IDENTIFIER = "ZaldeZa.Senior";

        /// <summary>
        /// セッションキー メールダイアログ判別用
        /// </summary>
        public const string SESSION_KEY_SEND_MAIL_DIALOG = "SendMailDialog";

        /// <summary>
        /// セッションキー 検索種類
        /// </summary>
        public const string SESSION_KEY_SEARCH_TYPE = "SearchType";

        /// <summary>
        /// セッションキー メール送信先
        /// </summary>
        public const string SESSION_KEY_MAIL_TO = "SendMailTo";

        /// <summary>
        /// セッションキー メール送信内容
        /// </summary>
        public const string SESSION_KEY_MAIL_TEXT = "SendMailText";

        /// <summary>
        /// セッションキー メール送信内容入力カーソル位置
        /// </summary>
        public const string SESSION_KEY_MAIL_TEXT_CURSOR_POINT = "SendMailTextCursorPoint";

        /// <summary>
        /// セッションキー メール設定
        /// </summary>
        public const string SESSION_KEY_MAIL_SETTING = "MailSetting";

        /// <summary>
        /// セッションキー アドレス帳設定
        /// </summary>
        public const string SESSION_KEY_ADDRESS_BOOK_SETTING = "AddressBookSetting";

        /// <summary>
        /// 検索種類概要
        /// </summary>
        public const string SEARCH_TYPE_GENERAL = "Search";

        /// <summary>
        /// 検索種類グルメ
        /// </summary>
        public const string SEARCH_TYPE_GOURMET = "Gourmet";

        /// <summary>
        /// 検索種類旅行
        /// </summary>
        public const string SEARCH_TYPE_TRAVEL = "Travel";

        /// <summary>
        /// メール送信表示名
        /// </summary>
        public const string MAIL_DISPLAY_NAME = "MAIL_DISPLAY_NAME";

        /// <summary>
        /// メール送信元アドレス
        /// </summary>
        public const string MAIL_ADDRESS = "MAIL_ADDRESS";

        /// <summary>
        /// メールユーザー名
        /// </summary>
        public const string MAIL_USER_NAME = "MAIL_USER_NAME";

        /// <summary>
        /// メールパスワード
        /// </summary>
        public const string MAIL_PASSWORD = "MAIL_PASSWORD";

        /// <summary>
        /// 送受信履歴フォルダ
        /// </summary>
        public const string PATH_MAIL_FOLDER = @"ZaldeZa\EasyNetLife\Mail\";
    }
}
