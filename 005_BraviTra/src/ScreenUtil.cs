/*
 * Shrinks control fonts by a factor read from the current user's registry, descending only through
 * Panel children and giving each visited control an Arial font.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BraviTra
{
    internal class ScreenUtil
    {
        public enum DeviceCap
        {
            VERTRES = 10,
            DESKTOPVERTRES = 117
        }

        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        public static float GetScalingFactor()
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey("Screen_Scale", true);
            float scaling = (float)Convert.ToDouble(key.GetValue("Scale"));
            key.Close();
            return scaling;
        }

        public static void ResizeControl(Control MainControl)
        {
            // Each control is divided once, children before their container: 12 pt with scaling
            // 1.25 becomes 9.6 pt.
            float scaling = GetScalingFactor();
            foreach (Control item in MainControl.Controls)
            {
                if (item is Panel)
                {
                    ResizeControl(item);
                }
                else
                {
                    // Only boldness is kept; italic, underline and the old font family are
                    // dropped.
                    if (item.Font.Bold)
                        item.Font = new Font("Arial", item.Font.SizeInPoints / scaling, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
                    else
                        item.Font = new Font("Arial", item.Font.SizeInPoints / scaling, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                }
                // Every direct child, panels included, is taken out of the tab order.
                if (item.TabStop)
                    item.TabStop = false;
            }

            if (MainControl.Font.Bold)
                MainControl.Font = new Font("Arial", MainControl.Font.SizeInPoints / scaling, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            else
                MainControl.Font = new Font("Arial", MainControl.Font.SizeInPoints / scaling, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        }
    }
}
