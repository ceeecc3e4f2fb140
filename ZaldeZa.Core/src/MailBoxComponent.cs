/*
 * Keeps a local mailbox in two SQLite files under one folder, one for received mail and one for
 * sent mail, and copies new messages from a mail server into the first on a timer. Callers first
 * call Initialize, which stores the server settings and file names and creates the tables, then
 * call Start; each timer tick runs Receive. Receive logs in, fetches only messages whose unique id
 * is not yet stored, disconnects, then writes them in one transaction and raises MailReceived. The
 * other public methods open a fresh connection per call to list, read, mark read, add or delete
 * stored mail. Attachment files live under FolderPath/attachments, in one subfolder per message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Runtime.CompilerServices;
using System.Threading;
using System.IO;
using Rebex.Mail;
using System.Data.SQLite;

namespace ZaldeZa.Core
{
    [ToolboxItem(false)]
    public class MailBoxComponent
    {
        #region property

        /// <summary>
        /// File names used by the five-argument Initialize. GetConnection joins them with
        /// FolderPath, so they are relative to that folder.
        /// </summary>
        private const string DEFAULT_RECEIVE_FILE_NAME = "receive_mail.db";
        private const string DEFAULT_SEND_FILE_NAME = "send_mail.db";

        /// <summary>
        /// Receives login and storage exceptions from Receive and warnings when attachment folders
        /// cannot be deleted.
        /// </summary>
        private Logger log = Logger.GetLogger("ZaldeZa.Core");

        // インスタンス
        private static MailBoxComponent instance = null;
        /// <summary>
        /// Lock object for creating the singleton only; instance methods lock on the instance
        /// itself.
        /// </summary>
        private static readonly object syncObject = new object();

        // 新着メールイベント
        private EventHandler MailReceiveHandler = null;

        // エラーイベント
        private MailReceiveErrorEventHandler MailReceiveErrorHandler = null;

        // 受信タスク
        MailReceiveComponent server;

        // タイマー
        private Timer timer;

        /*
         * MailBoxComponentのインスタンスを返す
         */
        public static MailBoxComponent Instance
        {
            get
            {
                // The null check sits inside the lock, so two threads reading Instance at the same
                // moment get the same object.
                lock (syncObject)
                {
                    if (instance == null)
                    {
                        instance = new MailBoxComponent();
                    }
                }
                return instance;
            }
        }
        
        // フォルダパス
        public string FolderPath {
            // Set only by Initialize. Every database and attachment path is built from it, so no
            // storage method works before Initialize has run.
            get;
            private set;
        }

        // 受信処理中プロパティ
        public bool Connectiong {
            // True while a Receive pass is in progress. A second Receive that starts meanwhile
            // returns at once instead of opening another server session.
            get;
            private set;
        }

        // 起動状態
        public bool Running
        {
            // True from Start until Stop disposes the timer.
            get;
            private set;
        }

        // 初回受信時間
        public int TimerDueTime
        {
            // Seconds before the first timed receive. Start multiplies it by 1000, so a change
            // made after Start has no effect until the timer is stopped and started again.
            get;
            set;
        }

        // 受信間隔
        public int TimerPeriod {
            // Seconds between timed receives, also read only by Start. The default of 1200 gives a
            // period of 1 200 000 ms, i.e. 20 minutes.
            get;
            set;
        }
        
        // 添付保存ディレクトリパス
        public string AttachFolderRootPath
        {
            get
            {
                // Returns null instead of letting Path.Combine throw while the component is not
                // yet initialized.
                if (FolderPath == null)
                {
                    return null;
                }
                return System.IO.Path.Combine(FolderPath, "attachments");
            }
        }
        
        // 受信Dbファイル名
        public string ReceiveFilename {
            // Name of the received-mail database file, relative to FolderPath.
            get;
            private set;
        }
        
        // 送信Dbファイル名
        public string SendFilename
        {
            get;
            private set;
        }

        #endregion

        #region event

        // メール受信イベント
        public event EventHandler MailReceived
        {
            // Synchronized instance accessors lock on this object, the same lock Initialize takes,
            // so subscribing cannot interleave with a settings change.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { MailReceiveHandler += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { MailReceiveHandler -= value; }
        }

        // 受信エラー
        public event MailReceiveErrorEventHandler MailReceiveError
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { MailReceiveErrorHandler += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { MailReceiveErrorHandler -= value; }
        }

        #endregion

        #region constructor

        // コンストラクタ
        private MailBoxComponent() 
        {
            // The receive client is created once and reused by every Receive; Initialize only
            // overwrites its connection settings.
            server = new MailReceiveComponent();
            Connectiong = false;
            Running = false;
            // With a due time of 0 and a period of 1200, Start receives at once and then every
            // twenty minutes.
            TimerDueTime = 0;
            TimerPeriod = 1200;
        }

        // デストラクタ
        ~MailBoxComponent()
        {
            // Runs Stop from the finalizer so a dropped instance does not leave its timer ticking.
            Stop();
        }
        #endregion


        #region public method

        /*
         * サーバー情報の初期化
         * サーバー接続時は一度呼んでください
         */
        public void Initialize(string host, int port, string account, string password, string folderPath, string receiveFilename, string sendFilename)
        {
            // Holds the instance lock while the settings change, so the host, account, file names
            // and folder are set as one group.
            lock (this)
            {
                server.ServerHost = host;
                server.ServerPort = port;
                server.UserName = account;
                server.Password= password;
                ReceiveFilename = receiveFilename;
                SendFilename = sendFilename;
                FolderPath = folderPath;
                
                // Runs last because CreateDB opens both files through GetConnection, which needs
                // FolderPath and both file names already set.
                CreateDB();
            }
        }

        /// <summary>
        /// Same as the full overload, using the default database file names.
        /// </summary>
        public void Initialize(string host, int port, string account, string password, string folderPath)
        {
            Initialize(host, port, account, password, folderPath, DEFAULT_RECEIVE_FILE_NAME, DEFAULT_SEND_FILE_NAME);

        }

        /*
         * 受信定期起動
         */
        public void Start()
        {
            // Does nothing when a timer already exists, so calling Start twice never creates two
            // timers.
            if (timer == null)
            {
                Running = true;
                TimerCallback cb = new TimerCallback(Receive);
                // The timer passes this instance as its state object, which is what lets Receive's
                // identity check pass. The seconds-based properties become milliseconds: due 0 and
                // period 1200 give 0 and 1 200 000.
                timer = new Timer(cb, this, TimerDueTime * 1000, TimerPeriod * 1000);
            }
        }

        /*
         * 受信タイマー停止
         */
        public void Stop()
        {
            if (timer != null)
            {
                // Disables further callbacks before disposing. A callback that is already running
                // is not interrupted and finishes its pass.
                timer.Change(Timeout.Infinite, Timeout.Infinite);
                timer.Dispose();

                // Clearing the field lets Start create a new timer later.
                timer = null;
                Running = false;
            }
        }

        // 手動受信処理
        public void Receive(Object obj)
        {
            // Skips the pass while another one is still running, for example when a manual call
            // overlaps a timer tick.
            if (Connectiong == true)
            {
                return;
            }
            // The argument must be this same instance; any other object, including another
            // component, makes the call return without doing anything.
            if (obj.Equals(this) == false)
            {
                return;
            }

            // Set before any server work, and reset on both the login-failure path and the normal
            // end.
            Connectiong = true;
            
            List<Mail> mails = new List<Mail>();
            // One connection and one command serve both the duplicate check and the inserts. Each
            // helper resets CommandText and the parameters before it runs, which is why the
            // command can be shared.
            using (SQLiteConnection cnn = GetConnection(ReceiveFilename))
            {
                using(SQLiteCommand command = cnn.CreateCommand())
                {
                    // MailServerにログインします。
                    try
                    {
                        // A failed login stops timed receiving altogether. It only resumes when
                        // Start is called again.
                        server.Login();
                    }
                    catch (Exception e)
                    {
                        log.Error(e);
                        // Stop disposes the timer, so after a failed login no further ticks occur
                        // until Start is called again.
                        Stop();
                        if(MailReceiveErrorHandler != null)
                        {
                            MailReceiveErrorArgs args = new MailReceiveErrorArgs(e);
                            MailReceiveErrorHandler(this, args);
                        }
                        // Disconnects even though login failed, then clears the in-progress flag
                        // so a later manual Receive can run.
                        server.Disconnect();
                        Connectiong = false;
                        return;
                    }

                    // MailInfo情報のコレクション
                    try
                    {
                        // 受信
                        foreach (MailInfo header in server.GetList())
                        {
                            // 既受信判定
                            if (this.SelectUniqueId(command, header.UniqueId) == 0)
                            {
                                // Fetches the full message only when SelectUniqueId returns 0,
                                // i.e. the server's unique id is not yet in t_receive_messages, so
                                // messages already stored are never downloaded twice.
                                Mail mail = new Mail(server.GetMessageInfo(header.SequenceNumber), server.GetMessage(header.SequenceNumber));
                                mails.Add(mail);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure while listing or fetching is only logged. Messages collected
                        // before the failure stay in the list and are still stored below.
                        log.Error(e);
                    }
                    finally {
                        // Disconnects before any database writes, so the server session is not
                        // held open while messages and attachment files are saved.
                        server.Disconnect();
                    }

                    try
                    {
                        // トランザクション開始
                        SQLiteTransaction tran = cnn.BeginTransaction();

                        // 受信マークをたてる
                        foreach (Mail mail in mails)
                        {
                            // All new messages are inserted in one transaction, so either all of
                            // them are committed or, when an insert throws, none are and the error
                            // is logged.
                            this.InsertReceiveMessage(command, mail);
                        }

                        // トランザクション終了
                        tran.Commit();
                    }
                    catch (Exception e)
                    {
                        log.Error(e);
                    }
                }
            }
            
            // Cleared before the event is raised, so a MailReceived handler may start a new
            // Receive itself.
            Connectiong = false;

            // Raised only when at least one new message was fetched in this pass; a pass that
            // finds nothing raises no event.
            if (mails.Count > 0 && MailReceiveHandler != null)
            {
                MailReceiveHandler(this, System.EventArgs.Empty);
            }
        }

        /*
         * 受信メール一覧を取得
         */
        public List<MailInfo> GetReceiveHeaderList()
        {
            // Reads every stored received message header; see SelectReceiveMailList.
            return SelectReceiveMailList();
        }

        /*
         * 受信したメールを取得
         */
        public MailMessage GetReceiveMessage(int id)
        {
            // Returns null when no body row exists for the id.
            return SelectReceiveMailMessage(id);
        }

        /*
         * 未開封のメール件数を取得
         */
        public int CountUnreadMails()
        {
            // Counts header rows whose unread column is 1.
            return SelectCountUnreadMails();
        }

        // メールを開封済みにする
        public void ReadMail(int id)
        {
            // Sets unread to 0; an unknown id changes nothing.
            UpdateUnreadMail(id);
        }

        /*
         * メールをローカルから削除
         */
        public void RemoveReceiveMessage(MailInfo mailInfo)
        {
            // A null argument is ignored.
            DeleteReceiveMailMessage(mailInfo);
        }

        /*
         * 送信メール一覧を取得
         */
        public List<MailInfo> GetSendHeaderList()
        {
            // Reads every stored sent message header from the send database.
            return SelectSendMailList();
        }

        /*
         * 送信メールを取得
         */
        public MailMessage GetSendMessage(int id)
        {
            // Returns null when no body row exists for the id.
            return SelectSendMailMessage(id);
        }

        /*
         * 送信Dbにメールを追加
         */
        public int AddSendMessage(MailMessage mail)
        {
            // Returns the new send_id, which also names the message's attachment folder.
            return InsertSendMailMessage(mail);
        }

        /*
         * Dbからメールを削除
         */
        public void RemoveSendMessage(int id)
        {
            // Deletes the database rows and then the attachment folder for that id.
            DeleteSendMailMessage(id);
        }

        #endregion

        #region Sqlite処理

        // DBの初期化 
        private void CreateDB()
        {
            // 受信Dbの初期化
            string[] sql1_arr = {
                // 受信メール管理テーブル
                "CREATE TABLE IF NOT EXISTS t_receive_messages(receive_id INTEGER PRIMARY KEY, uid TEXT NOT NULL)",
                "CREATE TABLE IF NOT EXISTS t_receive_messages_header( receive_id INTEGER NOT NULL, from_address TEXT NOT NULL, from_display TEXT, date TEXT NOT NULL, subject TEXT, unread INTEGER, PRIMARY KEY(receive_id))",
                "CREATE TABLE IF NOT EXISTS t_receive_messages_address( receive_id INTEGER, type TEXT, address TEXT, display TEXT)",
                "CREATE TABLE IF NOT EXISTS t_receive_messages_text( receive_id INTEGER NOT NULL, text TEXT, html TEXT, PRIMARY KEY(receive_id))",
                "CREATE TABLE IF NOT EXISTS t_receive_messages_attaches( receive_id INTEGER NOT NULL, path TEXT NOT NULL, content_id TEXT)",
                // インデックス
                "CREATE UNIQUE INDEX IF NOT EXISTS idx_receive_messages_uid ON t_receive_messages(uid)",
                "CREATE INDEX IF NOT EXISTS idx_receive_messages_header_unread ON t_receive_messages_header(unread, receive_id)",
                "CREATE INDEX IF NOT EXISTS idx_receive_messages_address ON t_receive_messages_address(receive_id)",
                "CREATE INDEX IF NOT EXISTS idx_receive_messages_attaches ON t_receive_messages_attaches(receive_id)"
            };

            // Every statement uses IF NOT EXISTS, so CreateDB runs safely on each Initialize and
            // leaves existing tables and data untouched.
            using (SQLiteConnection cnn = this.GetConnection(ReceiveFilename))
            {
                using (SQLiteCommand command = cnn.CreateCommand()) 
                {
                    // The unique index on uid makes a second insert of the same unique id throw,
                    // which backs the duplicate check in Receive.
                    foreach (string sql in sql1_arr)
                    {
                        command.CommandText = sql;
                        command.ExecuteNonQuery();
                    }
                }
            }

            // 送信Dbの初期化
            string[] sql2_arr = {
                // 送信メール管理テーブル 
                "CREATE TABLE IF NOT EXISTS t_send_messages( send_id INTEGER PRIMARY KEY, to_address TEXT NOT NULL, to_display TEXT, date TEXT NOT NULL, subject TEXT)",
                "CREATE TABLE IF NOT EXISTS t_send_messages_text( send_id INTEGER NOT NULL, text TEXT, html TEXT, PRIMARY KEY(send_id))",
                "CREATE TABLE IF NOT EXISTS t_send_messages_attaches( send_id INTEGER NOT NULL, path TEXT NOT NULL)",
                // インデックス
                "CREATE INDEX IF NOT EXISTS idx_send_messages_attaches ON t_send_messages_attaches(send_id)"
            };

            // The send database is created separately; both files share FolderPath but have no
            // cross-file references.
            using (SQLiteConnection cnn = this.GetConnection(SendFilename))
            {
                using (SQLiteCommand command = cnn.CreateCommand())
                {
                    // DB作成
                    foreach (string sql in sql2_arr)
                    {
                        command.CommandText = sql;
                        command.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the receive_id for a unique id, or 0 when none is stored. Auto-assigned INTEGER
        /// PRIMARY KEY values start at 1, so 0 always means absent.
        /// </summary>
        private int SelectUniqueId(SQLiteCommand command, string uniqueId)
        {
            int id = 0;

            // 存在チェック
            command.CommandText = "SELECT receive_id FROM t_receive_messages WHERE uid = ? LIMIT 1";
            // Clears parameters left by an earlier statement on the shared command; without this
            // the query would receive extra placeholders.
            command.Parameters.Clear();
            SQLiteParameter param = command.CreateParameter();
            param.Value = uniqueId;
            command.Parameters.Add(param);

            // LIMIT 1 together with the unique index means the loop reads at most one row.
            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    id = reader.GetInt32(0);
                }
            }

            // Also used right after inserting a uid, to learn the receive_id the new row was
            // given.
            return id;
        }


        // 受信したメールメッセージDBへ登録
        private void InsertReceiveMessage(SQLiteCommand command, Mail mail)
        {
            // The header supplies the id, sender, date and subject, and the message supplies the
            // body texts and attachments.
            MailInfo head = mail.Header;
            MailMessage body = mail.Message;

            // uidの登録
            command.CommandText = "INSERT INTO t_receive_messages( uid ) VALUES( ? )";
            // The uid row goes in first because its auto-assigned receive_id keys every other
            // table for this message.
            command.Parameters.Clear();
            SQLiteParameter param = command.CreateParameter();
            param.Value = head.UniqueId;
            command.Parameters.Add(param);
            command.ExecuteNonQuery();

            // The new row is visible here because it was written on the same connection and inside
            // the caller's transaction.
            int receiveId = SelectUniqueId(command, head.UniqueId);

            // ヘッダー情報登録
            command.CommandText = "INSERT INTO t_receive_messages_header( receive_id, from_address, from_display, date, subject, unread ) VALUES( ?, ?, ?, ?, ?, 1 )";
            // The header row always starts with unread = 1, the value CountUnreadMails and
            // SelectReceiveMailList test for.
            command.Parameters.Clear();
            param = command.CreateParameter();
            param.Value = receiveId;
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.Value = head.From.Address;
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.Value = head.From.DisplayName;
            command.Parameters.Add(param);
            param = command.CreateParameter();
            // Stored as text such as "2024-03-05 14:07:09"; SelectReceiveMailList reads it back
            // with GetDateTime.
            param.Value = head.Date.ToString("yyyy-MM-dd HH:mm:ss");
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.Value = head.Subject;
            command.Parameters.Add(param);

            command.ExecuteNonQuery();

            // メール本文登録
            command.CommandText = "INSERT INTO t_receive_messages_text( receive_id, text, html ) VALUES( ?, ?, ? )";
            command.Parameters.Clear();
            param = command.CreateParameter();
            param.Value = receiveId;
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.Value = body.BodyText;
            command.Parameters.Add(param);
            param = command.CreateParameter();
            param.Value = body.BodyHtml;
            command.Parameters.Add(param);

            command.ExecuteNonQuery();

            // 添付データ情報登録
            command.CommandText = "INSERT INTO t_receive_messages_attaches( receive_id, path, content_id ) VALUES( ?, ?, ? )";
            
            // Attachments of a received message go in a folder named after its unique id under
            // AttachFolderRootPath.
            string path = System.IO.Path.Combine(this.AttachFolderRootPath, head.UniqueId);
            
            // The folder is created only when there is something to store, so messages without
            // attachments leave no empty folder.
            if (body.Attachments.Count > 0)
            {
                System.IO.Directory.CreateDirectory(path);
            }

            // 添付データ登録
            foreach (MailMessage.Attachment attach in body.Attachments)
            {
                // GetFileName keeps only the last segment of the attachment's name, so a name
                // containing a directory part cannot place the file outside the message folder.
                string fileName = System.IO.Path.GetFileName(attach.FileName);
                // The stored path is relative: unique id plus file name. A reader joins it with
                // AttachFolderRootPath to find the file.
                string rpath = System.IO.Path.Combine(head.UniqueId, fileName);
                
                command.Parameters.Clear();
                param = command.CreateParameter();
                param.Value = receiveId;
                command.Parameters.Add(param);
                param = command.CreateParameter();
                param.Value = rpath;
                command.Parameters.Add(param);
                param = command.CreateParameter();
                param.Value = attach.ContentId;
                command.Parameters.Add(param);

                // After the row is written, the downloaded temporary file is moved, not copied,
                // into the message folder, so the temporary path no longer exists afterwards.
                command.ExecuteNonQuery();

                // 添付ファイルの保存
                System.IO.File.Move(attach.TemporaryFilePath, System.IO.Path.Combine(path, fileName));
            }
        }

        // 未読件数
        private int SelectCountUnreadMails()
        {
            int count = 0;

            using (SQLiteConnection cnn = this.GetConnection(this.ReceiveFilename))
            {
                using (SQLiteCommand command = cnn.CreateCommand()) 
                {
                    // COUNT always yields one row, so the count is 0 on an empty table.
                    command.CommandText = "SELECT COUNT(receive_id) FROM t_receive_messages_header WHERE unread = 1";
                    
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            count = reader.GetInt32(0);
                        }
                    }
                }
            }

            return count;
        }

        // メール一覧取得
        private List<MailInfo> SelectReceiveMailList()
        {
            // Returns an empty list, never null, when nothing is stored.
            List<MailInfo> list = new List<MailInfo>();

            using (SQLiteConnection cnn = this.GetConnection(this.ReceiveFilename))
            {
                using (SQLiteCommand command = cnn.CreateCommand()) 
                {
                    // The inner join keeps only messages that have both a uid row and a header
                    // row. With no ORDER BY the rows come in whatever order SQLite returns them.
                    command.CommandText = "SELECT H.receive_id, H.from_address, H.from_display, H.date, H.subject, H.unread, M.uid FROM t_receive_messages_header H INNER JOIN t_receive_messages M ON H.receive_id = M.receive_id";

                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            MailInfo mail = new MailInfo(reader.GetInt32(0), reader.GetString(6));
                            string address = reader.GetString(1);
                            // A stored display name may be NULL; the sender address column is NOT
                            // NULL, so it is read directly.
                            string display = reader.IsDBNull(2) ? null : reader.GetString(2);
                            mail.From = new MailAddress(address, display) ;
                            
                            // Parses the text written by InsertReceiveMessage back into a
                            // DateTime.
                            mail.Date = reader.GetDateTime(3);
                            mail.Subject = reader.IsDBNull(4) ? null : reader.GetString(4);
                            // Any value other than 1, including the 0 written by UpdateUnreadMail,
                            // counts as read.
                            mail.Unread = (reader.GetInt32(5) == 1);

                            list.Add(mail);
                        }
                    }
                }
            }

            return list;
        }

        // メール本文取得
        private MailMessage SelectReceiveMailMessage(int id)
        {
            // Stays null when no body row matches, and the method then returns null.
            MailMessage mail = null;

            using (SQLiteConnection cnn = this.GetConnection(this.ReceiveFilename))
            {
                using (SQLiteCommand command = cnn.CreateCommand())
                {
                    // 本文取得
                    command.CommandText = "SELECT text, html FROM t_receive_messages_text WHERE receive_id = ?";
                    command.Parameters.Clear();
                    SQLiteParameter param = command.CreateParameter();
                    param.Value = id;
                    command.Parameters.Add(param);

                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Only the body texts and attachments are filled in; the header fields
                            // come from the list query.
                            mail = new MailMessage();
                            mail.BodyText = reader.IsDBNull(0) ? null : reader.GetString(0);
                            if (reader.IsDBNull(1))
                            {
                                mail.BodyHtml = null;
                            }
                            else
                            {
                                mail.BodyHtml = reader.GetString(1);
                            }
                        }
                    }

                    // 添付情報取得
                    if (mail == null)
                    {
                        // Returns early so the attachment query runs only for a message that
                        // exists.
                        return null;
                    }
                    // The command is reused, so the text and parameters are replaced before the
                    // second query.
                    command.CommandText = "SELECT path, content_id FROM t_receive_messages_attaches WHERE receive_id = ?";
                    command.Parameters.Clear();
                    param = command.CreateParameter();
                    param.Value = id;
                    command.Parameters.Add(param);

                    // A found message always gets a list, empty when it has no attachments, so
                    // callers need not check for null.
                    mail.Attachments = new List<MailMessage.Attachment>();
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            MailMessage.Attachment attach = new MailMessage.Attachment();
                            // FileName receives the stored relative path, e.g. the unique id
                            // folder plus the file name, not a full path on disk.
                            attach.FileName = reader.GetString(0);
                            // インライン添付ファイル対応
                            if (!reader.IsDBNull(1)) {
                                attach.ContentId = reader.GetString(1);
                            }

                            mail.Attachments.Add(attach);
                        }
                    }
                }
            }

            return mail;
        }

        // 未読にした場合開封済みに更新
        private void UpdateUnreadMail(int id)
        {
            // Clears the unread flag for one receive_id; SelectCountUnreadMails counts only rows
            // still set to 1.
            string sql = "UPDATE t_receive_messages_header SET unread = 0 WHERE receive_id = ?";
            using (SQLiteConnection cnn = this.GetConnection(this.ReceiveFilename))
            {
                using (SQLiteCommand command = cnn.CreateCommand())
                {
                    // A single update inside a transaction, committed right after it runs.
                    var tran = cnn.BeginTransaction();
                    command.CommandText = sql;
                    command.Parameters.Clear();
                    SQLiteParameter param = command.CreateParameter();
                    param.Value = id;
                    command.Parameters.Add(param);

                    command.ExecuteNonQuery();
                    tran.Commit();
                }
            }
        }

        // メールを削除
        private void DeleteReceiveMailMessage(MailInfo mailInfo)
        {
            // Null is ignored so callers can pass an unselected item.
            if (mailInfo == null)
            {
                return;
            }

            using (SQLiteConnection cnn = this.GetConnection(this.ReceiveFilename))
            {
                using (SQLiteCommand command = cnn.CreateCommand())
                {
                    var tran = cnn.BeginTransaction();
                    // ヘッダ
                    command.CommandText = "DELETE FROM t_receive_messages_header WHERE receive_id = ?";
                    command.Parameters.Clear();
                    SQLiteParameter param = command.CreateParameter();
                    // The value bound as receive_id is the MailInfo's SequenceNumber;
                    // SelectReceiveMailList passes receive_id as the first MailInfo constructor
                    // argument.
                    param.Value = mailInfo.SequenceNumber;
                    command.Parameters.Add(param);

                    command.ExecuteNonQuery();

                    // 本文
                    command.CommandText = "DELETE FROM t_receive_messages_text WHERE receive_id = ?";
                    command.Parameters.Clear();
                    param = command.CreateParameter();
                    param.Value = mailInfo.SequenceNumber;
                    command.Parameters.Add(param);

                    command.ExecuteNonQuery();
                    
                    // 添付ファイルの情報
                    command.CommandText = "DELETE FROM t_receive_messages_attaches WHERE receive_id = ?";
                    command.Parameters.Clear();
                    param = command.CreateParameter();
                    param.Value = mailInfo.SequenceNumber;
                    command.Parameters.Add(param);

                    command.ExecuteNonQuery();

                    // The header, body and attachment rows are removed together. The uid row in
                    // t_receive_messages stays, so SelectUniqueId still finds that uid and Receive
                    // will not fetch the message again.
                    tran.Commit();
                }
            }

            // 添付ファイル削除
            string path = System.IO.Path.Combine(this.FolderPath, "attachments");
            // Same folder that InsertReceiveMessage filled: FolderPath/attachments/unique id.
            path = System.IO.Path.Combine(path, mailInfo.UniqueId);
            if (System.IO.Directory.Exists(path))
            {
                try
                {
                    // A recursive delete that runs after the commit, so a locked file leaves the
                    // database rows deleted and only logs a warning.
                    System.IO.Directory.Delete(path, true);
                }
                catch (Exception e)
                {
                    // ファイル削除失敗はログ残しとく
                    this.log.Warn(e);
                }
            }
        }

        // メール一覧取得
        private List<MailInfo> SelectSendMailList()
        {
            // Returns an empty list when no sent mail is stored.
            List<MailInfo> list = new List<MailInfo>();

            using (SQLiteConnection cnn = this.GetConnection(this.SendFilename))
            {
                using (SQLiteCommand command = cnn.CreateCommand())
                {
                    command.CommandText = "SELECT send_id, to_address, to_display, date, subject FROM t_send_messages";

                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Both constructor arguments come from send_id, the second as text,
                            // which matches the folder name InsertSendMailMessage uses for
                            // attachments.
                            MailInfo mail = new MailInfo(reader.GetInt32(0), reader.GetInt32(0).ToString());

                            string address = reader.GetString(1);
                            string display = reader.IsDBNull(2) ? null : reader.GetString(2);
                            mail.To = new MailAddress(address, display);
                            // Reads back the text written with DateTime.Now when the message was
                            // added.
                            mail.Date = reader.GetDateTime(3);
                            mail.Subject = reader.IsDBNull(4) ? null : reader.GetString(4);

                            list.Add(mail);
                        }
                    }
                }
            }

            return list;
        }

        // メール本文取得
        private MailMessage SelectSendMailMessage(int id)
        {
            // Stays null when no body row matches the id, and the method then returns null.
            MailMessage mail = null;

            using (SQLiteConnection cnn = this.GetConnection(this.SendFilename))
            {
                using (SQLiteCommand command = cnn.CreateCommand())
                {
                    // 本文取得
                    command.CommandText = "SELECT text, html FROM t_send_messages_text WHERE send_id = ?";
                    command.Parameters.Clear();
                    SQLiteParameter param = command.CreateParameter();
                    param.Value = id;
                    command.Parameters.Add(param);

                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            mail = new MailMessage();
                            mail.BodyText = reader.IsDBNull(0) ? null : reader.GetString(0);
                            // htmlはnullの場合があるので処理を変えた
                            if (reader.IsDBNull(1)) 
                            {
                                mail.BodyHtml = null;
                            } 
                            else 
                            {
                                mail.BodyHtml = reader.GetString(1);
                            }
                        }
                    }

                    // 添付情報取得
                    if (mail == null)
                    {
                        // Returns early so the attachment query runs only for a message that
                        // exists.
                        return null;
                    }
                    command.CommandText = "SELECT path FROM t_send_messages_attaches WHERE send_id = ?";
                    command.Parameters.Clear();
                    param = command.CreateParameter();
                    param.Value = id;
                    command.Parameters.Add(param);

                    // インライン添付未対応
                    mail.Attachments = new List<MailMessage.Attachment>();
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            MailMessage.Attachment attach = new MailMessage.Attachment();
                            // The stored relative path, send id plus file name; only the path
                            // column is read here, with no content id.
                            attach.FileName = reader.GetString(0);

                            mail.Attachments.Add(attach);
                        }
                    }
                }
            }

            return mail;
        }

        // 送信メールをDBに登録
        private int InsertSendMailMessage(MailMessage mail)
        {
            // Remains 0 only if the inserts throw before an id is read.
            int id = 0;

            using (SQLiteConnection cnn = this.GetConnection(this.SendFilename))
            {
                using (SQLiteCommand command = cnn.CreateCommand())
                {
                    // All rows for the message are written in one transaction, committed at the
                    // end.
                    SQLiteTransaction tran = cnn.BeginTransaction();
                    // ヘッダー情報登録
                    command.CommandText = "INSERT INTO t_send_messages ( to_address, to_display, date, subject ) VALUES( ?, ?, ?, ? )";
                    command.Parameters.Clear();
                    SQLiteParameter param = command.CreateParameter();
                    // Only the first recipient is stored, so the message must have at least one To
                    // address.
                    param.Value = mail.To[0].Address;
                    command.Parameters.Add(param);
                    param = command.CreateParameter();
                    param.Value = mail.To[0].DisplayName;
                    command.Parameters.Add(param);
                    param = command.CreateParameter();
                    // The stored date is the time of insertion, in the same text form the receive
                    // side uses.
                    param.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    command.Parameters.Add(param);
                    param = command.CreateParameter();
                    param.Value = mail.Subject;
                    command.Parameters.Add(param);

                    command.ExecuteNonQuery();

                    // Must run after the header insert and before the body insert, because the
                    // body and attachment rows need the new send_id.
                    id = SelectNewSendId(command);

                    // メッセージ
                    command.CommandText = "INSERT INTO t_send_messages_text( send_id, text, html ) VALUES( ?, ?, ? )";
                    command.Parameters.Clear();
                    param = command.CreateParameter();
                    param.Value = id;
                    command.Parameters.Add(param);
                    param = command.CreateParameter();
                    param.Value = mail.BodyText;
                    command.Parameters.Add(param);
                    param = command.CreateParameter();
                    param.Value = mail.BodyHtml;
                    command.Parameters.Add(param);

                    command.ExecuteNonQuery();

                    // 添付データ情報登録
                    command.CommandText = "INSERT INTO t_send_messages_attaches( send_id, path ) VALUES( ?, ? )";

                    // Sent attachments share the attachments root with received ones but use the
                    // numeric send_id as their folder name.
                    string path = System.IO.Path.Combine(this.FolderPath, "attachments");
                    path = System.IO.Path.Combine(path, id.ToString());

                    // The folder is created only when there are attachments.
                    if (mail.Attachments.Count > 0)
                    {
                        System.IO.Directory.CreateDirectory(path);
                    }

                    // 添付データ登録
                    foreach (MailMessage.Attachment attach in mail.Attachments)
                    {
                        // Unlike the receive side, the file name is used exactly as given, without
                        // stripping directory parts.
                        string rpath = System.IO.Path.Combine(id.ToString(), attach.FileName);

                        command.Parameters.Clear();
                        param = command.CreateParameter();
                        param.Value = id;
                        command.Parameters.Add(param);
                        param = command.CreateParameter();
                        param.Value = rpath;
                        command.Parameters.Add(param);

                        command.ExecuteNonQuery();

                        // 添付ファイルの保存
                        System.IO.File.Move(attach.TemporaryFilePath, System.IO.Path.Combine(path, attach.FileName));
                    }
                    
                    // The temporary files are already moved when the commit runs.
                    tran.Commit();
                }

            }

            return id;
        }

        // 新しい送信IDを取得
        private int SelectNewSendId(SQLiteCommand command)
        {
            // Returns 0 when the table is empty.
            int id = 0;
            // Reads every ROWID in the table and keeps the last one the reader yields; it runs
            // inside the open transaction, so the row just inserted is included.
            command.CommandText = "SELECT ROWID FROM t_send_messages";
            command.Parameters.Clear();

            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    id = reader.GetInt32(0);
                }
            }

            return id;
        }

        // 送信メールを削除
        private void DeleteSendMailMessage(int id)
        {
            // One transaction removes the header, body and attachment rows for the id.
            using (SQLiteConnection cnn = this.GetConnection(this.SendFilename))
            {
                using (SQLiteCommand command = cnn.CreateCommand())
                {
                    var tran = cnn.BeginTransaction();
                    // ヘッダ
                    command.CommandText = "DELETE FROM t_send_messages WHERE send_id = ?";
                    command.Parameters.Clear();
                    SQLiteParameter param = command.CreateParameter();
                    param.Value = id;
                    command.Parameters.Add(param);

                    command.ExecuteNonQuery();

                    // 本文
                    command.CommandText = "DELETE FROM t_send_messages_text WHERE send_id = ?";
                    command.Parameters.Clear();
                    param = command.CreateParameter();
                    param.Value = id;
                    command.Parameters.Add(param);

                    command.ExecuteNonQuery();

                    // 添付ファイルの情報
                    command.CommandText = "DELETE FROM t_send_messages_attaches WHERE send_id = ?";
                    command.Parameters.Clear();
                    param = command.CreateParameter();
                    param.Value = id;
                    command.Parameters.Add(param);

                    command.ExecuteNonQuery();

                    // The attachment folder is deleted only after the commit succeeds.
                    tran.Commit();

                    // 添付ファイル削除
                    string path = System.IO.Path.Combine(this.FolderPath, "attachments");
                    path = System.IO.Path.Combine(path, id.ToString());
                    if (System.IO.Directory.Exists(path))
                    {
                        try
                        {
                            // A failed folder delete is only logged as a warning; the database
                            // rows stay deleted.
                            System.IO.Directory.Delete(path, true);
                        }
                        catch (Exception e)
                        {
                            // ファイル削除失敗はログ残しとく
                            this.log.Warn(e);
                        }
                    }
                }
            }
        }
        
        // 各DBを開く
        private SQLiteConnection GetConnection(string dbFile)
        {
            // Path.Combine throws when FolderPath is still null, so any storage call before
            // Initialize fails here.
            string path = System.IO.Path.Combine(FolderPath, dbFile);
            // Opens a new connection on every call, creating the file if it is missing. Callers
            // own it and dispose it through using.
            SQLiteConnection cnn = new SQLiteConnection("Data Source=" + path);
            cnn.Open();
            return cnn;
        }

        #endregion

        #region 独自クラス
        
        // 受信メール保持用
        private class Mail
        {
            public MailInfo Header { get; set; }
            public MailMessage Message { get; set; }

            /// <summary>
            /// Pairs a fetched header with its full message, so Receive can collect everything
            /// while connected and store it after disconnecting.
            /// </summary>
            public Mail(MailInfo header, MailMessage message)
            {
                this.Header = header;
                this.Message = message;
            }
        }

        // 例外用イベントハンドラ
        public class MailReceiveErrorArgs : System.EventArgs
        {
            public Exception Exception { get; private set; }

            /// <summary>
            /// Carries the exception from a failed login to MailReceiveError subscribers.
            /// </summary>
            public MailReceiveErrorArgs(Exception e)
            {
                this.Exception = e;
            }
        }
        // イベントハンドラを保持するデリゲート
        public delegate void MailReceiveErrorEventHandler(object sender, MailReceiveErrorArgs e);

        #endregion
    }
}
