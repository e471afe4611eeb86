<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <!-- 小题模板外壳：Choice。中部区域由生成器填入。 -->
  <xsl:output method="html" encoding="utf-8" indent="no"/>
  <xsl:template match="SubItem[@SID='#SubItemSID#']">
    <div class="subitem choice" id="subitem-#SubItemSID#">
      <!--{SubItemBody}-->
      <xsl:apply-templates select="Body/*[@SID]"/>
    </div>
  </xsl:template>
  <xsl:template match="SubItem[@SID='#SubItemSID#']/Body/ChoiceInteraction">
    <div class="choice-interaction" id="{@SID}">
      <xsl:for-each select="SimpleChoice">
        <label class="simple-choice">
          <input name="{../@SID}" value="{@SID}">
            <xsl:attribute name="type"><xsl:choose><xsl:when test="../@MaxChoices = 1">radio</xsl:when><xsl:otherwise>checkbox</xsl:otherwise></xsl:choose></xsl:attribute>
          </input>
          <span><xsl:value-of select="." disable-output-escaping="yes"/></span>
        </label>
      </xsl:for-each>
    </div>
  </xsl:template>
</xsl:stylesheet>
