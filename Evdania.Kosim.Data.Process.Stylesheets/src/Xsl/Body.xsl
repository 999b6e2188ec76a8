<?xml version="1.0" encoding="utf-8"?>
<!-- First page shown beside the menu: banner, project and run. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:template match="/">
    <html>
      <head>
        <title>Body</title>
        <link rel="stylesheet" type="text/css" href="../Misc/Ausgabelayout.css"/>
      </head>
      <body>
        <img src="../Misc/Banner.gif" alt="Banner"/>
        <xsl:for-each select="/*/Projektdaten[1]">
          <h1><xsl:value-of select="Projekt1"/></h1>
          <p><xsl:value-of select="Projekt2"/></p>
          <p><xsl:value-of select="Auftraggeber1"/><xsl:text> </xsl:text><xsl:value-of select="Auftraggeber2"/></p>
          <p><xsl:value-of select="Info1"/><xsl:text> </xsl:text><xsl:value-of select="Info2"/></p>
        </xsl:for-each>
        <xsl:for-each select="/*/Rechenlaufdaten[1]">
          <h2><xsl:value-of select="Bezeichnung1"/></h2>
          <p><xsl:value-of select="Bezeichnung2"/><xsl:text> </xsl:text><xsl:value-of select="Bezeichnung3"/></p>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
