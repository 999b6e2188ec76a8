<?xml version="1.0" encoding="utf-8"?>
<!-- The logo in the head of a run's pages. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:template match="/">
    <html>
      <head>
        <title>Logo</title>
        <link rel="stylesheet" type="text/css" href="../Misc/Ausgabelayout.css"/>
      </head>
      <body>
        <img src="../Misc/Logo.gif" alt="Logo"/>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
