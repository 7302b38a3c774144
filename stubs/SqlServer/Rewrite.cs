// Stand-in for SQL Server for this project's tests and runs: light rewrite of T-SQL into PostgreSQL SQL.
// String literals are first replaced by \x01n\x01 marks, so every rule below sees code only.
// To support another T-SQL form, add a regex to Rules, a function to Calls, or a statement rule to Stmts.
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

static class TSql
{
    const RegexOptions O = RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Compiled;
    static Regex Re(string p) => new(p, O);
    static (Regex, Func<Match, List<string>, string>) R(string p, string to) => (Re(p), (m, _) => m.Result(to));

    /// <summary>Plain regex rules, applied in order to each statement.</summary>
    public static readonly List<(Regex re, Func<Match, List<string>, string> to)> Rules = new()
    {
        R(@"(?:""dbo""|\bdbo)\s*\.\s*", ""),
        R(@"\bwith\s*\(\s*(?:nolock|rowlock|updlock|readpast|holdlock|tablock|readuncommitted)(?:\s*,\s*\w+)*\s*\)", ""),
        R(@"(?<![\w.])\(\s*nolock\s*\)", ""),
        R(@"@@identity\b|\bscope_identity\s*\(\s*\)", "tsql_identity()"),
        R(@"\bnewid\s*\(\s*\)", "gen_random_uuid()"),
        R(@"\bisnull\s*\(", "coalesce("),
        R(@"\blike\b", "ilike"),
        R(@"\b(datediff|dateadd|datepart|datename)\s*\(\s*(\w+)\s*,", "$1('$2',"),
        R(@"^\s*delete\s+(?!from\b)(?=[""\w])", "delete from "),
        // words PostgreSQL reserves but T-SQL lets stand as plain names
        (Re(@"(?<![\w""@$.])(window|limit|offset|analyse|analyze|both|leading|trailing|placing|returning|variadic|lateral|verbose|freeze|notnull|array|only|symmetric|asymmetric|localtime)\b(?!\s*\()"), (m, _) => "\"" + m.Value.ToLowerInvariant() + "\""),
        (Re(@"\bas\s*\x01(\d+)\x01"), (m, l) => l[int.Parse(m.Groups[1].Value)] is var a && a.StartsWith('\x02') ? m.Value : "as \"" + a + "\""),
    };

    /// <summary>Function-call rules: name → (arguments, text after the call) → replacement; null keeps the call.</summary>
    public static readonly Dictionary<string, Func<List<string>, string, string>> Calls = new()
    {
        ["count"] = (a, after) => Regex.IsMatch(after, @"^\s*over\b", O) ? null : $"(pg_catalog.count({string.Join(",", a)}))::int",
        ["convert"] = (a, _) =>
        {
            var t = a[0].Trim();
            var m = Regex.Match(t, @"^n?(var)?char\s*(?:\(\s*(\d+)\s*\))?$", O);
            if (m.Success && a.Count > 2)
                return m.Groups[2].Success ? $"left(tsql_datefmt({a[1]},{a[2]}),{m.Groups[2].Value})" : $"tsql_datefmt({a[1]},{a[2]})";
            return $"({a[1]})::{PgType(t)}";
        },
        ["cast"] = (a, _) =>
        {
            var s = string.Join(",", a);
            var m = Regex.Match(s, @"^(.*)\s+as\s+([\w\s(),]+)$", O);
            return m.Success ? $"({m.Groups[1].Value})::{PgType(m.Groups[2].Value)}" : null;
        },
    };

    /// <summary>Whole-statement rules.</summary>
    public static readonly List<Func<string, List<string>, string>> Stmts = new() { Top, ForXml, UpdateFrom, SelectAssignAlias };

