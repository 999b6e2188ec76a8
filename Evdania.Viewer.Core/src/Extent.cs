/*
 * Collects the bounding box of a set of points. Add only widens the min/max per axis, Init empties
 * the box again, and IgnoreSmallValues turns bounds that never received a point into 0.
 */
using System;
using System.Drawing;

namespace Evdania.Viewer.Core
{
    public class Extent
    {
        /// <summary>
        /// Mins start at MaxValue and maxes at MinValue, so the first Add sets both min and max of
        /// each axis to that point.
        /// </summary>
        private double minX = double.MaxValue;
        private double minY = double.MaxValue;
        private double maxX = double.MinValue;
        private double maxY = double.MinValue;

        public double MinX
        {
            get => this.minX;
            set => this.minX = value;
        }

        public double MaxX
        {
            get => this.maxX;
            set => this.maxX = value;
        }

        public double MinY
        {
            get => this.minY;
            set => this.minY = value;
        }

        public double MaxY
        {
            get => this.maxY;
            set => this.maxY = value;
        }

        /// <summary>
        /// For an empty extent this is MinValue − MaxValue, which overflows to negative infinity.
        /// </summary>
        public double Breite => MaxX - MinX;

        public double Hoehe => MaxY - MinY;

        public void Add(double x, double y)
        {
            if (x < this.minX)
                this.minX = x;
            if (x > this.maxX)
                this.maxX = x;
            if (y < this.minY)
                this.minY = y;
            if (y <= this.maxY)
                return;
            this.maxY = y;
        }

        public void Init()
        {
            this.minX =  double.MaxValue;
            this.minY = double.MaxValue;
            this.maxX = double.MinValue;
            this.maxY = double.MinValue;
        }

        public PointF MinPointF => new PointF((float)this.MinX, (float)this.MinY);

        public PointF MaxPointF => new PointF((float)this.MaxX, (float)this.MaxY);

        /// <summary>
        /// Each bound still within smallerThan of its start value is set to 0. After Init with no
        /// Add, for example, all four bounds become 0 and Breite and Hoehe become 0.
        /// </summary>
        public void IgnoreSmallValues(double smallerThan)
        {
            if (Math.Abs(this.MinX - double.MaxValue) < smallerThan)
                this.MinX = 0.0;
            if (Math.Abs(this.MaxX - double.MinValue) < smallerThan)
                this.MaxX = 0.0;
            if (Math.Abs(this.MaxY - double.MinValue) < smallerThan)
                this.MaxY = 0.0;
            if (!(Math.Abs(this.MinY - double.MaxValue) < smallerThan))
                return;
            this.MinY = 0.0;
        }
    }
}
