using System;

namespace ZaldeZa.Family {
    /// <summary>
    /// Names of user-config keys, config values and board-session keys shared by the family
    /// screens. The mode values "jp", "en", "handmaid" and "free" are what gets stored under
    /// WRITING_TRAINING_MODE, and the default reuses "jp". Address-book entries are stored one per
    /// key, as ADDRESS_BOOK_ followed by a 1-based number, with ADDRESS_BOOK_MAX_LENGTH holding the
    /// highest number handed out so far. The SEND_*_USER_INDEX keys store that entry number, not a
    /// combo box position. The value "0" stands for sending to nobody, which works because real
    /// entries start at 1. The DELETE_PATH, IMAGE_PATH and SESSION_IS_DRAW_DELETE session keys pass
    /// data between the drawing screen and the delete confirmation. NOT_EXIST_PATH_INDEX (-1) is
    /// the "not found" result of a path lookup. The string values are read back from saved files
    /// and sessions, so changing one orphans data that was stored under the old value.
    /// </summary>
    public class FamilyConsts {
        /// <summary>
        /// ロガー用の識別子
        /// </summary>
        public const string LOGGER_IDENTIFIER = "ZaldeZa.Family";

        /// <summary>
        /// アプリ毎の設定ファイル識別子
        /// </summary>
        public const String APPS_IDENTIFIER = "family";

        /// <summary>
        /// 設定ファイルのキー
        /// どの練習を行うか
        /// </summary>
        public const String USER_CONFIG_WRITING_MODE = "WRITING_TRAINING_MODE";

        /// <summary>
        /// 設定ファイルのキー
        /// 絵を描く機能に進むか
        /// </summary>
        public const String USER_CONFIG_DRAW_MODE = "DRAW_MODE";

        /// <summary>
        /// 設定ファイルのキー
        /// 自由入力で練習する単語
        /// </summary>
        public const String USER_CONFIG_FREE_WORD = "FREE_WORD";

        /// <summary>
        /// 設定ファイルのキー
        /// 送信先を設定するモードか
        /// </summary>
        public const String USER_CONFIG_RECEIVER_MODE = "RECEIVER_MODE";

        /// <summary>
        /// 文字練習を設定するキー：jp
        /// </summary>
        public const String USER_CONFIG_WRITING_MODE_JAPAN = "jp";

        /// <summary>
        /// 文字練習を設定するキー：en
        /// </summary>
        public const String USER_CONFIG_WRITING_MODE_ENGLISH = "en";

        /// <summary>
        /// 文字練習を設定するキー：handmaid
        /// </summary>
        public const String USER_CONFIG_WRITING_MODE_HANDMAID = "handmaid";

        /// <summary>
        /// 文字練習を設定するキー：free
        /// </summary>
        public const String USER_CONFIG_WRITING_MODE_FREEWORD = "free";

        /// <summary>
        /// 文字練習を設定するキー：DEFAULT
        /// </summary>
        public const String USER_CONFIG_WRITING_MODE_DEFAULT = "jp";

        /// <summary>
        /// 設定ファイルのキー
        /// 利き手を設定するキー
        /// </summary>
        public const String USER_CONFIG_DRAW_DOMINANT_HAND = "DRAW_DOMINANT_HAND";

        /// <summary>
        /// 設定ファイルの値
        /// 利き手が「左」のもの
        /// </summary>
        public const String DOMINANT_HAND_LEFT = "DOMINANT_HAND_LEFT";

        /// <summary>
        /// 設定ファイルの値
        /// 利き手が「右」のもの
        /// </summary>
        public const String DOMINANT_HAND_RIGHT = "DOMINTNT_HAND_RIGHT";

        /// <summary>
        /// ユーザ設定アドレス帳：送信しない
        /// </summary>
        public const String MAIL_TO_NOBODY = "0";

        /// <summary>
        /// 設定ファイルのキー（メールアカウント 名前）
        /// </summary>
        public const String MAIL_DISPLAY_NAME = "MAIL_DISPLAY_NAME";

        /// <summary>
        /// 設定ファイルのキー（メールアカウント アドレス）
        /// </summary>
        public const String MAIL_ADDRESS = "MAIL_ADDRESS";

        /// <summary>
        /// 設定ファイルのキー（メールアカウント ユーザ名）
        /// </summary>
        public const String MAIL_USER_NAME = "MAIL_USER_NAME";

        /// <summary>
        /// 設定ファイルのキー（メールアカウント パスワード）
        /// </summary>
        public const String MAIL_PASSWORD = "MAIL_PASSWORD";

