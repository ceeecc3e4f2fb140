/*
 * Picks a picture, shows it as a fitted thumbnail, and saves it as a named PNG question image
 * under My Pictures\ZaldeZa\Kids\questionImages\jp or \en. The source path comes either from the
 * session key SESSION_REFER_IMAGE_PATH on load or from the file dialog, and imagePath holds it
 * until the save step. The Japanese/English choice picks the target folder and switches the name
 * box's IME between Hiragana and off. When a session path was given, closing or saving hands it
 * back as IMAGE_PATH and switches to drawImagePaging.board; otherwise the board just closes.
 */
namespace ZaldeZa.Family
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using ZaldeZa.Core;

    /// <summary>
    /// ReferImage の概要の説明です
    /// </summary>
    public class ReferImage : Board
    {
        /// <summary>
        /// Relative to My Pictures; used only to set the file dialog's starting folder in OnLoad.
        /// </summary>
        private const string ORIGINAL_PATH = "ZaldeZa\\Kids\\drawImages";

        /// <summary>
        /// 必要なデザイナ変数
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用しているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.QuestionImage = new System.Windows.Forms.PictureBox();
            this.ButtonClose = new ZaldeZa.Core.ImageButtonControl();
            this.QuestionName = new ZaldeZa.Core.ValidateTextBox();
            this.ButtonImage = new ZaldeZa.Core.ImageButtonControl();
            this.ImageDialog = new System.Windows.Forms.OpenFileDialog();
            this.ButtonRegist = new ZaldeZa.Core.ImageButtonControl();
            this.ModePanel = new System.Windows.Forms.Panel();
            this.LabelEnglish = new ZaldeZa.Core.LabelControl();
            this.LabelJapanese = new ZaldeZa.Core.LabelControl();
            this.RadioEnglish = new System.Windows.Forms.RadioButton();
            this.RadioJapanese = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.QuestionImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonRegist)).BeginInit();
            this.ModePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // QuestionImage
            // 
            this.QuestionImage.BackColor = System.Drawing.Color.Transparent;
            this.QuestionImage.Location = new System.Drawing.Point(41, 101);
            this.QuestionImage.Name = "QuestionImage";
            this.QuestionImage.Size = new System.Drawing.Size(300, 200);
            this.QuestionImage.TabIndex = 0;
            this.QuestionImage.TabStop = false;
            // 
            // ButtonClose
            // 
            this.ButtonClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonClose.Location = new System.Drawing.Point(15, 0);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Size = new System.Drawing.Size(49, 26);
            this.ButtonClose.TabIndex = 1;
            this.ButtonClose.TabStop = false;
            this.ButtonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // QuestionName
            // 
            this.QuestionName.ErrorMessage = "ファイル名に使用できる文字で10文字以内で入力してください。";
            this.QuestionName.Font = new System.Drawing.Font("MS UI Gothic", 21F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.QuestionName.Location = new System.Drawing.Point(40, 368);
            this.QuestionName.MatchRegex = "^[^(\\\\|/|:|\\*|?|\\\"|<|>|\\|)]{1,12}$";
            this.QuestionName.MaxLength = 12;
            this.QuestionName.Name = "QuestionName";
            this.QuestionName.Size = new System.Drawing.Size(400, 35);
            this.QuestionName.TabIndex = 0;
            // 
            // ButtonImage
            // 
            this.ButtonImage.BackColor = System.Drawing.Color.Transparent;
            this.ButtonImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonImage.Location = new System.Drawing.Point(362, 254);
            this.ButtonImage.Name = "ButtonImage";
            this.ButtonImage.Size = new System.Drawing.Size(163, 48);
            this.ButtonImage.TabIndex = 3;
            this.ButtonImage.TabStop = false;
            this.ButtonImage.Click += new System.EventHandler(this.ButtonImage_Click);
            // 
            // ImageDialog
            // 
            this.ImageDialog.FileName = "openFileDialog1";
            this.ImageDialog.Filter = "画像ファイル(png,jpg.jpeg)|*.png;*.jpg;*.jpeg";
            this.ImageDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.ImageDialog_FileOk);
            // 
            // ButtonRegist
            // 
            this.ButtonRegist.BackColor = System.Drawing.Color.Transparent;
            this.ButtonRegist.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonRegist.Location = new System.Drawing.Point(161, 475);
            this.ButtonRegist.Name = "ButtonRegist";
            this.ButtonRegist.Size = new System.Drawing.Size(229, 50);
            this.ButtonRegist.TabIndex = 4;
            this.ButtonRegist.TabStop = false;
            this.ButtonRegist.Click += new System.EventHandler(this.ButtonRegist_Click);
            // 
            // ModePanel
            // 
            this.ModePanel.BackColor = System.Drawing.Color.Transparent;
            this.ModePanel.Controls.Add(this.LabelEnglish);
            this.ModePanel.Controls.Add(this.LabelJapanese);
            this.ModePanel.Controls.Add(this.RadioEnglish);
            this.ModePanel.Controls.Add(this.RadioJapanese);
            this.ModePanel.Location = new System.Drawing.Point(40, 419);
            this.ModePanel.Name = "ModePanel";
            this.ModePanel.Size = new System.Drawing.Size(409, 36);
            this.ModePanel.TabIndex = 5;
            // 
            // LabelEnglish
            // 
            this.LabelEnglish.BackColor = System.Drawing.Color.Transparent;
            this.LabelEnglish.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelEnglish.Location = new System.Drawing.Point(155, 0);
            this.LabelEnglish.Name = "LabelEnglish";
            this.LabelEnglish.Size = new System.Drawing.Size(146, 29);
            this.LabelEnglish.TabIndex = 4;
            this.LabelEnglish.Text = "英語";
            this.LabelEnglish.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.LabelEnglish.Click += new System.EventHandler(this.LabelEnglish_Click);
            // 
            // LabelJapanese
            // 
            this.LabelJapanese.BackColor = System.Drawing.Color.Transparent;
            this.LabelJapanese.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelJapanese.Location = new System.Drawing.Point(33, 0);
            this.LabelJapanese.Name = "LabelJapanese";
            this.LabelJapanese.Size = new System.Drawing.Size(73, 29);
            this.LabelJapanese.TabIndex = 3;
            this.LabelJapanese.Text = "日本語";
            this.LabelJapanese.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.LabelJapanese.Click += new System.EventHandler(this.LabelJapanese_Click);
            // 
            // RadioEnglish
            // 
            this.RadioEnglish.AutoSize = true;
            this.RadioEnglish.Location = new System.Drawing.Point(135, 4);
            this.RadioEnglish.Name = "RadioEnglish";
            this.RadioEnglish.Size = new System.Drawing.Size(14, 13);
            this.RadioEnglish.TabIndex = 2;
            this.RadioEnglish.TabStop = true;
            this.RadioEnglish.UseVisualStyleBackColor = true;
            this.RadioEnglish.CheckedChanged += new System.EventHandler(this.RadioEnglish_CheckedChanged);
            // 
            // RadioJapanese
            // 
            this.RadioJapanese.AutoSize = true;
            this.RadioJapanese.Checked = true;
            this.RadioJapanese.Location = new System.Drawing.Point(13, 4);
            this.RadioJapanese.Name = "RadioJapanese";
            this.RadioJapanese.Size = new System.Drawing.Size(14, 13);
            this.RadioJapanese.TabIndex = 1;
            this.RadioJapanese.TabStop = true;
            this.RadioJapanese.UseVisualStyleBackColor = true;
            this.RadioJapanese.CheckedChanged += new System.EventHandler(this.RadioJapanese_CheckedChanged);
            // 
            // ReferImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ModePanel);
            this.Controls.Add(this.ButtonRegist);
            this.Controls.Add(this.ButtonImage);
            this.Controls.Add(this.QuestionName);
            this.Controls.Add(this.ButtonClose);
            this.Controls.Add(this.QuestionImage);
            this.Name = "ReferImage";
            this.Size = new System.Drawing.Size(550, 551);
            ((System.ComponentModel.ISupportInitialize)(this.QuestionImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonRegist)).EndInit();
            this.ModePanel.ResumeLayout(false);
            this.ModePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Not part of components, so ReferImage_Disposed releases it; shows the missing-image
        /// message.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip(); // ToolTip

        private System.Windows.Forms.PictureBox QuestionImage;
        private ImageButtonControl ButtonClose;
        private ValidateTextBox QuestionName;
        private ImageButtonControl ButtonImage;
        private System.Windows.Forms.OpenFileDialog ImageDialog;
        private ImageButtonControl ButtonRegist;
        private System.Windows.Forms.Panel ModePanel;
        private System.Windows.Forms.RadioButton RadioEnglish;
        private System.Windows.Forms.RadioButton RadioJapanese;
        private LabelControl LabelJapanese;
        private LabelControl LabelEnglish;
                       
        /// <summary>
        /// Path of the full-size source file. It is set together with QuestionImage.Image in OnLoad
        /// and ImageDialog_FileOk, so a shown thumbnail means this path is set when
        /// ButtonRegist_Click reloads the file.
        /// </summary>
        string imagePath;

        public ReferImage()
        {
            InitializeComponent();
            this.Disposed += new System.EventHandler(this.ReferImage_Disposed);
            // The designer checks RadioJapanese before it subscribes that radio's handler, so the
            // matching Hiragana IME is set here instead.
            QuestionName.ImeMode = ImeMode.Hiragana;
        }

        /// <summary>
        /// 終了イベント
        /// </summary>
        private void ReferImage_Disposed(object sender, EventArgs e)
        {
            if (toolTip != null)
            {
                toolTip.Dispose();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Dialogの初期表示フォルダをZaldeZa/Kids/drawImagesにする
            ImageDialog.InitialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), ORIGINAL_PATH);
            QuestionName.Focus();

            // drawImage.csから受け取る
            if (Session != null && Session.GetData("SESSION_REFER_IMAGE_PATH") != null)
            {
                // A path passed in the session is previewed at once, so it can be registered
                // without opening the dialog.
                imagePath = Session.GetData("SESSION_REFER_IMAGE_PATH");
                Image thumnailImage = CreateThumnail(imagePath);
                QuestionImage.Image = thumnailImage;

            }
        }

        private void ButtonClose_Click(object sender, EventArgs e)
        {
            // Hands the session path back as IMAGE_PATH and passes the same Session to
            // drawImagePaging.board; with no session path the board simply closes.
            if(Session.GetData("SESSION_REFER_IMAGE_PATH") != null)
            {
                Session.SetData("IMAGE_PATH",Session.GetData("SESSION_REFER_IMAGE_PATH"));
                ChangeBoard("drawImagePaging.board", Session);
            }
            else
            {
                Close();
            }
        }
        private void ButtonImage_Click(object sender, EventArgs e)
        {
            // The return value is not checked; loading happens in ImageDialog_FileOk, which runs
            // only when a file is confirmed.
            ImageDialog.ShowDialog();
        }

        private void ImageDialog_FileOk(object sender, CancelEventArgs e)
        {
            imagePath = ImageDialog.FileName;
            Image thumnailImage = CreateThumnail(imagePath);
            QuestionImage.Image = thumnailImage;
        }

        private void ButtonRegist_Click(object sender, EventArgs e)
        {
            // Collects both checks, so a missing image and an invalid name are reported in one
            // click.
            bool invalidate = false;

            if(QuestionImage.Image == null)
            {
                // 出題する画像が選択されていない場合はエラーメッセージを表示する
                toolTip.Show("画像を選択してください。", this, QuestionImage.Location.X, QuestionImage.Location.Y + Height - ClientSize.Height, 5000);
                invalidate = true;
            }

            // 入力値検証
            if (!QuestionName.Validate())
            {
                invalidate = true;
            }

            if (!invalidate)
            {
                // マイピクチャ配下に新しいファイルを作成
                string folder = Path.Combine("ZaldeZa", "Kids", "questionImages", "jp");
                if (RadioEnglish.Checked)
                {
                    folder = Path.Combine("ZaldeZa", "Kids", "questionImages", "en");
                }

                string FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), folder);

                // Creates every missing level of the path and does nothing when it already exists.
                Directory.CreateDirectory(FilePath);
                string filename = QuestionName.Text + ".png";
                string fullpath = Path.Combine(FilePath, filename);

                DrawImageManagerComponent drawImageManager = new DrawImageManagerComponent();
                // Saves from the full-size source file, not the preview thumbnail. Disposing right
                // after Save releases the file lock that FromFile holds.
                Image image = System.Drawing.Image.FromFile(imagePath);

                drawImageManager.Save(image, fullpath);
                image.Dispose();

                if(Session.GetData("SESSION_REFER_IMAGE_PATH") != null)
                {
                    Session.SetData("IMAGE_PATH",Session.GetData("SESSION_REFER_IMAGE_PATH"));
                    ChangeBoard("drawImagePaging.board",Session);
                }
                else
                {
                    Close();
                }
            }

            // 念のための初期化
            invalidate = false;
        }

        /// <summary>
        /// Japanese names are typed through the Hiragana IME; focus goes back to the name box so
        /// typing can continue.
        /// </summary>
        private void RadioJapanese_CheckedChanged(object sender, EventArgs e)
        {
            QuestionName.ImeMode = ImeMode.Hiragana;
            QuestionName.Focus();
        }

        private void RadioEnglish_CheckedChanged(object sender, EventArgs e)
        {
            QuestionName.ImeMode = ImeMode.Off;
            QuestionName.Focus();
        }
        /// <summary>
        /// The labels act as clickable captions; checking the radio also raises its CheckedChanged
        /// handler.
        /// </summary>
        private void LabelJapanese_Click(object sender, EventArgs e)
        {
            QuestionName.ImeMode = ImeMode.Hiragana;
            RadioJapanese.Checked = true;
            QuestionName.Focus();

        }

        private void LabelEnglish_Click(object sender, EventArgs e)
        {
            QuestionName.ImeMode = ImeMode.Off;
            RadioEnglish.Checked = true;
            QuestionName.Focus();
        }

        /// <summary>
        /// Fits the image inside the QuestionImage box, keeping its aspect ratio, and centres it on
        /// a bitmap of the box's size, leaving the margins empty.
        /// </summary>
        private Image CreateThumnail(string imagePath)
        {
            // サムネイル画像を作成
            Image original = Image.FromFile(imagePath);

            // サムネイル画像の作成のための変数を定義
            float scale = 1;
            float w = QuestionImage.Width;
            float h = QuestionImage.Height;

            // プレビューエリアより縦か横の長い方に合わせる
            if (original.Width * h >= original.Height * w)
            {
                // Cross-multiplying compares aspect ratios without division. For a 300x200 box and
                // a 600x300 image, 120000 >= 90000, so the width fits, scale is 0.5 and h is 150.
                scale = w / original.Width;
                h = (int)(original.Height * scale);
            }
            else
            {
                // For a taller image such as 200x400 in the same box, scale is 0.5 and w is 100.
                scale = h / original.Height;
                w = (int)(original.Width * scale);
            }

            // Bitmap画像として作成するための、上下左右の余白を整える
            Bitmap thumnail = new Bitmap(QuestionImage.Width, QuestionImage.Height);
            int left = (int)((QuestionImage.Width - w) / 2.0);
            // Centres the drawn area: the 600x300 image gives left 0 and top 25; the 200x400 image
            // gives left 100 and top 0.
            int top = (int)((QuestionImage.Height - h) / 2.0);

            using (Graphics g = Graphics.FromImage(thumnail))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(original, left, top, w, h);
            }
            // Releases the source file; the returned bitmap does not depend on it and is kept by
            // QuestionImage.
            original.Dispose();

            return thumnail;
        }
    }
}
