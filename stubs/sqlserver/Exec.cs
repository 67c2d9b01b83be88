// Loopback stand-in for SQL Server: runs T-SQL statements of a batch on PostgreSQL and sends their results as TDS tokens.
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using Npgsql;
using Npgsql.Schema;
using NpgsqlTypes;

namespace SqlServerStandIn;

sealed partial class Session
{
    byte _doneTok = DONE;

    void RunBatch(string sql, byte doneTok)
    {
        var saved = _doneTok; _doneTok = doneTok;
        try
        {
            var toks = TSql.Tokenize(sql);
            if (CreateProcedure(toks)) return;
            var stmts = TSql.Split(toks);
            for (int i = 0; i < stmts.Count && !_stop;) i = Step(stmts, i, true);
        }
        finally { _doneTok = saved; }
    }

    /// <summary>Runs (or skips) the statement at i with its IF/ELSE/BEGIN..END structure; returns the index after it.</summary>
    int Step(List<List<Tok>> s, int i, bool run)
    {
        if (i >= s.Count) return i;
        var t = s[i];
        if (t[0].Is("if"))
        {
            bool cond = run && Convert.ToInt64(Eval(new List<Tok> { new(TokenKind.Word, "case"), new(TokenKind.Word, "when") }
                .Concat(t.Skip(1)).Concat(new List<Tok> { new(TokenKind.Word, "then"), new(TokenKind.Num, "1"), new(TokenKind.Word, "else"), new(TokenKind.Num, "0"), new(TokenKind.Word, "end") }).ToList()) ?? 0) == 1;
            int j = Step(s, i + 1, run && cond);
            if (j < s.Count && s[j][0].Is("else")) j = Step(s, j + 1, run && !cond);
            return j;
        }
        if (t[0].Is("begin") && t.Count <= 2)
        {
            bool isTry = t.Count == 2 && t[1].Is("try"), failed = false;
            int j = i + 1;
            while (j < s.Count && !s[j][0].Is("end"))
            {
                if (!isTry || failed || !run) { j = Step(s, j, run && !failed); continue; }
                try { j = Step(s, j, true); }
                catch (Exception e) when (e is SqlError or PostgresException) { failed = true; LastError = e; j = Step(s, j, false); }
            }
            j++;
            if (isTry && j < s.Count && s[j].Count == 2 && s[j][0].Is("begin") && s[j][1].Is("catch"))
            {
                for (j++; j < s.Count && !s[j][0].Is("end");) j = Step(s, j, run && failed);
                j++;
            }
            return j;
        }
        if (t[0].Is("end") || t[0].Is("else")) return i + 1;
        if (run && !_stop) Statement(t);
        return i + 1;
    }

    public Exception LastError;
    public int LastErrorNumber => LastError == null ? 0 : Map(LastError).number;
    public string LastErrorMessage => LastError == null ? "" : Map(LastError).message;

