/*
 * Checks the NvSettings wrappers against NVAPI: failing calls surface as NVException carrying the
 * driver status, and the stereo, driver-mode and high-performance calls reach the driver. NVAPI
 * stays initialised for the rest of the process, so ByName runs the tests in the order of their
 * Step prefixes, and Step1 must come first to see the uninitialised error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using NvSettings;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace BraviTra.Tests
{
    /// <summary>
    /// Runs a class's tests in the order of their names, for state that the driver keeps for the
    /// whole process (NVAPI is initialised once and stays so).
    /// </summary>
    public class ByName : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            // An ordinal compare keeps Step1 to Step4 in order whatever the culture; a Step10
            // would sort before Step2.
            return testCases.OrderBy(t => t.TestMethod.Method.Name, StringComparer.Ordinal);
        }
    }

    /// <summary>
    /// The orderer is found through its full type name and assembly name, which must match ByName
    /// above.
    /// </summary>
    [TestCaseOrderer("BraviTra.Tests.ByName", "BraviTra.Tests")]
    public class NvSettingsTests
    {
        /// <summary>
        /// Signature of an NVAPI entry point fetched by id below, which fills in a stereo handle
        /// for a device pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int CreateHandleFromIUnknown(IntPtr device, out IntPtr handle);

        [DllImport("nvapi64.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr nvapi_QueryInterface(uint id);

        /// <summary>
        /// Requires the call to throw NVException and returns its status for comparison.
        /// </summary>
        private static NvStatus StatusOf(Action call)
        {
            return Assert.Throws<NVException>(call).Status;
        }

        [Fact]
        public void Step1_StereoCalls_FailWithTheDriverStatus()
        {
            NVException error = Assert.Throws<NVException>(() => NvApi.Stereo_Enable());
            Assert.Equal(NvStatus.ApiNotInitialized, error.Status);
            Assert.Equal("NvAPI_Initialize has not been called successfully", error.Message);

            // From here on the API stays initialised, and the later steps rely on that.
            NvApi.Initialize();

            Assert.Equal(NvStatus.InvalidHandle, StatusOf(() => NvApi.Stereo_Activate(new IntPtr(12345))));
            Assert.Equal(NvStatus.StereoRegistryAccessFailed, StatusOf(() => NvApi.Stereo_DeleteConfigurationProfileRegistryKey(_NV_StereoRegistryProfileType.NVAPI_STEREO_DX9_REGISTRY_PROFILE)));
        }

        [Fact]
        public void Step2_ActiveEyeAndDriverMode_ReachTheDriver()
        {
            NvApi.Initialize();
            NvApi.Stereo_Enable();
            // Fetches the entry point straight from nvapi64.dll and passes 8 bytes of unmanaged
            // memory as the device; a return of 0 means a handle was made.
            var create = Marshal.GetDelegateForFunctionPointer<CreateHandleFromIUnknown>(nvapi_QueryInterface(0xac7e37f4));
            IntPtr device = Marshal.AllocHGlobal(8);
            Assert.Equal(0, create(device, out IntPtr handle));

            NvApi.Stereo_SetDriverMode(NvStereoDriverMode.Automatic);
            // In Automatic mode the driver refuses to set the eye, so Direct has to be selected
            // before the eye calls that follow.
            Assert.Equal(NvStatus.SetNotAllowed, StatusOf(() => NvApi.Stereo_SetActiveEye(handle, NvStereoActiveEye.Left)));

            NvApi.Stereo_SetDriverMode(NvStereoDriverMode.Direct);
            NvApi.Stereo_SetActiveEye(handle, NvStereoActiveEye.Left);
            NvApi.Stereo_SetActiveEye(handle, NvStereoActiveEye.Right);
            NvApi.Stereo_SetActiveEye(handle, NvStereoActiveEye.Mono);

            // Once destroyed, the same handle must be rejected; the device memory is freed only
            // after that check.
            NvApi.Stereo_DestroyHandle(handle);
            Assert.Equal(NvStatus.InvalidHandle, StatusOf(() => NvApi.Stereo_SetActiveEye(handle, NvStereoActiveEye.Left)));
            Marshal.FreeHGlobal(device);
        }

        [Fact]
        public void Step3_HighPerformance_IsSetAndReadBack()
        {
            // GetNVIDIA returns 1 before high performance is set and 0 after it, and setting it
            // again still returns 0, so this step expects a fresh state.
            Assert.Equal(1, NVidia.GetNVIDIA());

            Assert.Equal(0, NVidia.SetNVHighPerformance());

            Assert.Equal(0, NVidia.GetNVIDIA());
            Assert.Equal(0, NVidia.SetNVHighPerformance());
        }

        [Fact]
        public void Step4_IsNVDisplay_NamesTheNvidiaDisplay()
        {
            Assert.Equal(0, NVidia.IsNVDisplay(out string display));
            Assert.Equal(@"\\.\DISPLAY1", display);
        }
    }
}
