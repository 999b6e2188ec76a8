<?xml version="1.0" encoding="utf-8"?>
<!-- Menu of a run's pages: per folder the general pages and the section pages (Kopf...), opened in the Body frame. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:template match="/">
    <html>
      <head>
        <title>Menue</title>
        <link rel="stylesheet" type="text/css" href="../Misc/Ausgabelayout.css"/>
        <script type="text/javascript" src="../Misc/Menue.js"><xsl:text> </xsl:text></script>
      </head>
      <body>
        <h2 onclick="umschalten('Allgemeines')">Allgemeines</h2>
        <ul id="Allgemeines">
          <li><a href="Allgemeines/KosimSystem.html" target="Body">KosimSystem</a></li>
          <li><a href="Allgemeines/Firmendaten.html" target="Body">Firmendaten</a></li>
          <li><a href="Allgemeines/Projektdaten.html" target="Body">Projektdaten</a></li>
          <li><a href="Allgemeines/Rechenlaufdaten.html" target="Body">Rechenlaufdaten</a></li>
          <li><a href="Allgemeines/Stoffgroessen.html" target="Body">Stoffgroessen</a></li>
        </ul>
        <h2 onclick="umschalten('Abfluss')">Abfluss</h2>
        <ul id="Abfluss">
          <li><a href="Abfluss/KopfNiederschlagMenge.html" target="Body">NiederschlagMenge</a></li>
          <li><a href="Abfluss/KopfNiederschlagGuete.html" target="Body">NiederschlagGuete</a></li>
          <li><a href="Abfluss/KopfFlaecheBefBestand.html" target="Body">FlaecheBefBestand</a></li>
          <li><a href="Abfluss/KopfFlaecheTeilbefBestand.html" target="Body">FlaecheTeilbefBestand</a></li>
          <li><a href="Abfluss/KopfFlaecheUnbefBestand.html" target="Body">FlaecheUnbefBestand</a></li>
          <li><a href="Abfluss/KopfFlaecheNatBestand.html" target="Body">FlaecheNatBestand</a></li>
          <li><a href="Abfluss/KopfFlaecheBefMenge.html" target="Body">FlaecheBefMenge</a></li>
          <li><a href="Abfluss/KopfFlaecheBefGuete.html" target="Body">FlaecheBefGuete</a></li>
          <li><a href="Abfluss/KopfFlaecheTeilbefMenge.html" target="Body">FlaecheTeilbefMenge</a></li>
          <li><a href="Abfluss/KopfFlaecheTeilbefGuete.html" target="Body">FlaecheTeilbefGuete</a></li>
          <li><a href="Abfluss/KopfFlaecheUnbefMenge.html" target="Body">FlaecheUnbefMenge</a></li>
          <li><a href="Abfluss/KopfFlaecheUnbefGuete.html" target="Body">FlaecheUnbefGuete</a></li>
          <li><a href="Abfluss/KopfFlaecheNatMenge.html" target="Body">FlaecheNatMenge</a></li>
          <li><a href="Abfluss/KopfFlaecheNatGuete.html" target="Body">FlaecheNatGuete</a></li>
          <li><a href="Abfluss/KopfGebietBestand.html" target="Body">GebietBestand</a></li>
          <li><a href="Abfluss/KopfGebietMenge.html" target="Body">GebietMenge</a></li>
          <li><a href="Abfluss/KopfGebietGuete.html" target="Body">GebietGuete</a></li>
          <li><a href="Abfluss/KopfAussengebietBestand.html" target="Body">AussengebietBestand</a></li>
          <li><a href="Abfluss/KopfAussengebietMenge.html" target="Body">AussengebietMenge</a></li>
          <li><a href="Abfluss/KopfEinzeleinleiterBestand.html" target="Body">EinzeleinleiterBestand</a></li>
          <li><a href="Abfluss/KopfEinzeleinleiterMenge.html" target="Body">EinzeleinleiterMenge</a></li>
          <li><a href="Abfluss/KopfEinzeleinleiterGuete.html" target="Body">EinzeleinleiterGuete</a></li>
          <li><a href="Abfluss/KopfTransportBestand.html" target="Body">TransportBestand</a></li>
          <li><a href="Abfluss/KopfTransportMenge.html" target="Body">TransportMenge</a></li>
          <li><a href="Abfluss/KopfTransportGuete.html" target="Body">TransportGuete</a></li>
          <li><a href="Abfluss/KopfVerzweigungBestand.html" target="Body">VerzweigungBestand</a></li>
          <li><a href="Abfluss/KopfVerzweigungMenge.html" target="Body">VerzweigungMenge</a></li>
          <li><a href="Abfluss/KopfVerzweigungGuete.html" target="Body">VerzweigungGuete</a></li>
        </ul>
        <h2 onclick="umschalten('Bauwerke')">Bauwerke</h2>
        <ul id="Bauwerke">
          <li><a href="Bauwerke/KopfMischwasserbauwerkBestand.html" target="Body">MischwasserbauwerkBestand</a></li>
          <li><a href="Bauwerke/KopfMischwasserbauwerkMenge.html" target="Body">MischwasserbauwerkMenge</a></li>
          <li><a href="Bauwerke/KopfMischwasserbauwerkGuete.html" target="Body">MischwasserbauwerkGuete</a></li>
          <li><a href="Bauwerke/KopfPumpeBestand.html" target="Body">PumpeBestand</a></li>
          <li><a href="Bauwerke/KopfPumpeMenge.html" target="Body">PumpeMenge</a></li>
          <li><a href="Bauwerke/KopfPumpeGuete.html" target="Body">PumpeGuete</a></li>
          <li><a href="Bauwerke/KopfKlaeranlageBestand.html" target="Body">KlaeranlageBestand</a></li>
          <li><a href="Bauwerke/KopfKlaeranlageMenge.html" target="Body">KlaeranlageMenge</a></li>
          <li><a href="Bauwerke/KopfKlaeranlageGuete.html" target="Body">KlaeranlageGuete</a></li>
          <li><a href="Bauwerke/KopfSchachtBestand.html" target="Body">SchachtBestand</a></li>
          <li><a href="Bauwerke/KopfSchachtMenge.html" target="Body">SchachtMenge</a></li>
          <li><a href="Bauwerke/KopfSchachtGuete.html" target="Body">SchachtGuete</a></li>
          <li><a href="Bauwerke/KopfMuldeBestand.html" target="Body">MuldeBestand</a></li>
          <li><a href="Bauwerke/KopfMuldeMenge.html" target="Body">MuldeMenge</a></li>
          <li><a href="Bauwerke/KopfMuldeGuete.html" target="Body">MuldeGuete</a></li>
          <li><a href="Bauwerke/KopfRigoleBestand.html" target="Body">RigoleBestand</a></li>
          <li><a href="Bauwerke/KopfRigoleMenge.html" target="Body">RigoleMenge</a></li>
          <li><a href="Bauwerke/KopfRigoleGuete.html" target="Body">RigoleGuete</a></li>
          <li><a href="Bauwerke/KopfRegenwassernutzungBestand.html" target="Body">RegenwassernutzungBestand</a></li>
          <li><a href="Bauwerke/KopfRegenwassernutzungMenge.html" target="Body">RegenwassernutzungMenge</a></li>
          <li><a href="Bauwerke/KopfRegenwassernutzungGuete.html" target="Body">RegenwassernutzungGuete</a></li>
          <li><a href="Bauwerke/KopfRegenwasserbehandlungBestand.html" target="Body">RegenwasserbehandlungBestand</a></li>
          <li><a href="Bauwerke/KopfRegenwasserbehandlungMenge.html" target="Body">RegenwasserbehandlungMenge</a></li>
          <li><a href="Bauwerke/KopfRegenwasserbehandlungGuete.html" target="Body">RegenwasserbehandlungGuete</a></li>
          <li><a href="Bauwerke/KopfRegenrueckhaltebeckenBestand.html" target="Body">RegenrueckhaltebeckenBestand</a></li>
          <li><a href="Bauwerke/KopfRegenrueckhaltebeckenMenge.html" target="Body">RegenrueckhaltebeckenMenge</a></li>
          <li><a href="Bauwerke/KopfRegenrueckhaltebeckenGuete.html" target="Body">RegenrueckhaltebeckenGuete</a></li>
        </ul>
        <h2 onclick="umschalten('Parameter')">Parameter</h2>
        <ul id="Parameter">
          <li><a href="Parameter/KopfParametersatzBestand.html" target="Body">ParametersatzBestand</a></li>
        </ul>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
