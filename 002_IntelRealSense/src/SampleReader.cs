using System;
using System.Runtime.InteropServices;

namespace Intel.RealSense
{
    public class SampleReader : Base
    {
        public const int CUID = 909390985;

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern IntPtr SampleReader_Activate(IntPtr sm_instance);

        /// <summary>
        /// Activate a SampleReader service.
        /// </summary>
        /// <param name="sense">an opened SenseManager</param>
        /// <returns>an instance of SampleReader</returns>
        public static SampleReader Activate(SenseManager sense)
        {
            // Returns null instead of throwing, both for a null SenseManager and for a zero native
            // pointer.
            if (sense == null) return null;
            IntPtr instance = SampleReader_Activate(sense.instance);
            if (instance == IntPtr.Zero) return null;
            // delete is false, so per the constructor's own note no Release is called in the
            // finalizer.
            return new SampleReader(instance, false);
        }

        [DllImport(dll, EntryPoint = "SampleReader_EnableStream", CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern void SampleReader_EnableStream(IntPtr instance, StreamType type, int width, int height, float fps, StreamOption options);

        /// <summary>
        /// Configure an input stream.
        /// 
        /// This implementation's simply enables the input stream, if the SampleReader exposes
        /// the input streams according to the provided stream type.
        ///
        /// Example,
        /// Enable(StreamType.STREAM_TYPE_COLOR, 320, 240, 30f, StreamOption.STREAM_OPTION_ANY);
        /// </summary>
        /// <param name="type">stream type for specification</param>
        /// <param name="width">color stream width. QVGA</param>
        /// <param name="height">color stream height</param>
        public void EnableStream(StreamType type, int width, int height, float fps, StreamOption options)
        {
            SampleReader_EnableStream(instance, type, width, height, fps, options);
        }

        public void EnableStream(StreamType type, int width, int height, float fps)
        {
            EnableStream(type, width, height, fps, StreamOption.STREAM_OPTION_ANY);
        }

        public void EnableStream(StreamType type, int width, int height)
        {
            // An omitted fps is sent as 0f, and omitted options as STREAM_OPTION_ANY.
            EnableStream(type, width, height, 0f, StreamOption.STREAM_OPTION_ANY);
        }

        public void EnableStream(StreamType type)
        {
            // Width and height are sent as 0 as well as fps.
            EnableStream(type, 0, 0, 0f, StreamOption.STREAM_OPTION_ANY);
        }

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern void SampleReader_EnableStreams(IntPtr instance, DataDesc ddesc);

        /// <summary>
        /// Set multiple input stream(s).
        /// 
        /// This implementation's simply enables the input streams, if the SampleReader exposes
        /// the input streams according to the provided Desc data structure.
        /// </summary>
        /// <param name="ddesc">a pre-filled Desc structure to sample</param>
        public void EnableStreams(DataDesc ddesc)
        {
            SampleReader_EnableStreams(instance, ddesc);
        }

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern IntPtr SampleReader_Pause(IntPtr instance, [MarshalAs(UnmanagedType.Bool)] bool pause);

        public void Pause(bool pause)
        {
            SampleReader_Pause(instance, pause);
        }

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern IntPtr SampleReader_GetSample(IntPtr instance);

        /// <summary>
        /// Get one sample synchrounously. This method blocks until image received.
        /// All input streams are received in a single sample.
        ///
        /// The returned array should not be shared by mutiple threads.
        ///
        /// Example,
        /// sm.enableStream(StreamType.STREAM_TYPE_COLOR);
        /// sm.init();
        /// reader = SampleReader.Activate(sm);
        /// while(true) {
        ///   sm.AcquireFrame(true);
        ///   Sample sample = reader.Sample();   sm.ReleaseFrame();
        ///   Image color = sample[StreamType.STREAM_TYPE_COLOR];
        ///   ...draw color image...
        /// }
        /// </summary>
        private Sample GetSample()
        {
            IntPtr sample = SampleReader_GetSample(instance);
            // A zero native pointer becomes null, so callers of Sample must check for null.
            if (sample == IntPtr.Zero) return null;
            return new Sample(sample);
        }

        /// <param name="instance">native instance</param>
        /// <param name="delete">true to call Release in the finalizer. That is, call Release only if addRef was called.</param>
        public SampleReader(IntPtr instance, bool delete) : base(instance, delete) { }

        /// <summary>
        /// Every read calls into native code and wraps a new Sample, so reading twice fetches two
        /// samples.
        /// </summary>
        public Sample Sample
        {
            get
            {
                return GetSample();
            }
        }

        private OnSampleArrivedDelegate onSampleArrived;

        /// <summary>
        /// Add event handler. Asynchronous mode (same with video module).
        ///
        /// StreamType.STREAM_TYPE_COLOR and other streams are aligned
        /// when received in the event handler.
        /// </summary>
        public event OnSampleArrivedDelegate SampleArrived
        {
            add
            {
                // Fan-out to many subscribers happens in this multicast delegate. The native side
                // holds at most one handler.
                onSampleArrived += value;       /* add to the  list */

                /* if non-null, subscribe to the native event */
                if (value != null) AddListenerINT(new OnSampleArrivedDIRDelegate(OnSampleArrivedHandler));
            }
            remove
            {
                onSampleArrived -= value;       /* remove from the list */

                /* if non-null and no subscriber is left, remove from the native event */
                if (value != null && onSampleArrived == null) RemoveListenerINT(new OnSampleArrivedDIRDelegate(OnSampleArrivedHandler));
            }
        }

        /// <summary>
        /// Managed code handler. This routine adapts the Image to its managed counterpart and forward the call 
        /// to the delegate (managed handler). The adapter routine is neccessary because the native callback 
        /// does not handle the reference counting the same way as the managed uses.
        /// </summary>
        private void OnSampleArrivedHandler(IntPtr sender, IntPtr images)
        {
            // A new Sample wraps the native pointer on each callback.
            SampleArrivedEventArgs args = new SampleArrivedEventArgs(new Sample(images));
            // Copying to a local means an unsubscribe on another thread between the check and the
            // call cannot null the delegate being invoked.
            OnSampleArrivedDelegate listener = onSampleArrived;
            if (listener != null) listener(this, args); /* broadcast to all the subscribers */
        }

        /// <summary>
        /// Native callback type
        /// </summary>
		internal delegate void OnSampleArrivedDIRDelegate(IntPtr sender, IntPtr images);

        /// <summary>
        /// Holding this field keeps the handler and its native thunk reachable while native code
        /// may still call it.
        /// </summary>
        private SampleHandlerDIR sampleHandler;

        /// <summary>
        /// Managed handler allocator
        /// </summary>
		internal class SampleHandlerDIR : IDisposable
		{
			[DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
			internal static extern IntPtr SampleReader_AllocHandlerDIR(IntPtr d);

			[DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
			internal static extern void SampleReader_FreeHandlerDIR(IntPtr hdir);

            /// <summary>
            /// The handle keeps the delegate from being collected. The function pointer made from
            /// it stays valid only while the delegate is alive.
            /// </summary>
            GCHandle gch;                       /* ensure that handler is pinned in managed memory */
            internal OnSampleArrivedDIRDelegate handler;
            internal IntPtr dirUnmanaged;           /* pointer to the unmanagement object */

            public void Dispose()
            {
                // A zero pointer makes Dispose idempotent. An explicit Dispose followed by the
                // finalizer frees nothing twice.
                if (dirUnmanaged == IntPtr.Zero) return;
                SampleReader_FreeHandlerDIR(dirUnmanaged);
                // The pointer is cleared before the handle is freed, so a re-entrant call returns
                // early.
                dirUnmanaged = IntPtr.Zero;
                if (gch.IsAllocated) gch.Free();
            }
            public SampleHandlerDIR(OnSampleArrivedDIRDelegate d)
            {
                handler = d;
                // The handle is taken before the function pointer is created and passed to native
                // code.
                gch = GCHandle.Alloc(handler);      /* pin memory */
                dirUnmanaged = SampleReader_AllocHandlerDIR(Marshal.GetFunctionPointerForDelegate(d));
            }
            /// <summary>
            /// This is a fallback when Dispose is not called. Nothing suppresses finalization, so
            /// after an explicit Dispose this returns at the zero check.
            /// </summary>
            ~SampleHandlerDIR()
            {
                Dispose();
            }
        }

		[DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
		internal static extern void SampleReader_AddListener(IntPtr instance, IntPtr handler);

		[DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
		internal static extern void SampleReader_RemoveListener(IntPtr instance, IntPtr handler);

		private void AddListenerINT(OnSampleArrivedDIRDelegate d)
        {
            /* clear previous, if any */
            if (sampleHandler != null)
            {
                sampleHandler.Dispose();
                sampleHandler = null;
            }

            /* set new, if any */
            if (d != null)
            {
                sampleHandler = new SampleHandlerDIR(d);
                // The native side receives the allocated handler object, not the managed delegate.
                SampleReader_AddListener(instance, sampleHandler.dirUnmanaged);
            }
        }
        private void RemoveListenerINT(OnSampleArrivedDIRDelegate d)
        {
            // This is a no-op when nothing is registered or the delegate is null.
            if (sampleHandler == null || d == null) return;
            // Unregistering happens before Dispose so native code is never left holding a freed
            // handler.
            SampleReader_RemoveListener(instance, sampleHandler.dirUnmanaged);
            sampleHandler.Dispose();
            sampleHandler = null;
        }
    }
}
