// Stand-in for the part of the depth camera SDK's C# wrapper that the project calls and that
// 002_IntelRealSense does not hold: a small replacement, compiled into the Intel.RealSense library
// with 002's files. Its native calls go to the runtime stand-in, stubs/realsense/runtime.c.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Intel.RealSense.Scan;

namespace Intel.RealSense
{
    /// <summary>
    /// An object of the runtime: its native instance, released when the wrapper is disposed or
    /// finalized if delete was asked for.
    /// </summary>
    public class Base : IDisposable
    {
        internal const string dll = "RealSenseRuntime";
        internal const CallingConvention PXC_CALLING_CONVENTION = CallingConvention.Cdecl;

        public const int CUID = (('B') | ('A' << 8) | ('S' << 16) | ('E' << 24));

        internal IntPtr instance;
        internal NativeReference orig;
        private bool delete;

        public Base(IntPtr instance, bool delete)
        {
            this.instance = instance;
            this.delete = delete;
            orig = new NativeReference(instance);
        }

        ~Base()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (delete && instance != IntPtr.Zero) Base_Release(instance);
            instance = IntPtr.Zero;
        }

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern int Base_Release(IntPtr instance);

        /// <summary>
        /// The native interface's own reference counter.
        /// </summary>
        internal class NativeReference
        {
            private readonly IntPtr instance;

            internal NativeReference(IntPtr instance)
            {
                this.instance = instance;
            }

            public int AddRef()
            {
                return Base_AddRef(instance);
            }

            [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
            private static extern int Base_AddRef(IntPtr instance);
        }
    }

    public class Session : Base
    {
        public static Session CreateInstance()
        {
            IntPtr instance = Session_CreateInstance();
            return instance == IntPtr.Zero ? null : new Session(instance, true);
        }

        /// <summary>
        /// Creates the runtime's implementation of T, chosen by T's CUID.
        /// </summary>
        public Status CreateImpl<T>(out T impl) where T : Base
        {
            int cuid = (int)typeof(T).GetField("CUID").GetValue(null);
            IntPtr native;
            Status status = Session_CreateImpl(instance, cuid, out native);
            impl = status < Status.STATUS_NO_ERROR ? null : (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { native, true }, null);
            return status;
        }

        internal Session(IntPtr instance, bool delete) : base(instance, delete) { }

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern IntPtr Session_CreateInstance();

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern Status Session_CreateImpl(IntPtr session, int cuid, out IntPtr impl);
    }

    /// <summary>
    /// The camera pipeline: its modules receive each acquired frame.
    /// </summary>
    public class SenseManager : Base
    {
        internal readonly List<Scan3D> modules = new List<Scan3D>();

        public static SenseManager CreateInstance()
        {
            IntPtr instance = SenseManager_CreateInstance();
            return instance == IntPtr.Zero ? null : new SenseManager(instance, true);
        }

        public Status Init()
        {
            return SenseManager_Init(instance);
        }

        public Status AcquireFrame(bool ifall)
        {
            Status status = SenseManager_AcquireFrame(instance, ifall);
            if (status >= Status.STATUS_NO_ERROR)
            {
                // This stub hands each acquired frame to the managed modules list itself; in the
                // SDK, modules are run by the native pipeline.
                foreach (Scan3D module in modules) module.OnFrame(Sample);
            }
            return status;
        }

        public void ReleaseFrame()
        {
            SenseManager_ReleaseFrame(instance);
        }

        public Sample Sample
        {
            get
            {
                IntPtr sample = SenseManager_QuerySample(instance);
                return sample == IntPtr.Zero ? null : new Sample(sample);
            }
        }

        public Device Device
        {
            get { return new Device(SenseManager_QueryDevice(instance), false); }
        }

        internal SenseManager(IntPtr instance, bool delete) : base(instance, delete) { }

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern IntPtr SenseManager_CreateInstance();

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern Status SenseManager_Init(IntPtr sm);

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern Status SenseManager_AcquireFrame(IntPtr sm, [MarshalAs(UnmanagedType.Bool)] bool ifall);

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern void SenseManager_ReleaseFrame(IntPtr sm);

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern IntPtr SenseManager_QuerySample(IntPtr sm);

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern IntPtr SenseManager_QueryDevice(IntPtr sm);
    }

    /// <summary>
    /// The images of one frame, owned by the frame.
    /// </summary>
    public class Sample
    {
        private readonly IntPtr instance;

        public Sample(IntPtr instance)
        {
            this.instance = instance;
        }

