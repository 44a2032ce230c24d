<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html"/>
  <!--Options: the sections of the print selection-->
  <xsl:variable name="Options"><Option>DTM_DevData,DTM_IDENTIFICATION</Option></xsl:variable>
  <!--DTM_DevData-->
  <xsl:template match="/">
    <html><head><title>$DTM_PRN_DevRep$</title></head><body>
      <h3>$DTM_DevData$</h3>
      <p><xsl:value-of select="//Header/Source"/></p>
      <table>
        <tr><td>$DTM_Tag$</td><td><xsl:value-of select="//Header/Tag"/></td></tr>
        <tr><td>$Date$</td><td><xsl:value-of select="concat(//Header/Date, ' ', //Header/Time)"/></td></tr>
      </table>
    </body></html>
  </xsl:template>
  <!--DTM_IDENTIFICATION-->
  <xsl:template match="/">
    <html><head><title>$DTM_PRN_DevRep$</title></head><body>
      <h3>$DTM_IDENTIFICATION$</h3>
      <table>
        <tr><th colspan="2">$Device$</th></tr>
        <tr><td>$Manufacturer$</td><td><xsl:value-of select="//Manufacturer"/></td></tr>
        <tr><td>$Dev_Type$</td><td><xsl:value-of select="//Dev_Type"/></td></tr>
        <tr><td>$Dev_ID$</td><td><xsl:value-of select="//Dev_ID"/></td></tr>
        <tr><td>$Dev_Rev$</td><td><xsl:value-of select="//Dev_Rev"/></td></tr>
        <tr><td>$HART_rev$</td><td><xsl:value-of select="//HART_rev"/></td></tr>
        <tr><td>$FW_rev$</td><td><xsl:value-of select="//FW_rev"/></td></tr>
        <tr><th colspan="2">$MeasPnt$</th></tr>
        <tr><td>$Tag$</td><td><xsl:value-of select="//DRAVEVIO.DTM500.LIBRARY.DTGIDENTIFY/Tag"/></td></tr>
        <tr><td>$Descriptor$</td><td><xsl:value-of select="//Descriptor"/></td></tr>
        <tr><td>$Date$</td><td><xsl:value-of select="//DRAVEVIO.DTM500.LIBRARY.DTGIDENTIFY/Date"/></td></tr>
      </table>
    </body></html>
  </xsl:template>
</xsl:stylesheet>
