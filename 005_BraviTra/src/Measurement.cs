namespace BraviTra
{
    /// <summary>
    /// The kinds of measurement that Picking makes; 3 is kept for "all" by Picking.unpick.
    /// </summary>
    public static class Measurement
    {
        public enum MeasurementType
        {
            DISTANCE = 0,
            ANGLE = 1,
            DIAMETER = 2,
        }
    }
}
