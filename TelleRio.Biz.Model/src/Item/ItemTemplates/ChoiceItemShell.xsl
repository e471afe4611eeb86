<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <!-- 题模板外壳：Choice题。各小题模板在下方引入。 -->
  <xsl:output method="html" encoding="utf-8" indent="no"/>
  <!--{SubItemTemplates}-->
  <xsl:template match="/Item">
    <div class="item choice" id="item-#ItemSID#" data-view="#ViewSeq#">
      <div class="item-head"><xsl:value-of select="Body/Head" disable-output-escaping="yes"/></div>
      <xsl:apply-templates select="SubItem"/>
    </div>
  </xsl:template>
</xsl:stylesheet>
