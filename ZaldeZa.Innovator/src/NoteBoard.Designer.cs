namespace ZaldeZa.Innovator
{
    partial class NoteBoard
    {
        /// <summary>
        /// 必要なデザイナ変数です。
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoteBoard));
            this.NoteCanvas = new ZaldeZa.Core.InkCanvasControl();
            this.NoteCanvasMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.NoteCanvasMenuEditMode = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteCanvasMenuPenMode = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteCanvasMenuSearchPen = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteCanvasMenuDictionary = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteCanvasMenuPenWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteCanvasMenuPenWidth1 = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteCanvasMenuPenWidth2 = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteCanvasMenuPenWidth3 = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteCanvasMenuPenWidth4 = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteCanvasMenuPenColor = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteCanvasMenuPenColor1 = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteCanvasMenuPenColor2 = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteCanvasMenuPenColor3 = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteCanvasMenuPenColor4 = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteCanvasMenuPenColor5 = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteCanvasMenuPenColor6 = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteCanvasMenuPenColor7 = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteCanvasMenuPenColor8 = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteCanvasMenuPenColor9 = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteCanvasMenuPenColor10 = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteCanvasMenuPenColor11 = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteCanvasMenuPenColor12 = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteCanvasMenuScreenSize = new System.Windows.Forms.ToolStripMenuItem();
            this.ZoomBar = new System.Windows.Forms.TrackBar();
            this.GridStylePanel = new System.Windows.Forms.Panel();
            this.ToggleGridStyleGrid = new ZaldeZa.Core.ToggleImageControl();
            this.ToggleGridStyleRowLine = new ZaldeZa.Core.ToggleImageControl();
            this.ToggleGridStyleNone = new ZaldeZa.Core.ToggleImageControl();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.PenEditModePanel = new System.Windows.Forms.Panel();
            this.TopPenButton = new ZaldeZa.Core.ToggleImageControl();
            this.SearchPenButton = new ZaldeZa.Core.ToggleImageControl();
            this.DictionaryPenButton = new ZaldeZa.Core.ToggleImageControl();
            this.EraserButton = new ZaldeZa.Core.ToggleImageControl();
            this.PenColorPanel = new System.Windows.Forms.Panel();
            this.PenColorButton12 = new ZaldeZa.Core.ToggleImageControl();
            this.PenColorButton11 = new ZaldeZa.Core.ToggleImageControl();
            this.PenColorButton10 = new ZaldeZa.Core.ToggleImageControl();
            this.PenColorButton9 = new ZaldeZa.Core.ToggleImageControl();
            this.PenColorButton8 = new ZaldeZa.Core.ToggleImageControl();
            this.PenColorButton7 = new ZaldeZa.Core.ToggleImageControl();
            this.PenColorButton6 = new ZaldeZa.Core.ToggleImageControl();
            this.PenColorButton5 = new ZaldeZa.Core.ToggleImageControl();
            this.PenColorButton4 = new ZaldeZa.Core.ToggleImageControl();
            this.PenColorButton3 = new ZaldeZa.Core.ToggleImageControl();
            this.PenColorButton2 = new ZaldeZa.Core.ToggleImageControl();
            this.PenColorButton1 = new ZaldeZa.Core.ToggleImageControl();
            this.PenSizePanel = new System.Windows.Forms.Panel();
            this.PenSizeButton4 = new ZaldeZa.Core.ToggleImageControl();
            this.PenSizeButton3 = new ZaldeZa.Core.ToggleImageControl();
            this.PenSizeButton2 = new ZaldeZa.Core.ToggleImageControl();
            this.PenSizeButton1 = new ZaldeZa.Core.ToggleImageControl();
            this.EditButton = new ZaldeZa.Core.ImageButtonControl();
            this.CalendarButton = new ZaldeZa.Core.ImageButtonControl();
            this.SaveButton = new ZaldeZa.Core.ImageButtonControl();
            this.DateLabel = new ZaldeZa.Core.LabelControl();
            this.ScaleModel = new ZaldeZa.Core.ScaleModelControl();
            this.ModeChangePanel = new System.Windows.Forms.Panel();
            this.ModeDrawButton = new ZaldeZa.Core.ToggleImageControl();
            this.ModeEditButton = new ZaldeZa.Core.ToggleImageControl();
            this.NewButton = new ZaldeZa.Core.ImageButtonControl();
            this.ErrorWordNotFound = new System.Windows.Forms.Label();
            this.LabelTitle = new ZaldeZa.Core.LabelControl();
            this.LabelFileName = new System.Windows.Forms.Label();
            this.LabelFileDefaultName = new System.Windows.Forms.Label();
            this.PenDrawModePanel = new System.Windows.Forms.Panel();
            this.PenButton = new ZaldeZa.Core.ToggleImageControl();
            ((System.ComponentModel.ISupportInitialize)(this.NoteCanvas)).BeginInit();
            this.NoteCanvasMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ZoomBar)).BeginInit();
            this.GridStylePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ToggleGridStyleGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToggleGridStyleRowLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToggleGridStyleNone)).BeginInit();
            this.PenEditModePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TopPenButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchPenButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DictionaryPenButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EraserButton)).BeginInit();
            this.PenColorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton1)).BeginInit();
            this.PenSizePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PenSizeButton4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenSizeButton3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenSizeButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenSizeButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CalendarButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SaveButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScaleModel)).BeginInit();
            this.ModeChangePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ModeDrawButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModeEditButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewButton)).BeginInit();
            this.PenDrawModePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PenButton)).BeginInit();
            this.SuspendLayout();
            // 
            // NoteCanvas
            // 
            this.NoteCanvas.AreaLocation = new System.Drawing.Point(0, 0);
            this.NoteCanvas.ContextMenuStrip = this.NoteCanvasMenu;
            this.NoteCanvas.GestureEnable = false;
            this.NoteCanvas.GridColor = System.Drawing.Color.Crimson;
            this.NoteCanvas.ImageCursor = System.Windows.Forms.Cursors.Default;
            this.NoteCanvas.InkEnabled = false;
            this.NoteCanvas.Location = new System.Drawing.Point(52, 65);
            this.NoteCanvas.MaxSize = new System.Drawing.Size(2356, 8000);
            this.NoteCanvas.Name = "NoteCanvas";
            this.NoteCanvas.Size = new System.Drawing.Size(1178, 568);
            this.NoteCanvas.TabIndex = 0;
            this.NoteCanvas.TabStop = false;
            this.NoteCanvas.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NoteCanvas_MouseDoubleClick);
            this.NoteCanvas.ZoomChanged += new ZaldeZa.Core.InkCanvasControl.ZoomEventHandler(this.NoteCanvas_ZoomChanged);
            // 
            // NoteCanvasMenu
            // 
            this.NoteCanvasMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NoteCanvasMenuEditMode,
            this.NoteCanvasMenuPenMode,
            this.NoteCanvasMenuSearchPen,
            this.NoteCanvasMenuDictionary,
            this.NoteCanvasMenuPenWidth,
            this.NoteCanvasMenuPenColor,
            this.NoteCanvasMenuScreenSize});
            this.NoteCanvasMenu.Name = "NoteCanvasMenu";
            this.NoteCanvasMenu.Size = new System.Drawing.Size(153, 180);
            // 
            // NoteCanvasMenuEditMode
            // 
            this.NoteCanvasMenuEditMode.Name = "NoteCanvasMenuEditMode";
            this.NoteCanvasMenuEditMode.Size = new System.Drawing.Size(152, 22);
            this.NoteCanvasMenuEditMode.Text = "編集モードにする";
            this.NoteCanvasMenuEditMode.Click += new System.EventHandler(this.NoteCanvasMenuEditMode_Click);
            // 
            // NoteCanvasMenuPenMode
            // 
            this.NoteCanvasMenuPenMode.Name = "NoteCanvasMenuPenMode";
            this.NoteCanvasMenuPenMode.Size = new System.Drawing.Size(152, 22);
            this.NoteCanvasMenuPenMode.Text = "消しゴム";
            this.NoteCanvasMenuPenMode.Click += new System.EventHandler(this.NoteCanvasMenuPenMode_Click);
            // 
            // NoteCanvasMenuSearchPen
            // 
            this.NoteCanvasMenuSearchPen.Name = "NoteCanvasMenuSearchPen";
            this.NoteCanvasMenuSearchPen.Size = new System.Drawing.Size(152, 22);
            this.NoteCanvasMenuSearchPen.Text = "検索ペン";
            this.NoteCanvasMenuSearchPen.Click += new System.EventHandler(this.SearchPenButton_Click);
            // 
            // NoteCanvasMenuDictionary
            // 
            this.NoteCanvasMenuDictionary.Name = "NoteCanvasMenuDictionary";
            this.NoteCanvasMenuDictionary.Size = new System.Drawing.Size(152, 22);
            this.NoteCanvasMenuDictionary.Text = "辞書ペン";
            this.NoteCanvasMenuDictionary.Click += new System.EventHandler(this.DictionaryPenButton_Click);
            // 
            // NoteCanvasMenuPenWidth
            // 
            this.NoteCanvasMenuPenWidth.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NoteCanvasMenuPenWidth1,
            this.NoteCanvasMenuPenWidth2,
            this.NoteCanvasMenuPenWidth3,
            this.NoteCanvasMenuPenWidth4});
            this.NoteCanvasMenuPenWidth.Name = "NoteCanvasMenuPenWidth";
            this.NoteCanvasMenuPenWidth.Size = new System.Drawing.Size(152, 22);
            this.NoteCanvasMenuPenWidth.Text = "ペンの太さ";
            // 
            // NoteCanvasMenuPenWidth1
            // 
            this.NoteCanvasMenuPenWidth1.Name = "NoteCanvasMenuPenWidth1";
            this.NoteCanvasMenuPenWidth1.Size = new System.Drawing.Size(94, 22);
            this.NoteCanvasMenuPenWidth1.Tag = "3";
            this.NoteCanvasMenuPenWidth1.Text = "極細";
            this.NoteCanvasMenuPenWidth1.Click += new System.EventHandler(this.PenSizeButton_Click);
            // 
            // NoteCanvasMenuPenWidth2
            // 
            this.NoteCanvasMenuPenWidth2.Name = "NoteCanvasMenuPenWidth2";
            this.NoteCanvasMenuPenWidth2.Size = new System.Drawing.Size(94, 22);
            this.NoteCanvasMenuPenWidth2.Tag = "100";
            this.NoteCanvasMenuPenWidth2.Text = "細";
            this.NoteCanvasMenuPenWidth2.Click += new System.EventHandler(this.PenSizeButton_Click);
            // 
            // NoteCanvasMenuPenWidth3
            // 
            this.NoteCanvasMenuPenWidth3.Name = "NoteCanvasMenuPenWidth3";
            this.NoteCanvasMenuPenWidth3.Size = new System.Drawing.Size(94, 22);
            this.NoteCanvasMenuPenWidth3.Tag = "200";
            this.NoteCanvasMenuPenWidth3.Text = "中";
            this.NoteCanvasMenuPenWidth3.Click += new System.EventHandler(this.PenSizeButton_Click);
            // 
            // NoteCanvasMenuPenWidth4
            // 
            this.NoteCanvasMenuPenWidth4.Name = "NoteCanvasMenuPenWidth4";
            this.NoteCanvasMenuPenWidth4.Size = new System.Drawing.Size(94, 22);
            this.NoteCanvasMenuPenWidth4.Tag = "300";
            this.NoteCanvasMenuPenWidth4.Text = "太";
            this.NoteCanvasMenuPenWidth4.Click += new System.EventHandler(this.PenSizeButton_Click);
            // 
            // NoteCanvasMenuPenColor
            // 
            this.NoteCanvasMenuPenColor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NoteCanvasMenuPenColor1,
            this.NoteCanvasMenuPenColor2,
            this.NoteCanvasMenuPenColor3,
            this.NoteCanvasMenuPenColor4,
            this.NoteCanvasMenuPenColor5,
            this.NoteCanvasMenuPenColor6,
            this.NoteCanvasMenuPenColor7,
            this.NoteCanvasMenuPenColor8,
            this.NoteCanvasMenuPenColor9,
            this.NoteCanvasMenuPenColor10,
            this.NoteCanvasMenuPenColor11,
            this.NoteCanvasMenuPenColor12});
            this.NoteCanvasMenuPenColor.Name = "NoteCanvasMenuPenColor";
            this.NoteCanvasMenuPenColor.Size = new System.Drawing.Size(152, 22);
            this.NoteCanvasMenuPenColor.Text = "ペンの色";
            // 
            // NoteCanvasMenuPenColor1
            // 
            this.NoteCanvasMenuPenColor1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NoteCanvasMenuPenColor1.ForeColor = System.Drawing.Color.Red;
            this.NoteCanvasMenuPenColor1.Name = "NoteCanvasMenuPenColor1";
            this.NoteCanvasMenuPenColor1.Size = new System.Drawing.Size(89, 22);
            this.NoteCanvasMenuPenColor1.Tag = "Red";
            this.NoteCanvasMenuPenColor1.Text = "■";
            this.NoteCanvasMenuPenColor1.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // NoteCanvasMenuPenColor2
            // 
            this.NoteCanvasMenuPenColor2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NoteCanvasMenuPenColor2.ForeColor = System.Drawing.Color.DeepPink;
            this.NoteCanvasMenuPenColor2.Name = "NoteCanvasMenuPenColor2";
            this.NoteCanvasMenuPenColor2.Size = new System.Drawing.Size(89, 22);
            this.NoteCanvasMenuPenColor2.Tag = "DeepPink";
            this.NoteCanvasMenuPenColor2.Text = "■";
            this.NoteCanvasMenuPenColor2.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // NoteCanvasMenuPenColor3
            // 
            this.NoteCanvasMenuPenColor3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NoteCanvasMenuPenColor3.ForeColor = System.Drawing.Color.Blue;
            this.NoteCanvasMenuPenColor3.Name = "NoteCanvasMenuPenColor3";
            this.NoteCanvasMenuPenColor3.Size = new System.Drawing.Size(89, 22);
            this.NoteCanvasMenuPenColor3.Tag = "Blue";
            this.NoteCanvasMenuPenColor3.Text = "■";
            this.NoteCanvasMenuPenColor3.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // NoteCanvasMenuPenColor4
            // 
            this.NoteCanvasMenuPenColor4.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NoteCanvasMenuPenColor4.ForeColor = System.Drawing.Color.DodgerBlue;
            this.NoteCanvasMenuPenColor4.Name = "NoteCanvasMenuPenColor4";
            this.NoteCanvasMenuPenColor4.Size = new System.Drawing.Size(89, 22);
            this.NoteCanvasMenuPenColor4.Tag = "DodgerBlue";
            this.NoteCanvasMenuPenColor4.Text = "■";
            this.NoteCanvasMenuPenColor4.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // NoteCanvasMenuPenColor5
            // 
            this.NoteCanvasMenuPenColor5.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NoteCanvasMenuPenColor5.ForeColor = System.Drawing.Color.LimeGreen;
            this.NoteCanvasMenuPenColor5.Name = "NoteCanvasMenuPenColor5";
            this.NoteCanvasMenuPenColor5.Size = new System.Drawing.Size(89, 22);
            this.NoteCanvasMenuPenColor5.Tag = "LimeGreen";
            this.NoteCanvasMenuPenColor5.Text = "■";
            this.NoteCanvasMenuPenColor5.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // NoteCanvasMenuPenColor6
            // 
            this.NoteCanvasMenuPenColor6.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NoteCanvasMenuPenColor6.ForeColor = System.Drawing.Color.ForestGreen;
            this.NoteCanvasMenuPenColor6.Name = "NoteCanvasMenuPenColor6";
            this.NoteCanvasMenuPenColor6.Size = new System.Drawing.Size(89, 22);
            this.NoteCanvasMenuPenColor6.Tag = "ForestGreen";
            this.NoteCanvasMenuPenColor6.Text = "■";
            this.NoteCanvasMenuPenColor6.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // NoteCanvasMenuPenColor7
            // 
            this.NoteCanvasMenuPenColor7.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NoteCanvasMenuPenColor7.ForeColor = System.Drawing.Color.Yellow;
            this.NoteCanvasMenuPenColor7.Name = "NoteCanvasMenuPenColor7";
            this.NoteCanvasMenuPenColor7.Size = new System.Drawing.Size(89, 22);
            this.NoteCanvasMenuPenColor7.Tag = "Yellow";
            this.NoteCanvasMenuPenColor7.Text = "■";
            this.NoteCanvasMenuPenColor7.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // NoteCanvasMenuPenColor8
            // 
            this.NoteCanvasMenuPenColor8.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NoteCanvasMenuPenColor8.ForeColor = System.Drawing.Color.DarkOrange;
            this.NoteCanvasMenuPenColor8.Name = "NoteCanvasMenuPenColor8";
            this.NoteCanvasMenuPenColor8.Size = new System.Drawing.Size(89, 22);
            this.NoteCanvasMenuPenColor8.Tag = "DarkOrange";
            this.NoteCanvasMenuPenColor8.Text = "■";
            this.NoteCanvasMenuPenColor8.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // NoteCanvasMenuPenColor9
            // 
            this.NoteCanvasMenuPenColor9.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NoteCanvasMenuPenColor9.ForeColor = System.Drawing.Color.Tan;
            this.NoteCanvasMenuPenColor9.Name = "NoteCanvasMenuPenColor9";
            this.NoteCanvasMenuPenColor9.Size = new System.Drawing.Size(89, 22);
            this.NoteCanvasMenuPenColor9.Tag = "Tan";
            this.NoteCanvasMenuPenColor9.Text = "■";
            this.NoteCanvasMenuPenColor9.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // NoteCanvasMenuPenColor10
            // 
            this.NoteCanvasMenuPenColor10.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NoteCanvasMenuPenColor10.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.NoteCanvasMenuPenColor10.Name = "NoteCanvasMenuPenColor10";
            this.NoteCanvasMenuPenColor10.Size = new System.Drawing.Size(89, 22);
            this.NoteCanvasMenuPenColor10.Tag = "DarkSlateGray";
            this.NoteCanvasMenuPenColor10.Text = "■";
            this.NoteCanvasMenuPenColor10.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // NoteCanvasMenuPenColor11
            // 
            this.NoteCanvasMenuPenColor11.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NoteCanvasMenuPenColor11.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.NoteCanvasMenuPenColor11.Name = "NoteCanvasMenuPenColor11";
            this.NoteCanvasMenuPenColor11.Size = new System.Drawing.Size(89, 22);
            this.NoteCanvasMenuPenColor11.Tag = "DarkSlateBlue";
            this.NoteCanvasMenuPenColor11.Text = "■";
            this.NoteCanvasMenuPenColor11.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // NoteCanvasMenuPenColor12
            // 
            this.NoteCanvasMenuPenColor12.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NoteCanvasMenuPenColor12.ForeColor = System.Drawing.Color.Black;
            this.NoteCanvasMenuPenColor12.Name = "NoteCanvasMenuPenColor12";
            this.NoteCanvasMenuPenColor12.Size = new System.Drawing.Size(89, 22);
            this.NoteCanvasMenuPenColor12.Tag = "Black";
            this.NoteCanvasMenuPenColor12.Text = "■";
            this.NoteCanvasMenuPenColor12.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // NoteCanvasMenuScreenSize
            // 
            this.NoteCanvasMenuScreenSize.Name = "NoteCanvasMenuScreenSize";
            this.NoteCanvasMenuScreenSize.Size = new System.Drawing.Size(152, 22);
            this.NoteCanvasMenuScreenSize.Text = "全画面表示";
            this.NoteCanvasMenuScreenSize.Click += new System.EventHandler(this.NoteCanvasMenuScreenSize_Click);
            // 
            // ZoomBar
            // 
            this.ZoomBar.LargeChange = 2;
            this.ZoomBar.Location = new System.Drawing.Point(52, 631);
            this.ZoomBar.Maximum = 20;
            this.ZoomBar.Minimum = 1;
            this.ZoomBar.Name = "ZoomBar";
            this.ZoomBar.Size = new System.Drawing.Size(187, 45);
            this.ZoomBar.TabIndex = 1;
            this.ZoomBar.TabStop = false;
            this.ZoomBar.Value = 10;
            this.ZoomBar.Scroll += new System.EventHandler(this.ZoomBar_Scroll);
            // 
            // GridStylePanel
            // 
            this.GridStylePanel.BackColor = System.Drawing.Color.Transparent;
            this.GridStylePanel.Controls.Add(this.ToggleGridStyleGrid);
            this.GridStylePanel.Controls.Add(this.ToggleGridStyleRowLine);
            this.GridStylePanel.Controls.Add(this.ToggleGridStyleNone);
            this.GridStylePanel.Location = new System.Drawing.Point(1113, 634);
            this.GridStylePanel.Name = "GridStylePanel";
            this.GridStylePanel.Size = new System.Drawing.Size(115, 36);
            this.GridStylePanel.TabIndex = 6;
            // 
            // ToggleGridStyleGrid
            // 
            this.ToggleGridStyleGrid.Checked = false;
            this.ToggleGridStyleGrid.CheckedImage = null;
            this.ToggleGridStyleGrid.HoverImage = null;
            this.ToggleGridStyleGrid.Location = new System.Drawing.Point(75, 0);
            this.ToggleGridStyleGrid.Name = "ToggleGridStyleGrid";
            this.ToggleGridStyleGrid.NormalImage = null;
            this.ToggleGridStyleGrid.Size = new System.Drawing.Size(37, 36);
            this.ToggleGridStyleGrid.TabIndex = 8;
            this.ToggleGridStyleGrid.TabStop = false;
            this.ToggleGridStyleGrid.Click += new System.EventHandler(this.ToggleGridStyleGrid_Click);
            // 
            // ToggleGridStyleRowLine
            // 
            this.ToggleGridStyleRowLine.Checked = false;
            this.ToggleGridStyleRowLine.CheckedImage = null;
            this.ToggleGridStyleRowLine.HoverImage = null;
            this.ToggleGridStyleRowLine.Location = new System.Drawing.Point(39, 0);
            this.ToggleGridStyleRowLine.Name = "ToggleGridStyleRowLine";
            this.ToggleGridStyleRowLine.NormalImage = null;
            this.ToggleGridStyleRowLine.Size = new System.Drawing.Size(37, 36);
            this.ToggleGridStyleRowLine.TabIndex = 7;
            this.ToggleGridStyleRowLine.TabStop = false;
            this.ToggleGridStyleRowLine.Click += new System.EventHandler(this.ToggleGridStyleRowLine_Click);
            // 
            // ToggleGridStyleNone
            // 
            this.ToggleGridStyleNone.Checked = false;
            this.ToggleGridStyleNone.CheckedImage = null;
            this.ToggleGridStyleNone.HoverImage = null;
            this.ToggleGridStyleNone.Location = new System.Drawing.Point(3, 0);
            this.ToggleGridStyleNone.Name = "ToggleGridStyleNone";
            this.ToggleGridStyleNone.NormalImage = null;
            this.ToggleGridStyleNone.Size = new System.Drawing.Size(37, 36);
            this.ToggleGridStyleNone.TabIndex = 6;
            this.ToggleGridStyleNone.TabStop = false;
            this.ToggleGridStyleNone.Click += new System.EventHandler(this.ToggleGridStyleNone_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(365, 674);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(222, 38);
            this.textBox1.TabIndex = 9;
            this.textBox1.Visible = false;
            // 
            // PenEditModePanel
            // 
            this.PenEditModePanel.BackColor = System.Drawing.Color.Transparent;
            this.PenEditModePanel.Controls.Add(this.TopPenButton);
            this.PenEditModePanel.Controls.Add(this.SearchPenButton);
            this.PenEditModePanel.Controls.Add(this.DictionaryPenButton);
            this.PenEditModePanel.Location = new System.Drawing.Point(103, 3);
            this.PenEditModePanel.Name = "PenEditModePanel";
            this.PenEditModePanel.Size = new System.Drawing.Size(383, 46);
            this.PenEditModePanel.TabIndex = 11;
            // 
            // TopPenButton
            // 
            this.TopPenButton.Checked = false;
            this.TopPenButton.CheckedImage = null;
            this.TopPenButton.HoverImage = null;
            this.TopPenButton.Location = new System.Drawing.Point(15, 4);
            this.TopPenButton.Name = "TopPenButton";
            this.TopPenButton.NormalImage = null;
            this.TopPenButton.Size = new System.Drawing.Size(112, 31);
            this.TopPenButton.TabIndex = 3;
            this.TopPenButton.TabStop = false;
            this.TopPenButton.Click += new System.EventHandler(this.TopPenButton_Click);
            // 
            // SearchPenButton
            // 
            this.SearchPenButton.Checked = false;
            this.SearchPenButton.CheckedImage = null;
            this.SearchPenButton.HoverImage = null;
            this.SearchPenButton.Location = new System.Drawing.Point(148, 3);
            this.SearchPenButton.Name = "SearchPenButton";
            this.SearchPenButton.NormalImage = null;
            this.SearchPenButton.Size = new System.Drawing.Size(104, 32);
            this.SearchPenButton.TabIndex = 1;
            this.SearchPenButton.TabStop = false;
            this.SearchPenButton.Tag = "http://www.bing.com/search?q={searchTerms}&form=OSDSRC,1050,Yellow,images/marker_yellow.ico";
            this.SearchPenButton.Click += new System.EventHandler(this.SearchPenButton_Click);
            // 
            // DictionaryPenButton
            // 
            this.DictionaryPenButton.Checked = false;
            this.DictionaryPenButton.CheckedImage = null;
            this.DictionaryPenButton.HoverImage = null;
            this.DictionaryPenButton.Location = new System.Drawing.Point(262, 3);
            this.DictionaryPenButton.Name = "DictionaryPenButton";
            this.DictionaryPenButton.NormalImage = null;
            this.DictionaryPenButton.Size = new System.Drawing.Size(104, 32);
            this.DictionaryPenButton.TabIndex = 2;
            this.DictionaryPenButton.TabStop = false;
            this.DictionaryPenButton.Tag = "http://dic.yahoo.co.jp/dsearch?enc=UTF-8&dtype=2&stype=0&p={searchTerms},800,Cyan,images/marker_blue.ico";
            this.DictionaryPenButton.Click += new System.EventHandler(this.DictionaryPenButton_Click);
            // 
            // EraserButton
            // 
            this.EraserButton.BackColor = System.Drawing.Color.Transparent;
            this.EraserButton.Checked = false;
            this.EraserButton.CheckedImage = null;
            this.EraserButton.HoverImage = null;
            this.EraserButton.Location = new System.Drawing.Point(3, 3);
            this.EraserButton.Name = "EraserButton";
            this.EraserButton.NormalImage = null;
            this.EraserButton.Size = new System.Drawing.Size(25, 29);
            this.EraserButton.TabIndex = 0;
            this.EraserButton.TabStop = false;
            this.EraserButton.Click += new System.EventHandler(this.EraserButton_Click);
            // 
            // PenColorPanel
            // 
            this.PenColorPanel.BackColor = System.Drawing.Color.Transparent;
            this.PenColorPanel.Controls.Add(this.PenColorButton12);
            this.PenColorPanel.Controls.Add(this.PenColorButton11);
            this.PenColorPanel.Controls.Add(this.PenColorButton10);
            this.PenColorPanel.Controls.Add(this.PenColorButton9);
            this.PenColorPanel.Controls.Add(this.PenColorButton8);
            this.PenColorPanel.Controls.Add(this.PenColorButton7);
            this.PenColorPanel.Controls.Add(this.PenColorButton6);
            this.PenColorPanel.Controls.Add(this.PenColorButton5);
            this.PenColorPanel.Controls.Add(this.PenColorButton4);
            this.PenColorPanel.Controls.Add(this.PenColorButton3);
            this.PenColorPanel.Controls.Add(this.PenColorButton2);
            this.PenColorPanel.Controls.Add(this.PenColorButton1);
            this.PenColorPanel.Location = new System.Drawing.Point(622, 631);
            this.PenColorPanel.Name = "PenColorPanel";
            this.PenColorPanel.Size = new System.Drawing.Size(319, 41);
            this.PenColorPanel.TabIndex = 12;
            // 
            // PenColorButton12
            // 
            this.PenColorButton12.Checked = false;
            this.PenColorButton12.CheckedImage = null;
            this.PenColorButton12.HoverImage = null;
            this.PenColorButton12.Location = new System.Drawing.Point(287, 8);
            this.PenColorButton12.Name = "PenColorButton12";
            this.PenColorButton12.NormalImage = null;
            this.PenColorButton12.Size = new System.Drawing.Size(20, 26);
            this.PenColorButton12.TabIndex = 11;
            this.PenColorButton12.TabStop = false;
            this.PenColorButton12.Tag = "Black";
            this.PenColorButton12.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // PenColorButton11
            // 
            this.PenColorButton11.Checked = false;
            this.PenColorButton11.CheckedImage = null;
            this.PenColorButton11.HoverImage = null;
            this.PenColorButton11.Location = new System.Drawing.Point(261, 11);
            this.PenColorButton11.Name = "PenColorButton11";
            this.PenColorButton11.NormalImage = null;
            this.PenColorButton11.Size = new System.Drawing.Size(20, 23);
            this.PenColorButton11.TabIndex = 10;
            this.PenColorButton11.TabStop = false;
            this.PenColorButton11.Tag = "DarkSlateBlue";
            this.PenColorButton11.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // PenColorButton10
            // 
            this.PenColorButton10.Checked = false;
            this.PenColorButton10.CheckedImage = null;
            this.PenColorButton10.HoverImage = null;
            this.PenColorButton10.Location = new System.Drawing.Point(235, 11);
            this.PenColorButton10.Name = "PenColorButton10";
            this.PenColorButton10.NormalImage = null;
            this.PenColorButton10.Size = new System.Drawing.Size(20, 23);
            this.PenColorButton10.TabIndex = 9;
            this.PenColorButton10.TabStop = false;
            this.PenColorButton10.Tag = "SaddleBrown";
            this.PenColorButton10.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // PenColorButton9
            // 
            this.PenColorButton9.Checked = false;
            this.PenColorButton9.CheckedImage = null;
            this.PenColorButton9.HoverImage = null;
            this.PenColorButton9.Location = new System.Drawing.Point(209, 13);
            this.PenColorButton9.Name = "PenColorButton9";
            this.PenColorButton9.NormalImage = null;
            this.PenColorButton9.Size = new System.Drawing.Size(20, 21);
            this.PenColorButton9.TabIndex = 8;
            this.PenColorButton9.TabStop = false;
            this.PenColorButton9.Tag = "Tan";
            this.PenColorButton9.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // PenColorButton8
            // 
            this.PenColorButton8.Checked = false;
            this.PenColorButton8.CheckedImage = null;
            this.PenColorButton8.HoverImage = null;
            this.PenColorButton8.Location = new System.Drawing.Point(183, 13);
            this.PenColorButton8.Name = "PenColorButton8";
            this.PenColorButton8.NormalImage = null;
            this.PenColorButton8.Size = new System.Drawing.Size(20, 21);
            this.PenColorButton8.TabIndex = 7;
            this.PenColorButton8.TabStop = false;
            this.PenColorButton8.Tag = "DarkOrange";
            this.PenColorButton8.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // PenColorButton7
            // 
            this.PenColorButton7.Checked = false;
            this.PenColorButton7.CheckedImage = null;
            this.PenColorButton7.HoverImage = null;
            this.PenColorButton7.Location = new System.Drawing.Point(157, 13);
            this.PenColorButton7.Name = "PenColorButton7";
            this.PenColorButton7.NormalImage = null;
            this.PenColorButton7.Size = new System.Drawing.Size(20, 21);
            this.PenColorButton7.TabIndex = 6;
            this.PenColorButton7.TabStop = false;
            this.PenColorButton7.Tag = "Yellow";
            this.PenColorButton7.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // PenColorButton6
            // 
            this.PenColorButton6.Checked = false;
            this.PenColorButton6.CheckedImage = null;
            this.PenColorButton6.HoverImage = null;
            this.PenColorButton6.Location = new System.Drawing.Point(131, 11);
            this.PenColorButton6.Name = "PenColorButton6";
            this.PenColorButton6.NormalImage = null;
            this.PenColorButton6.Size = new System.Drawing.Size(20, 23);
            this.PenColorButton6.TabIndex = 5;
            this.PenColorButton6.TabStop = false;
            this.PenColorButton6.Tag = "ForestGreen";
            this.PenColorButton6.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // PenColorButton5
            // 
            this.PenColorButton5.Checked = false;
            this.PenColorButton5.CheckedImage = null;
            this.PenColorButton5.HoverImage = null;
            this.PenColorButton5.Location = new System.Drawing.Point(106, 11);
            this.PenColorButton5.Name = "PenColorButton5";
            this.PenColorButton5.NormalImage = null;
            this.PenColorButton5.Size = new System.Drawing.Size(19, 23);
            this.PenColorButton5.TabIndex = 4;
            this.PenColorButton5.TabStop = false;
            this.PenColorButton5.Tag = "LimeGreen";
            this.PenColorButton5.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // PenColorButton4
            // 
            this.PenColorButton4.Checked = false;
            this.PenColorButton4.CheckedImage = null;
            this.PenColorButton4.HoverImage = null;
            this.PenColorButton4.Location = new System.Drawing.Point(79, 11);
            this.PenColorButton4.Name = "PenColorButton4";
            this.PenColorButton4.NormalImage = null;
            this.PenColorButton4.Size = new System.Drawing.Size(21, 23);
            this.PenColorButton4.TabIndex = 3;
            this.PenColorButton4.TabStop = false;
            this.PenColorButton4.Tag = "DodgerBlue";
            this.PenColorButton4.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // PenColorButton3
            // 
            this.PenColorButton3.Checked = false;
            this.PenColorButton3.CheckedImage = null;
            this.PenColorButton3.HoverImage = null;
            this.PenColorButton3.Location = new System.Drawing.Point(53, 13);
            this.PenColorButton3.Name = "PenColorButton3";
            this.PenColorButton3.NormalImage = null;
            this.PenColorButton3.Size = new System.Drawing.Size(20, 21);
            this.PenColorButton3.TabIndex = 2;
            this.PenColorButton3.TabStop = false;
            this.PenColorButton3.Tag = "Blue";
            this.PenColorButton3.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // PenColorButton2
            // 
            this.PenColorButton2.Checked = false;
            this.PenColorButton2.CheckedImage = null;
            this.PenColorButton2.HoverImage = null;
            this.PenColorButton2.Location = new System.Drawing.Point(26, 10);
            this.PenColorButton2.Name = "PenColorButton2";
            this.PenColorButton2.NormalImage = null;
            this.PenColorButton2.Size = new System.Drawing.Size(21, 24);
            this.PenColorButton2.TabIndex = 1;
            this.PenColorButton2.TabStop = false;
            this.PenColorButton2.Tag = "DeepPink";
            this.PenColorButton2.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // PenColorButton1
            // 
            this.PenColorButton1.BackColor = System.Drawing.Color.Transparent;
            this.PenColorButton1.Checked = false;
            this.PenColorButton1.CheckedImage = null;
            this.PenColorButton1.HoverImage = null;
            this.PenColorButton1.Location = new System.Drawing.Point(3, 10);
            this.PenColorButton1.Name = "PenColorButton1";
            this.PenColorButton1.NormalImage = null;
            this.PenColorButton1.Size = new System.Drawing.Size(17, 24);
            this.PenColorButton1.TabIndex = 0;
            this.PenColorButton1.TabStop = false;
            this.PenColorButton1.Tag = "Red";
            this.PenColorButton1.Click += new System.EventHandler(this.PenColorButton_Click);
            // 
            // PenSizePanel
            // 
            this.PenSizePanel.BackColor = System.Drawing.Color.Transparent;
            this.PenSizePanel.Controls.Add(this.PenSizeButton4);
            this.PenSizePanel.Controls.Add(this.PenSizeButton3);
            this.PenSizePanel.Controls.Add(this.PenSizeButton2);
            this.PenSizePanel.Controls.Add(this.PenSizeButton1);
            this.PenSizePanel.Location = new System.Drawing.Point(432, 632);
            this.PenSizePanel.Name = "PenSizePanel";
            this.PenSizePanel.Size = new System.Drawing.Size(110, 36);
            this.PenSizePanel.TabIndex = 13;
            // 
            // PenSizeButton4
            // 
            this.PenSizeButton4.Checked = false;
            this.PenSizeButton4.CheckedImage = null;
            this.PenSizeButton4.HoverImage = null;
            this.PenSizeButton4.Location = new System.Drawing.Point(82, 3);
            this.PenSizeButton4.Name = "PenSizeButton4";
            this.PenSizeButton4.NormalImage = null;
            this.PenSizeButton4.Size = new System.Drawing.Size(25, 30);
            this.PenSizeButton4.TabIndex = 3;
            this.PenSizeButton4.TabStop = false;
            this.PenSizeButton4.Tag = "300";
            this.PenSizeButton4.Click += new System.EventHandler(this.PenSizeButton_Click);
            // 
            // PenSizeButton3
            // 
            this.PenSizeButton3.Checked = false;
            this.PenSizeButton3.CheckedImage = null;
            this.PenSizeButton3.HoverImage = null;
            this.PenSizeButton3.Location = new System.Drawing.Point(55, 3);
            this.PenSizeButton3.Name = "PenSizeButton3";
            this.PenSizeButton3.NormalImage = null;
            this.PenSizeButton3.Size = new System.Drawing.Size(25, 30);
            this.PenSizeButton3.TabIndex = 2;
            this.PenSizeButton3.TabStop = false;
            this.PenSizeButton3.Tag = "200";
            this.PenSizeButton3.Click += new System.EventHandler(this.PenSizeButton_Click);
            // 
            // PenSizeButton2
            // 
            this.PenSizeButton2.Checked = false;
            this.PenSizeButton2.CheckedImage = null;
            this.PenSizeButton2.HoverImage = null;
            this.PenSizeButton2.Location = new System.Drawing.Point(29, 3);
            this.PenSizeButton2.Name = "PenSizeButton2";
            this.PenSizeButton2.NormalImage = null;
            this.PenSizeButton2.Size = new System.Drawing.Size(25, 30);
            this.PenSizeButton2.TabIndex = 1;
            this.PenSizeButton2.TabStop = false;
            this.PenSizeButton2.Tag = "100";
            this.PenSizeButton2.Click += new System.EventHandler(this.PenSizeButton_Click);
            // 
            // PenSizeButton1
            // 
            this.PenSizeButton1.Checked = false;
            this.PenSizeButton1.CheckedImage = null;
            this.PenSizeButton1.HoverImage = null;
            this.PenSizeButton1.Location = new System.Drawing.Point(3, 3);
            this.PenSizeButton1.Name = "PenSizeButton1";
            this.PenSizeButton1.NormalImage = null;
            this.PenSizeButton1.Size = new System.Drawing.Size(25, 30);
            this.PenSizeButton1.TabIndex = 0;
            this.PenSizeButton1.TabStop = false;
            this.PenSizeButton1.Tag = "3";
            this.PenSizeButton1.Click += new System.EventHandler(this.PenSizeButton_Click);
            // 
            // EditButton
            // 
            this.EditButton.BackColor = System.Drawing.Color.Transparent;
            this.EditButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.EditButton.Location = new System.Drawing.Point(605, 0);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(107, 33);
            this.EditButton.TabIndex = 16;
            this.EditButton.TabStop = false;
            this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // CalendarButton
            // 
            this.CalendarButton.BackColor = System.Drawing.Color.Transparent;
            this.CalendarButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CalendarButton.Location = new System.Drawing.Point(832, 2);
            this.CalendarButton.Name = "CalendarButton";
            this.CalendarButton.Size = new System.Drawing.Size(97, 33);
            this.CalendarButton.TabIndex = 17;
            this.CalendarButton.TabStop = false;
            this.CalendarButton.Click += new System.EventHandler(this.CalendarButton_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.BackColor = System.Drawing.Color.Transparent;
            this.SaveButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SaveButton.Location = new System.Drawing.Point(718, 1);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(107, 33);
            this.SaveButton.TabIndex = 18;
            this.SaveButton.TabStop = false;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // DateLabel
            // 
            this.DateLabel.BackColor = System.Drawing.Color.Transparent;
            this.DateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.DateLabel.ForeColor = System.Drawing.Color.DarkTurquoise;
            this.DateLabel.Location = new System.Drawing.Point(1093, 40);
            this.DateLabel.Name = "DateLabel";
            this.DateLabel.Size = new System.Drawing.Size(122, 21);
            this.DateLabel.TabIndex = 22;
            this.DateLabel.Text = "2009.06.24";
            this.DateLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DateLabel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // 
            // ScaleModel
            // 
            this.ScaleModel.BackColor = System.Drawing.Color.White;
            this.ScaleModel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ScaleModel.Image = ((System.Drawing.Image)(resources.GetObject("ScaleModel.Image")));
            this.ScaleModel.Location = new System.Drawing.Point(103, 511);
            this.ScaleModel.MainAreaHeight = 0;
            this.ScaleModel.MainAreaWidth = 0;
            this.ScaleModel.MaxAreaHeight = 1;
            this.ScaleModel.MaxAreaWidth = 1;
            this.ScaleModel.Name = "ScaleModel";
            this.ScaleModel.Size = new System.Drawing.Size(100, 50);
            this.ScaleModel.TabIndex = 23;
            this.ScaleModel.TabStop = false;
            // 
            // ModeChangePanel
            // 
            this.ModeChangePanel.BackColor = System.Drawing.Color.Transparent;
            this.ModeChangePanel.Controls.Add(this.ModeDrawButton);
            this.ModeChangePanel.Controls.Add(this.ModeEditButton);
            this.ModeChangePanel.Location = new System.Drawing.Point(290, 636);
            this.ModeChangePanel.Name = "ModeChangePanel";
            this.ModeChangePanel.Size = new System.Drawing.Size(65, 33);
            this.ModeChangePanel.TabIndex = 25;
            // 
            // ModeDrawButton
            // 
            this.ModeDrawButton.Checked = false;
            this.ModeDrawButton.CheckedImage = null;
            this.ModeDrawButton.HoverImage = null;
            this.ModeDrawButton.Location = new System.Drawing.Point(3, 3);
            this.ModeDrawButton.Name = "ModeDrawButton";
            this.ModeDrawButton.NormalImage = null;
            this.ModeDrawButton.Size = new System.Drawing.Size(28, 27);
            this.ModeDrawButton.TabIndex = 0;
            this.ModeDrawButton.TabStop = false;
            this.ModeDrawButton.CheckedChanged += new System.EventHandler(this.ModeDrawButton_CheckedChanged);
            // 
            // ModeEditButton
            // 
            this.ModeEditButton.BackColor = System.Drawing.Color.Transparent;
            this.ModeEditButton.Checked = false;
            this.ModeEditButton.CheckedImage = null;
            this.ModeEditButton.HoverImage = null;
            this.ModeEditButton.Location = new System.Drawing.Point(34, 3);
            this.ModeEditButton.Name = "ModeEditButton";
            this.ModeEditButton.NormalImage = null;
            this.ModeEditButton.Size = new System.Drawing.Size(28, 27);
            this.ModeEditButton.TabIndex = 26;
            this.ModeEditButton.TabStop = false;
            this.ModeEditButton.CheckedChanged += new System.EventHandler(this.ModeEditButton_CheckedChanged);
            // 
            // NewButton
            // 
            this.NewButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.NewButton.Location = new System.Drawing.Point(505, 2);
            this.NewButton.Name = "NewButton";
            this.NewButton.Size = new System.Drawing.Size(94, 33);
            this.NewButton.TabIndex = 27;
            this.NewButton.TabStop = false;
            this.NewButton.Click += new System.EventHandler(this.NewButton_Click);
            // 
            // ErrorWordNotFound
            // 
            this.ErrorWordNotFound.AutoSize = true;
            this.ErrorWordNotFound.Location = new System.Drawing.Point(433, 39);
            this.ErrorWordNotFound.Name = "ErrorWordNotFound";
            this.ErrorWordNotFound.Size = new System.Drawing.Size(268, 48);
            this.ErrorWordNotFound.TabIndex = 28;
            this.ErrorWordNotFound.Text = "Microsoft Office Word がインストールされていません。\r\n\r\nMicrosoft Offce をご購入いただきインストールすることで\r\nWordファイル形式で出力が可能になります。";
            this.ErrorWordNotFound.Visible = false;
            // 
            // LabelTitle
            // 
            this.LabelTitle.BackColor = System.Drawing.Color.Transparent;
            this.LabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelTitle.Location = new System.Drawing.Point(103, 65);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Size = new System.Drawing.Size(100, 23);
            this.LabelTitle.TabIndex = 31;
            this.LabelTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // 
            // LabelFileName
            // 
            this.LabelFileName.AutoSize = true;
            this.LabelFileName.Location = new System.Drawing.Point(24, 22);
            this.LabelFileName.Name = "LabelFileName";
            this.LabelFileName.Size = new System.Drawing.Size(0, 12);
            this.LabelFileName.TabIndex = 32;
            // 
            // LabelFileDefaultName
            // 
            this.LabelFileDefaultName.AutoSize = true;
            this.LabelFileDefaultName.Location = new System.Drawing.Point(39, 37);
            this.LabelFileDefaultName.Name = "LabelFileDefaultName";
            this.LabelFileDefaultName.Size = new System.Drawing.Size(0, 12);
            this.LabelFileDefaultName.TabIndex = 33;
            // 
            // PenDrawModePanel
            // 
            this.PenDrawModePanel.BackColor = System.Drawing.Color.Transparent;
            this.PenDrawModePanel.Controls.Add(this.PenButton);
            this.PenDrawModePanel.Controls.Add(this.EraserButton);
            this.PenDrawModePanel.Location = new System.Drawing.Point(947, 634);
            this.PenDrawModePanel.Name = "PenDrawModePanel";
            this.PenDrawModePanel.Size = new System.Drawing.Size(72, 42);
            this.PenDrawModePanel.TabIndex = 34;
            // 
            // PenButton
            // 
            this.PenButton.BackColor = System.Drawing.Color.Transparent;
            this.PenButton.Checked = false;
            this.PenButton.CheckedImage = null;
            this.PenButton.HoverImage = null;
            this.PenButton.Location = new System.Drawing.Point(34, 5);
            this.PenButton.Name = "PenButton";
            this.PenButton.NormalImage = null;
            this.PenButton.Size = new System.Drawing.Size(29, 27);
            this.PenButton.TabIndex = 1;
            this.PenButton.TabStop = false;
            this.PenButton.Click += new System.EventHandler(this.PenButton_Click);
            // 
            // NoteBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PenDrawModePanel);
            this.Controls.Add(this.GridStylePanel);
            this.Controls.Add(this.LabelFileDefaultName);
            this.Controls.Add(this.LabelFileName);
            this.Controls.Add(this.LabelTitle);
            this.Controls.Add(this.ErrorWordNotFound);
            this.Controls.Add(this.PenEditModePanel);
            this.Controls.Add(this.NewButton);
            this.Controls.Add(this.ScaleModel);
            this.Controls.Add(this.ModeChangePanel);
            this.Controls.Add(this.DateLabel);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.EditButton);
            this.Controls.Add(this.PenSizePanel);
            this.Controls.Add(this.CalendarButton);
            this.Controls.Add(this.PenColorPanel);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.ZoomBar);
            this.Controls.Add(this.NoteCanvas);
            this.Name = "NoteBoard";
            this.Size = new System.Drawing.Size(1280, 700);
            ((System.ComponentModel.ISupportInitialize)(this.NoteCanvas)).EndInit();
            this.NoteCanvasMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ZoomBar)).EndInit();
            this.GridStylePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ToggleGridStyleGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToggleGridStyleRowLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToggleGridStyleNone)).EndInit();
            this.PenEditModePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TopPenButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchPenButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DictionaryPenButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EraserButton)).EndInit();
            this.PenColorPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenColorButton1)).EndInit();
            this.PenSizePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PenSizeButton4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenSizeButton3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenSizeButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenSizeButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CalendarButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SaveButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScaleModel)).EndInit();
            this.ModeChangePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ModeDrawButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModeEditButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewButton)).EndInit();
            this.PenDrawModePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PenButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ZaldeZa.Core.InkCanvasControl NoteCanvas;
        private System.Windows.Forms.TrackBar ZoomBar;
        private System.Windows.Forms.Panel GridStylePanel;
        private ZaldeZa.Core.ToggleImageControl ToggleGridStyleNone;
        private ZaldeZa.Core.ToggleImageControl ToggleGridStyleGrid;
        private ZaldeZa.Core.ToggleImageControl ToggleGridStyleRowLine;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Panel PenEditModePanel;
        private ZaldeZa.Core.ToggleImageControl DictionaryPenButton;
        private ZaldeZa.Core.ToggleImageControl SearchPenButton;
        private ZaldeZa.Core.ToggleImageControl EraserButton;
        private System.Windows.Forms.Panel PenColorPanel;
        private ZaldeZa.Core.ToggleImageControl PenColorButton1;
        private ZaldeZa.Core.ToggleImageControl PenColorButton4;
        private ZaldeZa.Core.ToggleImageControl PenColorButton3;
        private ZaldeZa.Core.ToggleImageControl PenColorButton2;
        private ZaldeZa.Core.ToggleImageControl PenColorButton12;
        private ZaldeZa.Core.ToggleImageControl PenColorButton11;
        private ZaldeZa.Core.ToggleImageControl PenColorButton10;
        private ZaldeZa.Core.ToggleImageControl PenColorButton9;
        private ZaldeZa.Core.ToggleImageControl PenColorButton8;
        private ZaldeZa.Core.ToggleImageControl PenColorButton7;
        private ZaldeZa.Core.ToggleImageControl PenColorButton6;
        private ZaldeZa.Core.ToggleImageControl PenColorButton5;
        private System.Windows.Forms.Panel PenSizePanel;
        private ZaldeZa.Core.ToggleImageControl PenSizeButton4;
        private ZaldeZa.Core.ToggleImageControl PenSizeButton3;
        private ZaldeZa.Core.ToggleImageControl PenSizeButton2;
        private ZaldeZa.Core.ToggleImageControl PenSizeButton1;
        private ZaldeZa.Core.ImageButtonControl EditButton;
        private ZaldeZa.Core.ImageButtonControl CalendarButton;
        private ZaldeZa.Core.ImageButtonControl SaveButton;
        private ZaldeZa.Core.LabelControl DateLabel;
        private System.Windows.Forms.ContextMenuStrip NoteCanvasMenu;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuEditMode;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuPenMode;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuSearchPen;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuDictionary;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuPenWidth;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuPenWidth1;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuPenWidth2;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuPenWidth3;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuPenWidth4;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuPenColor;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuPenColor1;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuPenColor2;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuPenColor3;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuPenColor4;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuPenColor5;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuPenColor6;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuPenColor7;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuPenColor8;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuPenColor9;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuPenColor10;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuPenColor11;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuPenColor12;
        private ZaldeZa.Core.ScaleModelControl ScaleModel;
        private System.Windows.Forms.Panel ModeChangePanel;
        private ZaldeZa.Core.ToggleImageControl ModeDrawButton;
        private ZaldeZa.Core.ToggleImageControl ModeEditButton;
        private ZaldeZa.Core.ImageButtonControl NewButton;
        private System.Windows.Forms.Label ErrorWordNotFound;
        private ZaldeZa.Core.LabelControl LabelTitle;
        private System.Windows.Forms.Label LabelFileName;
        private System.Windows.Forms.Label LabelFileDefaultName;
        private System.Windows.Forms.Panel PenDrawModePanel;
        private ZaldeZa.Core.ToggleImageControl PenButton;
        private ZaldeZa.Core.ToggleImageControl TopPenButton;
        private System.Windows.Forms.ToolStripMenuItem NoteCanvasMenuScreenSize;
    }
}
