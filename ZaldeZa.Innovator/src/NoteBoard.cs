/*
 * Drives a pen-note screen: a board hosting an ink canvas with pen, eraser, search-marker and
 * gesture modes, a zoom bar, a scale-model overview and save, new, calendar and edit navigation.
 * Toolbar buttons and context-menu items share the same click handlers, and each handler mirrors
 * its choice back onto both sets so they stay in sync. SetInkPen, SetErasePen, SetSearchPen and
 * SetGestureMode each reconfigure the canvas, and most later handlers call SetInkPen to return to
 * plain writing. The fields noteInfo and isNessesarySaveDate carry which note is open and whether
 * unsaved strokes exist. Save, New and Calendar consult these fields before saving to the note
 * database under the user's application-data folder, and OnDialogBoardClosing updates them when a
 * child board returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ZaldeZa.Core;

namespace ZaldeZa.Innovator
{
    /// <summary>
    /// ノート画面
    /// </summary>
    public partial class NoteBoard : Board
    {
        /// <summary>
        /// 検索モード
        /// </summary>
        private enum SearchMode
        {
            /// <summary>
            /// A marked stroke while the mode is None still falls into the default branch of
            /// NoteCanvas_Marking, so it is treated like Search.
            /// </summary>
            None,           // 検索機能OFF
            Search,         // 検索
            /// <summary>
            /// Selects the dictionary engine URL and the narrower 800-pixel browser window in
            /// NoteCanvas_Marking.
            /// </summary>
            Dictionary,     // 辞書検索
        }

        /// <summary>
        /// データベースディレクトリ
        /// </summary>
        const string DB_DIR_PATH = @"ZaldeZa\Note\Data";

        /// <summary>
        /// データベースファイル
        /// </summary>
        const string DB_FILE_NAME = @"note.db";

        /// <summary>
        /// ノート画面の入力部分のデフォルトの背景色
        /// </summary>
        const string DEFAULT_NOTE_CANVAS_BACKGROUND_COLOR = "White";

        /// <summary>
        /// 検索エンジンのデフォルト設定
        /// </summary>
        const string DEFAULT_SEARCH_ENGINE = "http://www.bing.com/search?q={searchTerms}&form=OSDSRC";

        /// <summary>
        /// 辞書検索エンジンのデフォルト設定
        /// </summary>
        const string DEFAULT_DICTIONARY_ENGINE = "http://dic.yahoo.co.jp/dsearch?enc=UTF-8&dtype=2&stype=0&p={searchTerms}";

        /// <summary>
        /// 筆記色
        /// </summary>
        private Color prePenColor = Color.Black;

        /// <summary>
        /// 筆記幅
        /// </summary>
        private Size prePenSize = new Size(3, 3);

        /// <summary>
        /// 現在の検索モード
        /// </summary>
        private SearchMode searchMode = SearchMode.None;

        /// <summary>
        /// デフォルトの背景色
        /// </summary>
        private Color defaultBackColor;

        /// <summary>
        /// 前回開いたノートファイルのパス
        /// </summary>
        private string inkFilePath = null;

        /// <summary>
        /// スケールモデルの位置
        /// </summary>
        private Point scaleModelPoint;

        /// <summary>
        /// スケールモデルの倍率
        /// </summary>
        private double scaleModelZoom = 1;

        /// <summary>
        /// データを保存する必要があるか
        /// </summary>
        private bool isNessesarySaveDate = true;

        /// <summary>
        /// 表示中のデータ情報
        /// </summary>
        private NoteDataInfo noteInfo = null;

        /// <summary>
        /// Recognizer
        /// </summary>
        private InkRecognizeComponent recognizer;

        /// <summary>
        /// 検索エンジンの設定
        /// </summary>
        private string searchEngine;

        /// <summary>
        /// 辞書引きエンジンの設定
        /// </summary>
        private string dictionaryEngine;

        /// <summary>
        /// キャンバスの状態
        /// </summary>
        private string canvasMode;

        /// <summary>
        /// キャンバスの場所
        /// </summary>
        private Point canvasLocation;

        /// <summary>
        /// キャンバスのサイズ
        /// </summary>
        private Size canvasSize;

        /// <summary>
        /// スケールモデルの下端の位置
        /// </summary>
        private Point canvasScaleBottomLocation;

        /// <summary>
        /// constructor
        /// </summary>
        public NoteBoard()
        {
            // Must run first, because every statement below touches controls that it creates.
            InitializeComponent();

            // Marking, MouseDown, Moving and Resize are wired here, in addition to the handlers
            // attached by InitializeComponent.
            this.NoteCanvas.Marking += new InkCanvasControl.MarkingEventHandler(this.NoteCanvas_Marking);
            this.NoteCanvas.MouseDown += new MouseEventHandler(NoteCanvas_MouseDown);
            // Converts the named color "White" through ColorConverter, the same way SetInkPen
            // resets the background. This keeps the field and the reset in agreement if the
            // constant changes.
            this.defaultBackColor = (Color)new ColorConverter().ConvertFromString(DEFAULT_NOTE_CANVAS_BACKGROUND_COLOR);
            this.NoteCanvas.Moving += new InkCanvasControl.MovingEventHandler(this.NoteCanvas_Moving);
            this.ScaleModel.Moving += new ScaleModelControl.MoveingEventHandler(this.ScaleModel_Moving);
            // Starting center point for the scale-model outline until the canvas or the scale
            // model reports a move.
            this.scaleModelPoint = new Point(1, 1);
            // Hidden in draw mode. ModeEditButton_CheckedChanged shows it, and SetInkPen hides it
            // again.
            this.ScaleModel.Visible = false;
            this.recognizer = new InkRecognizeComponent();

            this.LabelFileDefaultName.Visible = false;

            this.NoteCanvas.Resize += new EventHandler(this.NoteCanvas_Resize);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Puts the canvas into plain ink mode with the initial pen fields (black, 3x3) before
            // anything is loaded.
            this.SetInkPen();
            this.InitializeCanvas();
            base.OnLoad(e);

            // 検索エンジン初期設定
            this.SetSearchEngine();

            // A note id in the session means another board asked to reopen a saved note. Without
            // one, the board starts as a new, unsaved note.
            if (this.Session != null && this.Session.GetData("SESSION_INK_DATA_FILE_ID") != null)
            {
                string dataId = this.Session.GetData("SESSION_INK_DATA_FILE_ID");

                // This is the same path that GetDataDir returns, combined with the database file
                // name.
                string dbDirPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), DB_DIR_PATH);
                string dbPath = System.IO.Path.Combine(dbDirPath, DB_FILE_NAME);

                NoteDataManager noteDataMan = new NoteDataManager(dbPath);
                // Returns null when no record has this id. The canvas is then left empty, but the
                // flag below is still cleared.
                noteInfo = noteDataMan.GetDataById(dataId);

                if (noteInfo != null)
                {
                    // The canvas is disabled while the ink loads, which keeps user input out
                    // during the load, then enabled again.
                    this.NoteCanvas.Enabled = false;
                    this.NoteCanvas.LoadInk(this.GetInkFilePath(noteInfo));
                    this.NoteCanvas.Enabled = true;

                    this.DateLabel.Text = noteInfo.CreateDate.ToString("yyyy.MM.dd");
                    this.LabelTitle.Text = noteInfo.Title;
                }
                
                // A freshly loaded note counts as saved until a stroke begins in
                // NoteCanvas_MouseDown.
                this.isNessesarySaveDate = false;
            }

            // These defaults select Black and the size "3" on both the panel and the menu. They
            // match the field initializers, prePenColor = Black and prePenSize = 3x3.
            this.PenColorButton12.Checked = true;
            this.NoteCanvasMenuPenColor12.Checked = true;
            this.PenSizeButton1.Checked = true;
            this.NoteCanvasMenuPenWidth1.Checked = true;

            // Setting these through their Checked properties also keeps the mode toggles
            // consistent with the ink pen that SetInkPen already applied.
            this.ModeDrawButton.Checked = true;
            this.PenButton.Checked = true;

            // Reflects the canvas's current grid style on the matching toggle. Any other style
            // leaves all three grid toggles unchecked.
            switch (this.NoteCanvas.GridStyle)
            {
                case InkCanvasControl.GridDrawStyle.Clear: // グリッドなし
                    this.ToggleGridStyleNone.Checked = true;
                    break;
                case InkCanvasControl.GridDrawStyle.RowLine: // 横線
                    this.ToggleGridStyleRowLine.Checked = true;
                    break;
                case InkCanvasControl.GridDrawStyle.Grid: // グリッド
                    this.ToggleGridStyleGrid.Checked = true;
                    break;
                default:
                    break;
            }

            // The scale model is moved inside the canvas so it floats over it and travels with it
            // in full-screen mode. Its location therefore has to be converted from board
            // coordinates to canvas coordinates. For example, the designer location (103,511)
            // minus the canvas location (52,65) gives (51,446).
            this.ScaleModel.Parent = this.NoteCanvas;
            this.ScaleModel.Location = new Point(this.ScaleModel.Location.X - this.NoteCanvas.Location.X, this.ScaleModel.Location.Y - this.NoteCanvas.Location.Y);
            this.ScaleModel.BringToFront();
            // The scale model needs both the visible size and the maximum size to draw the
            // viewport outline, here 1178x568 within 2356x8000.
            this.ScaleModel.MainAreaHeight = this.NoteCanvas.Height;
            this.ScaleModel.MainAreaWidth = this.NoteCanvas.Width;
            this.ScaleModel.MaxAreaHeight = this.NoteCanvas.MaxSize.Height;
            this.ScaleModel.MaxAreaWidth = this.NoteCanvas.MaxSize.Width;
        }

        void NoteCanvas_Resize(object sender, EventArgs e)
        {
            // Keeps the scale model's notion of the visible area current, for example after
            // full-screen toggling resizes the canvas.
            this.ScaleModel.MainAreaHeight = this.NoteCanvas.Height;
            this.ScaleModel.MainAreaWidth = this.NoteCanvas.Width;
            this.ScaleModel.Refresh();
        }

        void NoteCanvas_Moving(object sender, MovingEventArgs args)
        {
            // Stores the latest center so that later zoom changes redraw the outline at the
            // current position rather than an old one.
            this.scaleModelPoint = args.CenterPoint;
            this.ScaleModel.DrawOutLine(this.scaleModelZoom, this.scaleModelPoint);
        }

        void ScaleModel_Moving(object sender, MovingEventArgs args)
        {
            // This is the reverse direction of NoteCanvas_Moving: dragging the overview scrolls
            // the canvas view to the new center.
            this.scaleModelPoint = args.CenterPoint;
            this.NoteCanvas.MoveView(args.CenterPoint);
        }

        private void NoteCanvas_Marking(object sender, MarkingEventArgs args)
        {
            //
            // 認識開始
            //
            List<string> buf = this.recognizer.RecognizeWord(args.Strokes);

            // If the recognizer produced no candidate, no browser window is opened.
            if (buf.Count == 0)
            {
                return;
            }

            BrowserWindowForm window = new BrowserWindowForm();
            string url = null;
            // Only the first recognition candidate is searched. The others are ignored.
            string searchWord = buf[0];

            switch (this.searchMode)
            {
                // The window width is chosen per mode: 800 for the dictionary engine, otherwise
                // 1050.
                case SearchMode.Dictionary:
                    window.Width = 800;
                    url = GetSearchUrl(this.dictionaryEngine, searchWord);
                    break;

                default:
                    window.Width = 1050;
                    url = GetSearchUrl(this.searchEngine, searchWord);
                    break;                    
            }

            if (url == null)
            {
                return;
            }

            // The non-modal browser window is owned by this board, so it stays above it.
            window.URL = url;
            window.Show(this);
        }

        #region ボタンの動き

        /// <summary>
        /// ZoomBarをコントロールします
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント</param>
        private void ZoomBar_Scroll(object sender, EventArgs e)
        {
            // ズーム処理
            this.NoteCanvas.Zoom((float)this.ZoomBar.Value / 10f);
            //// 更新
            this.NoteCanvas.Refresh();
            // Converts the bar's 1..20 range to a 0.1..2.0 zoom factor. For example, a value of 15
            // gives 1.5, the same factor passed to NoteCanvas.Zoom above.
            this.scaleModelZoom = (double)this.ZoomBar.Value / 10f;
            this.ScaleModel.DrawOutLine(this.scaleModelZoom, this.scaleModelPoint);
        }

        /// <summary>
        /// 編集モードの設定
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント</param>
        private void ModeEditButton_CheckedChanged(object sender, EventArgs e)
        {
            // Only the transition to checked acts. The uncheck that ModeDrawButton_CheckedChanged
            // causes is ignored, so the two handlers do not bounce back and forth.
            if (this.ModeEditButton.Checked)
            {
                // Unchecking the draw toggle keeps the two mode buttons mutually exclusive.
                this.ModeDrawButton.Checked = false;
                this.SetGestureMode();
                this.ScaleModel.Visible = true;
            }
        }

        /// <summary>
        /// 描画モードの設定
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント</param>
        private void ModeDrawButton_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of ModeEditButton_CheckedChanged: only the checked transition switches to ink
            // mode and hides the overview.
            if (this.ModeDrawButton.Checked)
            {
                this.ModeEditButton.Checked = false;
                this.SetInkPen();
                this.ScaleModel.Visible = false;
            }
        }

        /// <summary>
        /// ズーム倍率が変化した時の再描画
        /// </summary>
        private void NoteCanvas_ZoomChanged(object sender, ZoomEventArgs e)
        {
            // Maps the canvas factor back to the bar scale by truncation. For example, a factor of
            // 1.25 gives 12. The result must lie within the bar's range of 1 to 20, or TrackBar
            // rejects it.
            this.ZoomBar.Value = (int)(this.NoteCanvas.ZoomFactor * 10);
            this.scaleModelZoom = e.ZoomFactor;
            this.ScaleModel.DrawOutLine(this.scaleModelZoom, this.scaleModelPoint);
        }

        /// <summary>
        /// NoteCanvasのグリッドを設定します
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント</param>
        private void ToggleGridStyleNone_Click(object sender, EventArgs e)
        {
            // グリッド描画設定
            if (this.NoteCanvas.GridStyle != InkCanvasControl.GridDrawStyle.Clear)
            {
                // A refresh is issued only on an actual change, so repeated clicks on the active
                // style cost nothing.
                this.NoteCanvas.GridStyle = InkCanvasControl.GridDrawStyle.Clear;
                this.NoteCanvas.Refresh();
            }
        }
        /// <summary>
        /// NoteCanvasのグリッドを設定します
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント</param>
        private void ToggleGridStyleRowLine_Click(object sender, EventArgs e)
        {
            // グリッド描画設定
            if (this.NoteCanvas.GridStyle != InkCanvasControl.GridDrawStyle.RowLine)
            {
                this.NoteCanvas.GridStyle = InkCanvasControl.GridDrawStyle.RowLine;
                this.NoteCanvas.Refresh();
            }
        }
        /// <summary>
        /// NoteCanvasのグリッドを設定します
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント</param>
        private void ToggleGridStyleGrid_Click(object sender, EventArgs e)
        {
            // グリッド描画設定
            if (this.NoteCanvas.GridStyle != InkCanvasControl.GridDrawStyle.Grid)
            {
                this.NoteCanvas.GridStyle = InkCanvasControl.GridDrawStyle.Grid;
                this.NoteCanvas.Refresh();
            }
        }

        /// <summary>
        /// 普通のペンに設定します
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント</param>
        private void TopPenButton_Click(object sender, EventArgs e)
        {
            // SetInkPen runs only when leaving gesture mode or a non-ink pen mode, so clicking
            // while already inking changes nothing.
            if (this.NoteCanvas.GestureEnable || this.NoteCanvas.PenMode != InkCanvasControl.PenModeType.Ink)
            {
                this.SetInkPen();
            }
        }

        /// <summary>
        /// 辞書ペンに設定します
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント</param>
        private void DictionaryPenButton_Click(object sender, EventArgs e)
        {
            // The mode is set before the pen so that a stroke finished after this click is
            // searched with the dictionary engine.
            this.searchMode = SearchMode.Dictionary;
            // The cursor is loaded from the board's resources. A failed load or cast yields null,
            // which SetCursor passes on as is.
            this.SetCursor(this.LoadResource(typeof(Cursor), "images/marker_blue.ico") as Cursor);
            this.SetSearchPen(Color.Cyan);

            // Forces this toggle on and the other two pen toggles off, so only the dictionary pen
            // appears selected. The menu item shares this handler.
            if (!this.DictionaryPenButton.Checked)
            {
                this.DictionaryPenButton.Checked = true;
            }

            if (this.SearchPenButton.Checked)
            {
                this.SearchPenButton.Checked = false;
            }

            if (this.TopPenButton.Checked)
            {
                this.TopPenButton.Checked = false;
            }  
        }

        /// <summary>
        /// 普通の検索ペンに設定します
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント</param>
        private void SearchPenButton_Click(object sender, EventArgs e)
        {
            // Same sequence as DictionaryPenButton_Click, but with the yellow marker and the
            // search engine.
            this.searchMode = SearchMode.Search;
            this.SetCursor(this.LoadResource(typeof(Cursor), "images/marker_yellow.ico") as Cursor);
            this.SetSearchPen(Color.Yellow);

            if (!this.SearchPenButton.Checked)
            {
                this.SearchPenButton.Checked = true;
            }

            if (this.DictionaryPenButton.Checked)
            {
                this.DictionaryPenButton.Checked = false;
            }

            if (this.TopPenButton.Checked)
            {
                this.TopPenButton.Checked = false;
            }
        }

        /// <summary>
        /// 消しゴムに設定します
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント</param>
        private void EraserButton_Click(object sender, EventArgs e)
        {
            // The eraser size and toggle states are handled entirely by SetErasePen.
            this.SetErasePen();
        }

        /// <summary>
        /// 普通のペンに設定します
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント</param>
        private void PenButton_Click(object sender, EventArgs e)
        {
            // Same guard as TopPenButton_Click. The lower toolbar and the upper pen button lead to
            // the same ink setup.
            if (this.NoteCanvas.GestureEnable || this.NoteCanvas.PenMode != InkCanvasControl.PenModeType.Ink)
            {
                this.SetInkPen();
            }
        }

        /// <summary>
        /// NoteCanvasのペンの状態を変更します
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント</param>
        private void NoteCanvasMenuPenMode_Click(object sender, EventArgs e)
        {
            // The single menu item toggles between eraser and pen, judged by which toolbar toggle
            // is checked. If neither is checked, nothing happens.
            if (this.EraserButton.Checked)
            {
                this.PenButton_Click(sender, e);
            }
            else if (this.PenButton.Checked)
            {
                this.EraserButton_Click(sender, e);
            }
        }

        /// <summary>
        /// ペンの色を変更するボタン
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント</param>
        private void PenColorButton_Click(object sender, EventArgs e)
        {
            string colorTag = null;
            // Two kinds of sender reach this handler: panel toggles, which are Controls, and menu
            // items, which are ToolStripItems and not Controls. Each needs its own cast to read
            // the Tag.
            Control tagSrc = sender as Control;

            if (tagSrc != null)
            {
                colorTag = tagSrc.Tag.ToString();
                // Raises the chosen swatch above its overlapping neighbors in the panel.
                tagSrc.BringToFront();
            }
            else
            {
                ToolStripItem toolTagSrc = sender as ToolStripItem;

                if (toolTagSrc != null)
                {
                    colorTag = toolTagSrc.Tag.ToString();
                }
            }

            if (colorTag == null)
            {
                return;
            }

            // The Tag holds a known color name such as "DeepPink", which ColorConverter turns into
            // a Color.
            Color newColor = (Color)new ColorConverter().ConvertFromString(colorTag);

            // Stored separately so that SetInkPen can restore it after a search pen has
            // overwritten ForeColor.
            this.prePenColor = newColor;
            this.NoteCanvas.ForeColor = this.prePenColor;

            // Picking a color while erasing, marking or in gesture mode switches back to the ink
            // pen.
            if (this.NoteCanvas.GestureEnable || this.NoteCanvas.PenMode != InkCanvasControl.PenModeType.Ink)
            {
                this.SetInkPen();
            }

            // Checks the panel swatch whose Tag equals the chosen name and unchecks the rest.
            // Checked is written only on a change.
            foreach (Control c in this.PenColorPanel.Controls)
            {
                ToggleImageControl toggleButton = c as ToggleImageControl;

                if (toggleButton == null)
                {
                    continue;
                }

                if (toggleButton.Tag.ToString() == colorTag)
                {
                    if (!toggleButton.Checked)
                    {
                        toggleButton.Checked = true;
                    }
                }
                else
                {
                    if (toggleButton.Checked)
                    {
                        toggleButton.Checked = false;
                    }
                }
            }

            // Applies the same name matching to the context-menu swatches, so both views show the
            // same selection.
            foreach (ToolStripMenuItem menuItem in this.NoteCanvasMenuPenColor.DropDownItems)
            {
                if (menuItem.Tag.ToString() == colorTag)
                {
                    if (!menuItem.Checked)
                    {
                        menuItem.Checked = true;
                    }
                }
                else
                {
                    if (menuItem.Checked)
                    {
                        menuItem.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// 太字ペンのボタン
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント</param>
        private void PenSizeButton_Click(object sender, EventArgs e)
        {
            string sizeTag = null;
            Control tagSrc = sender as Control;

            if (tagSrc != null)
            {
                // Size tags are the strings "3", "100", "200" and "300", shared by the panel
                // buttons and the menu items.
                sizeTag = tagSrc.Tag.ToString();
                tagSrc.BringToFront();
            }
            else
            {
                ToolStripItem toolTagSrc = sender as ToolStripItem;

                if (toolTagSrc != null)
                {
                    sizeTag = toolTagSrc.Tag.ToString();
                }
            }

            if (sizeTag == null)
            {
                return;
            }

            int size = 0;

            // For example, the Tag "100" becomes a 100x100 pen. If parsing fails, the size stays 0
            // and the pen is left unchanged, but the loops below then match no button and uncheck
            // all of them.
            if (int.TryParse(sizeTag, out size))
            {
                this.prePenSize = new Size(size, size);
                this.NoteCanvas.PenSize = this.prePenSize;
            }

            if (this.NoteCanvas.GestureEnable || this.NoteCanvas.PenMode != InkCanvasControl.PenModeType.Ink)
            {
                this.SetInkPen();
            }

            // The buttons are looked up by name through the collection's key indexer, which gives
            // null for a missing name. That name is then skipped.
            for (int n = 1; n <= 4; n++)
            {
                ToggleImageControl toggleButton = this.PenSizePanel.Controls["PenSizeButton" + n] as ToggleImageControl;

                if (toggleButton == null)
                {
                    continue;
                }

                // The comparison uses the parsed integer's string form, so a tag such as "0100"
                // would not match its own button.
                if (toggleButton.Tag.ToString() == size.ToString())
                {
                    if (!toggleButton.Checked)
                    {
                        toggleButton.Checked = true;
                    }
                }
                else
                {
                    if (toggleButton.Checked)
                    {
                        toggleButton.Checked = false;
                    }
                }
            }

            foreach (ToolStripMenuItem menuItem in this.NoteCanvasMenuPenWidth.DropDownItems)
            {
                if (menuItem.Tag.ToString() == size.ToString())
                {
                    if (!menuItem.Checked)
                    {
                        menuItem.Checked = true;
                    }
                }
                else
                {
                    if (menuItem.Checked)
                    {
                        menuItem.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// 編集モードへの切り替え
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント</param>
        private void EditButton_Click(object sender, EventArgs e)
        {
            // The ink is written to a temp file only to obtain the stroke count that SaveInk
            // returns.
            string fileName = System.IO.Path.GetTempFileName();
            int strokeLength = this.NoteCanvas.SaveInk(fileName);

            if (strokeLength == 0)
            {
                MessageBox.Show(this, "書かれた線がありません。", "WORDで編集", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Microsoft Office Word がインストールされているかどうかをチェックする
            if (!WordComponent.IsInstalled())
            {
                // This is only a warning. Execution continues to the save and board switch below.
                MessageBox.Show(this, this.ErrorWordNotFound.Text, "WORDで編集", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            bool isSaveData = true;

            // 日付情報を保存
            if (this.isNessesarySaveDate)
            {
                // An unsaved note first goes through the save dialog. Cancelling it returns false
                // and keeps the user on this board.
                isSaveData = this.SaveInkData();
            }

            // ワードボードに遷移
            if (isSaveData)
            {
                BoardSession session = new BoardSession();
                // The next board receives the note's ink path and id, so it reads the same stored
                // note.
                session.SetData("INK_DATA_FILE_PATH", this.GetInkFilePath(this.noteInfo));
                session.SetData("SESSION_INK_DATA_FILE_ID", this.noteInfo.Id);
                this.ChangeBoard("noteEdit.board", session);
            }
        }

        /// <summary>
        /// 現在のデータを保存します
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント</param>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Saving is refused while the canvas has no strokes.
            if (this.NoteCanvas.StrokeCount <= 0)
            {
                MessageBox.Show(this, "書かれた線がありません。", "データ保存", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.SaveInkData();
        }

        /// <summary>
        /// ノートデータを保存する
        /// </summary>
        private bool SaveInkData()
        {
            // 保存
            NoteSaveForm form = new NoteSaveForm();
            // An existing note pre-fills its title. A new note offers the default-name label's
            // text instead.
            if (noteInfo != null)
            {
                form.FileName = noteInfo.Title;
            }
            else
            {
                form.DefaultFileName = this.LabelFileDefaultName.Text;
            }
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowDialog();

            // Only Cancel aborts. Any other dialog result proceeds to save with form.FileName.
            if (form.DialogResult == DialogResult.Cancel)
            {
                return false;
            }

            // ノート情報取得
            string title = form.FileName;

            // 保存先ディレクトリ
            string dataDirPath = this.GetDataDir();
            // Creates the data directory if missing, before the database is opened inside it.
            System.IO.Directory.CreateDirectory(dataDirPath);

            string dbPath = System.IO.Path.Combine(dataDirPath, DB_FILE_NAME);
            NoteDataManager noteDataMan = new NoteDataManager(dbPath);

            // noteInfoがnullの場合は新規作成した扱いにする
            if (noteInfo == null)
            {
                // ノートデータ保存
                // ファイル名は日時情報にする
                DateTime now = DateTime.Now;
                // A 14-digit timestamp becomes the new note's identity, so two new saves within
                // the same second would produce equal names.
                string newInkFileName = now.ToString("yyyyMMddHHmmss");
                NoteDataInfo info = new NoteDataInfo(newInkFileName);
                info.Title = title;
                info.CreateDate = now;

                // 現在のカレンダーの月別ディレクトリに保存
                noteDataMan.InsertCalendarData(info);

                // The ink is stored under a yyyyMM month folder and named by the note id. This is
                // the same path that GetInkFilePath later rebuilds from CreateDate and Id.
                string insertDir = now.ToString("yyyyMM");
                insertDir = System.IO.Path.Combine(dataDirPath, insertDir);
                System.IO.Directory.CreateDirectory(insertDir);

                insertDir = System.IO.Path.Combine(insertDir, info.Id);
                this.NoteCanvas.SaveInk(insertDir);
                // From here on the board treats the note as existing, so later saves take the
                // update branch and overwrite the same file.
                this.noteInfo = info;
            }
            else
            {
                // 同じ場所に保存
                this.noteInfo.Title = title;

                // Only the title is changed in the database. The ink file is overwritten in place.
                noteDataMan.UpdateData(this.noteInfo);

                this.NoteCanvas.SaveInk(this.GetInkFilePath(this.noteInfo));
            }

            MessageBox.Show(this, "ノートを保存しました。", "データ保存", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.LabelTitle.Text = noteInfo.Title;

            // 保存されたので保存フラグをfalseにする
            this.isNessesarySaveDate = false;

            return true;
        }

        /// <summary>
        /// カレンダー画面へ遷移します
        /// </summary>
        private void CalendarButton_Click(object sender, EventArgs e)
        {
            // Stays true when there is nothing to save or the user answers No, so navigation still
            // happens. Only a cancelled save blocks it.
            bool canMoveNextBoard = true;

            // 更新がある場合はデータを保存するか確認する
            if (this.isNessesarySaveDate && this.NoteCanvas.StrokeCount > 0)
            {
                DialogResult quesResult = MessageBox.Show(this, "書いたノートデータを保存しますか？", "データ保存確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (quesResult == DialogResult.Yes)
                {
                    canMoveNextBoard = this.SaveInkData();
                }
            }

            // カレンダー画面に遷移
            if (canMoveNextBoard)
            {
                // カレンダー表示
                string currentDate = DateTime.Now.ToString("yyyy-MM");

                // 現在編集中のノートデータがある場合はそちらを優先して表示する
                if (this.noteInfo != null)
                {
                    // The calendar opens on the open note's creation month, in "yyyy-MM" form,
                    // rather than the current month.
                    currentDate = this.noteInfo.CreateDate.ToString("yyyy-MM");
                }

                // 現在表示している日付単位を引き継ぐ
                if (this.Session == null)
                {
                    // The board's session is created on demand and reused, so values set here are
                    // still present when OnDialogBoardClosing receives it.
                    this.Session = new BoardSession();
                }

                this.Session.SetData("CURRENT_DATE", currentDate);
                this.OpenDialogBoard("noteCalendar.board", this.Session);
            }
        }

        private void NoteCanvas_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // ダストボックスを開く
            if (this.NoteCanvas.GestureEnable)
            {
                // The dust box opens only in gesture (edit) mode. The current noteInfo, possibly
                // null for an unsaved note, is handed over as an object.
                if (this.Session == null)
                {
                    this.Session = new BoardSession();
                }

                this.Session.SetDataObject("SESSION_DUST_INFO", this.noteInfo);
                this.OpenDialogBoard("dustBoxBoard.board", this.Session);
            }
        }

        /// <summary>
        /// 編集初期化処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント</param>
        private void ClearButton_Click(object sender, EventArgs e)
        {
            this.NoteCanvas.Reset();
            this.SetInkPen();
        }

        /// <summary>
        /// ペン操作し始めた時にデータ更新フラグを立てる
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">アーグズ</param>
        private void NoteCanvas_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a press in ink mode marks the note as modified. Erasing, marking and gesture
            // presses leave the flag unchanged.
            if (this.NoteCanvas.PenMode == InkCanvasControl.PenModeType.Ink)
            {
                if (!this.isNessesarySaveDate)
                {
                    this.isNessesarySaveDate = true;
                }
            }
        }

        /// <summary>
        /// 子ダイアログを閉じた時の挙動
        /// </summary>
        /// <param name="result">ダイアログの結果</param>
        public override void OnDialogBoardClosing(DialogResult result, BoardSession session)
        {
            // ごみ箱から呼ばれていた場合は現在表示しているデータを削除して、新規作成の状態にする
            if (session != null && session.GetData("FROM_DUST_BOARD") != null)
            {
                // The marker is removed so that a later dialog return is not mistaken for a
                // dust-box return.
                session.Remove("FROM_DUST_BOARD");
                if (result == DialogResult.OK)
                {
                    // With OK from the dust box, the displayed note is dropped and the board
                    // resets to an unsaved blank note.
                    this.NoteCanvas.Reset();
                    this.LabelTitle.Text = "";

                    // 新規状態にする
                    this.noteInfo = null;

                    this.SetInkPen();
                }
            }
            else
            {
                // The calendar signals a chosen note by putting both an id and a title into the
                // session.
                if (session != null && session.GetData("FROM_CALENDAR_FILE_ID") != null && session.GetData("FROM_CALENDAR_FILE_TITLE") != null)
                {
                    try
                    {
                        string calendarId = session.GetData("FROM_CALENDAR_FILE_ID");
                        session.Remove("FROM_CALENDAR_FILE_ID");

                        string dbDirPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), DB_DIR_PATH);
                        string dbPath = System.IO.Path.Combine(dbDirPath, DB_FILE_NAME);
                        NoteDataManager noteDataMan = new NoteDataManager(dbPath);
                        // If the id finds no note, noteInfo becomes null and an exception follows
                        // at the latest when the Title is read, so the catch below handles it.
                        noteInfo = noteDataMan.GetDataById(calendarId);

                        this.NoteCanvas.Enabled = false;
                        this.NoteCanvas.LoadInk(this.GetInkFilePath(this.noteInfo));
                        this.NoteCanvas.Enabled = true;
                        this.LabelTitle.Text = noteInfo.Title;
                        // A note just opened from the calendar starts out as saved.
                        this.isNessesarySaveDate = false;

                    }
                    catch (Exception)
                    {
                        // 読み込めなかったノートは開かず、新規の状態にして知らせる
                        this.NoteCanvas.Reset();
                        // Re-enables the canvas in case the failure happened while it was disabled
                        // during loading.
                        this.NoteCanvas.Enabled = true;
                        this.LabelTitle.Text = "";
                        this.noteInfo = null;
                        MessageBox.Show(this, "ノートを読み込めませんでした。", "ノートを開く", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    // Opening a note forces the board back into draw mode with the overview
                    // hidden.
                    if (this.ModeEditButton.Checked)
                    {
                        this.ModeEditButton.Checked = false;
                        this.SetInkPen();
                        this.ScaleModel.Visible = false;
                    }
                }

                // 検索エンジンの設定を更新する
                this.SetSearchEngine();
            }

            // The engine settings are re-read on every non-dust-box return, so edits made in other
            // boards take effect. The base handler runs last.
            base.OnDialogBoardClosing(result, session);
        }

        /// <summary>
        /// 現在の描画を消して新規に表示する
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント</param>
        private void NewButton_Click(object sender, EventArgs e)
        {
            // Stays true if there is nothing to save or the user declines. Only a cancelled save
            // dialog stops the reset.
            bool isSaveOk = true;

            // 書いたものがある場合は保存するか確認する
            if (this.isNessesarySaveDate && this.NoteCanvas.StrokeCount > 0)
            {
                DialogResult quesResult = MessageBox.Show(this, "書いたノートデータを保存しますか？", "データ保存確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (quesResult == DialogResult.Yes)
                {
                    isSaveOk = this.SaveInkData();
                }
            }

            // 保存できなかった場合はこの後の処理を続けない
            if (!isSaveOk)
            {
                return;
            }

            //新規にする
            this.NoteCanvas.Reset();
            // Clearing noteInfo makes the next save take the insert branch of SaveInkData with a
            // new id.
            this.noteInfo = null; // 新規状態にする
            this.LabelTitle.Text = string.Empty;

            if (this.SearchPenButton.Checked)
            {
                this.SearchPenButton.Checked = false;
            }
            else if (this.DictionaryPenButton.Checked)
            {
                this.DictionaryPenButton.Checked = false;
            }

            this.SetInkPen();
            // The blank note counts as saved until the first ink stroke sets the flag again.
            this.isNessesarySaveDate = false;
        }

        /// <summary>
        /// 画面いっぱいにキャンバスを表示するか
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">データ</param>
        private void NoteCanvasMenuScreenSize_Click(object sender, EventArgs e)
        {
            // 現在のキャンバスの表示状態と異なる場合は変更する
            if (this.NoteCanvas.Parent.Equals(this))
            {
                // Full screen moves the canvas into the grandparent control. Without two ancestor
                // levels the click does nothing.
                if (this.Parent != null && this.Parent.Parent != null)
                {
                    this.canvasLocation = this.NoteCanvas.Location;
                    this.canvasSize = this.NoteCanvas.Size;
                    this.canvasMode = this.NoteCanvasMenuScreenSize.Text;
                    // Stores the scale model's offset from the canvas bottom as a negative Y. For
                    // example, 446 - 568 = -122. After resizing to height H, the scale model sits
                    // at H - 122, the same distance from the bottom edge.
                    this.canvasScaleBottomLocation = new Point(this.ScaleModel.Location.X, this.ScaleModel.Location.Y - this.NoteCanvas.Size.Height);

                    this.NoteCanvasMenuScreenSize.Text = "通常表示";

                    // The scale model is a child of the canvas, so it moves along with the canvas.
                    this.NoteCanvas.Parent = this.Parent.Parent;
                    this.NoteCanvas.Location = Point.Empty;
                    this.NoteCanvas.Size = this.Parent.Parent.Size;
                    
                    this.ScaleModel.Location = new Point(this.canvasScaleBottomLocation.X, this.NoteCanvas.Size.Height + this.canvasScaleBottomLocation.Y);
                    this.ScaleModel.DrawOutLine(this.scaleModelZoom, this.scaleModelPoint);
                    this.NoteCanvas.BringToFront();
                }
            }
            else
            {
                
                // Restores the saved menu text, location and size. This is only valid after the
                // full-screen branch above has stored them.
                this.NoteCanvasMenuScreenSize.Text = this.canvasMode;

                this.NoteCanvas.Parent = this;
                this.NoteCanvas.Location = this.canvasLocation;
                this.NoteCanvas.Size = this.canvasSize;

                this.NoteCanvas.BringToFront();
                this.ScaleModel.Location = new Point(this.canvasScaleBottomLocation.X, this.NoteCanvas.Size.Height + this.canvasScaleBottomLocation.Y);
                this.ScaleModel.DrawOutLine(this.scaleModelZoom, this.scaleModelPoint);
            }
        }

        /// <summary>
        /// 画面編集モードを切り替える
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">データ</param>
        private void NoteCanvasMenuEditMode_Click(object sender, EventArgs e)
        {
            if (this.ModeDrawButton.Checked)
            {
                this.ModeEditButton.Checked = true;
            }
            else if (this.ModeEditButton.Checked)
            {
                this.ModeDrawButton.Checked = true;
            }
        }

        #endregion

        /// <summary>
        /// ブラウザ表示に使用するURLを取得します
        /// </summary>
        /// <param name="baseUrl">ベースURL</param>
        /// <param name="searchWord">検索ワード</param>
        /// <returns>取得されたURL</returns>
        private string GetSearchUrl(string baseUrl, string searchWord)
        {
            // UTF-8 is the fixed charset for both engines.
            return this.GetSearchUrl(baseUrl, searchWord, "utf-8");
        }

        /// <summary>
        /// ブラウザ表示に使用するURLを取得します
        /// </summary>
        /// <param name="baseUrl">ベースURL</param>
        /// <param name="searchWord">検索ワード</param>
        /// <param name="charset">使用する文字セット</param>
        /// <returns>取得されたURL</returns>
        private string GetSearchUrl(string baseUrl, string searchWord, string charset)
        {
            Encoding enc = Encoding.GetEncoding(charset);
            // Spaces are encoded as "+" and non-ASCII characters as %XX bytes. For example, "ink
            // pen" becomes "ink+pen".
            string urlEncodingWord = System.Web.HttpUtility.UrlEncode(searchWord, enc);

            // Replaces every "{searchTerms}" placeholder. A template without the placeholder is
            // returned unchanged.
            return baseUrl.Replace("{searchTerms}", urlEncodingWord);
        }

        /// <summary>
        /// 通常のペンを設定します
        /// </summary>
        private void SetInkPen()
        {
            // Gesture mode is turned off first, so a pen stroke is never read as a gesture.
            this.NoteCanvas.GestureEnable = false;

            // If checking this toggle re-enters this method via ModeDrawButton_CheckedChanged, the
            // toggle is already checked in the nested call, so the recursion stops there.
            if (!this.ModeDrawButton.Checked)
            {
                this.ModeDrawButton.Checked = true;
            }

            this.NoteCanvas.PenRasterOperation = InkCanvasControl.RasterOperation.CopyPen;
            // Restores the user's last chosen size and color from the pre fields. SetErasePen and
            // SetSearchPen overwrite both on the canvas but never in the fields.
            this.NoteCanvas.PenSize = this.prePenSize;
            this.NoteCanvas.PenShape = InkCanvasControl.PenShapeType.Circle;
            this.NoteCanvas.ForeColor = this.prePenColor;
            // Undoes the light-gray background that SetGestureMode applies.
            this.NoteCanvas.BackColor = (Color)new ColorConverter().ConvertFromString(DEFAULT_NOTE_CANVAS_BACKGROUND_COLOR);
            this.SetCursor(this.LoadResource(typeof(Cursor), "images/cursor_pencil.ico") as Cursor);

            this.NoteCanvas.PenMode = InkCanvasControl.PenModeType.Ink;
            if (this.SearchPenButton.Checked)
            {
                this.SearchPenButton.Checked = false;
            }
            if (this.DictionaryPenButton.Checked)
            {
                this.DictionaryPenButton.Checked = false;
            }
            this.SetModeChangeButtonCaption("編集モードにする");
            this.ScaleModel.Visible = false;

            this.PenButton.Checked = true;
            this.EraserButton.Checked = false;
            this.TopPenButton.Checked = true;
            // Clearing the mode also makes a later marker stroke use the default search branch.
            this.searchMode = SearchMode.None;

            // 上下のボタンはシンプルな方にあわせる
            if (!this.PenButton.Checked)
            {
                this.PenButton.Checked = true;
            }

            if (!this.TopPenButton.Checked)
            {
                this.TopPenButton.Checked = true;
            }

            if (this.EraserButton.Checked)
            {
                this.EraserButton.Checked = false;
            }

            // After this, the shared pen or eraser menu item offers the eraser.
            this.NoteCanvasMenuPenMode.Text = "消しゴム";
        }

        /// <summary>
        /// 消しゴムを設定します
        /// </summary>
        private void SetErasePen()
        {
            this.NoteCanvas.GestureEnable = false;
            this.NoteCanvas.PenMode = InkCanvasControl.PenModeType.Erase;
            // The eraser uses a fixed 100x100 size. prePenSize is left unchanged, so returning to
            // ink restores the user's width.
            this.NoteCanvas.PenSize = new Size(100, 100);
            this.SetCursor(this.LoadResource(typeof(Cursor), "images/cursor_eraser.ico") as Cursor);

            if (this.SearchPenButton.Checked)
            {
                this.SearchPenButton.Checked = false;
            }

            if (this.DictionaryPenButton.Checked)
            {
                this.DictionaryPenButton.Checked = false;
            }

            if (!this.EraserButton.Checked)
            {
                this.EraserButton.Checked = true;
            }

            if (this.PenButton.Checked)
            {
                this.PenButton.Checked = false;
            }

            if (this.TopPenButton.Checked)
            {
                this.TopPenButton.Checked = false;
            }

            // After this, the menu item offers the way back to the pen.
            this.NoteCanvasMenuPenMode.Text = "ペン";
        }

        /// <summary>
        /// 検索ペンを設定します
        /// </summary>
        /// <param name="penColor">ペンの色</param>
        private void SetSearchPen(Color penColor)
        {
            this.NoteCanvas.GestureEnable = false;
            // MaskPen with a tall rectangle gives a translucent highlighter stroke. The color is
            // passed in and not stored in prePenColor.
            this.NoteCanvas.PenRasterOperation = InkCanvasControl.RasterOperation.MaskPen;
            this.NoteCanvas.PenSize = new Size(150, 500);
            this.NoteCanvas.PenShape = InkCanvasControl.PenShapeType.Rectangle;
            this.NoteCanvas.ForeColor = penColor;
            // A stroke made in Marker mode is what the canvas passes to NoteCanvas_Marking for
            // recognition and search.
            this.NoteCanvas.PenMode = InkCanvasControl.PenModeType.Marker;
            this.SetModeChangeButtonCaption("編集モードにする");
        }

        /// <summary>
        /// ジェスチャモードをセットします
        /// </summary>
        private void SetGestureMode()
        {
            this.SetModeChangeButtonCaption("描画モードにする");
            this.SetCursor(Cursors.Hand);
            // The gray background is the visual cue for gesture mode. SetInkPen sets it back to
            // the default color.
            this.NoteCanvas.BackColor = Color.LightGray;
            this.NoteCanvas.GestureEnable = true;
        }

        /// <summary>
        /// カーソルを設定します
        /// </summary>
        /// <param name="cursor">使用するカーソル</param>
        private void SetCursor(Cursor cursor)
        {
            // Exceptions from assigning PenCursor, such as for a null cursor, are swallowed so
            // that the loop below still runs.
            try
            {
                this.NoteCanvas.PenCursor = cursor;
            }
            catch
            {
            }

            // Only the board's direct children get the cursor. Controls nested inside the panels
            // are not set here.
            foreach (Control c in this.Controls)
            {
                c.Cursor = cursor;
            }
        }

        /// <summary>
        /// キャンバスの初期化
        /// </summary>
        private void InitializeCanvas()
        {
            // The label shows today's date for a new note. OnLoad overwrites it with a loaded
            // note's creation date.
            this.DateLabel.Text = DateTime.Now.ToString("yyyy.MM.dd");

            // 前回使用したノートデータがあればロードする
            this.inkFilePath = this.GetRecentNote();
        }

        /// <summary>
        /// 前回使用したノートを取得する
        /// </summary>
        /// <returns>ファイルパス</returns>
        private string GetRecentNote()
        {
            string dataDir = GetDataDir();

            // ディレクトリが無い場合は作成して終わる
            if( !System.IO.Directory.Exists( dataDir ) )
            {
                // On first use the data directory is created so that later saves find it.
                System.IO.Directory.CreateDirectory(dataDir);
                return null;
            }

            // ノートデータ格納ディレクトリになっているサブディレクトリをチェックする
            string[] rootDirs = System.IO.Directory.GetDirectories(this.GetDataDir());

            foreach (string rootDir in rootDirs)
            {
                string[] inkFiles = System.IO.Directory.GetFiles(rootDir);

                foreach (string inkFile in inkFiles)
                {
                }
            }

            return null;
        }

        /// <summary>
        /// データ保存ディレクトリを取得する
        /// </summary>
        /// <returns>ディレクトリ</returns>
        private string GetDataDir()
        {
            // Every database and ink path in this board is rooted here, under the roaming
            // application-data folder.
            return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), DB_DIR_PATH);
        }

        /// <summary>
        /// 編集モード切り替えボタンの文言を指定された状態にする
        /// </summary>
        /// <param name="caption">文言</param>
        private void SetModeChangeButtonCaption(string caption)
        {
            // The toggle's text and the context-menu item always get the same caption.
            this.ModeEditButton.Text = caption;
            this.NoteCanvasMenuEditMode.Text = caption;
        }

        /// <summary>
        /// 検索エンジンの初期設定を行います
        /// </summary>
        private void SetSearchEngine()
        {
            // The "innovator" configuration is shared with other code, so engine templates edited
            // elsewhere are picked up on the next call.
            UserConfig config = new UserConfig("innovator");

            // 識別子がないか、値が空文字の場合はデフォルトのものを設定する
            this.searchEngine = config.GetConfig("SEARCH_ENGINE_SETTING");
            // Only a missing key (null) is replaced and written back. An empty stored value is
            // kept as it is.
            if (this.searchEngine == null)
            {
                this.searchEngine = DEFAULT_SEARCH_ENGINE;
                config.SetConfig("SEARCH_ENGINE_SETTING", this.searchEngine);                
            }

            this.dictionaryEngine = config.GetConfig("DICTIONARY_ENGINE_SETTING");
            if (this.dictionaryEngine == null)
            {
                this.dictionaryEngine = DEFAULT_DICTIONARY_ENGINE;
                config.SetConfig("DICTIONARY_ENGINE_SETTING", this.dictionaryEngine);
            }

            // 変更できるように更新がある場合はファイルに保存する
            if (config.IsModified)
            {
                // Writes to storage only if a default was actually filled in.
                config.Save();
            }
        }

        /// <summary>
        /// ノートのInkファイルパスを取得する
        /// </summary>
        /// <param name="info">ノート情報</param>
        /// <returns>Inkファイルパス</returns>
        private string GetInkFilePath(NoteDataInfo info)
        {
            if (info == null)
            {
                // A null note gives a null path, so callers with an unsaved note get no path.
                return null;
            }

            string dataDirPath = this.GetDataDir();
            string insertDir = info.CreateDate.ToString("yyyyMM");
            insertDir = System.IO.Path.Combine(dataDirPath, insertDir);
            // Creating the month folder here means the returned path's folder exists before
            // SaveInk or LoadInk is called.
            System.IO.Directory.CreateDirectory(insertDir);
            return System.IO.Path.Combine(insertDir, info.Id);
        }
    }
}
