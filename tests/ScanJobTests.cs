/*
 * Drives whole scans through Form_Scan. Open sets the mode, shows the form and pumps Windows
 * messages until the form's worker reports the device working and a distance. Scan then waits for
 * readiness, starts and stops the scan, waits for the form to close itself and loads the model
 * left at SoftWareInfo.DisplayModelPath. The constructor resets settings with FirstRun, writes
 * component versions under HKLM and sets SCANNER_DEVICE, without which the form reports error
 * -5041. Dispose clears that variable and closes any form and viewers still open. Private state is
 * read by name through ScanWindowTests.Field.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace BraviTra.Tests
{
    /// <summary>
    /// The scan jobs, through Form_Scan's own worker on the camera, scanner and fusion stand-ins.
    /// </summary>
    public class ScanJobTests : IDisposable
    {
        /// <summary>
        /// Set by Open or by the no-scanner test; Dispose checks it for null and for a form that
        /// already closed itself after a scan.
        /// </summary>
        private Form_Scan form;

        public ScanJobTests()
        {
            ScanWindowTests.FirstRun();
            foreach (string component in new[] { "dcmservice_sr300", "lbdriver_win8" })
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Intel\RSSDK\Components\" + component))
                {
                    // Writes under HKLM, so the tests need rights to create these keys.
                    key.SetValue("Version", "3.3.27.5718");
                }
            }
            Environment.SetEnvironmentVariable("SCANNER_DEVICE", "25E2:3SH20AUS0001");
            // Sound is switched off, and the model path is cleared so that the File.Exists check
            // after a scan sees only a path the scan itself set.
            SoftWareInfo.EnableSound = false;
            SoftWareInfo.DisplayModelPath = null;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SCANNER_DEVICE", null);
            if (form != null && !form.IsDisposed)
            {
                // Closing the window ends the whole program, so the worker is stopped instead.
                ((Thread)ScanWindowTests.Field(form, "thread")).Abort();
                form.Dispose();
            }
            foreach (Form viewer in Application.OpenForms.OfType<Form_GL>().ToArray())
            {
                // Close is marshalled through Invoke onto the thread that owns each viewer.
                viewer.Invoke((Action)viewer.Close);
            }
        }

        /// <summary>
        /// Runs the window's messages until the condition holds.
        /// </summary>
        private static void Pump(Func<bool> done, int seconds = 30)
        {
            // Polls every 10 ms, letting DoEvents run the form's handlers and worker callbacks,
            // and fails with "timed out" after the given seconds, 30 by default.
            Stopwatch clock = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private object Field(string name)
        {
            return ScanWindowTests.Field(form, name);
        }

        private void Open(int mode)
        {
            SoftWareInfo.ScanMode = mode;
            form = new Form_Scan();
            form.Show();
            // Waits until the worker sets HandyWorking and has measured a positive distance, that
            // is, until the preview is live.
            Pump(() => (bool)Field("HandyWorking") && (int)Field("distance") > 0);
        }

        /// <summary>
        /// Starts a scan in range, lets it gather, stops it and waits for the model it hands to
        /// the viewer.
        /// </summary>
        private ModelMesh Scan(int mode)
        {
            Open(mode);
            // Face mode 4 waits for FaceStatus 1, and every other mode waits for scan_ready.
            Pump(() => (mode == 4 ? (int)Field("FaceStatus") == 1 : (bool)Field("scan_ready")));
            ScanWindowTests.Call(form, "Start_Scan");
            // Depending on the mode, either the process panel or FusionScanning shows that the
            // scan began.
            Pump(() => ((Panel)Field("panel_process")).Visible || (bool)Field("FusionScanning"));
            // Gathers for half a second and pumps pending messages once before the stop.
            Thread.Sleep(500);
            Application.DoEvents();
            ScanWindowTests.Call(form, "Stop_Scan");
            // Stopping ends with the form disposing itself, and reconstruction gets up to 60
            // seconds.
            Pump(() => form.IsDisposed, 60);
            Assert.True(File.Exists(SoftWareInfo.DisplayModelPath), "no model: " + SoftWareInfo.DisplayModelPath);
            return ModelFilesTests.Load(SoftWareInfo.DisplayModelPath);
        }

        [Fact]
        public void HeadScan_EndsInAReconstructedModel()
        {
            ModelMesh model = Scan(1);

            // A head scan ends in the resaved OBJ, while the body scan below ends in a PLY.
            Assert.Equal("MeshResultReSave.obj", Path.GetFileName(SoftWareInfo.DisplayModelPath));
            Assert.True(model.faces.Count > 1000);
        }

        [Fact]
        public void ObjectScan_WithTexture_EndsInATexturedModel()
        {
            // Texture output is a static setting, so finally turns it back off for the other
            // tests.
            SoftWareInfo.EnableOutputTexture = true;
            try
            {
                ModelMesh model = Scan(2);

                Assert.True(model.TextureUsing);
                Assert.True(model.faces.Count > 1000);
            }
            finally
            {
                SoftWareInfo.EnableOutputTexture = false;
            }
        }

        [Fact]
        public void BodyScan_AndAHeadScanAfterIt_EachEndInAModel()
        {
            ModelMesh body = Scan(3);
            Assert.Equal("MeshResult.ply", Path.GetFileName(SoftWareInfo.DisplayModelPath));
            Assert.True(body.faces.Count > 1000);

            // A second Form_Scan after the first must be able to scan again with the static
            // settings the first run left.
            ModelMesh head = Scan(1);
            Assert.Equal("MeshResultReSave.obj", Path.GetFileName(SoftWareInfo.DisplayModelPath));
            Assert.True(head.faces.Count > 1000);
        }

        [Fact]
        public void FaceScan_EndsInAModelOfTheFace()
        {
            ModelMesh face = Scan(4);

            Assert.True(face.faces.Count > 1000);
        }

        [Fact]
        public void Retry_DropsTheScanAndReturnsToThePreview()
        {
            Open(1);
            Pump(() => (bool)Field("scan_ready"));
            ScanWindowTests.Call(form, "Start_Scan");
            Pump(() => ((Panel)Field("panel_process")).Visible);

            // Retry first shows a confirmation panel; confirming must hide the process panel and
            // return to mode selection with the preview still running.
            ScanWindowTests.Call(form, "btn_Retry_Click", null, EventArgs.Empty);
            Assert.True(((Panel)Field("panel_retryDialog")).Visible);
            ScanWindowTests.Call(form, "btn_RetryYes_Click", null, EventArgs.Empty);
            Pump(() => !((Panel)Field("panel_process")).Visible);

            Assert.True(((Panel)Field("panel_select")).Visible);
            Assert.False(((Panel)Field("panel_retryDialog")).Visible);
            Assert.True((bool)Field("HandyWorking"));
        }

        [Fact]
        public void Import_WhileThePreviewRuns_OpensTheModel()
        {
            string path = Path.Combine(Path.GetTempPath(), "bravitra-import-" + Guid.NewGuid().ToString("N") + ".obj");
            File.WriteAllText(path, ModelFilesTests.CubeObj(0));
            try
            {
                Open(1);
                // What btn_import_Click does with the chosen file while the worker runs.
                SoftWareInfo.DisplayModelPath = path;
                // Setting import makes the worker open the file, after which the form closes and a
                // Form_GL viewer appears.
                ScanWindowTests.SetField(form, "import", true);
                Pump(() => form.IsDisposed);

                Assert.True(SoftWareInfo.ImportModelMode);
                Pump(() => Application.OpenForms.OfType<Form_GL>().Any());
                // The imported file must still load with its 12 faces.
                Assert.Equal(12, ModelFilesTests.Load(path).faces.Count);
            }
            finally
            {
                SoftWareInfo.ImportModelMode = false;
                File.Delete(path);
            }
        }

        [Fact]
        public void NoScanner_ShowsError5041_StartRecoversOncePluggedIn_AndALostCameraShowsItsError()
        {
            // Without SCANNER_DEVICE the form fails with -5041 and shows that code's text.
            Environment.SetEnvironmentVariable("SCANNER_DEVICE", null);
            SoftWareInfo.ScanMode = 1;
            form = new Form_Scan();
            form.Show();
            Pump(() => ((Panel)Field("panel_error")).Visible);

            Assert.True((bool)Field("fail"));
            Assert.Equal(-5041, (int)Field("ErrorCode"));
            Assert.Equal(StringTable.error5041_code, ((Label)Field("lb_error_code")).Text);

            Environment.SetEnvironmentVariable("SCANNER_DEVICE", "25E2:3SH20AUS0001");
            // Restoring the variable and pressing Start clears the error and the fail flag without
            // reopening the form.
            ScanWindowTests.Call(form, "btn_Start_Click", null, EventArgs.Empty);
            Pump(() => !((Panel)Field("panel_error")).Visible);
            Assert.Equal(0, (int)Field("ErrorCode"));
            Assert.False((bool)Field("fail"));

            // A camera lost while it runs shows its own error.
            Environment.SetEnvironmentVariable("CAMERA_LOST", "1");
            try
            {
                // With CAMERA_LOST set the worker reports code -1 under the 5061 title; finally
                // clears the variable so later tests find a working camera.
                Pump(() => ((Panel)Field("panel_error")).Visible);
                Assert.Equal(-1, (int)Field("ErrorCode"));
                Assert.Equal(StringTable.error5061_title, ((Label)Field("lb_error_title")).Text);
            }
            finally
            {
                Environment.SetEnvironmentVariable("CAMERA_LOST", null);
            }
        }
    }
}
