/*
 * A board that pages through saved drawing images one at a time, showing a page counter and a date
 * read from the current file name. The constructor hands the flick events and the navigation
 * buttons to the paging area, and OnLoad restores the board's bounds and any image stored in the
 * session. Paging actions call NextImage or PreImage to move the manager's index and set which
 * buttons show, then refresh both labels. Closing actions write the current image path to the
 * session key IMAGE_PATH, which OnLoad reads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZaldeZa.Core;

namespace ZaldeZa.Family
{
	public class DrawImagePaging : Board
	{
		private IContainer components;
		private ImageButtonControl ButtonPreImage;
		private ImageButtonControl ButtonNextImage;
		private PagingArea PagingArea;
		private LabelControl LabelPaging;
		private LabelControl LabelDate;
		private PictureBox NoteTurnUp;
		private ImageButtonControl ButtonCreateQuestion;
		private ImageButtonControl ButtonEditNoteRight;
		private ImageButtonControl ButtonEditNoteLeft;

		/// <summary>
		/// Starts empty, which OnLoad takes to mean there is no image to restore; later it holds
		/// the path that Save returned.
		/// </summary>
		private string filePath = "";
		private ImageButtonControl ButtonNewImage;

		private DrawImageManagerComponent drawImageManager;
		/// <summary>
		/// Stays false until OnLoad finishes; every close path checks it, so input that arrives
		/// during loading cannot close the board.
		/// </summary>
		bool isLoadEnd = false;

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
			this.ButtonPreImage = new ImageButtonControl();
			this.ButtonNextImage = new ImageButtonControl();
			this.LabelPaging = new LabelControl();
			this.LabelDate = new LabelControl();
			this.NoteTurnUp = new PictureBox();
			this.ButtonCreateQuestion = new ImageButtonControl();
			this.ButtonEditNoteRight = new ImageButtonControl();
			this.ButtonEditNoteLeft = new ImageButtonControl();
			this.ButtonNewImage = new ImageButtonControl();
			this.PagingArea = new PagingArea();
			((System.ComponentModel.ISupportInitialize)(this.ButtonPreImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ButtonNextImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NoteTurnUp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ButtonCreateQuestion)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ButtonEditNoteRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ButtonEditNoteLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ButtonNewImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PagingArea)).BeginInit();
			this.SuspendLayout();
			// 
			// ButtonPreImage
			// 
			this.ButtonPreImage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ButtonPreImage.Location = new System.Drawing.Point(231, 229);
			this.ButtonPreImage.Name = "ButtonPreImage";
			this.ButtonPreImage.Size = new System.Drawing.Size(48, 50);
			this.ButtonPreImage.TabIndex = 1;
			this.ButtonPreImage.TabStop = false;
			this.ButtonPreImage.Visible = false;
			this.ButtonPreImage.Click += new System.EventHandler(this.ButtonPreImage_Click);
			// 
			// ButtonNextImage
			// 
			this.ButtonNextImage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ButtonNextImage.Location = new System.Drawing.Point(438, 229);
			this.ButtonNextImage.Name = "ButtonNextImage";
			this.ButtonNextImage.Size = new System.Drawing.Size(44, 50);
			this.ButtonNextImage.TabIndex = 2;
			this.ButtonNextImage.TabStop = false;
			this.ButtonNextImage.Visible = false;
			this.ButtonNextImage.Click += new System.EventHandler(this.ButtonNextImage_Click);
			// 
			// LabelPaging
			// 
			this.LabelPaging.AutoSize = true;
			this.LabelPaging.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.LabelPaging.ForeColor = System.Drawing.Color.Black;
			this.LabelPaging.Location = new System.Drawing.Point(407, 45);
			this.LabelPaging.Name = "LabelPaging";
			this.LabelPaging.Size = new System.Drawing.Size(0, 27);
			this.LabelPaging.TabIndex = 5;
			this.LabelPaging.TextRenderingHint = ((System.Drawing.Text.TextRenderingHint)(System.Drawing.Text.TextRenderingHint.AntiAlias));
			// 
			// LabelDate
			// 
			this.LabelDate.Font = new System.Drawing.Font("HG創英角ﾎﾟｯﾌﾟ体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.LabelDate.ForeColor = System.Drawing.Color.ForestGreen;
			this.LabelDate.Location = new System.Drawing.Point(92, 140);
			this.LabelDate.Name = "LabelDate";
			this.LabelDate.Size = new System.Drawing.Size(103, 34);
			this.LabelDate.TabIndex = 6;
			this.LabelDate.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			// 
			// NoteTurnUp
			// 
			this.NoteTurnUp.Location = new System.Drawing.Point(483, 353);
			this.NoteTurnUp.Name = "NoteTurnUp";
			this.NoteTurnUp.Size = new System.Drawing.Size(59, 44);
			this.NoteTurnUp.TabIndex = 7;
			this.NoteTurnUp.TabStop = false;
			this.NoteTurnUp.Visible = false;
			// 
			// ButtonCreateQuestion
			// 
			this.ButtonCreateQuestion.BackColor = System.Drawing.Color.Transparent;
			this.ButtonCreateQuestion.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ButtonCreateQuestion.Location = new System.Drawing.Point(154, 22);
			this.ButtonCreateQuestion.Name = "ButtonCreateQuestion";
			this.ButtonCreateQuestion.Size = new System.Drawing.Size(100, 50);
			this.ButtonCreateQuestion.TabIndex = 8;
			this.ButtonCreateQuestion.TabStop = false;
			this.ButtonCreateQuestion.Click += new System.EventHandler(this.ButtonCreateQuestion_Click);
			// 
			// ButtonEditNoteRight
			// 
			this.ButtonEditNoteRight.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ButtonEditNoteRight.Location = new System.Drawing.Point(39, 177);
			this.ButtonEditNoteRight.Name = "ButtonEditNoteRight";
			this.ButtonEditNoteRight.Size = new System.Drawing.Size(75, 70);
			this.ButtonEditNoteRight.TabIndex = 9;
			this.ButtonEditNoteRight.TabStop = false;
			this.ButtonEditNoteRight.Click += new System.EventHandler(this.ButtonEditNoteRight_Click);
			// 
			// ButtonEditNoteLeft
			// 
			this.ButtonEditNoteLeft.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ButtonEditNoteLeft.Location = new System.Drawing.Point(549, 187);
			this.ButtonEditNoteLeft.Name = "ButtonEditNoteLeft";
			this.ButtonEditNoteLeft.Size = new System.Drawing.Size(51, 60);
			this.ButtonEditNoteLeft.TabIndex = 10;
			this.ButtonEditNoteLeft.TabStop = false;
			this.ButtonEditNoteLeft.Click += new System.EventHandler(this.ButtonEditNoteLeft_Click);
			// 
			// ButtonNewImage
			// 
			this.ButtonNewImage.BackColor = System.Drawing.Color.Transparent;
			this.ButtonNewImage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ButtonNewImage.Location = new System.Drawing.Point(596, 299);
			this.ButtonNewImage.Name = "ButtonNewImage";
			this.ButtonNewImage.Size = new System.Drawing.Size(44, 50);
			this.ButtonNewImage.TabIndex = 11;
			this.ButtonNewImage.TabStop = false;
			this.ButtonNewImage.Click += new System.EventHandler(this.ButtonNewPage_Click);
			// 
			// PagingArea
			// 
			this.PagingArea.BackColor = System.Drawing.Color.Transparent;
			this.PagingArea.Location = new System.Drawing.Point(142, 168);
			this.PagingArea.Name = "PagingArea";
			this.PagingArea.NoteTurnUp = null;
			this.PagingArea.Size = new System.Drawing.Size(400, 238);
			this.PagingArea.TabIndex = 3;
			this.PagingArea.TabStop = false;
			// 
			// DrawImagePaging
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.ButtonNewImage);
			this.Controls.Add(this.ButtonEditNoteLeft);
			this.Controls.Add(this.ButtonEditNoteRight);
			this.Controls.Add(this.ButtonCreateQuestion);
			this.Controls.Add(this.ButtonNextImage);
			this.Controls.Add(this.ButtonPreImage);
			this.Controls.Add(this.NoteTurnUp);
			this.Controls.Add(this.LabelDate);
			this.Controls.Add(this.LabelPaging);
			this.Controls.Add(this.PagingArea);
			this.Name = "DrawImagePaging";
			((System.ComponentModel.ISupportInitialize)(this.ButtonPreImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ButtonNextImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NoteTurnUp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ButtonCreateQuestion)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ButtonEditNoteRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ButtonEditNoteLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ButtonNewImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PagingArea)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

		#region 初期化


		public DrawImagePaging()
			: base()
		{
			InitializeComponent();
			PagingArea.FlickLeft += new EventHandler(EditArea_FlickLeft);
			PagingArea.FlickRight += new EventHandler(EditArea_FlickRight);
			
			this.drawImageManager = new DrawImageManagerComponent();
			
			this.ButtonNextImage.BringToFront();
			this.ButtonPreImage.BringToFront();
			this.ButtonNewImage.BringToFront();
			
			// As children of PagingArea these controls are positioned relative to it and drawn on
			// top of it.
			this.ButtonNextImage.Parent = this.PagingArea;
			this.ButtonPreImage.Parent = this.PagingArea;
			this.ButtonNewImage.Parent = this.PagingArea;
			this.LabelPaging.Parent = this.PagingArea;
			this.LabelDate.Parent = this.PagingArea;
			
			this.NoteTurnUp.Visible = false;
			this.PagingArea.NoteTurnUp = this.NoteTurnUp;
			
			this.ButtonEditNoteRight.Enabled = false;
			this.ButtonEditNoteLeft.Enabled = false;

			this.ButtonNewImage.Visible = false;
		}

		protected override void OnLoad(EventArgs e)
		{

			RectangleConverter conv = new RectangleConverter();
			// Expects the comma-separated form that RectangleConverter reads, so "10, 20, 640,
			// 480" gives Location (10,20) and Size 640×480.
			Rectangle rect = (Rectangle)conv.ConvertFromString(Session.GetData("SESSION_RECTANGLE"));
			this.Location = rect.Location;
			this.Size = rect.Size;

			base.OnLoad(e);

			//ここから初期化少し時間がかかる
			filePath = Session.GetData("IMAGE_PATH");
			// A non-empty path means the board is being shown again after SubBoardClose stored
			// one, so that image is redrawn.
			if (!filePath.Equals(""))
			{
				// 帰ってきたとき
				this.PagingArea.DrawBaseImage(this.drawImageManager.GetImage(filePath));
			}
			
			this.SetPagingLabel();
			this.SetDateLabel();

			if (this.drawImageManager.ImageIndex != 0)
			{
				this.ButtonPreImage.Visible = true;
			}
			// On the last page the new-image button takes the place of next; with 3 names and
			// index 2, ButtonNewImage is shown.
			if (this.drawImageManager.ImageIndex == this.drawImageManager.ImageNameList.Count - 1)
			{
				this.ButtonNextImage.Visible = false;
				this.ButtonNewImage.Visible = true;
			}
			else
			{
				this.ButtonNextImage.Visible = true;
			}

			UserConfig conf = new UserConfig("family");
			ButtonEditNoteLeft.Visible = false;
			ButtonEditNoteRight.Visible = false;

			if (conf.GetConfig("DRAW_DOMINANT_HAND") != null && conf.GetConfig("DRAW_DOMINANT_HAND").Equals("DOMINANT_HAND_LEFT"))
			{
				this.ButtonEditNoteLeft.Visible = true;
			}
			else
			{
				this.ButtonEditNoteRight.Visible = true;
			}

			//透明画像のロードを待つ
			ButtonEditNoteRight.Enabled = false;
			ButtonEditNoteLeft.Enabled = false;
			// Pending messages are pumped while both edit buttons are disabled, so clicks queued
			// during loading reach disabled buttons and have no effect.
			Application.DoEvents();
			ButtonEditNoteRight.Enabled = true;
			ButtonEditNoteLeft.Enabled = true;

			isLoadEnd = true;

		}

		#endregion

		#region イベント

		private void EditArea_FlickRight(object sender, EventArgs e)
		{
			// Index 0 has no previous page, so a right flick there does nothing.
			if (this.drawImageManager.ImageIndex == 0)
			{
				return;
			}
			this.PreImage();
			this.SetPagingLabel();
			this.SetDateLabel();
		}

		private void EditArea_FlickLeft(object sender, EventArgs e)
		{
			// A visible new-image button means this is the last page, so the flick adds a page
			// through NextImage and then closes instead of refreshing the labels.
			if (this.ButtonNewImage.Visible == true)
			{
				this.NextImage();
				if (isLoadEnd)
				{
					this.SubBoardClose();
                }
			}
			else
			{
				this.NextImage();
				this.SetPagingLabel();
				this.SetDateLabel();
			}
		}

		private void ButtonNextImage_Click(object sender, EventArgs e)
		{
			this.NextImage();
			this.SetPagingLabel();
			this.SetDateLabel();
		}

		private void ButtonPreImage_Click(object sender, EventArgs e)
		{
			this.PreImage();
			this.SetPagingLabel();
			this.SetDateLabel();
		}

		private void ButtonCreateQuestion_Click(object sender, EventArgs e)
		{
			// Created on demand, so storing the path works even when no session was passed in.
			if (Session == null)
			{
				Session = new BoardSession();
			}
			Session.SetData("SESSION_REFER_IMAGE_PATH", this.drawImageManager.GetImagePath());

			base.ChangeBoard("referImage.board", this.Session);
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			if (isLoadEnd)
			{
				this.SubBoardClose();
			}
		}

		private void ButtonEditNoteLeft_Click(object sender, EventArgs e)
		{
			if (isLoadEnd)
			{
				this.SubBoardClose();
			}
		}

		private void ButtonEditNoteRight_Click(object sender, EventArgs e)
		{
			if (isLoadEnd)
			{
				this.SubBoardClose();
			}
		}

		private void ButtonNewPage_Click(object sender, EventArgs e)
		{
			this.NextImage();
			if (isLoadEnd)
			{
				this.SubBoardClose();
			}
		}

		#endregion

		#region private


		private void NextImage()
		{
			// Checked before the index moves: with Count 4 and index 2 the step lands on the last
			// page, so next is swapped for new.
			if (this.drawImageManager.ImageIndex == this.drawImageManager.ImageNameList.Count - 2)
			{
				this.ButtonNextImage.Visible = false;
				this.ButtonNewImage.Visible = true;
			}
			else
			{
				this.ButtonNextImage.Visible = true;
			}
            Bitmap image = this.drawImageManager.GetNextImage();
			if (drawImageManager.ImageIndex != 0) {
                ButtonPreImage.Visible = true;
			} else {
                ButtonPreImage.Visible = false;
			}
			// A null image means there is no page past this one: the cleared area is saved and its
			// path is appended, making it the new last page.
			if (image == null)
			{
				this.PagingArea.ClearBaseImage();
				this.filePath = this.drawImageManager.Save(this.PagingArea.Image, "");
				this.drawImageManager.ImageNameList.Add(this.filePath);
				this.PagingArea.DrawBaseImage(this.PagingArea.Image);
				this.ButtonNextImage.Visible = false;
			}
			else
			{
				this.PagingArea.DrawBaseImage(image);
			}
		}

		private void PreImage()
		{
			this.ButtonNextImage.Visible = true;
			this.ButtonNewImage.Visible = false;
            Bitmap image = this.drawImageManager.GetPreImage();
			if (drawImageManager.ImageIndex != 0) {
                ButtonPreImage.Visible = true;
			} else {
                ButtonPreImage.Visible = false;
			}
			// When no earlier image comes back, the cleared area is saved and appended in the same
			// way NextImage does.
			if (image != null)
			{
				this.PagingArea.DrawBaseImage(image);
			}
			else
			{
				this.PagingArea.ClearBaseImage();
				this.filePath = this.drawImageManager.Save(this.PagingArea.Image, "");
				this.drawImageManager.ImageNameList.Add(this.filePath);
				this.PagingArea.DrawBaseImage(this.PagingArea.Image);
			}
		}

		private void SetPagingLabel()
		{
			// Shown one-based, so index 0 of 3 names reads "1 / 3".
			this.LabelPaging.Text = (this.drawImageManager.ImageIndex + 1) + " / " + this.drawImageManager.ImageNameList.Count;
		}

		private void SetDateLabel()
		{
			//画像ファイルの情報からデータを取得しラベルにセット
			int i = this.drawImageManager.GetImagePath().LastIndexOf(System.IO.Path.DirectorySeparatorChar);
			// Substring(i) keeps the leading separator, so the digit offsets start at 1 and assume
			// the file name begins with 14 digits in year, month, day, hour, minute, second order.
			string shortpath = this.drawImageManager.GetImagePath().Substring(i);
			string year = shortpath.Substring(1, 4);
			string month = shortpath.Substring(5, 2);
			string day = shortpath.Substring(7, 2);
			string hour = shortpath.Substring(9, 2);
			string minute = shortpath.Substring(11, 2);
			string second = shortpath.Substring(13, 2);
			this.LabelDate.Text = year + "ねん" + month + "がつ" + day + "にち\r\n" + hour + "じ" + minute + "ふん";
		}

		private void SubBoardClose()
		{
			if (Session == null)
			{
				Session = new BoardSession();
			}
			Session.SetData("IMAGE_PATH", this.drawImageManager.GetImagePath());

			this.Close();
		}

		#endregion
	}
}