    void Statement(List<Tok> t)
    {
        string a = t[0].Lower, b = t.Count > 1 ? t[1].Lower : "";
        switch (a)
        {
            case "use": Open(t[1].Text, create: false); _w.EnvChange(1, Database, ""); _w.Message(false, 5701, 0, $"Changed database context to '{Database}'."); return;
            case "create" when b == "database":
                if (_tx != null) throw new SqlError(226, "CREATE DATABASE statement not allowed within multi-statement transaction.");
                CreateDb(t[2].Text); Done(_doneTok, 0, 0, 0); return;
            case "drop" when b == "database":
            {
                // WITH (FORCE) makes PostgreSQL end other sessions connected to the database and
                // drop it; SQL Server instead refuses to drop a database that another connection
                // is using.
                int n = 2; if (t.Count > 4 && t[2].Is("if")) n = 4;
                if (n == 4 && !Exists(t[n].Text)) { Done(_doneTok, 0, 0, 0); return; }
                if (string.Equals(t[n].Text, Database, StringComparison.OrdinalIgnoreCase)) throw new SqlError(3702, $"Cannot drop database \"{t[n].Text}\" because it is currently in use.");
                using (var c = Connect("postgres")) { c.Open(); new NpgsqlCommand($"DROP DATABASE {TSql.QuoteName(t[n].Text)} WITH (FORCE)", c).ExecuteNonQuery(); }
                Done(_doneTok, 0, 0, 0); return;
            }
            // ALTER DATABASE only reports completion here and changes nothing, whereas SQL Server
            // applies the option.
            case "alter" when b == "database": Done(_doneTok, 0, 0, 0); return;
            // ALTER TABLE ... CHECK/NOCHECK CONSTRAINT is accepted without effect here; SQL Server
            // turns constraint checking on or off.
            case "alter" when b == "table" && t.Count > 4 && (t[^3].Is("check") || t[^3].Is("nocheck")) && t[^2].Is("constraint"): Done(_doneTok, 0, 0, 0); return;
            case "begin" when b is "tran" or "transaction" or "distributed": Begin(); Done(_doneTok, 0, 0xD4, 0); return;
            case "commit": Commit(); Done(_doneTok, 0, 0xD5, 0); return;
            case "rollback":
            {
                string sp = t.Count > 2 && t[1].Lower is "tran" or "transaction" ? t[2].Text : null;
                // A savepoint named through a variable (ROLLBACK TRAN @name) is ignored here, so
                // the whole transaction rolls back; SQL Server rolls back to the savepoint whose
                // name the variable holds.
                Rollback(sp != null && !sp.StartsWith('@') ? sp : null); Done(_doneTok, 0, 0xD5, 0); return;
            }
            case "save": if (_tx == null) throw new SqlError(628, "No transaction is active."); _tx.Save(TSql.QuoteName(t[^1].Text)); Done(_doneTok, 0, 0, 0); return;
            case "set": Set(t); return;
            case "declare": Declare(t); return;
            case "print": _w.Message(false, 0, 0, TdsColumn.Str(Eval(t.Skip(1).ToList()) ?? "")); return;
            case "raiserror":
            {
                var args = TSql.Args(t, 2, TSql.Match(t, 1));
                // Only the message text and the severity are read: a numeric message id is shown
                // as text rather than looked up in sys.messages, the state and substitution
                // arguments are ignored, and %s/%d placeholders stay unformatted, unlike SQL
                // Server.
                var msg = TdsColumn.Str(Eval(args[0]) ?? ""); int sev = args.Count > 1 ? Convert.ToInt32(Eval(args[1])) : 16;
                if (sev > 10) throw new SqlError(50000, msg);
                _w.Message(false, 50000, sev, msg); return;
            }
            case "throw" when t.Count > 1:
            {
                var args = TSql.Args(t, 1, t.Count);
                throw new SqlError(Convert.ToInt32(Eval(args[0])), TdsColumn.Str(Eval(args[1])));
            }
            case "return": _stop = true; return;
            case "exec": case "execute": Exec(t); return;
            case "select" when t.Count > 2 && t[1].Kind == TokenKind.Var && t[2].IsOp("="): SelectAssign(t); return;
            case "backup": BackupStatement(t); return;
            case "restore": RestoreStatement(t); return;
            case "dbcc": DbccStatement(t); return;
            // RECONFIGURE has no effect here.
            case "reconfigure": Done(_doneTok, 0, 0, 0); return;
            // In SQL Server these statements run; here WAITFOR, CHECKPOINT, WHILE loops and MERGE
            // raise error 50000.
            case "waitfor": case "checkpoint": case "while": case "merge":
                throw new SqlError(50000, $"{a.ToUpperInvariant()} is not supported by the SQL Server stand-in.");
            case var _ when t[0].IsName && !TSql.Starts.Contains(t[0].Text): Exec(t.Prepend(new(TokenKind.Word, "exec")).ToList()); return;   // a batch opening with a procedure name runs it
        }
        if (OtherDatabase(t)) return;
        Run(t, send: true);
        if (a is "create" or "alter" && b == "table") NoteColumns(t);
    }

