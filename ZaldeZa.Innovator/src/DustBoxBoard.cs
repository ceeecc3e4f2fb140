/*
 * A board that confirms deleting a note. OnLoad takes the note info from the session. OK deletes
 * the note's file and its database record, then plays the dust animation, and the board closes
 * with OK only when that animation stops. Cancel closes it at once with Cancel. Both exit paths
 * leave a FROM_DUST_BOARD marker in the session.
 */
using System;
using System.Windows.Forms;
using ZaldeZa.Core;
using System.IO;

namespace ZaldeZa.Innovator
{
    /// <summary>
    /// The board gets its Session from the Board base class.
    /// </summary>
    public class DustBoxBoard : Board
    {
        /// <summary>
        /// データフォルダパス
        /// </summary>
        private const string DB_DIR_PATH = "ZaldeZa\\Note\\Data";

        /// <summary>
        /// データベースファイル名
        /// </summary>
        private const string DB_FILE_NAME = "note.db";

        /// <summary>
        /// 削除対象データ情報
        /// </summary>
        private NoteDataInfo noteInfo;

        private System.ComponentModel.IContainer components = null;
        private AnimationControl DustAnimation;
        private ImageButtonControl ButtonOk;
        private ImageButtonControl ButtonCancel;
        private System.Windows.Forms.PictureBox DustImage;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DustBoxBoard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 読込み
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // ホーム・セッション
            if (Session != null)
            {
                // The as-cast gives null when the entry is missing or of another type, and then OK
                // skips deletion but still animates and closes with OK.
                noteInfo = Session.GetDataObject("SESSION_DUST_INFO") as NoteDataInfo;
            }
            // The animation ending, not the OK click, is what closes the board.
            DustAnimation.AnimationStop += new EventHandler(DustAnimation_AnimationStop);
        }

        /// <summary>
        /// アニメーション完了時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DustAnimation_AnimationStop(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            // The key doubles as the value, and it marks that the board closed.
            Session.SetData("FROM_DUST_BOARD", "FROM_DUST_BOARD");
            Close();
        }
        
        /// <summary>
        /// ボタンOK押下処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // A null or empty Id deletes nothing.
            if (noteInfo != null && noteInfo.Id != null && noteInfo.Id != "")
            {
                // CreateDate's year and month make a six-digit folder, and the note file sits at
                // that folder under the data directory, named by its Id.
                string t_yyyyMM = noteInfo.CreateDate.ToString( "yyyyMM" );
                t_yyyyMM = Path.Combine(GetDataDir(), t_yyyyMM);
                string t_filename = Path.Combine(t_yyyyMM, noteInfo.Id);
                if ( File.Exists( t_filename ) == true )
                    File.Delete( t_filename );

                // The database and the month folders share this AppData-based directory.
                string dbDirPath = GetDataDir();

                // DBフォルダ生成
                Directory.CreateDirectory(dbDirPath);

                // DB接続
                string dbFilePath = Path.Combine(dbDirPath, DB_FILE_NAME);
                // note.db in the data directory, created above if absent, is handed to
                // NoteDataManager.
                NoteDataManager dataManager = new NoteDataManager( dbFilePath );

                // 削除
                dataManager.DeleteData(noteInfo.Id);
                // With the info cleared, a second OK only replays the animation.
                noteInfo = null;
            }
            // The static image is hidden before the animation starts.
            DustImage.Visible = false;
            DustAnimation.Start();
        }
        
        /// <summary>
        /// ボタンキャンセル押下処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Session.SetData("FROM_DUST_BOARD", "FROM_DUST_BOARD");
            Close();
        }

        /// <summary>
        /// データ格納フォルダパスを取得する
        /// </summary>
        /// <returns></returns>
        private string GetDataDir()
        {
            // ApplicationData is the current user's application data folder, so each user has
            // separate notes.
            return Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                        DB_DIR_PATH);
        }

        /// <summary>
        /// 解放処理
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.DustAnimation = new ZaldeZa.Core.AnimationControl();
            this.ButtonOk = new ZaldeZa.Core.ImageButtonControl();
            this.ButtonCancel = new ZaldeZa.Core.ImageButtonControl();
            this.DustImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DustImage)).BeginInit();
            this.SuspendLayout();
            // 
            // DustAnimation
            // 
            this.DustAnimation.BackColor = System.Drawing.Color.White;
            this.DustAnimation.CurrentIndex = 0;
            this.DustAnimation.Location = new System.Drawing.Point(93, 37);
            this.DustAnimation.Name = "DustAnimation";
            this.DustAnimation.Size = new System.Drawing.Size(72, 130);
            this.DustAnimation.Sound = null;
            this.DustAnimation.TabIndex = 35;
            // 
            // ButtonOk
            // 
            this.ButtonOk.BackColor = System.Drawing.Color.Transparent;
            this.ButtonOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonOk.Location = new System.Drawing.Point(216, 131);
            this.ButtonOk.Name = "ButtonOk";
            this.ButtonOk.Size = new System.Drawing.Size(112, 36);
            this.ButtonOk.TabIndex = 19;
            this.ButtonOk.TabStop = false;
            this.ButtonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.ButtonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonCancel.Location = new System.Drawing.Point(375, 131);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(141, 36);
            this.ButtonCancel.TabIndex = 36;
            this.ButtonCancel.TabStop = false;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // DustImage
            // 
            this.DustImage.Location = new System.Drawing.Point(19, 37);
            this.DustImage.Name = "DustImage";
            this.DustImage.Size = new System.Drawing.Size(68, 130);
            this.DustImage.TabIndex = 37;
            this.DustImage.TabStop = false;
            // 
            // DustBoxBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.DustImage);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOk);
            this.Controls.Add(this.DustAnimation);
            this.Name = "DustBoxBoard";
            this.Size = new System.Drawing.Size(550, 187);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DustImage)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
