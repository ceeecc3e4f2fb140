namespace ZaldeZa.Family
{
    partial class TrainingBoard
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.WriteArea = new ZaldeZa.Core.TrainingWriteControl();
            this.ImageFreeWord = new ZaldeZa.Core.TrainingFreewordImageControl();
            this.ButtonSendMail = new ZaldeZa.Core.ImageButtonControl();
            this.ButtonBack = new ZaldeZa.Core.ImageButtonControl();
            this.SuccessAnimation = new ZaldeZa.Core.AnimationControl();
            this.QuestionImage = new System.Windows.Forms.PictureBox();
            this.ButtonNextQuestion = new ZaldeZa.Core.ImageButtonControl();
            this.TextWordArea = new TrainingViewWordControl();
            this.PanelMode = new System.Windows.Forms.Panel();
            this.ButtonHandmaidMode = new ZaldeZa.Core.ToggleImageControl();
            this.ButtonEnglishMode = new ZaldeZa.Core.ToggleImageControl();
            this.ButtonJapaneseMode = new ZaldeZa.Core.ToggleImageControl();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonSendMail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.QuestionImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonNextQuestion)).BeginInit();
            this.PanelMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonHandmaidMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEnglishMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonJapaneseMode)).BeginInit();
            this.SuspendLayout();
            // 
            // WriteArea
            // 
            this.WriteArea.BackColor = System.Drawing.Color.Transparent;
            this.WriteArea.FailSound = null;
            this.WriteArea.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.WriteArea.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.WriteArea.Location = new System.Drawing.Point(662, 155);
            this.WriteArea.Name = "WriteArea";
            this.WriteArea.Size = new System.Drawing.Size(461, 461);
            this.WriteArea.SuccessSound = null;
            this.WriteArea.TabIndex = 5;
            this.WriteArea.Tips = null;
            // 
            // ImageFreeWord
            // 
            this.ImageFreeWord.BackColor = System.Drawing.Color.White;
            this.ImageFreeWord.ColumnLength = 6;
            this.ImageFreeWord.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ImageFreeWord.Location = new System.Drawing.Point(80, 140);
            this.ImageFreeWord.Name = "ImageFreeWord";
            this.ImageFreeWord.RowLength = 6;
            this.ImageFreeWord.Size = new System.Drawing.Size(420, 500);
            this.ImageFreeWord.TabIndex = 6;
            // 
            // ButtonSendMail
            // 
            this.ButtonSendMail.BackColor = System.Drawing.Color.Transparent;
            this.ButtonSendMail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonSendMail.Location = new System.Drawing.Point(299, 562);
            this.ButtonSendMail.Name = "ButtonSendMail";
            this.ButtonSendMail.Size = new System.Drawing.Size(183, 63);
            this.ButtonSendMail.TabIndex = 7;
            this.ButtonSendMail.TabStop = false;
            this.ButtonSendMail.Click += new System.EventHandler(this.ButtonSendMail_Click);
            // 
            // ButtonBack
            // 
            this.ButtonBack.BackColor = System.Drawing.Color.Transparent;
            this.ButtonBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonBack.Location = new System.Drawing.Point(7, 648);
            this.ButtonBack.Name = "ButtonBack";
            this.ButtonBack.Size = new System.Drawing.Size(152, 78);
            this.ButtonBack.TabIndex = 8;
            this.ButtonBack.TabStop = false;
            this.ButtonBack.Click += new System.EventHandler(this.ButtonBack_Click);
            // 
            // SuccessAnimation
            // 
            this.SuccessAnimation.BackColor = System.Drawing.Color.Transparent;
            this.SuccessAnimation.CurrentIndex = 0;
            this.SuccessAnimation.FramePerSec = 10;
            this.SuccessAnimation.Location = new System.Drawing.Point(80, 140);
            this.SuccessAnimation.Name = "SuccessAnimation";
            this.SuccessAnimation.Size = new System.Drawing.Size(460, 500);
            this.SuccessAnimation.Sound = null;
            this.SuccessAnimation.TabIndex = 9;
            // 
            // QuestionImage
            // 
            this.QuestionImage.BackColor = System.Drawing.Color.Transparent;
            this.QuestionImage.Location = new System.Drawing.Point(152, 260);
            this.QuestionImage.Name = "QuestionImage";
            this.QuestionImage.Size = new System.Drawing.Size(270, 270);
            this.QuestionImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.QuestionImage.TabIndex = 10;
            this.QuestionImage.TabStop = false;
            // 
            // ButtonNextQuestion
            // 
            this.ButtonNextQuestion.BackColor = System.Drawing.Color.Transparent;
            this.ButtonNextQuestion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonNextQuestion.Location = new System.Drawing.Point(435, 562);
            this.ButtonNextQuestion.Name = "ButtonNextQuestion";
            this.ButtonNextQuestion.Size = new System.Drawing.Size(100, 50);
            this.ButtonNextQuestion.TabIndex = 11;
            this.ButtonNextQuestion.TabStop = false;
            this.ButtonNextQuestion.Click += new System.EventHandler(this.ButtonNextQuestion_Click);
            // 
            // TextWordArea
            // 
            this.TextWordArea.BackColor = System.Drawing.Color.Transparent;
            this.TextWordArea.Font = new System.Drawing.Font("Microsoft Sans Serif", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextWordArea.ForeColor = System.Drawing.Color.Blue;
            this.TextWordArea.Location = new System.Drawing.Point(120, 140);
            this.TextWordArea.Name = "TextWordArea";
            this.TextWordArea.Size = new System.Drawing.Size(350, 100);
            this.TextWordArea.TabIndex = 3;
            // 
            // PanelMode
            // 
            this.PanelMode.BackColor = System.Drawing.Color.Transparent;
            this.PanelMode.Controls.Add(this.ButtonHandmaidMode);
            this.PanelMode.Controls.Add(this.ButtonEnglishMode);
            this.PanelMode.Controls.Add(this.ButtonJapaneseMode);
            this.PanelMode.Location = new System.Drawing.Point(152, 49);
            this.PanelMode.Name = "PanelMode";
            this.PanelMode.Size = new System.Drawing.Size(366, 45);
            this.PanelMode.TabIndex = 12;
            // 
            // ButtonHandmaidMode
            // 
            this.ButtonHandmaidMode.BackColor = System.Drawing.Color.Transparent;
            this.ButtonHandmaidMode.Checked = false;
            this.ButtonHandmaidMode.CheckedImage = null;
            this.ButtonHandmaidMode.HoverImage = null;
            this.ButtonHandmaidMode.Location = new System.Drawing.Point(28, 4);
            this.ButtonHandmaidMode.Name = "ButtonHandmaidMode";
            this.ButtonHandmaidMode.NormalImage = null;
            this.ButtonHandmaidMode.Size = new System.Drawing.Size(89, 28);
            this.ButtonHandmaidMode.TabIndex = 2;
            this.ButtonHandmaidMode.TabStop = false;
            this.ButtonHandmaidMode.Click += new System.EventHandler(this.ButtonHandmaidMode_Click);
            // 
            // ButtonEnglishMode
            // 
            this.ButtonEnglishMode.BackColor = System.Drawing.Color.Transparent;
            this.ButtonEnglishMode.Checked = false;
            this.ButtonEnglishMode.CheckedImage = null;
            this.ButtonEnglishMode.HoverImage = null;
            this.ButtonEnglishMode.Location = new System.Drawing.Point(244, 3);
            this.ButtonEnglishMode.Name = "ButtonEnglishMode";
            this.ButtonEnglishMode.NormalImage = null;
            this.ButtonEnglishMode.Size = new System.Drawing.Size(86, 29);
            this.ButtonEnglishMode.TabIndex = 1;
            this.ButtonEnglishMode.TabStop = false;
            this.ButtonEnglishMode.Click += new System.EventHandler(this.ButtonEnglishMode_Click);
            // 
            // ButtonJapaneseMode
            // 
            this.ButtonJapaneseMode.BackColor = System.Drawing.Color.Transparent;
            this.ButtonJapaneseMode.Checked = false;
            this.ButtonJapaneseMode.CheckedImage = null;
            this.ButtonJapaneseMode.HoverImage = null;
            this.ButtonJapaneseMode.Location = new System.Drawing.Point(147, 4);
            this.ButtonJapaneseMode.Name = "ButtonJapaneseMode";
            this.ButtonJapaneseMode.NormalImage = null;
            this.ButtonJapaneseMode.Size = new System.Drawing.Size(75, 28);
            this.ButtonJapaneseMode.TabIndex = 0;
            this.ButtonJapaneseMode.TabStop = false;
            this.ButtonJapaneseMode.Click += new System.EventHandler(this.ButtonJapaneseMode_Click);
            // 
            // TrainingBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PanelMode);
            this.Controls.Add(this.ButtonNextQuestion);
            this.Controls.Add(this.SuccessAnimation);
            this.Controls.Add(this.QuestionImage);
            this.Controls.Add(this.TextWordArea);
            this.Controls.Add(this.ButtonBack);
            this.Controls.Add(this.ButtonSendMail);
            this.Controls.Add(this.ImageFreeWord);
            this.Controls.Add(this.WriteArea);
            this.Name = "TrainingBoard";
            this.Size = new System.Drawing.Size(1280, 725);
            this.Load += new System.EventHandler(this.TrainingBoard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonSendMail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.QuestionImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonNextQuestion)).EndInit();
            this.PanelMode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonHandmaidMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEnglishMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonJapaneseMode)).EndInit();
            this.ResumeLayout(false);
        }

        private TrainingViewWordControl TextWordArea;
        private ZaldeZa.Core.TrainingWriteControl WriteArea;
        private ZaldeZa.Core.TrainingFreewordImageControl ImageFreeWord;
        private ZaldeZa.Core.ImageButtonControl ButtonSendMail;
        private ZaldeZa.Core.ImageButtonControl ButtonBack;
        private ZaldeZa.Core.AnimationControl SuccessAnimation;
        private System.Windows.Forms.PictureBox QuestionImage;
        private ZaldeZa.Core.ImageButtonControl ButtonNextQuestion;
        private System.Windows.Forms.Panel PanelMode;
        private ZaldeZa.Core.ToggleImageControl ButtonEnglishMode;
        private ZaldeZa.Core.ToggleImageControl ButtonJapaneseMode;
        private ZaldeZa.Core.ToggleImageControl ButtonHandmaidMode;
    }
}
