using System;
using System.Xml.Serialization;
using System.Xml;



namespace Evdania.Viewer.Core.Viewer
{
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    public enum TypStandardansicht
    {

        Tabelle,

        Formular,
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    public enum TypProdukt
    {

        EXTRAN,

        EXTRAN_2D,

        HYSTEM,

        ZEBEV,

        VOLUME,

        LANGZEIT,

        KOSIM,

        KANALNETZ,

        [System.Xml.Serialization.XmlEnumAttribute("HE-MODELL")]
        HEMODELL,

        Default,

        MESSDATEN,
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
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

        KeinChart,

        StepSymbol,

        DoubleLog,
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum TypAddonArt
    {

        Import,

        Export,

        Extras,

        Tools,

        Update,

        Modellvergleich,

        SetKBS,
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum ViewdefinitionEinfaerbungObjekttyp
    {

        Kante,

        Knoten,
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum TypTabelleObjekttyp
    {

        Undefiniert,

        Kante,

        Knoten,

        Einzeleinleiter,

        Aussengebiet,

        Bauwerk,

        Regenschreiber,

        Einzelflaeche,

        Einzugsflaeche,

        Regenwasserbehandlung,

        Strassenablauf,

        Flurstueck,

        ProfilListe,

        Notiz,

        Risikoklasse,
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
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

    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    public enum SqlDialect
    {

        unspecified,

        firebird,

        sqlite,
    }
}