        public Image Color
        {
            get { return Query(StreamType.STREAM_TYPE_COLOR); }
        }

        public Image Depth
        {
            get { return Query(StreamType.STREAM_TYPE_DEPTH); }
        }

        private Image Query(StreamType type)
        {
            IntPtr image = Sample_QueryImage(instance, type);
            return image == IntPtr.Zero ? null : new Image(image, false);
        }

        [DllImport(Base.dll, CallingConvention = Base.PXC_CALLING_CONVENTION)]
        internal static extern IntPtr Sample_QueryImage(IntPtr sample, StreamType type);
    }

    public class Image : Base
    {
        public ImageInfo Info
        {
            get
            {
                ImageInfo info;
                Image_QueryInfo(instance, out info);
                return info;
            }
        }

        public Status AcquireAccess(ImageAccess access, PixelFormat format, out ImageData data)
        {
            data = new ImageData();
            Status status = Image_AcquireAccess(instance, access, format, data.pitches, data.planes);
            if (status < Status.STATUS_NO_ERROR) data = null;
            return status;
        }

        /// <summary>
        /// The data argument is ignored here and access is released by the image alone, whereas the
        /// SDK's wrapper passes the data to the runtime.
        /// </summary>
        public Status ReleaseAccess(ImageData data)
        {
            return Image_ReleaseAccess(instance);
        }

        internal Image(IntPtr instance, bool delete) : base(instance, delete) { }

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern void Image_QueryInfo(IntPtr image, out ImageInfo info);

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern Status Image_AcquireAccess(IntPtr image, ImageAccess access, PixelFormat format, [Out] int[] pitches, [Out] IntPtr[] planes);

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern Status Image_ReleaseAccess(IntPtr image);
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ImageInfo
    {
        public int width;
        public int height;
        public PixelFormat format;
        public int reserved;
    }

    /// <summary>
    /// The planes of an image while its access is held.
    /// </summary>
    public class ImageData
    {
        public int[] pitches = new int[4];
        public IntPtr[] planes = new IntPtr[4];

        public byte[] ToByteArray(int index, int size)
        {
            byte[] data = new byte[size];
            Marshal.Copy(planes[index], data, 0, size);
            return data;
        }

        public ushort[] ToUShortArray(int index, int size)
        {
            short[] data = new short[size];
            Marshal.Copy(planes[index], data, 0, size);
            ushort[] result = new ushort[size];
            Buffer.BlockCopy(data, 0, result, 0, size * 2);
            return result;
        }
    }

    public class Device : Base
    {
        public int DepthConfidenceThreshold
        {
            get { return Device_QueryDepthConfidenceThreshold(instance); }
            set { Device_SetDepthConfidenceThreshold(instance, value); }
        }

        public Projection CreateProjection()
        {
            IntPtr projection = Device_CreateProjection(instance);
            return projection == IntPtr.Zero ? null : new Projection(projection, true);
        }

        internal Device(IntPtr instance, bool delete) : base(instance, delete) { }

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern Status Device_SetDepthConfidenceThreshold(IntPtr device, int threshold);

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern int Device_QueryDepthConfidenceThreshold(IntPtr device);

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern IntPtr Device_CreateProjection(IntPtr device);
    }

    public class Projection : Base
    {
        public Image CreateDepthImageMappedToColor(Image depth, Image color)
        {
            IntPtr image = Projection_CreateDepthImageMappedToColor(instance, depth.instance, color.instance);
            return image == IntPtr.Zero ? null : new Image(image, true);
        }

        internal Projection(IntPtr instance, bool delete) : base(instance, delete) { }

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern IntPtr Projection_CreateDepthImageMappedToColor(IntPtr projection, IntPtr depth, IntPtr color);
    }

    public enum ImageAccess
    {
        ACCESS_READ = 1,
    }

    public enum PixelFormat
    {
        PIXEL_FORMAT_RGB24 = 1,
        PIXEL_FORMAT_DEPTH = 2,
    }

    public enum PowerStateType
    {
        POWER_STATE_ACTIVE = 0,
        POWER_STATE_INACTIVE = 1,
    }

    /// <summary>
    /// The streams a reader asks for at once.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class DataDesc
    {
        public StreamType streams;
    }

    public delegate void OnSampleArrivedDelegate(object sender, SampleArrivedEventArgs args);

    public class SampleArrivedEventArgs : EventArgs
    {
        public SampleArrivedEventArgs(Sample sample)
        {
            this.sample = sample;
        }

        public Sample sample;
    }
}
