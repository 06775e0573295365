/*
 * Builds an axis-aligned bounding box over 3D points. Callers pass vertices to addVertex, then
 * call getCenter for the midpoint, GetSize to turn the extents into height, width and depth, and
 * bboxScale to multiply everything by one factor. The extremes are stored as float, so double
 * inputs lose precision when stored. getCenter reads whatever extremes exist at the time it is
 * called, so it belongs after the last addVertex.
 */
using System;

namespace BraviTra
{
    class BBox
    {
        public float MaxX;
        public float MaxY;
        public float MaxZ;
        public float minX;
        public float minY;
        public float minZ;
        /// <summary>
        /// Largest of the three extents, starting at the float default of 0.
        /// </summary>
        public float MaxD;
        public ColorVertex center;
        public double height;
        public double width;
        public double depth;
        public double scale = 1;

        public BBox()
        {
            // Maxima start at -999999 and minima at 999999, so the first added vertex replaces all
            // six. With no vertex added, every extent reads -1999998 and getCenter gives (0,0,0).
            this.MaxX = -999999;
            this.MaxY = -999999;
            this.MaxZ = -999999;
            this.minX = 999999;
            this.minY = 999999;
            this.minZ = 999999;
            center = new ColorVertex(0, 0, 0);
        }

        /// <summary>
        /// The &gt;= and &lt;= tests only ever widen the box, so MaxD only grows. Trace: the first
        /// vertex (1,2,3) sets every max and min to it and MaxD stays 0; adding (4,2,3) then raises
        /// MaxX to 4 and MaxD to 3.
        /// </summary>
        public void addVertex(ColorVertex iv)
        {
            if (iv.x >= this.MaxX)
                this.MaxX = (float)iv.x;
            if (iv.y >= this.MaxY)
                this.MaxY = (float)iv.y;
            if (iv.z >= this.MaxZ)
                this.MaxZ = (float)iv.z;
            if (iv.x <= this.minX)
                this.minX = (float)iv.x;
            if (iv.y <= this.minY)
                this.minY = (float)iv.y;
            if (iv.z <= this.minZ)
                this.minZ = (float)iv.z;
            if (MaxX - minX >= this.MaxD)
                this.MaxD = MaxX - minX;
            if (MaxY - minY >= this.MaxD)
                this.MaxD = MaxY - minY;
            if (MaxZ - minZ >= this.MaxD)
                this.MaxD = MaxZ - minZ;
        }
        /// <summary>
        /// Same widening rules as the ColorVertex overload, for raw coordinates.
        /// </summary>
        public void addVertex(double ix, double iy, double iz)
        {
            if (ix >= this.MaxX)
                this.MaxX = (float)ix;
            if (iy >= this.MaxY)
                this.MaxY = (float)iy;
            if (iz >= this.MaxZ)
                this.MaxZ = (float)iz;
            if (ix <= this.minX)
                this.minX = (float)ix;
            if (iy <= this.minY)
                this.minY = (float)iy;
            if (iz <= this.minZ)
                this.minZ = (float)iz;
            if (MaxX - minX >= this.MaxD)
                this.MaxD = MaxX - minX;
            if (MaxY - minY >= this.MaxD)
                this.MaxD = MaxY - minY;
            if (MaxZ - minZ >= this.MaxD)
                this.MaxD = MaxZ - minZ;
        }
        public void getCenter() {
            this.center.x = (this.MaxX + this.minX) / 2;
            this.center.y = (this.MaxY + this.minY) / 2;
            this.center.z = (this.MaxZ + this.minZ) / 2;
        }
        /// <summary>
        /// Each extent is multiplied by 100 and divided by i, and for i below 1 it is divided by a
        /// further 1000. Example: a Y extent of 2 gives height 20 with i = 10, and 400 then 0.4
        /// with i = 0.5. Because the arithmetic is double, i = 0 gives Infinity or NaN rather than
        /// an exception.
        /// </summary>
        public void GetSize(double i)
        {
            height = (MaxY - (double)minY) * 100 / i;
            width = (MaxX - (double)minX) * 100 / i;
            depth = (MaxZ - (double)minZ) * 100 / i;

            if (i < 1)//inch
            {
                height /= 1000.0;
                width /= 1000;
                depth /= 1000;
            }
            Console.WriteLine(i);
            Console.WriteLine("MaxY = " + MaxY);
            Console.WriteLine("MinY = " + minY);
            Console.WriteLine("MaxX = " + MaxX);
            Console.WriteLine("MinX = " + minX);
            Console.WriteLine("MaxZ = " + MaxZ);
            Console.WriteLine("MinZ = " + minZ);
            Console.WriteLine(height);
            Console.WriteLine(width);
            Console.WriteLine(depth);
        }

        /// <summary>
        /// Scales the current extremes, MaxD and center in place, but keeps only the latest factor.
        /// After bboxScale(2) then bboxScale(3), the box is 6 times larger while scale reads 3.
        /// </summary>
        public void bboxScale(double s)
        {
            this.scale = s;
            this.MaxD *= (float)s;
            this.MaxX *= (float)s;
            this.MaxY *= (float)s;
            this.MaxZ *= (float)s;
            this.minX *= (float)s;
            this.minY *= (float)s;
            this.minZ *= (float)s;
            this.center.x *= s;
            this.center.y *= s;
            this.center.z *= s;
        }

    }
}