    /// <summary>Keeps the declared name and T-SQL type of the columns a CREATE/ALTER TABLE defines as PostgreSQL column comments
    /// ("type Name"), which PostgreSQL's lower-cased names and mapped types lose; sp_columns reads them.</summary>
    void NoteColumns(List<Tok> t)
    {
        int at = t.FindIndex(2, x => x.IsOp("(") || x.Is("add") || x.Is("alter"));
        if (at < 0) return;
        var rel = string.Join(".", t.GetRange(2, at - 2).Where(x => x.IsName).TakeLast(2).Select(x => TSql.QuoteName(x.Text)));
        var defs = t[at].IsOp("(") ? TSql.Args(t, at + 1, TSql.Match(t, at)) : t[at].Is("add") ? TSql.Args(t, at + 1, t.Count)
            : at + 2 < t.Count && t[at + 1].Is("column") ? new List<List<Tok>> { t.GetRange(at + 2, t.Count - at - 2) } : new();
        var cols = new List<string>(); var notes = new List<string>();
        foreach (var d in defs)
        {
            if (d.Count < 2 || !d[0].IsName || d[0].Kind == TokenKind.Word && d[0].Lower is "constraint" or "primary" or "unique" or "foreign" or "check" or "index" or "period") continue;
            string type = !d[1].IsName || d[1].Is("as") ? "" : TSql.Types.ContainsKey(d[1].Lower) ? d[1].Lower : d[1].Text;
            cols.Add(d[0].Text.ToLowerInvariant()); notes.Add(type + " " + d[0].Text);
        }
        if (cols.Count > 0) Pg("SELECT standin_note($1, $2, $3)", new List<object> { rel, cols.ToArray(), notes.ToArray() }, false);
    }

    void Set(List<Tok> t)
    {
        if (t[1].Kind == TokenKind.Var)
        {
            var op = t[2].Text; var expr = t.Skip(3).ToList();
            if (op is "+=" or "-=") expr = new List<Tok> { t[1], new(TokenKind.Op, op[..1]), new(TokenKind.Op, "(") }.Concat(expr).Append(new(TokenKind.Op, ")")).ToList();
            _vars[t[1].Text] = Eval(expr); return;
        }
        string opt = t[1].Lower, val = t[^1].Lower;
        if (opt == "identity_insert" && val == "off")
        {   // explicit ids were written: move the identity sequences past them, as SQL Server does
            var table = t[^2].Text.ToLowerInvariant(); var schema = t.Count > 5 && t[^3].IsOp(".") ? t[^4].Text.ToLowerInvariant() : null;
            using var cmd = new NpgsqlCommand("""
                SELECT format('SELECT setval(%L, greatest(coalesce(max(%I), 0), 1), max(%I) IS NOT NULL) FROM %I.%I', pg_get_serial_sequence(format('%I.%I', n.nspname, c.relname), a.attname), a.attname, a.attname, n.nspname, c.relname)
                FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid JOIN pg_namespace n ON n.oid = c.relnamespace
                WHERE c.relname = $1 AND ($2::text IS NULL OR n.nspname = $2) AND a.attidentity <> '' AND pg_table_is_visible(c.oid)
                """, _pg, _tx);
            cmd.Parameters.Add(new() { Value = table }); cmd.Parameters.Add(new() { Value = (object)schema ?? DBNull.Value, NpgsqlDbType = NpgsqlDbType.Text });
            var fix = cmd.ExecuteScalar() as string;
            if (fix != null) new NpgsqlCommand(fix, _pg, _tx).ExecuteScalar();
        }
        // Other SET options, such as XACT_ABORT, ANSI_NULLS or QUOTED_IDENTIFIER, are accepted and
        // have no effect here.
        if (opt == "nocount") _nocount = val == "on";
        else if (opt == "fmtonly") _fmtonly = val == "on";
        else if (opt == "no_browsetable") _browse = val == "on";
    }

    void Declare(List<Tok> t)
    {
        foreach (var part in TSql.Args(t, 1, t.Count))
        {
            if (part.Count == 0 || part[0].Kind != TokenKind.Var) continue;
            // Table variables and cursors, which SQL Server supports, raise error 50000 here.
            if (part.Count > 1 && (part[1].Is("table") || part[1].Is("cursor") || (part.Count > 2 && part[2].Is("table"))))
                throw new SqlError(50000, "table variables and cursors are not supported by the SQL Server stand-in.");
            int eq = part.FindIndex(x => x.IsOp("="));
            var type = part.Skip(1).Take((eq < 0 ? part.Count : eq) - 1).Where(x => !x.Is("as")).ToList();
            object v = null;
            if (eq > 0) v = Eval(new List<Tok> { new(TokenKind.Word, "cast"), new(TokenKind.Op, "(") }.Concat(part.Skip(eq + 1)).Append(new(TokenKind.Word, "as")).Concat(type).Append(new(TokenKind.Op, ")")).ToList());
            _vars[part[0].Text] = v;
        }
    }

