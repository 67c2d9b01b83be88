<?xml version="1.0" encoding="utf-8"?>
<!-- The report of a task result (Task with SpecialInfo, Description and Steps/Step/Result) for a task
     without a stylesheet of its own: the task's attributes, then per step its attributes, messages
     and data rows as tables. The results of several tasks come wrapped in one element (Tasks). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes" />

  <xsl:template match="/">
    <html>
      <head>
        <title><xsl:value-of select="(//Task)[1]/@Name" /></title>
        <style>body { font-family: sans-serif; } table { border-collapse: collapse; margin-bottom: 1em; } th, td { border: 1px solid #999; padding: 2px 6px; text-align: left; }</style>
      </head>
      <body>
        <xsl:apply-templates select="//Task" />
      </body>
    </html>
  </xsl:template>

  <xsl:template match="Task">
    <h1><xsl:value-of select="@Name" /></h1>
    <table>
      <xsl:for-each select="@*">
        <tr><th><xsl:value-of select="name()" /></th><td><xsl:value-of select="." /></td></tr>
      </xsl:for-each>
    </table>
    <xsl:if test="normalize-space(Description)">
      <p><xsl:value-of select="Description" /></p>
    </xsl:if>
    <xsl:apply-templates select="Steps/Step" />
  </xsl:template>

  <xsl:template match="Step">
    <h2><xsl:value-of select="@Name" /></h2>
    <p>
      <xsl:for-each select="@*[name() != 'Name']">
        <xsl:value-of select="name()" />: <xsl:value-of select="." /><br />
      </xsl:for-each>
    </p>
    <xsl:apply-templates select="Result" />
  </xsl:template>

  <xsl:template match="Result">
    <p>
      <b><xsl:value-of select="@Status" /></b>
      <xsl:if test="@Rating"> (<xsl:value-of select="@Rating" />)</xsl:if>
      <xsl:if test="Message">: <xsl:value-of select="Message" /></xsl:if>
    </p>
    <xsl:if test="@Type = 'Data' and *">
      <table>
        <tr>
          <xsl:for-each select="*[1]/@* | *[1]/*">
            <th><xsl:value-of select="name()" /></th>
          </xsl:for-each>
        </tr>
        <xsl:for-each select="*">
          <tr>
            <xsl:for-each select="@* | *">
              <td><xsl:value-of select="." /></td>
            </xsl:for-each>
          </tr>
        </xsl:for-each>
      </table>
    </xsl:if>
  </xsl:template>
</xsl:stylesheet>
