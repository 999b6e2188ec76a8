<?xml version="1.0" encoding="utf-8"?>
<!-- Identification of the run in the head: project and run names. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:template match="/">
    <html>
      <head>
        <title>Kennung</title>
        <link rel="stylesheet" type="text/css" href="../Misc/Ausgabelayout.css"/>
      </head>
      <body>
        <h1>
          <xsl:value-of select="/*/Projektdaten/Projekt1"/>
          <xsl:text> </xsl:text>
          <xsl:value-of select="/*/Projektdaten/Projekt2"/>
        </h1>
        <p>
          <xsl:value-of select="/*/Rechenlaufdaten/Bezeichnung1"/>
          <xsl:text> </xsl:text>
          <xsl:value-of select="/*/Rechenlaufdaten/Bezeichnung2"/>
          <xsl:text> </xsl:text>
          <xsl:value-of select="/*/Rechenlaufdaten/Bezeichnung3"/>
        </p>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
