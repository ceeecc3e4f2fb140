using System;
using System.Windows.Forms;

namespace ZaldeZa.Family
{
    partial class TrainingWordSetting
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.ButtonClose = new global::ZaldeZa.Core.ImageButtonControl();
            this.ButtonOK = new global::ZaldeZa.Core.ImageButtonControl();
            this.ButtonCancel = new global::ZaldeZa.Core.ImageButtonControl();
            this.TextFreeWord = new global::ZaldeZa.Core.ValidateTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonClose
            // 
            this.ButtonClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonClose.Location = new System.Drawing.Point(19, 0);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Size = new System.Drawing.Size(43, 27);
            this.ButtonClose.TabIndex = 5;
            this.ButtonClose.TabStop = false;
            this.ButtonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // ButtonOK
            // 
            this.ButtonOK.BackColor = System.Drawing.Color.Transparent;
            this.ButtonOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonOK.Location = new System.Drawing.Point(255, 389);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(0);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(225, 54);
            this.ButtonOK.TabIndex = 6;
            this.ButtonOK.TabStop = false;
            this.ButtonOK.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.ButtonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonCancel.Location = new System.Drawing.Point(501, 389);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(224, 54);
            this.ButtonCancel.TabIndex = 7;
            this.ButtonCancel.TabStop = false;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // TextFreeWord
            // 
            this.TextFreeWord.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextFreeWord.ErrorMessage = "1～36文字以内で入力してください。改行は使用できません。";
            this.TextFreeWord.Font = new System.Drawing.Font("ＭＳ ゴシック", 39.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TextFreeWord.Location = new System.Drawing.Point(246, 25);
            this.TextFreeWord.MatchRegex = "^.{1,36}$";
            this.TextFreeWord.MaxLength = 36;
            this.TextFreeWord.Multiline = true;
            this.TextFreeWord.Name = "TextFreeWord";
            this.TextFreeWord.Size = new System.Drawing.Size(550, 551);
            this.TextFreeWord.TabIndex = 8;
            // 
            // TrainingWordSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.TextFreeWord);
            this.Controls.Add(this.ButtonClose);
            this.MinimumSize = new System.Drawing.Size(550, 551);
            this.Name = "TrainingWordSetting";
            this.Size = new System.Drawing.Size(550, 551);
            this.Load += new System.EventHandler(this.TrainingWordSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonCancel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        ZaldeZa.Core.ImageButtonControl ButtonClose;
        ZaldeZa.Core.ImageButtonControl ButtonOK;
        ZaldeZa.Core.ImageButtonControl ButtonCancel;
        private ZaldeZa.Core.ValidateTextBox TextFreeWord;

        #endregion
    }
}
