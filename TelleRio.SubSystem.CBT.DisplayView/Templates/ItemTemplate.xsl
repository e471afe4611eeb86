<?xml version="1.0" encoding="utf-8"?>
<!-- Plain item template (Items/<item SID>/ItemTemplate.xsl in a paper package), for an item
     package that brings none: XsltItemDisplayView runs it on the item's Item.xml, and a page
     includes it through Page.Include.xsl. It shows the stem and each sub-item's stem. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="no" omit-xml-declaration="yes"/>
  <xsl:template match="/Item">
    <div class="item" id="item-{@SID}">
      <div class="item-head"><xsl:value-of select="Body/Head" disable-output-escaping="yes"/></div>
      <xsl:for-each select="SubItem">
        <div class="subitem" id="subitem-{@SID}"><xsl:value-of select="Body/Head" disable-output-escaping="yes"/></div>
      </xsl:for-each>
    </div>
  </xsl:template>
</xsl:stylesheet>
