using System;
using System.Xml.Serialization;
using System.Xml;


namespace Evdania.Viewer.Core.Report
{
    #region Interface IAbschnitt
    public interface IAbschnitt
    {
        string Name { get; set; }
        string Bezeichnung { get; set; }
        bool HatDaten { get; set; }
        bool HideEmpty { get; set; }
        bool BedingungShowAbschnittResult { get; set; }
        string InvisibleKlasse { get; set; }
        bool Anzeigen { get; set; }
        string RelevanteTabelle { get; set; }
        string Hinweistext { get; set; }
        TypOrientierung Orientierung { get; set; }
    }
    #endregion

    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    public enum TypFormat
    {

        Überschrift,

        Standard,
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    public enum TypAuszeichnung
    {

        Normal,

        Fett,

        Kursiv,

        Unterstrichen,

        FettKursiv,

        Hintergrundfarbe,

        HintergrundfarbeFett,

        FettUnterstrichen,
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum BerichtAbschnittEnumDisplayMode
    {

        NurDisplayName,

        WertMitDisplayName,

        NurWert,
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum InsertAbschnittEnumDisplayMode
    {

        NurDisplayName,

        WertMitDisplayName,

        NurWert,
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum BerichtOrientierung
    {

        Hochformat,

        Querformat,
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    public enum TypAggregat
    {

        Ohne,

        Summe,

        Anzahl,

        Minimum,

        Maximum,

        Durchschnitt,
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    public enum TypEnumChartType
    {

        DateTime,

        Double,

        Rain,

        Sum,

        VolumenSekunde,

        VolumenMinute,

        Step,

        Profilbreite,
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    public enum SqlDialect
    {

        unspecified,

        firebird,

        sqlite,
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    public enum TypOrientierung
    {

        Hochformat,

        Querformat,
    }
}
