<?xml version="1.0" encoding="utf-8"?>
<!-- Page template of an exam page (Pages/<page SID>/PageTemplate.xsl in a paper package).
     XsltPageDisplayView runs it on Page.xml, a Section holding each item's Item.xml data, and
     pastes the result into the body of TestingPageView_<page SID>.htm. Page.Include.xsl, written
     beside it, brings in each item's ItemTemplate.xsl. The parameters are the ones the view passes:
     the reply (PageResponse as hex of UTF-16 JSON, PageFlag as JSON with single quotes), the
     resource table and base address, the MxGraph index and the SN places; they are handed on to
     the page script in hidden fields. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:include href="Page.Include.xsl"/>
  <xsl:output method="html" encoding="utf-8" indent="no" omit-xml-declaration="yes"/>
  <xsl:param name="PageResponse"/>
  <xsl:param name="PageFlag"/>
  <xsl:param name="PageResourceBaseAddress"/>
  <xsl:param name="ResSID_ResPath_Table"/>
  <xsl:param name="MxGraph_Index_Path"/>
  <xsl:param name="SN_Place_Table"/>

  <xsl:template match="/">
    <div class="page" data-section="{Section/@SID}">
      <input type="hidden" id="PageResponse" value="{$PageResponse}"/>
      <input type="hidden" id="PageFlag" value="{$PageFlag}"/>
      <input type="hidden" id="PageResourceBaseAddress" value="{$PageResourceBaseAddress}"/>
      <input type="hidden" id="ResSID_ResPath_Table" value="{$ResSID_ResPath_Table}"/>
      <input type="hidden" id="MxGraph_Index_Path" value="{$MxGraph_Index_Path}"/>
      <input type="hidden" id="SN_Place_Table" value="{$SN_Place_Table}"/>
      <xsl:for-each select="Section/Item">
        <div class="page-item" id="page-item-{@SID}">
          <xsl:apply-templates select="."/>
        </div>
      </xsl:for-each>
    </div>
  </xsl:template>

  <!-- An item whose own template has no rule for it inside a page shows its stem. -->
  <xsl:template match="Item" priority="-1">
    <div class="item"><xsl:value-of select="Body/Head" disable-output-escaping="yes"/></div>
  </xsl:template>
</xsl:stylesheet>
