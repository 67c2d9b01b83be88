// Loopback stand-in for SQL Server: one client connection — login, batches, RPC, transactions — run on PostgreSQL.
using System.Collections.Concurrent;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using Npgsql.Schema;
using NpgsqlTypes;

namespace SqlServerStandIn;

/// <summary>An error to send to the client as an ERROR token.</summary>
sealed class SqlError(int number, string message) : Exception(message) { public int Number = number; }

sealed partial class Session
{
    const byte DONE = 0xFD, DONEPROC = 0xFE, DONEINPROC = 0xFF;
    static long _nextTx, _nextSpid = 50;
    /// <summary>The databases given InitSql, by PostgreSQL oid: a database dropped and made again (here or outside) is a new one.</summary>
    static readonly ConcurrentDictionary<uint, bool> Prepared = new();
    static readonly ConcurrentDictionary<(string, uint), Dictionary<int, Attr>> Attrs = new();
    /// <summary>What PostgreSQL's catalog says about one table column of a result.</summary>
    sealed record Attr(string Type, bool Identity, string Schema, string Table, string Column, bool Key);
    static readonly ConcurrentDictionary<string, string> DdlNames = new();

    readonly TdsConn _conn;
    readonly long _spid = Interlocked.Increment(ref _nextSpid);
    uint _ver = 0x74000004;
    NpgsqlConnection _pg;
    NpgsqlTransaction _tx;
    int _tranCount; long _txId;
    public string Database = "master";
    string _loginDb = "master";
    bool _nocount, _fmtonly, _browse, _stop;
    long _lastCount;
    Dictionary<string, object> _vars = new(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<int, (string stmt, string decl)> _handles = new();
    int _nextHandle = 1;
    TdsWriter _w; int _lastDone = -1;

    public Session(Stream s) => _conn = new TdsConn(s);

    public void Run()
    {
        try
        {
            while (_conn.Read(out var type, out var status, out var data))
            {
                _w = new TdsWriter(); _lastDone = -1; _stop = false;
                bool close = false;
                try
                {
                    if ((status & 0x18) != 0 && type is 1 or 3 or 14) Reset();
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: close = !Login(data); break;
                        case 0x01: Batch(data); break;
                        case 0x03: Rpc(data); break;
                        case 0x0E: TransMgr(data); break;
                        case 0x06: Done(DONE, 0x20, 0, 0); break;
                        default: throw new SqlError(50000, $"TDS message type {type} is not supported by the stand-in");
                    }
                }
                catch (Exception e)
                {
                    Error(e); Done(type == 3 ? DONEPROC : DONE, 2, 0, 0);
                }
                if (_lastDone >= 0) { var b = _w.Output.GetBuffer(); b[_lastDone] &= 0xFE; }
                _conn.Send(4, _w.ToArray());
                if (close) return;
            }
        }
        finally { _pg?.Dispose(); }
    }

    // ---------------- login ----------------

    void PreLogin()
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS (off)
        (byte tok, byte[] val)[] opts = { (0, new byte[] { 11, 0, 0x08, 0x34, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[4]), (4, new byte[] { 0 }) };
        int off = opts.Length * 5 + 1; var head = new TdsWriter(); var body = new TdsWriter();
        foreach (var (tok, val) in opts) { head.U8(tok).U8(off >> 8).U8(off).U8(0).U8(val.Length); body.Bytes(val); off += val.Length; }
        head.U8(0xFF);
        _w.Bytes(head.ToArray()).Bytes(body.ToArray());
    }

