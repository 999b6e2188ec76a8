using Evdania.Gis;
using Northwoods.Go;
using System.Collections.Generic;
using System.Xml;

namespace Evdania.Viewer.Core
{
	/// <summary>
	/// Base for the generators that fill a NetzansichtView; subclasses override the virtual hooks,
	/// which do nothing here.
	/// </summary>
	public abstract class NetzansichtViewGenerator
	{
		// Variablen
		protected NetzansichtView _View;
		protected Dictionary<string, GoLayer> _LayerDict;

		#region Konstruktoren

		public NetzansichtViewGenerator(NetzansichtView netzansichtView)
		{
			_View = netzansichtView;
		}

		#endregion Konstruktoren

		#region Methoden

		/// <summary>
		/// Empty hook; subclasses that need their own GoLayers create them here.
		/// </summary>
		protected virtual void CreateLayer()
		{
		}

		/// <summary>
		/// Fügt alle Netzelemente in die Netzansicht ein.
		/// </summary>
		/// <param name="node">Die XmlNode Berichte</param>
		/// <param name="keepEELState">Gibt an ob der Zustand der EEL gleich bleiben soll. </param>
		/// <param name="returnToLastZoomScaleState">
		///     Gibt an ob die aktuelle ZoomScale und Rulerorigin wieder gesetzt werden sollen.
		/// Diese variable ist dann hilfreich wenn lediglich eine Einstellung im Diagramm Editor geändert wurde,
		/// welche keine andere ZoomScale notwendig macht.
		/// </param>
		public virtual bool loadViewerElements(bool erzwingeNeuzeichnen, bool isNetzGelesen, XmlNode node, bool keepEELState, bool returnToLastZoomScaleState, DarstellungEinstellungen darstellungEinstellungen)
		{
			// The base draws nothing and always reports success.
			return true;
		}

		/// <summary>
		/// Empty hook for showing or hiding Einzeleinleiter; the base ignores it.
		/// </summary>
		public virtual void SetEinzeleinleiterVisible(bool visible)
		{
		}

		#endregion Methoden
	}
}
