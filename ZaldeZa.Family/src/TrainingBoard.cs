/*
 * Runs the handwriting practice board, where one character at a time is shown as the example in
 * WriteArea and each recognized character raises WriteArea.Success. The mode comes from the
 * WRITING_TRAINING_MODE user setting or a mode button, and SetMode either loads and shuffles a
 * question list for "jp", "en" or "handmaid", or prepares the FREE_WORD text for "free".
 * SetModeJP_EN picks a question and resets wordPosition. Success then walks questionWord one
 * character at a time until it ends with the answer image and animation, or, in free mode, with
 * the collected character images and an optional mail button. The fields mode, questionWord,
 * wordPosition, questionList and currentQuestionIndex are shared by these handlers, so SetMode has
 * to run at Load before Success or OnDialogBoardClosing read mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Media;
using System.IO;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Drawing.Imaging;
using ZaldeZa.Core;

namespace ZaldeZa.Family
{
    /// <summary>
    /// 書き方練習のボード。
    /// </summary>
    public partial class TrainingBoard : Board
    {
        /// <summary>
        /// Folder name used twice: under Config.RootPath to find the question XML files, and as the
        /// prefix of each question's image resource path in SetModeJP_EN.
        /// </summary>
        private const string PATH_QUESTION = "questions";
        private const float MAIL_WIDTH_LIMIT = 320F;
        private const float MAIL_HEIGHT_LIMIT = 240F;
        /// <summary>
        /// Starting word; SetModeFreeWord replaces it only when FREE_WORD holds a non-empty value,
        /// so otherwise free mode writes whatever word is held here.
        /// </summary>
        private string questionWord = "はじめまして";
        private List<TrainingQuestionInfo> questionList = new List<TrainingQuestionInfo>();

        /// <summary>
        /// ロガ。
        /// </summary>
        private Logger log = Logger.GetLogger("ZaldeZa.Family");

        /// <summary>
        /// 入力中の文字位置
        /// </summary>
        private int wordPosition;

        /// <summary>
        /// 設問モード
        /// </summary>
        private string mode;

        /// <summary>
        /// 現在の設問番号
        /// </summary>
        private int currentQuestionIndex;

        /// <summary>
        /// メール送信用の一時画像パス
        /// </summary>
        private string tempImagePath;

        /// <summary>
        /// 書き方練習のボードクラスのインスタンス化
        /// </summary>
        public TrainingBoard()
        {
            // Control をデザイナーに追加します。
            InitializeComponent();
            // Sets WriteArea's font to match the example text it holds at construction.
            ChangeFont();
        }

        /// <summary>
        /// リセット処理
        /// </summary>
        /// <param name="sender">送り元</param>
        /// <param name="e">送信した値</param>
        protected void Reset(object sender, EventArgs e)
        {
            // Wired to SuccessAnimation.AnimationStop in TrainingBoard_Load, so the animation is
            // hidden once it finishes on its own.
            SuccessAnimation.Stop();
            SuccessAnimation.Visible = false;
        }

        /// <summary>
        /// 次問題を出題する
        /// </summary>
        /// <param name="sender">送り元</param>
        /// <param name="e">送信値</param>
        private void ButtonNextQuestion_Click(object sender, EventArgs e)
        {
            // Cuts short an animation that is still running, so it does not stay over the next
            // question.
            if (SuccessAnimation.Enabled)
            {
                SuccessAnimation.Stop();
                SuccessAnimation.Visible = false;
            }

            // The answer picture stays hidden until every character of the new question has been
            // written.
            this.QuestionImage.Visible = false;

            this.SetModeJP_EN();
            // Repaints the write area so it shows the newly chosen example character.
            this.WriteArea.Refresh();
        }

        /// <summary>
        /// 書き方練習ボードをロードするイベントハンドラ
        /// </summary>
        /// <param name="sender">送り元</param>
        /// <param name="e">送信値</param>
        private void TrainingBoard_Load(object sender, EventArgs e)
        {
            // Both handlers are attached here rather than in the designer; Success drives all
            // progress through a word.
            this.SuccessAnimation.AnimationStop += new EventHandler(Reset);
            this.WriteArea.Success += new EventHandler(Success);
            // Hidden until a free word has been written in full.
            this.ButtonSendMail.Visible = false;

            UserConfig userConfig = new UserConfig("family");
            // A missing setting reaches SetMode as null, which falls back to "jp".
            this.SetMode(userConfig.GetConfig("WRITING_TRAINING_MODE"));
        }

        /// <summary>
        /// 設問モード選択ボタンをクリックするイベントハンドラ
        /// </summary>
        /// <param name="sender">送り元</param>
        /// <param name="e">送信値</param>
        private void ButtonJapaneseMode_Click(object sender, EventArgs e)
        {
            //問題を日本語に変更する
            this.SetModeLabel("jp");
        }

        /// <summary>
        /// 設問モード選択ボタンをクリックするイベントハンドラ
        /// </summary>
        /// <param name="sender">送り元</param>
        /// <param name="e">送信値</param>
        private void ButtonEnglishMode_Click(object sender, EventArgs e)
        {
            //問題を英語に変更する
            this.SetModeLabel("en");
        }

        /// <summary>
        /// 設問モード選択ボタンをクリックするイベントハンドラ
        /// </summary>
        /// <param name="sender">送り元</param>
        /// <param name="e">送信値</param>
        private void ButtonHandmaidMode_Click(object sender, EventArgs e)
        {
            // This mode reads no XML; SetMode builds its list from the jp and en image folders
            // together.
            this.SetModeLabel("handmaid");
        }

        /// <summary>
        /// フリーワードから先生にメール送信
        /// </summary>
        /// <param name="sender">送り元</param>
        /// <param name="e">送信値</param>
        private void ButtonSendMail_Click(object sender, EventArgs e)
        {
            // GetTempFileName creates an empty file and returns its path; that path becomes the
            // JPEG target, and its folder is given to the image manager.
            tempImagePath = Path.GetTempFileName();

            //tempImagePathからフォルダを取り出す
            string folder = Path.GetDirectoryName(tempImagePath);
            DrawImageManagerComponent nc = new DrawImageManagerComponent(folder);

            Image image = this.ImageFreeWord.FreewordImage;

            //フリーワードのキャンバス全体を画像として保存する
            Image saveImage = new Bitmap(ImageFreeWord.Width, ImageFreeWord.Height);
            Graphics saveGraphics = Graphics.FromImage(saveImage);
            saveGraphics.FillRectangle(System.Drawing.Brushes.White, 0, 0, ImageFreeWord.Width, ImageFreeWord.Height);

            // Drawn at the top-left at its own size, with no scaling to the canvas.
            saveGraphics.DrawImage(image, 0, 0);
            saveGraphics.Dispose();
            nc.SaveFormat(saveImage, tempImagePath, ImageFormat.Jpeg);

            // Hidden while the dialog is open; OnDialogBoardClosing decides whether to show it
            // again.
            this.ButtonSendMail.Visible = false;

            //ダイアログのデータ作成
            if (this.Session == null)
            {
                this.Session = new BoardSession();
            }

            // Passes the parent's bounds as "left,top,width,height", e.g. "100,50,1280,725", in
            // the shared session.
            this.Session.SetData("SESSION_RECTANGLE", this.Parent.Left + "," + this.Parent.Top + "," + this.Parent.Width + "," + this.Parent.Height);
            this.Session.SetData("SEND_MAIL_DRAW_PATH", tempImagePath);

            // When this dialog closes, OnDialogBoardClosing runs on this board with the result.
            this.OpenDialogBoard("trainingSendMail.board", this.Session);
        }

        /// <summary>
        /// 戻るボタンのイベント
        /// </summary>
        /// <param name="sender">送り元</param>
        /// <param name="e">送信値</param>
        private void ButtonBack_Click(object sender, EventArgs e)
        {
            this.ChangeBoard("menu.board");
        }

        /// <summary>
        /// Dialog閉じたタイミングで
        /// </summary>
        /// <param name="result">フォームの終了値</param>
        /// <param name="session">共通データ</param>
        public override void OnDialogBoardClosing(DialogResult result, BoardSession session)
        {
            // In free mode the mail button is checked again after any dialog: it shows only when
            // the word is complete and SEND_TRAINING_USER_INDEX is not "0", otherwise it is
            // hidden.
            if (mode.Equals("free"))
            {
                UserConfig userConfig = new UserConfig("family");
                string mail = userConfig.GetConfig("SEND_TRAINING_USER_INDEX");
                if (mail != "0")
                {
                    if (this.questionWord.Length == this.wordPosition && !this.ButtonSendMail.Visible)
                    {
                        ButtonSendMail.Visible = true;
                    }
                }
                else
                {
                    if (ButtonSendMail.Visible)
                    {
                        ButtonSendMail.Visible = false;
                    }
                }
            }
            // On OK the mode is read back from the settings and applied again; SetMode resets the
            // board, so in free mode this also clears the canvas and hides the mail button set
            // just above.
            if (result == DialogResult.OK)
            {
                UserConfig userConfig = new UserConfig("family");
                string newMode = userConfig.GetConfig("WRITING_TRAINING_MODE");
                this.SetMode(newMode);
            }
            base.OnDialogBoardClosing(result, session);
        }

        /// <summary>
        /// モードをセットする
        /// </summary>
        /// <param name="mode">設定ファイルのモード</param>
        private void SetMode(string mode)
        {
            // A null mode means nothing was saved yet; Japanese is the default.
            if (mode == null)
            {
                this.mode = "jp";
            }
            else
            {
                this.mode = mode;
            }

            if (this.mode.Equals("free"))
            {
                //フリーワードモード
                this.TextWordArea.Visible = false;
                this.WriteArea.Enabled = true;
                this.SuccessAnimation.Visible = false;
                this.QuestionImage.Visible = false;
                this.ImageFreeWord.Visible = true;
                // Removes character images collected in an earlier free session.
                this.ImageFreeWord.Clear();
                this.ButtonSendMail.Visible = false;

                this.SetModeFreeWord();
                this.ButtonNextQuestion.Visible = false;
                this.PanelMode.Visible = false;
            }
            else
            {
                //通常モード
                this.TextWordArea.Visible = true;
                this.WriteArea.Enabled = true;
                this.SuccessAnimation.Visible = false;
                this.QuestionImage.Visible = false;
                this.ImageFreeWord.Visible = false;
                this.ButtonSendMail.Visible = false;

                // All three toggles are cleared first, so exactly one branch below sets the active
                // one.
                this.ButtonEnglishMode.Checked = false;
                this.ButtonJapaneseMode.Checked = false;
                this.ButtonHandmaidMode.Checked = false;

                if (this.mode.Equals("en"))
                {
                    this.GetQuestion("questions.en.xml", System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), @"ZaldeZa\Kids\questionImages\en"));
                    this.ButtonEnglishMode.Checked = true;
                }
                else if (this.mode.Equals("handmaid"))
                {
                    // Clears the list first, because GetQuestionImages adds to the list it is
                    // given.
                    this.questionList.Clear();
                    TrainingQuestionInfo.GetQuestionImages(questionList, @"ZaldeZa\Kids\questionImages\jp");
                    TrainingQuestionInfo.GetQuestionImages(questionList, @"ZaldeZa\Kids\questionImages\en");
                    this.ButtonHandmaidMode.Checked = true;
                }
                else
                {
                    this.GetQuestion("questions.jp.xml", System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), @"ZaldeZa\Kids\questionImages\jp"));
                    this.ButtonJapaneseMode.Checked = true;
                }
                // Shuffles by repeatedly removing a random element into a new list, e.g. [A,B,C]
                // with draws 1, 0, 0 gives B, A, C.
                List<TrainingQuestionInfo> list = new List<TrainingQuestionInfo>();
                Random ran = new Random((int)DateTime.Now.Ticks);
                while (questionList.Count > 0)
                {
                    int i = ran.Next(questionList.Count);
                    list.Add(questionList[i]);
                    questionList.RemoveAt(i);
                }

                // Copies the shuffled items back into questionList, which is left empty by the
                // loop above.
                for (int i = 0; i < list.Count; i++)
                {
                    questionList.Add(list[i]);
                }

                this.ButtonNextQuestion.Visible = true;
                this.PanelMode.Visible = true;

                // Shows the first question of the new list.
                this.SetModeJP_EN();
            }
        }

        /// <summary>
        /// 設問を取得する
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="drawImagePath">問題の画像を保持しているフォルダへのパス</param>
        private void GetQuestion(string fileName, string drawImagePath)
        {
            // With no Config the question list is left as it was.
            if (this.Config != null)
            {
                string currentQuestionFolder = System.IO.Path.Combine(this.Config.RootPath, PATH_QUESTION);
                // Replaces the list object with the one loaded from the XML file, then adds images
                // to it from the picture folder.
                this.questionList = TrainingQuestionInfo.Load(System.IO.Path.Combine(currentQuestionFolder, fileName));

                //問題の画像を読み込む(drawImagePath)。
                TrainingQuestionInfo.GetQuestionImages(questionList, drawImagePath);
            }
        }

        /// <summary>
        /// 日本語用の設問。
        /// </summary>
        private void SetModeJP_EN()
        {
            // A random index is taken; if it matches the current one it is moved forward by one
            // and wraps, e.g. with 5 questions a repeat of 2 becomes 3 and a repeat of 4 becomes
            // 0.
            int i = GetQuestionIndex();
            if (this.currentQuestionIndex != i)
            {
                this.currentQuestionIndex = i;
            }
            else
            {
                this.currentQuestionIndex++;
                if (this.currentQuestionIndex >= this.questionList.Count)
                {
                    this.currentQuestionIndex = 0;
                }
            }

            // With no questions both text areas are emptied and nothing further is set.
            if (this.questionList == null || this.questionList.Count == 0)
            {
                this.TextWordArea.Text = "";
                this.WriteArea.ExampleText = "";
                return;
            }
            this.questionWord = this.questionList[this.currentQuestionIndex].Word;

            this.wordPosition = 0;
            this.TextWordArea.Text = this.questionWord;
            // The example always starts at the word's first character; Success moves it forward.
            this.WriteArea.ExampleText = this.questionWord.Substring(0, 1);
            this.WriteArea.Enabled = true;

            Image image = null;
            // The image path is relative to the questions folder and is loaded through
            // LoadResource.
            string path = Path.Combine(TrainingBoard.PATH_QUESTION, this.questionList[this.currentQuestionIndex].ImagePath);
            try
            {
                image = this.LoadResource(typeof(Image), path) as Image;
            }
            catch (Exception exc)
            {
                // A failed load is only logged; the board stays usable without the picture.
                this.log.Warn("かきかた練習の画像が取得できませんでした。ファイル名:[" + path + "]"+ exc.Message);
            }
            // When no image is loaded, QuestionImage keeps the picture it already held.
            if (image != null)
            {
                this.QuestionImage.Image = image;
            }
        }

        /// <summary>
        /// 問題を決める。
        /// </summary>
        /// <returns>問題</returns>
        private int GetQuestionIndex()
        {
            // Returns a value from 0 up to Count minus one, and 0 when the list is empty.
            Random ran = new Random();
            return ran.Next(0, this.questionList.Count);
        }

        /// <summary>
        /// フリーワード用の設問。
        /// </summary>
        private void SetModeFreeWord()
        {
            //入力させる言葉
            UserConfig userConfig = new UserConfig("family");
            // The text the child should write in free mode.
            string freeWord = userConfig.GetConfig("FREE_WORD");

            if (freeWord != null && !freeWord.Equals(""))
            {
                //空白を削除
                Regex regRemoveBlank = new Regex("\\s");
                // Removes every whitespace character, e.g. "ぼく の なまえ" becomes "ぼくのなまえ", so spaces
                // never become characters to write.
                questionWord = regRemoveBlank.Replace(freeWord, "");
            }

            this.wordPosition = 0;
            this.WriteArea.ExampleText = questionWord.Substring(0, 1);
            // Matches the font to the first example character.
            ChangeFont();
        }

        /// <summary>
        /// 一文字認識成功時に呼ばれる
        /// </summary>
        /// <param name="sender">送り元</param>
        /// <param name="e">送信値</param>
        private void Success(object sender, EventArgs e)
        {
            // In question modes the shown word reveals one more character for each correct one.
            if (!mode.Equals("free"))
            {
                //かきかた練習は表示ワードが増えるアルゴリズムです
                TextWordArea.WriteNextWord();
            }
            // Counts the character just recognized; when it equals questionWord's length the word
            // is done.
            this.wordPosition++;

            //全文字認識
            if (this.questionWord.Length == this.wordPosition)
            {
                if (mode.Equals("free"))
                {
                    // The last character's image is added before the write area is cleared and
                    // disabled.
                    SetFreeWord();
                    WriteArea.ExampleText = "";
                    this.WriteArea.Enabled = false;

                    UserConfig userConfig = new UserConfig("family");
                    string mail = userConfig.GetConfig("SEND_TRAINING_USER_INDEX");
                    // A value of "0" here keeps the mail button hidden.
                    if (mail != "0")
                    {
                        ButtonSendMail.Visible = true;
                    }
                }
                else
                {
                    // Writing is disabled until the next question is chosen.
                    WriteArea.ExampleText = "";
                    this.WriteArea.Enabled = false;

                    //アニメーションを表示
                    //正解の写真を画像表示
                    this.QuestionImage.Visible = true;
                    this.SuccessAnimation.Visible = true;
                    // When the animation stops, Reset hides it again.
                    this.SuccessAnimation.Start();
                }

                return;
            }
            else
            {
                if (mode.Equals("free"))
                {
                    // Each recognized free-mode character is appended to the free-word canvas.
                    SetFreeWord();
                }
                // Next example character, e.g. for "ねこ" after one success wordPosition is 1 and
                // the example becomes "こ".
                WriteArea.ExampleText = this.questionWord.Substring(this.wordPosition, 1);
                ChangeFont();
            }
        }

        /// <summary>
        ///  フォントを変更する
        /// </summary>
        private void ChangeFont()
        {
            // Both half-width and full-width "g" become ASCII "g" drawn in Arial; every other
            // character uses the Gothic font, whose name holds a full-width space.
            if (WriteArea.ExampleText == "g" || WriteArea.ExampleText == "ｇ")
            {
                WriteArea.ExampleText = "g";
                WriteArea.Font = new Font("Arial", 9f);
            }
            else
            {
                WriteArea.Font = new Font("ＭＳ\u3000ゴシック", 9f);
            }
        }

        /// <summary>
        /// フリーワードを入力した画面をフリーワードエリアにセットする
        /// </summary>
        private void SetFreeWord()
        {
            // Takes the write area's current drawing, which holds the character just recognized.
            Image image = WriteArea.Image;
            ImageFreeWord.AddImage(image);
        }

        /// <summary>
        /// モードを選択状態にするメソッド
        /// </summary>
        /// <param name="mode">キー</param>
        private void SetModeLabel(string mode)
        {
            UserConfig userConfig = new UserConfig("family");
            // The mode is applied first, then saved, so the next Load starts in the same mode.
            this.SetMode(mode);
            userConfig.SetConfig("WRITING_TRAINING_MODE", mode);
            userConfig.Save();
        }
    }
}
