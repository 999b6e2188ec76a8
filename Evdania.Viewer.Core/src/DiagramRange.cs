/*
 * Holds one axis's full data range and the part of it currently shown. Init sets both from boxed
 * values, Reset widens the shown part back to the data range, and Load copies only the shown
 * bounds from another range.
 */
namespace Evdania.Viewer.Core
{
    /// <summary>
    /// kapselt den sichtbaren Bereich einer Achse als min bzw max
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class DiagramRange<T>
    {
        public T MaxVisible { get; set; }
        public T MinVisible { get; set; }

        public T MaxData { get; set; }
        public T MinData { get; set; }

        public void Reset()
        {
            this.MaxVisible = this.MaxData;
            this.MinVisible = this.MinData;
        }

        /// <summary>
        /// The casts unbox directly, so each argument must already be a boxed T.
        /// </summary>
        public void Init(object min, object max)
        {
            var value = (T)max;
            this.MaxVisible = value;
            this.MaxData = value;
            value = (T)min;
            this.MinVisible = value;
            this.MinData = value;
        }

        public void Load(DiagramRange<T> source)
        {
            this.MinVisible = source.MinVisible;
            this.MaxVisible = source.MaxVisible;
        }
    }
}
