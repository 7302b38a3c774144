// Stand-in for SQL Server for this project's tests and runs: running batches and procedure calls on PostgreSQL.
using System.Globalization;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn;

partial class Session
{
    List<Param> pars; List<string> lits; byte doneTok; Tokens tok; string lastSql;

    /// <summary>Runs a, catching errors into an ERROR token (and DONE with the error bit).</summary>
    bool Guard(Tokens t, byte done, Action a)
    {
        lastSql = null;
        try { a(); return true; }
        catch (Exception e) when (e is NpgsqlException or NotSupportedException or InvalidOperationException or FormatException or InvalidCastException or OverflowException or ArgumentException)
        {
            var p = e as PostgresException;
            // Only these PostgreSQL states map to SQL Server error numbers; any other error comes
            // back as 50000, and every error is sent with severity 16.
            int num = p?.SqlState switch
            {
                "23505" => 2627, "42P01" => 208, "42703" => 207, "42883" => 195, "23502" => 515, "22P02" or "22007" or "22008" => 241,
                "22003" => 8115, "22001" => 8152, "40P01" => 1205, "23503" => 547, "P0001" => 50000, null => 50000, _ => 50000
            };
            string msg = p != null ? p.MessageText + (p.Detail != null ? " (" + p.Detail + ")" : "") : e.Message;
            Program.Log($"ERROR {msg}" + (lastSql != null ? $"\n    in: {lastSql}" : ""));
            t.Message(true, num, 16, msg); t.Done(done, Tokens.Error, 0, 0);
            return false;
        }
    }

    /// <summary>Runs a T-SQL batch (statement by statement); on error the work of the batch is undone.</summary>
    bool RunBatch(Tokens t, string sql, List<Param> ps, byte done)
    {
        tok = t; pars = ps; doneTok = done; lits = new List<string>();
        var st = TSql.Split(TSql.Protect(sql, lits));
        int start = trans;
        if (start > 0) Pg("savepoint tds_batch");
        // The batch stops at its first error, and work done inside a transaction is rolled back.
        // SQL Server with XACT_ABORT off ends only the failing statement for most errors and runs
        // the rest of the batch.
        bool ok = Guard(t, done, () => { for (int i = 0; i < st.Count;) Stmt(st, ref i, true); });
        if (!ok && trans > 0 && pg.FullState == System.Data.ConnectionState.Open)
        {
            if (start == 0) { Pg("rollback"); trans = 0; } else { Pg("rollback to savepoint tds_batch"); trans = start; }
        }
        return ok;
    }

    static bool Is(string s, string w) => s.Equals(w, StringComparison.OrdinalIgnoreCase);

    /// <summary>Runs (or skips, when run is false) the statement at i: a block, an IF, or a plain statement.</summary>
    void Stmt(List<string> st, ref int i, bool run)
    {
        string p = st[i++];
        if (Is(p, "begin"))
        {
            while (i < st.Count && !Is(st[i], "end")) Stmt(st, ref i, run);
            i++; return;
        }
        if (Is(p, "end") || Is(p, "else")) return;
        var fw = Regex.Match(p, @"^\w+").Value.ToLowerInvariant();
        if (fw == "if")
        {
            bool c = run && Scalar("select case when " + p[2..] + " then 1 else 0 end") is int x && x == 1;
            if (i < st.Count) Stmt(st, ref i, c);
            if (i < st.Count && Is(st[i], "else")) { i++; if (i < st.Count) Stmt(st, ref i, run && !c); }
            return;
        }
        if (!run) return;
        switch (fw)
        {
            case "set":
                if (Regex.IsMatch(p, @"^set\s+@", RegexOptions.IgnoreCase)) throw new NotSupportedException("T-SQL variables are not supported by the SQL Server stand-in: " + TSql.Restore(p, lits));
                return; // SET NOCOUNT/XACT_ABORT/... : nothing to do
            case "begin": if (trans++ == 0) Pg("begin"); return;
            case "commit": if (trans > 0 && --trans == 0) Pg("commit"); return;
            case "rollback": if (trans > 0) Pg("rollback"); trans = 0; return;
            // PRINT sends no message, and RETURN does not end the batch, so the statements after
            // it still run; SQL Server stops the batch at RETURN.
            case "print": case "return": return;
            case "declare": case "while": throw new NotSupportedException($"{fw.ToUpperInvariant()} is not supported by the SQL Server stand-in");
            case "exec": case "execute": ExecText(p); return;
            case "backup": BackupText(p); return;
        }
        foreach (var r in Query(p)) Send(r);
    }

    object Scalar(string protectedSql)
    {
        var r = Query(protectedSql).FirstOrDefault(x => x.Cols != null);
        return r?.Rows.Count > 0 ? r.Rows[0][0] : null;
    }

    /// <summary>Rewrites, binds and runs one statement.</summary>
    List<Res> Query(string p)
    {
        var sql = TSql.Restore(Bind(TSql.Rewrite(p, lits), out var args), lits);
        return Run(sql, args, TSql.Restore(p, lits));
    }

