using System;

namespace Intel.RealSense.Utility
{
    /// <summary>
    /// Order in which N independent planar rotations are performed. 
    /// More Generally, N such rotations can be performed.
    /// Each Letter represents the axis of rotation.
    /// YPR means perform rotation around the Z axis in the X-Y frame first,
    /// followed by rotation around new Y axis in new X-Z frame and finally a rotation
    /// on new X axis in the resulting Y-Z frame.
    /// There are potentially 6 Combinations of independent planar rotations.
    /// YPR or YRP are commonly used in Robotics.
    /// </summary>
    [Flags]
    public enum EulerOrder
    {
        /// <summary>
        /// Perform Sequential rotations on X, Y and Z axes.
        /// </summary>
        ROLL_PITCH_YAW = 0,
        /// <summary>
        /// Perform Sequential rotations on X, Z and Y axes.
        /// </summary>
        ROLL_YAW_PITCH = 1,
        /// <summary>
        /// Perform Sequential rotations on Y, Z and X axes.
        /// </summary>
        PITCH_YAW_ROLL = 2,
        /// <summary>
        /// Perform Sequential rotations on Y, X and Z axes.
        /// </summary>
        PITCH_ROLL_YAW = 3,
        /// <summary>
        /// Perform Sequential rotations on Z, X and Y axes.
        /// </summary>
        YAW_ROLL_PITCH = 4,
        /// <summary>
        /// Perform Sequential rotations on Z, Y and X axes.
        /// </summary>
        YAW_PITCH_ROLL = 5
    };
}
