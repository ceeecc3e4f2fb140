/*
 * A WinForms user control that hosts a skinned board. On load and on every resize it picks a skin
 * for the screen size in Config, loads that skin's background image, and applies the skin's
 * property strings to named child controls anywhere in its tree. Each string becomes a typed value
 * through the ResourceLoader list built in the constructor, or through enum parsing. While this
 * runs, the board is hidden and marked opaque, and a temporary panel showing the background covers
 * it. ChangeBoard, OpenDialogBoard and Close only raise events for a host to act on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZaldeZa.Core
{
    /// <summary>
    /// ZaldeZaのタッチパネルアプリケーション用のボードコントロールを表します
    /// </summary>
    [ToolboxItem(false)]
    public class Board : UserControl
    {
        /// <summary>
        /// Property and background load failures are written here as warnings instead of being
        /// thrown, so one bad skin entry does not stop the rest of the board from loading.
        /// </summary>
        internal Logger log = Logger.GetLogger("ZaldeZa.Core");

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// ボード変更要求イベントのハンドラを表します
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントのデータを格納している ChangeBoardRequestArgs</param>
        public delegate void BoardChangeEventHandler(object sender, ChangeBoardRequestArgs e);
        /// <summary>
        /// Backing delegate for RequestChange; the custom add and remove accessors lock on this
        /// instance, so concurrent subscribe and unsubscribe calls do not lose handlers.
        /// </summary>
        private BoardChangeEventHandler BoardChangeEvent = null;
        /// <summary>
        /// ボード変更が要求されるときに発生します
        /// </summary>
        public event BoardChangeEventHandler RequestChange
        {
            add
            {
                lock (this) { BoardChangeEvent += value; }
            }
            remove
            {
                lock (this) { BoardChangeEvent -= value; }
            }
        }

        /// <summary>
        /// ボード変更要求イベントを発生させます
        /// </summary>
        /// <param name="e">開いているボードの設定、前回ボード状態、および戻り値を格納している ChangeBoardRequestArgs</param>
        protected virtual void OnRequestChange(ChangeBoardRequestArgs e)
        {
            // Handlers run synchronously on the caller's thread, so they have finished before
            // ChangeBoard goes on to dispose this board.
            if (BoardChangeEvent != null) BoardChangeEvent(this, e);
        }

        /// <summary>
        /// モーダルボードの表示要求イベントのハンドラを表します
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータを格納している OpenDialogBoardRequestArgs</param>
        public delegate void DialogBoardOpenEventHandler(object sender, OpenDialogBoardRequestArgs e);
        /// <summary>
        /// Backing delegate for RequestDialogBoardOpen, guarded by the same lock-on-this pattern as
        /// the other events.
        /// </summary>
        private DialogBoardOpenEventHandler DialogBoardOpenEvent = null;
        /// <summary>
        /// モーダルボードの表示が要求されるときに発生します
        /// </summary>
        public event DialogBoardOpenEventHandler RequestDialogBoardOpen
        {
            add
            {
                lock (this) { DialogBoardOpenEvent += value; }
            }
            remove
            {
                lock (this) { DialogBoardOpenEvent -= value; }
            }
        }

        /// <summary>
        /// モーダルボードの表示要求イベントを発生させます
        /// </summary>
        /// <param name="e">モーダルボードの設定と入力状態を格納している OpenDialogBoardRequestArgs</param>
        protected virtual void OnRequestDialogBoardOpen(OpenDialogBoardRequestArgs e)
        {
            // With no subscriber the request is dropped silently and no dialog board appears.
            if (DialogBoardOpenEvent != null) DialogBoardOpenEvent(this, e);
        }

        /// <summary>
        /// ボードのクローズイベントのハンドラを表します
        /// </summary>
        public delegate void BoardCloseEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Backing delegate for Closing, guarded by the same lock-on-this pattern as the other
        /// events.
        /// </summary>
        private BoardCloseEventHandler BoardCloseEvent = null;
        /// <summary>
        /// ボードのクローズが要求されるときに発生します
        /// </summary>
        public event BoardCloseEventHandler Closing
        {
            add
            {
                lock (this) { BoardCloseEvent += value; }
            }
            remove
            {
                lock (this) { BoardCloseEvent -= value; }
            }
        }

        /// <summary>
        /// ボードのクローズ要求イベントを発生させます
        /// </summary>
        /// <param name="e">イベントデータを格納している EventArgs</param>
        protected virtual void OnClosing(EventArgs e)
        {
            if (BoardCloseEvent != null) BoardCloseEvent(this, e);
        }

        /// <summary>
        /// 使用するボードコンフィグ情報を取得または設定します
        /// </summary>
        public ZaldeZa.Core.BoardConfig Config { get; set; }

        /// <summary>
        /// 親ボードであるときの保持情報
        /// </summary>
        public BoardSession Session { get; set; }

        /// <summary>
        /// 戻り値を取得または設定します
        /// </summary>
        public DialogResult DialogResult { get; set; }

        /// <summary>
        /// サポートしているリソースローダのインスタンスをリストで取得します
        /// </summary>
        public List<ResourceLoader> SupportResourceList { get; set; }

        /// <summary>
        /// アプリケーション名を取得します
        /// </summary>
        public string ApplicationName
        {
            // Walks two levels up; for a board placed in a panel inside a form, this returns the
            // form's caption. It returns null when the board has fewer than two ancestors.
            get
            {
                if (this.Parent != null && this.Parent.Parent != null)
                {
                    return this.Parent.Parent.Text;
                }
                return null;
            }
        }
        
        /// <summary>
        /// 新しいインスタンスを初期化します
        /// </summary>
        public Board()
        {            
            InitializeComponent();
            // This style lets BackColor be set to Color.Transparent, which OnPaintBackground
            // checks for.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.DialogResult = DialogResult.None;
            // Order matters: LoadResource and SetCustomProperty use the first loader whose
            // ResourceType list contains the requested type, so an earlier loader wins if two
            // claim the same type.
            SupportResourceList = new List<ResourceLoader>();
            SupportResourceList.Add(new ImageResourceLoader());
            SupportResourceList.Add(new IntegerResourceLoader());
            SupportResourceList.Add(new StringResourceLoader());
            SupportResourceList.Add(new ColorResourceLoader());
            SupportResourceList.Add(new SoundResourceLoader());
            SupportResourceList.Add(new FontResourceLoader());
            SupportResourceList.Add(new AnimationImageResourceLoader());
            SupportResourceList.Add(new CursorResourceLoader());
            SupportResourceList.Add(new IconResourceLoader());
            SupportResourceList.Add(new PointResourceLoader());
            SupportResourceList.Add(new SizeResourceLoader());
        }

        /// <summary>
        /// Designer-style defaults: double buffering to cut flicker, validation turned off, and a
        /// 640x480 starting size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Board
            // 
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.CausesValidation = false;
            this.DoubleBuffered = true;
            this.Name = "Board";
            this.Size = new System.Drawing.Size(640, 480);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// ボードコントロールのインスタンスを破棄します
        /// </summary>
        /// <param name="disposing">アンマネージ リソースの解放が必要な場合は true、破棄が完了しているかどうかにかかわらずアンマネージ リソースを解放する場合は false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ボードの変更を要求します
        /// </summary>
        /// <param name="configPath">ボードコンフィグファイルのパス</param>
        /// <param name="session">呼び出し元ボードのセッション情報</param>
        public void ChangeBoard(string configPath, BoardSession session)
        {
            // The request carries the new config path and the caller's session, so a handler can
            // build the next board from them.
            ChangeBoardRequestArgs req = new ChangeBoardRequestArgs();
            req.ConfigPath = configPath;
            req.Session = session;
            this.OnRequestChange(req);

            // The board disposes itself after every handler has returned, so handlers may still
            // read its state during the event. The instance must not be used after this call.
            Dispose(true);
        }

        /// <summary>
        /// ボードの変更を要求します
        /// </summary>
        /// <param name="configPath">ボードコンフィグファイルのパス</param>
        public void ChangeBoard(string configPath)
        {
            // Changes the board without passing session information.
            this.ChangeBoard(configPath, null);
        }

        /// <summary>
        /// ボードコンフィグで指定されたリソースをロードします
        /// </summary>
        /// <param name="type">ロードするリソースの Type</param>
        /// <param name="param">リソースの種類(Image)ならファイル名等</param>
        public object LoadResource(Type type, string param) 
        {
            // A linear search over each loader and each type it lists, using exact Type equality.
            // A derived type therefore matches only if some loader lists that type itself.
            foreach (ResourceLoader loader in SupportResourceList)
            {
                foreach (Type rt in loader.ResourceType)
                {
                    if (rt.Equals(type))
                    {
                        // RootPath is written onto the shared loader instance just before loading,
                        // so relative params resolve against the current config's root.
                        loader.RootPath = Config.RootPath;
                        return loader.Load(param);
                    }
                }
            }
            // Returned when no loader lists the type; callers that cast with "as" end up with
            // null.
            return null;
        }

        /// <summary>
        /// モーダルボードを表示します
        /// </summary>
        /// <param name="configPath">ボードコンフィグファイルのパス</param>
        /// <param name="session">呼ブボード情報</param>
        public void OpenDialogBoard(string configPath, BoardSession session)
        {
            OpenDialogBoardRequestArgs e = new OpenDialogBoardRequestArgs();
            e.ConfigPath = configPath;
            e.Session = session;
            // Only raises the event; opening and showing the modal board is left to the
            // subscriber.
            this.OnRequestDialogBoardOpen(e);
        }

        /// <summary>
        /// ボードをクローズします
        /// </summary>
        public void Close()
        {
            // Close does not hide or dispose the board; it only asks the Closing subscribers to do
            // so.
            this.OnClosing(new EventArgs());
        }

        /// <summary>
        /// 呼び出しボードが閉じた後に呼び出されます
        /// </summary>
        /// <param name="result">結果状態</param>
        /// <param name="session">呼び出し時に受け取ったセッション情報</param>
        public virtual void OnDialogBoardClosing(DialogResult result, BoardSession session)
        {
        }

        /// <summary>
        /// コントロールのプロパティをフレームワークに合わせて設定処理を行います
        /// </summary>
        /// <param name="partControl">設定するコントロールのインスタンス</param>
        /// <param name="typeControl">設定するコントロールのType</param>
        /// <param name="propertyName">設定するプロパティ名</param>
        /// <param name="value">設定する値</param>
        protected void SetCustomProperty(Control partControl, Type typeControl, string propertyName, string value)
        {
            // The property is looked up by exact name, so an unknown name leaves the control
            // unchanged without any log entry.
            System.Reflection.PropertyInfo target = typeControl.GetProperty(propertyName);
            if (target != null)
            {
                foreach (ResourceLoader loader in SupportResourceList)
                {
                    foreach (Type rt in loader.ResourceType)
                    {
                        // A property whose type matches one listed by a loader is filled from that
                        // loader's Load result for the raw string.
                        if (target.PropertyType.Equals(rt))
                        {
                            loader.RootPath = Config.RootPath;
                            try
                            {
                                // If loading or setting fails, the warning records the control
                                // type, property name and value, and the property keeps its
                                // previous value.
                                target.SetValue(partControl, loader.Load(value), null);
                            }
                            catch (Exception ex)
                            {
                                log.Warn("コントロールのプロパティ設定でエラーが発生しました。"
                                    + " コントロール名:[" + typeControl.Name + "]"
                                    + " プロパティ名:[" + propertyName + "]"
                                    + " 設定値:[" + value + "]"
                                    + " " + ex.Message);
                            }
                            // The method returns after the first matching loader whether or not
                            // the set succeeded, so later loaders are never tried.
                            return;
                        }
                    }
                    // This check sits inside the loader loop. An enum property therefore goes to
                    // EnumConverter as soon as one loader fails to list its type, and later
                    // loaders are not consulted. A property that is neither a listed type nor an
                    // enum is left unchanged.
                    if (target.PropertyType.IsEnum)
                    {
                        EnumConverter converter = new EnumConverter(target.PropertyType);
                        try
                        {
                            // EnumConverter accepts member names and, for flag enums,
                            // comma-separated names such as "Top, Left" for AnchorStyles.
                            target.SetValue(partControl, converter.ConvertFromString(value), null);
                        }
                        catch (Exception ex)
                        {
                            log.Warn("コントロールのプロパティ設定でエラーが発生しました。"
                                + " コントロール名:[" + typeControl.Name + "]"
                                + " プロパティ名:[" + propertyName + "]"
                                + " 設定値:[" + value + "]"
                                + " " + ex.Message);
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// A panel that stretches its background image over its whole area. The board uses it as a
        /// temporary cover while controls are reconfigured.
        /// </summary>
        private class BoardLockControl : Panel
        {
            protected override void OnPaintBackground(PaintEventArgs e)
            {
                if (this.BackgroundImage != null)
                {
                    Rectangle rc = new Rectangle(0, 0, this.Width, this.Height);
                    e.Graphics.DrawImage(this.BackgroundImage, rc);
                    return;
                }
                base.OnPaintBackground(e);
            }
        }

        /// <summary>
        /// OnLoad イベントを発生させます
        /// </summary>
        /// <param name="e">イベントデータを格納している EventArgs</param>
        protected override void OnLoad(EventArgs e)
        {
            // Without Config no skinning happens, but base.OnLoad still runs.
            if (Config != null)
            {
                this.Visible = false;
                // The skin is chosen from the screen size stored in Config, not from the control's
                // current size.
                SkinConfig skin = Config.GetSkinConfig(Config.ScreenWidth, Config.ScreenHeight);             

                // The background is cleared first; if loading fails, the board ends up with no
                // background image.
                this.BackgroundImage = null;

                Image bg = null;
                try
                {
                    // The "as" cast yields null when no loader handles Image or the loader returns
                    // some other type.
                    bg = LoadResource(typeof(Image), skin.BackgroundImage) as Image;
                }
                catch (Exception ex)
                {
                    log.Warn("背景イメージのロードに失敗しました。"
                     + " ファイル名:[" + skin.BackgroundImage + "]"
                     + " " + ex.Message);
                }

                // The cover matches the board's size and shows the same background. Placed in
                // front, it hides the children while their properties change one by one.
                BoardLockControl lockUi = new BoardLockControl();
                lockUi.Location = new Point(0, 0);
                lockUi.Size = this.Size;
                lockUi.BackgroundImage = bg;
                lockUi.Parent = this;
                lockUi.Visible = true;
                lockUi.BringToFront();

                // While Opaque is set the board skips painting its own background during
                // reconfiguration; the style is turned off again right after the loop.
                this.SetStyle(ControlStyles.Opaque, true);
                foreach (ControlConfig ctrl in skin.ControlConfigs)
                {
                    // Each ControlConfig is matched by name through a recursive search of the
                    // control tree.
                    SetControlConfig(this, ctrl);
                }
                this.SetStyle(ControlStyles.Opaque, false);
                this.Visible = true;
                if (skin != null && bg != null)
                {
                    // The background image is only assigned when one actually loaded.
                    this.BackgroundImage = bg;
                }
                lockUi.Visible = false;

                // The cover is removed and disposed on every pass, so repeated loads and resizes
                // do not pile up panels.
                this.Controls.Remove(lockUi);
                lockUi.Dispose();
                lockUi = null;
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// OnResize イベントを発生させます
        /// </summary>
        /// <param name="e">イベントデータを格納している EventArgs</param>
        protected override void OnResize(EventArgs e)
        {
            // Every size change reruns the full skinning. Config stays null until a caller sets
            // it, so resizes before then do nothing.
            InitializeBoard();
            base.OnResize(e);
        }

        /// <summary>
        /// OnPaintBackground イベントを発生させます
        /// </summary>
        /// <param name="e">イベントデータを格納している PaintEventArgs</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The image is stretched to the board's full size instead of using
            // BackgroundImageLayout.
            if (this.BackgroundImage != null)
            {
                Rectangle rc = new Rectangle(0, 0, this.Width, this.Height);
                e.Graphics.DrawImage(this.BackgroundImage, rc);
                // When BackColor is Transparent, the base background painting also runs, after the
                // image has been drawn.
                if (this.BackColor == Color.Transparent)
                {
                    base.OnPaintBackground(e);
                }
            }
            else
            {
                // With no image, the normal BackColor painting applies.
                base.OnPaintBackground(e);
            }
        }

        /// <summary>
        /// Repeats the OnLoad skinning steps without calling base.OnLoad, so OnResize can reapply
        /// the skin for the new size.
        /// </summary>
        private void InitializeBoard()
        {
            if (Config != null)
            {
                this.Visible = false;
                SkinConfig skin = Config.GetSkinConfig(Config.ScreenWidth, Config.ScreenHeight);

                this.BackgroundImage = null;

                Image bg = null;
                try
                {
                    bg = LoadResource(typeof(Image), skin.BackgroundImage) as Image;
                }
                catch (Exception ex)
                {
                    log.Warn("背景イメージのロードに失敗しました。"
                     + " ファイル名:[" + skin.BackgroundImage + "]"
                     + " " + ex.Message);
                }

                BoardLockControl lockUi = new BoardLockControl();
                lockUi.Location = new Point(0, 0);
                lockUi.Size = this.Size;
                lockUi.BackgroundImage = bg;
                lockUi.Parent = this;
                lockUi.Visible = true;
                lockUi.BringToFront();

                this.SetStyle(ControlStyles.Opaque, true);
                foreach (ControlConfig ctrl in skin.ControlConfigs)
                {
                    SetControlConfig(this, ctrl);
                }
                this.SetStyle(ControlStyles.Opaque, false);
                this.Visible = true;
                if (skin != null && bg != null)
                {
                    this.BackgroundImage = bg;
                }
                lockUi.Visible = false;

                this.Controls.Remove(lockUi);
                lockUi.Dispose();
                lockUi = null;
            }
            
        }
        /// <summary>
        /// A depth-first search for a control by name. ContainsKey only checks direct children; on
        /// a miss, each child is searched in turn. For example, for a control "btnOk" inside panel1
        /// on the board, the board misses, recursion into panel1 finds it, and true is returned.
        /// The first hit stops the search, so only one control with a given name is configured.
        /// </summary>
        private bool SetControlConfig(Control parent, ControlConfig controlConfig)
        {
            if (parent.Controls.ContainsKey(controlConfig.Name))
            {
                Control target = parent.Controls[controlConfig.Name];
                Type type = target.GetType();
                // Layout is suspended so that setting several size or position properties does not
                // re-lay out the control after each one.
                target.SuspendLayout();
                foreach (string prop in controlConfig.Properties.Keys)
                {
                    SetCustomProperty(target, type, prop, controlConfig.Properties[prop]);
                }
                // With false, no immediate layout pass is forced after the properties are applied.
                target.ResumeLayout(false);
                return true;

            }
            else
            {
                foreach (Control ctrl in parent.Controls)
                {
                    if (SetControlConfig(ctrl, controlConfig))
                    {
                        return true;
                    }
                }
            }
            // False means no control with this name exists below parent; callers ignore an
            // unmatched config.
            return false;
        }
    }
}