    string Bind(string s, out List<object> args)
    {
        var a = new List<object>(); var idx = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        s = TSql.Bind(s, n =>
        {
            if (idx.TryGetValue(n, out var k)) return k;
            var p = pars.FirstOrDefault(x => Is(x.Name.TrimStart('@'), n));
            if (p == null) return 0;
            a.Add(p.Value); return idx[n] = a.Count;
        });
        args = a; return s;
    }

    /// <summary>Integers and dates go typed in statements (untyped to functions, whose argument types then decide).</summary>
    static NpgsqlParameter ToPg(object v, bool typed) => v switch
    {
        null => new NpgsqlParameter { Value = DBNull.Value, NpgsqlDbType = NpgsqlDbType.Unknown },
        byte[] b => new NpgsqlParameter { Value = b, NpgsqlDbType = NpgsqlDbType.Bytea },
        int or long when typed => new NpgsqlParameter { Value = v },
        DateTime d when typed => new NpgsqlParameter { Value = DateTime.SpecifyKind(d, DateTimeKind.Unspecified), NpgsqlDbType = NpgsqlDbType.Timestamp },
        // Everything else goes as untyped text: PostgreSQL takes the type from where it is used, as SQL Server converts implicitly.
        _ => new NpgsqlParameter
        {
            NpgsqlDbType = NpgsqlDbType.Unknown,
            Value = v switch
            {
                DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture),
                bool b => b ? "1" : "0",
                IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
                _ => v.ToString()
            }
        }
    };

    /// <summary>Runs PostgreSQL SQL and buffers its results; orig gives the spelling of column names.</summary>
    List<Res> Run(string sql, List<object> args, string orig, bool typed = true)
    {
        lastSql = sql;
        if (Program.Trace) Program.Log("SQL " + sql + (args.Count > 0 ? "  -- " + string.Join(", ", args.Select(a => a is string ? $"'{a}'" : a ?? "NULL")) : ""));
        var names = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(orig, @"\b[A-Za-z_][A-Za-z0-9_]*\b")) names.TryAdd(m.Value.ToLowerInvariant(), m.Value);
        string Name(string n) => n == "?column?" ? "" : names.TryGetValue(n, out var s) || Program.SchemaCase.TryGetValue(n, out s) ? s : n;
        var fw = Regex.Match(sql, @"^\s*(\w+)").Groups[1].Value.ToLowerInvariant();
        ushort cmd = fw switch { "select" => 0xC1, "insert" => 0xC3, "delete" => 0xC4, "update" => 0xC5, _ => 0 };
        using var c = new NpgsqlCommand(sql, pg);
        foreach (var a in args) c.Parameters.Add(ToPg(a, typed));
        var res = new List<Res>();
        using var r = c.ExecuteReader();
        do
        {
            if (r.FieldCount == 0) { res.Add(new Res { Affected = r.RecordsAffected, Cmd = cmd }); continue; }
            var rows = new List<object[]>();
            while (r.Read())
            {
                var row = new object[r.FieldCount];
                for (int i = 0; i < row.Length; i++)
                {
                    object v;
                    try { v = r.GetValue(i); } catch (InvalidCastException) { v = r.GetFieldValue<string>(i); }
                    row[i] = v switch
                    {
                        DBNull => null, DateOnly d => d.ToDateTime(TimeOnly.MinValue), DateTime { Kind: DateTimeKind.Utc } u => u.ToLocalTime(),
                        DateTimeOffset o => o.LocalDateTime, TimeSpan or TimeOnly or char or System.Collections.BitArray or Array and not byte[] => v.ToString(), _ => v
                    };
                }
                rows.Add(row);
            }
            var cols = new List<(string, TypeInfo)>();
            for (int i = 0; i < r.FieldCount; i++)
            {
                Type ft; try { ft = r.GetFieldType(i); } catch (InvalidCastException) { ft = typeof(string); }
                var vals = rows.Select(x => x[i]).Where(x => x != null).ToList();
                if (vals.Count > 0 && vals.All(x => x is string) || ft == typeof(TimeSpan) || ft == typeof(char)) ft = typeof(string);
                cols.Add((Name(r.GetName(i)), TypeInfo.ForColumn(ft == typeof(DateOnly) ? typeof(DateTime) : ft, vals)));
            }
            res.Add(new Res { Cols = cols, Rows = rows, Affected = rows.Count, Cmd = 0xC1 });
        } while (r.NextResult());
        return res;
    }

    void Send(Res r)
    {
        if (r.Cols != null) { tok.Columns(r.Cols); foreach (var row in r.Rows) tok.Row(r.Cols, row); }
        tok.Done(doneTok, (ushort)(Tokens.More | (r.Affected >= 0 ? Tokens.Count : 0)), r.Cmd, Math.Max(r.Affected, 0));
    }

    /// <summary>EXEC name [@p =] value [OUTPUT], … inside a batch.</summary>
    void ExecText(string p)
    {
        var m = Regex.Match(p, @"^exec(?:ute)?\s+(?:@\w+\s*=\s*)?([\w.""]+)\s*(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        if (!m.Success) throw new NotSupportedException("EXEC form not supported: " + TSql.Restore(p, lits));
        var name = m.Groups[1].Value.Split('.').Last().Trim('"').ToLowerInvariant();
        var args = new List<string>();
        if (m.Groups[2].Value.Trim().Length > 0)
            foreach (var a in TSql.Args(m.Groups[2].Value))
            {
                var am = Regex.Match(a, @"^\s*(?:@(\w+)\s*=\s*)?(.*?)(\s+out(put)?)?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (am.Groups[3].Success) continue;
                args.Add((am.Groups[1].Success ? am.Groups[1].Value.ToLowerInvariant() + " => " : "") + am.Groups[2].Value);
            }
        var info = ProcInfo(name);
        foreach (var r in Query($"select {(info.ret == "void" ? "1" : "*")} from {name}({string.Join(", ", args)})"))
            if (info.set || r.Cols == null) Send(r);
    }

    /// <summary>BACKUP DATABASE name TO DISK = path or @parameter [WITH …] (see Agent.Backup).</summary>
    void BackupText(string p)
    {
        var m = Regex.Match(p, @"^backup\s+database\s+""?(\w+)""?\s+to\s+disk\s*=\s*(?:@(\w+)|\x01(\d+)\x01)", RegexOptions.IgnoreCase);
        if (!m.Success) throw new NotSupportedException("BACKUP form not supported: " + TSql.Restore(p, lits));
        string path = m.Groups[2].Success ? Convert.ToString(pars.FirstOrDefault(x => Is(x.Name.TrimStart('@'), m.Groups[2].Value))?.Value) : lits[int.Parse(m.Groups[3].Value)];
        Agent.Backup(m.Groups[1].Value.ToLowerInvariant(), path);
    }

    (string[] names, string modes, bool set, string ret) ProcInfo(string name)
    {
        using var c = new NpgsqlCommand("select coalesce(p.proargnames, '{}'), coalesce(array_to_string(p.proargmodes, ''), ''), p.proretset, p.prorettype::regtype::text, p.pronargs " +
            "from pg_proc p join pg_namespace n on n.oid = p.pronamespace where p.proname = $1 and n.nspname = 'public' order by p.pronargs desc limit 1", pg);
        c.Parameters.Add(new NpgsqlParameter { Value = name });
        using var r = c.ExecuteReader();
        if (!r.Read()) throw new ArgumentException($"Could not find stored procedure '{name}'.");
        var names = (string[])r.GetValue(0); var modes = r.GetString(1);
        if (modes == "") modes = new string('i', r.GetInt16(4));
        return (names, modes, r.GetBoolean(2) || modes.Contains('t'), r.GetString(3));
    }

    /// <summary>RPC call of a stored procedure: PostgreSQL function of the same name (see Database/README.md).</summary>
    int CallProc(Tokens t, string proc, List<Param> ps, Dictionary<string, object> outs)
    {
        tok = t; doneTok = 0xFF; pars = ps; lits = new List<string>();
        var name = proc.Split('.').Last().Trim('[', ']', '"').ToLowerInvariant();
        var (names, modes, set, ret) = ProcInfo(name);
        var args = new List<object>(); var sqlArgs = new List<string>();
        foreach (var p in ps)
        {
            int k = Array.FindIndex(names, n => Is(n, p.Name.TrimStart('@')));
            if (k < 0 && p.Name != "" || k >= 0 && modes[k] is 'o' or 't' || k < 0 && p.Out) continue;
            args.Add(p.Value);
            sqlArgs.Add((k >= 0 ? "\"" + names[k].Replace("\"", "\"\"") + "\" => " : "") + "$" + args.Count);
        }
        var res = Run($"select {(ret == "void" ? "1" : "*")} from \"{name}\"({string.Join(", ", sqlArgs)})", args, string.Join(" ", names), false);
        if (set) { foreach (var r in res) Send(r); return 0; }
        int status = 0;
        var row = res.FirstOrDefault(r => r.Cols != null);
        if (row == null || ret == "void") return 0;
        bool used = false;
        for (int i = 0; i < row.Cols.Count; i++)
        {
            var n = row.Cols[i].name; var v = row.Rows.Count > 0 ? row.Rows[0][i] : null;
            // OUT rows_affected: the rows the procedure's statements touched, counted as SQL Server does without SET NOCOUNT
            if (Is(n, "rows_affected")) { tok.Done(0xFF, (ushort)(Tokens.More | Tokens.Count), 0xC5, Convert.ToInt64(v ?? 0)); used = true; continue; }
            bool single = row.Cols.Count == 1 && modes.IndexOfAny(new[] { 'o', 'b' }) < 0;
            if (ps.Any(p => p.Out && Is(p.Name.TrimStart('@'), n))) { outs[n] = v; used = true; }
            if (Is(n, "return_value") || single && ret is "integer" or "smallint" or "bigint") { status = v == null ? 0 : Convert.ToInt32(v); used = true; }
        }
        if (!used) foreach (var r in res) Send(r);
        return status;
    }
}
