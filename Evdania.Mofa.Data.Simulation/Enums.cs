namespace Evdania.Mofa.Data.Simulation
{
    /// <summary>
    /// Wie die Engine rechnet: einfacher Lauf, Hauptprogramm, in Stufen, Standardsimulation
    /// </summary>
    public enum SimulationsmodusKind
    {
        Einfach,
        Hauptprogramm,
        Stufen,
        default_Sim
    }

    /// <summary>
    /// Was die Engine rechnet
    /// </summary>
    public enum SimulationstypKind
    {
        Standard,
        Laengsschnitt,
        Bemessung,
        Kanal,
        GESIM
    }

    /// <summary>
    /// In welcher Form die Engine ihre Ergebnisse ausgibt
    /// </summary>
    public enum TypAusgabeKind
    {
        Standard,
        SimulationErgebnisListe,
        Unbekannt,
        CSV,
        tkb
    }
}
