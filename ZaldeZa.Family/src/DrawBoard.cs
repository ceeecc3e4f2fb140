/*
 * Runs a Windows Forms drawing board: the user picks a pen type, color and size, or switches to an
 * eraser or magical mode, and each choice is forwarded to the DrawArea control. The picture is
 * saved through DrawImageManagerComponent after each mouse-up outside magical mode, and before
 * leaving, mailing, deleting, editing or printing, so imagePath names the file last saved. The
 * handlers share the remembered pen state (lastPenColor, lastPenType, lastPenSize), the active
 * tool in lastSelectTool, and the color tag that chooses the tool pictures. Other boards are
 * opened as dialogs with a BoardSession, and OnDialogBoardClosing reads their results back,
 * reloads the image, reapplies the hand layout and returns to the pen. DrawBoard_Load must run
 * before any tool handler, because the cursors used by those handlers are built there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using ZaldeZa.Core;


namespace ZaldeZa.Family
{
    /// <summary>
    /// DrawBoard Class
    /// </summary>
    public class DrawBoard : Board
    {
        #region color
        /// <summary>
        /// Red color
        /// </summary>
        private Color RED = Color.Red;
        /// <summary>
        /// Yellow color
        /// </summary>
        private Color YELLOW = Color.Yellow;
       /// <summary>
        /// YellowGreen color
        /// </summary>
        private Color YELLOW_GREEN = Color.YellowGreen;
        /// <summary>
        /// Green color
        /// </summary>
        private Color GREEN = Color.Green;
        /// <summary>
        /// Aqua color
        /// </summary>
        private Color AQUA = Color.Aqua;
        /// <summary>
        /// Blue color
        /// </summary>
        private Color BLUE = Color.Blue;
        /// <summary>
        /// Pink color
        /// </summary>
        private Color PINK = Color.Pink;
        /// <summary>
        /// Beige color
        /// </summary>
        private Color BEIGE = Color.Bisque;
        /// <summary>
        /// Brown color
        /// </summary>
        private Color BROWN = Color.Brown;
        /// <summary>
        /// Black color
        /// </summary>
        private Color BLACK = Color.Black;
        /// <summary>
        /// Gray color
        /// </summary>
        private Color GRAY = Color.Gray;
        /// <summary>
        /// White color
        /// </summary>
        private Color WHITE = Color.Snow;
        #endregion

        #region  private member
        /// <summary>
        /// tag Color
        /// </summary>
        private String tagColor;

         /// <summary>
         /// tag Path
         /// </summary>
        private String tagPath;

        /// <summary>
        /// tag
        /// </summary>
        private String tag;

        /// <summary>
        /// DrawImageManager
        /// </summary>
        private DrawImageManagerComponent drawImageManager;

        /// <summary>
        /// eraserCursor
        /// </summary>
        private Cursor eraserCursor;

        /// <summary>
        /// Ordinary pencilCursor
        /// </summary>
        private Cursor pencilCursor;

        /// <summary>
        /// waterpenCursor
        /// </summary>
        private Cursor waterpenCursor;

        /// <summary>
        /// eraserIcon
        /// </summary>
        private Icon eraserIcon;

        /// <summary>
        /// Ordinary pencilIcon
        /// </summary>
        private Icon pencilIcon;

        /// <summary>
        /// magicIcon
        /// </summary>
        private Icon magicIcon;

        /// <summary>
        /// waterpenIcon
        /// </summary>
        private Icon waterpenIcon;

        /// <summary>
        /// Default magicCursor
        /// </summary>
        private Cursor magicalCursor;

        /// <summary>
        /// Log Area isHidde
        /// </summary>
        private Boolean IsLogArea;

        /// <summary>
        /// Default setting Left Panel Potition
        /// </summary>
        private Int32 leftPanelPotition;
        /// <summary>
        /// Default setting RightPanel Potition
        /// </summary>
        private Int32 rightPanelPotition;

        /// <summary>
        /// dust box file flag.
        /// </summary>
        private Boolean isDustBoxFull;

        /// <summary>
        /// Holds one of the LAST_SELECT_ values. OnDialogBoardClosing uses it to decide whether to
        /// switch back to the pen, and DrawArea_MouseUpEvent skips saving while it equals
        /// LAST_SELECT_MAGICAL.
        /// </summary>
        private int lastSelectTool;
        #endregion

        #region constants

        /// <summary>
        /// Tool codes passed to ButtonVisibilityChange and SetColorImage. They are numbered apart
        /// from the LAST_SELECT_ values, so CHECK_PEN (2) equals LAST_SELECT_ERASER (2) and the two
        /// sets must not be mixed.
        /// </summary>
        private const int CHECK_MAGICALPEN = 0;
        private const int CHECK_ERASER = 1;
        private const int CHECK_PEN = 2;

        /// <summary>
        /// Pen widths written to DrawArea.PenSize. lastPenSize keeps one of them, so the choice
        /// survives a switch to the eraser, which uses ERASER_SIZE instead.
        /// </summary>
        private const int SMALL_PEN_SIZE = 5;
        private const int LARGE_PEN_SIZE = 15;
        /// <summary>
        /// File name prefixes for the tool pictures. SetColorImage builds each resource path as
        /// tagPath + prefix + tagColor + ".png", so a tag "a/,b" with the pencil prefix gives
        /// "a/draw_tool_pencil_b.png".
        /// </summary>
        private const String TOOL_PENCIL_NAME = "draw_tool_pencil_";
        private const String TOOL_SMALL_PENCIL_NAME = "draw_tool_small_pen_";
        private const String TOOL_BRUSH_NAME = "draw_tool_brush_";
        private const String TOOL_PAINT_NAME = "draw_tool_paint_";

        /// <summary>
        /// Width used while the eraser is active. ButtonVisibilityChange pairs it with white paint.
        /// </summary>
        private const int ERASER_SIZE = 40;

        /// <summary>
        /// Values stored in lastSelectTool.
        /// </summary>
        private const int LAST_SELECT_PEN = 0;
        private const int LAST_SELECT_MAGICAL = 1;
        private const int LAST_SELECT_ERASER = 2;
        #endregion

        /// <summary>
        /// The last pen choice, kept apart from DrawArea. The eraser overwrites DrawArea's color,
        /// size and type, and ButtonVisibilityChange(CHECK_PEN) and SetPenProperty copy these
        /// fields back.
        /// </summary>
        private Color lastPenColor = Color.Red;
        private PenType lastPenType = new PencilType();
        private int lastPenSize = LARGE_PEN_SIZE;
        /// <summary>
        /// There is a single instance of each pen type, and the code tells which pen is active by
        /// comparing references with ==. A newly built PencilType put in lastPenType would
        /// therefore be treated as the water pen.
        /// </summary>
        private PenType pencilType = new PencilType();
        private PenType waterPenType = new WaterPenType();

        /// <summary>
        /// Empty until Load finds a saved image or SaveImage stores the path returned by Save.
        /// Printing and the mail, delete and editor dialogs all read it.
        /// </summary>
        private string imagePath = "";
        private string dminantHand = "";

        private Logger log = Logger.GetLogger("ZaldeZa.Family");

        /// <summary>
        /// Default constructor
        /// </summary>
        public DrawBoard()
        {

           // Must come first, because it creates every control the following lines set.
           InitializeComponent();

            // The pencil and red are checked at start, to match the default lastPenColor (red) and
            // the pencil type.
            Pencil.Checked = true;
            RedColor.Checked = true;

            // Replaces the separate PencilType made in the field initializer with pencilType, so
            // the reference checks against pencilType recognise the pencil.
            this.lastPenType = this.pencilType;
            this.lastSelectTool = LAST_SELECT_PEN;

            //WaterPen select panel is hide
            this.WaterPenSizePanel.Visible = false;

            //WaterPen shadow is hide
            this.BrushShadowPanel.Visible = false;
            // The designer adds the size buttons to DrawPanel. Moving them into PenSizePanel makes
            // them hide along with it when the watercolor pen is chosen.
            this.LargePenSize.Parent = this.PenSizePanel;
            this.SmallPenSize.Parent = this.PenSizePanel;

            // Matches the initial lastPenSize of LARGE_PEN_SIZE. The pencil and water size buttons
            // are checked together because the size handlers keep both sets in step.
            this.DrawArea.PenSize = LARGE_PEN_SIZE;
            this.LargePenSize.Checked = true;
            this.LargeWaterPenSize.Checked = true;

            // The full dust box button stays hidden until a closing dialog reports
            // SESSION_IS_DRAW_DELETE as true.
            this.ButtonDustBox.Visible = false;

            // Hands txtLog to DrawArea. The log box and its toggle button then start hidden, and
            // ButtonLog_Click switches the box on and off.
            this.DrawArea.SetTextArea(this.txtLog);

            // Shared by Load, OnDialogBoardClosing and SaveImage for listing, loading and saving
            // images.
            drawImageManager = new DrawImageManagerComponent();

            this.txtLog.Visible = false;
            this.ButtonLog.Visible = false;

            // Autosave hook: each mouse-up on the canvas reaches DrawArea_MouseUpEvent.
            this.DrawArea.MouseUpEvent += new System.EventHandler(this.DrawArea_MouseUpEvent);
        }

        /// <summary>
        /// createBoard
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void DrawBoard_Load(object sender, EventArgs e)
        {

            // Icons are loaded here, not in the constructor, and each cursor below is built from
            // an icon's handle. All four must load before the cursors are created.
            eraserIcon = (Icon)LoadResource(typeof(Icon), "images/draw_icon_eraser.ico");
            pencilIcon = (Icon)LoadResource(typeof(Icon), "images/draw_icon_pencil.ico");

            magicIcon = (Icon)LoadResource(typeof(Icon), "images/draw_icon_magic.ico");

            waterpenIcon = (Icon)LoadResource(typeof(Icon), "images/draw_icon_pen.ico");



            eraserCursor = new Cursor(eraserIcon.Handle);
            pencilCursor = new Cursor(pencilIcon.Handle);
            magicalCursor = new Cursor(magicIcon.Handle);
            waterpenCursor = new Cursor(waterpenIcon.Handle);

            // Runs only after the cursors exist, because it assigns one of them to DrawArea.
            SetPenProperty();


            // Records the designer positions of both panels before SetPanel may swap them. Every
            // later SetPanel call places the panels from these saved values, so repeated calls
            // swap cleanly without drifting.
            leftPanelPotition = this.UtilityPanel.Left;
            rightPanelPotition = this.DrawPanel.Left;
            UserConfig config = new UserConfig("family");
            SetPanel();

            // The red color's tag is the starting source for the tool picture paths used by
            // SetColorImage.
            tag = (string)RedColor.Tag;
            // Opens the last name in the scanned list; a list of three names loads index 2. A null
            // or empty list leaves imagePath empty and the canvas untouched.
            List<string> imageList = drawImageManager.ScanImageNameList();
            if (imageList != null && imageList.Count > 0)
            {
                int lastIndex = imageList.Count-1;
                this.imagePath = imageList[lastIndex];

                Bitmap image = drawImageManager.GetImage(this.imagePath);

                // An image that fails to load leaves a cleared canvas instead of the designer
                // image.
                if (image != null)
                {
                    DrawArea.DrawBaseImage(image);
                }
                else
                {
                    DrawArea.ClearDrawArea();
                }
            }

            // Sets the tag again and then shows the pen picture for the current color.
            tag = (string)RedColor.Tag;
            SetColorImage(CHECK_PEN);
        }

        /// <summary>
        /// dialog board closing
        /// </summary>
        /// <param name="result">dialog result</param>
        /// <param name="session">submit board session</param>
        public override void OnDialogBoardClosing(DialogResult result, BoardSession session)
        {
            // IMAGE_PATH is the path ButtonEditorMode_Click placed in the session, possibly
            // changed by the dialog. The image at that path is reloaded into the canvas, which was
            // cleared before the dialog opened.
            if (session != null && session.GetData("IMAGE_PATH") != null)
            {
                this.imagePath = session.GetData("IMAGE_PATH");
                Bitmap image = drawImageManager.GetImage(this.imagePath);
                if ( image != null)
                {
                    DrawArea.DrawBaseImage(image);
                }
                else
                {
                    DrawArea.ClearDrawArea();
                }
            }

            // Reads the hand and mail settings again, so the panel sides and mail button follow
            // the current configuration.
            SetPanel();


            // If the eraser or magical mode was active when the dialog opened, the board returns
            // to the pen. The cursor set just below is overwritten according to lastPenType.
            if (this.lastSelectTool == LAST_SELECT_MAGICAL || this.lastSelectTool == LAST_SELECT_ERASER)
            {
                this.lastSelectTool = LAST_SELECT_PEN;
                ButtonMagicalPen.Checked = false;
                ButtonEraser.Checked = false;
                ButtonPenImage.Checked = true;
                DrawArea.Cursor = pencilCursor;

                // Copies the remembered color, size and pen type back to DrawArea and updates the
                // tool pictures.
                this.ButtonVisibilityChange(CHECK_PEN);

                if (this.lastPenType == this.pencilType)
                {
                    DrawArea.Cursor = this.pencilCursor;
                }
                else
                {
                    DrawArea.Cursor = this.waterpenCursor;
                }
            }
            else
            {
                // The pen was active: ButtonEditorMode_Click showed the pen or brush button
                // through SetColorImage(-1), and their pictures are cleared here.
                this.ButtonPenImage.BackgroundImage = null;
                this.ButtonBrushImage.BackgroundImage = null;
            }

            // A string that fails TryParse leaves isDustBoxFull false. Only true swaps the empty
            // bin button for the full one; false keeps whichever is already visible.
            if (session != null && session.GetData("SESSION_IS_DRAW_DELETE") != null && Boolean.TryParse(session.GetData("SESSION_IS_DRAW_DELETE"), out this.isDustBoxFull ))
            {
                if ( this.isDustBoxFull )
                {
                    this.ButtonDustBoxEmpty.Visible = false;
                    this.ButtonDustBox.Visible = true;
                }
            }


        
            // Enables the editor button again. ButtonEditorMode_Click disables it so the editor
            // cannot be opened twice while its dialog is up.
            this.ButtonEditorMode.Enabled = true;
        }

        /// <summary>
        /// Origin Mail Send buttton process.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void ButtonMailSend_Click(object sender, EventArgs e)
        {
            // Saves first, so the path passed to the mail dialog names the current picture.
            this.SaveImage();

            // Hides both mail buttons. SetPanel shows the correct one again when the dialog
            // closes.
            this.ButtonMailSend.Visible = false;
            this.ButtonMailSendReverse.Visible = false;
            if (this.Session == null)
            {
                this.Session = new BoardSession();
            }
            // Stores the parent's bounds as "left,top,width,height", for example "10,20,800,600".
            this.Session.SetData("SESSION_RECTANGLE", Parent.Left + "," + Parent.Top + "," + Parent.Width + "," + Parent.Height);
            this.Session.SetData("SEND_MAIL_DRAW_PATH", this.imagePath);
            this.OpenDialogBoard("drawSendMail.board", this.Session);
        }

        /// <summary>
        /// dust box button process.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void ButtonDustBox_Click(object sender, EventArgs e)
        {
            // Saves, then passes the saved path to the delete confirmation dialog as DELETE_PATH.
            // Both bin buttons use this handler.
            this.SaveImage();
            if (this.Session == null)
            {
                this.Session = new BoardSession();
            }
            this.Session.SetData("DELETE_PATH", this.imagePath);
            this.OpenDialogBoard("drawImageDeleteConfirm.board", this.Session);
        }

        /// <summary>
        /// Clicked Rad Color
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void RedColor_Click(object sender, EventArgs e)
        {
            // Each color handler follows the same pattern: it sets the color on DrawArea and in
            // lastPenColor, takes the button's tag for the pictures, then calls SetPenProperty,
            // which also leaves the eraser or magical mode for the pen.
            DrawArea.PenColor = RED;
            this.lastPenColor = RED;
            this.tag = (string)RedColor.Tag;
            this.SetPenProperty();
        }

        /// <summary>
        /// Clicked Yellow Color
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void YellowColor_Click(object sender, EventArgs e)
        {
            DrawArea.PenColor = YELLOW;
            this.lastPenColor = YELLOW;
            this.tag = (string)YellowColor.Tag;
            this.SetPenProperty();
        }

        /// <summary>
        /// Clicked YellowGreen Color
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void YellowgreenColor_Click(object sender, EventArgs e)
        {
            DrawArea.PenColor = YELLOW_GREEN;
            this.lastPenColor = YELLOW_GREEN;
            this.tag = (string)YellowgreenColor.Tag;
            this.SetPenProperty();
        }

        /// <summary>
        /// Clicked Green Color
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void GreenColor_Click(object sender, EventArgs e)
        {
            DrawArea.PenColor = GREEN;
            this.lastPenColor = GREEN;
            this.tag = (string)GreenColor.Tag;
            this.SetPenProperty();
        }

        /// <summary>
        /// Clicked Aqua Color
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void AquaColor_Click(object sender, EventArgs e)
        {
            DrawArea.PenColor = AQUA;
            this.lastPenColor = AQUA;
            this.tag = (string)AquaColor.Tag;
            this.SetPenProperty();
        }

        /// <summary>
        /// Clicked Blue Color
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void BlueColor_Click(object sender, EventArgs e)
        {
            DrawArea.PenColor = BLUE;
            this.lastPenColor = BLUE;
            this.tag = (string)BlueColor.Tag;
            this.SetPenProperty();
        }

        /// <summary>
        /// Clicked Pink Color
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void PinkColor_Click(object sender, EventArgs e)
        {
            DrawArea.PenColor = PINK;
            this.lastPenColor = PINK;
            this.tag = (string)PinkColor.Tag;
            this.SetPenProperty();
        }

        /// <summary>
        /// Clicked Beige Color
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void BeigeColor_Click(object sender, EventArgs e)
        {
            DrawArea.PenColor = BEIGE;
            this.lastPenColor = BEIGE;
            this.tag = (string)BeigeColor.Tag;
            this.SetPenProperty();
        }

        /// <summary>
        /// Clicked Brown Color
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void BrownColor_Click(object sender, EventArgs e)
        {
            DrawArea.PenColor = BROWN;
            this.lastPenColor = BROWN;
            this.tag = (string)BrownColor.Tag;
            this.SetPenProperty();
        }

        /// <summary>
        /// Clicked Black Color
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void BlackColor_Click(object sender, EventArgs e)
        {
            DrawArea.PenColor = BLACK;
            this.lastPenColor = BLACK;
            this.tag = (string)BlackColor.Tag;
            this.SetPenProperty();
        }

        /// <summary>
        /// Clicked Gray Color
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void GrayColor_Click(object sender, EventArgs e)
        {
            DrawArea.PenColor = GRAY;
            this.lastPenColor = GRAY;
            this.tag = (string)GrayColor.Tag;
            this.SetPenProperty();
        }

        /// <summary>
        /// Clicked White Color
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void WhiteColor_Click(object sender, EventArgs e)
        {
            DrawArea.PenColor = WHITE;
            this.lastPenColor = WHITE;
            this.tag = (string)WhiteColor.Tag;
            this.SetPenProperty();
        }

        /// <summary>
        /// Clicked Back Button
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void ButtonBack_Click(object sender, EventArgs e)
        {
            // Saves before disposing DrawArea, because SaveImage reads DrawArea.Image. Only then
            // does it move to the menu board.
            this.SaveImage();
            this.DrawArea.Dispose();
            ChangeBoard("menu.board");
        }

        /// <summary>
        /// Clicked Pencil type
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void Pencil_Click(object sender, EventArgs e)
        {
            // Switches to the pencil: the pencil size panel and pencil shadow are shown and the
            // water ones hidden, and SetPenProperty applies the type and the pencil cursor.
            this.lastPenType = this.pencilType;
            this.PenSizePanel.Visible = true;
            this.WaterPenSizePanel.Visible = false;
            this.PencilShadowPanel.Visible = true;
            this.BrushShadowPanel.Visible = false;
            SetPenProperty();
        }

        /// <summary>
        /// Clicked WaterColor type
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void Watercolor_Click(object sender, EventArgs e)
        {
            // Switches to the water pen: the mirror of Pencil_Click. The size value itself is
            // unchanged, because both size sets share lastPenSize.
            this.lastPenType = this.waterPenType;
            this.PenSizePanel.Visible = false;
            this.WaterPenSizePanel.Visible = true;
            this.PencilShadowPanel.Visible = false;
            this.BrushShadowPanel.Visible = true;
            SetPenProperty();
        }

        /// <summary>
        /// Clicked Large Pen type
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void LargePenSize_Click(object sender, EventArgs e)
        {
            // The chained assignment sets both DrawArea.PenSize and lastPenSize to 15.
            // LargeWaterPenSize also calls this handler, so the pencil and water size checks are
            // always updated together.
            DrawArea.PenSize = this.lastPenSize = LARGE_PEN_SIZE;
            this.LargePenSize.Checked = true;
            this.LargeWaterPenSize.Checked = true;
            this.SmallPenSize.Checked = false;
            this.SmallWaterPenSize.Checked = false;
            SetPenProperty();
        }

        /// <summary>
        /// Clicked Small Pen type
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void SmallPenSize_Click(object sender, EventArgs e)
        {
            // Same as LargePenSize_Click with width 5. SmallWaterPenSize is also wired here.
            DrawArea.PenSize = this.lastPenSize = SMALL_PEN_SIZE;
            this.LargePenSize.Checked = false;
            this.LargeWaterPenSize.Checked = false;
            this.SmallPenSize.Checked = true;
            this.SmallWaterPenSize.Checked = true;
            SetPenProperty();
        }

        /// <summary>
        /// Clicked Eraser type
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void ButtonEraser_Click(object sender, EventArgs e)
        {
            // Sets the eraser cursor. ButtonVisibilityChange then makes DrawArea paint white at
            // ERASER_SIZE and leaves lastPen* unchanged, so the pen can be restored later.
            DrawArea.Cursor = this.eraserCursor;
            this.ButtonVisibilityChange(CHECK_ERASER);
            this.lastSelectTool = LAST_SELECT_ERASER;
        }

        /// <summary>
        /// Clicked Magical type
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void ButtonMagicalPen_Click(object sender, EventArgs e)
        {
            // Magical mode changes only the cursor and DrawArea.isMagicalMode. Color and size
            // remain as they were.
            DrawArea.Cursor = this.magicalCursor;
            this.ButtonVisibilityChange(CHECK_MAGICALPEN);
            this.lastSelectTool = LAST_SELECT_MAGICAL;
        }

        /// <summary>
        /// Pen panel
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void ButtonPenPanel_Click(object sender, EventArgs e)
        {
            // Returns to the pen with the remembered settings.
            SetPenProperty();
        }

        /// <summary>
        /// clicked editor mode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonEditorMode_Click(object sender, EventArgs e)
        {
            // Disabled until OnDialogBoardClosing enables it again.
            this.ButtonEditorMode.Enabled = false;
            this.SaveImage();
            if (this.Session == null)
            {
                this.Session = new BoardSession();
            }
            this.Session.SetData("IMAGE_PATH", this.imagePath);
            this.Session.SetData("SESSION_RECTANGLE", Parent.Left + "," + Parent.Top + "," + Parent.Width + "," + Parent.Height);
            // The canvas is cleared after saving. OnDialogBoardClosing redraws it from IMAGE_PATH.
            DrawArea.ClearDrawArea();

            //Whether selects and closes flick Tool, I acquire setting of the current mode.
            if (this.ButtonMagicalPen.Checked)
            {
                this.lastSelectTool = LAST_SELECT_MAGICAL;
                this.ButtonMagicalPen.Checked = false;
            }
            else if (this.ButtonEraser.Checked)
            {
                this.lastSelectTool = LAST_SELECT_ERASER;
                this.ButtonEraser.Checked = false;
            }
            else
            {
                lastSelectTool = LAST_SELECT_PEN;
                SetColorImage(-1);
            }

            this.OpenDialogBoard("drawImagePaging.board", this.Session);


        }

        /// <summary>
        /// Mouse up event change painting area.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DrawArea_MouseUpEvent(object sender, EventArgs e)
        {
            // Each stroke outside magical mode is written to disk as soon as the mouse is
            // released.
            if (this.lastSelectTool != LAST_SELECT_MAGICAL)
            {
                this.SaveImage();
            }
        }

        /// <summary>
        /// print image to printer.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintImage_Click(object sender, EventArgs e)
        {
            // Saves first, because the print page handler reads the file at imagePath rather than
            // the canvas. Printing happens only after both the page setup and the preview return
            // OK, and an InvalidPrinterException ends it without any message.
            SaveImage();
            PrintDocument pd = new PrintDocument();
            pd.PrintPage += new PrintPageEventHandler(this.PrintDoc_PrintPage);

            this.PageSetup.Document = pd;
            if (this.PageSetup.ShowDialog() == DialogResult.OK)
            {
                this.PrintPreview.Document = pd;
                if (this.PrintPreview.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        pd.Print();
                    }
                    catch (InvalidPrinterException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Printing Drawing..
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Loads the saved file for each page, draws it at the page origin as a single page,
            // then disposes it to release the file.
            Image img = System.Drawing.Image.FromFile(imagePath);
            e.Graphics.DrawImage(img, 0, 0);
            e.HasMorePages = false;
            img.Dispose();
        }

        /// <summary>
        /// Pen panel
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void ButtonPenImage_Click(object sender, EventArgs e)
        {
            this.SetPenProperty();
        }

        /// <summary>
        /// Log Button Click
        /// Action : Show TextArea or Hide TextArea
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonLog_Click(object sender, EventArgs e)
        {
            // Flips between showing and hiding the log box, with IsLogArea tracking the current
            // state.
            if (this.IsLogArea)
            {
                this.txtLog.Visible = false;
                this.IsLogArea = false;
            }
            else
            {
                this.txtLog.Visible = true;
                this.IsLogArea = true;
            }
        }

        /// <summary>
        /// Set Drawing setting
        /// </summary>
        private void SetPenProperty()
        {
            // Applies the remembered color and type, and picks the cursor by reference comparison
            // with pencilType. ButtonVisibilityChange(CHECK_PEN) then clears the eraser and
            // magical modes and restores the size, and lastSelectTool is reset to the pen.
            this.DrawArea.PenColor = this.lastPenColor;
            this.DrawArea.SelectPenType(this.lastPenType);

            if (this.lastPenType == this.pencilType)
            {
                DrawArea.Cursor = this.pencilCursor;
            }
            else
            {
                DrawArea.Cursor = this.waterpenCursor;
            }

            ButtonVisibilityChange(CHECK_PEN);
            // Hides the pen and brush buttons that the non-pen branch of SetColorImage shows.
            ButtonPenImage.Visible = false;
            ButtonBrushImage.Visible = false;
            this.lastSelectTool = LAST_SELECT_PEN;
        }

        /// <summary>
        /// save current image. File save task.
        /// </summary>
        private void SaveImage()
        {
            // BlendCutImage is called before DrawArea.Image is read. The path returned by Save
            // replaces imagePath, so later saves, prints and dialogs use it.
            DrawArea.BlendCutImage();
            this.imagePath = this.drawImageManager.Save(DrawArea.Image, this.imagePath);
        }

        /// <summary>
        /// Button Visibility Change
        /// </summary>
        /// <param name="checkButton">Check value : toggle the button checked visible</param>
        private void ButtonVisibilityChange(int checkButton)
        {
            // Unchecks both tool buttons first, so that at most the chosen one ends up checked.
            ButtonEraser.Checked = false;
            ButtonMagicalPen.Checked = false;

            // Every tool change resets the flick timer and blends the cut image, including changes
            // back to the pen.
            DrawArea.InitFlickTimer();
            DrawArea.BlendCutImage();

            if (checkButton == CHECK_ERASER)
            {
                // The eraser paints white, 40 wide, with a separate PencilType. lastPenColor,
                // lastPenSize and lastPenType are not touched, so CHECK_PEN can bring them back.
                DrawArea.PenColor = Color.White;
                DrawArea.PenSize = ERASER_SIZE;
                DrawArea.SelectPenType(new PencilType());
                ButtonEraser.Checked = true;
                this.DrawArea.isMagicalMode = false;
            }
            else if (checkButton == CHECK_MAGICALPEN)
            {
                this.DrawArea.isMagicalMode = true;
                ButtonMagicalPen.Checked = true;
            }
            else if (checkButton == CHECK_PEN)
            {
                // Restores the remembered pen settings that the eraser may have overwritten.
                DrawArea.PenColor = this.lastPenColor;
                DrawArea.PenSize = this.lastPenSize;
                DrawArea.SelectPenType(this.lastPenType);
                this.DrawArea.isMagicalMode = false;
            }
            // Updates the tool pictures for the chosen mode.
            this.SetColorImage(checkButton);
        }

        /// <summary>
        /// Change the color of paintbrush.
        /// </summary>
        /// <param name="checkButton">checked tool</param>
        private void SetColorImage(int checkButton)
        {
            // The tag has the form "path,color". A null or empty tag makes this method do nothing,
            // and a tag without a comma makes v[1] throw IndexOutOfRangeException.
            if (this.tag != null && this.tag != "")
            {
                String[] v = this.tag.Split(',');
                this.tagPath = v[0];
                this.tagColor = v[1];

                // For the pen only the PaintImage preview changes. For other codes (eraser,
                // magical, -1) the matching shadow panel and pen or brush button are shown with
                // pictures as well.
                if (checkButton == CHECK_PEN)
                {
                    if (this.lastPenType == this.waterPenType)
                    {
                        this.PaintImage.BackgroundImage = (Image)LoadResource(typeof(Image), this.tagPath + DrawBoard.TOOL_PAINT_NAME + this.tagColor + ".png");
                    }
                    else
                    {
                        this.PaintImage.BackgroundImage = (Image)LoadResource(typeof(Image), this.tagPath + DrawBoard.TOOL_SMALL_PENCIL_NAME + this.tagColor + ".png");
                    }
                }
                else
                {
                    if (this.lastPenType == pencilType)//鉛筆
                    {
                        PencilShadowPanel.Visible = true;
                        BrushShadowPanel.Visible = false;
                        ButtonPenImage.Visible = true;
                        ButtonBrushImage.Visible = false;
                        ButtonPenImage.BackgroundImage = (Image)LoadResource(typeof(Image), this.tagPath + DrawBoard.TOOL_PENCIL_NAME + this.tagColor + ".png");
                        PaintImage.BackgroundImage = (Image)LoadResource(typeof(Image), this.tagPath + DrawBoard.TOOL_SMALL_PENCIL_NAME + this.tagColor + ".png");
                    }
                    else //絵具
                    {
                        PencilShadowPanel.Visible = false;
                        BrushShadowPanel.Visible = true;
                        ButtonPenImage.Visible = false;
                        ButtonBrushImage.Visible = true;
                        ButtonBrushImage.BackgroundImage = (Image)LoadResource(typeof(Image), this.tagPath + DrawBoard.TOOL_BRUSH_NAME + this.tagColor + ".png");
                        PaintImage.BackgroundImage = (Image)LoadResource(typeof(Image), this.tagPath + DrawBoard.TOOL_PAINT_NAME + this.tagColor + ".png");
                    }
                }
            }
        }


        /// <summary>
        /// set panel according to touch type.
        /// </summary>
        private void SetPanel()
        {
            //From a config file, I acquire a dominant hand setting.
            UserConfig config = new UserConfig("family");
            // The value "DOMINANT_HAND_LEFT" swaps the two panels using the positions saved in
            // Load; any other value, including null, uses the designer layout. A mail button
            // appears only when SEND_DRAW_USER_INDEX is neither null, empty nor "0": the reverse
            // button in the left-hand layout, the normal one otherwise.
            this.dminantHand = config.GetConfig("DRAW_DOMINANT_HAND");
            if (this.dminantHand == "DOMINANT_HAND_LEFT")
            {
                DrawPanel.Left = this.leftPanelPotition;
                UtilityPanel.Left = rightPanelPotition;

                //send mail button setting.
                if (config.GetConfig("SEND_DRAW_USER_INDEX") == "" || config.GetConfig("SEND_DRAW_USER_INDEX") == null || config.GetConfig("SEND_DRAW_USER_INDEX") == "0")
                {
                    ButtonMailSend.Visible = false;
                    ButtonMailSendReverse.Visible = false;
                }
                else
                {
                    ButtonMailSend.Visible = false;
                    ButtonMailSendReverse.Visible = true;
                    ButtonMailSendReverse.BringToFront();
                }
            }
            else
            {
                DrawPanel.Left = rightPanelPotition;
                UtilityPanel.Left = this.leftPanelPotition;

                //send mail button setting.
                if (config.GetConfig("SEND_DRAW_USER_INDEX") == "" || config.GetConfig("SEND_DRAW_USER_INDEX") == null || config.GetConfig("SEND_DRAW_USER_INDEX") == "0")
                {
                    ButtonMailSend.Visible = false;
                    ButtonMailSendReverse.Visible = false;
                }
                else
                {
                    ButtonMailSend.Visible = true;
                    ButtonMailSendReverse.Visible = false;
                    ButtonMailSend.BringToFront();
                }
            }
        }

        #region Dispose()
        /// <summary>
        /// dispose method
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected override void Dispose(bool disposing)
        {
            // components is null unless the designer added components to it, so only a non-null
            // container is disposed before the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer fields. Several controls share handlers: LargeWaterPenSize and
        /// SmallWaterPenSize use the pencil size handlers, ButtonBrushImage uses
        /// ButtonPenImage_Click, and both bin buttons and both mail buttons each share one handler.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ImageButtonControl ButtonBack;
        private System.Windows.Forms.Panel PentypePanel;
        private ToggleImageControl Watercolor;
        private ToggleImageControl Pencil;
        private System.Windows.Forms.Panel ColorPanel;
        private ToggleImageControl RedColor;
        private ToggleImageControl YellowColor;
        private ToggleImageControl WhiteColor;
        private ToggleImageControl GrayColor;
        private ToggleImageControl BlackColor;
        private ToggleImageControl BrownColor;
        private ToggleImageControl BeigeColor;
        private ToggleImageControl PinkColor;
        private ToggleImageControl BlueColor;
        private ToggleImageControl AquaColor;
        private ToggleImageControl GreenColor;
        private ToggleImageControl YellowgreenColor;
        private ToggleImageControl LargePenSize;
        private ToggleImageControl PenSizePanel;
        private ZaldeZa.Core.DrawArea DrawArea;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Button ButtonLog;
        private System.Windows.Forms.Panel DrawPanel;
        private System.Windows.Forms.Panel UtilityPanel;
        private ImageButtonControl ButtonEditorMode;
        private ToggleImageControl ButtonEraser;
        private ToggleImageControl SmallPenSize;
        private ImageButtonControl ButtonDustBox;
        private ImageButtonControl ButtonMailSend;
        private ToggleImageControl ButtonMagicalPen;
        private System.Windows.Forms.Panel WaterPenSizePanel;
        private ToggleImageControl LargeWaterPenSize;
        private ToggleImageControl SmallWaterPenSize;
        private System.Windows.Forms.Panel PencilShadowPanel;
        private ToggleImageControl ButtonPenImage;
        private System.Windows.Forms.Panel BrushShadowPanel;
        private ToggleImageControl ButtonBrushImage;
        private System.Windows.Forms.PictureBox PaintImage;
        private ImageButtonControl ButtonDustBoxEmpty;
        private ImageButtonControl ButtonMailSendReverse;
        private System.Windows.Forms.PrintPreviewDialog PrintPreview;
        private System.Windows.Forms.PageSetupDialog PageSetup;
        private ImageButtonControl ButtonPrintImage;

        /// <summary>
        /// Builds the controls and their layout and connects the handlers. RedColor.Tag is set to
        /// "" here, so a tag given elsewhere is what lets SetColorImage load pictures.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrawBoard));
            this.ButtonBack = new ImageButtonControl();
            this.PentypePanel = new System.Windows.Forms.Panel();
            this.Pencil = new ToggleImageControl();
            this.Watercolor = new ToggleImageControl();
            this.ColorPanel = new System.Windows.Forms.Panel();
            this.WhiteColor = new ToggleImageControl();
            this.GrayColor = new ToggleImageControl();
            this.BlackColor = new ToggleImageControl();
            this.BrownColor = new ToggleImageControl();
            this.BeigeColor = new ToggleImageControl();
            this.PinkColor = new ToggleImageControl();
            this.BlueColor = new ToggleImageControl();
            this.AquaColor = new ToggleImageControl();
            this.GreenColor = new ToggleImageControl();
            this.YellowgreenColor = new ToggleImageControl();
            this.YellowColor = new ToggleImageControl();
            this.RedColor = new ToggleImageControl();
            this.LargePenSize = new ToggleImageControl();
            this.PenSizePanel = new ToggleImageControl();
            this.DrawArea = new ZaldeZa.Core.DrawArea();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.ButtonLog = new System.Windows.Forms.Button();
            this.DrawPanel = new System.Windows.Forms.Panel();
            this.PaintImage = new System.Windows.Forms.PictureBox();
            this.BrushShadowPanel = new System.Windows.Forms.Panel();
            this.ButtonBrushImage = new ToggleImageControl();
            this.PencilShadowPanel = new System.Windows.Forms.Panel();
            this.ButtonPenImage = new ToggleImageControl();
            this.WaterPenSizePanel = new System.Windows.Forms.Panel();
            this.LargeWaterPenSize = new ToggleImageControl();
            this.SmallWaterPenSize = new ToggleImageControl();
            this.SmallPenSize = new ToggleImageControl();
            this.ButtonEraser = new ToggleImageControl();
            this.UtilityPanel = new System.Windows.Forms.Panel();
            this.ButtonPrintImage = new ImageButtonControl();
            this.ButtonMailSendReverse = new ImageButtonControl();
            this.ButtonDustBoxEmpty = new ImageButtonControl();
            this.ButtonMailSend = new ImageButtonControl();
            this.ButtonDustBox = new ImageButtonControl();
            this.ButtonEditorMode = new ImageButtonControl();
            this.ButtonMagicalPen = new ToggleImageControl();
            this.PrintPreview = new System.Windows.Forms.PrintPreviewDialog();
            this.PageSetup = new System.Windows.Forms.PageSetupDialog();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonBack)).BeginInit();
            this.PentypePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pencil)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Watercolor)).BeginInit();
            this.ColorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WhiteColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GrayColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BlackColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrownColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BeigeColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PinkColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BlueColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AquaColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GreenColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.YellowgreenColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.YellowColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RedColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LargePenSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenSizePanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawArea)).BeginInit();
            this.DrawPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PaintImage)).BeginInit();
            this.BrushShadowPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonBrushImage)).BeginInit();
            this.PencilShadowPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPenImage)).BeginInit();
            this.WaterPenSizePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LargeWaterPenSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SmallWaterPenSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SmallPenSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEraser)).BeginInit();
            this.UtilityPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPrintImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonMailSendReverse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonDustBoxEmpty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonMailSend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonDustBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEditorMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonMagicalPen)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonBack
            // 
            this.ButtonBack.BackColor = System.Drawing.Color.Transparent;
            this.ButtonBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonBack.Location = new System.Drawing.Point(14, 3);
            this.ButtonBack.Name = "ButtonBack";
            this.ButtonBack.Size = new System.Drawing.Size(43, 29);
            this.ButtonBack.TabIndex = 0;
            this.ButtonBack.TabStop = false;
            this.ButtonBack.Click += new System.EventHandler(this.ButtonBack_Click);
            // 
            // PentypePanel
            // 
            this.PentypePanel.BackColor = System.Drawing.Color.Transparent;
            this.PentypePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.PentypePanel.Controls.Add(this.Pencil);
            this.PentypePanel.Controls.Add(this.Watercolor);
            this.PentypePanel.Location = new System.Drawing.Point(3, 249);
            this.PentypePanel.Name = "PentypePanel";
            this.PentypePanel.Size = new System.Drawing.Size(70, 46);
            this.PentypePanel.TabIndex = 16;
            // 
            // Pencil
            // 
            this.Pencil.Checked = false;
            this.Pencil.CheckedImage = null;
            this.Pencil.HoverImage = null;
            this.Pencil.Location = new System.Drawing.Point(3, 77);
            this.Pencil.Name = "Pencil";
            this.Pencil.NormalImage = null;
            this.Pencil.Size = new System.Drawing.Size(22, 18);
            this.Pencil.TabIndex = 1;
            this.Pencil.TabStop = false;
            this.Pencil.Click += new System.EventHandler(this.Pencil_Click);
            // 
            // Watercolor
            // 
            this.Watercolor.Checked = false;
            this.Watercolor.CheckedImage = null;
            this.Watercolor.HoverImage = null;
            this.Watercolor.Location = new System.Drawing.Point(44, 77);
            this.Watercolor.Name = "Watercolor";
            this.Watercolor.NormalImage = null;
            this.Watercolor.Size = new System.Drawing.Size(23, 20);
            this.Watercolor.TabIndex = 2;
            this.Watercolor.TabStop = false;
            this.Watercolor.Click += new System.EventHandler(this.Watercolor_Click);
            // 
            // ColorPanel
            // 
            this.ColorPanel.BackColor = System.Drawing.Color.Transparent;
            this.ColorPanel.Controls.Add(this.WhiteColor);
            this.ColorPanel.Controls.Add(this.GrayColor);
            this.ColorPanel.Controls.Add(this.BlackColor);
            this.ColorPanel.Controls.Add(this.BrownColor);
            this.ColorPanel.Controls.Add(this.BeigeColor);
            this.ColorPanel.Controls.Add(this.PinkColor);
            this.ColorPanel.Controls.Add(this.BlueColor);
            this.ColorPanel.Controls.Add(this.AquaColor);
            this.ColorPanel.Controls.Add(this.GreenColor);
            this.ColorPanel.Controls.Add(this.YellowgreenColor);
            this.ColorPanel.Controls.Add(this.YellowColor);
            this.ColorPanel.Controls.Add(this.RedColor);
            this.ColorPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.ColorPanel.Location = new System.Drawing.Point(3, 301);
            this.ColorPanel.Name = "ColorPanel";
            this.ColorPanel.Size = new System.Drawing.Size(92, 133);
            this.ColorPanel.TabIndex = 19;
            // 
            // WhiteColor
            // 
            this.WhiteColor.Checked = false;
            this.WhiteColor.CheckedImage = null;
            this.WhiteColor.HoverImage = null;
            this.WhiteColor.Location = new System.Drawing.Point(62, 98);
            this.WhiteColor.Name = "WhiteColor";
            this.WhiteColor.NormalImage = null;
            this.WhiteColor.Size = new System.Drawing.Size(22, 24);
            this.WhiteColor.TabIndex = 11;
            this.WhiteColor.TabStop = false;
            this.WhiteColor.Click += new System.EventHandler(this.WhiteColor_Click);
            // 
            // GrayColor
            // 
            this.GrayColor.Checked = false;
            this.GrayColor.CheckedImage = null;
            this.GrayColor.HoverImage = null;
            this.GrayColor.Location = new System.Drawing.Point(37, 98);
            this.GrayColor.Name = "GrayColor";
            this.GrayColor.NormalImage = null;
            this.GrayColor.Size = new System.Drawing.Size(19, 24);
            this.GrayColor.TabIndex = 10;
            this.GrayColor.TabStop = false;
            this.GrayColor.Click += new System.EventHandler(this.GrayColor_Click);
            // 
            // BlackColor
            // 
            this.BlackColor.Checked = false;
            this.BlackColor.CheckedImage = null;
            this.BlackColor.HoverImage = null;
            this.BlackColor.Location = new System.Drawing.Point(12, 95);
            this.BlackColor.Name = "BlackColor";
            this.BlackColor.NormalImage = null;
            this.BlackColor.Size = new System.Drawing.Size(19, 27);
            this.BlackColor.TabIndex = 9;
            this.BlackColor.TabStop = false;
            this.BlackColor.Click += new System.EventHandler(this.BlackColor_Click);
            // 
            // BrownColor
            // 
            this.BrownColor.Checked = false;
            this.BrownColor.CheckedImage = null;
            this.BrownColor.HoverImage = null;
            this.BrownColor.Location = new System.Drawing.Point(66, 65);
            this.BrownColor.Name = "BrownColor";
            this.BrownColor.NormalImage = null;
            this.BrownColor.Size = new System.Drawing.Size(16, 26);
            this.BrownColor.TabIndex = 8;
            this.BrownColor.TabStop = false;
            this.BrownColor.Click += new System.EventHandler(this.BrownColor_Click);
            // 
            // BeigeColor
            // 
            this.BeigeColor.Checked = false;
            this.BeigeColor.CheckedImage = null;
            this.BeigeColor.HoverImage = null;
            this.BeigeColor.Location = new System.Drawing.Point(41, 65);
            this.BeigeColor.Name = "BeigeColor";
            this.BeigeColor.NormalImage = null;
            this.BeigeColor.Size = new System.Drawing.Size(19, 26);
            this.BeigeColor.TabIndex = 7;
            this.BeigeColor.TabStop = false;
            this.BeigeColor.Click += new System.EventHandler(this.BeigeColor_Click);
            // 
            // PinkColor
            // 
            this.PinkColor.Checked = false;
            this.PinkColor.CheckedImage = null;
            this.PinkColor.HoverImage = null;
            this.PinkColor.Location = new System.Drawing.Point(12, 63);
            this.PinkColor.Name = "PinkColor";
            this.PinkColor.NormalImage = null;
            this.PinkColor.Size = new System.Drawing.Size(19, 26);
            this.PinkColor.TabIndex = 6;
            this.PinkColor.TabStop = false;
            this.PinkColor.Click += new System.EventHandler(this.PinkColor_Click);
            // 
            // BlueColor
            // 
            this.BlueColor.Checked = false;
            this.BlueColor.CheckedImage = null;
            this.BlueColor.HoverImage = null;
            this.BlueColor.Location = new System.Drawing.Point(66, 38);
            this.BlueColor.Name = "BlueColor";
            this.BlueColor.NormalImage = null;
            this.BlueColor.Size = new System.Drawing.Size(18, 21);
            this.BlueColor.TabIndex = 5;
            this.BlueColor.TabStop = false;
            this.BlueColor.Click += new System.EventHandler(this.BlueColor_Click);
            // 
            // AquaColor
            // 
            this.AquaColor.Checked = false;
            this.AquaColor.CheckedImage = null;
            this.AquaColor.HoverImage = null;
            this.AquaColor.Location = new System.Drawing.Point(41, 38);
            this.AquaColor.Name = "AquaColor";
            this.AquaColor.NormalImage = null;
            this.AquaColor.Size = new System.Drawing.Size(19, 21);
            this.AquaColor.TabIndex = 4;
            this.AquaColor.TabStop = false;
            this.AquaColor.Click += new System.EventHandler(this.AquaColor_Click);
            // 
            // GreenColor
            // 
            this.GreenColor.Checked = false;
            this.GreenColor.CheckedImage = null;
            this.GreenColor.HoverImage = null;
            this.GreenColor.Location = new System.Drawing.Point(12, 36);
            this.GreenColor.Name = "GreenColor";
            this.GreenColor.NormalImage = null;
            this.GreenColor.Size = new System.Drawing.Size(19, 21);
            this.GreenColor.TabIndex = 3;
            this.GreenColor.TabStop = false;
            this.GreenColor.Click += new System.EventHandler(this.GreenColor_Click);
            // 
            // YellowgreenColor
            // 
            this.YellowgreenColor.Checked = false;
            this.YellowgreenColor.CheckedImage = null;
            this.YellowgreenColor.HoverImage = null;
            this.YellowgreenColor.Location = new System.Drawing.Point(66, 13);
            this.YellowgreenColor.Name = "YellowgreenColor";
            this.YellowgreenColor.NormalImage = null;
            this.YellowgreenColor.Size = new System.Drawing.Size(18, 20);
            this.YellowgreenColor.TabIndex = 2;
            this.YellowgreenColor.TabStop = false;
            this.YellowgreenColor.Click += new System.EventHandler(this.YellowgreenColor_Click);
            // 
            // YellowColor
            // 
            this.YellowColor.Checked = false;
            this.YellowColor.CheckedImage = null;
            this.YellowColor.HoverImage = null;
            this.YellowColor.Location = new System.Drawing.Point(41, 13);
            this.YellowColor.Name = "YellowColor";
            this.YellowColor.NormalImage = null;
            this.YellowColor.Size = new System.Drawing.Size(19, 20);
            this.YellowColor.TabIndex = 1;
            this.YellowColor.TabStop = false;
            this.YellowColor.Click += new System.EventHandler(this.YellowColor_Click);
            // 
            // RedColor
            // 
            this.RedColor.Checked = false;
            this.RedColor.CheckedImage = null;
            this.RedColor.HoverImage = null;
            this.RedColor.Location = new System.Drawing.Point(12, 14);
            this.RedColor.Name = "RedColor";
            this.RedColor.NormalImage = null;
            this.RedColor.Size = new System.Drawing.Size(19, 20);
            this.RedColor.TabIndex = 0;
            this.RedColor.TabStop = false;
            this.RedColor.Tag = "";
            this.RedColor.Click += new System.EventHandler(this.RedColor_Click);
            // 
            // LargePenSize
            // 
            this.LargePenSize.Checked = false;
            this.LargePenSize.CheckedImage = null;
            this.LargePenSize.HoverImage = null;
            this.LargePenSize.Location = new System.Drawing.Point(232, 130);
            this.LargePenSize.Name = "LargePenSize";
            this.LargePenSize.NormalImage = null;
            this.LargePenSize.Size = new System.Drawing.Size(30, 29);
            this.LargePenSize.TabIndex = 2;
            this.LargePenSize.TabStop = false;
            this.LargePenSize.Click += new System.EventHandler(this.LargePenSize_Click);
            // 
            // PenSizePanel
            // 
            this.PenSizePanel.BackColor = System.Drawing.Color.Transparent;
            this.PenSizePanel.Checked = false;
            this.PenSizePanel.CheckedImage = null;
            this.PenSizePanel.HoverImage = null;
            this.PenSizePanel.Location = new System.Drawing.Point(229, 88);
            this.PenSizePanel.Name = "PenSizePanel";
            this.PenSizePanel.NormalImage = null;
            this.PenSizePanel.Size = new System.Drawing.Size(41, 83);
            this.PenSizePanel.TabIndex = 24;
            this.PenSizePanel.TabStop = false;
            // 
            // DrawArea
            // 
            this.DrawArea.BackColor = System.Drawing.SystemColors.Control;
            this.DrawArea.BackGroundColor = System.Drawing.Color.Empty;
            this.DrawArea.Image = ((System.Drawing.Image)(resources.GetObject("DrawArea.Image")));
            this.DrawArea.isMagicalMode = false;
            this.DrawArea.Location = new System.Drawing.Point(300, 52);
            this.DrawArea.Name = "DrawArea";
            this.DrawArea.PenColor = System.Drawing.Color.Black;
            this.DrawArea.PenSize = 10;
            this.DrawArea.Size = new System.Drawing.Size(34, 87);
            this.DrawArea.TabIndex = 31;
            this.DrawArea.TabStop = false;
            this.DrawArea.TranceparentColor = System.Drawing.Color.Gold;
            // 
            // txtLog
            // 
            this.txtLog.Location = new System.Drawing.Point(27, 89);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(256, 318);
            this.txtLog.TabIndex = 33;
            // 
            // ButtonLog
            // 
            this.ButtonLog.Location = new System.Drawing.Point(61, 15);
            this.ButtonLog.Name = "ButtonLog";
            this.ButtonLog.Size = new System.Drawing.Size(37, 23);
            this.ButtonLog.TabIndex = 39;
            this.ButtonLog.Text = "ログ";
            this.ButtonLog.UseVisualStyleBackColor = true;
            this.ButtonLog.Click += new System.EventHandler(this.ButtonLog_Click);
            // 
            // DrawPanel
            // 
            this.DrawPanel.BackColor = System.Drawing.Color.Transparent;
            this.DrawPanel.Controls.Add(this.PaintImage);
            this.DrawPanel.Controls.Add(this.BrushShadowPanel);
            this.DrawPanel.Controls.Add(this.PencilShadowPanel);
            this.DrawPanel.Controls.Add(this.WaterPenSizePanel);
            this.DrawPanel.Controls.Add(this.SmallPenSize);
            this.DrawPanel.Controls.Add(this.LargePenSize);
            this.DrawPanel.Controls.Add(this.ButtonEraser);
            this.DrawPanel.Controls.Add(this.PenSizePanel);
            this.DrawPanel.Controls.Add(this.PentypePanel);
            this.DrawPanel.Controls.Add(this.ColorPanel);
            this.DrawPanel.Location = new System.Drawing.Point(340, 15);
            this.DrawPanel.Name = "DrawPanel";
            this.DrawPanel.Size = new System.Drawing.Size(276, 434);
            this.DrawPanel.TabIndex = 41;
            // 
            // PaintImage
            // 
            this.PaintImage.Location = new System.Drawing.Point(118, 130);
            this.PaintImage.Name = "PaintImage";
            this.PaintImage.Size = new System.Drawing.Size(58, 41);
            this.PaintImage.TabIndex = 30;
            this.PaintImage.TabStop = false;
            // 
            // BrushShadowPanel
            // 
            this.BrushShadowPanel.Controls.Add(this.ButtonBrushImage);
            this.BrushShadowPanel.Location = new System.Drawing.Point(15, 104);
            this.BrushShadowPanel.Name = "BrushShadowPanel";
            this.BrushShadowPanel.Size = new System.Drawing.Size(72, 55);
            this.BrushShadowPanel.TabIndex = 29;
            // 
            // ButtonBrushImage
            // 
            this.ButtonBrushImage.Checked = false;
            this.ButtonBrushImage.CheckedImage = null;
            this.ButtonBrushImage.HoverImage = null;
            this.ButtonBrushImage.Location = new System.Drawing.Point(11, 14);
            this.ButtonBrushImage.Name = "ButtonBrushImage";
            this.ButtonBrushImage.NormalImage = null;
            this.ButtonBrushImage.Size = new System.Drawing.Size(33, 22);
            this.ButtonBrushImage.TabIndex = 0;
            this.ButtonBrushImage.TabStop = false;
            this.ButtonBrushImage.Click += new System.EventHandler(this.ButtonPenImage_Click);
            // 
            // PencilShadowPanel
            // 
            this.PencilShadowPanel.Controls.Add(this.ButtonPenImage);
            this.PencilShadowPanel.Location = new System.Drawing.Point(12, 48);
            this.PencilShadowPanel.Name = "PencilShadowPanel";
            this.PencilShadowPanel.Size = new System.Drawing.Size(73, 50);
            this.PencilShadowPanel.TabIndex = 28;
            // 
            // ButtonPenImage
            // 
            this.ButtonPenImage.Checked = false;
            this.ButtonPenImage.CheckedImage = null;
            this.ButtonPenImage.HoverImage = null;
            this.ButtonPenImage.Location = new System.Drawing.Point(14, 6);
            this.ButtonPenImage.Name = "ButtonPenImage";
            this.ButtonPenImage.NormalImage = null;
            this.ButtonPenImage.Size = new System.Drawing.Size(33, 28);
            this.ButtonPenImage.TabIndex = 0;
            this.ButtonPenImage.TabStop = false;
            this.ButtonPenImage.Click += new System.EventHandler(this.ButtonPenImage_Click);
            // 
            // WaterPenSizePanel
            // 
            this.WaterPenSizePanel.Controls.Add(this.LargeWaterPenSize);
            this.WaterPenSizePanel.Controls.Add(this.SmallWaterPenSize);
            this.WaterPenSizePanel.Location = new System.Drawing.Point(232, 3);
            this.WaterPenSizePanel.Name = "WaterPenSizePanel";
            this.WaterPenSizePanel.Size = new System.Drawing.Size(41, 79);
            this.WaterPenSizePanel.TabIndex = 27;
            // 
            // LargeWaterPenSize
            // 
            this.LargeWaterPenSize.Checked = false;
            this.LargeWaterPenSize.CheckedImage = null;
            this.LargeWaterPenSize.HoverImage = null;
            this.LargeWaterPenSize.Location = new System.Drawing.Point(4, 33);
            this.LargeWaterPenSize.Name = "LargeWaterPenSize";
            this.LargeWaterPenSize.NormalImage = null;
            this.LargeWaterPenSize.Size = new System.Drawing.Size(34, 22);
            this.LargeWaterPenSize.TabIndex = 1;
            this.LargeWaterPenSize.TabStop = false;
            this.LargeWaterPenSize.Click += new System.EventHandler(this.LargePenSize_Click);
            // 
            // SmallWaterPenSize
            // 
            this.SmallWaterPenSize.Checked = false;
            this.SmallWaterPenSize.CheckedImage = null;
            this.SmallWaterPenSize.HoverImage = null;
            this.SmallWaterPenSize.Location = new System.Drawing.Point(4, 4);
            this.SmallWaterPenSize.Name = "SmallWaterPenSize";
            this.SmallWaterPenSize.NormalImage = null;
            this.SmallWaterPenSize.Size = new System.Drawing.Size(34, 22);
            this.SmallWaterPenSize.TabIndex = 0;
            this.SmallWaterPenSize.TabStop = false;
            this.SmallWaterPenSize.Click += new System.EventHandler(this.SmallPenSize_Click);
            // 
            // SmallPenSize
            // 
            this.SmallPenSize.Checked = false;
            this.SmallPenSize.CheckedImage = null;
            this.SmallPenSize.HoverImage = null;
            this.SmallPenSize.Location = new System.Drawing.Point(232, 98);
            this.SmallPenSize.Name = "SmallPenSize";
            this.SmallPenSize.NormalImage = null;
            this.SmallPenSize.Size = new System.Drawing.Size(30, 26);
            this.SmallPenSize.TabIndex = 23;
            this.SmallPenSize.TabStop = false;
            this.SmallPenSize.Click += new System.EventHandler(this.SmallPenSize_Click);
            // 
            // ButtonEraser
            // 
            this.ButtonEraser.Checked = false;
            this.ButtonEraser.CheckedImage = null;
            this.ButtonEraser.HoverImage = null;
            this.ButtonEraser.Location = new System.Drawing.Point(12, 6);
            this.ButtonEraser.Name = "ButtonEraser";
            this.ButtonEraser.NormalImage = null;
            this.ButtonEraser.Size = new System.Drawing.Size(73, 23);
            this.ButtonEraser.TabIndex = 20;
            this.ButtonEraser.TabStop = false;
            this.ButtonEraser.Click += new System.EventHandler(this.ButtonEraser_Click);
            // 
            // UtilityPanel
            // 
            this.UtilityPanel.BackColor = System.Drawing.Color.Transparent;
            this.UtilityPanel.Controls.Add(this.ButtonPrintImage);
            this.UtilityPanel.Controls.Add(this.ButtonMailSendReverse);
            this.UtilityPanel.Controls.Add(this.ButtonDustBoxEmpty);
            this.UtilityPanel.Controls.Add(this.ButtonMailSend);
            this.UtilityPanel.Controls.Add(this.ButtonDustBox);
            this.UtilityPanel.Controls.Add(this.ButtonEditorMode);
            this.UtilityPanel.Controls.Add(this.ButtonBack);
            this.UtilityPanel.Location = new System.Drawing.Point(3, 208);
            this.UtilityPanel.Name = "UtilityPanel";
            this.UtilityPanel.Size = new System.Drawing.Size(71, 302);
            this.UtilityPanel.TabIndex = 42;
            // 
            // ButtonPrintImage
            // 
            this.ButtonPrintImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonPrintImage.Location = new System.Drawing.Point(14, 77);
            this.ButtonPrintImage.Name = "ButtonPrintImage";
            this.ButtonPrintImage.Size = new System.Drawing.Size(43, 36);
            this.ButtonPrintImage.TabIndex = 46;
            this.ButtonPrintImage.TabStop = false;
            this.ButtonPrintImage.Click += new System.EventHandler(this.PrintImage_Click);
            // 
            // ButtonMailSendReverse
            // 
            this.ButtonMailSendReverse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonMailSendReverse.Location = new System.Drawing.Point(14, 243);
            this.ButtonMailSendReverse.Name = "ButtonMailSendReverse";
            this.ButtonMailSendReverse.Size = new System.Drawing.Size(43, 26);
            this.ButtonMailSendReverse.TabIndex = 46;
            this.ButtonMailSendReverse.TabStop = false;
            this.ButtonMailSendReverse.Click += new System.EventHandler(this.ButtonMailSend_Click);
            // 
            // ButtonDustBoxEmpty
            // 
            this.ButtonDustBoxEmpty.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonDustBoxEmpty.Location = new System.Drawing.Point(14, 171);
            this.ButtonDustBoxEmpty.Name = "ButtonDustBoxEmpty";
            this.ButtonDustBoxEmpty.Size = new System.Drawing.Size(43, 26);
            this.ButtonDustBoxEmpty.TabIndex = 45;
            this.ButtonDustBoxEmpty.TabStop = false;
            this.ButtonDustBoxEmpty.Click += new System.EventHandler(this.ButtonDustBox_Click);
            // 
            // ButtonMailSend
            // 
            this.ButtonMailSend.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonMailSend.Location = new System.Drawing.Point(14, 205);
            this.ButtonMailSend.Name = "ButtonMailSend";
            this.ButtonMailSend.Size = new System.Drawing.Size(43, 27);
            this.ButtonMailSend.TabIndex = 45;
            this.ButtonMailSend.TabStop = false;
            this.ButtonMailSend.Click += new System.EventHandler(this.ButtonMailSend_Click);
            // 
            // ButtonDustBox
            // 
            this.ButtonDustBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonDustBox.Location = new System.Drawing.Point(14, 133);
            this.ButtonDustBox.Name = "ButtonDustBox";
            this.ButtonDustBox.Size = new System.Drawing.Size(43, 32);
            this.ButtonDustBox.TabIndex = 44;
            this.ButtonDustBox.TabStop = false;
            this.ButtonDustBox.Click += new System.EventHandler(this.ButtonDustBox_Click);
            // 
            // ButtonEditorMode
            // 
            this.ButtonEditorMode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonEditorMode.Location = new System.Drawing.Point(14, 38);
            this.ButtonEditorMode.Name = "ButtonEditorMode";
            this.ButtonEditorMode.Size = new System.Drawing.Size(43, 29);
            this.ButtonEditorMode.TabIndex = 43;
            this.ButtonEditorMode.TabStop = false;
            this.ButtonEditorMode.Click += new System.EventHandler(this.ButtonEditorMode_Click);
            // 
            // ButtonMagicalPen
            // 
            this.ButtonMagicalPen.BackColor = System.Drawing.Color.Transparent;
            this.ButtonMagicalPen.Checked = false;
            this.ButtonMagicalPen.CheckedImage = null;
            this.ButtonMagicalPen.HoverImage = null;
            this.ButtonMagicalPen.Location = new System.Drawing.Point(183, 411);
            this.ButtonMagicalPen.Name = "ButtonMagicalPen";
            this.ButtonMagicalPen.NormalImage = null;
            this.ButtonMagicalPen.Size = new System.Drawing.Size(100, 50);
            this.ButtonMagicalPen.TabIndex = 44;
            this.ButtonMagicalPen.TabStop = false;
            this.ButtonMagicalPen.Click += new System.EventHandler(this.ButtonMagicalPen_Click);
            // 
            // PrintPreview
            // 
            this.PrintPreview.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.PrintPreview.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.PrintPreview.ClientSize = new System.Drawing.Size(400, 300);
            this.PrintPreview.Enabled = true;
            this.PrintPreview.Icon = ((System.Drawing.Icon)(resources.GetObject("PrintPreview.Icon")));
            this.PrintPreview.Name = "PrintPreview";
            this.PrintPreview.Visible = false;
            // 
            // DrawBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ButtonMagicalPen);
            this.Controls.Add(this.UtilityPanel);
            this.Controls.Add(this.DrawPanel);
            this.Controls.Add(this.ButtonLog);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.DrawArea);
            this.Name = "DrawBoard";
            this.Load += new System.EventHandler(this.DrawBoard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonBack)).EndInit();
            this.PentypePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Pencil)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Watercolor)).EndInit();
            this.ColorPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WhiteColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GrayColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BlackColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrownColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BeigeColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PinkColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BlueColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AquaColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GreenColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.YellowgreenColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.YellowColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RedColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LargePenSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PenSizePanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawArea)).EndInit();
            this.DrawPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PaintImage)).EndInit();
            this.BrushShadowPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonBrushImage)).EndInit();
            this.PencilShadowPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPenImage)).EndInit();
            this.WaterPenSizePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LargeWaterPenSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SmallWaterPenSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SmallPenSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEraser)).EndInit();
            this.UtilityPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPrintImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonMailSendReverse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonDustBoxEmpty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonMailSend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonDustBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEditorMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonMagicalPen)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
