/*
 * Builds HTML traffic reports from queries run through an IDBLayer, fills an embedded HTML
 * template and writes the result to a file named by tick count in the application data folder.
 * Each public report method follows the same path: reload the options, fetch a data reader, fill
 * the title and date-range placeholders, append one table row per record, close the reader and the
 * connection, then insert the table and the generation time and write the file. Numbers use two
 * culture-based formats built in the constructor, and times go through the padded
 * day/hour/minute/second helpers.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Text;

namespace dotTraf {
  class Report {
    /// <summary>
    /// Source of every report's rows; each report method closes the reader it gets and then calls
    /// CloseConnection here.
    /// </summary>
    private IDBLayer m_dbLayer;
    /// <summary>
    /// HTML entity plus a trailing space, written before every extra-cost value; chosen once in the
    /// constructor from the culture's currency symbol.
    /// </summary>
    private string m_htmlCurrency;
    /// <summary>
    /// Built from a fresh CultureInfo of the current culture's name, so this and m_nfiTwoDecimal
    /// are separate writable instances, and changing the digits of one leaves the other and the
    /// current culture untouched.
    /// </summary>
    private NumberFormatInfo m_nfiNoDecimal = new CultureInfo(CultureInfo.CurrentCulture.Name).NumberFormat;
    private NumberFormatInfo m_nfiTwoDecimal = new CultureInfo(CultureInfo.CurrentCulture.Name).NumberFormat;
    /// <summary>
    /// Replaced by the result of DeSerialize at the start of every report, so MegaByteCost is read
    /// again for each report rather than once per instance.
    /// </summary>
    private Options m_options = new Options();

    /// <summary>
    /// Path of the file written by the most recent report call; null until a report has been
    /// produced.
    /// </summary>
    public string LatestPreview;

    public Report(IDBLayer DBLayer) {
      this.m_dbLayer = DBLayer;
      // With zero digits the "N" format turns 1234567 into "1,234,567" under an en-US culture;
      // with two digits it gives "1,234,567.00".
      this.m_nfiNoDecimal.NumberDecimalDigits = 0;
      this.m_nfiTwoDecimal.NumberDecimalDigits = 2;
      // Only the exact euro and dollar symbols are matched; any other symbol takes the default
      // branch and is rendered with the euro entity.
      switch (this.m_nfiTwoDecimal.CurrencySymbol) {
        case "€":
          this.m_htmlCurrency = "&#8364; ";
          break;
        case "$":
          this.m_htmlCurrency = "&#36; ";
          break;
        default:
          this.m_htmlCurrency = "&#8364; ";
          break;
      }

    }

    /// <summary>
    /// Writes a page of at most Number rows from ReportTopClients, in the order the reader returns
    /// them, and returns the file path.
    /// </summary>
    public string TopClients(decimal Number, DateTime From, DateTime To) {
      // Must run before the loop, which multiplies by m_options.MegaByteCost.
      this.m_options = this.m_options.DeSerialize();
      IDataReader Dr = this.m_dbLayer.ReportTopClients(From, To);
      // Each Replace returns a new string and changes every occurrence of its placeholder in the
      // template.
      string RawReport = Properties.Resources.report;
      RawReport = RawReport.Replace("#title#", "lorvoVia.com .Traf - Top " + Number.ToString() + " Clients Report");
      RawReport = RawReport.Replace("#report_title#", "Top " + Number.ToString() + " Clients Report");
      RawReport = RawReport.Replace("#report_subtitle#", "Order descending by total bandwidth used");
      // ToShortDateString follows the current culture, so the range text changes with the
      // machine's date settings.
      RawReport = RawReport.Replace("#report_constraints#", "Analyzing data between " + From.ToShortDateString() + " and " + To.ToShortDateString());

      string StaticTableHeaders = "<table width=\"100%\" style=\"font-size: 8pt; color: #003333; font-family: Verdana\">";
      StringBuilder ContentTable = new StringBuilder();
      ContentTable.Append(StaticTableHeaders);
      ContentTable.Append("<tr style=\"font-size: 8pt; color: #003333; font-family: Verdana; font-variant:small-caps\">");
      ContentTable.Append("<td align=\"center\" style=\"background-color: #e6e6fa\">");
      ContentTable.Append("Client Address");
      ContentTable.Append("</td>");
      ContentTable.Append("<td align=\"left\" style=\"background-color: #98fb98\">");
      ContentTable.Append("Client Name");
      ContentTable.Append("</td>");
      ContentTable.Append("<td align=\"right\" style=\"background-color:#e6e6fa\">");
      ContentTable.Append("Total requests");
      ContentTable.Append("</td>");
      ContentTable.Append("<td align=\"right\" style=\"background-color: #98fb98\">");
      ContentTable.Append("Total bandwidth (Mb)");
      ContentTable.Append("</td>");
      ContentTable.Append("<td align=\"right\" style=\"background-color:#e6e6fa\">");
      ContentTable.Append("Total Extra Cost");
      ContentTable.Append("</td>");
      ContentTable.Append("<td align=\"right\" style=\"background-color: #98fb98\">");
      ContentTable.Append("Total time ([days] hh:mm:ss)");
      ContentTable.Append("</td>");
      ContentTable.Append("</tr>");
      // Read is evaluated before the count test, so once the wanted rows are done one more row is
      // read and discarded. Number drops by one per row and the loop runs while it stays above
      // zero: 3 gives three rows, 2.5 also gives three (2.5, 1.5, 0.5), and 0 or less gives only
      // the header row.
      while (Dr.Read() && Number > 0) {
        ContentTable.Append("<tr>");
        ContentTable.Append("<td align=\"center\" style=\"background-color:#e6e6fa\">");
        // Text values from the reader are HTML-encoded so characters such as < and & show
        // literally instead of forming markup.
        ContentTable.Append(this._HtmlEncode(Dr["clientip"].ToString()));
        ContentTable.Append("</td>");
        ContentTable.Append("<td align=\"left\" style=\"background-color: #98fb98\">");
        ContentTable.Append(this._HtmlEncode(Dr["resname"].ToString()));
        ContentTable.Append("</td>");
        ContentTable.Append("<td align=\"right\" style=\"background-color:#e6e6fa\">");
        // Values go through their string form and decimal.Parse under the current culture; a
        // DBNull column yields an empty string, which decimal.Parse rejects with a
        // FormatException.
        ContentTable.Append(decimal.Parse(Dr["totreqs"].ToString()).ToString("N", this.m_nfiNoDecimal));
        ContentTable.Append("</td>");
        ContentTable.Append("<td align=\"right\" style=\"background-color: #98fb98\">");
        // For example 1536.5 is shown as "1,536.50" under an en-US culture.
        ContentTable.Append(decimal.Parse(Dr["totbytes"].ToString()).ToString("N", this.m_nfiTwoDecimal));
        ContentTable.Append("</td>");
        ContentTable.Append("<td align=\"right\" style=\"background-color:#e6e6fa\">");
        ContentTable.Append(this.m_htmlCurrency);
        // The totbytes value times MegaByteCost, shown with two decimals after the currency
        // entity: 1536.5 at a cost of 0.02 gives 30.73.
        decimal extraCost = decimal.Parse(Dr["totbytes"].ToString()) * this.m_options.MegaByteCost;
        ContentTable.Append(extraCost.ToString("N", this.m_nfiTwoDecimal));
        ContentTable.Append("</td>");
        ContentTable.Append("<td align=\"right\" style=\"background-color: #98fb98\">");
        // tottime is taken as a count of milliseconds by _ComposeTotalTimeString.
        ContentTable.Append(this._ComposeTotalTimeString(decimal.Parse(Dr["tottime"].ToString())));
        ContentTable.Append("</td>");
        ContentTable.Append("</tr>");
        Number--;
      }
      // These two calls run only when the loop ends normally; an exception while formatting a row
      // leaves the method before them.
      Dr.Close();
      this.m_dbLayer.CloseConnection();


      // ContentTable already starts with the opening table tag.
      RawReport = RawReport.Replace("#content#", ContentTable.ToString() + "</table><br/><br/>");
      // Placeholders are replaced in sequence, so the row text inserted above is also searched by
      // this Replace; the timestamp uses the current culture's format.
      RawReport = RawReport.Replace("#datetime#", DateTime.Now.ToString());

      this.LatestPreview = this._WriteTempFile(RawReport);
      return this.LatestPreview;
    }

    /// <summary>
    /// Same flow as TopClients, with ReportTopDomains as the source and a single domain column in
    /// place of the address and name columns.
    /// </summary>
    public string TopDomains(decimal Number, DateTime From, DateTime To) {
      this.m_options = this.m_options.DeSerialize();
      IDataReader Dr = this.m_dbLayer.ReportTopDomains(From, To);
      string RawReport = Properties.Resources.report;
      RawReport = RawReport.Replace("#title#", "lorvoVia.com .Traf - Top " + Number.ToString() + " Domains Report");
      RawReport = RawReport.Replace("#report_title#", "Top " + Number.ToString() + " Domains Report");
      RawReport = RawReport.Replace("#report_subtitle#", "Order descending by total bandwidth used");
      RawReport = RawReport.Replace("#report_constraints#", "Analyzing data between " + From.ToShortDateString() + " and " + To.ToShortDateString());

      string StaticTableHeaders = "<table width=\"100%\" style=\"font-size: 8pt; color: #003333; font-family: Verdana\">";
      StringBuilder ContentTable = new StringBuilder();
      ContentTable.Append(StaticTableHeaders);
      ContentTable.Append("<tr style=\"font-size: 8pt; color: #003333; font-family: Verdana; font-variant:small-caps\">");
      ContentTable.Append("<td align=\"left\" style=\"background-color: #e6e6fa\">");
      ContentTable.Append("Domain URL");
      ContentTable.Append("</td>");
      ContentTable.Append("<td align=\"right\" style=\"background-color:#98fb98\">");
      ContentTable.Append("Total requests");
      ContentTable.Append("</td>");
      ContentTable.Append("<td align=\"right\" style=\"background-color: #e6e6fa\">");
      ContentTable.Append("Total bandwidth (Mb)");
      ContentTable.Append("</td>");
      ContentTable.Append("<td align=\"right\" style=\"background-color:#98fb98\">");
      ContentTable.Append("Total Extra Cost");
      ContentTable.Append("</td>");
      ContentTable.Append("<td align=\"right\" style=\"background-color: #e6e6fa\">");
      ContentTable.Append("Total time ([days] hh:mm:ss)");
      ContentTable.Append("</td>");
      ContentTable.Append("</tr>");
      // Same countdown as TopClients: rows stop when the reader is exhausted or Number falls to
      // zero or below.
      while (Dr.Read() && Number > 0) {
        ContentTable.Append("<tr>");
        // The domain is both link target and link text; encoding also escapes double quotes, so a
        // value cannot end the href attribute early.
        ContentTable.Append("<td align=\"left\" style=\"background-color:#e6e6fa\"><a href=\"" + this._HtmlEncode(Dr["domainurl"].ToString()) + "\" target=\"_blank\">" + this._HtmlEncode(Dr["domainurl"].ToString()) + "</a></td>");
        ContentTable.Append("<td align=\"right\" style=\"background-color:#98fb98\">");
        ContentTable.Append(decimal.Parse(Dr["totreqs"].ToString()).ToString("N", this.m_nfiNoDecimal));
        ContentTable.Append("</td>");
        ContentTable.Append("<td align=\"right\" style=\"background-color: #e6e6fa\">");
        ContentTable.Append(decimal.Parse(Dr["totbytes"].ToString()).ToString("N", this.m_nfiTwoDecimal));
        ContentTable.Append("</td>");
        ContentTable.Append("<td align=\"right\" style=\"background-color:#98fb98\">");
        ContentTable.Append(this.m_htmlCurrency);
        decimal extraCost = decimal.Parse(Dr["totbytes"].ToString()) * this.m_options.MegaByteCost;
        ContentTable.Append(extraCost.ToString("N", this.m_nfiTwoDecimal));
        ContentTable.Append("</td>");
        ContentTable.Append("<td align=\"right\" style=\"background-color: #e6e6fa\">");
        ContentTable.Append(this._ComposeTotalTimeString(decimal.Parse(Dr["tottime"].ToString())));
        ContentTable.Append("</td>");
        ContentTable.Append("</tr>");
        Number--;
      }
      Dr.Close();
      this.m_dbLayer.CloseConnection();


      RawReport = RawReport.Replace("#content#", ContentTable.ToString() + "</table><br/><br/>");
      RawReport = RawReport.Replace("#datetime#", DateTime.Now.ToString());

      this.LatestPreview = this._WriteTempFile(RawReport);
      return this.LatestPreview;
    }

    /// <summary>
    /// Same flow as TopDomains, with ReportTopUsers as the source and the rfc931 column first in
    /// each row.
    /// </summary>
    public string TopUsers(decimal Number, DateTime From, DateTime To) {
      this.m_options = this.m_options.DeSerialize();
      IDataReader Dr = this.m_dbLayer.ReportTopUsers(From, To);
      string RawReport = Properties.Resources.report;
      RawReport = RawReport.Replace("#title#", "lorvoVia.com .Traf - Top " + Number.ToString() + " Users Report");
      RawReport = RawReport.Replace("#report_title#", "Top " + Number.ToString() + " Users Report");
      RawReport = RawReport.Replace("#report_subtitle#", "Order descending by total bandwidth used");
      RawReport = RawReport.Replace("#report_constraints#", "Analyzing data between " + From.ToShortDateString() + " and " + To.ToShortDateString());

      string StaticTableHeaders = "<table width=\"100%\" style=\"font-size: 8pt; color: #003333; font-family: Verdana\">";
      StringBuilder ContentTable = new StringBuilder();
      ContentTable.Append(StaticTableHeaders);
      ContentTable.Append("<tr style=\"font-size: 8pt; color: #003333; font-family: Verdana; font-variant:small-caps\">");
      ContentTable.Append("<td align=\"left\" style=\"background-color: #e6e6fa\">");
      ContentTable.Append("User");
      ContentTable.Append("</td>");
      ContentTable.Append("<td align=\"right\" style=\"background-color:#98fb98\">");
      ContentTable.Append("Total requests");
      ContentTable.Append("</td>");
      ContentTable.Append("<td align=\"right\" style=\"background-color: #e6e6fa\">");
      ContentTable.Append("Total bandwidth (Mb)");
      ContentTable.Append("</td>");
      ContentTable.Append("<td align=\"right\" style=\"background-color:#98fb98\">");
      ContentTable.Append("Total Extra Cost");
      ContentTable.Append("</td>");
      ContentTable.Append("<td align=\"right\" style=\"background-color: #e6e6fa\">");
      ContentTable.Append("Total time ([days] hh:mm:ss)");
      ContentTable.Append("</td>");
      ContentTable.Append("</tr>");
      while (Dr.Read() && Number > 0) {
        ContentTable.Append("<tr>");
        ContentTable.Append("<td align=\"left\" style=\"background-color:#e6e6fa\">");
        ContentTable.Append(this._HtmlEncode(Dr["rfc931"].ToString()));
        ContentTable.Append("</td>");
        ContentTable.Append("<td align=\"right\" style=\"background-color:#98fb98\">");
        ContentTable.Append(decimal.Parse(Dr["totreqs"].ToString()).ToString("N", this.m_nfiNoDecimal));
        ContentTable.Append("</td>");
        ContentTable.Append("<td align=\"right\" style=\"background-color: #e6e6fa\">");
        ContentTable.Append(decimal.Parse(Dr["totbytes"].ToString()).ToString("N", this.m_nfiTwoDecimal));
        ContentTable.Append("</td>");
        ContentTable.Append("<td align=\"right\" style=\"background-color:#98fb98\">");
        ContentTable.Append(this.m_htmlCurrency);
        decimal extraCost = decimal.Parse(Dr["totbytes"].ToString()) * this.m_options.MegaByteCost;
        ContentTable.Append(extraCost.ToString("N", this.m_nfiTwoDecimal));
        ContentTable.Append("</td>");
        ContentTable.Append("<td align=\"right\" style=\"background-color: #e6e6fa\">");
        ContentTable.Append(this._ComposeTotalTimeString(decimal.Parse(Dr["tottime"].ToString())));
        ContentTable.Append("</td>");
        ContentTable.Append("</tr>");
        Number--;
      }
      Dr.Close();
      this.m_dbLayer.CloseConnection();


      RawReport = RawReport.Replace("#content#", ContentTable.ToString() + "</table><br/><br/>");
      RawReport = RawReport.Replace("#datetime#", DateTime.Now.ToString());

      this.LatestPreview = this._WriteTempFile(RawReport);
      return this.LatestPreview;
    }

    /// <summary>
    /// Lists every row ReportClientDetails returns for Client in the range; unlike the top reports
    /// there is no row limit.
    /// </summary>
    public string ByClient(string Client, DateTime From, DateTime To) {
      this.m_options = this.m_options.DeSerialize();
      IDataReader Dr = this.m_dbLayer.ReportClientDetails(Client, From, To);
      string RawReport = Properties.Resources.report;
      // Client is encoded because it is placed into both the page title and the heading.
      RawReport = RawReport.Replace("#title#", "lorvoVia.com .Traf - Detailed Navigations Of " + this._HtmlEncode(Client));
      RawReport = RawReport.Replace("#report_title#", "Detailed Navigations Of " + this._HtmlEncode(Client));
      RawReport = RawReport.Replace("#report_subtitle#", "Order and grouped by Domain URL");
      RawReport = RawReport.Replace("#report_constraints#", "Analyzing data between " + From.ToShortDateString() + " and " + To.ToShortDateString());

      string StaticTableHeaders = "<table width=\"100%\" style=\"font-size: 8pt; color: #003333; font-family: Verdana\">";
      StringBuilder ContentTable = new StringBuilder();
      ContentTable.Append(StaticTableHeaders);
      ContentTable.Append("<tr style=\"font-size: 8pt; color: #003333; font-family: Verdana; font-variant:small-caps\">");
      ContentTable.Append("<td align=\"left\" style=\"background-color: #e6e6fa\">");
      ContentTable.Append("Domain URL");
      ContentTable.Append("</td>");
      ContentTable.Append("<td align=\"right\" style=\"background-color:#e6e6fa\">");
      ContentTable.Append("Total requests");
      ContentTable.Append("</td>");
      ContentTable.Append("<td align=\"right\" style=\"background-color: #98fb98\">");
      ContentTable.Append("Total bandwidth (Mb)");
      ContentTable.Append("</td>");
      ContentTable.Append("<td align=\"right\" style=\"background-color:#e6e6fa\">");
      ContentTable.Append("Total Extra Cost");
      ContentTable.Append("</td>");
      ContentTable.Append("<td align=\"right\" style=\"background-color: #98fb98\">");
      ContentTable.Append("Total time ([days] hh:mm:ss)");
      ContentTable.Append("</td>");
      ContentTable.Append("</tr>");
      // No counter here, so the table holds as many rows as the reader yields, or only the header
      // when it yields none.
      while (Dr.Read()) {
        ContentTable.Append("<tr>");
        ContentTable.Append("<td align=\"left\" style=\"background-color:#e6e6fa\">");
        ContentTable.Append(this._HtmlEncode(Dr["domainurl"].ToString()));
        ContentTable.Append("</td>");
        ContentTable.Append("<td align=\"right\" style=\"background-color:#e6e6fa\">");
        ContentTable.Append(decimal.Parse(Dr["totreqs"].ToString()).ToString("N", this.m_nfiNoDecimal));
        ContentTable.Append("</td>");
        ContentTable.Append("<td align=\"right\" style=\"background-color: #98fb98\">");
        ContentTable.Append(decimal.Parse(Dr["totbytes"].ToString()).ToString("N", this.m_nfiTwoDecimal));
        ContentTable.Append("</td>");
        ContentTable.Append("<td align=\"right\" style=\"background-color:#e6e6fa\">");
        ContentTable.Append(this.m_htmlCurrency);
        decimal extraCost = decimal.Parse(Dr["totbytes"].ToString()) * this.m_options.MegaByteCost;
        ContentTable.Append(extraCost.ToString("N", this.m_nfiTwoDecimal));
        ContentTable.Append("</td>");
        ContentTable.Append("<td align=\"right\" style=\"background-color: #98fb98\">");
        ContentTable.Append(this._ComposeTotalTimeString(decimal.Parse(Dr["tottime"].ToString())));
        ContentTable.Append("</td>");
        ContentTable.Append("</tr>");
      }
      Dr.Close();
      this.m_dbLayer.CloseConnection();


      // The builder holds only the opening tag and rows, so the closing tag is added here.
      RawReport = RawReport.Replace("#content#", ContentTable.ToString() + "</table><br/><br/>");
      RawReport = RawReport.Replace("#datetime#", DateTime.Now.ToString());

      this.LatestPreview = this._WriteTempFile(RawReport);
      return this.LatestPreview;
    }

    /// <summary>
    /// Turns a millisecond total into "[ddd] hh:mm:ss"; e.g. 90061000 ms is 1 day, 1 hour, 1 minute
    /// and 1 second, giving "[001] 01:01:01".
    /// </summary>
    private string _ComposeTotalTimeString(decimal TotalTime) {
      // The decimal goes through its string form to a double, both under the current culture,
      // before TimeSpan.FromMilliseconds builds the span.
      TimeSpan FormatTotalTime = TimeSpan.FromMilliseconds(double.Parse(TotalTime.ToString()));
      StringBuilder Result = new StringBuilder();
      Result.Append("[");
      // Days are padded to three digits but never cut, so 1200 days prints as "[1200]"; hours,
      // minutes and seconds are the parts within the day, and milliseconds are dropped.
      Result.Append(this._FormatFixedLengthStringNumber(FormatTotalTime.Days, 3));
      Result.Append("] ");
      Result.Append(this._FormatFixedLengthStringNumber(FormatTotalTime.Hours, 2));
      Result.Append(":");
      Result.Append(this._FormatFixedLengthStringNumber(FormatTotalTime.Minutes, 2));
      Result.Append(":");
      Result.Append(this._FormatFixedLengthStringNumber(FormatTotalTime.Seconds, 2));
      return Result.ToString();
    }

    /// <summary>
    /// Left-pads a number's text with zeros to FixedLength characters: 7 with length 3 gives "007",
    /// while 123 with length 2 comes back unchanged.
    /// </summary>
    private string _FormatFixedLengthStringNumber(int OriginalValue, int FixedLength) {
      StringBuilder Prefix = new StringBuilder();
      string StrOriginalValue = OriginalValue.ToString();
      // Each pass adds one zero and lowers the target by one, so the loop stops once the remaining
      // target equals the text's length.
      while (StrOriginalValue.Length < FixedLength) {
        Prefix.Append("0");
        FixedLength--;
      }
      Prefix.Append(StrOriginalValue);
      return Prefix.ToString();
    }

    private string _HtmlEncode(string Value) {
      return System.Net.WebUtility.HtmlEncode(Value);
    }

    /// <summary>
    /// Encoding.UTF8.GetBytes adds no byte order mark, so the file holds only the encoded text.
    /// </summary>
    private byte[] _GetUTF8Bytes(string Data) {
      return Encoding.UTF8.GetBytes(Data);
    }

    private string _WriteTempFile(string Content) {
      // A second call within the same tick would get the same name, and FileMode.Create then
      // overwrites the earlier file.
      string LatestPreview = Program.APP_DATAFOLDER + @"\" + DateTime.Now.Ticks.ToString() + ".html";
      FileStream TempFileStream = new FileStream(LatestPreview, FileMode.Create);
      byte[] bContent = this._GetUTF8Bytes(Content);
      TempFileStream.Write(bContent, 0, bContent.Length);
      TempFileStream.Close();
      return LatestPreview;
    }
  }
}
