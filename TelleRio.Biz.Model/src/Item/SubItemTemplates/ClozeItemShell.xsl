<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <!-- 小题模板外壳：Cloze。中部区域由生成器填入。 -->
  <xsl:output method="html" encoding="utf-8" indent="no"/>
  <xsl:template match="SubItem[@SID='#SubItemSID#']">
    <div class="subitem cloze" id="subitem-#SubItemSID#">
      <!--{SubItemBody}-->
    </div>
  </xsl:template>
  <xsl:template match="SubItem[@SID='#SubItemSID#']/Body/TextEntryInteraction">
    <input type="text" class="text-entry" name="{@SID}" id="{@SID}"/>
  </xsl:template>
  <xsl:template match="SubItem[@SID='#SubItemSID#']/Body/ChoiceInteraction">
    <select class="inline-choice" name="{@SID}" id="{@SID}">
      <xsl:for-each select="SimpleChoice"><option value="{@SID}"><xsl:value-of select="."/></option></xsl:for-each>
    </select>
  </xsl:template>
</xsl:stylesheet>