    bool Login(byte[] d)
    {
        var r = new TdsReader(d);
        uint ver = BitConverter.ToUInt32(d, 4);
        _ver = Math.Min(ver, 0x74000004u);
        if (_ver < 0x72000000) _ver = 0x72090002;
        int packet = BitConverter.ToInt32(d, 8);
        string Field(int at) { int o = BitConverter.ToUInt16(d, at), n = BitConverter.ToUInt16(d, at + 2); return Encoding.Unicode.GetString(d, o, n * 2); }
        // Only the database is taken from the login record. The user name and password are never
        // checked, and a missing database is created on the spot, where SQL Server would refuse
        // the login.
        string db = Field(68);
        try
        {
            Open(string.IsNullOrEmpty(db) ? "master" : db, create: true);
        }
        catch (Exception e)
        {
            _w.Message(true, 18456, 14, $"Login failed: {e.Message}"); Done(DONE, 2, 0, 0);
            return false;
        }
        _loginDb = Database;
        _w.EnvChange(1, Database, "master");
        _w.EnvChange(7, TdsColumn.Collation, Array.Empty<byte>());
        _w.EnvChange(2, "us_english", "");
        var ack = new TdsWriter().U8(1).U8((int)(_ver >> 24)).U8((int)(_ver >> 16)).U8((int)(_ver >> 8)).U8((int)_ver).BVar("Microsoft SQL Server").U8(11).U8(0).U8(0x08).U8(0x34).ToArray();
        _w.U8(0xAD).U16(ack.Length).Bytes(ack);
        if (packet >= 512 && packet <= 32767) _conn.PacketSize = packet;
        _w.EnvChange(4, _conn.PacketSize.ToString(), "4096");
        Done(DONE, 0, 0, 0);
        return true;
    }

    void Reset()
    {
        if (_tx != null) { _tx.Rollback(); _tx = null; _tranCount = 0; }
        if (!string.Equals(Database, _loginDb, StringComparison.OrdinalIgnoreCase)) Open(_loginDb, create: false);
        _nocount = _fmtonly = _browse = false;
        _w.EnvChange(18, Array.Empty<byte>(), Array.Empty<byte>());
    }

    // ---------------- databases ----------------

    static string PgName(string db) => db.ToLowerInvariant();

    static NpgsqlConnection Connect(string pgDb) =>
        new(new NpgsqlConnectionStringBuilder(Program.Postgres) { Database = pgDb, Pooling = false, IncludeErrorDetail = true, SearchPath = "dbo,public", Timezone = TimeZoneInfo.Local.Id == "Etc/UTC" ? "UTC" : null }.ConnectionString);

    static bool Exists(string db)
    {
        using var c = Connect("postgres"); c.Open();
        using var cmd = new NpgsqlCommand("SELECT 1 FROM pg_database WHERE datname = $1", c);
        cmd.Parameters.Add(new() { Value = PgName(db) });
        return cmd.ExecuteScalar() != null;
    }