    /// <summary>T-SQL type name → PostgreSQL type name.</summary>
    public static string PgType(string t)
    {
        var m = Regex.Match(t.Trim().ToLowerInvariant(), @"^(\w+)\s*(\(.*\))?$", O);
        if (!m.Success) return t;
        string n = m.Groups[1].Value, a = m.Groups[2].Value.Replace(" ", "");
        return n switch
        {
            "varchar" or "nvarchar" => a.Contains("max") ? "text" : "varchar" + a,
            "char" or "nchar" => a == "" ? "varchar" : "char" + a,
            "datetime" or "datetime2" or "smalldatetime" => "timestamp",
            "tinyint" => "smallint",
            "bit" => "boolean",
            "money" or "smallmoney" => "numeric(19,4)",
            "uniqueidentifier" => "uuid",
            "image" or "varbinary" or "binary" => "bytea",
            "ntext" => "text",
            "float" => "float8",
            _ => n + a,
        };
    }

    /// <summary>Replaces string literals with marks, drops comments, turns [X] and "X" into "x".</summary>
    public static string Protect(string sql, List<string> lits)
    {
        var sb = new StringBuilder();
        for (int i = 0; i < sql.Length; i++)
        {
            char c = sql[i];
            if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-') { while (i < sql.Length && sql[i] != '\n') i++; sb.Append(' '); continue; }
            if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*') { int e = sql.IndexOf("*/", i + 2); i = e < 0 ? sql.Length : e + 1; sb.Append(' '); continue; }
            if ((c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\'' && (i == 0 || !(char.IsLetterOrDigit(sql[i - 1]) || sql[i - 1] == '_'))) continue;
            if (c == '\'')
            {
                var lit = new StringBuilder();
                for (i++; i < sql.Length; i++)
                {
                    if (sql[i] == '\'') { if (i + 1 < sql.Length && sql[i + 1] == '\'') { lit.Append('\''); i++; } else break; }
                    else lit.Append(sql[i]);
                }
                sb.Append('\x01').Append(lits.Count).Append('\x01'); lits.Add(lit.ToString()); continue;
            }
            if (c == '$' && (i == 0 || !W(sql[i - 1])) && Regex.Match(sql[i..], @"^\$\w*\$") is { Success: true } dq)
            {
                int e = sql.IndexOf(dq.Value, i + dq.Length); if (e < 0) e = sql.Length;
                sb.Append('\x01').Append(lits.Count).Append('\x01'); lits.Add("\x02" + sql[(i + dq.Length)..e]); i = e + dq.Length - 1; continue;
            }
            // Text in double quotes is always read as a name here. SQL Server reads it that way
            // only with QUOTED_IDENTIFIER ON; with it OFF, SQL Server reads it as a string.
            if (c == '[' || c == '"')
            {
                int e = sql.IndexOf(c == '[' ? ']' : '"', i + 1); if (e < 0) e = sql.Length;
                sb.Append('"').Append(sql[(i + 1)..e].ToLowerInvariant()).Append('"'); i = e; continue;
            }
            sb.Append(c);
        }
        return sb.ToString();
    }

    public static string Restore(string s, List<string> lits) =>
        Regex.Replace(s, "\x01(\\d+)\x01", m => lits[int.Parse(m.Groups[1].Value)] is var l && l.StartsWith('\x02')
            ? "$tds$" + l[1..] + "$tds$" : "'" + l.Replace("'", "''") + "'");

    static bool W(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '$';

    /// <summary>Splits a protected batch into statements; BEGIN, END and ELSE of blocks come out alone.</summary>
    public static List<string> Split(string s)
    {
        var res = new List<string>(); var cur = new StringBuilder(); int depth = 0, cases = 0; string first = null, prev = null;
        void Flush() { var t = cur.ToString().Trim(); if (t.Length > 0) res.Add(t); cur.Clear(); first = prev = null; }
        for (int i = 0; i < s.Length;)
        {
            char c = s[i];
            if (c == '"') { int e = s.IndexOf('"', i + 1); if (e < 0) e = s.Length - 1; cur.Append(s, i, e - i + 1); i = e + 1; continue; }
            if (c == ';' && depth == 0) { Flush(); i++; continue; }
            if ((char.IsLetter(c) || c == '_') && (i == 0 || !W(s[i - 1]) && s[i - 1] != '.'))
            {
                int e = i; while (e < s.Length && W(s[e])) e++;
                string w = s[i..e], lw = w.ToLowerInvariant();
                if (depth == 0)
                {
                    bool alone = false, split = false;
                    if (lw == "case") cases++;
                    else if (lw == "end" && cases > 0) cases--;
                    else if (cases == 0)
                    {
                        if (lw == "begin") { var nx = Regex.Match(s[e..], @"^\s*(\w+)"); alone = !(nx.Success && nx.Groups[1].Value.ToLowerInvariant() is "tran" or "transaction" or "distributed"); split = true; }
                        else if (lw is "end" or "else") split = alone = true;
                        else if (lw is "insert" or "update" or "delete") split = prev is not ("for" or "on");
                        else if (lw == "if") split = prev is not ("table" or "view" or "index" or "function" or "procedure" or "sequence" or "schema" or "column" or "trigger" or "type" or "database" or "role" or "constraint" or "extension");
                        else if (lw is "exec" or "execute" or "declare" or "truncate" or "print" or "return" or "commit" or "rollback" or "while") split = true;
                        else if (lw == "set") split = first != "update";
                        else if (lw == "select")
                            split = !(prev is "union" or "all" or "except" or "intersect" || first is "with" or "declare"
                                   || first == "insert" && !Regex.IsMatch(cur.ToString(), @"\b(values|select)\b", O));
                    }
                    if (split) Flush();
                    cur.Append(w); first ??= lw; prev = lw; i = e;
                    if (alone) Flush();
                    continue;
                }
                cur.Append(w); prev = lw; i = e; continue;
            }
            if (c == '(') depth++; else if (c == ')') depth--;
            if (c == '(') prev = "(";
            cur.Append(c); i++;
        }
        Flush();
        return res;
    }

    /// <summary>Index of the closing parenthesis of the group opened just before from (or the end).</summary>
    static int Close(string s, int from)
    {
        int d = 0;
        for (int i = from; i < s.Length; i++)
        {
            if (s[i] == '"') { int e = s.IndexOf('"', i + 1); i = e < 0 ? s.Length : e; continue; }
            if (s[i] == '(') d++; else if (s[i] == ')' && --d < 0) return i;
        }
        return s.Length;
    }

    /// <summary>Splits at commas of depth 0.</summary>
    public static List<string> Args(string s)
    {
        var r = new List<string>(); int d = 0, st = 0;
        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] == '(') d++; else if (s[i] == ')') d--;
            else if (s[i] == ',' && d == 0) { r.Add(s[st..i]); st = i + 1; }
        }
        r.Add(s[st..]);
        return r;
    }

    static readonly Regex CallRe = Re(@"(?<![\w.""@])(" + string.Join("|", Calls.Keys) + @")\s*\(");

    /// <summary>Rewrites one statement (protected text) into PostgreSQL SQL (still protected).</summary>
    public static string Rewrite(string s, List<string> lits)
    {
        foreach (var (re, to) in Rules) s = re.Replace(s, m => to(m, lits));
        var ms = CallRe.Matches(s);
        for (int k = ms.Count - 1; k >= 0; k--)
        {
            var m = ms[k]; int open = m.Index + m.Length, close = Close(s, open);
            if (close >= s.Length) continue;
            var rep = Calls[m.Groups[1].Value.ToLowerInvariant()](Args(s[open..close]), s[(close + 1)..]);
            if (rep != null) s = s[..m.Index] + rep + s[(close + 1)..];
        }
        foreach (var f in Stmts) s = f(s, lits);
        return s;
    }

    static readonly Regex TopRe = Re(@"\bselect(\s+distinct)?\s+top\s*(?:\(\s*([^()]+?)\s*\)|(\d+|@\w+))(\s+percent)?(\s+with\s+ties)?");
    /// <summary>SELECT TOP n … → SELECT … LIMIT n (at the end of the statement or of its parenthesis).</summary>
    static string Top(string s, List<string> l)
    {
        var ms = TopRe.Matches(s);
        for (int k = ms.Count - 1; k >= 0; k--)
        {
            var m = ms[k]; int end = Close(s, m.Index + m.Length);
            // With PERCENT no limit is added, so every row comes back. WITH TIES is dropped, so
            // tied rows after the first n are cut. SQL Server handles both.
            if (!m.Groups[4].Success) s = s[..end] + " limit " + (m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value) + " " + s[end..];
            s = s[..m.Index] + "select" + m.Groups[1].Value + " " + s[(m.Index + m.Length)..];
        }
        return s;
    }

    /// <summary>
    /// Values are joined as plain text. SQL Server's FOR XML PATH would write characters such as
    /// &amp; and &lt; as XML entities; this rule does not.
    /// </summary>
    static readonly Regex XmlRe = Re(@"^\s*select\s+(.*?)\s+from\s+(.*?)\s+for\s+xml\s+path\s*\(\s*\x01\d+\x01\s*\)\s*$");
    /// <summary>SELECT x FROM … FOR XML PATH('') → string_agg.</summary>
    static string ForXml(string s, List<string> l) =>
        XmlRe.Replace(s, "select string_agg(($1)::text, '') as \"XML_F52E2B61-18A1-11d1-B105-00805F49916B\" from $2");

    /// <summary>Index of keyword kw at parenthesis depth 0 from position at, or -1.</summary>
    static int Kw(string s, int at, string kw)
    {
        for (int i = at, d = 0; i < s.Length; i++)
        {
            if (s[i] == '(') d++; else if (s[i] == ')') d--;
            else if (d == 0 && (i == 0 || !W(s[i - 1])) && string.Compare(s, i, kw, 0, kw.Length, true) == 0 && (i + kw.Length == s.Length || !W(s[i + kw.Length]))) return i;
        }
        return -1;
    }

    /// <summary>UPDATE t SET t.a=… [FROM t, u] WHERE … → UPDATE t SET a=… [FROM u] WHERE ….</summary>
    static string UpdateFrom(string s, List<string> l)
    {
        var m = Regex.Match(s, @"^\s*update\s+(\w+|""[^""]+"")\s+set\s+", O);
        if (!m.Success) return s;
        string t = m.Groups[1].Value.Trim('"');
        int f = Kw(s, m.Length, "from"), w = Kw(s, m.Length, "where"), e = f >= 0 ? f : w >= 0 ? w : s.Length;
        var sets = Args(s[m.Length..e]).Select(a => Regex.Replace(a, @"^\s*(?:""?\w+""?\.)(""?\w+""?\s*=)", "$1", O));
        string rest = s[e..];
        if (f >= 0)
        {
            int we = w > f ? w : s.Length;
            var items = Args(s[(f + 4)..we]);
            if (Regex.IsMatch(items[0], @"^\s*""?" + Regex.Escape(t) + @"""?\s*$", O)) items.RemoveAt(0);
            rest = (items.Count > 0 ? " from " + string.Join(",", items) + " " : " ") + s[we..];
        }
        return m.Value + string.Join(",", sets) + rest;
    }

    /// <summary>SELECT name = expr, … → SELECT expr AS name, ….</summary>
    static string SelectAssignAlias(string s, List<string> l)
    {
        var m = Regex.Match(s, @"^\s*select\s+(distinct\s+)?", O);
        if (!m.Success) return s;
        int end = Kw(s, m.Length, "from"); if (end < 0) end = s.Length;
        var items = Args(s[m.Length..end]);
        bool any = false;
        for (int i = 0; i < items.Count; i++)
        {
            var a = Regex.Match(items[i], @"^\s*(\w+|""[^""]+"")\s*=(?![=])\s*(.+?)\s*$", O);
            if (a.Success) { items[i] = $" {a.Groups[2].Value} as {a.Groups[1].Value} "; any = true; }
        }
        return any ? s[..m.Length] + string.Join(",", items) + s[end..] : s;
    }

    static readonly Regex ParRe = Re(@"(?<![@\w$])@(\w+)");
    /// <summary>@name → $n; names not given stay (PostgreSQL then reports them).</summary>
    public static string Bind(string s, Func<string, int> index) =>
        ParRe.Replace(s, m => { int i = index(m.Groups[1].Value); return i > 0 ? "$" + i : m.Value; });
}
