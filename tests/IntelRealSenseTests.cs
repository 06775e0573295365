/*
 * Drives the RealSense wrappers through a started colour-and-depth pipeline and through a bare
 * Session. StartedManager builds and initialises the manager, and each frame test then steps it
 * with AcquireFrame and ReleaseFrame, reading through the SampleReader handed back by the out
 * parameter. The power and reference tests need only a session.
 */
using System.Collections.Generic;
using Intel.RealSense;
using Xunit;

namespace BraviTra.Tests
{
    public class IntelRealSenseTests
    {
        /// <summary>
        /// Both streams are enabled on the reader before Init, and Init must succeed, so every
        /// caller starts from a 640 by 480, 30 fps pipeline.
        /// </summary>
        private static SenseManager StartedManager(out SampleReader reader)
        {
            SenseManager manager = SenseManager.CreateInstance();
            reader = SampleReader.Activate(manager);
            reader.EnableStream(StreamType.STREAM_TYPE_COLOR, 640, 480, 30f);
            reader.EnableStream(StreamType.STREAM_TYPE_DEPTH, 640, 480, 30f);
            Assert.Equal(Status.STATUS_NO_ERROR, manager.Init());
            return manager;
        }

        [Fact]
        public void SampleReader_ReadsColourAndDepthOfAFrame()
        {
            SampleReader reader;
            using (SenseManager manager = StartedManager(out reader))
            {
                // A sample exists only between AcquireFrame and ReleaseFrame: it is null before,
                // set during, and null again after.
                Assert.Null(reader.Sample);
                Assert.Equal(Status.STATUS_NO_ERROR, manager.AcquireFrame(true));

                Sample sample = reader.Sample;
                Image depth = sample.Depth;
                Assert.Equal(640, sample.Color.Info.width);
                Assert.Equal(480, depth.Info.height);
                ImageData data;
                Assert.Equal(Status.STATUS_NO_ERROR, depth.AcquireAccess(ImageAccess.ACCESS_READ, PixelFormat.PIXEL_FORMAT_DEPTH, out data));
                // Copies the whole frame, 640 * 480 = 307200 depth values, before access is
                // released.
                ushort[] z = data.ToUShortArray(0, 640 * 480);
                depth.ReleaseAccess(data);
                // Index 240 * 640 + 320 is row 240, column 320, the centre pixel of the frame.
                Assert.InRange(z[240 * 640 + 320], 390, 410);
                // A depth image offers no RGB24 view, so this request fails with
                // PARAM_UNSUPPORTED.
                Assert.Equal(Status.STATUS_PARAM_UNSUPPORTED, depth.AcquireAccess(ImageAccess.ACCESS_READ, PixelFormat.PIXEL_FORMAT_RGB24, out data));

                manager.ReleaseFrame();
                Assert.Null(reader.Sample);
            }
        }

        [Fact]
        public void SampleArrived_ReachesEverySubscriberUntilRemoved()
        {
            SampleReader reader;
            using (SenseManager manager = StartedManager(out reader))
            {
                List<string> calls = new List<string>();
                OnSampleArrivedDelegate first = (sender, args) => calls.Add("first " + args.sample.Color.Info.width);
                OnSampleArrivedDelegate second = (sender, args) => calls.Add("second " + args.sample.Depth.Info.height);
                reader.SampleArrived += first;
                reader.SampleArrived += second;

                manager.AcquireFrame(true);
                manager.ReleaseFrame();
                // Handlers run in the order they were added, one call each per frame.
                Assert.Equal(new[] { "first 640", "second 480" }, calls);

                reader.SampleArrived -= first;
                manager.AcquireFrame(true);
                manager.ReleaseFrame();
                Assert.Equal(new[] { "first 640", "second 480", "second 480" }, calls);

                reader.SampleArrived -= second;
                manager.AcquireFrame(true);
                manager.ReleaseFrame();
                // With no subscribers left, a frame adds no call.
                Assert.Equal(3, calls.Count);
            }
        }

        [Fact]
        public void PowerState_KeepsStateAndInactivityInterval()
        {
            using (Session session = Session.CreateInstance())
            {
                PowerState power = PowerState.CreateInstance(session);

                power.State = PowerStateType.POWER_STATE_INACTIVE;
                power.InactivityInterval = 30;

                Assert.Equal(PowerStateType.POWER_STATE_INACTIVE, power.State);
                Assert.Equal(30, power.InactivityInterval);
                // The raw setter rejects -1 and the property still reads 30, so a refused value
                // leaves the interval as it was.
                Assert.Equal(Status.STATUS_PARAM_UNSUPPORTED, PowerState.PowerState_SetInactivityInterval(power.instance, -1));
                Assert.Equal(30, power.InactivityInterval);
                // The PowerState is disposed inside the using block, before the session it was
                // created from.
                power.Dispose();
            }
        }

        [Fact]
        public void Reference_AddRef_CountsEachCall()
        {
            using (Session session = Session.CreateInstance())
            {
                Reference reference = new Reference(session.instance, true);

                // The first AddRef on the new Reference returns 1 and the next returns 2: each
                // call returns the count after it.
                Assert.Equal(1, reference.AddRef());
                Assert.Equal(2, reference.AddRef());
            }
        }
    }
}