    static void CreateDb(string db)
    {
        using var c = Connect("postgres"); c.Open();
        try { new NpgsqlCommand($"CREATE DATABASE \"{PgName(db).Replace("\"", "\"\"")}\"", c).ExecuteNonQuery(); }
        catch (PostgresException e) when (e.SqlState == "42P04") { throw new SqlError(1801, $"Database '{db}' already exists. Choose a different database name."); }
    }

    void Open(string db, bool create)
    {
        if (Restoring.ContainsKey(db)) throw new SqlError(927, $"Database '{db}' cannot be opened. It is in the middle of a restore.");
        if (!Exists(db)) { if (create) { try { CreateDb(db); } catch (SqlError) { } } else throw new SqlError(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly."); }
        var pg = Connect(PgName(db)); pg.Open();
        Prepare(pg);
        _pg?.Dispose(); _pg = pg; Database = db;
    }

    static void Prepare(NpgsqlConnection pg)
    {
        var oid = (uint)new NpgsqlCommand("SELECT oid FROM pg_database WHERE datname = current_database()", pg).ExecuteScalar();
        // The InitSql run here differs from SQL Server in places. scope_identity returns
        // PostgreSQL's lastval, the last sequence value of the whole session rather than of the
        // current scope. object_id ignores its type argument. newsequentialid gives random ids
        // rather than rising ones. suser_sname and user_name always answer 'sa' and 'dbo'.
        lock (Prepared) if (!Prepared.ContainsKey(oid)) { new NpgsqlCommand(InitSql, pg).ExecuteNonQuery(); pg.ReloadTypes(); Prepared[oid] = true; }
    }

    /// <summary>What each database gets so that T-SQL's types and functions resolve (idempotent).</summary>
    const string InitSql = """
        CREATE SCHEMA IF NOT EXISTS dbo;
        CREATE EXTENSION IF NOT EXISTS citext SCHEMA public;
        DO $$ BEGIN CREATE DOMAIN public.tbit AS smallint CHECK (VALUE IN (0, 1)); EXCEPTION WHEN duplicate_object THEN NULL; END $$;
        DO $$ BEGIN CREATE DOMAIN public.tinyint AS smallint CHECK (VALUE BETWEEN 0 AND 255); EXCEPTION WHEN duplicate_object THEN NULL; END $$;
        DO $$ BEGIN CREATE OPERATOR public.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat); EXCEPTION WHEN duplicate_function THEN NULL; END $$;
        CREATE OR REPLACE FUNCTION public.scope_identity() RETURNS numeric LANGUAGE plpgsql AS $$ BEGIN RETURN lastval(); EXCEPTION WHEN others THEN RETURN NULL; END $$;
        CREATE OR REPLACE FUNCTION public.tsql_datetime(timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS
          $$SELECT date_trunc('second', $1) + make_interval(secs => round((extract(microseconds FROM $1)::numeric % 1000000) * 0.0003) / 300.0)$$;
        CREATE OR REPLACE FUNCTION public.getdate() RETURNS timestamp LANGUAGE sql AS 'SELECT tsql_datetime(clock_timestamp()::timestamp)';
        CREATE OR REPLACE FUNCTION public.tsql_add_days(timestamp, numeric) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$SELECT $1 + $2 * interval '1 day'$$;
        CREATE OR REPLACE FUNCTION public.tsql_sub_days(timestamp, numeric) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$SELECT $1 - $2 * interval '1 day'$$;
        DO $$ BEGIN CREATE OPERATOR public.+ (LEFTARG = timestamp, RIGHTARG = numeric, FUNCTION = tsql_add_days); EXCEPTION WHEN duplicate_function THEN NULL; END $$;
        DO $$ BEGIN CREATE OPERATOR public.- (LEFTARG = timestamp, RIGHTARG = numeric, FUNCTION = tsql_sub_days); EXCEPTION WHEN duplicate_function THEN NULL; END $$;
        CREATE OR REPLACE FUNCTION public.getutcdate() RETURNS timestamp LANGUAGE sql AS $$SELECT tsql_datetime((clock_timestamp() AT TIME ZONE 'UTC')::timestamp)$$;
        CREATE OR REPLACE FUNCTION public.sysdatetime() RETURNS timestamp(6) LANGUAGE sql AS 'SELECT clock_timestamp()::timestamp(6)';
        CREATE OR REPLACE FUNCTION public.newid() RETURNS uuid LANGUAGE sql AS 'SELECT gen_random_uuid()';
        CREATE OR REPLACE FUNCTION public.newsequentialid() RETURNS uuid LANGUAGE sql AS 'SELECT gen_random_uuid()';
        CREATE OR REPLACE FUNCTION public.sysutcdatetime() RETURNS timestamp(6) LANGUAGE sql AS $$SELECT (clock_timestamp() AT TIME ZONE 'UTC')::timestamp(6)$$;
        CREATE OR REPLACE FUNCTION public.len(text) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT length(rtrim($1))';
        CREATE OR REPLACE FUNCTION public.charindex(text, text, int DEFAULT 1) RETURNS int LANGUAGE sql IMMUTABLE AS
          'SELECT CASE WHEN strpos(substr($2, greatest($3, 1)), $1) = 0 THEN 0 ELSE strpos(substr($2, greatest($3, 1)), $1) + greatest($3, 1) - 1 END';
        CREATE OR REPLACE FUNCTION public.isnumeric(text) RETURNS int LANGUAGE sql IMMUTABLE AS $$SELECT CASE WHEN $1 ~ '^\s*[-+]?([0-9]+\.?[0-9]*|\.[0-9]+)\s*$' THEN 1 ELSE 0 END$$;
        CREATE OR REPLACE FUNCTION public.suser_sname() RETURNS text LANGUAGE sql AS $$SELECT 'sa'::text$$;
        CREATE OR REPLACE FUNCTION public.user_name() RETURNS text LANGUAGE sql AS $$SELECT 'dbo'::text$$;
        CREATE OR REPLACE FUNCTION public.object_id(text, text DEFAULT NULL) RETURNS int LANGUAGE sql AS
          $$SELECT to_regclass(lower(replace(replace($1, '[', ''), ']', '')))::oid::int$$;
        CREATE OR REPLACE FUNCTION public.db_id(text DEFAULT NULL) RETURNS int LANGUAGE sql AS
          'SELECT oid::int FROM pg_database WHERE datname = lower(coalesce($1, current_database()))';
        CREATE OR REPLACE FUNCTION public.serverproperty(text) RETURNS text LANGUAGE sql AS $$SELECT CASE lower($1)
          WHEN 'engineedition' THEN '3' WHEN 'productversion' THEN '11.0.2100.60' WHEN 'edition' THEN 'Developer Edition'
          WHEN 'collation' THEN 'SQL_Latin1_General_CP1_CI_AS' WHEN 'servername' THEN 'STANDIN' WHEN 'machinename' THEN 'STANDIN'
          WHEN 'productlevel' THEN 'RTM' WHEN 'issingleuser' THEN '0' WHEN 'isclustered' THEN '0' END$$;
        CREATE OR REPLACE FUNCTION public.tsql_unit(text) RETURNS text LANGUAGE sql IMMUTABLE AS $$SELECT CASE lower($1)
          WHEN 'yy' THEN 'year' WHEN 'yyyy' THEN 'year' WHEN 'qq' THEN 'quarter' WHEN 'q' THEN 'quarter' WHEN 'mm' THEN 'month' WHEN 'm' THEN 'month'
          WHEN 'dd' THEN 'day' WHEN 'd' THEN 'day' WHEN 'dy' THEN 'doy' WHEN 'dayofyear' THEN 'doy' WHEN 'wk' THEN 'week' WHEN 'ww' THEN 'week'
          WHEN 'dw' THEN 'dow' WHEN 'weekday' THEN 'dow' WHEN 'hh' THEN 'hour' WHEN 'mi' THEN 'minute' WHEN 'n' THEN 'minute'
          WHEN 'ss' THEN 'second' WHEN 's' THEN 'second' WHEN 'ms' THEN 'millisecond' ELSE lower($1) END$$;
        CREATE OR REPLACE FUNCTION public.dateadd(text, numeric, timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$SELECT $3 +
          CASE tsql_unit($1) WHEN 'quarter' THEN $2 * interval '3 month' WHEN 'doy' THEN $2 * interval '1 day' WHEN 'dow' THEN $2 * interval '1 day'
          ELSE $2 * ('1 ' || tsql_unit($1))::interval END$$;
        CREATE OR REPLACE FUNCTION public.datepart(text, timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS
          $$SELECT CASE tsql_unit($1) WHEN 'dow' THEN extract(dow FROM $2)::int + 1 WHEN 'millisecond' THEN extract(millisecond FROM $2)::int % 1000
          ELSE date_part(tsql_unit($1), $2)::int END$$;
        CREATE OR REPLACE FUNCTION public.datediff(text, timestamp, timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $$SELECT CASE tsql_unit($1)
          WHEN 'year' THEN extract(year FROM $3)::int - extract(year FROM $2)::int
          WHEN 'quarter' THEN (extract(year FROM $3)::int * 4 + extract(quarter FROM $3)::int) - (extract(year FROM $2)::int * 4 + extract(quarter FROM $2)::int)
          WHEN 'month' THEN (extract(year FROM $3)::int * 12 + extract(month FROM $3)::int) - (extract(year FROM $2)::int * 12 + extract(month FROM $2)::int)
          WHEN 'week' THEN (date_trunc('week', $3 + interval '1 day')::date - date_trunc('week', $2 + interval '1 day')::date) / 7
          WHEN 'hour' THEN (extract(epoch FROM date_trunc('hour', $3) - date_trunc('hour', $2)) / 3600)::int
          WHEN 'minute' THEN (extract(epoch FROM date_trunc('minute', $3) - date_trunc('minute', $2)) / 60)::int
          WHEN 'second' THEN extract(epoch FROM date_trunc('second', $3) - date_trunc('second', $2))::int
          WHEN 'millisecond' THEN (extract(epoch FROM $3 - $2) * 1000)::int
          ELSE $3::date - $2::date END$$;
        CREATE OR REPLACE FUNCTION public.year(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT extract(year FROM $1)::int';
        CREATE OR REPLACE FUNCTION public.month(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT extract(month FROM $1)::int';
        CREATE OR REPLACE FUNCTION public.day(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT extract(day FROM $1)::int';
        DO $$ DECLARE s text; d text; BEGIN   -- character values convert to numbers, dates and ids on assignment, as in T-SQL
          FOREACH s IN ARRAY ARRAY['text', 'varchar', 'bpchar'] LOOP FOREACH d IN ARRAY ARRAY['int2', 'int4', 'int8', 'numeric', 'float4', 'float8', 'timestamp', 'date', 'time', 'uuid'] LOOP
            BEGIN EXECUTE format('CREATE CAST (%s AS %s) WITH INOUT AS ASSIGNMENT', s, d); EXCEPTION WHEN duplicate_object THEN NULL; END; END LOOP; END LOOP; END $$;
        CREATE OR REPLACE FUNCTION public.standin_note(rel text, cols text[], notes text[]) RETURNS int LANGUAGE plpgsql AS $$BEGIN
          FOR i IN 1 .. coalesce(array_length(cols, 1), 0) LOOP EXECUTE format('COMMENT ON COLUMN %s.%I IS %L', rel::regclass, cols[i], notes[i]); END LOOP; RETURN 0; END$$;
        CREATE OR REPLACE FUNCTION public.sp_columns(table_name text, table_owner text DEFAULT NULL, table_qualifier text DEFAULT NULL, column_name text DEFAULT NULL)
          RETURNS TABLE ("TABLE_QUALIFIER" text, "TABLE_OWNER" text, "TABLE_NAME" text, "COLUMN_NAME" text, "DATA_TYPE" smallint, "TYPE_NAME" text) LANGUAGE sql AS $$
          SELECT current_database()::text, n.nspname::text, c.relname::text, coalesce(substr(d.note, strpos(d.note, ' ') + 1), a.attname::text),
            (SELECT m.code FROM (VALUES ('bit', -7), ('tinyint', -6), ('smallint', 5), ('int', 4), ('bigint', -5), ('decimal', 3), ('numeric', 2), ('money', 3),
              ('float', 6), ('real', 7), ('datetime', 11), ('smalldatetime', 11), ('char', 1), ('varchar', 12), ('text', -1), ('nchar', -8), ('nvarchar', -9),
              ('ntext', -10), ('binary', -2), ('varbinary', -3), ('image', -4), ('uniqueidentifier', -11)) m(name, code) WHERE m.name = d.type)::smallint,
            d.type || CASE WHEN a.attidentity <> '' THEN ' identity' ELSE '' END
          FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid JOIN pg_namespace n ON n.oid = c.relnamespace JOIN pg_type t ON t.oid = a.atttypid
          CROSS JOIN LATERAL (SELECT col_description(c.oid, a.attnum) AS note) x
          CROSS JOIN LATERAL (SELECT x.note, coalesce(nullif(split_part(x.note, ' ', 1), ''), CASE t.typname WHEN 'int4' THEN 'int' WHEN 'int2' THEN 'smallint'
              WHEN 'int8' THEN 'bigint' WHEN 'tbit' THEN 'bit' WHEN 'bool' THEN 'bit' WHEN 'varchar' THEN 'nvarchar' WHEN 'bpchar' THEN 'nchar' WHEN 'text' THEN 'nvarchar'
              WHEN 'timestamp' THEN 'datetime' WHEN 'timestamptz' THEN 'datetimeoffset' WHEN 'bytea' THEN 'varbinary' WHEN 'float8' THEN 'float'
              WHEN 'float4' THEN 'real' WHEN 'uuid' THEN 'uniqueidentifier' WHEN 'numeric' THEN 'decimal' ELSE t.typname::text END) AS type) d
          WHERE a.attnum > 0 AND NOT a.attisdropped AND c.relkind IN ('r', 'v', 'p') AND n.nspname IN ('dbo', 'public') AND c.relname LIKE lower($1)
            AND ($2 IS NULL OR n.nspname LIKE lower($2)) AND ($4 IS NULL OR a.attname LIKE lower($4))
          ORDER BY n.nspname, c.relname, a.attnum $$;
        CREATE SCHEMA IF NOT EXISTS sys;
        CREATE OR REPLACE VIEW sys.objects AS SELECT c.relname::citext AS name, c.oid::int AS object_id, c.relnamespace::int AS schema_id,
          (CASE c.relkind WHEN 'r' THEN 'U' WHEN 'v' THEN 'V' WHEN 'S' THEN 'SO' ELSE 'IT' END)::varchar(2) AS type
          FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname IN ('dbo', 'public') AND c.relkind IN ('r', 'v', 'S')
          UNION ALL SELECT p.proname::citext, p.oid::int, p.pronamespace::int, 'P' FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace WHERE n.nspname = 'dbo';
        CREATE OR REPLACE VIEW sys.tables AS SELECT name, object_id, schema_id, type FROM sys.objects WHERE type = 'U';
        CREATE OR REPLACE VIEW sys.views AS SELECT name, object_id, schema_id, type FROM sys.objects WHERE type = 'V';
        CREATE OR REPLACE VIEW sys.procedures AS SELECT name, object_id, schema_id, type FROM sys.objects WHERE type = 'P';
        CREATE OR REPLACE VIEW sys.columns AS SELECT a.attrelid::int AS object_id, a.attname::citext AS name, a.attnum::int AS column_id,
          (NOT a.attnotnull)::int::tbit AS is_nullable, (a.attidentity <> '')::int::tbit AS is_identity
          FROM pg_attribute a JOIN sys.objects o ON o.object_id = a.attrelid::int WHERE a.attnum > 0 AND NOT a.attisdropped;
        CREATE OR REPLACE VIEW sys.schemas AS SELECT nspname::citext AS name, oid::int AS schema_id FROM pg_namespace;
        CREATE OR REPLACE VIEW sys.indexes AS SELECT i.relname::citext AS name, x.indrelid::int AS object_id, x.indisunique::int::tbit AS is_unique,
          x.indisprimary::int::tbit AS is_primary_key FROM pg_index x JOIN pg_class i ON i.oid = x.indexrelid;
        CREATE OR REPLACE VIEW sys.databases AS SELECT datname::citext AS name, oid::int AS database_id, 0 AS state,
          'FULL'::varchar(60) AS recovery_model_desc FROM pg_database WHERE NOT datistemplate;   -- the model BACKUP records
        CREATE OR REPLACE VIEW sys.sysdatabases AS SELECT name, database_id AS dbid FROM sys.databases;
        CREATE SCHEMA IF NOT EXISTS info_schema;
        CREATE OR REPLACE VIEW info_schema.tables AS SELECT table_catalog::citext AS table_catalog, table_schema::citext AS table_schema,
          table_name::citext AS table_name, (CASE table_type WHEN 'VIEW' THEN 'VIEW' ELSE 'BASE TABLE' END)::varchar(10) AS table_type
          FROM information_schema.tables WHERE table_schema IN ('dbo', 'public');
        CREATE OR REPLACE VIEW info_schema.columns AS SELECT table_catalog::citext AS table_catalog, table_schema::citext AS table_schema,
          table_name::citext AS table_name, column_name::citext AS column_name, ordinal_position::int AS ordinal_position,
          column_default::text AS column_default, is_nullable::varchar(3) AS is_nullable, data_type::text AS data_type,
          character_maximum_length::int AS character_maximum_length, numeric_precision::tinyint AS numeric_precision, numeric_scale::int AS numeric_scale
          FROM information_schema.columns WHERE table_schema IN ('dbo', 'public');
        CREATE OR REPLACE VIEW info_schema.schemata AS SELECT catalog_name::citext AS catalog_name, schema_name::citext AS schema_name FROM information_schema.schemata;
        """;

    // ---------------- requests ----------------

    int SkipHeaders(byte[] d) => d.Length >= 4 ? BitConverter.ToInt32(d, 0) : 0;

    void Batch(byte[] d)
    {
        int p = SkipHeaders(d);
        RunBatch(Encoding.Unicode.GetString(d, p, d.Length - p), DONE);
        if (_lastDone < 0) Done(DONE, 0, 0, 0);
    }

    void TransMgr(byte[] d)
    {
        var r = new TdsReader(d, SkipHeaders(d));
        int req = r.U16();
        switch (req)
        {
            case 5: { int iso = r.U8(); Begin(iso); break; }
            case 7: case 8:
            {
                r.BVar(); bool again = r.More && (r.U8() & 1) != 0;
                if (req == 7) Commit(); else Rollback();
                if (again) Begin(r.More ? r.U8() : 0);
                break;
            }
            case 9: { var name = r.BVar(); if (_tx == null) throw new SqlError(628, "No transaction is active."); _tx.Save(TSql.QuoteName(name)); break; }
            default: throw new SqlError(50000, $"transaction manager request {req} is not supported by the stand-in");
        }
        Done(DONE, 0, 0, 0);
    }

    void Begin(int iso = 0)
    {
        if (_tx != null) { _tranCount++; return; }
        // Snapshot (5) runs as PostgreSQL REPEATABLE READ. READ UNCOMMITTED (1) behaves in
        // PostgreSQL as READ COMMITTED, so the dirty reads SQL Server allows at that level never
        // happen here.
        _tx = _pg.BeginTransaction(iso switch { 1 => IsolationLevel.ReadUncommitted, 3 => IsolationLevel.RepeatableRead, 4 => IsolationLevel.Serializable, 5 => IsolationLevel.RepeatableRead, _ => IsolationLevel.ReadCommitted });
        _tranCount = 1; _txId = Interlocked.Increment(ref _nextTx);
        _w.EnvChange(8, BitConverter.GetBytes(_txId), Array.Empty<byte>());
    }

    void Commit()
    {
        if (_tx == null) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (--_tranCount > 0) return;
        try { _tx.Commit(); } finally { _tx = null; _w.EnvChange(9, Array.Empty<byte>(), BitConverter.GetBytes(_txId)); }
    }

    void Rollback(string savepoint = null)
    {
        if (_tx == null) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (savepoint != null) { _tx.Rollback(TSql.QuoteName(savepoint)); return; }
        try { _tx.Rollback(); } finally { _tx = null; _tranCount = 0; _w.EnvChange(10, Array.Empty<byte>(), BitConverter.GetBytes(_txId)); }
    }

    void Rpc(byte[] d)
    {
        var r = new TdsReader(d, SkipHeaders(d));
        while (r.More)
        {
            int nl = r.U16(); string proc; int procId = 0;
            // Only ids 10 to 13 and 15 get their SQL Server names. The cursor procedures (ids 1 to
            // 9) and id 14 become a made-up name such as proc#2, which is then run as an EXEC of
            // that name.
            if (nl == 0xFFFF) { procId = r.U16(); proc = procId switch { 10 => "sp_executesql", 11 => "sp_prepare", 12 => "sp_execute", 13 => "sp_prepexec", 15 => "sp_unprepare", _ => "proc#" + procId }; }
            else proc = r.UStr(nl);
            r.U16(); // option flags
            var ps = new List<(string name, bool output, TdsColumn col, object value)>();
            while (r.More && r.Data[r.Position] is not (0xFF or 0x80 or 0xFE))
            {
                string name = r.BVar(); int st = r.U8(); var col = TdsColumn.ReadInfo(r);
                ps.Add((name, (st & 1) != 0, col, col.ReadValue(r)));
            }
            RunRpc(proc.ToLowerInvariant().Replace("[", "").Replace("]", "").Replace("dbo.", "").Replace("sys.", ""), ps);
            if (r.More) r.U8();
        }
    }

    void RunRpc(string proc, List<(string name, bool output, TdsColumn col, object value)> ps)
    {
        _vars = new(StringComparer.OrdinalIgnoreCase);
        string stmt = null; int first = 0; var outVals = new Dictionary<int, object>();
        try
        {
            switch (proc)
            {
                case "sp_executesql":
                    stmt = ps.Count > 0 ? (string)ps[0].value : ""; first = 2; break;
                case "sp_prepare": case "sp_prepexec":
                {
                    int h = _nextHandle++; _handles[h] = ((string)ps[2].value, (string)ps[1].value); outVals[0] = h;
                    if (proc == "sp_prepexec") { stmt = _handles[h].stmt; first = 3; }
                    break;
                }
                case "sp_execute":
                    if (!_handles.TryGetValue(Convert.ToInt32(ps[0].value), out var hv)) throw new SqlError(8179, "Could not find prepared statement with handle " + ps[0].value + ".");
                    stmt = hv.stmt; first = 1;
                    for (int i = 1; i < ps.Count; i++) if (string.IsNullOrEmpty(ps[i].name)) ps[i] = (DeclName(hv.decl, i - 1), ps[i].output, ps[i].col, ps[i].value);
                    break;
                case "sp_unprepare": _handles.Remove(Convert.ToInt32(ps[0].value)); break;
                case "sp_reset_connection": Reset(); break;
                default:
                {
                    var sb = new StringBuilder("exec " + proc);
                    for (int i = 0; i < ps.Count; i++) sb.Append(i == 0 ? " " : ", ").Append(string.IsNullOrEmpty(ps[i].name) ? "@p" + i : ps[i].name + " = " + ps[i].name);
                    stmt = sb.ToString(); break;
                }
            }
            if (proc == "sp_prepexec") for (int i = 3; i < ps.Count; i++) if (string.IsNullOrEmpty(ps[i].name)) ps[i] = (DeclName(_handles[(int)outVals[0]].decl, i - 3), ps[i].output, ps[i].col, ps[i].value);
            string decl = proc == "sp_executesql" && ps.Count > 1 ? ps[1].value as string : null;
            for (int i = first; i < ps.Count; i++)
            {
                if (ps[i].name.Length == 0) ps[i] = (DeclName(decl, i - first), ps[i].output, ps[i].col, ps[i].value);
                _vars[ps[i].name] = ps[i].value;
            }
            if (stmt != null) RunBatch(stmt, DONEINPROC);
        }
        catch (Exception e) { Error(e); Done(DONEPROC, 2, 0, 0); return; }
        // The RETURNSTATUS token always carries 0, where SQL Server sends the RETURN value of the
        // procedure that ran.
        _w.U8(0x79).I32(0);
        for (int i = 0; i < ps.Count; i++)
        {
            if (!ps[i].output) continue;
            object v = outVals.TryGetValue(i, out var ov) ? ov : i >= first && _vars.TryGetValue(ps[i].name, out var vv) ? vv : null;
            var col = ps[i].col.Canon();
            _w.U8(0xAC).U16(i).BVar(ps[i].name).U8(1).U32(0).U16(0); col.WriteInfo(_w); col.WriteValue(_w, v);
        }
        Done(DONEPROC, 0, 0, 0);
    }

    static string DeclName(string decl, int index)
    {
        var names = Regex.Matches(decl ?? "", @"@[\w#$@]+").Select(m => m.Value).ToList();
        return index < names.Count ? names[index] : "@P" + (index + 1);
    }

    // ---------------- tokens ----------------

    void Done(byte token, int status, int curCmd, long rows)
    {
        _lastDone = (int)_w.Output.Length + 1;
        _w.Done(token, status | 1, curCmd, rows);
    }

    void Error(Exception e)
    {
        var (num, msg) = Map(e);
        // Every error goes out at severity 16, while SQL Server gives some of the mapped numbers
        // other levels, such as 13 for deadlock 1205 and 14 for duplicate key 2627.
        _w.Message(true, num, 16, msg);
        if (e is not SqlError and not PostgresException) Console.WriteLine($"[{_spid}] {e}");
    }

    /// <summary>The SQL Server error number and text for an error of PostgreSQL or of the stand-in.</summary>
    public static (int number, string message) Map(Exception e)
    {
        // A SQLSTATE not listed becomes number 50000, the number SQL Server uses for messages
        // raised without one. Only 208 and 207 get SQL Server's wording; every other error carries
        // PostgreSQL's text and detail.
        return e switch
        {
            SqlError s => (s.Number, s.Message),
            PostgresException p => (p.SqlState switch
            {
                "42P01" => 208, "42703" => 207, "23505" => 2627, "23503" => 547, "23502" => 515, "42601" => 102, "22P02" => 245,
                "22001" => 8152, "40P01" => 1205, "3D000" => 911, "42P07" => 2714, "42883" => 195, "42P04" => 1801, "22012" => 8134,
                "23514" => 547, "42501" => 229, "25P02" => 3930, _ => 50000
            }, p.SqlState switch
            {
                "42P01" => Regex.Replace(p.MessageText, "^relation \"(.*)\" does not exist$", "Invalid object name '$1'."),
                "42703" => Regex.Replace(p.MessageText, "^column \"?(.*?)\"? does not exist$", "Invalid column name '$1'."),
                _ => p.MessageText + (p.Detail != null ? " " + p.Detail : "")
            }),
            NpgsqlException n => (50000, n.Message),
            _ => (50000, e.Message)
        };
    }
}
