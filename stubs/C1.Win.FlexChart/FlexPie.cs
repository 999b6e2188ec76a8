// Stand-in for ComponentOne FlexChart's FlexPie (C1.Chart, C1.Win.Chart): a pie over a bound table, drawn and saved as an image with ZedGraph; animation and interaction settings are kept only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ZedGraph;

namespace C1.Chart
{
    public enum AnimationSettings { None }
    public enum AnimationType { All }
    public enum Easing { Linear }
    public enum LegendScrollBars { None }
    public enum Orientation { Auto }
    public enum Palette { Standard, Custom }
    public enum PieLabelOverlapping { Default }
    public enum PieLabelPosition { None, Radial }
    public enum Position { Right }
    public enum SliceAttribute { RotateSlices }
    public enum TextWrapping { None }
}

namespace C1.Win.Chart
{
    using C1.Chart;

    public enum ImageFormat { Jpeg }

    public class ChartStyle
    {
        public Font Font { get; set; }
        public Color StrokeColor { get; set; }
    }

    public class ChartTitle
    {
        public string Content { get; set; }
    }

    public class ChartToolTip
    {
        public string Content { get; set; }
    }

    public class AnimationOptions
    {
        public SliceAttribute Attributes { get; set; }
        public int Duration { get; set; }
        public Easing Easing { get; set; }
        public AnimationType Type { get; set; }
    }

    /// <summary>Label of each slice: Content is a template, "{p:0}%" the slice's share in percent, "{y}" its value, "{name}" its name.</summary>
    public class PieDataLabel
    {
        public PieDataLabel()
        {
            Style = new ChartStyle();
        }

        public bool Border { get; set; }
        public bool ConnectingLine { get; set; }
        public string Content { get; set; }
        public int Offset { get; set; }
        public PieLabelOverlapping Overlapping { get; set; }
        public PieLabelPosition Position { get; set; }
        public ChartStyle Style { get; private set; }
    }

    public class Legend
    {
        public int ItemMaxWidth { get; set; }
        public C1.Chart.Orientation Orientation { get; set; }
        public Position Position { get; set; }
        public bool Reversed { get; set; }
        public LegendScrollBars ScrollBars { get; set; }
        public TextWrapping TextWrapping { get; set; }
        public string Title { get; set; }
    }

    public class FlexPie : Control
    {
        private static readonly Color[] StandardColors = { Color.SteelBlue, Color.Orange, Color.ForestGreen, Color.Firebrick, Color.MediumPurple, Color.SaddleBrown, Color.Orchid, Color.Gray };

        public FlexPie()
        {
            AnimationLoad = new AnimationOptions();
            AnimationUpdate = new AnimationOptions();
            DataLabel = new PieDataLabel();
            Legend = new Legend();
            Header = new ChartTitle();
            PlotStyle = new ChartStyle();
            SelectionStyle = new ChartStyle();
            ToolTip = new ChartToolTip();
        }

        public AnimationOptions AnimationLoad { get; private set; }
        public AnimationOptions AnimationUpdate { get; private set; }
        public AnimationSettings AnimationSettings { get; set; }
        public PieDataLabel DataLabel { get; private set; }
        public Legend Legend { get; private set; }
        public ChartTitle Header { get; private set; }
        public ChartStyle PlotStyle { get; private set; }
        public ChartStyle SelectionStyle { get; private set; }
        public ChartToolTip ToolTip { get; private set; }
        public List<ChartTitle> Titles { get; set; }

        /// <summary>Column with the slices' values.</summary>
        public string Binding { get; set; }

        /// <summary>Column with the slices' names.</summary>
        public string BindingName { get; set; }

        public object DataSource { get; set; }
        public Palette Palette { get; set; }
        public List<Brush> CustomPalette { get; set; }

        /// <summary>
        /// The format argument is ignored: this stub always writes a JPEG, whereas FlexChart's
        /// SaveImage writes the image in the format it is given.
        /// </summary>
        public void SaveImage(Stream stream, ImageFormat format, int width, int height)
        {
            using (Image image = Render(width, height))
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Width > 0 && Height > 0)
                using (Image image = Render(Width, Height))
                    e.Graphics.DrawImage(image, 0, 0);
        }

