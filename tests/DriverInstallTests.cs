/*
 * Runs DriverInstall.Program on a Unix host, where its OS lookup must answer "Unknown" and its
 * non-public Main must return without throwing.
 */
using System;
using System.Reflection;
using Xunit;

namespace BraviTra.Tests
{
    public class DriverInstallTests
    {
        [Fact]
        public void GetOSVersion_FallsBackToUnknownOffWindows()
        {
            Assert.Equal(PlatformID.Unix, Environment.OSVersion.Platform);
            Assert.Equal("Unknown", DriverInstall.Program.GetOSVersion());
        }

        [Fact]
        public void Main_StartsNothingWhenTheToolsAreAbsent()
        {
            MethodInfo main = typeof(DriverInstall.Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);

            // Invoke wraps anything Main throws, and Record.Exception captures it for the null
            // check.
            Exception error = Record.Exception(() => main.Invoke(null, null));

            Assert.Null(error);
        }
    }
}