        /// <summary>
        /// 設定ファイルのキー（文字練習 送信先に指定したユーザのインデックス）
        /// </summary>
        public const String SEND_TRAINING_USER_INDEX = "SEND_TRAINING_USER_INDEX";

        /// <summary>
        /// 設定ファイルのキー（話の絵作り 送信先に指定したユーザのインデックス）
        /// </summary>
        public const String SEND_DRAW_USER_INDEX = "SEND_DRAW_USER_INDEX";

        /// <summary>
        /// 設定ファイルのキー（アドレス帳の最大件数）
        /// </summary>
        public const String ADDRESS_BOOK_MAX_LENGTH = "ADDRESS_BOOK_MAX_LENGTH";

        /// <summary>
        /// 設定ファイルのキーの接頭語（アドレス帳）
        /// </summary>
        public const String ADDRESS_BOOK_PREFIX = "ADDRESS_BOOK_";

        /// <summary>
        /// 設定ファイルのキー（SMTPサーバアドレス）
        /// </summary>
        public const String SERVER_HOST = "SERVER_HOST";

        /// <summary>
        /// 設定ファイルのキー（SMTPサーバポート）
        /// </summary>
        public const String SERVER_PORT = "SERVER_PORT";

        /// <summary>
        /// 設定ファイルのキー（SMTPサーバがSSLかどうか）
        /// </summary>
        public const String SERVER_SECURITY = "SERVER_SECURITY";

        /// <summary>
        /// 設定ファイルのキー（TLS1.0対応かどうか）
        /// </summary>
        public const String SERVER_TLS10 = "SERVER_TLS10";

        /// <summary>
        /// 設定ファイルのキー（SSL3.0対応かどうか）
        /// </summary>
        public const String SERVER_SSL30 = "SERVER_SSL30";

        /// <summary>
        /// セッション用のキー（削除する画像のパス）
        /// </summary>
        public const String SESSION_DELETE_PATH = "DELETE_PATH";

        /// <summary>
        /// セッション用のキー
        /// 画面キャプチャする画像の位置
        /// </summary>
        public const String SESSION_RECTANGLE = "SESSION_RECTANGLE";

        /// <summary>
        /// セッション用のキー（現在編集している画像のパス）
        /// </summary>
        public const String SESSION_IMAGE_PATH = "IMAGE_PATH";

        /// <summary>
        /// セッション用のキー
        /// どの参考画像を見ながら絵を描いているか
        /// </summary>
        public const String SESSION_REFER_IMAGE_PATH = "SESSION_REFER_IMAGE_PATH";

        /// <summary>
        /// 話の絵メールのキー
        /// メールの送信に失敗したか
        /// </summary>
        public const String SESSION_DRAW_MAIL_ERROR = "SESSION_DRAW_MAIL_ERROR";

        /// <summary>
        /// 存在しない場合にパスのリストのインデックスに返す値
        /// </summary>
        public const int NOT_EXIST_PATH_INDEX = -1;

        /// <summary>
        /// メール送信対象の画像のパスを保持した一時ファイルのセッションディレクトリのパス
        /// 一時ファイルをドラッグ＆ドロップで開くための処理。
        /// </summary>
        public const String SEND_MAIL_DRAW_PATH = "SEND_MAIL_DRAW_PATH";

        /// <summary>
        /// 話の絵の処理で削除が発行されたことを示す
        /// true : 削除
        /// false: 削除しない（キャンセル時）
        /// </summary>
        public const String SESSION_IS_DRAW_DELETE = "SESSION_IS_DRAW_DELETE";

        /// <summary>
        /// 日本語の読みの練習で、参考にする質問文画像が格納されているディレクトリのパス
        /// </summary>
        public const String JP_QUESTION_DIR_PATH = @"ZaldeZa\Kids\questionImages\jp";

        /// <summary>
        /// 英語の書きの練習で、参考にする質問文画像が格納されているディレクトリのパス
        /// </summary>
        public const String EN_QUESTION_DIR_PATH = @"ZaldeZa\Kids\questionImages\en";

        /// <summary>
        /// アドレス帳設定 最大画像幅 設定ファイルのキー
        /// </summary>
        public const String CONFIG_MAX_ATTACHMENT_IMAGE_WIDTH = "MAX_ATTACHMENT_IMAGE_WIDTH";

        /// <summary>
        /// アドレス帳設定 最大画像高さ 設定ファイルのキー
        /// </summary>
        public const String CONFIG_MAX_ATTACHMENT_IMAGE_HEIGTH = "MAX_ATTACHMENT_IMAGE_HEIGTH";


    }
}
