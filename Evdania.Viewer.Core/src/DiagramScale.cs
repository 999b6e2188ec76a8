/*
 * Keeps the zoom state of a chart's X and Y axes so it can be copied between scales and reset. The
 * non-generic DiagramScale builds exactly one generic scale, double/double for a numeric X axis or
 * DateTime/double for a date X axis, and keeps references to both axis objects. At construction it
 * records the axes' auto-min and auto-max flags. Reset later restores those flags after putting
 * the ranges back to their data bounds. Load copies the visible ranges and the current auto flags
 * from another scale of the same kind.
 */
using C1.Win.C1Chart;
using System;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Pairs an X range and a Y range so Reset and Load act on both axes at once.
    /// </summary>
    public class DiagramScale<TX, TY>
    {
        public DiagramRange<TX> RangeX;
        public DiagramRange<TY> RangeY;
        public DiagramScale()
        {
            this.RangeX = new DiagramRange<TX>();
            this.RangeY = new DiagramRange<TY>();
        }

        public void Reset()
        {
            this.RangeX.Reset();
            this.RangeY.Reset();
        }

        public void Load(DiagramScale<TX, TY> source)
        {
            this.RangeX.Load(source.RangeX);
            this.RangeY.Load(source.RangeY);
        }
    }

    public class DiagramScale
    {
        private C1.Win.C1Chart.Axis xAchse;
        private C1.Win.C1Chart.Axis yAchse;
        /// <summary>
        /// These hold the auto flags as they were at construction, for Reset; the XAchse/YAchse
        /// properties instead read and write the live axes.
        /// </summary>
        private bool xAutoMin;
        private bool xAutoMax;
        private bool yAutoMin;
        private bool yAutoMax;

        /// <summary>
        /// Returns false and changes nothing if the source is null or its X kind differs. Otherwise
        /// it copies the visible bounds only, so this scale's data bounds stay as they were, and
        /// then the source axes' current auto flags.
        /// </summary>
        public bool Load(DiagramScale source)
        {
            if (source == null)
                return false;
            if (source.XisNumber != this.XisNumber)
                return false;
            if (this.XisNumber)
                this.ScaleDouble.Load(source.ScaleDouble);
            else
                this.ScaleDateTime.Load(source.ScaleDateTime);
            this.XAchseAutoMin = source.XAchseAutoMin;
            this.XAchseAutoMax = source.XAchseAutoMax;
            this.YAchseAutoMin = source.YAchseAutoMin;
            this.YAchseAutoMax = source.YAchseAutoMax;
            return true;
        }

        /// <summary>
        /// Whichever generic scale is not built stays null, and XisNumber depends on that.
        /// </summary>
        public DiagramScale(bool isNumber, object minX, object maxX, object minY, object maxY, C1.Win.C1Chart.Axis xAchse, C1.Win.C1Chart.Axis yAchse)
        {
            if (isNumber)
            {
                this.ScaleDouble = new DiagramScale<double, double>();
                this.ScaleDouble.RangeX.Init(minX, maxX);
                this.ScaleDouble.RangeY.Init(minY, maxY);
            }
            else
            {
                this.ScaleDateTime = new DiagramScale<DateTime, double>();
                this.ScaleDateTime.RangeX.Init(minX, maxX);
                this.ScaleDateTime.RangeY.Init(minY, maxY);
            }

            this.xAchse = xAchse;
            this.yAchse = yAchse;

            this.InitAutoScale(xAchse, yAchse);
        }

        public DiagramScale<DateTime, double> ScaleDateTime { get; set; }

        public DiagramScale<double, double> ScaleDouble { get; set; }

        public bool XisNumber => this.ScaleDouble != null;

        private void InitAutoScale(Axis xAchse, Axis yAchse)
        {
            this.xAutoMin = xAchse.AutoMin;
            this.xAutoMax = xAchse.AutoMax;
            this.yAutoMin = yAchse.AutoMin;
            this.yAutoMax = yAchse.AutoMax;
        }

        public bool XAchseAutoMin
        {
            get => xAchse.AutoMin;
            set => xAchse.AutoMin = value;
        }

        public bool XAchseAutoMax
        {
            get => xAchse.AutoMax;
            set => xAchse.AutoMax = value;
        }

        public bool YAchseAutoMin
        {
            get => yAchse.AutoMin;
            set => yAchse.AutoMin = value;
        }

        public bool YAchseAutoMax
        {
            get => yAchse.AutoMax;
            set => yAchse.AutoMax = value;
        }

        /// <summary>
        /// Only the numeric case writes the reset bounds back onto the axes. In the DateTime case
        /// only the stored ranges change. In both cases the auto flags saved at construction are
        /// put back last.
        /// </summary>
        public void Reset()
        {
            if (this.XisNumber)
            {
                this.ScaleDouble.Reset();
                this.xAchse.Min = this.ScaleDouble.RangeX.MinVisible;
                this.xAchse.Max = this.ScaleDouble.RangeX.MaxVisible;
                this.yAchse.Min = this.ScaleDouble.RangeY.MinVisible;
                this.yAchse.Max = this.ScaleDouble.RangeY.MaxVisible;
            }
            else
                this.ScaleDateTime.Reset();
            this.xAchse.AutoMax = this.xAutoMax;
            this.xAchse.AutoMin = this.xAutoMin;
            this.yAchse.AutoMax = this.yAutoMax;
            this.yAchse.AutoMin = this.yAutoMin;
        }
    }
}
