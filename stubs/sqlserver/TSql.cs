// Loopback stand-in for SQL Server: splits T-SQL batches into statements and rewrites T-SQL forms into PostgreSQL.
using System.Text;

namespace SqlServerStandIn;

enum TokenKind { Word, Ident, Str, Num, Var, SysVar, Op, Hex }

sealed record Tok(TokenKind Kind, string Text)
{
    public string Lower => Text.ToLowerInvariant();
    public bool Is(string w) => Kind == TokenKind.Word && string.Equals(Text, w, StringComparison.OrdinalIgnoreCase);
    public bool IsOp(string o) => Kind == TokenKind.Op && Text == o;
    public bool IsName => Kind is TokenKind.Word or TokenKind.Ident;
}

static class TSql
{
    public static List<Tok> Tokenize(string s)
    {
        var t = new List<Tok>(); int i = 0, n = s.Length;
        while (i < n)
        {
            char c = s[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && s[i + 1] == '*')
            {
                int depth = 0;
                do { if (s[i] == '/' && i + 1 < n && s[i + 1] == '*') { depth++; i += 2; } else if (s[i] == '*' && i + 1 < n && s[i + 1] == '/') { depth--; i += 2; } else i++; }
                while (i < n && depth > 0);
                continue;
            }
            if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
            if (c == '\'' || c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : c; var sb = new StringBuilder(); i++;
                while (i < n) { if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; } sb.Append(s[i++]); }
                t.Add(new Tok(c == '\'' ? TokenKind.Str : TokenKind.Ident, sb.ToString())); continue;
            }
            if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
            {
                int b = i += 2; while (i < n && Uri.IsHexDigit(s[i])) i++;
                t.Add(new Tok(TokenKind.Hex, s[b..i])); continue;
            }
            if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
            {
                int b = i; while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] is '+' or '-')) { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
                t.Add(new Tok(TokenKind.Num, s[b..i])); continue;
            }
            if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
            {
                int b = i; i++;
                while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] is '_' or '#' or '$' or '@')) i++;
                var w = s[b..i];
                t.Add(new Tok(w.StartsWith("@@") ? TokenKind.SysVar : w[0] == '@' ? TokenKind.Var : w[0] == '#' ? TokenKind.Ident : TokenKind.Word, w)); continue;
            }
            var two = i + 1 < n ? s.Substring(i, 2) : "";
            if (two is "<=" or ">=" or "<>" or "!=" or "!<" or "!>" or "||" or "+=" or "-=") { t.Add(new Tok(TokenKind.Op, two)); i += 2; continue; }
            t.Add(new Tok(TokenKind.Op, c.ToString())); i++;
        }
        return t;
    }

    public static readonly HashSet<string> Starts = new(StringComparer.OrdinalIgnoreCase)
    {
        "select", "insert", "update", "delete", "create", "alter", "drop", "declare", "set", "if", "else", "begin", "end", "commit",
        "rollback", "save", "exec", "execute", "use", "truncate", "print", "with", "merge", "grant", "revoke", "deny", "return",
        "while", "go", "raiserror", "throw", "dbcc", "backup", "restore", "waitfor", "checkpoint", "reconfigure"
    };

    /// <summary>Splits a batch into statements; IF heads, ELSE, block BEGIN and END stand as statements of their own.</summary>
    public static List<List<Tok>> Split(List<Tok> t)
    {
        var res = new List<List<Tok>>(); var cur = new List<Tok>();
        int depth = 0, caseDepth = 0;
        void Flush() { if (cur.Count > 0) res.Add(cur); cur = new List<Tok>(); }
        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i];
            if (k.IsOp("(")) depth++;
            else if (k.IsOp(")")) depth--;
            else if (k.IsOp(";") && depth == 0 && caseDepth == 0) { Flush(); continue; }
            else if (k.Is("case")) caseDepth++;
            else if (k.Is("end") && caseDepth > 0) { caseDepth--; cur.Add(k); continue; }
            if (depth == 0 && caseDepth == 0 && k.Kind == TokenKind.Word && Starts.Contains(k.Text))
            {
                var prev = cur.Count > 0 ? cur[^1] : null; var next = i + 1 < t.Count ? t[i + 1] : null;
                if (cur.Count > 0 && NewStatement(k, cur, prev, next, i + 2 < t.Count ? t[i + 2] : null)) Flush();
                if (cur.Count == 0)
                {
                    // A GO word is silently skipped here, unlike SQL Server itself, which rejects
                    // GO as a syntax error because only client tools treat it as a batch
                    // separator.
                    if (k.Is("go")) continue;
                    if (k.Is("else") || k.Is("end") || (k.Is("begin") && !(next != null && (next.Is("tran") || next.Is("transaction") || next.Is("distributed")))))
                    {
                        cur.Add(k);
                        if (next != null && (next.Is("try") || next.Is("catch"))) cur.Add(t[++i]);
                        Flush(); continue;
                    }
                }
            }
            cur.Add(k);
        }
        Flush();
        return res;
    }

    static bool NewStatement(Tok k, List<Tok> cur, Tok prev, Tok next, Tok next2)
    {
        string first = cur[0].Lower, l = k.Lower;
        if (l == "with" && !(next2 != null && (next2.Is("as") || next2.IsOp("(")))) return false;
        if (first == "if") return true;
        if (l is "else" or "end" or "go") return true;
        if (first is "create" or "alter" && cur.Take(4).Any(x => x.Is("proc") || x.Is("procedure") || x.Is("function") || x.Is("trigger") || x.Is("view"))) return false;
        if (prev != null && prev.Kind == TokenKind.Word && prev.Lower is "union" or "all" or "except" or "intersect" or "for" or "distributed") return false;
        if (prev != null && prev.Is("on") && l is "delete" or "update") return false;
        if (l == "if" && prev != null && prev.Kind == TokenKind.Word && prev.Lower is "drop" or "table" or "view" or "procedure" or "proc" or "function" or "index" or "database"
            or "trigger" or "schema" or "type" or "column" or "constraint" or "sequence" or "exists" or "not") return false;
        if (l == "set" && prev != null && (prev.Is("delete") || prev.Is("update"))) return false;
        switch (first)
        {
            case "update": return l != "set";
            case "alter":
                if (l is "drop" or "alter") return next != null && next.Lower is "table" or "view" or "procedure" or "proc" or "function" or "index" or "database" or "trigger" or "schema" or "type" or "sequence" or "user" or "role" or "login";
                if (l == "set") return !(cur.Count > 1 && cur[1].Is("database")) && next?.IsOp("(") != true;
                return l != "with";
            case "create": return l != "with";
            case "insert": return !(l is "select" or "with" or "exec" or "execute") || AtDepth0(cur, "values");
            case "with": return !(l is "select" or "insert" or "update" or "delete" or "merge") || cur.Skip(1).Any(x => x.Lower is "select" or "insert" or "update" or "delete" && AtDepth0(cur, x.Lower));
            case "grant": case "revoke": case "deny": case "merge": return false;
        }
        return true;
    }

    static bool AtDepth0(List<Tok> toks, string word)
    {
        int d = 0;
        foreach (var x in toks) { if (x.IsOp("(")) d++; else if (x.IsOp(")")) d--; else if (d == 0 && x.Is(word)) return true; }
        return false;
    }

    public static int Match(List<Tok> t, int open)
    {
        for (int d = 0, i = open; i < t.Count; i++) { if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")") && --d == 0) return i; }
        return t.Count - 1;
    }

    /// <summary>Top-level comma-separated parts of t[from..to).</summary>
    public static List<List<Tok>> Args(List<Tok> t, int from, int to)
    {
        var res = new List<List<Tok>> { new() };
        for (int d = 0, i = from; i < to; i++)
        {
            if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--;
            if (d == 0 && t[i].IsOp(",")) res.Add(new()); else res[^1].Add(t[i]);
        }
        return res;
    }

    public static readonly Dictionary<string, string> Types = new()
    {
        ["bit"] = "tbit", ["tinyint"] = "tinyint", ["smallint"] = "smallint", ["int"] = "int", ["bigint"] = "bigint",
        ["decimal"] = "decimal", ["numeric"] = "numeric", ["money"] = "numeric(19,4)", ["smallmoney"] = "numeric(10,4)",
        ["float"] = "float8", ["real"] = "float4", ["date"] = "date", ["time"] = "time", ["datetime"] = "timestamp",
        ["smalldatetime"] = "timestamp(0)", ["datetime2"] = "timestamp(6)", ["datetimeoffset"] = "timestamptz",
        ["char"] = "char", ["varchar"] = "varchar", ["nchar"] = "char", ["nvarchar"] = "varchar", ["text"] = "text",
        ["ntext"] = "text", ["binary"] = "bytea", ["varbinary"] = "bytea", ["image"] = "bytea", ["uniqueidentifier"] = "uuid",
        ["xml"] = "text", ["sysname"] = "varchar(128)", ["sql_variant"] = "text", ["rowversion"] = "bytea", ["timestamp"] = "bytea",
    };
    static readonly HashSet<string> KeepArgs = new() { "decimal", "numeric", "char", "varchar", "nchar", "nvarchar" };
    static readonly HashSet<string> NotTypePrefix = new(StringComparer.OrdinalIgnoreCase)
    {
        "add", "column", "alter", "table", "constraint", "primary", "key", "unique", "references", "on", "index", "default", "check",
        "foreign", "create", "drop", "with", "not", "null", "identity", "as", "set", "exists", "database", "into", "from", "by", "clustered", "nonclustered", "asc", "desc"
    };

    internal static string QuoteName(string name) => "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\"";
    static string Lit(string s) => "'" + s.Replace("'", "''") + "'";

    /// <summary>Rewrites one T-SQL statement into PostgreSQL; @variables become $n parameters (names in order in <paramref name="pars"/>).</summary>
    public static string Rewrite(List<Tok> src, Session ses, List<string> pars, Dictionary<string, string> names)
    {
        var t = Prepare(src);
        string first = t.Count > 0 ? t[0].Lower : "";
        bool ddl = first is "create" or "alter" or "declare";
        var sb = new StringBuilder();
        var owners = new Stack<string>(); var closers = new Dictionary<int, string>(); var after = new Dictionary<int, string>();
        var keyList = new HashSet<int>(); var quoted = new HashSet<string>();
        int depth = 0; Tok prevTok = null;
        void Emit(string s) { if (sb.Length > 0 && !(s is ")" or "," or "." || sb[^1] is '(' or '.')) sb.Append(' '); sb.Append(s); }
        Tok At(int j) => j < t.Count ? t[j] : null;

        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i]; var next = At(i + 1); var prev = prevTok; prevTok = k;
            string l = k.Lower;
            if (k.Kind == TokenKind.Op)
            {
                if (k.Text == "(")
                {
                    // A NOLOCK or READUNCOMMITTED hint in parentheses is dropped whole, so the
                    // read takes no dirty-read path, unlike SQL Server, where the hint lets the
                    // query see uncommitted rows.
                    if (next != null && (next.Is("nolock") || next.Is("readuncommitted")) && At(i + 2)?.IsOp(")") == true) { i += 2; continue; }
                    owners.Push(prev?.Kind == TokenKind.Word ? prev.Lower : ""); depth++;
                    int kj = i - 1; while (kj > 0 && (t[kj].Is("clustered") || t[kj].Is("nonclustered"))) kj--;
                    if (kj >= 0 && (t[kj].Is("key") || t[kj].Is("unique")) && first is "create" or "alter") keyList.Add(depth);
                    Emit("(");
                }
                else if (k.Text == ")")
                {
                    if (closers.Remove(depth, out var c)) Emit(c);
                    keyList.Remove(depth); depth--; if (owners.Count > 0) owners.Pop();
                    Emit(")");
                    if (after.Remove(depth, out var a)) Emit(a);
                }
                else if (k.Text == "+" && (prev?.Kind == TokenKind.Str || next?.Kind == TokenKind.Str)) Emit("||");
                else Emit(k.Text);
                continue;
            }
            switch (k.Kind)
            {
                case TokenKind.Str: Emit(Lit(k.Text)); continue;
                case TokenKind.Num: Emit(k.Text); continue;
                case TokenKind.Hex: Emit("'\\x" + k.Text + "'::bytea"); continue;
                case TokenKind.Var:
                {
                    int idx = pars.FindIndex(p => string.Equals(p, k.Text, StringComparison.OrdinalIgnoreCase));
                    if (idx < 0) { pars.Add(k.Text); idx = pars.Count - 1; }
                    Emit("$" + (idx + 1)); continue;
                }
                case TokenKind.SysVar: Emit(ses.SysVar(l)); continue;
            }
            // names and keywords
            bool typeCtx = (ddl && prev != null && (prev.Kind == TokenKind.Ident || (prev.Kind == TokenKind.Word && !NotTypePrefix.Contains(prev.Text)) || prev.Kind == TokenKind.Var))
                           || (prev != null && prev.Is("as") && owners.Count > 0 && owners.Peek() is "cast" or "try_cast");
            if (typeCtx && l == "bit" && !ddl)
            {   // CAST(x AS bit) yields a boolean, which the client gets as a bit column
                // Only in a CAST or TRY_CAST does bit turn into int with a trailing ::boolean; in
                // DDL, bit takes the Types entry instead.
                Emit("int"); after[depth - 1] = (after.TryGetValue(depth - 1, out var a0) ? a0 + " " : "") + "::boolean"; continue;
            }
            if (typeCtx && Types.TryGetValue(l, out var pgType))
            {
                bool hasArgs = next?.IsOp("(") == true; int close = hasArgs ? Match(t, i + 1) : i;
                // A MAX argument maps to bytea or text with no length, matching SQL Server's
                // unbounded MAX types in having no declared limit.
                if (hasArgs && At(i + 2)?.Is("max") == true) { Emit(pgType == "bytea" ? "bytea" : "text"); i = close; continue; }
                Emit(pgType);
                // Length and precision are kept only for decimal, numeric and the char types; any
                // argument on another type, such as a datetime2 precision, is dropped, unlike SQL
                // Server, which applies it.
                if (hasArgs && KeepArgs.Contains(l)) { for (int j = i + 1; j <= close; j++) Emit(t[j].Text); }
                i = close; continue;
            }
            if (l == "information_schema") { Emit("info_schema"); continue; }
            if (k.Kind == TokenKind.Ident)
            {
                var key = k.Text.ToLowerInvariant();
                if (quoted.Add(key) || prev?.Is("as") == true) names[key] = k.Text;
                Emit(QuoteName(k.Text)); continue;
            }
            if (!quoted.Contains(l) && (!names.ContainsKey(l) || prev?.Is("as") == true)) names[l] = k.Text;
            switch (l)
            {
                // CLUSTERED and NONCLUSTERED are dropped, so no index is made clustered, unlike
                // SQL Server, where a clustered index sets the physical row order.
                case "clustered": case "nonclustered": continue;
                case "asc": case "desc": if (keyList.Contains(depth)) continue; break;
                // ON PRIMARY filegroup placement is dropped with its name, unlike SQL Server,
                // which places the object on that filegroup; ON followed by PRIMARY KEY is kept.
                case "on" when next != null && next.Lower == "primary" && At(i + 2)?.Is("key") != true: i++; continue;
                // TEXTIMAGE_ON and FILESTREAM_ON are dropped together with the filegroup name
                // after them, so no storage placement takes effect, unlike SQL Server.
                case "textimage_on": case "filestream_on": i++; continue;
                // A WITH followed by a parenthesised option list, after the first token, is
                // skipped through its closing parenthesis, so table and index options are ignored,
                // unlike SQL Server, which applies them.
                case "with" when next != null && next.IsOp("(") && i > 0: i = Match(t, i + 1); continue;
                case "with" when next != null && (next.Is("check") || next.Is("nocheck")) && At(i + 2)?.Is("add") == true: i++; continue;
                case "identity" when ddl:
                {
                    Emit("generated by default as identity");
                    if (next?.IsOp("(") == true)
                    {
                        int close = Match(t, i + 1); var a = Args(t, i + 2, close);
                        // IDENTITY with seed and increment keeps both; with no arguments the
                        // column takes the backend's default start and step.
                        if (a.Count == 2) Emit($"(start with {string.Concat(a[0].Select(x => x.Text))} increment by {string.Concat(a[1].Select(x => x.Text))})");
                        i = close;
                    }
                    continue;
                }
                case "top" when prev != null && (prev.Is("select") || prev.Is("distinct") || prev.Is("all")):
                {
                    List<Tok> n;
                    if (next?.IsOp("(") == true) { int close = Match(t, i + 1); n = t.GetRange(i + 2, close - i - 2); i = close; }
                    else { n = new List<Tok> { next }; i++; }
                    // When PERCENT follows the count, no limit is emitted at all, so every row
                    // comes back, unlike SQL Server, which returns only that share of the rows.
                    bool percent = At(i + 1)?.Is("percent") == true; if (percent) i++;
                    // WITH TIES is skipped, so a plain limit cuts off rows that tie with the last
                    // one, unlike SQL Server, which returns those tied rows as well.
                    if (At(i + 1)?.Is("with") == true && At(i + 2)?.Is("ties") == true) i += 2;
                    if (!percent)
                    {
                        var lim = new StringBuilder(" limit ");
                        foreach (var x in n) lim.Append(x.Kind == TokenKind.Var ? "$" + (AddPar(pars, x.Text) + 1) : x.Text).Append(' ');
                        closers[depth] = (closers.TryGetValue(depth, out var c0) ? c0 : "") + lim.ToString().TrimEnd();
                    }
                    continue;
                }
                // TOP on UPDATE or DELETE is thrown away with its count, so every matching row is
                // changed, unlike SQL Server, which touches at most that many rows.
                case "top" when prev != null && (prev.Is("update") || prev.Is("delete")):
                    i = next?.IsOp("(") == true ? Match(t, i + 1) : i + 1; continue;
                case "insert" when next != null && !next.Is("into"): Emit("insert into"); continue;
                case "delete" when next != null && !next.Is("from") && i == 0: Emit("delete from"); continue;
                case "table" when prev != null && prev.Is("create") && next?.Kind == TokenKind.Ident && next.Text.StartsWith('#'): Emit("temp table"); continue;
                case "isnull" when next?.IsOp("(") == true: Emit("coalesce"); continue;
                case "count_big": Emit("count"); continue;
                case "datalength": Emit("octet_length"); continue;
                case "current_timestamp": Emit("getdate()"); continue;
                case "db_name" when next?.IsOp("(") == true && At(i + 2)?.IsOp(")") == true: Emit(Lit(ses.Database)); i += 2; continue;
                case "error_message" or "error_number" when next?.IsOp("(") == true && At(i + 2)?.IsOp(")") == true:
                    Emit(l == "error_number" ? ses.LastErrorNumber.ToString() : Lit(ses.LastErrorMessage)); i += 2; continue;
                case "into" when next?.Kind == TokenKind.Ident && next.Text.StartsWith('#'): Emit("into temp"); continue;
                case "serverproperty" when next?.IsOp("(") == true && At(i + 2)?.Kind == TokenKind.Str && At(i + 3)?.IsOp(")") == true:
                    Emit(ServerProperty(At(i + 2).Text)); i += 3; continue;
                case "count" when next?.IsOp("(") == true:
                {
                    int close = Match(t, i + 1);
                    if (At(close + 1)?.Is("over") == true) break;
                    Emit("cast(count"); after[depth] = "as int)"; continue;
                }
            }
            Emit(k.Kind == TokenKind.Word && k.Text.Contains('#') ? QuoteName(k.Text) : l);
        }
        while (closers.Count > 0 && closers.Remove(0, out var c1)) Emit(c1);
        return sb.ToString();
    }

    /// <summary>
    /// Each known property name gives a fixed value written into this code rather than one read
    /// from a running server as SQL Server does; an unknown name gives null, as SERVERPROPERTY does
    /// in SQL Server.
    /// </summary>
    static string ServerProperty(string name) => name.ToLowerInvariant() switch
    {
        "engineedition" => "3", "issingleuser" or "isclustered" or "isfulltextinstalled" or "ishadrenabled" => "0", "isintegratedsecurityonly" => "0",
        "productversion" => "'11.0.2100.60'", "productlevel" => "'RTM'", "edition" => "'Developer Edition'", "collation" => "'SQL_Latin1_General_CP1_CI_AS'",
        "servername" or "machinename" or "instancename" => "'" + Program.ServerName + "'", _ => "null"
    };

    static int AddPar(List<string> pars, string v)
    {
        int idx = pars.FindIndex(p => string.Equals(p, v, StringComparison.OrdinalIgnoreCase));
        if (idx < 0) { pars.Add(v); idx = pars.Count - 1; }
        return idx;
    }

    static readonly Dictionary<string, string> Styles = new()
    {
        ["120"] = "YYYY-MM-DD HH24:MI:SS", ["20"] = "YYYY-MM-DD HH24:MI:SS", ["121"] = "YYYY-MM-DD HH24:MI:SS.MS", ["21"] = "YYYY-MM-DD HH24:MI:SS.MS",
        ["126"] = "YYYY-MM-DD\"T\"HH24:MI:SS.MS", ["127"] = "YYYY-MM-DD\"T\"HH24:MI:SS.MS", ["112"] = "YYYYMMDD", ["23"] = "YYYY-MM-DD",
        ["101"] = "MM/DD/YYYY", ["103"] = "DD/MM/YYYY", ["104"] = "DD.MM.YYYY", ["108"] = "HH24:MI:SS", ["102"] = "YYYY.MM.DD", ["111"] = "YYYY/MM/DD"
    };

    /// <summary>Token-level rearrangements done before the rewrite: CONVERT, date-part arguments, OUTPUT clauses, index names.</summary>
    static List<Tok> Prepare(List<Tok> src)
    {
        var t = new List<Tok>(src);
        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i];
            if ((k.Is("convert") || k.Is("try_convert")) && i + 1 < t.Count && t[i + 1].IsOp("("))
            {
                int close = Match(t, i + 1); var a = Args(t, i + 2, close);
                var repl = new List<Tok> { new(TokenKind.Word, "cast"), new(TokenKind.Op, "(") };
                if (a.Count > 2 && a[0].Count > 0 && a[0][0].Lower is "char" or "varchar" or "nchar" or "nvarchar" && a[2].Count == 1 && Styles.TryGetValue(a[2][0].Text, out var fmt))
                    a[1] = new List<Tok> { new(TokenKind.Word, "to_char"), new(TokenKind.Op, "(") }.Concat(a[1]).Concat(new Tok[] { new(TokenKind.Op, ","), new(TokenKind.Str, fmt), new(TokenKind.Op, ")") }).ToList();
                repl.AddRange(a[1]); repl.Add(new(TokenKind.Word, "as")); repl.AddRange(a[0]); repl.Add(new(TokenKind.Op, ")"));
                t.RemoveRange(i, close - i + 1); t.InsertRange(i, repl);
            }
            else if (k.Kind == TokenKind.Word && k.Lower is "dateadd" or "datediff" or "datepart" or "datename" && i + 2 < t.Count && t[i + 1].IsOp("(") && t[i + 2].Kind == TokenKind.Word)
                t[i + 2] = new Tok(TokenKind.Str, t[i + 2].Lower);
        }
        for (int i = 1; i + 1 < t.Count; i++)
        {   // CROSS APPLY -> CROSS JOIN LATERAL, OUTER APPLY -> LEFT JOIN LATERAL ... ON true
            if (!t[i].Is("apply") || !(t[i - 1].Is("cross") || t[i - 1].Is("outer"))) continue;
            bool outer = t[i - 1].Is("outer");
            t[i - 1] = new Tok(TokenKind.Word, outer ? "left" : "cross"); t[i] = new Tok(TokenKind.Word, "join lateral");
            if (!outer || !t[i + 1].IsOp("(")) continue;
            int end = Match(t, i + 1) + 1;
            if (end < t.Count && t[end].Is("as")) end++;
            if (end < t.Count && t[end].IsName) end++;
            t.InsertRange(end, new Tok[] { new(TokenKind.Word, "on"), new(TokenKind.Word, "true") });
        }
        string first = t.Count > 0 ? t[0].Lower : "";
        if (first == "alter" && t.Count > 3 && t[1].Is("table"))
        {
            int a = t.FindIndex(3, x => x.Is("alter") || x.Is("add"));
            if (a > 0 && a + 2 < t.Count && t[a].Is("alter") && t[a + 1].Is("column"))
            {   // ALTER COLUMN c type [NOT] NULL -> ALTER COLUMN c TYPE type, ALTER COLUMN c SET/DROP NOT NULL
                var col = t[a + 2]; int end = t.Count; bool? notNull = null;
                if (t[^1].Is("null")) { notNull = t[^2].Is("not"); end -= notNull == true ? 2 : 1; }
                var repl = new List<Tok> { new(TokenKind.Word, "alter"), new(TokenKind.Word, "column"), col, new(TokenKind.Word, "type") };
                repl.AddRange(t.GetRange(a + 3, end - a - 3));
                if (notNull != null) repl.AddRange(new Tok[] { new(TokenKind.Op, ","), new(TokenKind.Word, "alter"), new(TokenKind.Word, "column"), col, new(TokenKind.Word, notNull == true ? "set" : "drop"), new(TokenKind.Word, "not"), new(TokenKind.Word, "null") });
                t.RemoveRange(a, t.Count - a); t.AddRange(repl);
            }
            else if (a > 0 && t[a].Is("add") && a + 3 < t.Count && t[a + 1].Is("constraint") && t[a + 3].Is("default") && t.FindIndex(a, x => x.Is("for")) is int f and > 0 && f + 1 < t.Count)
            {   // ADD CONSTRAINT df DEFAULT (x) FOR c -> ALTER COLUMN c SET DEFAULT (x)
                var repl = new List<Tok> { new(TokenKind.Word, "alter"), new(TokenKind.Word, "column"), t[f + 1], new(TokenKind.Word, "set"), new(TokenKind.Word, "default") };
                repl.AddRange(t.GetRange(a + 4, f - a - 4));
                t.RemoveRange(a, t.Count - a); t.AddRange(repl);
            }
        }
        if (first == "delete" && t.Count > 4 && t[1].IsName && t[2].Is("from"))
        {   // DELETE a FROM t a [INNER] JOIN t2 b ON c1 ... [WHERE w] -> DELETE FROM t a USING t2 b, ... WHERE (c1) AND ... [AND (w)]
            var head = new List<Tok> { new(TokenKind.Word, "delete"), new(TokenKind.Word, "from") };
            var usings = new List<Tok>(); var conds = new List<List<Tok>>(); List<Tok> part = head, where = null;
            for (int i = 3, d = 0; i < t.Count; i++)
            {
                if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--;
                if (d == 0 && t[i].Is("inner") && i + 1 < t.Count && t[i + 1].Is("join")) continue;
                if (d == 0 && t[i].Is("join")) { if (usings.Count > 0) usings.Add(new(TokenKind.Op, ",")); part = usings; continue; }
                if (d == 0 && t[i].Is("on") && part == usings) { conds.Add(part = new List<Tok>()); continue; }
                if (d == 0 && t[i].Is("where")) { where = part = new List<Tok>(); continue; }
                part.Add(t[i]);
            }
            if (usings.Count > 0)
            {
                if (where != null) conds.Add(where);
                head.Add(new(TokenKind.Word, "using")); head.AddRange(usings); head.Add(new(TokenKind.Word, "where"));
                for (int c = 0; c < conds.Count; c++)
                {
                    if (c > 0) head.Add(new(TokenKind.Word, "and"));
                    head.Add(new(TokenKind.Op, "(")); head.AddRange(conds[c]); head.Add(new(TokenKind.Op, ")"));
                }
                t = head;
            }
        }
        if (first is "insert" or "update" or "delete")
        {
            int d = 0;
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--;
                if (d != 0 || !t[i].Is("output")) continue;
                int j = i + 1; var ret = new List<Tok> { new(TokenKind.Word, "returning") };
                for (int dd = 0; j < t.Count; j++)
                {
                    if (t[j].IsOp("(")) dd++; else if (t[j].IsOp(")")) dd--;
                    if (dd == 0 && t[j].Kind == TokenKind.Word && t[j].Lower is "values" or "select" or "from" or "where" or "default" or "into") break;
                    if ((t[j].Is("inserted") || t[j].Is("deleted")) && j + 1 < t.Count && t[j + 1].IsOp(".")) { j++; continue; }
                    ret.Add(t[j]);
                }
                t.RemoveRange(i, j - i); t.AddRange(ret); break;
            }
        }
        // index names are per table in T-SQL, per schema in PostgreSQL: qualify them with the table name
        int ix = t.FindIndex(x => x.Is("index"));
        if (ix > 0 && first is "create" or "drop" && ix + 1 < t.Count && t[ix + 1].IsName)
        {
            int on = t.FindIndex(ix, x => x.Is("on"));
            if (on > 0)
            {
                int end = on + 1; while (end + 1 < t.Count && (t[end + 1].IsOp(".") || (t[end].IsOp(".") && t[end + 1].IsName))) end++;
                var table = t[end].Text;
                t[ix + 1] = new Tok(TokenKind.Ident, table + "_" + t[ix + 1].Text);
                if (first == "drop") t.RemoveRange(on, end - on + 1);
            }
            else if (first == "drop" && ix + 3 < t.Count && t[ix + 2].IsOp("."))
            {   // DROP INDEX [schema.]table.index
                int last = ix + 1; while (last + 2 < t.Count && t[last + 1].IsOp(".")) last += 2;
                var repl = new Tok(TokenKind.Ident, t[last - 2].Text + "_" + t[last].Text);
                t.RemoveRange(ix + 1, last - ix); t.Insert(ix + 1, repl);
            }
        }
        return t;
    }
}