        private Image Render(int width, int height)
        {
            var pane = new GraphPane(new RectangleF(0, 0, width, height), Header.Content ?? string.Empty, string.Empty, string.Empty);
            pane.IsFontsScaled = false;
            pane.Title.IsVisible = !string.IsNullOrEmpty(Header.Content);
            pane.Fill = new Fill(BackColor);
            pane.Chart.Fill = new Fill(BackColor);
            pane.Border.IsVisible = false;
            pane.Chart.Border.IsVisible = false;
            pane.Legend.Position = LegendPos.Right;
            pane.Legend.Border.IsVisible = false;
            if (PlotStyle.Font != null)
                pane.Legend.FontSpec.Size = PlotStyle.Font.SizeInPoints;

            List<KeyValuePair<string, double>> slices = Slices();
            double total = 0;
            foreach (var s in slices)
                total += s.Value;
            for (int i = 0; i < slices.Count; i++)
            {
                PieItem slice = pane.AddPieSlice(slices[i].Value, SliceColor(i), 0, slices[i].Key);
                slice.LabelType = LabelType();
                slice.PercentDecimalDigits = slice.ValueDecimalDigits = Digits();
                if (DataLabel.Style.Font != null)
                    slice.LabelDetail.FontSpec.Size = DataLabel.Style.Font.SizeInPoints;
                slice.LabelDetail.FontSpec.Border.IsVisible = DataLabel.Border;
            }
            var bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(BackColor);
                pane.AxisChange(g);
                pane.Draw(g);
            }
            return bitmap;
        }

        private List<KeyValuePair<string, double>> Slices()
        {
            var slices = new List<KeyValuePair<string, double>>();
            IEnumerable rows = DataSource is DataTable ? ((DataTable)DataSource).DefaultView : DataSource as IEnumerable;
            if (rows == null)
                return slices;
            foreach (object row in rows)
            {
                // Only rows of a DataTable or DataView are read, and other items are skipped.
                // FlexChart also binds lists of plain objects by their property names, while here
                // such a source gives an empty pie.
                var r = row as DataRowView;
                if (r == null)
                    continue;
                object value = r[Binding];
                string name = string.IsNullOrEmpty(BindingName) ? string.Empty : Convert.ToString(r[BindingName], CultureInfo.CurrentCulture);
                slices.Add(new KeyValuePair<string, double>(name, value is DBNull ? 0 : Convert.ToDouble(value, CultureInfo.CurrentCulture)));
            }
            return slices;
        }

        private Color SliceColor(int i)
        {
            if (Palette == Palette.Custom && CustomPalette != null && CustomPalette.Count > 0)
            {
                var brush = CustomPalette[i % CustomPalette.Count] as SolidBrush;
                if (brush != null)
                    return brush.Color;
            }
            return StandardColors[i % StandardColors.Length];
        }

        /// <summary>
        /// The label template is not formatted. It is only searched for placeholders, and one of
        /// ZedGraph's fixed label types is picked, so any other text in it is dropped. FlexPie
        /// renders the template itself. For example, "{name}: {p:0}%" has both name and p, so it
        /// gives Name_Percent and is shown without the colon.
        /// </summary>
        private PieLabelType LabelType()
        {
            string content = DataLabel.Content;
            if (DataLabel.Position == PieLabelPosition.None || string.IsNullOrEmpty(content))
                return PieLabelType.None;
            bool p = content.Contains("{p"), y = content.Contains("{y") || content.Contains("{value"), name = content.Contains("{name");
            if (name && p)
                return PieLabelType.Name_Percent;
            if (name && y)
                return PieLabelType.Name_Value;
            if (name)
                return PieLabelType.Name;
            return y && !p ? PieLabelType.Value : PieLabelType.Percent;
        }

        /// <summary>Decimal places of the label's number format ("{p:0}" none, "{p:0.0}" one).</summary>
        private int Digits()
        {
            Match m = Regex.Match(DataLabel.Content ?? string.Empty, @"\{\w+:[0#]*\.?([0#]*)\}");
            return m.Success ? m.Groups[1].Value.Length : 2;
        }
    }
}
