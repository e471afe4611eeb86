<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <!-- 小题模板外壳：GapMatch。中部区域由生成器填入。 -->
  <xsl:output method="html" encoding="utf-8" indent="no"/>
  <xsl:template match="SubItem[@SID='#SubItemSID#']">
    <div class="subitem gapmatch" id="subitem-#SubItemSID#">
      <!--{SubItemBody}-->
    </div>
  </xsl:template>
  <xsl:template match="SubItem[@SID='#SubItemSID#']/Body/GapMatchInteraction">
    <div class="gap-match" id="{@SID}">
      <xsl:call-template name="gaps-#SubItemSID#">
        <xsl:with-param name="text" select="string(Blockquote)"/>
      </xsl:call-template>
    </div>
  </xsl:template>
  <!-- 正文中的'{空位SID}'换成候选词下拉框 -->
  <xsl:template name="gaps-#SubItemSID#">
    <xsl:param name="text"/>
    <xsl:choose>
      <xsl:when test="contains(substring-after($text, '{'), '}')">
        <xsl:value-of select="substring-before($text, '{')" disable-output-escaping="yes"/>
        <select class="gap">
          <xsl:attribute name="name"><xsl:value-of select="substring-before(substring-after($text, '{'), '}')"/></xsl:attribute>
          <option value=""></option>
          <xsl:for-each select="GapText"><option value="{@SID}"><xsl:value-of select="."/></option></xsl:for-each>
        </select>
        <xsl:call-template name="gaps-#SubItemSID#">
          <xsl:with-param name="text" select="substring-after(substring-after($text, '{'), '}')"/>
        </xsl:call-template>
      </xsl:when>
      <xsl:otherwise>
        <xsl:value-of select="$text" disable-output-escaping="yes"/>
      </xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
