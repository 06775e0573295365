using System;
using System.Runtime.InteropServices;

namespace Intel.RealSense
{
    /// <summary>
    /// Managed (with reference counting) reference class. 
    /// 
    /// The class captures reference counting interface PXCBase::AddRef/Release.
    /// The managed instance and its base native instance share the same reference
    /// counter. This means that when the managed instance is deleted by the 
    /// garbage collector, the reference counter is decremented by calling Release.
    /// The native instance will be deleted only when the reference counter becomes 
    /// zero. The end effect is that the PC SDK native object will stay alive as 
    /// long as it is reachable from the managed application.
    /// </summary>
    public class Reference : Base
    {
        /// <summary>
        /// The new modifier hides Base.CUID. Same packing: first character in the lowest byte.
        /// </summary>
        public new const int CUID = (('B' | ('A' << 8) | ('S' << 16) | ('S' << 24)));

        public int AddRef()
        {
            // The native counter is raised first. The value returned comes only from
            // Reference_AddRef, not from orig.
            orig.AddRef();                  /* increment reference counter in the native interface */
            return Reference_AddRef(instance);  /* increment reference counter in the managed interface */
        }

        [DllImport(dll, CallingConvention = PXC_CALLING_CONVENTION)]
        internal static extern int Reference_AddRef(IntPtr addref);

        /// <summary>
        /// The delete argument is ignored. The base always receives false.
        /// </summary>
        internal Reference(IntPtr instance, bool delete) : base(instance, false) { }
    }
}
