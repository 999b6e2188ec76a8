/*
 * Draws the return-period statistics chart for one computation object and returns it as a metafile
 * image. The constructor sets up an off-screen C1Chart whose time axis is logarithmic to base 10.
 * SetSeries plots the stored volume points and derives the Y grid spacing from their range.
 * SetSeriesHervorhebung then overlays the regression curve, guide lines and labels for the
 * existing and required values, and records whether either value lies outside the plotted data.
 * ClearGrafik empties series, functions and labels so the same chart can be reused, and
 * GetImagefromChart renders whatever is currently drawn.
 */
namespace Evdania.Kosim.Data.Process
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Resources;
	using C1.Win.C1Chart;

    /// <summary>
	/// Statistikgrafik der Einstauvolumina über der Wiederkehrzeit.
	/// </summary>
	public class Statistik
	{
		/// <summary>
		/// Created once by InitChart and not shown on any form in this class; every method draws
		/// into it, and GetImagefromChart renders it.
		/// </summary>
		private C1.Win.C1Chart.C1Chart chart;
		/// <summary>
		/// Holds the result of the last SetSeriesHervorhebung call; it is set to none in the
		/// constructor and again at the start of each evaluation.
		/// </summary>
		private Statistik.ExtrapoliertKind statusExtrapolation;

		/// <summary>
		/// Extrapolationskenngröße, wenn Extrapolation vorliegt
		/// </summary>
		internal enum ExtrapoliertKind {
			/// <summary>
			/// The values combine like flags: both (3) is Verf (1) together with Terf (2).
			/// </summary>
			none = 0,
			Verf = 1,
			Terf = 2,
			both = 3
		}
		/// <summary>
		/// Initialisiert das C1Chart
		/// </summary>
		private void InitChart()
		{
			this.chart = new C1.Win.C1Chart.C1Chart();
			this.chart.BackColor = Color.White;
			this.chart.ChartArea.Axes["X"].Text = "T [a]";
			this.chart.ChartArea.Axes["Y"].Text = "VQein+VQue [m³]";
			// The X axis carries return periods in years on a base-10 log scale, so 1, 10 and 100
			// are evenly spaced; plotted X values therefore have to be positive.
			this.chart.ChartArea.AxisX.IsLogarithmic = true;
			this.chart.ChartArea.AxisX.LogarithmicBase = 10;		
			this.chart.ChartArea.AxisX.AnnoFormat = C1.Win.C1Chart.FormatEnum.FloatingStandard;
			this.chart.ChartArea.AxisX.GridMinor.AutoSpace = true	;
			this.chart.ChartArea.AxisX.GridMinor.Color = Color.LightGray;
			this.chart.ChartArea.AxisX.GridMinor.Visible = true;
			this.chart.ChartArea.AxisY.GridMinor.AutoSpace = true;
			this.chart.ChartArea.AxisY.GridMinor.Color = Color.LightGray;
			this.chart.ChartArea.AxisY.GridMinor.Visible = true;
			// This fixed pixel size also fixes the size of the image produced by
			// GetImagefromChart.
			this.chart.Width = 825;
			this.chart.Height = 550;
		}	
		internal Statistik.ExtrapoliertKind StatusExtrapolation
		{
			get {return this.statusExtrapolation;}
		}

		/// <summary>
		/// Erzeugt eine Grafik auf Basis von Einstaudaten.
		/// </summary>
		/// <param name="dsKosimProcess">Daten</param>
		/// <param name="dvEinstau">Sicht auf Daten</param>
		internal void SetSeries(
			ref KosimProcess dsKosimProcess,
			DataView dvEinstau)
		{			
			// The points go into the first chart group, whose data extent later serves as the
			// reference for the extrapolation status.
			ChartData cd = this.chart.ChartGroups[0].ChartData;
			ChartDataSeries cds = new ChartDataSeries();
			cds.LineStyle.Pattern = LinePatternEnum.DashDot;
			cds.SymbolStyle.Color = Color.Black;
			cds.SymbolStyle.Shape = SymbolShapeEnum.Dot;
			cds.SymbolStyle.Size = 2;
			cd.SeriesList.Add(cds);
			// One point per row, in view order; the casts require both columns to hold float
			// values.
			PointF[] coordinates = new PointF[dvEinstau.Count]; 
			int iPointF = -1;
			foreach (DataRowView drowv in dvEinstau)
			{
				iPointF++;	
				coordinates[iPointF] = new PointF(
					(float)drowv["Wiederkehrzeit"],
					(float)drowv["MaximalesEinstauvolumenUe"]);
			}
			cds.PointData.CopyDataIn(coordinates);
			// Min and max are read after CopyDataIn, so they describe the new points. Example:
			// volumes from 100 to 1100 m³ give a range of 1000, a major Y unit of 200 and a minor
			// unit of 100.
			double max = this.chart.ChartGroups.Group0.ChartData.MaxY;
			double min = this.chart.ChartGroups.Group0.ChartData.MinY;
			double range = max-min;
			this.chart.ChartArea.AxisY.UnitMajor =
				Math.Round(range/5,0);
			this.chart.ChartArea.AxisY.UnitMinor =
				this.chart.ChartArea.AxisY.UnitMajor/2;
		}

		/// <summary>
		/// Erzeugt eine hervorgehoben Darstellung eines Knotens/Speichers in der Grafik.
		/// </summary>
		/// <param name="dsKosimProcess">Daten</param>
		/// <param name="simtyp">Kanal- oder Zonenobjekt</param>
		/// <param name="idRL">ID des gewählten Rechenlaufs</param>
		/// <param name="idBW">ID des Berechnungsobjektes</param>
		internal void SetSeriesHervorhebung(
			ref KosimProcess dsKosimProcess, 
			Simulationstyp simtyp,
			int idRL,
			int idBW)
		{
			// The object type is resolved from the ID and passed to every ProcessManager getter
			// below.
			KosimObjekt.Objekttyp typ = 
				KosimSystem.GetTyp(
				ref dsKosimProcess,
				idBW);
			ChartData cd = this.chart.ChartGroups[0].ChartData;
			float vvorh = ProcessManager.GetVvorh(
				ref dsKosimProcess, simtyp, idRL, idBW, typ);
			float nvorh = ProcessManager.GetNvorh(
				ref dsKosimProcess, simtyp, idRL, idBW, typ );
			// Takes the reciprocal so the value can be placed on the return-period axis; for
			// example 0.2 becomes 5 years. Zero is left as zero to avoid dividing by zero.
			if (nvorh != 0) nvorh = 1f / nvorh;
			float verf = ProcessManager.GetVerf(
				ref dsKosimProcess, simtyp, idRL, idBW, typ);
			float nerf = ProcessManager.GetNerf(
				ref dsKosimProcess, simtyp, idRL, idBW, typ);
			// Same reciprocal conversion, giving the return period used by the Terf guide line and
			// label.
			if (nerf != 0) nerf = 1f / nerf;
			float a = ProcessManager.GetARegressionsgerade(
				ref dsKosimProcess, simtyp, idRL, idBW, typ);
			float b = ProcessManager.GetBRegressionsgerade(
				ref dsKosimProcess, simtyp, idRL, idBW, typ);
			//yFunction for a * Math.Log(k) + b
			C1.Win.C1Chart.YFunction yFunction = 
				new YFunction();
			// The chart evaluates the regression curve from C# source text, with x standing for
			// the return period.
			this.chart.ChartGroups.Group0.ChartData.FunctionsList.Add(yFunction);
			yFunction.LineStyle.Color = Color.Black;
			yFunction.LineStyle.Pattern = LinePatternEnum.Dash;
			yFunction.CodeLanguage = FunctionCodeLanguageEnum.CSharp;
			yFunction.CodeType = FunctionCodeTypeEnum.CodeText;
			System.Globalization.NumberFormatInfo numberFormatInfo =
				new System.Globalization.NumberFormatInfo();
			// A fixed point separator keeps the generated source valid under cultures that use a
			// comma. With a = 1.5 and b = 200 the text reads "1.5 * Math.Log(x) + 200", where
			// Math.Log is the natural logarithm.
			numberFormatInfo.NumberDecimalSeparator = ".";
			yFunction.CodeText = 
				a.ToString(numberFormatInfo) + " * Math." +
				"Log(x) + " + b.ToString(numberFormatInfo);
			this.chart.GetImage(ImageFormat.Wmf);
			//peak flow
			ChartLineStyle lstyle = new ChartLineStyle();
			lstyle.Color = Color.Black;
			lstyle.Pattern = LinePatternEnum.Dash;
			lstyle.Thickness = 1;
			// f1 is the horizontal guide at the existing volume, running from the left end of the
			// X axis to its return period. f3 adds the vertical guide from the bottom of the Y
			// axis up to that volume, so the two meet at (Tvorh, Vvorh).
			C1.Win.C1Chart.YFunction f1 = new YFunction();
			this.chart.ChartGroups.Group0.ChartData.FunctionsList.Add(f1);
			f1.LineStyle = lstyle;
			f1.CodeLanguage = FunctionCodeLanguageEnum.CSharp;
			f1.CodeType = FunctionCodeTypeEnum.CodeText;
			f1.CodeText = vvorh.ToString(numberFormatInfo);
			f1.MinX = this.chart.ChartArea.AxisX.Min;
			f1.MaxX = nvorh;
			
			//peak flow frequency
			C1.Win.C1Chart.YFunction f2 = new YFunction();
			// f2 and f4 draw the same pair of guides for the required volume and its return
			// period.
			this.chart.ChartGroups.Group0.ChartData.FunctionsList.Add(f2);
			f2.LineStyle = lstyle;
			f2.CodeLanguage = FunctionCodeLanguageEnum.CSharp;
			f2.CodeType = FunctionCodeTypeEnum.CodeText;
			f2.CodeText = verf.ToString(numberFormatInfo);
			f2.MinX = this.chart.ChartArea.AxisX.Min;
			f2.MaxX = nerf;
			// A vertical line needs a parametric function: X stays at the return period while Y
			// follows t over MinT to MaxT.
			C1.Win.C1Chart.ParametricFunction f3 = new ParametricFunction();
			this.chart.ChartGroups.Group0.ChartData.FunctionsList.Add(f3);
			f3.LineStyle = lstyle;
			f3.CodeLanguage = FunctionCodeLanguageEnum.CSharp;
			f3.CodeType = FunctionCodeTypeEnum.CodeText;
			f3.CodeTextX = nvorh.ToString(numberFormatInfo);
			f3.CodeTextY = "t";
			f3.MinT = this.chart.ChartArea.AxisY.Min;
			f3.MaxT = vvorh;
			C1.Win.C1Chart.ParametricFunction f4 = new ParametricFunction();
			this.chart.ChartGroups.Group0.ChartData.FunctionsList.Add(f4);
			f4.LineStyle = lstyle;
			f4.CodeLanguage = FunctionCodeLanguageEnum.CSharp;
			f4.CodeType = FunctionCodeTypeEnum.CodeText;
			f4.CodeTextX = nerf.ToString(numberFormatInfo);
			f4.CodeTextY = "t";
			f4.MinT = this.chart.ChartArea.AxisY.Min;
			f4.MaxT = verf;
			//labels
			//peak flow			
			C1.Win.C1Chart.Label labelvvorh =
				this.chart.ChartLabels.LabelsCollection.AddNewLabel();
			// Labels are anchored in data coordinates. The volume labels sit at the left end of
			// the X axis at their volume, the period labels at the bottom of the Y axis at their
			// period, each offset by 5 to the east.
			labelvvorh.Text = "Vvorh";
			labelvvorh.Offset = 5;
			labelvvorh.Compass = LabelCompassEnum.East;
			labelvvorh.AttachMethod = AttachMethodEnum.DataCoordinate;
			labelvvorh.AttachMethodData.GroupIndex = 0;
			labelvvorh.AttachMethodData.X = this.chart.ChartArea.AxisX.Min;
			labelvvorh.AttachMethodData.Y = vvorh;
			labelvvorh.Visible = true;

			//peak flow frequency
			C1.Win.C1Chart.Label labelverf =
				this.chart.ChartLabels.LabelsCollection.AddNewLabel();
			labelverf.Text = "Verf";
			labelverf.Offset = 5;
			labelverf.Compass = LabelCompassEnum.East;
			labelverf.AttachMethod = AttachMethodEnum.DataCoordinate;
			labelverf.AttachMethodData.GroupIndex = 0;
			labelverf.AttachMethodData.X = this.chart.ChartArea.AxisX.Min;
			labelverf.AttachMethodData.Y = verf;
			labelverf.Visible = true;

			//peak flow frequency as return period
			C1.Win.C1Chart.Label labelTvorh = 
				this.chart.ChartLabels.LabelsCollection.AddNewLabel();
			labelTvorh.Text = "Tvorh";
			labelTvorh.Offset = 5;
			labelTvorh.Compass = LabelCompassEnum.East;
			labelTvorh.AttachMethod = AttachMethodEnum.DataCoordinate;
			labelTvorh.AttachMethodData.GroupIndex = 0;
			labelTvorh.AttachMethodData.X = nvorh;
			labelTvorh.AttachMethodData.Y = this.chart.ChartArea.AxisY.Min;
			labelTvorh.Visible = true;

			//peak flow frequency as return period
			C1.Win.C1Chart.Label labelTerf = 
				this.chart.ChartLabels.LabelsCollection.AddNewLabel();
			labelTerf.Text = "Terf";
			labelTerf.Offset = 5;
			labelTerf.Compass = LabelCompassEnum.East;
			labelTerf.AttachMethod = AttachMethodEnum.DataCoordinate;
			labelTerf.AttachMethodData.GroupIndex = 0;
			labelTerf.AttachMethodData.X = nerf;
			labelTerf.AttachMethodData.Y = this.chart.ChartArea.AxisY.Min;
			labelTerf.Visible = true;
			// Passes the converted return period rather than the frequency, so it can be compared
			// with the X extent of the points.
			this.SetStatusExtrapolation(nerf,verf);
		}	
		/// <summary>
		/// Cleart die Grafik (die Instanz bleibt bestehen)
		/// </summary>
		internal void ClearGrafik()
		{				
			// Axis settings, including the Y units from the last SetSeries, stay in place; the
			// next SetSeries recomputes the units.
			this.chart.ChartGroups.Group0.ChartData.SeriesList.RemoveAll();
			this.chart.ChartGroups.Group0.ChartData.FunctionsList.Clear();
			this.chart.ChartLabels.LabelsCollection.RemoveAll();
		}

		/// <summary>
		/// gibt das C1Chart als Image zurück
		/// </summary>
		/// <returns>das C1Chart</returns>
		internal System.Drawing.Image GetImagefromChart()
		{
			// The result is null only when no chart exists; otherwise it is a Windows metafile of
			// the chart's current state.
			System.Drawing.Image chartImage = null;
			if ( this.chart != null )
			{
				chartImage = this.chart.GetImage(ImageFormat.Wmf);
			}
			return chartImage;
		}

		/// <summary>
		/// Extrapolationsstatus der Grafik wird erstellt
		/// </summary>
		/// <param name="Terf">Terf-Wert</param>
		/// <param name="Verf">Verf-Wert</param>
		private void SetStatusExtrapolation(
			float Terf,
			float Verf)
		{
			// Every call starts from none, so a status left over from an earlier object does not
			// carry over.
			this.statusExtrapolation = Statistik.ExtrapoliertKind.none;
			if (this.chart.ChartGroups[0] != null)
			{
				// A Terf outside the X extent of the loaded points means the period lies beyond
				// the data; the same test on the Y extent applies to Verf. Example: points
				// spanning 1 to 20 years with Terf = 50 give Terf, and if Verf also exceeds the
				// largest volume the result is both.
				if ((Terf < this.chart.ChartGroups[0].ChartData.MinX) ||
					(Terf > this.chart.ChartGroups[0].ChartData.MaxX))
				{
					this.statusExtrapolation = Statistik.ExtrapoliertKind.Terf;	
				}
				if ((Verf < this.chart.ChartGroups[0].ChartData.MinY) ||
					(Verf > this.chart.ChartGroups[0].ChartData.MaxY))
				{
					if (this.statusExtrapolation == Statistik.ExtrapoliertKind.Terf)
					{
						this.statusExtrapolation = 
							Statistik.ExtrapoliertKind.both;
					}
					else
					{
						this.statusExtrapolation = 
							Statistik.ExtrapoliertKind.Verf;
					}				
				}
			}
		}

        public Statistik()
        {
            InitChart();
			this.statusExtrapolation = Statistik.ExtrapoliertKind.none;
        }
    }
}
