using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.ComponentModel;
using System.Windows.Forms;

namespace ShadowLabel
{
    public class MoreRealisticShadowLabel : Label
    {
        // simulates a blurred drop shadow. Unlike a simple offset text,
        // will blur properly over colored backgrounds
        //
        // drawn at small scale for speed
        //
        // options:
        //      colour
        //      depth (size of shadow)
        //      direction (degrees)
        //      opacity

        public MoreRealisticShadowLabel()
        {
            // Setting the fields directly avoids the setters' validation and repaint during
            // construction.
            color = Color.Black;
            direction = 315;
            softness = 2f;
            opacity = 100;
            shadowDepth = 4;
        }

        private Color color;

        [Category("Appearance"), Description("Gets or sets the color of the shadow"), 
        DefaultValue(typeof(Color), "0x000000")]
        public Color Color
        {
            get{ return color; }
            set
            {
                color = value;
                this.Invalidate();
            }
        }

        private int direction;

        [DefaultValue(315), Description("Gets or sets the angle the shadow is cast"), Category("Appearance")]
        public int Direction
        {
            get{ return direction; }
            set
            {
                // 0 and 360 are both accepted and give the same angle.
                if(value<0 || value > 360)
                {
                    throw new ArgumentOutOfRangeException("Direction", "Direction must be between 0 and 360");
                }
                direction = value;
                this.Invalidate();
            }
        }

        private float softness;

        [DefaultValue(5f), Description("Gets or sets how soft the shadow is"), Category("Appearance")]
        public float Softness
        {
            get{ return softness; }
            set
            {
                if(value <= 0)
                {
                    throw new ArgumentOutOfRangeException("Softness", "Softness must be greater than 0");
                }
                softness = value;
                this.Invalidate();
            }
        }

        private int opacity;

        [DefaultValue(100), Category("Appearance"), Description("Gets or sets the degree of opacity of the shadow")]
        public int Opacity
        {
            get{ return opacity; }
            set
            {
                // Used directly as the alpha of the shadow colour, so 0 hides the shadow and 255
                // makes it solid.
                if(value<0 || value>255)
                {
                    throw new ArgumentOutOfRangeException("Opacity", "Opacity must be between 0 and 255");
                }
                opacity = value;
                this.Invalidate();
            }
        }

        private int shadowDepth;

        [DefaultValue(4), Description("Gets or sets the distance between the plane of the object casting the shadow and the shadow plane"), Category("Appearance")]
        public int ShadowDepth
        {
            get{ return shadowDepth; }
            set
            {
                // Zero is allowed and leaves the blur centred behind the text.
                if(value < 0)
                {
                    throw new ArgumentOutOfRangeException("ShadowDepth", "ShadowDepth must be greater than 0");
                }
                shadowDepth = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            StringFormat sf = new StringFormat(); // to centre text

            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Near;


            Graphics grfx = e.Graphics;

            Bitmap shadowBitmap;

            // Integer division truncates. A 200x40 label at softness 2 gives a 100x20 bitmap, and
            // a 7 pixel width gives 3.
            int bit_width = (int)(this.Width / softness);
            int bit_height = (int)(this.Height / softness);

            // ensure non-zero
            bit_width = Math.Max(1, bit_width);
            // A Bitmap cannot have a zero dimension, so very small labels or very large softness
            // still get one pixel.
            bit_height = Math.Max(1, bit_height);

            // larger value of softness fills in the lower half which we don't need
            // no speed penalty on modern hardware.

            shadowBitmap = new Bitmap(bit_width, bit_height);

            Rectangle rText2;

            rText2 = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y,
                this.ClientRectangle.Width, this.ClientRectangle.Height);
            Rectangle rText1;
            rText1 = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y,
                this.ClientRectangle.Width, this.ClientRectangle.Height);


            // draw shadow offscreen to a second bitmap, then copy across
            Graphics offscreenGraphics;
            offscreenGraphics = Graphics.FromImage(shadowBitmap);
            using (offscreenGraphics)
            {
                offscreenGraphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

                // draws at 1/softness scale as we want it blurred
                Matrix offscreenMatrix = new Matrix();
                // Shrinks the text so the full-size rText1 layout fits inside the reduced bitmap.
                offscreenMatrix.Scale(1/softness, 1/softness);

                // Depth 4 at the default 315 degrees gives an offset of about (2.83, -2.83); with
                // the y axis pointing down, the shadow goes right and up.
                double radians = direction * Math.PI / 180;
                // Translate prepends by default, so the offset is in full-size units and is scaled
                // down with the text. At softness 2 it covers about 1.41 bitmap pixels, which
                // become 2.83 again once the bitmap is stretched back.
                offscreenMatrix.Translate((float)(shadowDepth * Math.Cos(radians)), (float)(shadowDepth * Math.Sin(radians)));

                offscreenGraphics.Transform = offscreenMatrix;
                offscreenMatrix.Dispose();
                using (SolidBrush shadowBrush = new SolidBrush(Color.FromArgb(opacity, color)))
                    offscreenGraphics.DrawString(this.Text, this.Font, shadowBrush, rText1, sf);
            } // Dispose of Graphics
            
            // now draw to form
            // work at scale of 1/softness first
            // do it at unit scale, seems faster and only needs to happen once
            // it will blur the picture slightly, but it won't be discernable to
            // the human eye as the text will be written over the top

            grfx.InterpolationMode = InterpolationMode.HighQualityBicubic;
            // Stretches the reduced bitmap back up by the softness factor. Bicubic interpolation
            // smears the enlarged pixels, and that smear is the blur.
            grfx.DrawImage(shadowBitmap, rText2, 0, 0, shadowBitmap.Width, shadowBitmap.Height, GraphicsUnit.Pixel);
            shadowBitmap.Dispose();

            // now the text itself, switch to better quality for this

            grfx.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            // Drawn after the shadow so the sharp text sits on top of the blurred copy.
            using (SolidBrush textBrush = new SolidBrush(this.ForeColor))
                grfx.DrawString(this.Text, this.Font, textBrush, rText2, sf);
            sf.Dispose();
        }
        # region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        private System.ComponentModel.IContainer components;

        # endregion // Component Designer generated code
    }
}
