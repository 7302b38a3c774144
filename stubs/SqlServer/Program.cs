// Stand-in for SQL Server for this project's tests and runs: a small TDS 7.4 server on 127.0.0.1:1433
// that hands every statement to PostgreSQL through Npgsql (see Rewrite.cs and Database/README.md).
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServerStandIn;

static class Program
{
    public static string PgBase, DbDir, DefaultDb;
    public static bool Trace;
    /// <summary>The logins it accepts (user in lower case, password), from SQLSTANDIN_LOGINS.</summary>
    public static HashSet<(string, string)> Logins;
    /// <summary>Spelling of names as written in Database/*.sql, used for the column names sent back.</summary>
    public static readonly Dictionary<string, string> SchemaCase = new();
    static readonly object DbLock = new();

    static void Main(string[] args)
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        if (args.Length > 0 && args[0] == "--rewrite")
        {   // prints the PostgreSQL form of the T-SQL batch read from standard input
            var lits = new List<string>();
            foreach (var st in TSql.Split(TSql.Protect(Console.In.ReadToEnd(), lits))) Console.WriteLine(TSql.Restore(TSql.Rewrite(st, lits), lits));
            return;
        }
        string Env(string n, string d) => Environment.GetEnvironmentVariable(n) is { Length: > 0 } v ? v : d;
        PgBase = Env("SQLSTANDIN_PG", "Host=127.0.0.1;Port=5432;Username=tds;Password=tds");
        DbDir = Env("SQLSTANDIN_DB_DIR", Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "Database"));
        DefaultDb = Env("SQLSTANDIN_DEFAULT_DB", "parking");
        Trace = Env("SQLSTANDIN_TRACE", "") == "1";
        // "user:password;...", by default sa with no password (the client's and the middleware's shipped settings; the intercom and the tests log in so too)
        Logins = Env("SQLSTANDIN_LOGINS", "sa:").Split(';').Select(e => e.Split(':', 2)).Select(p => (p[0].ToLowerInvariant(), p.Length > 1 ? p[1] : "")).ToHashSet();
        LoadSchemaCase();
        Agent.Start();
        var l = new TcpListener(IPAddress.Loopback, int.Parse(Env("SQLSTANDIN_PORT", "1433")));
        l.Start();
        Log($"SQL Server stand-in listening on {l.LocalEndpoint}, PostgreSQL {PgBase.Split(";Password")[0]}, Database dir {Path.GetFullPath(DbDir)}");
        while (true)
        {
            var c = l.AcceptTcpClient();
            new Thread(() => new Session(c).Run()) { IsBackground = true }.Start();
        }
    }

    public static void Log(string s) { lock (DbLock) Console.WriteLine($"{DateTime.Now:HH:mm:ss.fff} {s}"); }

    static IEnumerable<string> SqlFiles() => Directory.Exists(DbDir)
        ? Directory.GetFiles(DbDir, "*.sql").OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal) : Enumerable.Empty<string>();

    static void LoadSchemaCase()
    {
        foreach (var f in SqlFiles())
            foreach (Match m in Regex.Matches(File.ReadAllText(f), @"\b[A-Za-z_][A-Za-z0-9_]*\b"))
                if (m.Value.Any(char.IsUpper)) SchemaCase.TryAdd(m.Value.ToLowerInvariant(), m.Value);
    }

    public static string Cs(string db) => PgBase + ";Database=" + db + ";Include Error Detail=true;Enlist=false";

    /// <summary>Creates database db (lower case) when missing and loads Database/*.sql into it in file-name order.</summary>
    public static void EnsureDb(string db)
    {
        lock (DbLock)
        {
            using (var c = new NpgsqlConnection(Cs("postgres")))
            {
                c.Open();
                using var q = new NpgsqlCommand("select 1 from pg_database where datname=$1", c) { Parameters = { new() { Value = db } } };
                if (q.ExecuteScalar() != null) return;
                new NpgsqlCommand($"create database \"{db}\" template template0 encoding 'UTF8' lc_collate 'C' lc_ctype 'C'", c).ExecuteNonQuery();
            }
            Console.WriteLine($"created database {db}");
            using var d = new NpgsqlConnection(Cs(db));
            d.Open();
            foreach (var f in SqlFiles())
            {
                try
                {
                    using var t = d.BeginTransaction();
                    new NpgsqlCommand(File.ReadAllText(f), d, t).ExecuteNonQuery();
                    t.Commit();
                    Console.WriteLine($"loaded {Path.GetFileName(f)} into {db}");
                }
                catch (Exception e)
                {
                    Console.WriteLine($"ERROR loading {Path.GetFileName(f)} into {db}: {e.Message}");
                    if (d.State != System.Data.ConnectionState.Open)
                    {   // the load was cut off (e.g. the database was dropped meanwhile): leave no half-loaded database
                        using var c = new NpgsqlConnection(Cs("postgres")); c.Open();
                        new NpgsqlCommand($"drop database if exists \"{db}\" with (force)", c).ExecuteNonQuery();
                        throw;
                    }
                }
            }
            d.ReloadTypes();
        }
    }
}

