/*
 * Opens a serial port and keeps its base stream in a field with finalization suppressed, so that
 * stream is closed and handed back to the finalizer only when this object is disposed.
 */
using System;
using System.IO;
using System.IO.Ports;

namespace BraviTra
{
    public class SafeSerialPort : SerialPort
    {
        private Stream theBaseStream;

        public SafeSerialPort(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
            : base(portName, baudRate, parity, dataBits, stopBits)
        { }

        /// <summary>
        /// Hides rather than overrides SerialPort.Open, so only calls made through this type run
        /// it; any exception is swallowed, leaving theBaseStream null.
        /// </summary>
        public new void Open()
        {
            try
            {
                base.Open();

                theBaseStream = base.BaseStream;
                GC.SuppressFinalize(base.BaseStream);
            }
            catch { }
        }
        public new void Dispose()
        { Dispose(true); }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Container != null)
                Container.Dispose();

            try
            {
                // A null stream throws here, and the empty catch lets base.Dispose still run.
                if (theBaseStream.CanRead)
                {
                    theBaseStream.Close();
                    GC.ReRegisterForFinalize(theBaseStream);
                }
            }
            catch { }

            base.Dispose(disposing);
        }
    }
}
