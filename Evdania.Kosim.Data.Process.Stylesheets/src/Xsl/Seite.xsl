<?xml version="1.0" encoding="utf-8"?>
<!-- One page of the HTML report. The build writes a copy per page name listed in Seiten.props, with the marks
     SEITE (page name), TABELLE (the KosimProcess table it lists), FILTER (an XPath predicate on the rows) and
     LINKS (the pages a section page leads to) filled in. Pages lie in Rechenlauf<n>/<Ordner>/. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:key name="spalte" match="/*/*/*" use="concat(local-name(..), '|', local-name())"/>
  <xsl:variable name="tabelle" select="'@TABELLE@'"/>
  <xsl:variable name="links" select="normalize-space('@LINKS@')"/>
  <xsl:variable name="zeilen" select="/*/*[local-name() = $tabelle]@FILTER@"/>
  <xsl:variable name="spalten" select="/*/*[local-name() = $tabelle]/*[generate-id() = generate-id(key('spalte', concat($tabelle, '|', local-name()))[1])]"/>

  <xsl:template match="/">
    <html>
      <head>
        <title>@SEITE@</title>
        <link rel="stylesheet" type="text/css" href="../../Misc/Ausgabelayout.css"/>
      </head>
      <body>
        <h1>@SEITE@</h1>
        <xsl:if test="$links != ''">
          <ul>
            <xsl:call-template name="link">
              <xsl:with-param name="rest" select="$links"/>
            </xsl:call-template>
          </ul>
        </xsl:if>
        <xsl:choose>
          <xsl:when test="$zeilen">
            <table>
              <tr>
                <xsl:for-each select="$spalten">
                  <th><xsl:value-of select="local-name()"/></th>
                </xsl:for-each>
              </tr>
              <xsl:for-each select="$zeilen">
                <xsl:variable name="zeile" select="."/>
                <tr>
                  <xsl:for-each select="$spalten">
                    <xsl:variable name="name" select="local-name()"/>
                    <td><xsl:value-of select="$zeile/*[local-name() = $name]"/></td>
                  </xsl:for-each>
                </tr>
              </xsl:for-each>
            </table>
          </xsl:when>
          <xsl:when test="$links = ''">
            <p>Keine Daten vorhanden.</p>
          </xsl:when>
        </xsl:choose>
      </body>
    </html>
  </xsl:template>

  <xsl:template name="link">
    <xsl:param name="rest"/>
    <xsl:variable name="seite" select="substring-before(concat($rest, ' '), ' ')"/>
    <li><a href="{$seite}.html"><xsl:value-of select="$seite"/></a></li>
    <xsl:if test="contains($rest, ' ')">
      <xsl:call-template name="link">
        <xsl:with-param name="rest" select="substring-after($rest, ' ')"/>
      </xsl:call-template>
    </xsl:if>
  </xsl:template>
</xsl:stylesheet>
