/*
 * A five-star rating control that draws itself and shows the numeric value in a label. The Rating
 * setter rounds the value to the nearest half, updates the label and calls Invalidate.
 * StarRating_Paint then draws full, half and empty stars, and it also fills in clickRectangles.
 * The mouse handlers use clickRectangles to set a whole-star rating on click and to show a hand
 * cursor on hover. Hit tests use what the last paint stored. ReadOnly turns off both mouse
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace IxvoTia.Controls
{
    public class StarRating : UserControl
    {
        private delegate void SetLabelCallback(Label label, string text, Color FontColor);

        public delegate void OnStarClickEventHandler(object sender, EventArgs e);
        public event OnStarClickEventHandler OnStarClicked;

        /// <summary>
        /// Outer radius of each star in pixels; the inner points sit at half this radius.
        /// </summary>
        private const int starSize = 8;
        private double rating;
        /// <summary>
        /// One hit box per star, rebuilt on every paint and read by the mouse handlers.
        /// </summary>
        private Rectangle[] clickRectangles;
        /// <summary>
        /// The cursor the control had when it was created, put back when the pointer leaves a star.
        /// </summary>
        private Cursor defaultCursor;

        private IContainer components;
        private Label label1;

        public double Rating
        {
            get => rating;
            set
            {
                // Rounds to the nearest half star, with midpoints going up: 3.3 → 6.6 → 7 → 3.5,
                // 3.74 → 3.5, and 3.75 → 7.5 → 8 → 4.
                rating = value == 0 ? 0 : Math.Round(value * 2, MidpointRounding.AwayFromZero) / 2;
                // Zero shows "-", whole values show no decimals ("4"), and half values show one
                // decimal ("3.5").
                SetLabel(label1, rating == 0 ? "-" : rating % 1 == 0 ? rating.ToString() : string.Format("{0:F1}", rating),SystemColors.Highlight);
                Invalidate();
            }
        }

        public bool ReadOnly { get; set; }

        /// <summary>
        /// Can be called from any thread. When the label needs it, the call is run again on the UI
        /// thread through Invoke.
        /// </summary>
        public void SetLabel(Label label, string text, Color FontColor)
        {
            // Skips the update while the control is being disposed.
            if (Disposing)
                return;
            if (label.InvokeRequired)
            {
                SetLabelCallback d = new SetLabelCallback(SetLabel);
                Invoke(d, new object[] { label, text, FontColor });
                return;
            }
            label.Text = text;
            label.ForeColor = FontColor;
        }

        public StarRating()
        {
            InitializeComponent();
            clickRectangles = new Rectangle[5];
            defaultCursor = Cursor;
        }

        private void StarRating_Paint(object sender, PaintEventArgs e)
        {
            var graphics = e.Graphics;
            //Make the stars smooth
            graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // The first star's center is starSize pixels in from the left edge and halfway down
            // the control.
            int xCenter = starSize;
            int yCenter = Height / 2;

            //round rating upwards e.g. 4.5 return 5
            int test = Convert.ToInt32(Math.Ceiling(rating));

            //check to see if the rating (modulo)%1 is not zero e.g. 4.5 is not zero 4 is zero
            bool halfStarCheck = rating % 1 != 0;

            //draw five stars
            for (int i = 0; i < 5; i++)
            {

                PointF[] starPositions = new PointF[10];

                double angle = -Math.PI / 2; // Start angle
                // Inner points start at -54°, halfway between the top point (-90°) and the next
                // outer point (-18°), so outer and inner points take turns.
                double sp = -54.0 / 360 * 2.0 * Math.PI; // start angle of the inner points
                double step = 72.0 / 360 * 2.0 * Math.PI; //fifth of a circle in radians

                for (int point = 0; point < 5; point++)
                {
                    // Even indices hold outer points and odd indices hold inner points, placed
                    // clockwise on screen from the top.
                    starPositions[point * 2] = new PointF((float)(xCenter + (Math.Cos(angle) * starSize)), (float)(yCenter + (Math.Sin(angle) * starSize)));
                    angle += step;
                    starPositions[point * 2 + 1] = new PointF((float)(xCenter + (Math.Cos(sp) * starSize / 2)), (float)(yCenter + (Math.Sin(sp) * starSize / 2)));
                    sp += step;
                }

                //if the rating is i+0.5...draw a half star instead of a full star
                if(halfStarCheck && i == (test -1))
                {
                    // Takes the top point (index 0), then the bottom inner point (index 5) and
                    // indices 6–9 on the left side. Filling these draws the left half of the star.
                    // Example: rating 3.5 gives test 4, so stars 0–2 are filled and star 3 is half
                    // filled.
                    List<PointF> halfStarPoints = starPositions.Take(1).ToList();

                    halfStarPoints.AddRange(starPositions.Skip(5));

                    // draws a half star
                    PointF[] myArray2 = halfStarPoints.ToArray();
                    graphics.FillPolygon(new SolidBrush(SystemColors.Highlight), myArray2);

                }else if(i < test)//if the i counter (for loop) is less than the rounded up rating draw a star
                {
                    graphics.FillPolygon(new SolidBrush(SystemColors.Highlight), starPositions);
                }

                //outline the stars
                graphics.DrawPolygon(new Pen(SystemColors.Highlight), starPositions);

                //make the clickRectangles
                clickRectangles[i] = new Rectangle(xCenter - starSize, 2, 16, 16);

                // Star centers sit 20 px apart at 8, 28, 48, 68 and 88. The 16×16 hit boxes above
                // therefore start at x = 0, 20, 40, 60 and 80.
                xCenter += 20;
            }


        }

        /// <summary>
        /// Checks the stored hit boxes in order and stops at the first one containing the point,
        /// with the right and bottom edges counted as inside.
        /// </summary>
        private void StarRating_MouseDown(object sender, MouseEventArgs e)
        {
            if (ReadOnly)
                return;
            for (int i = 0; i < clickRectangles.Length; i++)
            {
                if (e.X >= clickRectangles[i].X && e.Y >= clickRectangles[i].Y && e.X <= clickRectangles[i].X + clickRectangles[i].Width && e.Y <= clickRectangles[i].Y + clickRectangles[i].Height)
                {
                    // A click always sets a whole number of stars. The setter refreshes the label
                    // and repaints before subscribers are notified.
                    Rating = i + 1;

                    OnStarClicked?.Invoke(this, e);
                    break;
                }
            }
        }

        private void StarRating_MouseMove(object sender, MouseEventArgs e)
        {
            if (ReadOnly)
                return;

            // Shows the hand cursor only while the pointer is over a star's stored hit box.
            bool hoveringForCursor = clickRectangles.Any(r => e.X >= r.X && e.Y >= r.Y && e.X < r.X + r.Width && e.Y < r.Y + r.Width);

            if (hoveringForCursor)
            {
                Cursor = Cursors.Hand;
                return;
            }
            Cursor = defaultCursor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts the value label at the right, sets the control to 119×22 and wires up the paint and
        /// mouse handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.MediumBlue;
            this.label1.Location = new Point(98, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(13, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "0";
            // 
            // StarRating
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.label1);
            this.Name = "StarRating";
            this.Size = new Size(119, 22);
            this.Paint += new PaintEventHandler(this.StarRating_Paint);
            this.MouseDown += new MouseEventHandler(this.StarRating_MouseDown);
            this.MouseMove += new MouseEventHandler(this.StarRating_MouseMove);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
