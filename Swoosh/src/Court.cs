/*
 * A Windows Forms control that draws a basketball half court scaled to its client width and marks
 * shots on it, a circle for a made shot and a cross for a miss. Shots are stored as fractions of
 * the court's width and height: Scale turns a mouse point into those fractions, and
 * GetShotRectangle turns them back into pixels at paint time. A mouse release replaces the shown
 * shots with one new shot, while DrawShots lets callers add to, replace or trim the list. Both
 * invalidate the control, so OnPaint redraws everything through Redraw. A one-second timer counts
 * the period time down and reports each step through ClockTick.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Windows.Forms;

namespace Swoosh
{
	public class Court : System.Windows.Forms.Control
	{
        private const int mcCourtOffset = 0;

        /// <summary>
        /// Chooses how DrawShots combines a given list with the shots already shown.
        /// </summary>
        public enum DrawOptions
        {
            AddShots,
            ClearCourt,
            Last10
        }

        protected virtual void OnClockTick(ClockTickEventArgs e)
        {
            if (ClockTick != null)
                ClockTick(this, e);
        }

        /// <summary>
        /// When set, a shot that carries its own Graphic is drawn with it; otherwise the default
        /// circle or cross is generated.
        /// </summary>
        public bool UseCustomShotGraphic = false;

        /// <summary>
        /// Pixels of this colour are treated as transparent when shots are drawn, and the default
        /// marks fill their background with it.
        /// </summary>
        public Color ColorKey = System.Drawing.Color.Magenta;

        public event Swoosh.ClockTickHandler ClockTick;

        /// <summary>
        /// When set, mouse releases add no shot and are not passed on to the base control.
        /// </summary>
        public bool MouseUpDisabled = false;

        /// <summary>
        /// Starts or stops the countdown timer; the timer also stops by itself after the time
        /// reaches zero.
        /// </summary>
        public bool ClockRunning
        {
            get { return this.mClock.Enabled; }
            set { this.mClock.Enabled = value; }
        }

        /// <summary>
        /// Scores 3 when the shot lies farther from the basket centre than the three-point radius,
        /// else 2, so a shot exactly on the line counts 2. Example with a 500-pixel width and a
        /// client Y of 0: the radius is 198 (197.5 rounded to even) and the basket centre is (250,
        /// 52). A shot at (0.5, 0.5) lands at (250, 210), 158 pixels away, so it scores 2.
        /// </summary>
        public int CalculateShotValue(Shot shot)
        {
            if (ShotLength(shot.X,shot.Y) > this.GetThreePointRadius())
                return 3;
            else return 2;
        }

        /// <summary>
        /// Converts the fractional position back to pixels and measures its distance to the basket
        /// centre. That centre is stored by DrawHalfCourt, so the result matches the size at the
        /// last paint, and both centre coordinates are zero before any paint.
        /// </summary>
        private double ShotLength(float x, float y)
        {
            float posx;
            float posy;

            posx = x * GetBaseLineLength();
            posy = y * GetHalfCourtHeight();

            return System.Math.Sqrt(System.Math.Pow((this.mBasketCenterX - posx), 2) + System.Math.Pow((this.mBasketCenterY - posy),2));
        }

        /// <summary>
        /// Shots drawn on each paint; a list handed to DrawShots with ClearCourt is kept as the
        /// caller's own object.
        /// </summary>
        ArrayList mCurrentShots = new ArrayList();

        private int mBasketCenterY;
        private int mBasketCenterX;
        private int mPeriodLength;
        private int mPeriodTimeRemaining;

        public int NumberPeriods;

        /// <summary>
        /// Only stores the time values; the timer is created stopped with a one-second interval, so
        /// ClockRunning must be set to start the countdown.
        /// </summary>
        public Court(int PeriodLength, int TimeRemaining)
        {
            this.mPeriodLength = PeriodLength;
            this.mPeriodTimeRemaining = TimeRemaining;
            
            this.mClock = new System.Windows.Forms.Timer();
            this.mClock.Interval = 1000;
            this.mClock.Enabled = false;
            this.mClock.Tick += new EventHandler(mClock_Tick);
        }

        private System.Windows.Forms.Timer mClock;

        /// <summary>
        /// Whether the next shot added by a mouse release is recorded as made.
        /// </summary>
        public bool MadeShot;

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            if (this.MouseUpDisabled == false)
            {
                // The list is cleared first, so after a click only the new shot is shown.
                this.mCurrentShots.Clear();
                Shot shot = new Shot();
                this.Scale(new System.Drawing.Point(e.X, e.Y),out shot.X, out shot.Y);
                shot.Made = this.MadeShot;
                this.mCurrentShots.Add(shot);
                this.Invalidate();
                base.OnMouseUp(e); 
            }
        }

        /// <summary>
        /// Turns a point in pixels into fractions of the court size. A court with a width of zero
        /// gives infinite or NaN coordinates.
        /// </summary>
        public void Scale(Point p, out float x, out float y)
        {
            int length;
            int height;

            length = GetBaseLineLength();
            height = GetHalfCourtHeight();

            // Example: on a 500-pixel-wide court the height is 420, so a click at (250, 210) gives
            // (0.5, 0.5).
            x = ((float)p.X) / ((float)length);
            y = ((float)p.Y) / ((float)height);
            
        }

        private Rectangle GetShotRectangle(Shot shot)
        {
            return GetShotRectangle(shot, 12);
        }

        /// <summary>
        /// Builds a square of shotSize pixels centred on the shot's pixel position; the
        /// one-argument overload uses 12.
        /// </summary>
        private Rectangle GetShotRectangle(Shot shot, int shotSize)
        {
            Rectangle newRect = Rectangle.Empty;

            newRect.X = (int)(shot.X * GetBaseLineLength()) - (shotSize / 2);
            newRect.Y = (int)(shot.Y * GetHalfCourtHeight()) - (shotSize / 2);
            newRect.Height = shotSize;
            newRect.Width = shotSize;

            return newRect;
        }

        public void DrawShots(ArrayList shots, Swoosh.Court.DrawOptions options)
        {
            // AddShots appends, ClearCourt replaces the list with the caller's list, and Last10
            // keeps a copy of at most the last ten. Any other value leaves the list alone, and the
            // control is repainted in every case.
            if (options == DrawOptions.AddShots)
                mCurrentShots.AddRange(shots);
            else if (options == DrawOptions.ClearCourt)
                mCurrentShots = shots;
            else if (options == DrawOptions.Last10)
            {
                // A copy of the last ten, so later changes to the caller's list don't reach the
                // court.
                int first = Math.Max(0, shots.Count - 10);
                mCurrentShots = new ArrayList(shots.GetRange(first, shots.Count - first));
            }
            
            this.Invalidate();
        }

        // Print the entire court graphic into a provided Graphics object
        public void Print(Graphics gr) {
            Redraw(gr);
        }

        // Return the court graphic into a Bitmap object
        public Bitmap CourtImage() {
            // The bitmap takes the whole control size, while the drawing itself scales to the
            // client width.
            Bitmap courtImage = new Bitmap(Size.Width, Size.Height);
            System.Drawing.Graphics g = Graphics.FromImage(courtImage);
            Redraw(g);
            g.Dispose();
            return courtImage;
        }

        private void Redraw(Graphics gr) {
            // The court lines are drawn first so the shot marks end up on top of them.
            DrawHalfCourt(gr);

            ImageAttributes attr = new ImageAttributes();

            // Using the same colour for both ends of the key range makes only that colour
            // transparent.
            attr.SetColorKey(ColorKey, ColorKey);

            Rectangle shotRect;

            foreach (Shot shot in this.mCurrentShots)
            {
                if (UseCustomShotGraphic && (shot.Graphic != null)) {
                    // A custom graphic is placed in a square as wide as the image, so its height
                    // is taken to equal its width.
                    shotRect = this.GetShotRectangle(shot, shot.Graphic.Width);
                } else {
                    // Draw a circle or an X
                    shotRect = this.GetShotRectangle(shot);

                    // The mark made on the last paint is released before a new one takes its place.
                    if (shot.Graphic != null)
                        shot.Graphic.Dispose();
                    if(shot.Made == true)
                        shot.Graphic = this.GetDefaultMadeImage(shotRect);
                    else
                        shot.Graphic = this.GetDefaultMissedImage(shotRect);
                }

                // The source rectangle starts at the image origin and has the target's size, so
                // pixels are copied one to one without stretching.
                gr.DrawImage(shot.Graphic,
                    shotRect,0,0,shotRect.Width,shotRect.Height,GraphicsUnit.Pixel,attr);
            }
            attr.Dispose();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Everything is redrawn from the current shot list on each paint.
            Redraw(e.Graphics);
            base.OnPaint (e);
        }

        /// <summary>
        /// The "made" image draws a circle, and the "missed" image below draws an X.
        /// </summary>
        private Bitmap GetDefaultMadeImage(Rectangle shotRect)
        {
            Bitmap image;
            Graphics g;       

            // The bitmap is filled with the colour key first so that, once drawn with that key,
            // only the red ring stays visible.
            image = new Bitmap(shotRect.Width, shotRect.Height);
            g = Graphics.FromImage(image);
   
            Pen redPen = new Pen(System.Drawing.Color.Red);	 
            SolidBrush fill = new SolidBrush(ColorKey);
            
            g.FillRectangle(fill,0,0,shotRect.Width, shotRect.Height);
            fill.Dispose();

            // Width and height are reduced by one so the ring's right and bottom edges fall inside
            // the bitmap.
            g.DrawEllipse(redPen, 0, 0, shotRect.Width-1, shotRect.Height-1);

            redPen.Dispose();
            g.Dispose();

            return image;
        }

        private Bitmap GetDefaultMissedImage(Rectangle shotRect) 
        {
            Bitmap image;
            Graphics g;       

            image = new Bitmap(shotRect.Width, shotRect.Height);
            g = Graphics.FromImage(image);
   
            Pen redPen = new Pen(System.Drawing.Color.Red);	 
            SolidBrush fill = new SolidBrush(ColorKey);
            
            g.FillRectangle(fill,0,0,shotRect.Width, shotRect.Height);
            fill.Dispose();

            // The two diagonals form the cross; subtracting one keeps their ends inside the
            // bitmap.
            g.DrawLine(redPen, 0, 0, shotRect.Width-1, shotRect.Height-1);
            g.DrawLine(redPen, 0, shotRect.Height-1, shotRect.Width-1, 0);

            redPen.Dispose();
            g.Dispose();

            return image;
        }

        /// <summary>
        /// Every court measure is derived from the client width, so resizing the control rescales
        /// the whole drawing.
        /// </summary>
        private int GetBaseLineLength()
        {
            return this.ClientRectangle.Width;
        }

        private int GetHalfCourtHeight()
        {
            // The half court's depth is taken as 0.84 of its width; a 500-pixel width gives 420.
            return Convert.ToInt32(GetBaseLineLength() * .84);
        }

        private int GetThreePointRadius()
        {
            // For a 500-pixel width, 197.5 is rounded to the even value 198.
            return Convert.ToInt32(.395 * GetBaseLineLength());
        }

        /// <summary>
        /// Besides drawing, this stores the basket centre that ShotLength and CalculateShotValue
        /// rely on.
        /// </summary>
        private void DrawHalfCourt(Graphics g)
        {
            Pen blackPen = new Pen(System.Drawing.Color.Black);
            int baseline;
            int backboardStartX;
            int backboardEndX;
            int backboardStartY;
            int backboardEndY;
            int backboardWidth;

            baseline = GetBaseLineLength();
            // The baseline runs along the top edge, so the basket is drawn near the top of the
            // control.
            g.DrawLine(blackPen, 0, 0, baseline, 0);

            // Draw hoop
            int hoopStretch;

            hoopStretch = Convert.ToInt32(.03 * baseline);
            // The basket centre sits 10.5% of the width below the top of the client area and
            // halfway across; the hoop ellipse is drawn with its top edge at that height.
            mBasketCenterY = Convert.ToInt32((this.ClientRectangle.Y) + .105 * baseline);
            mBasketCenterX = this.ClientRectangle.Width/2;
            g.DrawEllipse(blackPen, mBasketCenterX - hoopStretch, mBasketCenterY, hoopStretch * 2, hoopStretch*2);

            // Draw 3 point line
            int lineRadius;

            lineRadius = GetThreePointRadius();
           
            // The three-point line is a full circle around the basket centre; any part outside the
            // control is not shown.
            g.DrawEllipse(blackPen, mBasketCenterX - lineRadius, mBasketCenterY - lineRadius, lineRadius * 2, lineRadius * 2);

            //Lane lines
            //right side
            backboardEndX = Convert.ToInt32(mBasketCenterX + (.12 * baseline)); 
            // Each lane side runs from the baseline down to 38% of the width, placed 12% of the
            // width to either side of the basket.
            backboardEndY = Convert.ToInt32(.38 *  baseline);

            g.DrawLine(blackPen, 
                Convert.ToInt32(mBasketCenterX + (.12 * baseline)),
                0,
                backboardEndX,
                backboardEndY);
            
            //left side
            backboardStartX = Convert.ToInt32(mBasketCenterX - (.12 * baseline));
            backboardStartY = Convert.ToInt32(.38 *  baseline);

            g.DrawLine(blackPen, 
                Convert.ToInt32(mBasketCenterX - (.12 * baseline)),
                0,
                backboardStartX,
                backboardStartY);

            //base of backboard
            g.DrawLine(blackPen, backboardStartX, backboardStartY, backboardEndX, backboardEndY);
            
            // The free-throw circle uses the lane width as its diameter and is centred on the line
            // that closes the lane.
            backboardWidth = backboardEndX - backboardStartX;

            //backboard half circle
            g.DrawEllipse(blackPen,backboardStartX,backboardStartY - (backboardWidth/2),backboardWidth,backboardWidth);

            //backboard
            g.DrawLine(blackPen,
                Convert.ToInt32(mBasketCenterX - (baseline * .06)),
                Convert.ToInt32(mBasketCenterY - (baseline * .025)),
                Convert.ToInt32(mBasketCenterX + (baseline * .06)),
                Convert.ToInt32(mBasketCenterY - (baseline * .025)));
            blackPen.Dispose();
        }

        /// <summary>
        /// Each tick takes one second off and reports the new value, and the tick after the value
        /// reaches zero stops the timer. Example: starting from 2, the ticks report 1 and then 0,
        /// and the third tick stops the timer.
        /// </summary>
        private void mClock_Tick(object sender, EventArgs e)
        {
            if (this.mPeriodTimeRemaining > 0)
            {
                this.mPeriodTimeRemaining --;
                this.OnClockTick(new ClockTickEventArgs(this.mPeriodTimeRemaining));
            }
            else
                this.mClock.Enabled = false;
        }

        /// <summary>
        /// Raises ClockTick at once so listeners show the new value without waiting a second; the
        /// timer's running state is left unchanged.
        /// </summary>
        public void ResetPeriodTimeRemaining(int secondsRemaining)
        {
            this.mPeriodTimeRemaining = secondsRemaining;
            this.OnClockTick(new ClockTickEventArgs(this.mPeriodTimeRemaining));
        }
    }
}
