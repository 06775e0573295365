/*
 * Tests MoreRealisticShadowLabel in two ways: it renders the label into a bitmap and counts the
 * coloured pixels, and it checks that the property setters reject out-of-range values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ShadowLabel;
using Xunit;

namespace BraviTra.Tests
{
    public class ShadowLabelTests
    {
        /// <summary>
        /// The subclass exists only to reach the protected OnPaint, which it runs against a white
        /// bitmap; the caller must dispose the returned bitmap.
        /// </summary>
        private class PaintedLabel : MoreRealisticShadowLabel
        {
            public Bitmap PaintToBitmap()
            {
                Bitmap bitmap = new Bitmap(Width, Height);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    OnPaint(new PaintEventArgs(g, ClientRectangle));
                }
                return bitmap;
            }
        }

        [Fact]
        public void OnPaint_DrawsTextAndShadowInsideTheLabel()
        {
            PaintedLabel label = new PaintedLabel
            {
                Size = new Size(300, 60),
                Font = new Font(FontFamily.GenericSansSerif, 20f),
                ForeColor = Color.Red,
                Text = "Shadow"
            };

            int text = 0, shadow = 0;
            using (Bitmap bitmap = label.PaintToBitmap())
            {
                for (int y = 0; y < bitmap.Height; y++)
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        Color c = bitmap.GetPixel(x, y);
                        // Text pixels need strong red with weak green and blue. Shadow pixels are
                        // grey: their channels lie within 12 of each other and red is below 240,
                        // which rules out the white background. For example, (128,128,128) counts
                        // as shadow.
                        if (c.R > 200 && c.G < 80 && c.B < 80)
                            text++;
                        else if (c.R < 240 && Math.Abs(c.R - c.G) < 12 && Math.Abs(c.G - c.B) < 12)
                            shadow++;
                    }
            }

            Assert.True(text > 50, "text pixels: " + text);
            Assert.True(shadow > 50, "shadow pixels: " + shadow);
        }

        [Fact]
        public void Setters_RejectValuesOutOfRange()
        {
            MoreRealisticShadowLabel label = new MoreRealisticShadowLabel();

            // Zero softness, a direction of 361 and an opacity of 256 must all throw, while a
            // softness of 0.5 is stored and read back unchanged.
            Assert.Throws<ArgumentOutOfRangeException>(() => label.Softness = 0);
            Assert.Throws<ArgumentOutOfRangeException>(() => label.Direction = 361);
            Assert.Throws<ArgumentOutOfRangeException>(() => label.Opacity = 256);
            label.Softness = 0.5f;
            Assert.Equal(0.5f, label.Softness);
        }
    }
}
