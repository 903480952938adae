using System;
using System.Linq;
using DataSet = System.Data.DataSet;
using Data = System.Data;
using Regex = System.Text.RegularExpressions.Regex;
using RegexOptions = System.Text.RegularExpressions.RegexOptions;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Main;

/// <summary>
/// Ruft Tabellenstruktur aus der Zwischenablage ab
/// </summary>
internal static class TabularDataFromClipboardFetcher
{
    /// <summary>
    /// Handelt es sich bei der formatierten Zwischenablage um eine Tabelle?
    /// </summary>
    public static bool IsTabularDataOnClipboard {
        // Only a cheap text test: some "<tr" followed later by "</tr", case-insensitive, counts as
        // tabular; no parsing happens here.
        get
        {
            string html = Clipboard.Html.HtmlClipboardHelper.GetClipboardHtmlTextBody();
            if (string.IsNullOrWhiteSpace(html)) {
                return false;
            }
            int first = html.IndexOfNoCase("<tr");
            int last = html.IndexOfNoCase("</tr");
            return first >= 0 && last > first;
        }
    }

    /// <summary>
    /// Prefers a full table element; if there is none, wraps the span of rows in a table so pasted
    /// row fragments still parse. Returns null for empty HTML or when nothing is found.
    /// </summary>
    public static System.Data.DataTable GetTabularDataFromClipboard()
    {
        string html = Clipboard.Html.HtmlClipboardHelper.GetClipboardHtmlTextBody();
        if (string.IsNullOrWhiteSpace(html))
        {
            return null;
        }
        string htmlTable = getHtmlTable(html);
        if (!string.IsNullOrEmpty(htmlTable))
        {
            return buildTableFromHtmlTable(htmlTable);
        }
        string rows = getHtmlRows(html);
        if (!string.IsNullOrEmpty(rows))
        {
            return buildTableFromHtmlTable($"<table>{rows}</table>");
        }
        return null;
    }

    #region Sub methods

    /// <summary>
    /// Only the first table found is used; later ones are dropped.
    /// </summary>
    private static System.Data.DataTable buildTableFromHtmlTable(string html)
    {
        DataSet dataSet = convertHtmlTablesToDataSet(html);
        return dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null;
    }

    /// <summary>
    /// Retrieves a single HTML table element from given text.
    /// </summary>
    /// <param name="text">The string to search in.</param>
    /// <returns>The table string.</returns>
    private static string getHtmlTable(string text)
    {
        int first = text.IndexOfNoCase("<table");
        int last = text.IndexOfNoCase("</table");

        if (first >= 0 && last > first)
        {
            // The 8 is the length of "</table", so the cut ends just after the closing angle
            // bracket and the regex can match the whole element.
            return text.Substring(first, last - first + 8);
        }
        return null;
    }

    private static string getHtmlRows(string text)
    {
        int first = text.IndexOfNoCase("<tr");
        // Unlike getHtmlTable this takes the last closing tag, so all rows from the first to the
        // last are kept; 5 is the length of "</tr".
        int last = text.LastIndexOfNoCase("</tr");

        if (first >= 0 && last > first)
        {
            return text.Substring(first, last - first + 5);
        }
        return null;
    }

    private static System.Data.DataSet convertHtmlTablesToDataSet(string html)
    {
        DataSet dataSet = new();

        // Search for tables in the HTML
        System.Text.RegularExpressions.MatchCollection tableMatches = Regex.Matches(html ?? string.Empty,
            "<table[^>]*>(.*?)</table>",
            RegexOptions.Multiline | RegexOptions.Singleline | RegexOptions.IgnoreCase);

        // Get all tables from the HTML
        foreach (System.Text.RegularExpressions.Match tableMatch in tableMatches)
        {
            int rowCounter = 0;
            bool containsTHead = false;

            // Create a new DataTable
            System.Data.DataTable table = new System.Data.DataTable();

            // Create the relevant amount of columns for this table (use the headers if possible, otherwise name them as "Column 1", "Column 2", etc.)
            // Are there any table headings? If yes, then add them
            if (tableMatch.Value.ContainsNoCase("<th"))
            {
                containsTHead = true;

                // Get all the header cells
                System.Text.RegularExpressions.MatchCollection rowMatches = Regex.Matches(tableMatch.Value,
                "<th(?:\\s[^>]*)?>(.*?)</th>",
                RegexOptions.Multiline | RegexOptions.Singleline | RegexOptions.IgnoreCase);

                // Add a column for each header cell
                foreach (System.Text.RegularExpressions.Match rowMatch in rowMatches)
                {
                    // Every header cell gets a column; a duplicate header text (after dropping
                    // &nbsp;) gets an automatically generated name instead.
                    string columnName = rowMatch.Groups[1].ToString().Replace(@"&nbsp;", string.Empty);
                    table.Columns.Add(table.Columns.Contains(columnName) ? string.Empty : columnName);
                }
            }
            else
            {
                // Try to find the highest number of columns
                System.Collections.Generic.IEnumerable<System.Text.RegularExpressions.Match> matches = Regex.Matches(tableMatch.Value,
                    "<tr[^>]*>(.*?)</tr>",
                    RegexOptions.Multiline | RegexOptions.Singleline | RegexOptions.IgnoreCase).Cast<System.Text.RegularExpressions.Match>();
                // DefaultIfEmpty keeps Max from throwing for a table without rows; the null match
                // then counts as zero columns.
                int maxCount = matches.DefaultIfEmpty().Max(rm =>
                {
                    return Regex.Matches(rm?.Value ?? string.Empty,
                        "<td[^>]*>(.*?)</td>",
                        RegexOptions.Multiline | RegexOptions.Singleline | RegexOptions.IgnoreCase).Count;
                });

                // Add the columns by number
                for (int i = 1; i <= maxCount; ++i)
                {
                    table.Columns.Add("Column " + i);
                }
            }

            // Get all the rows and columns
            System.Text.RegularExpressions.MatchCollection m2 = Regex.Matches(tableMatch.Value,
                "<tr[^>]*>(.*?)</tr>",
                RegexOptions.Multiline | RegexOptions.Singleline | RegexOptions.IgnoreCase);

            foreach (System.Text.RegularExpressions.Match rowMatch in m2)
            {
                // Skips the first row only in header mode, assumed to hold the th cells.
                if (rowCounter > 0 || !containsTHead)
                {
                    // Add new row to the DataTable
                    System.Data.DataRow row = table.NewRow();
                    int count = 0;

                    // Get the columns in this table
                    System.Text.RegularExpressions.MatchCollection colMatches = Regex.Matches(rowMatch.Value,
                        "<td[^>]*>(.*?)</td>",
                        RegexOptions.Multiline | RegexOptions.Singleline | RegexOptions.IgnoreCase);

                    // Loop through each row, and assign the column values
                    foreach (System.Text.RegularExpressions.Match match in colMatches)
                    {
                        // Cells beyond the column count are dropped, so a row longer than the
                        // header loses its tail.
                        if (count < table.Columns.Count)
                        {
                            row[count] = Convert.ToString(match.Groups[1])?.Replace("&nbsp;", string.Empty);
                        }
                        count++;
                    }

                    // Add the data row to the table
                    table.Rows.Add(row);
                }

                rowCounter++;
            }

            // Add the table to the DataSet
            dataSet.Tables.Add(table);
        }

        return dataSet;
    }
    #endregion
}
