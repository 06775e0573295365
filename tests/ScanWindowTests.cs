/*
 * Tests the start-up and the scan window's handlers, and holds the reflection helpers and FirstRun
 * that the other test classes share. Call, Field and SetField reach public or private instance
 * members by name. FirstRun runs getscale.exe, deletes HKCU\BraviTra and lets Form_Logo write its
 * first-start defaults, which also resets the static settings in SoftWareInfo and UserInfo. The
 * remaining tests call handlers directly and check the registry values or form fields they change.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using OpenTK.Graphics.OpenGL;
using Xunit;

namespace BraviTra.Tests
{
    /// <summary>
    /// The start-up's jobs, through the program's own handlers.
    /// </summary>
    public class ScanWindowTests
    {
        /// <summary>
        /// Instance members of any visibility; static members are not found with these flags.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        internal static object Call(object target, string method, params object[] args)
        {
            // GetMethod returns null for an unknown name, so a misspelt member fails with
            // NullReferenceException, and an overloaded name throws AmbiguousMatchException.
            return target.GetType().GetMethod(method, Members).Invoke(target, args);
        }

        internal static object Field(object target, string name)
        {
            return target.GetType().GetField(name, Members).GetValue(target);
        }

        internal static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, Members).SetValue(target, value);
        }

        /// <summary>
        /// Reads one value under HKCU\BraviTra, or null when the value is missing.
        /// </summary>
        private static object Setting(string name)
        {
            return Registry.GetValue(@"HKEY_CURRENT_USER\BraviTra", name, null);
        }

        /// <summary>
        /// Runs what the program's start does before its windows open, getscale.exe, then
        /// Form_Logo's settings step as on the first start.
        /// </summary>
        internal static void FirstRun()
        {
            using (Process getscale = Process.Start("getscale.exe"))
            {
                // Waits for getscale.exe to exit before the settings are reset.
                getscale.WaitForExit();
            }
            // Passing false means no exception when the key does not exist yet, so FirstRun also
            // works on a machine that never ran the program.
            Registry.CurrentUser.DeleteSubKeyTree("BraviTra", false);
            using (Form_Logo logo = new Form_Logo())
            {
                // Finding no key, Edit_RegistryKey writes the defaults, as on the program's first
                // start.
                Call(logo, "Edit_RegistryKey");
            }
        }

        [Fact]
        public void FormLogo_WritesDefaultsOnFirstRunAndRestoresThemAfter()
        {
            // Zeroed first, so the 11 and 6 asserted below can only come from FirstRun.
            SoftWareInfo.ScanQuality = 0;
            SoftWareInfo.ScanSensitivity = 0;

            FirstRun();

            Assert.True(SoftWareInfo.FirstTimeUsing);
            Assert.Equal(11, SoftWareInfo.ScanQuality);
            Assert.Equal(6, SoftWareInfo.ScanSensitivity);
            Assert.True(SoftWareInfo.EnableSound);
            Assert.Equal("", UserInfo.account);
            Assert.Equal(11, Convert.ToInt32(Setting("Quality")));

            // With the key now present, a second run must read the stored 12 back instead of
            // writing defaults.
            Registry.SetValue(@"HKEY_CURRENT_USER\BraviTra", "Quality", 12);
            using (Form_Logo logo = new Form_Logo())
            {
                Call(logo, "Edit_RegistryKey");
            }
            Assert.False(SoftWareInfo.FirstTimeUsing);
            Assert.Equal(12, SoftWareInfo.ScanQuality);
        }

        [Fact]
        public void ScanWindow_SettingHandlers_PersistTheirChoice()
        {
            FirstRun();
            using (Form_Scan form = new Form_Scan())
            {
                Call(form, "lb_qualityHigh_Click", null, EventArgs.Empty);
                Call(form, "lb_sound_no_Click", null, EventArgs.Empty);
                Call(form, "lb_rightHand_Click", null, EventArgs.Empty);
                // This handler takes the clicked label as its sender; label 3 stores 4 in the
                // registry while the form shows 3.
                Call(form, "lb_ScanSensitivity_Click", Field(form, "lb_ScanSensitivity_3"), EventArgs.Empty);
                Call(form, "lb_textureOn_Click", null, EventArgs.Empty);

                Assert.Equal(12, Convert.ToInt32(Setting("Quality")));
                Assert.False(Convert.ToBoolean(Setting("Sound")));
                Assert.True(Convert.ToBoolean(Setting("Dominant")));
                Assert.Equal(4, Convert.ToInt32(Setting("Sensitivity")));
                Assert.Equal("3", ((Label)Field(form, "lb_selectedScanSensitivity")).Text);
                Assert.True(SoftWareInfo.ScanSensitivityChanging);
                Assert.True(Convert.ToBoolean(Setting("OutputTexture")));
                Assert.True(SoftWareInfo.TextureSwitchChanging);

                // Cleared so the reset can be seen setting it again; the reset also restores
                // sensitivity 6.
                SoftWareInfo.ScanSensitivityChanging = false;
                Call(form, "btn_resetdefault_Click", null, EventArgs.Empty);
                Assert.Equal(6, Convert.ToInt32(Setting("Sensitivity")));
                Assert.True(SoftWareInfo.ScanSensitivityChanging);
            }
        }

        [Fact]
        public void LongPress_CyclesTheScanModes()
        {
            FirstRun();
            using (Form_Scan form = new Form_Scan())
            {
                SoftWareInfo.ScanMode = 1;
                SoftWareInfo.EnableFusion = true;
                // With fusion on, each press steps the mode 1→2→3→4→1; ModeChanging is cleared
                // before every press because Long_Press sets it.
                foreach (int expected in new[] { 2, 3, 4, 1 })
                {
                    SetField(form, "ModeChanging", false);
                    Call(form, "Long_Press");
                    Assert.Equal(expected, SoftWareInfo.ScanMode);
                    Assert.True((bool)Field(form, "ModeChanging"));
                }

                // Without fusion, a press from mode 2 goes straight back to 1.
                SoftWareInfo.EnableFusion = false;
                SoftWareInfo.ScanMode = 2;
                Call(form, "Long_Press");
                Assert.Equal(1, SoftWareInfo.ScanMode);
            }
        }

        [Fact]
        public void ScanHints_TellTooCloseTooFarAndInRange()
        {
            FirstRun();
            DeviceInfo.IsHID = true;
            SoftWareInfo.ScanMode = 1;
            using (Form_Scan form = new Form_Scan())
            {
                // Puts the form in head mode before the hints are checked.
                Call(form, "ReportProgress", "head_mode");
                // Each case holds a distance, the expected status, the hint text and readiness: 15
                // is too close, 70 too far, 45 in range with an empty hint, and 0 means lost
                // tracking; only 45 sets scan_ready.
                foreach (var hint in new[] { Tuple.Create(15, StringTable.Status_Close, StringTable.lb_too_close, false),
                                             Tuple.Create(70, StringTable.Status_Far, StringTable.lb_too_far, false),
                                             Tuple.Create(45, StringTable.Status_Ok, "", true),
                                             Tuple.Create(0, StringTable.Status_Lost, StringTable.str_lostTracking, false) })
                {
                    SetField(form, "distance", hint.Item1);
                    Call(form, "Scan_Hints");
                    Assert.Equal(hint.Item2, (int)Field(form, "ScanStatus"));
                    Assert.Equal(hint.Item3, (string)Field(form, "str_hint"));
                    Assert.Equal(hint.Item4, (bool)Field(form, "scan_ready"));
                }
            }
            // IsHID is static, so it is turned off again for the other tests.
            DeviceInfo.IsHID = false;
        }

        [Fact]
        public void FormGL_LoadsAndDrawsTheModel()
        {
            string path = Path.Combine(Path.GetTempPath(), "bravitra-gl-" + Guid.NewGuid().ToString("N") + ".obj");
            File.WriteAllText(path, ModelFilesTests.CubeObj(-1));
            SoftWareInfo.DisplayModelPath = path;
            try
            {
                using (Form_GL form = new Form_GL())
                {
                    form.Show();
                    Application.DoEvents();
                    Control view = (Control)Field(form, "glControl");
                    Assert.Equal(36, ((ModelMesh)Field(form, "mesh")).elementLenth);

                    // The frame that the paint handler draws, read back before it is swapped.
                    Call(view, "MakeCurrent");
                    // Makes the view's GL context current, then draws with the form's own
                    // renderer, mesh and selection and all three flags off, so the reads below see
                    // this control's back buffer.
                    Call(Field(form, "drawGL"), "draw_mesh", Field(form, "mesh"), Field(form, "selection"), false, false, false);
                    GL.ReadBuffer(ReadBufferMode.Back);
                    byte[] pixel = new byte[4];
                    // The centre pixel, where the model lies, must differ from the RGBA value that
                    // the corner pixel must match exactly.
                    GL.ReadPixels(view.Width / 2, view.Height / 2, 1, 1, OpenTK.Graphics.OpenGL.PixelFormat.Rgba, PixelType.UnsignedByte, pixel);
                    Assert.NotEqual(new byte[] { 232, 232, 232, 255 }, pixel);
                    GL.ReadPixels(2, 2, 1, 1, OpenTK.Graphics.OpenGL.PixelFormat.Rgba, PixelType.UnsignedByte, pixel);
                    Assert.Equal(new byte[] { 232, 232, 232, 255 }, pixel);
                }
            }
            finally
            {
                // The temporary model is deleted even when an assertion fails.
                File.Delete(path);
            }
        }
    }
}
