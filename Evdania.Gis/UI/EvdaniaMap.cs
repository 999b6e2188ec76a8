using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Controls;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// The map control of the programs: a DotSpatial map with its layer manager that takes database files dropped
    /// on it.
    /// </summary>
    public class EvdaniaMap : Map
    {
        public EvdaniaMap()
        {
            AllowDrop = true;
        }

        /// <summary>
        /// Extensions (e.g. ".idbr") of the database files the map takes when dropped on it.
        /// </summary>
        public List<string> DatabaseExtensions { get; set; } = new List<string>();

        /// <summary>
        /// Called with each dropped database file.
        /// </summary>
        public new Action<string> DragDrop { get; set; }

        public EvdaniaLayerManager LayerManager { get; set; }

        private IEnumerable<string> DatabaseFiles(DragEventArgs e)
        {
            if (!(e.Data?.GetData(DataFormats.FileDrop) is string[] files))
            {
                return Enumerable.Empty<string>();
            }
            return files.Where(f => DatabaseExtensions != null &&
                DatabaseExtensions.Any(x => string.Equals(Path.GetExtension(f), x.StartsWith(".") ? x : "." + x, StringComparison.OrdinalIgnoreCase)));
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            base.OnDragEnter(drgevent);
            drgevent.Effect = DragDrop != null && DatabaseFiles(drgevent).Any() ? DragDropEffects.Copy : DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            foreach (string file in DatabaseFiles(drgevent))
            {
                DragDrop?.Invoke(file);
            }
        }
    }
}
