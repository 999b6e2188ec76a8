namespace Evdania.Viewer.Core
{
    /// <summary>
    ///     Beschreibt die Pfeildarstellung für DiagramLinkHV.
    /// </summary>
    internal class PfeildarstellungHV : Pfeildarstellung
    {
        /// <summary>
        ///     Initialisiert die Pfeildarstellung.
        /// </summary>
        internal PfeildarstellungHV()
        {
            // The standard values are larger than the HighDocScale values, so arrows shrink when
            // the document is drawn at a high scale.
            this._ArrowLengthStandard = 2.5F;
                //Platz für Pfeilspitze im längsschnitt...
            this._ArrowShaftLengthStandard  = 2.5F;
            this._ArrowWidthStandard        = 1.5F;
            this._ArrowLengthHighDocScale   = 1.5F;
            this._ArrowShaftLengthHighDocScale = 1.5F;
            this._ArrowWidthHighDocScale = 1.0F;

        }
    }
}
