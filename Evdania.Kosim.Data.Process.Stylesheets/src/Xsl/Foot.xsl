<?xml version="1.0" encoding="utf-8"?>
<!-- Foot of a run's pages: the office that made the report. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:template match="/">
    <html>
      <head>
        <title>Foot</title>
        <link rel="stylesheet" type="text/css" href="../Misc/Ausgabelayout.css"/>
      </head>
      <body>
        <xsl:for-each select="/*/Firmendaten[1]">
          <p>
            <xsl:value-of select="Buero1"/>
            <xsl:text> </xsl:text>
            <xsl:value-of select="Buero2"/>
            <xsl:text>, </xsl:text>
            <xsl:value-of select="Strasse"/>
            <xsl:text>, </xsl:text>
            <xsl:value-of select="Ort"/>
            <xsl:text> - Tel. </xsl:text>
            <xsl:value-of select="Telefon"/>
            <xsl:text> - Fax </xsl:text>
            <xsl:value-of select="Fax"/>
            <xsl:text> - </xsl:text>
            <xsl:value-of select="EMail"/>
          </p>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
