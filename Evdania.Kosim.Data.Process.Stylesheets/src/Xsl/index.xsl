<?xml version="1.0" encoding="utf-8"?>
<!-- Start page of a run (Rechenlauf<n>/index.html): head above, menu left, pages right, foot below. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:template match="/">
    <html>
      <head>
        <title><xsl:value-of select="/*/Projektdaten/Projekt1"/></title>
      </head>
      <frameset rows="80,*,40">
        <frame name="Kopf" src="Kopf.html" scrolling="no"/>
        <frameset cols="260,*">
          <frame name="Menue" src="Menue.html"/>
          <frame name="Body" src="Body.html"/>
        </frameset>
        <frame name="Foot" src="Foot.html" scrolling="no"/>
      </frameset>
    </html>
  </xsl:template>
</xsl:stylesheet>
