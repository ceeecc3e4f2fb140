/*
 * A board that shows a note's saved handwriting on an ink canvas next to a rich text box, and
 * turns that ink into text and images in the box that can be exported as a Word document. OnLoad
 * reads the ink file path and record id from the session and the note database.
 * ConvertButton_Click takes a snapshot of the strokes and starts ConvertWork. Its DoWork
 * recognizes the strokes in overlapping chunks and groups the words into lines in lineList, and
 * RunWorkerCompleted writes those lines into the text box on the UI thread. Images cut or dropped
 * from the canvas are kept in cutedImageList and pasted through the clipboard, and the Back button
 * hands the path and id back to the session.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using ZaldeZa.Core;

namespace ZaldeZa.Innovator
{
    public class NoteEditBoard : Board
    {
        // OCRで認識する限界は200画
        private const int RECOGINAZE_PER_STROKE = 200;

        // 認識対象は、インクが描かれた上記距離（ピクセル）差以下の範囲
        private const int REVOGINAZE_ROW_DISTANCE = 350;

        //編集後のファイルを保存するか別のファイルに保存するかを聞くとき使用
        private static Object oMissing = System.Reflection.Missing.Value;
        private static Object oTrue = true;
        private static Object oFalse = false;

        /// <summary>
        /// Static, so every instance of the board shares these; SaveWordDocument assigns them just
        /// before each Word call that takes them by ref.
        /// </summary>
        private static Object oFileName;
        private static Object oFormat;
        private static Object oSaveFormat;

        private System.ComponentModel.IContainer components = null;
        private InkCanvasControl NoteCanvas;
        private System.Windows.Forms.RichTextBox RichTextBox;
        private LabelControl DateLabel;
        private LabelControl TitleLabel;
        private ImageButtonControl EditWordButton;
        private System.Windows.Forms.Button SelectionCutButton;
        private System.Windows.Forms.TrackBar ZoomBar;
        private System.ComponentModel.BackgroundWorker ConvertWork;
        private System.Windows.Forms.Panel PenTypeSelectPanel;
        private System.Windows.Forms.SaveFileDialog DialogSaveFile;
        private ImageButtonControl BackButton;
        private ToggleImageControl PenTypeSelectButton;
        private ToggleImageControl PenTypeMoveButton;
        private ImageButtonControl ConvertButton;
        private System.Windows.Forms.Label ErrorWordNotFound;
        private ImageButtonControl ConvertImageButton;

        /// <summary>
        /// Snapshot of the canvas strokes, taken on the UI thread in ConvertButton_Click and read
        /// only by the background worker.
        /// </summary>
        private InkStrokesInfo strokes;
        private InkRecognizeComponent recognizer;
        private ConvertProgressDialog progressDialog;
        /// <summary>
        /// Built by ConvertWork_DoWork and read by ConvertWork_RunWorkerCompleted after the worker
        /// ends, so the two threads never use it at the same time.
        /// </summary>
        private List<RecognizeLine> lineList;
        /// <summary>
        /// Every image inserted into the text box goes here, because a conversion clears the box
        /// and has to paste the images again afterwards.
        /// </summary>
        private List<InkImage> cutedImageList;

        private string inkDataFilePath;
        private string inkDataFileId;
        private NoteDataInfo info;

        public NoteEditBoard()
        {
            InitializeComponent();

            progressDialog = null;

            // Stays hidden until the text box gets content: a dropped image, a whole-canvas image,
            // or a finished conversion.
            EditWordButton.Visible = false;
        }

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
            this.NoteCanvas = new InkCanvasControl();
            this.RichTextBox = new System.Windows.Forms.RichTextBox();
            this.DateLabel = new LabelControl();
            this.TitleLabel = new LabelControl();
            this.EditWordButton = new ImageButtonControl();
            this.SelectionCutButton = new System.Windows.Forms.Button();
            this.ZoomBar = new System.Windows.Forms.TrackBar();
            this.ConvertWork = new System.ComponentModel.BackgroundWorker();
            this.PenTypeSelectPanel = new System.Windows.Forms.Panel();
            this.PenTypeMoveButton = new ToggleImageControl();
            this.PenTypeSelectButton = new ToggleImageControl();
            this.DialogSaveFile = new System.Windows.Forms.SaveFileDialog();
            this.BackButton = new ImageButtonControl();
            this.ConvertButton = new ImageButtonControl();
            this.ErrorWordNotFound = new System.Windows.Forms.Label();
            this.ConvertImageButton = new ImageButtonControl();
            ((System.ComponentModel.ISupportInitialize)(this.NoteCanvas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditWordButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZoomBar)).BeginInit();
            this.PenTypeSelectPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PenTypeMoveButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenTypeSelectButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConvertButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConvertImageButton)).BeginInit();
            this.SuspendLayout();
            // 
            // NoteCanvas
            // 
            this.NoteCanvas.AreaLocation = new System.Drawing.Point(0, 0);
            this.NoteCanvas.GestureEnable = false;
            this.NoteCanvas.ImageCursor = System.Windows.Forms.Cursors.Default;
            this.NoteCanvas.InkEnabled = false;
            this.NoteCanvas.Location = new System.Drawing.Point(620, 65);
            this.NoteCanvas.Name = "NoteCanvas";
            this.NoteCanvas.Size = new System.Drawing.Size(580, 530);
            this.NoteCanvas.TabIndex = 0;
            this.NoteCanvas.TabStop = false;
            this.NoteCanvas.DropImage += new InkCanvasControl.DropImageEventHandler(this.NoteCanvas_DropImage);
            // 
            // RichTextBox
            // 
            this.RichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RichTextBox.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.RichTextBox.Location = new System.Drawing.Point(80, 60);
            this.RichTextBox.Name = "RichTextBox";
            this.RichTextBox.Size = new System.Drawing.Size(505, 545);
            this.RichTextBox.TabIndex = 1;
            this.RichTextBox.Text = "";
            // 
            // DateLabel
            // 
            this.DateLabel.BackColor = System.Drawing.Color.Transparent;
            this.DateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DateLabel.ForeColor = System.Drawing.Color.DarkTurquoise;
            this.DateLabel.Location = new System.Drawing.Point(1123, 6);
            this.DateLabel.Name = "DateLabel";
            this.DateLabel.Size = new System.Drawing.Size(108, 18);
            this.DateLabel.TabIndex = 2;
            this.DateLabel.Text = "DateLabel";
            this.DateLabel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // TitleLabel
            // 
            this.TitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.TitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitleLabel.Location = new System.Drawing.Point(100, 8);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(485, 21);
            this.TitleLabel.TabIndex = 3;
            this.TitleLabel.Text = "TitleLabel";
            this.TitleLabel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // EditWordButton
            // 
            this.EditWordButton.BackColor = System.Drawing.Color.Transparent;
            this.EditWordButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.EditWordButton.Location = new System.Drawing.Point(70, 610);
            this.EditWordButton.Name = "EditWordButton";
            this.EditWordButton.Size = new System.Drawing.Size(111, 44);
            this.EditWordButton.TabIndex = 4;
            this.EditWordButton.TabStop = false;
            this.EditWordButton.Click += new System.EventHandler(this.EditWordButton_Click);
            // 
            // SelectionCutButton
            // 
            this.SelectionCutButton.Location = new System.Drawing.Point(503, 620);
            this.SelectionCutButton.Name = "SelectionCutButton";
            this.SelectionCutButton.Size = new System.Drawing.Size(82, 30);
            this.SelectionCutButton.TabIndex = 5;
            this.SelectionCutButton.Text = "画像切り出し";
            this.SelectionCutButton.UseVisualStyleBackColor = true;
            this.SelectionCutButton.Visible = false;
            this.SelectionCutButton.Click += new System.EventHandler(this.SelectionCutButton_Click);
            // 
            // ZoomBar
            // 
            this.ZoomBar.LargeChange = 2;
            this.ZoomBar.Location = new System.Drawing.Point(610, 620);
            this.ZoomBar.Maximum = 20;
            this.ZoomBar.Minimum = 1;
            this.ZoomBar.Name = "ZoomBar";
            this.ZoomBar.Size = new System.Drawing.Size(180, 45);
            this.ZoomBar.TabIndex = 7;
            this.ZoomBar.TabStop = false;
            this.ZoomBar.Value = 10;
            this.ZoomBar.Scroll += new System.EventHandler(this.ZoomBar_Scroll);
            // 
            // ConvertWork
            // 
            this.ConvertWork.WorkerReportsProgress = true;
            this.ConvertWork.WorkerSupportsCancellation = true;
            this.ConvertWork.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ConvertWork_DoWork);
            this.ConvertWork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ConvertWork_RunWorkerCompleted);
            this.ConvertWork.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.ConvertWork_ProgressChanged);
            // 
            // PenTypeSelectPanel
            // 
            this.PenTypeSelectPanel.BackColor = System.Drawing.Color.Transparent;
            this.PenTypeSelectPanel.Controls.Add(this.PenTypeMoveButton);
            this.PenTypeSelectPanel.Controls.Add(this.PenTypeSelectButton);
            this.PenTypeSelectPanel.Location = new System.Drawing.Point(790, 607);
            this.PenTypeSelectPanel.Name = "PenTypeSelectPanel";
            this.PenTypeSelectPanel.Size = new System.Drawing.Size(221, 50);
            this.PenTypeSelectPanel.TabIndex = 10;
            // 
            // PenTypeMoveButton
            // 
            this.PenTypeMoveButton.Checked = false;
            this.PenTypeMoveButton.CheckedImage = null;
            this.PenTypeMoveButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PenTypeMoveButton.HoverImage = null;
            this.PenTypeMoveButton.Location = new System.Drawing.Point(107, 3);
            this.PenTypeMoveButton.Name = "PenTypeMoveButton";
            this.PenTypeMoveButton.NormalImage = null;
            this.PenTypeMoveButton.Size = new System.Drawing.Size(111, 44);
            this.PenTypeMoveButton.TabIndex = 3;
            this.PenTypeMoveButton.TabStop = false;
            this.PenTypeMoveButton.CheckedChanged += new System.EventHandler(this.PenTypeMoveButton_CheckedChanged);
            // 
            // PenTypeSelectButton
            // 
            this.PenTypeSelectButton.Checked = false;
            this.PenTypeSelectButton.CheckedImage = null;
            this.PenTypeSelectButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PenTypeSelectButton.HoverImage = null;
            this.PenTypeSelectButton.Location = new System.Drawing.Point(3, 3);
            this.PenTypeSelectButton.Name = "PenTypeSelectButton";
            this.PenTypeSelectButton.NormalImage = null;
            this.PenTypeSelectButton.Size = new System.Drawing.Size(100, 44);
            this.PenTypeSelectButton.TabIndex = 2;
            this.PenTypeSelectButton.TabStop = false;
            this.PenTypeSelectButton.CheckedChanged += new System.EventHandler(this.PenTypeSelectButton_CheckedChanged);
            // 
            // DialogSaveFile
            // 
            this.DialogSaveFile.DefaultExt = "doc";
            this.DialogSaveFile.Filter = "Word 文書|*.doc";
            // 
            // BackButton
            // 
            this.BackButton.BackColor = System.Drawing.Color.Transparent;
            this.BackButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BackButton.Location = new System.Drawing.Point(174, 610);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(111, 44);
            this.BackButton.TabIndex = 11;
            this.BackButton.TabStop = false;
            this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // ConvertButton
            // 
            this.ConvertButton.BackColor = System.Drawing.Color.Transparent;
            this.ConvertButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ConvertButton.Location = new System.Drawing.Point(1105, 610);
            this.ConvertButton.Name = "ConvertButton";
            this.ConvertButton.Size = new System.Drawing.Size(111, 44);
            this.ConvertButton.TabIndex = 12;
            this.ConvertButton.TabStop = false;
            this.ConvertButton.Click += new System.EventHandler(this.ConvertButton_Click);
            // 
            // ErrorWordNotFound
            // 
            this.ErrorWordNotFound.AutoSize = true;
            this.ErrorWordNotFound.Location = new System.Drawing.Point(215, 29);
            this.ErrorWordNotFound.Name = "ErrorWordNotFound";
            this.ErrorWordNotFound.Size = new System.Drawing.Size(268, 48);
            this.ErrorWordNotFound.TabIndex = 29;
            this.ErrorWordNotFound.Text = "Microsoft Office Word がインストールされていません。\r\n\r\nMicrosoft Offce をご購入いただきインストールすることで\r\nWordファイル形式で出力が可能になります。";
            this.ErrorWordNotFound.Visible = false;
            // 
            // ConvertImageButton
            // 
            this.ConvertImageButton.BackColor = System.Drawing.Color.Transparent;
            this.ConvertImageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ConvertImageButton.Location = new System.Drawing.Point(1001, 610);
            this.ConvertImageButton.Name = "ConvertImageButton";
            this.ConvertImageButton.Size = new System.Drawing.Size(111, 44);
            this.ConvertImageButton.TabIndex = 30;
            this.ConvertImageButton.TabStop = false;
            this.ConvertImageButton.Click += new System.EventHandler(this.ConvertImageButton_Click);
            // 
            // NoteEditBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ConvertImageButton);
            this.Controls.Add(this.ErrorWordNotFound);
            this.Controls.Add(this.ConvertButton);
            this.Controls.Add(this.BackButton);
            this.Controls.Add(this.RichTextBox);
            this.Controls.Add(this.EditWordButton);
            this.Controls.Add(this.PenTypeSelectPanel);
            this.Controls.Add(this.ZoomBar);
            this.Controls.Add(this.SelectionCutButton);
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.DateLabel);
            this.Controls.Add(this.NoteCanvas);
            this.Name = "NoteEditBoard";
            this.Size = new System.Drawing.Size(1280, 700);
            ((System.ComponentModel.ISupportInitialize)(this.NoteCanvas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditWordButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZoomBar)).EndInit();
            this.PenTypeSelectPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PenTypeMoveButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenTypeSelectButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConvertButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConvertImageButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // セッションからデータ取得
            if (Session != null)
            {
                inkDataFilePath = Session.GetData("INK_DATA_FILE_PATH");
                if (inkDataFilePath != null)
                {
                    NoteCanvas.Enabled = false;
                    NoteCanvas.LoadInk(inkDataFilePath);
                    NoteCanvas.Enabled = true;
                }

                // Both keys are written back by BackButton_Click, so the board this one returns to
                // gets the same values.
                inkDataFileId = Session.GetData("SESSION_INK_DATA_FILE_ID");

                //////////////////////////////////////
                // データベースからデータ取得
                string idPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"ZaldeZa\Note\Data");
                string dbFilePath = System.IO.Path.Combine(idPath, @"note.db");
                NoteDataManager dbmanager = new NoteDataManager(dbFilePath);
                info = dbmanager.GetDataById(inkDataFileId);
                DateLabel.Text = info.CreateDate.ToString("yyyy.MM.dd");
                TitleLabel.Text = info.Title;
            }

            // Must exist before any drop or cut handler runs, because they all add to this list.
            cutedImageList = new List<InkImage>();
            // Checking the move toggle runs PenTypeMoveButton_CheckedChanged, which puts the
            // canvas into GESTURE pen mode.
            PenTypeMoveButton.Checked = true;

        }

        private void EditWordButton_Click(object sender, EventArgs e)
        {
            // The same warning text that the hidden ErrorWordNotFound label holds is shown here in
            // a message box.
            if (!WordComponent.IsInstalled())
            {
                MessageBox.Show(this, ErrorWordNotFound.Text, "WORDで編集", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogSaveFile.Title = "保存先のファイルを入力してください";
            DialogSaveFile.FileName = this.TitleLabel.Text + ".doc";

            string savedFilePath = null;
            if (DialogSaveFile.ShowDialog() == DialogResult.OK)
            {
                // The whole form is disabled while Word works, and DoEvents lets the disabled
                // state repaint before the blocking save begins.
                FindForm().Enabled = false;
                Application.DoEvents();

                savedFilePath = DialogSaveFile.FileName;
                bool saved;
                // Any exception from the Word interop counts as a failed save, not as a crash.
                try
                {
                    saved = SaveWordDocument(savedFilePath);
                }
                catch
                {
                    saved = false;
                }
                if (saved)
                {
                    MessageBox.Show("WORD ファイルに保存しました。", "WORD の編集", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("WORD ファイルの保存に失敗しました。", "WORD の編集", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    savedFilePath = null;
                }

                FindForm().Enabled = true;
            }

            // savedFilePath is still set only after a successful save, so a cancelled dialog or a
            // failed save never opens a file.
            if (savedFilePath != null && File.Exists(savedFilePath))
            {
                // Opens the saved document with whatever program the shell links to its extension.
                Process.Start(savedFilePath);
            }
        }

        private void SelectionCutButton_Click(object sender, EventArgs e)
        {
            InkImage img = NoteCanvas.CutSelectedImage();
            if (img == null) return;

            cutedImageList.Add(img);
            // The image goes through the clipboard because RichTextBox.Paste inserts the clipboard
            // contents at the caret; whatever the user had copied is replaced.
            Clipboard.SetImage(img.GetImage());

            RichTextBox.Paste();
        }

        private void NoteCanvas_DropImage(object sender, DropImageEventArg e)
        {
            Form form = this.FindForm();

            // Turns the text box's top-left corner into the parent form's client coordinates, so
            // e.Location must be in that same space for the hit test to work.
            Point pnt = form.PointToClient(RichTextBox.PointToScreen(Point.Empty));
            Rectangle rect = new Rectangle(pnt, RichTextBox.Size);
            if (rect.Contains(e.Location))
            {
                Image img = e.InkImage.GetImage();
                if (img == null) return;

                cutedImageList.Add(e.InkImage);
                Clipboard.SetImage(img);
                RichTextBox.Paste();

                EditWordButton.Visible = true;
            }
            else
            {
                // Tells the canvas the drop was refused when it lands outside the text box.
                e.Cancel = true;
            }
        }

        private void ZoomBar_Scroll(object sender, EventArgs e)
        {
            // ZoomBar runs from 1 to 20, so the scale is 0.1 to 2.0; the starting value 10 gives
            // 1.0.
            NoteCanvas.Zoom(ZoomBar.Value / 10.0f);
            NoteCanvas.Refresh();
        }

        private void ModeEditButton_Click(object sender, EventArgs e)
        {
            SetGestureMode();
        }

        private void ConvertButton_Click(object sender, EventArgs e)
        {
            recognizer = new InkRecognizeComponent();
            // The strokes are read here on the UI thread, because the worker must not touch the
            // canvas control.
            strokes = this.NoteCanvas.GetStrokes();
            this.lineList = new List<RecognizeLine>();

            this.progressDialog = new ConvertProgressDialog();
            this.progressDialog.Cancel += new EventHandler(this.ProgressDialog_Cancel);

            // Shown modeless with this board as owner; ParentForm_Activated puts focus back on the
            // dialog whenever the main form is activated while it is open.
            this.progressDialog.Show(this);
            this.ParentForm.Activated += new EventHandler(this.ParentForm_Activated);
            this.ConvertWork.RunWorkerAsync();
        }

        private void ProgressDialog_Cancel(object sender, EventArgs e)
        {
            // Only raises CancellationPending; DoWork checks it at the start of each chunk, so a
            // recognition call already running finishes first.
            this.ConvertWork.CancelAsync();
        }

        private void ParentForm_Activated(object sender, EventArgs e)
        {
            if (this.progressDialog != null && !this.progressDialog.Disposing)
            {
                this.progressDialog.Focus();
            }
        }

        /// <summary>
        /// Recognizes the strokes in chunks of up to 251 (s_ix through e_ix inclusive, 200 plus a
        /// 50-stroke margin). After each chunk except the last, it moves s_ix back so that a word
        /// cut off at the chunk edge is recognized again, whole, in the next chunk. With 600
        /// strokes the first chunk is 0..250, and the last chunk is clamped to end at 599. If
        /// StrokesCount is 0, e_ix becomes -1, the loop runs once on an empty set, and no progress
        /// is reported until the final 100.
        /// </summary>
        private void ConvertWork_DoWork(object sender, DoWorkEventArgs e)
        {
            // インク線単位で作業する。

            if (strokes == null)
            {
                return;
            }
            int s_ix = 0;   // window左上から何番目のスタローク(線)から認識するか
            int e_ix = 0;   // window左上から何番目のスタローク(線)まで認識するか
            int s_count = strokes.StrokesCount;
            bool isLastLoop = false;
            this.lineList = new List<RecognizeLine>();
            RecognizeLine newLine = new RecognizeLine();
            RecognizeWord preResult = null;
            int removeIndex = -1;

            while (!isLastLoop)
            {
                if (this.ConvertWork.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                e_ix = s_ix + RECOGINAZE_PER_STROKE + 50;    // 50画、囲み線を足す
                if (e_ix >= s_count)
                {
                    e_ix = s_count - 1;
                    isLastLoop = true;
                }
                
                // 認識処理実行
                InkStrokesInfo infos = new InkStrokesInfo();
                // The bounds are inclusive, so each chunk holds e_ix - s_ix + 1 strokes.
                for (int ix = s_ix; ix <= e_ix; ix++)
                {
                    infos.Add(strokes.GetStroke(ix));
                }
                List<RecognizeWord> result = recognizer.RecognizeLocal(infos);

                if (!isLastLoop)
                {
                    // 1. 取得範囲内にstrokeを包含する行が存在する場合は
                    // その行の開始strokeからループを再開する。

                    int resultLineNum = 0;
                    // Strokes are identified by the first point they start at. The search checks
                    // each result word from last to first against the margin strokes e_ix-50 up to
                    // e_ix-1, and the inner break only leaves the inner loop. So the final values
                    // come from the matching word with the lowest index, and s_ix becomes the
                    // margin stroke where that word starts.
                    for (int rIx = result.Count - 1; rIx >= 0; rIx--) //内で右上から順次探索していきそこから数えていく・・線ではなく線の中の点で判断
                    {
                        for (int sIx = e_ix - 50; sIx < e_ix; sIx++)
                        {
                            Point result_s_pnt = result[rIx].GetStrokes().GetStroke(0).GetPoint(0);
                            if (result_s_pnt.Equals(strokes.GetStroke(sIx).GetPoint(0)))
                            {
                                resultLineNum = rIx;
                                s_ix = sIx;
                                break;
                            }
                        }
                    }

                    // A match at index 0 leaves resultLineNum at 0 and is handled like no match;
                    // the branches below then set s_ix again.
                    if (resultLineNum > 0)  //こちらは見つかった場合ということ・・・次のループへ。
                    {
                        // 途中の文字は認識しない
                        for (int rIx = result.Count - 1; rIx >= resultLineNum; rIx--)
                        {
                            // The dropped words start in the margin and are recognized again from
                            // s_ix in the next chunk, so they are not counted twice.
                            result.RemoveAt(rIx);
                        }
                    }
                    else if (result.Count == 0)
                    {
                        // Nothing was recognized, so the whole chunk is skipped and the next one
                        // starts right after e_ix.
                        s_ix = e_ix + 1;
                    }
                    else
                    {
                        // 1行目
                        RecognizeWord lastRecog = result[result.Count - 1];
                        InkStrokesInfo infs = lastRecog.GetStrokes();
                        InkStrokeInfo strokeInf = infs.GetStroke(infs.StrokesCount - 1);
                        Point lastPnt = strokeInf.GetPoint(strokeInf.PointCount - 1);

                        // The next chunk resumes right after the stroke whose first point matches
                        // the first point of the last recognized word's last stroke. If no stroke
                        // matches, s_ix keeps its old value.
                        for (int sIx = 0; sIx <= e_ix; sIx++)
                        {
                            if (strokeInf.GetPoint(0).Equals(strokes.GetStroke(sIx).GetPoint(0)))
                            {
                                s_ix = sIx + 1;
                                break;
                            }
                        }

                    }
                }

                // 行単位で認識単語をまとめる
                foreach (RecognizeWord word in result)
                {
                    // A new line starts when two words in a row have vertical centers more than
                    // 350 pixels apart. For example, centers 100+40/2=120 and 500+60/2=530 differ
                    // by 410, which starts a line; integer division rounds each half-height down.
                    if (preResult != null)
                    {
                        // 行を切り替える
                        if (Math.Abs((preResult.Rect.Y + preResult.Rect.Height / 2) - (word.Rect.Y + word.Rect.Height / 2)) > REVOGINAZE_ROW_DISTANCE)
                        {
                            // removeIndex is not -1 when newLine is an existing entry that was
                            // reopened; in that case it is written back in place and not appended
                            // again.
                            if (removeIndex > -1)
                            {
                                lineList[removeIndex] = newLine;
                            }
                            else
                            {
                                lineList.Add(newLine);
                            }
                            removeIndex = -1;

                            // After a break, the newest existing line whose IsContain accepts the
                            // word is reopened, so a word that returns to an earlier row joins
                            // that row instead of starting a duplicate.
                            for (int lix = lineList.Count - 1; lix >= 0; lix--)
                            {
                                RecognizeLine line = lineList[lix];
                                if (line != newLine && line.IsContain(word))
                                {
                                    newLine = line;
                                    removeIndex = lix;
                                    break;
                                }
                            }

                            if (removeIndex == -1)
                                            {
                                newLine = new RecognizeLine();
                            }
                        }
                    }

                    preResult = word;
                    newLine.AddWord(word);
                }

                //プログレスバーのプログレスをあげる
                if (s_count != 0)
                {
                    // Progress is based on the last stroke index of the chunk, e.g. e_ix=250 of
                    // 600 gives 41. The last chunk gives 99, and the 100 after the loop fills the
                    // bar.
                    int progress_per = e_ix * 100 / s_count;
                    this.ConvertWork.ReportProgress(progress_per);
                }

            }

            // The line still being built is saved only if it has words, using the same rule of
            // writing back in place or appending.
            if (newLine.Count > 0)
            {
                if (removeIndex != -1)
                {
                    lineList[removeIndex] = newLine;
                }
                else
                {
                    lineList.Add(newLine);
                }
            }
            
            ConvertWork.ReportProgress(100);//プログレスバーを満タンにする
            e.Result = "変換完了";
        }

        private void ConvertWork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.progressDialog != null)
            {
                // Runs on the UI thread, so the dialog can be updated directly.
                this.progressDialog.SetPercent(e.ProgressPercentage);
            }
        }

        private void ConvertWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
            //後処理・・認識処理が終わったやつを入力していく。
            if (this.progressDialog != null)
            {
                // The dialog is closed before the result is checked, so it goes away after a
                // cancel, an error or a success alike.
                this.progressDialog.Close();
                this.progressDialog.Dispose();
                this.progressDialog = null;
            }

            if (e.Cancelled)
            {
                MessageBox.Show(this, "変換をキャンセルしました。", "変換処理", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (e.Error != null)
            {
                MessageBox.Show(this, "文字変換に失敗しました。", "変換処理", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Insertion sort by the top edge of each line. The comparison is strict, so lines with
            // the same Y keep their lineList order. For example, Y values 300, 100, 300 come out
            // as 100, 300 (first), 300 (second).
            LinkedList<RecognizeLine> sorted_lineList = new LinkedList<RecognizeLine>();
            foreach (RecognizeLine line in lineList)
            {
                LinkedListNode<RecognizeLine> node = sorted_lineList.First;
                bool last = true;
                while (node != null)
                {
                    if (line.Rect.Y < node.Value.Rect.Y)
                    {
                        sorted_lineList.AddBefore(node, line);
                        last = false;
                        break;
                    }
                    node = node.Next;
                }

                if (last)
                    sorted_lineList.AddLast(line);
            }

            // Setting SelectionColor and then SelectedText adds each word at the caret in its own
            // ink color, and each row ends with a newline.
            RichTextBox.Clear();
            foreach (RecognizeLine line in sorted_lineList)
            {
                foreach (RecognizeWord word in line.GetSortedWords())
                {
                    RichTextBox.SelectionColor = word.Color;
                    RichTextBox.SelectedText = word.Word;
                }
                RichTextBox.SelectedText = "\n";
            }

            // Clear removed the images pasted earlier, so each one is pasted again after the text,
            // in the order it was added; this also overwrites the clipboard.
            foreach (InkImage cut in cutedImageList)
            {
                Clipboard.SetImage(cut.GetImage());
                RichTextBox.Paste();
            }

            EditWordButton.Visible = true;

            MessageBox.Show(this, "文字変換が終了しました。", "変換処理", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void PenTypeMoveButton_CheckedChanged(object sender, EventArgs e)
        {
            // Reacts only when the toggle turns on; BringToFront puts the checked toggle above the
            // other one in the panel.
            if (PenTypeMoveButton.Checked)
            {
                PenTypeMoveButton.BringToFront();
                NoteCanvas.PenMode = InkCanvasControl.PenModeType.GESTURE;
                NoteCanvas.GestureEnable = true;
                NoteCanvas.Refresh();
            }
        }

        private void PenTypeSelectButton_CheckedChanged(object sender, EventArgs e)
        {
            if (PenTypeSelectButton.Checked)
            {
                PenTypeSelectButton.BringToFront();
                NoteCanvas.PenMode = InkCanvasControl.PenModeType.SELECT;
                NoteCanvas.GestureEnable = false;
            }
        }

        private void ConvertImageButton_Click(object sender, EventArgs e)
        {
            // Returns early when there are no strokes, so no empty image is added.
            if (NoteCanvas.StrokeCount <= 0)
            {
                MessageBox.Show(this, "画像変換できる線がありません。", "画像変換", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The default button is Cancel, so pressing Enter leaves the canvas unchanged.
            DialogResult result = MessageBox.Show(this, "すべての線を１つの画像に変換しますがよろしいですか。", "画像変換", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result != DialogResult.OK)
            {
                return;
            }

            InkImage cutImg = NoteCanvas.CutImage();

            cutedImageList.Add(cutImg);
            Clipboard.SetImage(cutImg.GetImage());
            RichTextBox.Paste();

            EditWordButton.Visible = true;
        }

        private void BackButton_Click(object sender, EventArgs e)
        {
            // オーケストレーションデータセット
            if (Session == null)
            {
                // A session is created when the board was opened without one, so the note board
                // always gets the two keys back.
                Session = new BoardSession();
            }
            Session.SetData("INK_DATA_FILE_PATH", inkDataFilePath);
            Session.SetData("SESSION_INK_DATA_FILE_ID", inkDataFileId);
            ChangeBoard("note.board", Session);
        }

        private void SetGestureMode()
        {
            SetCursor(Cursors.Hand);
            NoteCanvas.BackColor = Color.LightGray;
            NoteCanvas.GestureEnable = true;
        }

        private void SetCursor(Cursor cursor)
        {
            // Any exception from setting the canvas pen cursor is ignored, so the cursor is still
            // applied to the other controls.
            try
            {
                NoteCanvas.PenCursor = cursor;
            }
            catch
            {
            }

            // Controls holds only direct children, so nested controls such as the toggles inside
            // PenTypeSelectPanel keep their own cursor.
            foreach (Control control in Controls)
            {
                control.Cursor = cursor;
            }
        }

        /// <summary>
        /// Exports the text box in two steps: it writes the content as RTF to a temporary file,
        /// then has Word open that file as RTF and save it to filePath in Word document format. It
        /// returns false if the temporary file can't be written, and Word is not started in that
        /// case. Exceptions thrown by Word leave through the finally block to the caller, which
        /// treats them as failure.
        /// </summary>
        private bool SaveWordDocument(string filePath)
        {
            //一時保存フォルダ(TEMPフォルダ)
            string temporaryOutFile;

            // WORD ファイルに渡す RTF とドキュメント名の標準
            try
            {
                // The temporary file has a .doc extension but holds RTF, so the Open call below
                // gives the format explicitly rather than relying on the extension.
                temporaryOutFile = Path.Combine(Path.GetTempPath(), DateTime.Now.ToString("yyyyMMddhhmmss") + ".doc");
                RichTextBox.SaveFile(temporaryOutFile, RichTextBoxStreamType.RichText);
            }
            catch
            {
                return false;
            }

            //WORD アプリケーションの初期化
            WordComponent word = null;

            //開いている WORD ドキュメントの初期化
            WordComponent.WordDocuments opendocs = null;
            WordComponent.WordDocument opendoc = null;

            bool modifyResult = false;


            try
            {

                word = new WordComponent();
                word.Visible = false;
                opendocs = word.Documents;

                oFileName = temporaryOutFile;
                oFormat = WordComponent.WdOpenFormat.wdOpenFormatRTF;
                oSaveFormat = WordComponent.WdSaveFormat.wdFormatDocument;

                // 一時保存ファイルを読み込み
                opendoc = opendocs.Open(
                    ref oFileName,
                    ref oFalse,
                    ref oMissing,
                    ref oFalse,
                    ref oMissing,
                    ref oMissing,
                    ref oFalse,
                    ref oMissing,
                    ref oMissing,
                    ref oFormat, //RTF DOC ファイルを読み込む
                    ref oMissing,
                    ref oMissing,
                    ref oMissing,
                    ref oMissing,
                    ref oMissing,
                    ref oMissing
                 );

                // 保存先フォルダに保存
                oFileName = filePath;
                // oFileName is reused here; it now holds the target path instead of the temporary
                // file.
                opendoc.SaveAs(
                    ref oFileName,
                    ref oSaveFormat,
                    ref oMissing,
                    ref oMissing,
                    ref oFalse,
                    ref oMissing,
                    ref oMissing,
                    ref oFalse,
                    ref oMissing,
                    ref oFalse,
                    ref oMissing,
                    ref oMissing,
                    ref oMissing,
                    ref oMissing,
                    ref oMissing,
                    ref oMissing
                );

                //書き込みが終了した時点で保存が成功したことに
                modifyResult = true;

            }
            finally
            {
                // Cleanup goes in reverse order: the document, then the documents collection, then
                // the Word application. Each step runs only if its object was created, so a
                // failure partway through still closes whatever was opened.
                if (opendoc != null)
                {
                    //変更せずに閉じます
                    opendoc.Close(ref oFalse, ref oMissing, ref oMissing);
                    opendoc.Dispose();
                    opendoc = null;
                }

                if (opendocs != null)
                {
                    opendocs.Dispose();
                    opendocs = null;
                }

                if (word != null)
                {
                    //アプリを終了
                    word.Quit(ref oFalse, ref oMissing, ref oMissing);
                    word.Dispose();
                    word = null;
                }

                // 一時ファイルを削除
                try
                {
                    // The temporary RTF file is deleted even when the save failed, and a failed
                    // delete does not change the result.
                    File.Delete(temporaryOutFile);
                }
                catch
                {
                    // 削除失敗
                }
            }

            return modifyResult;

        }

    }
}
