/*
 * Holds a point's double coordinates with an optional color and a float normal. Only the
 * six-argument constructor sets isColor, and only SetNormal sets normalUsed. The parameterless
 * constructor leaves every field at its default except vertexUsed, which starts at 1 under all
 * three constructors.
 */
namespace BraviTra
{
    class ColorVertex
    {
        public double x, y, z;
        public double r, g, b;
        public bool normalUsed, isColor;
        public float nX, nY, nZ;
        public int vertexUsed = 1;

        public ColorVertex()
        {

        }

        public ColorVertex(double ix, double iy, double iz)
        {
            this.x = ix;
            this.y = iy;
            this.z = iz;
            this.r = 0;
            this.g = 0;
            this.b = 0;
            this.nX = 0;
            this.nY = 0;
            this.nZ = 0;
            this.normalUsed = false;
            this.isColor = false;
        }

        public ColorVertex(double ix, double iy, double iz, double ir, double ig, double ib)
        {
            this.x = ix;
            this.y = iy;
            this.z = iz;
            this.r = ir;
            this.g = ig;
            this.b = ib;
            this.nX = 0;
            this.nY = 0;
            this.nZ = 0;
            this.normalUsed = false;
            this.isColor = true;
        }

        /// <summary>
        /// normalUsed separates a normal that was set, even to (0,0,0), from the constructors' zero
        /// default.
        /// </summary>
        public void SetNormal(float ix, float iy, float iz)
        {
            this.nX = ix;
            this.nY = iy;
            this.nZ = iz;
            this.normalUsed = true;
        }

    }
}
