// Loopback stand-in for SQL Server: T-SQL procedures without parameters (CREATE PROCEDURE name AS body), kept as their
// statements per database and run as a batch when called; procedures with parameters are PostgreSQL functions of that name.
using System.Collections.Concurrent;

namespace SqlServerStandIn;

sealed partial class Session
{
    static readonly ConcurrentDictionary<string, List<Tok>> Procedures = new();

    /// <summary>Keeps a parameterless CREATE PROCEDURE batch; false for any other batch.</summary>
    bool CreateProcedure(List<Tok> t)
    {
        if (t.Count < 4 || !t[0].Is("create") || !(t[1].Is("procedure") || t[1].Is("proc"))) return false;
        int at = 2; while (at + 2 < t.Count && t[at + 1].IsOp(".")) at += 2;
        if (!t[at].IsName || at + 1 >= t.Count || !t[at + 1].Is("as")) return false;
        Procedures[PgName(Database) + "." + t[at].Lower] = t.GetRange(at + 2, t.Count - at - 2);
        Done(_doneTok, 0, 0, 0);
        return true;
    }

    /// <summary>Runs a kept procedure of the current database; false when there is none of that name.</summary>
    bool RunProcedure(string proc)
    {
        if (!Procedures.TryGetValue(PgName(Database) + "." + proc, out var body)) return false;
        var stmts = TSql.Split(body);
        for (int i = 0; i < stmts.Count && !_stop;) i = Step(stmts, i, true);
        _stop = false;
        return true;
    }
}
