/*
 * Draws a red outline on a bitmap the size of the control, marking a zoomed view inside a larger
 * area, and lets the user drag that outline with the mouse. DrawOutLine turns the main-area and
 * max-area sizes into pixel scales, then sizes the rectangle by 1/zoom and places it at a
 * model-space point. Mouse handlers turn the pointer back into model space, redraw through
 * DrawOutLine with the last zoom, and raise Moving with the new point. The bitmap and its Graphics
 * exist only after OnCreateControl, so earlier DrawOutLine calls only update the scales.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ZaldeZa.Core
{
    public class ScaleModelControl : PictureBox
    {
        private const int RECTANGLE_MARGIN = 3;
        public int MainAreaWidth { get; set; }

        public int MainAreaHeight { get; set; }

        public int MaxAreaWidth { get; set; }

        public int MaxAreaHeight { get; set; }

        public delegate void MoveingEventHandler(object sender, MovingEventArgs args);
        public event MoveingEventHandler Moving;

        /// <summary>
        /// Graphbitmap
        /// </summary>
        private Graphics grfx;
        private Color rectangleColor = Color.Red;
        private Pen rectanglePen;
        private float scaleWidth;
        private float scaleHeight;
        private float scaleX;
        private float scaleY;
        private int rectangleWidth;
        private int rectangleHeight;
        private double zoomFactor;
        /// <summary>
        /// Set on mouse down and cleared on mouse up; while it is false, mouse moves do not move
        /// the outline.
        /// </summary>
        private bool isDrag;
        private System.ComponentModel.IContainer components;

        public ScaleModelControl()
        {
            InitializeComponent();
        }


        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.isDrag = true;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.isDrag = false;
            // Releases outside the client area leave the outline where the last move put it and
            // skip base.OnMouseUp.
            if (e.X < 0 || e.Y < 0 || e.X > this.Width || e.Y > this.Height)
            {
                return;
            }
            this.MousPointMoveOutLine(e);
            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this.isDrag == false)
                return;
            if (e.X < 0 || e.Y < 0 || e.X > this.Width || e.Y > this.Height)
            {
                return;
            }
            this.MousPointMoveOutLine(e);
            base.OnMouseMove(e);
        }

        protected override void OnCreateControl()
        {
            // The bitmap keeps the size the control had at creation; a later resize does not
            // reallocate it.
            this.Image = new Bitmap(this.Width, this.Height);
            this.grfx = Graphics.FromImage(this.Image);
            this.rectanglePen = new Pen(new SolidBrush(this.rectangleColor));
            // Initial outline at zoom 1 and model point (1, 1); the scales are computed from
            // whatever area sizes were set before creation.
            this.DrawOutLine(1.0, new Point(1, 1));
            base.OnCreateControl();
        }


        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }


        public void DrawOutLine(double zoom, Point center)
        {
            // Clamping to 1 keeps the divisions below from dividing by zero when the max area is
            // unset.
            if (this.MaxAreaWidth <= 0)
            {
                this.MaxAreaWidth = 1;
            }

            if (this.MaxAreaHeight <= 0)
            {
                this.MaxAreaHeight = 1;
            }

            // Integer arithmetic runs before the float assignment: Width 200, MainAreaWidth 400,
            // MaxAreaWidth 1000 gives 80000 / 1000 = 80 pixels, so scaleX = 80 / 400 = 0.2 pixels
            // per model unit.
            this.scaleWidth = this.Width * this.MainAreaWidth / this.MaxAreaWidth;
            this.scaleHeight = this.Height * this.MainAreaHeight / this.MaxAreaHeight;
            this.scaleX = this.scaleWidth / this.MainAreaWidth;
            this.scaleY = this.scaleHeight / this.MainAreaHeight;

            if (this.grfx == null)
            {
                return;
            }
            this.zoomFactor = zoom;
            this.grfx.Clear(Color.Transparent);
            // A zoom of 0 clears the bitmap but draws no rectangle and does not refresh.
            if (zoom != 0)
            {
                // The rectangle shrinks as zoom grows: with scaleWidth 80 and zoom 2 it is
                // (int)40, then 37 after the margin.
                this.rectangleWidth = (int)(this.scaleWidth * (1f / (float)zoom));
                this.rectangleHeight = (int)(this.scaleHeight * (1f / (float)zoom));

                if (this.rectangleWidth > RECTANGLE_MARGIN)
                {
                    this.rectangleWidth -= RECTANGLE_MARGIN;
                }
                if (this.rectangleHeight > RECTANGLE_MARGIN)
                {
                    this.rectangleHeight -= RECTANGLE_MARGIN;
                }


                // center is used as the rectangle's top-left corner, not its middle: model X 100
                // at scaleX 0.2 puts the left edge at pixel 20.
                int originx = (int)(center.X * this.scaleX);
                int originy = (int)(center.Y * this.scaleY);

                this.grfx.DrawRectangle(this.rectanglePen, 
                    originx, originy, this.rectangleWidth, this.rectangleHeight);
                this.Refresh();
            }
        }


        private void MousPointMoveOutLine(MouseEventArgs e)
        {
            // Inverse of DrawOutLine's mapping: pixel 20 at scaleX 0.2 becomes model X 100.
            int moveX = (int)(e.X * (1f / this.scaleX));
            int moveY = (int)(e.Y * (1f / this.scaleY));

            // At zoom 1 the rectangle is one main area wide, so moving the origin back by half of
            // it leaves the pointer near the rectangle's middle.
            moveX -= this.MainAreaWidth / 2;
            moveY -= this.MainAreaHeight / 2;

            this.DrawOutLine(this.zoomFactor, new Point(moveX, moveY));
            if (this.Moving != null)
            {
                // Listeners get the same model-space point that was just used as the outline's
                // origin.
                this.Moving.Invoke(this, new MovingEventArgs(new Point(moveX, moveY)));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }

}
