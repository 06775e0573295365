/*
 * Wraps a native power-state object behind two read/write properties, each getter and setter
 * passing the stored instance handle to a native export. Instances come either from an existing
 * native pointer or from a Session.
 */
using System;
using System.Runtime.InteropServices;

namespace Intel.RealSense
{
    public class PowerState : Base
    {
        /// <summary>
        /// Packs four characters into one int, first character in the lowest byte: 0x50 | 0x5700 |
        /// 0x4D0000 | 0x47000000 gives 0x474D5750.
        /// </summary>
        public const int CUID = (('P') | ('W' << 8) | ('M' << 16) | ('G' << 24));

        public PowerStateType State
        {
            get { return PowerState_QueryState(instance); }
            set { PowerState_SetState(instance, value); }
        }

        public int InactivityInterval
        {
            get { return PowerState_QueryInactivityInterval(instance); }
            // The interval is in seconds, as the native parameter name shows.
            set { PowerState_SetInactivityInterval(instance, value); }
        }

        public static PowerState CreateInstance(IntPtr ps)
        {
            // Wraps an existing native pointer with delete set to true.
            return new PowerState(ps, true);
        }

        public static PowerState CreateInstance(Session session)
        {
            PowerState obj;
            session.CreateImpl<PowerState>(out obj);
            return obj;
        }

        internal PowerState(IntPtr instance, bool delete) : base(instance, delete) { }

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern PowerStateType PowerState_QueryState(IntPtr ps);

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern Status PowerState_SetState(IntPtr ps, PowerStateType state);

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern Status PowerState_SetInactivityInterval(IntPtr ps, int timeInSeconds);

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern int PowerState_QueryInactivityInterval(IntPtr ps);
    }
}
