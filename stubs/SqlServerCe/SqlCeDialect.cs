// Part of the SQL Server Compact stand-in: carries SQL CE's T-SQL dialect onto SQLite. Statements are
// rewritten where SQLite's grammar differs (TOP n, OFFSET/FETCH, @@IDENTITY, IDENTITY columns,
// CONVERT/DATEADD type and part arguments, DROP INDEX table.index, N'...' literals, SET IDENTITY_INSERT,
// INFORMATION_SCHEMA views), and the T-SQL functions SQLite lacks are registered on each connection.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    internal static class SqlCeDialect
    {
        private enum Kind
        {
            Word,
            Quoted,
            String,
            Number,
            Variable,
            Symbol,
            Space
        }

        private sealed class Token
        {
            public Token(Kind kind, string text)
            {
                Kind = kind;
                Text = text;
            }

            public Kind Kind { get; }

            public string Text { get; set; }

            public bool Is(string word) => Kind == Kind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);

            public bool IsSymbol(string symbol) => Kind == Kind.Symbol && Text == symbol;
        }

        public static string ParameterName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }

            return name[0] == '@' || name[0] == ':' || name[0] == '$' ? name : "@" + name;
        }

        public static string Translate(string sql, out bool usesInformationSchema)
        {
            usesInformationSchema = false;
            if (string.IsNullOrWhiteSpace(sql))
            {
                return sql;
            }

            // SQLite keeps a given value of an INTEGER PRIMARY KEY column as it is: the switch has nothing to do.
            if (System.Text.RegularExpressions.Regex.IsMatch(sql, @"^\s*SET\s+IDENTITY_INSERT\s", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                return "SELECT 0";
            }

            var tokens = Tokenize(sql);
            usesInformationSchema = RewriteInformationSchema(tokens);
            RewriteSimple(tokens);
            RewriteTypeArguments(tokens);
            RewriteDropIndex(tokens);
            RewriteCreateTable(tokens);
            RewriteDefaults(tokens);
            RewriteOffsetFetch(tokens);
            RewriteTop(tokens);

            var builder = new StringBuilder(sql.Length + 16);
            foreach (var token in tokens)
            {
                builder.Append(token.Text);
            }

            return builder.ToString();
        }

        private static List<Token> Tokenize(string sql)
        {
            var tokens = new List<Token>();
            var i = 0;
            while (i < sql.Length)
            {
                var c = sql[i];
                var start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < sql.Length && char.IsWhiteSpace(sql[i])) i++;
                    tokens.Add(new Token(Kind.Space, sql.Substring(start, i - start)));
                }
                else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    tokens.Add(new Token(Kind.Space, sql.Substring(start, i - start)));
                }
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    var end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? sql.Length : end + 2;
                    tokens.Add(new Token(Kind.Space, sql.Substring(start, i - start)));
                }
                else if (c == '\'' || c == '"' || c == '[')
                {
                    var close = c == '[' ? ']' : c;
                    i++;
                    while (i < sql.Length)
                    {
                        if (sql[i] == close)
                        {
                            if (i + 1 < sql.Length && sql[i + 1] == close)
                            {
                                i += 2;
                                continue;
                            }

                            i++;
                            break;
                        }

                        i++;
                    }

                    tokens.Add(new Token(c == '\'' ? Kind.String : Kind.Quoted, sql.Substring(start, i - start)));
                }
                else if (c == '@' || c == ':' || c == '$')
                {
                    i++;
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@')) i++;
                    tokens.Add(new Token(i - start > 1 ? Kind.Variable : Kind.Symbol, sql.Substring(start, i - start)));
                }
                else if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '$')) i++;
                    tokens.Add(new Token(Kind.Word, sql.Substring(start, i - start)));
                }
                else if (char.IsDigit(c))
                {
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '.')) i++;
                    tokens.Add(new Token(Kind.Number, sql.Substring(start, i - start)));
                }
                else
                {
                    i++;
                    tokens.Add(new Token(Kind.Symbol, c.ToString()));
                }
            }

            return tokens;
        }

        private static int Next(List<Token> tokens, int index)
        {
            for (var i = index + 1; i < tokens.Count; i++)
            {
                if (tokens[i].Kind != Kind.Space)
                {
                    return i;
                }
            }

            return -1;
        }

        private static int Previous(List<Token> tokens, int index)
        {
            for (var i = index - 1; i >= 0; i--)
            {
                if (tokens[i].Kind != Kind.Space)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>The index of the parenthesis closing the one at <paramref name="open"/>.</summary>
        private static int Closing(List<Token> tokens, int open)
        {
            var depth = 0;
            for (var i = open; i < tokens.Count; i++)
            {
                if (tokens[i].IsSymbol("("))
                {
                    depth++;
                }
                else if (tokens[i].IsSymbol(")") && --depth == 0)
                {
                    return i;
                }
            }

            return tokens.Count - 1;
        }

        private static void Remove(List<Token> tokens, int from, int to)
        {
            for (var i = from; i <= to; i++)
            {
                tokens[i].Text = string.Empty;
            }
        }

        /// <summary>INFORMATION_SCHEMA.X becomes the per-connection view [INFORMATION_SCHEMA_X].</summary>
        private static bool RewriteInformationSchema(List<Token> tokens)
        {
            var found = false;
            for (var i = 0; i < tokens.Count; i++)
            {
                if ((tokens[i].Is("INFORMATION_SCHEMA") || tokens[i].Text.Equals("[INFORMATION_SCHEMA]", StringComparison.OrdinalIgnoreCase))
                    && i + 2 < tokens.Count && tokens[i + 1].IsSymbol(".") && (tokens[i + 2].Kind == Kind.Word || tokens[i + 2].Kind == Kind.Quoted))
                {
                    var name = tokens[i + 2].Text.Trim('[', ']', '"').ToUpperInvariant();
                    tokens[i].Text = "[INFORMATION_SCHEMA_" + name + "]";
                    Remove(tokens, i + 1, i + 2);
                    found = true;
                }
            }

            return found;
        }

        /// <summary>@@IDENTITY, SCOPE_IDENTITY(), GETDATE(), ISNULL(, LEN( and N'...' literals.</summary>
        private static void RewriteSimple(List<Token> tokens)
        {
            for (var i = 0; i < tokens.Count; i++)
            {
                var token = tokens[i];
                var next = Next(tokens, i);
                if (token.Kind == Kind.Variable && string.Equals(token.Text, "@@IDENTITY", StringComparison.OrdinalIgnoreCase))
                {
                    token.Text = "last_insert_rowid()";
                }
                else if (token.Is("SCOPE_IDENTITY") && next >= 0 && tokens[next].IsSymbol("("))
                {
                    token.Text = "last_insert_rowid";
                }
                else if ((token.Is("GETDATE") || token.Is("GETUTCDATE")) && next >= 0 && tokens[next].IsSymbol("(") && Next(tokens, next) is var close && close >= 0 && tokens[close].IsSymbol(")"))
                {
                    // SQLite's own clock, so that defaults work in any program that opens the file.
                    token.Text = token.Is("GETDATE") ? "(strftime('%Y-%m-%d %H:%M:%f','now','localtime'))" : "(strftime('%Y-%m-%d %H:%M:%f','now'))";
                    Remove(tokens, next, close);
                }
                else if (token.Is("ISNULL") && next >= 0 && tokens[next].IsSymbol("("))
                {
                    token.Text = "IFNULL";
                }
                else if (token.Is("LEN") && next >= 0 && tokens[next].IsSymbol("("))
                {
                    token.Text = "SQLCE_LEN";
                }
                else if ((token.Is("N") || token.Is("n")) && i + 1 < tokens.Count && tokens[i + 1].Kind == Kind.String)
                {
                    token.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// CONVERT(type, value[, style]), DATEADD(part, n, date), DATEDIFF(part, a, b) and
        /// DATEPART(part, date) take a type or part as first argument, which SQLite would read as a
        /// column name: it becomes a string for the registered functions.
        /// </summary>
        private static void RewriteTypeArguments(List<Token> tokens)
        {
            for (var i = 0; i < tokens.Count; i++)
            {
                if (!(tokens[i].Is("CONVERT") || tokens[i].Is("DATEADD") || tokens[i].Is("DATEDIFF") || tokens[i].Is("DATEPART")))
                {
                    continue;
                }

                var open = Next(tokens, i);
                if (open < 0 || !tokens[open].IsSymbol("("))
                {
                    continue;
                }

                var depth = 0;
                var text = new StringBuilder();
                for (var j = open + 1; j < tokens.Count; j++)
                {
                    if (tokens[j].IsSymbol("(")) depth++;
                    if (tokens[j].IsSymbol(")")) depth--;
                    if (depth < 0 || (depth == 0 && tokens[j].IsSymbol(",")))
                    {
                        tokens[open + 1].Text = "'" + text.ToString().Trim().Replace("'", "''") + "'";
                        Remove(tokens, open + 2, j - 1);
                        break;
                    }

                    text.Append(tokens[j].Text);
                }

                tokens[i].Text = "SQLCE_" + tokens[i].Text.ToUpperInvariant();
            }
        }

        /// <summary>DEFAULT GETDATE() needs parentheses around the call in SQLite.</summary>
        private static void RewriteDefaults(List<Token> tokens)
        {
            for (var i = 0; i < tokens.Count; i++)
            {
                var word = Next(tokens, i);
                var open = word < 0 ? -1 : Next(tokens, word);
                if (tokens[i].Is("DEFAULT") && word >= 0 && tokens[word].Kind == Kind.Word && open >= 0 && tokens[open].IsSymbol("("))
                {
                    tokens[word].Text = "(" + tokens[word].Text;
                    tokens[Closing(tokens, open)].Text += ")";
                }
            }
        }

        /// <summary>SQL CE's DROP INDEX [table].[index] is DROP INDEX [index] in SQLite.</summary>
        private static void RewriteDropIndex(List<Token> tokens)
        {
            for (var i = 0; i < tokens.Count; i++)
            {
                if (!tokens[i].Is("DROP"))
                {
                    continue;
                }

                var index = Next(tokens, i);
                if (index < 0 || !tokens[index].Is("INDEX"))
                {
                    continue;
                }

                var table = Next(tokens, index);
                var dot = table < 0 ? -1 : Next(tokens, table);
                if (dot >= 0 && tokens[dot].IsSymbol("."))
                {
                    Remove(tokens, table, dot);
                }
            }
        }

        /// <summary>
        /// In CREATE TABLE, a column with IDENTITY becomes SQLite's INTEGER PRIMARY KEY
        /// AUTOINCREMENT (a separate PRIMARY KEY constraint on it is dropped), and text columns
        /// compare without case, as in SQL CE's default collation.
        /// </summary>
        private static void RewriteCreateTable(List<Token> tokens)
        {
            for (var i = 0; i < tokens.Count; i++)
            {
                if (!tokens[i].Is("CREATE"))
                {
                    continue;
                }

                var table = Next(tokens, i);
                if (table < 0 || !tokens[table].Is("TABLE"))
                {
                    continue;
                }

                var open = table;
                while (open >= 0 && open < tokens.Count && !tokens[open].IsSymbol("("))
                {
                    open++;
                }

                if (open >= tokens.Count)
                {
                    return;
                }

                var close = Closing(tokens, open);
                var items = new List<(int From, int To)>();
                var depth = 0;
                var itemStart = open + 1;
                for (var j = open + 1; j < close; j++)
                {
                    if (tokens[j].IsSymbol("(")) depth++;
                    if (tokens[j].IsSymbol(")")) depth--;
                    if (depth == 0 && tokens[j].IsSymbol(","))
                    {
                        items.Add((itemStart, j - 1));
                        itemStart = j + 1;
                    }
                }

                items.Add((itemStart, close - 1));

                string identityColumn = null;
                foreach (var (from, to) in items)
                {
                    var name = Next(tokens, from - 1);
                    if (name < 0 || name > to || tokens[name].Is("CONSTRAINT") || tokens[name].Is("PRIMARY") || tokens[name].Is("UNIQUE") || tokens[name].Is("FOREIGN") || tokens[name].Is("CHECK"))
                    {
                        continue;
                    }

                    var type = Next(tokens, name);
                    if (type < 0 || type > to)
                    {
                        continue;
                    }

                    var identity = -1;
                    var hasCollate = false;
                    for (var j = type; j <= to; j++)
                    {
                        if (tokens[j].Is("IDENTITY")) identity = j;
                        if (tokens[j].Is("COLLATE")) hasCollate = true;
                    }

                    if (identity >= 0)
                    {
                        identityColumn = tokens[name].Text.Trim('[', ']', '"');
                        var afterType = Next(tokens, type);
                        var typeEnd = afterType >= 0 && afterType <= to && tokens[afterType].IsSymbol("(") ? Closing(tokens, afterType) : type;
                        tokens[type].Text = "INTEGER";
                        Remove(tokens, type + 1, typeEnd);
                        var identityArgs = Next(tokens, identity);
                        Remove(tokens, identity, identityArgs >= 0 && identityArgs <= to && tokens[identityArgs].IsSymbol("(") ? Closing(tokens, identityArgs) : identity);
                        for (var j = type; j <= to; j++)
                        {
                            var key = Next(tokens, j);
                            if (tokens[j].Is("PRIMARY") && key >= 0 && tokens[key].Is("KEY"))
                            {
                                Remove(tokens, j, key);
                            }
                        }

                        tokens[to].Text += " PRIMARY KEY AUTOINCREMENT";
                    }
                    else if (!hasCollate && (tokens[type].Is("NVARCHAR") || tokens[type].Is("NCHAR") || tokens[type].Is("NTEXT") || tokens[type].Is("VARCHAR") || tokens[type].Is("CHAR") || tokens[type].Is("TEXT")))
                    {
                        var afterType = Next(tokens, type);
                        var typeEnd = afterType >= 0 && afterType <= to && tokens[afterType].IsSymbol("(") ? Closing(tokens, afterType) : type;
                        tokens[typeEnd].Text += " COLLATE NOCASE";
                    }
                }

                if (identityColumn == null)
                {
                    continue;
                }

                for (var k = 0; k < items.Count; k++)
                {
                    var (from, to) = items[k];
                    var first = Next(tokens, from - 1);
                    var primary = first;
                    if (first >= 0 && tokens[first].Is("CONSTRAINT"))
                    {
                        primary = Next(tokens, Next(tokens, first));
                    }

                    if (primary < 0 || primary > to || !tokens[primary].Is("PRIMARY"))
                    {
                        continue;
                    }

                    var columns = new StringBuilder();
                    for (var j = Next(tokens, Next(tokens, primary)); j >= 0 && j <= to; j++)
                    {
                        if (tokens[j].Kind == Kind.Word || tokens[j].Kind == Kind.Quoted)
                        {
                            columns.Append(tokens[j].Text.Trim('[', ']', '"')).Append(',');
                        }
                    }

                    if (string.Equals(columns.ToString().TrimEnd(','), identityColumn, StringComparison.OrdinalIgnoreCase))
                    {
                        // The comma before the constraint goes along with it.
                        Remove(tokens, from - 1, to);
                    }
                }
            }
        }

        /// <summary>OFFSET n ROWS FETCH NEXT m ROWS ONLY becomes LIMIT m OFFSET n.</summary>
        private static void RewriteOffsetFetch(List<Token> tokens)
        {
            for (var i = 0; i < tokens.Count; i++)
            {
                if (!tokens[i].Is("OFFSET"))
                {
                    continue;
                }

                var count = Next(tokens, i);
                var rows = count < 0 ? -1 : Next(tokens, count);
                if (rows < 0 || !(tokens[rows].Is("ROWS") || tokens[rows].Is("ROW")))
                {
                    continue;
                }

                var fetch = Next(tokens, rows);
                if (fetch >= 0 && tokens[fetch].Is("FETCH"))
                {
                    var nextWord = Next(tokens, fetch);
                    var limit = Next(tokens, nextWord);
                    var rows2 = Next(tokens, limit);
                    var only = Next(tokens, rows2);
                    tokens[i].Text = "LIMIT " + tokens[limit].Text + " OFFSET " + tokens[count].Text;
                    Remove(tokens, count, only);
                }
                else
                {
                    tokens[i].Text = "LIMIT -1 OFFSET " + tokens[count].Text;
                    Remove(tokens, count, rows);
                }
            }
        }

        /// <summary>
        /// SELECT [DISTINCT] TOP n / TOP (n) becomes a LIMIT n at the end of that SELECT: before
        /// the parenthesis that closes a subquery, or at the end of the statement.
        /// </summary>
        private static void RewriteTop(List<Token> tokens)
        {
            for (var i = 0; i < tokens.Count; i++)
            {
                if (!tokens[i].Is("SELECT"))
                {
                    continue;
                }

                var top = Next(tokens, i);
                if (top >= 0 && (tokens[top].Is("DISTINCT") || tokens[top].Is("ALL")))
                {
                    top = Next(tokens, top);
                }

                if (top < 0 || !tokens[top].Is("TOP"))
                {
                    continue;
                }

                var count = Next(tokens, top);
                if (count < 0)
                {
                    continue;
                }

                string limit;
                int end;
                if (tokens[count].IsSymbol("("))
                {
                    end = Closing(tokens, count);
                    var text = new StringBuilder();
                    for (var j = count + 1; j < end; j++) text.Append(tokens[j].Text);
                    limit = text.ToString().Trim();
                }
                else
                {
                    end = count;
                    limit = tokens[count].Text;
                }

                var percent = Next(tokens, end);
                if (percent >= 0 && tokens[percent].Is("PERCENT"))
                {
                    continue;
                }

                Remove(tokens, top, end);

                var depth = 0;
                var insertAt = tokens.Count;
                for (var j = end + 1; j < tokens.Count; j++)
                {
                    if (tokens[j].IsSymbol("(")) depth++;
                    if (tokens[j].IsSymbol(")") && --depth < 0 || depth == 0 && tokens[j].IsSymbol(";"))
                    {
                        insertAt = j;
                        break;
                    }
                }

                var clause = " LIMIT " + limit + " ";
                if (insertAt == tokens.Count)
                {
                    tokens.Add(new Token(Kind.Space, clause));
                }
                else
                {
                    tokens.Insert(insertAt, new Token(Kind.Space, clause));
                }
            }
        }

        /// <summary>The SQL CE INFORMATION_SCHEMA views the callers read, over SQLite's catalog.</summary>
        public const string InformationSchemaViews = @"
CREATE TEMP VIEW IF NOT EXISTS [INFORMATION_SCHEMA_TABLES] AS
  SELECT NULL AS TABLE_CATALOG, NULL AS TABLE_SCHEMA, m.name AS TABLE_NAME, CASE m.type WHEN 'view' THEN 'VIEW' ELSE 'TABLE' END AS TABLE_TYPE
  FROM main.sqlite_master m WHERE m.type IN ('table', 'view') AND m.name NOT LIKE 'sqlite\_%' ESCAPE '\';
CREATE TEMP VIEW IF NOT EXISTS [INFORMATION_SCHEMA_COLUMNS] AS
  SELECT NULL AS TABLE_CATALOG, NULL AS TABLE_SCHEMA, m.name AS TABLE_NAME, c.name AS COLUMN_NAME, c.cid + 1 AS ORDINAL_POSITION,
         c.dflt_value AS COLUMN_DEFAULT, CASE WHEN c.[notnull] = 0 AND c.pk = 0 THEN 'YES' ELSE 'NO' END AS IS_NULLABLE, lower(c.type) AS DATA_TYPE
  FROM main.sqlite_master m JOIN pragma_table_info(m.name) c WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite\_%' ESCAPE '\';
CREATE TEMP VIEW IF NOT EXISTS [INFORMATION_SCHEMA_INDEXES] AS
  SELECT NULL AS TABLE_CATALOG, NULL AS TABLE_SCHEMA, m.name AS TABLE_NAME, l.name AS INDEX_NAME, CASE l.origin WHEN 'pk' THEN 1 ELSE 0 END AS PRIMARY_KEY,
         l.[unique] AS [UNIQUE], i.name AS COLUMN_NAME, i.seqno + 1 AS ORDINAL_POSITION
  FROM main.sqlite_master m JOIN pragma_index_list(m.name) l JOIN pragma_index_info(l.name) i WHERE m.type = 'table';
CREATE TEMP VIEW IF NOT EXISTS [INFORMATION_SCHEMA_TABLE_CONSTRAINTS] AS
  SELECT NULL AS CONSTRAINT_CATALOG, NULL AS CONSTRAINT_SCHEMA, l.name AS CONSTRAINT_NAME, m.name AS TABLE_NAME,
         CASE l.origin WHEN 'pk' THEN 'PRIMARY KEY' ELSE 'UNIQUE' END AS CONSTRAINT_TYPE
  FROM main.sqlite_master m JOIN pragma_index_list(m.name) l WHERE m.type = 'table' AND l.origin IN ('pk', 'u')
  UNION ALL
  SELECT NULL, NULL, 'FK_' || m.name || '_' || f.id, m.name, 'FOREIGN KEY'
  FROM main.sqlite_master m JOIN pragma_foreign_key_list(m.name) f WHERE m.type = 'table' AND f.seq = 0;
CREATE TEMP VIEW IF NOT EXISTS [INFORMATION_SCHEMA_REFERENTIAL_CONSTRAINTS] AS
  SELECT NULL AS CONSTRAINT_CATALOG, NULL AS CONSTRAINT_SCHEMA, 'FK_' || m.name || '_' || f.id AS CONSTRAINT_NAME, m.name AS CONSTRAINT_TABLE_NAME,
         f.[table] AS UNIQUE_CONSTRAINT_TABLE_NAME, f.on_update AS UPDATE_RULE, f.on_delete AS DELETE_RULE
  FROM main.sqlite_master m JOIN pragma_foreign_key_list(m.name) f WHERE m.type = 'table' AND f.seq = 0;
";

        /// <summary>The T-SQL functions that SQLite does not have, as SQL CE computes them.</summary>
        public static void RegisterFunctions(SqliteConnection connection)
        {
            connection.CreateFunction("GETDATE", () => DateTime.Now.ToString(SqlCeTypes.DateTimeFormat, CultureInfo.InvariantCulture), false);
            connection.CreateFunction("GETUTCDATE", () => DateTime.UtcNow.ToString(SqlCeTypes.DateTimeFormat, CultureInfo.InvariantCulture), false);
            connection.CreateFunction("NEWID", () => Guid.NewGuid().ToByteArray(), false);
            connection.CreateFunction("SQLCE_LEN", (object value) => value == null || value is DBNull ? (object)DBNull.Value : System.Convert.ToString(value, CultureInfo.InvariantCulture).TrimEnd(' ').Length, true);
            connection.CreateFunction("CHARINDEX", (string find, string text) => CharIndex(find, text, 1), true);
            connection.CreateFunction("CHARINDEX", (string find, string text, long start) => CharIndex(find, text, start), true);
            connection.CreateFunction("SQLCE_CONVERT", (string type, object value) => ConvertTo(type, value), true);
            connection.CreateFunction("SQLCE_CONVERT", (string type, object value, long style) => ConvertTo(type, value), true);
            connection.CreateFunction("SQLCE_DATEADD", (string part, long number, object date) => DateAdd(part, number, date), true);
            connection.CreateFunction("SQLCE_DATEDIFF", (string part, object start, object end) => DateDiff(part, start, end), true);
            connection.CreateFunction("SQLCE_DATEPART", (string part, object date) => DatePart(part, date), true);
        }

        private static object CharIndex(string find, string text, long start)
        {
            if (find == null || text == null)
            {
                return DBNull.Value;
            }

            var from = (int)Math.Max(0, start - 1);
            return from > text.Length ? 0 : text.IndexOf(find, from, StringComparison.OrdinalIgnoreCase) + 1;
        }

        private static object ConvertTo(string type, object value)
        {
            if (value == null || value is DBNull)
            {
                return DBNull.Value;
            }

            var clr = SqlCeTypes.ColumnType(type);
            if (clr == typeof(DateTime))
            {
                return ToDate(value).ToString(SqlCeTypes.DateTimeFormat, CultureInfo.InvariantCulture);
            }

            if (clr == null || clr == typeof(byte[]))
            {
                return value;
            }

            if (clr == typeof(string) && value is string)
            {
                return value;
            }

            return SqlCeTypes.ToStorage(SqlCeTypes.FromStorage(value, clr), DbType.Object);
        }

        /// <summary>
        /// SQL CE's date literals: ISO date-time ('2024-03-05T07:08:09.012'), the compact date
        /// ('20240305'), a time alone ('07:08:09', on 1900-01-01) or any invariant date.
        /// </summary>
        private static DateTime ToDate(object value)
        {
            if (!(value is string text))
            {
                return (DateTime)SqlCeTypes.FromStorage(value, typeof(DateTime));
            }

            text = text.Trim();
            if (DateTime.TryParseExact(text, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
            {
                return date;
            }

            if (TimeSpan.TryParseExact(text, new[] { @"hh\:mm\:ss", @"hh\:mm\:ss\.fff", @"hh\:mm" }, CultureInfo.InvariantCulture, out var time))
            {
                return new DateTime(1900, 1, 1).Add(time);
            }

            return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces);
        }

        private static object DateAdd(string part, long number, object date)
        {
            if (date == null || date is DBNull)
            {
                return DBNull.Value;
            }

            var value = ToDate(date);
            switch (part.ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": value = value.AddYears((int)number); break;
                case "quarter": case "qq": case "q": value = value.AddMonths((int)number * 3); break;
                case "month": case "mm": case "m": value = value.AddMonths((int)number); break;
                case "week": case "wk": case "ww": value = value.AddDays(number * 7); break;
                case "hour": case "hh": value = value.AddHours(number); break;
                case "minute": case "mi": case "n": value = value.AddMinutes(number); break;
                case "second": case "ss": case "s": value = value.AddSeconds(number); break;
                case "millisecond": case "ms": value = value.AddMilliseconds(number); break;
                default: value = value.AddDays(number); break;
            }

            return value.ToString(SqlCeTypes.DateTimeFormat, CultureInfo.InvariantCulture);
        }

        private static object DateDiff(string part, object start, object end)
        {
            if (start == null || start is DBNull || end == null || end is DBNull)
            {
                return DBNull.Value;
            }

            var a = ToDate(start);
            var b = ToDate(end);
            switch (part.ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return (long)(b.Year - a.Year);
                case "month": case "mm": case "m": return (long)((b.Year - a.Year) * 12 + b.Month - a.Month);
                case "hour": case "hh": return (long)Math.Floor((b - a).TotalHours);
                case "minute": case "mi": case "n": return (long)Math.Floor((b - a).TotalMinutes);
                case "second": case "ss": case "s": return (long)Math.Floor((b - a).TotalSeconds);
                case "millisecond": case "ms": return (long)(b - a).TotalMilliseconds;
                default: return (long)(b.Date - a.Date).TotalDays;
            }
        }

        private static object DatePart(string part, object date)
        {
            if (date == null || date is DBNull)
            {
                return DBNull.Value;
            }

            var value = ToDate(date);
            switch (part.ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return (long)value.Year;
                case "month": case "mm": case "m": return (long)value.Month;
                case "hour": case "hh": return (long)value.Hour;
                case "minute": case "mi": case "n": return (long)value.Minute;
                case "second": case "ss": case "s": return (long)value.Second;
                case "dayofyear": case "dy": case "y": return (long)value.DayOfYear;
                case "weekday": case "dw": return (long)value.DayOfWeek + 1;
                default: return (long)value.Day;
            }
        }
    }
}
