namespace Evdania.Viewer.Core
{
	/// <summary>
	/// Arrow sizes for the node hint of an edge, in screen units, with one set for the standard
	/// view and one for very high document scale.
	/// </summary>
	public class Pfeildarstellung
	{
		// Die Arrow-Muster ergeben jeweilig vollstaendig ausgefuellt den Pfeil in Standarddarstellung
		// Die Arrow-Muster ergeben jeweilig vollstaendig ausgefuellt den Pfeil in Darstellung für sehr Hohe Dokumentaufloesung

		// Angaben in Bildschirmkoordinaten (nicht Welt-Koordinaten)
		protected float _ArrowLengthStandard;
		/// <summary>
		/// The shaft length is part of the total arrow length.
		/// </summary>
		protected float _ArrowShaftLengthStandard;
		protected float _ArrowWidthStandard;

		/// <summary>
		/// The HighDocScale values replace the standard ones at very high document scale.
		/// </summary>
		protected float _ArrowLengthHighDocScale;
		protected float _ArrowShaftLengthHighDocScale;
		protected float _ArrowWidthHighDocScale;

		/// <summary>
		/// Länge des Pfeils des Knotenhinweises der Kante in der Standarddarstellung
		/// </summary>
		internal float ArrowLengthStandard
		{
			get
			{
				return _ArrowLengthStandard;
			}
		}

		/// <summary>
		/// Länge des Schafts des Pfeils des Knotenhinweises der Kante in der Standarddarstellung
		/// </summary>
		internal float ArrowShaftLengthStandard
		{
			get
			{
				return _ArrowShaftLengthStandard;
			}
		}

		/// <summary>
		/// Breite des Pfeils des Knotenhinweises der Kante in der Standarddarstellung
		/// </summary>
		internal float ArrowWidthStandard
		{
			get
			{
				return _ArrowWidthStandard;
			}
		}

		/// <summary>
		/// Länge des Pfeils des Knotenhinweises der Kante in sehr hoher Dokumentauflösung
		/// </summary>
		internal float ArrowLengthHighDocScale
		{
			get
			{
				return _ArrowLengthHighDocScale;
			}
		}

		/// <summary>
		/// Länge des Schafts des Pfeils des Knotenhinweises der Kante in sehr hoher Dokumentauflösung
		/// </summary>
		internal float ArrowShaftLengthHighDocScale
		{
			get
			{
				return _ArrowShaftLengthHighDocScale;
			}
		}

		/// <summary>
		/// Breite des Pfeils des Knotenhinweises der Kante in sehr hoher Dokumentauflösung
		/// </summary>
		internal float ArrowWidthHighDocScale
		{
			get
			{
				return _ArrowWidthHighDocScale;
			}
		}
	}
}
