<?xml version="1.0" encoding="utf-8"?>
<!-- Сертификат (XML из ConvertCertToXMLString) в HTML: каждый элемент - строка таблицы "имя - значение",
     вложенные элементы - вложенная таблица, атрибуты - строки перед дочерними элементами. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>

  <xsl:template match="/">
    <html>
      <head>
        <title>Сертификат</title>
      </head>
      <body style="font-family: Arial, sans-serif; font-size: 10pt;">
        <h3>Сертификат ключа проверки электронной подписи</h3>
        <xsl:apply-templates select="*"/>
      </body>
    </html>
  </xsl:template>

  <xsl:template match="*">
    <table border="1" cellpadding="3" cellspacing="0" style="border-collapse: collapse;">
      <xsl:for-each select="@*">
        <tr>
          <th align="left" valign="top"><xsl:value-of select="name()"/></th>
          <td><xsl:value-of select="."/></td>
        </tr>
      </xsl:for-each>
      <xsl:for-each select="*">
        <tr>
          <th align="left" valign="top"><xsl:value-of select="name()"/></th>
          <td>
            <xsl:choose>
              <xsl:when test="* or @*"><xsl:apply-templates select="."/></xsl:when>
              <xsl:otherwise><xsl:value-of select="."/></xsl:otherwise>
            </xsl:choose>
          </td>
        </tr>
      </xsl:for-each>
      <xsl:if test="not(*) and not(@*)">
        <tr>
          <th align="left" valign="top"><xsl:value-of select="name()"/></th>
          <td><xsl:value-of select="."/></td>
        </tr>
      </xsl:if>
    </table>
  </xsl:template>
</xsl:stylesheet>