    void SelectAssign(List<Tok> t)
    {
        int from = t.Count, d = 0;
        for (int i = 1; i < t.Count; i++) { if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--; else if (d == 0 && t[i].Lower is "from" or "where" or "order" or "group") { from = i; break; } }
        var items = TSql.Args(t, 1, from); var targets = new List<string>(); var q = new List<Tok> { t[0] };
        foreach (var it in items)
        {
            if (q.Count > 1) q.Add(new(TokenKind.Op, ","));
            targets.Add(it[0].Text); q.AddRange(it.Skip(2));
        }
        q.AddRange(t.Skip(from));
        var res = Pg(Rewrite(q, out var args), args, false);
        if (res.rows is { Count: > 0 }) for (int i = 0; i < targets.Count; i++) _vars[targets[i]] = res.rows[^1][i];
        _lastCount = res.rows?.Count ?? 0;
        Done(_doneTok, _nocount ? 0 : 0x10, 0xC1, _lastCount);
    }

    void Exec(List<Tok> t)
    {
        int i = 1;
        if (t.Count > 1 && t[1].IsOp("("))
        {   // EXEC ('...' + @x)
            var sql = TdsColumn.Str(Eval(t.GetRange(2, TSql.Match(t, 1) - 2)));
            var saved = _vars; _vars = new(StringComparer.OrdinalIgnoreCase);
            try { RunBatch(sql, _doneTok); } finally { _vars = saved; }
            return;
        }
        string retVar = null;
        if (t.Count > 2 && t[1].Kind == TokenKind.Var && t[2].IsOp("=")) { retVar = t[1].Text; i = 3; }
        int ne = i; while (ne < t.Count && (t[ne].IsOp(".") || t[ne].IsName && (ne == i || t[ne - 1].IsOp(".")))) ne++;
        if (ne > i && t[ne - 1].IsName && SystemProc(t[ne - 1].Lower, TSql.Args(t, ne, t.Count).Where(x => x.Count > 0).ToList())) return;
        int nameEnd = i; while (nameEnd + 2 < t.Count && t[nameEnd + 1].IsOp(".")) nameEnd += 2;
        string proc = t[nameEnd].Text.ToLowerInvariant();
        if (RunProcedure(proc)) return;
        var args = TSql.Args(t, nameEnd + 1, t.Count).Where(x => x.Count > 0).ToList();
        if (proc == "sp_executesql")
        {
            var stmt = TdsColumn.Str(Eval(args[0]));
            var inner = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int k = 2; k < args.Count; k++)
                if (args[k].Count > 2 && args[k][0].Kind == TokenKind.Var && args[k][1].IsOp("=")) inner[args[k][0].Text] = Eval(args[k].Skip(2).Where(x => !x.Is("output") && !x.Is("out")).ToList());
                else inner[DeclName(args.Count > 1 ? TdsColumn.Str(Eval(args[1])) : "", k - 2)] = Eval(args[k]);
            // The inner batch works on its own dictionary, and nothing is copied back to the
            // caller's variables afterwards, so OUTPUT parameters of sp_executesql are not
            // returned as they are in SQL Server.
            var saved = _vars; _vars = inner;
            try { RunBatch(stmt, _doneTok); } finally { _vars = saved; }
            return;
        }
        // stored procedures run as PostgreSQL procedures/functions of the same name
        var call = new List<Tok> { new(TokenKind.Word, "select"), new(TokenKind.Op, "*"), new(TokenKind.Word, "from"), new(TokenKind.Ident, proc), new(TokenKind.Op, "(") };
        foreach (var a in args)
        {
            if (call.Count > 5) call.Add(new(TokenKind.Op, ","));
            // For a named argument (@p = value) the name and any OUTPUT keyword are removed, so
            // arguments bind by position and not by name as in SQL Server, and output values never
            // reach the caller's variables.
            call.AddRange(a.Count > 2 && a[0].Kind == TokenKind.Var && a[1].IsOp("=") ? a.Skip(2).Where(x => !x.Is("output") && !x.Is("out")) : a);
        }
        call.Add(new(TokenKind.Op, ")"));
        try { Run(call, send: true); }
        catch (PostgresException e) when (e.SqlState == "42883") { throw new SqlError(2812, $"Could not find stored procedure '{proc}'."); }
        // EXEC @r = proc always sets @r to 0 here; SQL Server stores the value the procedure
        // returns.
        if (retVar != null) _vars[retVar] = 0;
    }

    object Eval(List<Tok> expr)
    {
        var q = new List<Tok> { new(TokenKind.Word, "select") }; q.AddRange(expr);
        var res = Pg(Rewrite(q, out var args), args, false);
        return res.rows is { Count: > 0 } ? res.rows[0][0] : null;
    }

    string Rewrite(List<Tok> t, out List<object> args)
    {
        var pars = new List<string>(); var names = new Dictionary<string, string>();
        var sql = TSql.Rewrite(t, this, pars, names);
        foreach (var kv in names) _names[kv.Key] = kv.Value;
        if (t[0].Lower is "create" or "alter") foreach (var kv in names) DdlNames[kv.Key] = kv.Value;
        args = new List<object>();
        foreach (var p in pars)
        {
            if (!_vars.TryGetValue(p, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{p}\".");
            args.Add(v);
        }
        return sql;
    }

    Dictionary<string, string> _names = new();

    void Run(List<Tok> t, bool send)
    {
        _names = new();
        var sql = Rewrite(t, out var args);
        var (cols, rows, affected) = Pg(sql, args, _fmtonly);
        string a = t[0].Lower;
        int cmd = a switch { "select" => 0xC1, "insert" => 0xC3, "delete" => 0xC4, "update" => 0xC5, _ => 0 };
        if (cols != null)
        {
            SendRows(cols, rows);
            _lastCount = rows.Count;
            Done(_doneTok, _nocount ? 0 : 0x10, cmd == 0 || cmd == 0xC1 ? 0xC1 : cmd, rows.Count);
        }
        else
        {
            _lastCount = Math.Max(affected, 0);
            bool counted = !_nocount && cmd is 0xC3 or 0xC4 or 0xC5;
            Done(_doneTok, counted ? 0x10 : 0, cmd, counted ? affected : 0);
        }
    }

    public string SysVar(string name) => name switch
    {
        "@@rowcount" => _lastCount.ToString(CultureInfo.InvariantCulture),
        "@@identity" => "scope_identity()",
        "@@trancount" => _tranCount.ToString(CultureInfo.InvariantCulture),
        "@@spid" => _spid.ToString(CultureInfo.InvariantCulture),
        "@@error" or "@@procid" or "@@nestlevel" => "0",
        "@@version" => "'Microsoft SQL Server 2012 - 11.0.2100.60 (loopback stand-in over PostgreSQL)'",
        "@@servername" or "@@servicename" => "'" + Program.ServerName + "'",
        "@@language" => "'us_english'",
        "@@datefirst" => "7",
        "@@max_precision" => "38",
        "@@textsize" => "2147483647",
        "@@lock_timeout" => "-1",
        "@@options" => "0",
        _ => throw new SqlError(137, $"Must declare the scalar variable \"{name}\".")
    };

    // ---------------- PostgreSQL ----------------

    static NpgsqlParameter Par(object v) => v switch
    {
        null or DBNull => new() { Value = DBNull.Value, NpgsqlDbType = NpgsqlDbType.Unknown },
        string s => new() { Value = s, NpgsqlDbType = NpgsqlDbType.Unknown },
        bool b => new() { Value = (short)(b ? 1 : 0) },
        byte x => new() { Value = (short)x },
        char c => new() { Value = c.ToString(), NpgsqlDbType = NpgsqlDbType.Unknown },
        DateTime d => new() { Value = DateTime.SpecifyKind(d, DateTimeKind.Unspecified), NpgsqlDbType = NpgsqlDbType.Timestamp },
        _ => new() { Value = v }
    };

    (List<TdsColumn> cols, List<object[]> rows, int affected) Pg(string sql, List<object> args, bool schemaOnly)
    {
        if (Environment.GetEnvironmentVariable("STANDIN_TRACE") == "1") Console.WriteLine($"[{_spid}] {sql}" + (args.Count > 0 ? "  -- " + string.Join(", ", args.Select(a => a is DateTime d ? d.ToString("O") : a?.ToString() ?? "NULL")) : ""));
        bool sp = _tx != null;
        if (sp) _tx.Save("standin_stmt");
        try
        {
            using var cmd = new NpgsqlCommand(sql, _pg, _tx);
            foreach (var a in args) cmd.Parameters.Add(Par(a));
            using var rd = cmd.ExecuteReader(schemaOnly ? CommandBehavior.SchemaOnly : CommandBehavior.Default);
            if (rd.FieldCount == 0) { rd.Close(); if (sp) _tx.Release("standin_stmt"); return (null, null, rd.RecordsAffected); }
            var schema = rd.GetColumnSchema(); var types = new string[rd.FieldCount];
            for (int i = 0; i < types.Length; i++) types[i] = rd.GetDataTypeName(i);
            var rows = new List<object[]>();
            while (!schemaOnly && rd.Read())
            {
                var row = new object[rd.FieldCount];
                for (int i = 0; i < row.Length; i++)
                {
                    try { row[i] = rd.IsDBNull(i) ? null : rd.GetValue(i); }
                    catch (Exception e) when (e is InvalidCastException or OverflowException or NotSupportedException) { row[i] = rd.GetFieldValue<string>(i); }
                }
                rows.Add(row);
            }
            rd.Close();
            int affected = rd.RecordsAffected;
            var cols = Columns(schema, types, rows);
            if (sp) _tx.Release("standin_stmt");
            return (cols, rows, affected);
        }
        catch (PostgresException) when (sp)
        {
            _tx.Rollback("standin_stmt");
            throw;
        }
    }

    List<TdsColumn> Columns(IReadOnlyList<NpgsqlDbColumn> schema, string[] types, List<object[]> rows)
    {
        var missing = schema.Where(c => c.TableOID != 0 && !(Attrs.TryGetValue((Database, c.TableOID), out var m) && m.ContainsKey(c.ColumnAttributeNumber ?? 0)))
            .Select(c => (long)c.TableOID).Distinct().ToArray();
        if (missing.Length > 0)
        {
            using var cmd = new NpgsqlCommand("""
                SELECT a.attrelid::int8, a.attnum::int, t.typname::text, a.attidentity <> '', n.nspname::text, c.relname::text, a.attname::text,
                  EXISTS (SELECT 1 FROM pg_index x WHERE x.indrelid = a.attrelid AND x.indisprimary AND a.attnum = ANY (x.indkey))
                FROM pg_attribute a JOIN pg_type t ON t.oid = a.atttypid JOIN pg_class c ON c.oid = a.attrelid JOIN pg_namespace n ON n.oid = c.relnamespace
                WHERE a.attrelid::int8 = ANY ($1) AND a.attnum > 0
                """, _pg, _tx);
            cmd.Parameters.Add(new() { Value = missing });
            var found = new Dictionary<uint, Dictionary<int, Attr>>();
            using (var rd = cmd.ExecuteReader())
                while (rd.Read())
                {
                    var oid = (uint)rd.GetInt64(0);
                    if (!found.TryGetValue(oid, out var m)) found[oid] = m = new();
                    m[rd.GetInt32(1)] = new Attr(rd.GetString(2), rd.GetBoolean(3), rd.GetString(4), rd.GetString(5), rd.GetString(6), rd.GetBoolean(7));
                }
            foreach (var kv in found) Attrs[(Database, kv.Key)] = kv.Value;
        }
        var cols = new List<TdsColumn>();
        for (int i = 0; i < schema.Count; i++)
        {
            var sc = schema[i]; Attr at = null;
            if (sc.TableOID != 0 && Attrs.TryGetValue((Database, sc.TableOID), out var m)) m.TryGetValue(sc.ColumnAttributeNumber ?? 0, out at);
            var col = ColFor(sc.TypeOID, types[i], at?.Type, rows, i);
            col.Name = NameFor(sc.ColumnName ?? ""); col.Identity = at?.Identity == true;
            if (at != null) col.Base = (NameFor(at.Schema), NameFor(at.Table), NameFor(at.Column), at.Key);
            cols.Add(col);
        }
        return cols;
    }

    string NameFor(string n)
    {
        if (n == "?column?") return "";
        return _names.TryGetValue(n, out var s) ? s : DdlNames.TryGetValue(n, out s) ? s : n;
    }

    static readonly Regex Facets = new(@"\((\d+)(?:,\s*(\d+))?\)");

    TdsColumn ColFor(uint oid, string typeName, string domain, List<object[]> rows, int i)
    {
        var f = Facets.Match(typeName ?? ""); int f1 = f.Success ? int.Parse(f.Groups[1].Value) : -1, f2 = f.Success && f.Groups[2].Success ? int.Parse(f.Groups[2].Value) : 0;
        if (domain == "tbit") return TdsColumn.Of(TdsColumn.BITN, 1);
        if (domain == "tinyint") return TdsColumn.Of(TdsColumn.INTN, 1);
        switch (oid)
        {
            case 16: return TdsColumn.Of(TdsColumn.BITN, 1);
            case 21: return TdsColumn.Of(TdsColumn.INTN, 2);
            case 23: return TdsColumn.Of(TdsColumn.INTN, 4);
            case 20: case 26: return TdsColumn.Of(TdsColumn.INTN, 8);
            case 700: return TdsColumn.Of(TdsColumn.FLTN, 4);
            case 701: return TdsColumn.Of(TdsColumn.FLTN, 8);
            case 790: return TdsColumn.Of(TdsColumn.DECN, 17, 19, 4);
            case 1700:
            {
                int prec = f1 > 0 ? f1 : 38, scale = f1 > 0 ? f2 : 0;
                if (f1 <= 0) foreach (var r in rows) if (r[i] is decimal d) scale = Math.Max(scale, TdsColumn.ScaleOf(d));
                scale = Math.Min(scale, prec);
                return TdsColumn.Of(TdsColumn.DECN, TdsColumn.DecLen(prec), prec, scale);
            }
            case 1082: return TdsColumn.Of(TdsColumn.DATEN);
            case 1083: return TdsColumn.Of(TdsColumn.TIMEN, 0, 0, 7);
            case 1114: return f1 is >= 4 ? TdsColumn.Of(TdsColumn.DT2N, 0, 0, 7) : TdsColumn.Of(TdsColumn.DTN, 8);
            case 1184: return TdsColumn.Of(TdsColumn.DTON, 0, 0, 7);
            case 2950: return TdsColumn.Of(TdsColumn.GUID, 16);
            case 17: return TdsColumn.Of(TdsColumn.VARBIN, 0xFFFF);
            case 1043: return TdsColumn.Of(TdsColumn.NVARCHAR, f1 > 0 && f1 <= 4000 ? f1 * 2 : 0xFFFF);
            case 1042: return f1 > 0 && f1 <= 4000 ? TdsColumn.Of(TdsColumn.NCHAR, f1 * 2) : TdsColumn.Of(TdsColumn.NVARCHAR, 0xFFFF);
            default: return TdsColumn.Of(TdsColumn.NVARCHAR, 0xFFFF);
        }
    }

    void SendRows(List<TdsColumn> cols, List<object[]> rows)
    {
        _w.U8(0x81).U16(cols.Count);
        foreach (var c in cols)
        {
            _w.U32(0).U16(0x0009 | (c.Identity ? 0x0010 : 0));
            c.WriteInfo(_w); _w.BVar(c.Name);
        }
        if (_browse)
        {   // TABNAME and COLINFO: the base table and key of each column, for KeyInfo readers and command builders
            var tables = cols.Where(c => c.Base.table != null).Select(c => (c.Base.schema, c.Base.table)).Distinct().ToList();
            var tn = new TdsWriter(); foreach (var (sch, tab) in tables) tn.U8(2).USVar(sch).USVar(tab);
            _w.U8(0xA4).U16((int)tn.Output.Length).Bytes(tn.ToArray());
            var ci = new TdsWriter();
            for (int i = 0; i < cols.Count; i++)
            {
                var b = cols[i].Base; bool differs = b.table != null && !string.Equals(b.column, cols[i].Name, StringComparison.OrdinalIgnoreCase);
                ci.U8(i + 1).U8(b.table == null ? 0 : tables.IndexOf((b.schema, b.table)) + 1).U8((b.table == null ? 0x04 : 0) | (b.key ? 0x08 : 0) | (differs ? 0x20 : 0));
                if (differs) ci.BVar(b.column);
            }
            _w.U8(0xA5).U16((int)ci.Output.Length).Bytes(ci.ToArray());
        }
        foreach (var r in rows)
        {
            _w.U8(0xD1);
            for (int i = 0; i < cols.Count; i++) cols[i].WriteValue(_w, r[i]);
        }
    }
}
