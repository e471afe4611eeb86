<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <!-- 小题模板外壳：Diagram。中部区域由生成器填入。 -->
  <xsl:output method="html" encoding="utf-8" indent="no"/>
  <xsl:template match="SubItem[@SID='#SubItemSID#']">
    <div class="subitem diagram" id="subitem-#SubItemSID#">
      <!--{SubItemBody}-->
      <xsl:apply-templates select="Body/*[@SID]"/>
    </div>
  </xsl:template>
  <xsl:template match="SubItem[@SID='#SubItemSID#']/Body/DocEditInteraction">
    <div class="docedit-interaction" id="{@SID}" data-doctype="{@DocType}"></div>
  </xsl:template>
</xsl:stylesheet>
