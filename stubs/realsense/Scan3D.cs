// Stand-in for the depth camera SDK's 3D scanning module, part of the small replacement of its C#
// wrapper (see RealSense.cs). It does the module's work from the simulated camera's frames: the
// preview is the colour frame; while a scan runs it gathers the depth of each frame; Reconstruct
// writes an OBJ mesh triangulated from the gathered depth, in metres, with vertex colours from the
// colour frame and, with ReconstructionOption.TEXTURE, an .mtl and a .png beside it. The mesh is
// Z up, looking along +Y from the camera, as the model viewer shows models.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Intel.RealSense.Scan
{
    public class Scan3D
    {
        // The simulated camera's focal length and frame size, in pixels.
        private const double Focal = 600.0;
        private const int Width = 640;
        private const int Height = 480;
        // Grid step of the mesh in pixels, and the largest depth step inside one triangle, in mm.
        private const int Step = 4;
        private const int MaxDepthStep = 20;
        // Depth further than this behind the nearest gathered point is background, in mm.
        private const int ObjectDepth = 250;

        private readonly SenseManager manager;
        private Configuration configuration = new Configuration();
        private long[] depthSum;
        private int[] depthCount;
        private byte[] color;
        private int frames;

        private Scan3D(SenseManager manager)
        {
            this.manager = manager;
        }

        public static Scan3D Activate(SenseManager manager)
        {
            Scan3D scan = new Scan3D(manager);
            manager.modules.Add(scan);
            return scan;
        }

        public Image PreviewImage
        {
            get
            {
                Sample sample = manager.Sample;
                return sample == null ? null : sample.Color;
            }
        }

        /// <summary>
        /// Takes the configuration; setting startScan starts a new gathering, clearing it drops
        /// what was gathered.
        /// </summary>
        public Status SetConfiguration(Configuration config)
        {
            if (config == null) return Status.STATUS_PARAM_UNSUPPORTED;
            if (config.startScan != configuration.startScan)
            {
                depthSum = new long[Width * Height];
                depthCount = new int[Width * Height];
                frames = 0;
            }
            configuration = new Configuration { startScan = config.startScan, mode = config.mode, options = config.options };
            return Status.STATUS_NO_ERROR;
        }

        internal void OnFrame(Sample sample)
        {
            if (!configuration.startScan || sample == null) return;
            Image depth = sample.Depth, colorImage = sample.Color;
            ImageData data;
            if (depth == null || colorImage == null || depth.Info.width != Width || depth.Info.height != Height) return;
            if (depth.AcquireAccess(ImageAccess.ACCESS_READ, PixelFormat.PIXEL_FORMAT_DEPTH, out data) < Status.STATUS_NO_ERROR) return;
            ushort[] z = data.ToUShortArray(0, Width * Height);
            depth.ReleaseAccess(data);
            if (colorImage.AcquireAccess(ImageAccess.ACCESS_READ, PixelFormat.PIXEL_FORMAT_RGB24, out data) < Status.STATUS_NO_ERROR) return;
            color = data.ToByteArray(0, Width * Height * 3);
            colorImage.ReleaseAccess(data);
            for (int i = 0; i < z.Length; i++)
            {
                if (z[i] == 0) continue;
                depthSum[i] += z[i];
                depthCount[i]++;
            }
            frames++;
        }

        public Status Reconstruct(FileFormat format, string path)
        {
            if (frames == 0) return Status.STATUS_DATA_UNAVAILABLE;
            int[] z = new int[Width * Height];
            int nearest = int.MaxValue;
            for (int i = 0; i < z.Length; i++)
            {
                if (depthCount[i] * 2 < frames) continue;
                z[i] = (int)(depthSum[i] / depthCount[i]);
                nearest = Math.Min(nearest, z[i]);
            }
            for (int i = 0; i < z.Length; i++)
            {
                if (z[i] > nearest + ObjectDepth) z[i] = 0;
            }

            bool texture = (configuration.options & ReconstructionOption.TEXTURE) != 0;
            string name = Path.GetFileNameWithoutExtension(path);
            StringBuilder obj = new StringBuilder();
            if (texture) obj.AppendLine("mtllib " + name + ".mtl");
            int columns = Width / Step, rows = Height / Step;
            int[] index = new int[columns * rows];
            int count = 0;
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < columns; c++)
                {
                    int x = c * Step, y = r * Step, d = z[y * Width + x];
                    if (d == 0) continue;
                    index[r * columns + c] = ++count;
                    byte[] bgr = { color[(y * Width + x) * 3], color[(y * Width + x) * 3 + 1], color[(y * Width + x) * 3 + 2] };
                    obj.AppendLine(string.Format(CultureInfo.InvariantCulture, "v {0:0.######} {1:0.######} {2:0.######} {3:0.###} {4:0.###} {5:0.###}",
                        (x - Width / 2) * d / Focal / 1000, d / 1000.0, -(y - Height / 2) * d / Focal / 1000, bgr[2] / 255f, bgr[1] / 255f, bgr[0] / 255f));
                    if (texture) obj.AppendLine(string.Format(CultureInfo.InvariantCulture, "vt {0:0.####} {1:0.####}", (double)x / Width, 1 - (double)y / Height));
                }
            }
            if (texture) obj.AppendLine("usemtl material0");
            for (int r = 0; r + 1 < rows; r++)
            {
                for (int c = 0; c + 1 < columns; c++)
                {
                    int a = r * columns + c, b = a + 1, cc = a + columns, d = cc + 1;
                    AddFace(obj, index, z, texture, a, cc, b);
                    AddFace(obj, index, z, texture, b, cc, d);
                }
            }
            try
            {
                File.WriteAllText(path, obj.ToString());
                if (texture)
                {
                    string folder = Path.GetDirectoryName(Path.GetFullPath(path));
                    File.WriteAllText(Path.Combine(folder, name + ".mtl"), "newmtl material0\nKd 1 1 1\nmap_Kd " + name + ".png\n");
                    using (Bitmap bitmap = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
                    {
                        BitmapData bits = bitmap.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
                        for (int y = 0; y < Height; y++) Marshal.Copy(color, y * Width * 3, bits.Scan0 + y * bits.Stride, Width * 3);
                        bitmap.UnlockBits(bits);
                        bitmap.Save(Path.Combine(folder, name + ".png"), ImageFormat.Png);
                    }
                }
            }
            catch (IOException)
            {
                return Status.STATUS_FILE_WRITE_FAILED;
            }
            return Status.STATUS_NO_ERROR;
        }

        /// <summary>
        /// Adds the triangle of three grid points when all have depth and none steps too far, wound
        /// to face the camera.
        /// </summary>
        private void AddFace(StringBuilder obj, int[] index, int[] z, bool texture, int p, int q, int s)
        {
            int columns = Width / Step;
            int zp = z[(p / columns) * Step * Width + (p % columns) * Step];
            int zq = z[(q / columns) * Step * Width + (q % columns) * Step];
            int zs = z[(s / columns) * Step * Width + (s % columns) * Step];
            if (index[p] == 0 || index[q] == 0 || index[s] == 0) return;
            if (Math.Max(zp, Math.Max(zq, zs)) - Math.Min(zp, Math.Min(zq, zs)) > MaxDepthStep) return;
            obj.AppendLine(texture
                ? string.Format("f {0}/{0} {1}/{1} {2}/{2}", index[p], index[q], index[s])
                : string.Format("f {0} {1} {2}", index[p], index[q], index[s]));
        }
    }

    public class Configuration
    {
        public bool startScan;
        public ScanningMode mode;
        public ReconstructionOption options;
    }

    [Flags]
    public enum ReconstructionOption
    {
        SOLIDIFICATION = 1,
        TEXTURE = 2,
    }

    public enum ScanningMode
    {
        VARIABLE,
        OBJECT_ON_PLANAR_SURFACE_DETECTION,
    }

    public enum FileFormat
    {
        OBJ,
    }
}
