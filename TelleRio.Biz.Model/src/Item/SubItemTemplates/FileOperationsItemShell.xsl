<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <!-- 小题模板外壳：FileOperations。中部区域由生成器填入。 -->
  <xsl:output method="html" encoding="utf-8" indent="no"/>
  <xsl:template match="SubItem[@SID='#SubItemSID#']">
    <div class="subitem fileoperations" id="subitem-#SubItemSID#">
      <!--{SubItemBody}-->
      <xsl:apply-templates select="Body/*[@SID]"/>
    </div>
  </xsl:template>
  <xsl:template match="SubItem[@SID='#SubItemSID#']/Body/FileOperationsInteraction">
    <div class="fileoperations-interaction" id="{@SID}" data-code="{@Code}"></div>
  </xsl:template>
</xsl:stylesheet>