/// <summary>A parameter of an RPC call.</summary>
record Param(string Name, bool Out, TypeInfo Type, object Value);

/// <summary>One result of a statement: rows (Cols != null) or a count.</summary>
class Res { public List<(string name, TypeInfo type)> Cols; public List<object[]> Rows; public int Affected = -1; public ushort Cmd; }

/// <summary>One client connection.</summary>
partial class Session
{
    readonly TcpClient client; readonly NetworkStream net;
    int pktSize = 4096, trans; long txId; string db;
    NpgsqlConnection pg;
    public Session(TcpClient c) { client = c; net = c.GetStream(); }

    byte[] ReadMsg(out byte type, out byte status)
    {
        var ms = new MemoryStream(); type = 0; status = 0; byte first = 0xFF;
        var h = new byte[8];
        do
        {
            net.ReadExactly(h);
            type = h[0]; status = h[1]; if (first == 0xFF) first = status;
            int len = h[2] << 8 | h[3];
            var b = new byte[len - 8]; net.ReadExactly(b); ms.Write(b);
        } while ((status & 1) == 0);
        status = first;
        return ms.ToArray();
    }

    void Send(byte type, byte[] data)
    {
        int max = pktSize - 8, n = 0; byte id = 1;
        do
        {
            int len = Math.Min(max, data.Length - n);
            var h = new byte[] { type, (byte)(n + len >= data.Length ? 1 : 0), (byte)((len + 8) >> 8), (byte)(len + 8), 0, 0, id++, 0 };
            net.Write(h); net.Write(data, n, len); n += len;
        } while (n < data.Length);
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                var d = ReadMsg(out var type, out var status);
                if (pg != null && pg.FullState != System.Data.ConnectionState.Open) Connect(); // e.g. the database was dropped and is made anew
                // A reset-connection request only rolls back the open transaction here. SQL Server
                // also resets the session's options and database.
                if ((status & 0x18) != 0 && trans > 0) { Pg("rollback"); trans = 0; }
                switch (type)
                {
                    case 0x12: PreLogin(); break;
                    case 0x10: if (!Login(d)) return; break;
                    case 0x01: Send(4, SqlBatch(d)); Agent.Touched(db); break;
                    case 0x03: Send(4, Rpc(d)); Agent.Touched(db); break;
                    case 0x0E: Send(4, TransMgr(d)); Agent.Touched(db); break;
                    // An attention only gets its acknowledgement, and no running request is
                    // stopped.
                    case 0x06: { var t = new Tokens(); t.Done(0xFD, Tokens.Attn, 0, 0); Send(4, t.Ms.ToArray()); break; }
                    default: Program.Log($"unsupported TDS message type 0x{type:X2}"); return;
                }
            }
        }
        catch (Exception e) when (e is EndOfStreamException or IOException or ObjectDisposedException) { }
        catch (Exception e) { Program.Log("session ended: " + e); }
        finally { pg?.Dispose(); client.Close(); }
    }

    void PreLogin()
    {
        // VERSION 11.0.3000, ENCRYPTION NOT_SUP, INSTOPT, THREADID, MARS off
        var opts = new (byte tok, byte[] data)[] { (0, new byte[] { 11, 0, 0x0B, 0xB8, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[4]), (4, new byte[] { 0 }) };
        var ms = new MemoryStream(); int off = opts.Length * 5 + 1;
        foreach (var (tok, data) in opts) { ms.Write(new[] { tok, (byte)(off >> 8), (byte)off, (byte)(data.Length >> 8), (byte)data.Length }); off += data.Length; }
        ms.WriteByte(0xFF);
        foreach (var o in opts) ms.Write(o.data);
        Send(4, ms.ToArray());
    }

    bool Login(byte[] d)
    {
        string Str(int off) => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, off), BitConverter.ToUInt16(d, off + 2) * 2);
        pktSize = Math.Clamp(BitConverter.ToInt32(d, 8), 512, 32767);
        string dbName = Str(68); if (dbName == "") dbName = Program.DefaultDb;
        string user = Str(40);
        var pw = d.Skip(BitConverter.ToUInt16(d, 44)).Take(BitConverter.ToUInt16(d, 46) * 2).Select(b => (byte)((b ^ 0xA5) >> 4 | (b ^ 0xA5) << 4)).ToArray();
        var t = new Tokens(); int number = 18456;
        try
        {
            if (!Program.Logins.Contains((user.ToLowerInvariant(), Encoding.Unicode.GetString(pw)))) throw new Exception($"Login failed for user '{user}'.");
            number = 4060;
            var db = dbName.ToLowerInvariant();
            if (!Regex.IsMatch(db, @"^\w+$")) throw new Exception($"Cannot open database \"{dbName}\" requested by the login.");
            this.db = db;
            // A database that does not exist is created and loaded here, where SQL Server would
            // refuse the login with error 4060.
            Connect();
            Agent.Served(db, dbName);
        }
        catch (Exception e)
        {
            Program.Log($"login to {dbName} failed: {e.Message}");
            t.Message(true, number, 14, e.Message); t.Done(0xFD, Tokens.Error, 0, 0); Send(4, t.Ms.ToArray());
            return false;
        }
        t.EnvChange(1, dbName, "master");
        t.EnvChange(7, TypeInfo.DefColl, Array.Empty<byte>());
        t.EnvChange(2, "us_english", "");
        const string prog = "Microsoft SQL Server";
        t.W.Write((byte)0xAD); t.W.Write((ushort)(10 + prog.Length * 2)); t.W.Write((byte)1);
        t.W.Write(new byte[] { 0x74, 0, 0, 4 }); t.BVar(prog); t.W.Write(new byte[] { 11, 0, 0x0B, 0xB8 });
        t.EnvChange(4, pktSize.ToString(), "4096");
        t.Done(0xFD, 0, 0, 0);
        Send(4, t.Ms.ToArray());
        return true;
    }

    void Connect()
    {
        pg?.Dispose(); trans = 0;
        Program.EnsureDb(db);
        pg = new NpgsqlConnection(Program.Cs(db));
        pg.Open();
        Pg("set datestyle = 'ISO, MDY'");
    }

    static int SkipHeaders(byte[] d) => d.Length >= 4 && BitConverter.ToInt32(d, 0) is var n && n >= 4 && n <= d.Length && n < 1000 ? n : 0;

    byte[] SqlBatch(byte[] d)
    {
        int h = SkipHeaders(d);
        var sql = Encoding.Unicode.GetString(d, h, d.Length - h);
        var t = new Tokens();
        bool ok = RunBatch(t, sql, new List<Param>(), 0xFD);
        t.Done(0xFD, ok ? (ushort)0 : Tokens.Error, 0, 0);
        return t.Ms.ToArray();
    }

    byte[] Rpc(byte[] d)
    {
        var r = new BinaryReader(new MemoryStream(d));
        r.BaseStream.Position = SkipHeaders(d);
        int nl = r.ReadUInt16(); string name;
        // Of the procedure ids, only 10 (sp_executesql) is served. Any other id gives a name no
        // function has, so the call fails.
        if (nl == 0xFFFF) { int id = r.ReadUInt16(); name = id == 10 ? "sp_executesql" : "#" + id; }
        else name = Encoding.Unicode.GetString(r.ReadBytes(nl * 2));
        r.ReadUInt16();
        var ps = new List<Param>();
        while (r.BaseStream.Position < d.Length)
        {
            int pl = r.ReadByte(); if (pl == 0xFF || pl == 0x80) break;
            var pn = Encoding.Unicode.GetString(r.ReadBytes(pl * 2));
            byte st = r.ReadByte(); var ti = TypeInfo.Read(r);
            ps.Add(new Param(pn, (st & 1) != 0, ti, ti.ReadValue(r)));
        }
        var t = new Tokens(); bool ok; int status = 0;
        var outs = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            ok = RunBatch(t, ps.Count > 0 ? ps[0].Value as string ?? "" : "", ps.Skip(2).ToList(), 0xFF);
        else
            ok = Guard(t, 0xFF, () => status = CallProc(t, name, ps, outs));
        if (ok)
        {
            t.W.Write((byte)0x79); t.W.Write(status);
            for (int i = 0; i < ps.Count; i++)
                if (ps[i].Out) t.ReturnValue(i, ps[i].Name, ps[i].Type, outs.TryGetValue(ps[i].Name.TrimStart('@'), out var v) ? v : ps[i].Value);
        }
        t.Done(0xFE, ok ? (ushort)0 : Tokens.Error, 0, 0);
        return t.Ms.ToArray();
    }

    byte[] TransMgr(byte[] d)
    {
        int h = SkipHeaders(d), req = BitConverter.ToUInt16(d, h);
        var t = new Tokens();
        var id = BitConverter.GetBytes(txId);
        Guard(t, 0xFD, () =>
        {
            // Transaction and savepoint names are ignored: rollback always ends the whole
            // transaction, and every save uses the same savepoint name.
            if (req == 5) { if (trans++ == 0) Pg("begin"); id = BitConverter.GetBytes(++txId); t.EnvChange(8, id, Array.Empty<byte>()); }
            else if (req == 7) { if (trans > 0 && --trans == 0) Pg("commit"); t.EnvChange(9, Array.Empty<byte>(), id); }
            else if (req == 8) { if (trans > 0) Pg("rollback"); trans = 0; t.EnvChange(10, Array.Empty<byte>(), id); }
            else if (req == 9) Pg("savepoint tds_save");
        });
        t.Done(0xFD, 0, 0, 0);
        return t.Ms.ToArray();
    }

    void Pg(string sql) { using var c = new NpgsqlCommand(sql, pg); c.ExecuteNonQuery(); }
}
