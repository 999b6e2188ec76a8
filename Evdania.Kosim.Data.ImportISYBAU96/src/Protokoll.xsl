<?xml version="1.0" encoding="utf-8"?>
<!-- The import log (Protokoll.xml, written by Protokoll) as an HTML page: steps and sub-steps as headings,
     their information, warnings and errors as lines. Embedded and applied by Protokoll.TransformXML. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes" />
  <xsl:template match="/">
    <html>
      <head>
        <title>ISYBAU 96 <xsl:value-of select="evdania/ImportISYBAU96/@version" /></title>
        <style>.Warnung { color: #a06000; } .Fehler { color: #c00000; font-weight: bold; }</style>
      </head>
      <body>
        <h1>ISYBAU 96 <xsl:value-of select="evdania/ImportISYBAU96/@version" /></h1>
        <xsl:apply-templates select="evdania/ImportISYBAU96/Protokoll/*" />
      </body>
    </html>
  </xsl:template>
  <xsl:template match="Schritt">
    <h2><xsl:value-of select="@name" /></h2>
    <xsl:apply-templates select="*" />
  </xsl:template>
  <xsl:template match="Unterschritt">
    <h3><xsl:value-of select="@name" /></h3>
    <xsl:apply-templates select="*" />
  </xsl:template>
  <xsl:template match="Information|Warnung|Fehler">
    <div class="{local-name()}"><xsl:value-of select="." /></div>
  </xsl:template>
</xsl:stylesheet>
