<?xml version="1.0" encoding="utf-8"?>
<!-- Head of a run's pages: the logo beside the run's identification. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:template match="/">
    <html>
      <head>
        <title>Kopf</title>
      </head>
      <frameset cols="260,*">
        <frame name="Logo" src="Logo.html" scrolling="no"/>
        <frame name="Kennung" src="Kennung.html" scrolling="no"/>
      </frameset>
    </html>
  </xsl:template>
</xsl:stylesheet>
