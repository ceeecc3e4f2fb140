using System;
using System.Windows.Forms;
using System.Drawing;
using ZaldeZa.Core;

namespace ZaldeZa.Senior
{
    partial class InternetMenuBoard
    {
        private System.ComponentModel.IContainer components = null;
        private ImageButtonControl SearchMenu;
        private ImageButtonControl GourmetMenu;
        private ImageButtonControl TravelMenu;
        private ImageButtonControl BackButton;

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SearchMenu = new ImageButtonControl();
            this.GourmetMenu = new ImageButtonControl();
            this.TravelMenu = new ImageButtonControl();
            this.BackButton = new ImageButtonControl();
            ((System.ComponentModel.ISupportInitialize)(this.SearchMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GourmetMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TravelMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackButton)).BeginInit();
            this.SuspendLayout();
            // 
            // SearchMenu
            // 
            this.SearchMenu.BackColor = System.Drawing.Color.Transparent;
            this.SearchMenu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SearchMenu.Location = new System.Drawing.Point(42, 125);
            this.SearchMenu.Name = "SearchMenu";
            this.SearchMenu.Size = new System.Drawing.Size(162, 219);
            this.SearchMenu.TabIndex = 0;
            this.SearchMenu.TabStop = false;
            this.SearchMenu.Click += new System.EventHandler(this.SearchMenu_Click);
            // 
            // GourmetMenu
            // 
            this.GourmetMenu.BackColor = System.Drawing.Color.Transparent;
            this.GourmetMenu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.GourmetMenu.Location = new System.Drawing.Point(227, 125);
            this.GourmetMenu.Name = "GourmetMenu";
            this.GourmetMenu.Size = new System.Drawing.Size(162, 219);
            this.GourmetMenu.TabIndex = 1;
            this.GourmetMenu.TabStop = false;
            this.GourmetMenu.Click += new System.EventHandler(this.GourmetMenu_Click);
            // 
            // TravelMenu
            // 
            this.TravelMenu.BackColor = System.Drawing.Color.Transparent;
            this.TravelMenu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TravelMenu.Location = new System.Drawing.Point(412, 125);
            this.TravelMenu.Name = "TravelMenu";
            this.TravelMenu.Size = new System.Drawing.Size(162, 219);
            this.TravelMenu.TabIndex = 2;
            this.TravelMenu.TabStop = false;
            this.TravelMenu.Click += new System.EventHandler(this.TravelMenu_Click);
            // 
            // BackButton
            // 
            this.BackButton.BackColor = System.Drawing.Color.Transparent;
            this.BackButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BackButton.Location = new System.Drawing.Point(35, 395);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(78, 59);
            this.BackButton.TabIndex = 3;
            this.BackButton.TabStop = false;
            this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // InternetMenuBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BackButton);
            this.Controls.Add(this.TravelMenu);
            this.Controls.Add(this.GourmetMenu);
            this.Controls.Add(this.SearchMenu);
            this.Name = "InternetMenuBoard";
            ((System.ComponentModel.ISupportInitialize)(this.SearchMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GourmetMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TravelMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackButton)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
