// Stand-in for SQL Server for this project's tests and runs: TDS type info, value coding and tokens.
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>TYPE_INFO of a column or parameter, and the coding of its values.</summary>
class TypeInfo
{
    public byte T; public int Len; public byte Prec, Scale; public byte[] Coll;
    // Chinese_PRC_CI_AS: LCID 0x0804 (code page 936), ignore case/kana/width.
    public static readonly byte[] DefColl = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
    static readonly DateTime Base1900 = new(1900, 1, 1);

    public static int FixedLen(byte t) => t switch
    {
        0x30 or 0x32 => 1, 0x34 => 2, 0x38 or 0x3B or 0x7A or 0x3A => 4, 0x7F or 0x3E or 0x3C or 0x3D => 8, 0x1F => 0, _ => -1
    };
    bool Plp => Len == 0xFFFF && (T is 0xA5 or 0xA7 or 0xE7 or 0xAD or 0xAF or 0xEF) || T == 0xF1;
    bool HasColl => T is 0xA7 or 0xAF or 0xE7 or 0xEF or 0x23 or 0x63;
    bool Unicode => T is 0xE7 or 0xEF or 0x63 or 0xF1;
    bool Binary => T is 0xA5 or 0xAD or 0x22;
    Encoding Enc => Unicode ? Encoding.Unicode : Encoding.GetEncoding(CodePage(Coll ?? DefColl));
    static int CodePage(byte[] c) => (c[0] | c[1] << 8 | (c[2] & 0x0F) << 16) switch
    {
        0x0804 or 0x1004 => 936, 0x0404 or 0x0C04 => 950, 0x0411 => 932, 0x0412 => 949, _ => 1252
    };

    public static TypeInfo Read(BinaryReader r)
    {
        var t = new TypeInfo { T = r.ReadByte() };
        if (FixedLen(t.T) >= 0) { t.Len = FixedLen(t.T); return t; }
        switch (t.T)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: t.Len = r.ReadByte(); break;
            case 0x6A: case 0x6C: case 0x37: case 0x3F: t.Len = r.ReadByte(); t.Prec = r.ReadByte(); t.Scale = r.ReadByte(); break;
            case 0x28: break;
            case 0x29: case 0x2A: case 0x2B: t.Scale = r.ReadByte(); break;
            case 0xA5: case 0xAD: case 0xA7: case 0xAF: case 0xE7: case 0xEF: t.Len = r.ReadUInt16(); break;
            case 0x22: case 0x23: case 0x63: t.Len = r.ReadInt32(); break;
            case 0xF1: if (r.ReadByte() != 0) { r.ReadBytes(r.ReadByte() * 2); r.ReadBytes(r.ReadByte() * 2); r.ReadBytes(r.ReadUInt16() * 2); } break;
            default: throw new NotSupportedException($"TDS type 0x{t.T:X2}");
        }
        if (t.HasColl) t.Coll = r.ReadBytes(5);
        return t;
    }

    public void Write(BinaryWriter w)
    {
        w.Write(T);
        if (FixedLen(T) >= 0) return;
        switch (T)
        {
            case 0x6A: case 0x6C: case 0x37: case 0x3F: w.Write((byte)Len); w.Write(Prec); w.Write(Scale); break;
            case 0x28: break;
            case 0x29: case 0x2A: case 0x2B: w.Write(Scale); break;
            case 0xA5: case 0xAD: case 0xA7: case 0xAF: case 0xE7: case 0xEF: w.Write((ushort)Len); break;
            case 0x22: case 0x23: case 0x63: w.Write(Len); break;
            case 0xF1: w.Write((byte)0); break;
            default: w.Write((byte)Len); break;
        }
        if (HasColl) w.Write(Coll ?? DefColl);
    }

    byte[] ReadBytes(BinaryReader r)
    {
        if (Plp)
        {
            if (r.ReadUInt64() == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            for (uint n; (n = r.ReadUInt32()) != 0;) ms.Write(r.ReadBytes((int)n));
            return ms.ToArray();
        }
        if (T is 0x22 or 0x23 or 0x63) { int n = r.ReadInt32(); return n < 0 ? null : r.ReadBytes(n); }
        int len = r.ReadUInt16();
        return len == 0xFFFF ? null : r.ReadBytes(len);
    }

    /// <summary>Reads a parameter value (RPC); null for NULL.</summary>
    public object ReadValue(BinaryReader r)
    {
        int fl = FixedLen(T), n = fl;
        if (T is 0xA5 or 0xAD or 0xA7 or 0xAF or 0xE7 or 0xEF or 0x22 or 0x23 or 0x63 or 0xF1)
        {
            var b = ReadBytes(r);
            return b == null ? null : Binary ? b : Enc.GetString(b);
        }
        if (fl < 0) n = r.ReadByte();
        if (n == 0 && T != 0x1F) return null;
        switch (T)
        {
            case 0x30: case 0x34: case 0x38: case 0x7F: case 0x26:
                return n switch { 1 => (object)(int)r.ReadByte(), 2 => (int)r.ReadInt16(), 4 => r.ReadInt32(), _ => r.ReadInt64() };
            case 0x32: case 0x68: return r.ReadByte() != 0;
            case 0x3B: case 0x3E: case 0x6D: return n == 4 ? r.ReadSingle() : r.ReadDouble();
            case 0x3C: case 0x7A: case 0x6E:
                if (n == 4) return r.ReadInt32() / 10000m;
                long hi = r.ReadInt32(); uint lo = r.ReadUInt32(); return (hi << 32 | lo) / 10000m;
            case 0x3A: case 0x3D: case 0x6F:
                if (n == 4) { int d = r.ReadUInt16(); return Base1900.AddDays(d).AddMinutes(r.ReadUInt16()); }
                int days = r.ReadInt32(); uint t300 = r.ReadUInt32();
                return Base1900.AddDays(days).AddTicks((long)Math.Round(t300 * 100000m / 3));
            case 0x24: return new Guid(r.ReadBytes(16));
            case 0x6A: case 0x6C: case 0x37: case 0x3F:
                {
                    bool pos = r.ReadByte() == 1; var mag = new BigInteger(r.ReadBytes(n - 1), true);
                    var v = (decimal)mag / (decimal)BigInteger.Pow(10, Scale); return pos ? v : -v;
                }
            case 0x28: return ReadDate(r);
            case 0x29: return new DateTime(ReadTime(r, n)).TimeOfDay;
            case 0x2A: { long t = ReadTime(r, n - 3); return ReadDate(r).AddTicks(t); }
            default: { long t = ReadTime(r, n - 5); var d = ReadDate(r).AddTicks(t); return d.AddMinutes(r.ReadInt16()).ToLocalTime(); }
        }
    }
    static DateTime ReadDate(BinaryReader r) { var b = r.ReadBytes(3); return DateTime.MinValue.AddDays(b[0] | b[1] << 8 | b[2] << 16); }
    long ReadTime(BinaryReader r, int n)
    {
        var b = r.ReadBytes(n); long v = 0;
        for (int i = n - 1; i >= 0; i--) v = v << 8 | b[i];
        for (int s = Scale; s < 7; s++) v *= 10;
        return v;
    }

    /// <summary>Writes a value of this type (row data or RETURNVALUE); null writes NULL.</summary>
    public void WriteValue(BinaryWriter w, object v)
    {
        if (v is DBNull) v = null;
        int fl = FixedLen(T);
        if (T is 0xA5 or 0xAD or 0xA7 or 0xAF or 0xE7 or 0xEF or 0x22 or 0x23 or 0x63 or 0xF1)
        {
            byte[] b = v == null ? null : v is byte[] bb ? bb : Enc.GetBytes(v is DateTime dt ? dt.ToString("yyyy-MM-dd HH:mm:ss.fff") : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
            if (Plp)
            {
                if (b == null) { w.Write(ulong.MaxValue); return; }
                w.Write((ulong)b.Length); if (b.Length > 0) { w.Write(b.Length); w.Write(b); }
                w.Write(0); return;
            }
            if (T is 0x22 or 0x23 or 0x63)
            {
                if (b == null) { w.Write((byte)0); return; }
                // The 16-byte text pointer and the 8-byte timestamp are sent as zeros, where SQL
                // Server sends real ones.
                w.Write((byte)16); w.Write(new byte[24]); w.Write(b.Length); w.Write(b); return;
            }
            if (b == null) { w.Write((ushort)0xFFFF); return; }
            if (b.Length > Len) Array.Resize(ref b, Len);
            w.Write((ushort)b.Length); w.Write(b); return;
        }
        if (v == null) { if (fl < 0) w.Write((byte)0); return; }
        int n = fl >= 0 ? fl : Len;
        void L(int len) { if (fl < 0) w.Write((byte)len); }
        var ci = System.Globalization.CultureInfo.InvariantCulture;
        switch (T)
        {
            case 0x30: case 0x34: case 0x38: case 0x7F: case 0x26:
                {
                    long x = Convert.ToInt64(v is bool bo ? (bo ? 1 : 0) : v, ci); L(n);
                    if (n == 1) w.Write((byte)x); else if (n == 2) w.Write((short)x); else if (n == 4) w.Write((int)x); else w.Write(x);
                    return;
                }
            case 0x32: case 0x68: L(1); w.Write((byte)(v is string s ? (s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) ? 1 : 0) : Convert.ToBoolean(v, ci) ? 1 : 0)); return;
            case 0x3B: case 0x3E: case 0x6D: L(n); if (n == 4) w.Write(Convert.ToSingle(v, ci)); else w.Write(Convert.ToDouble(v, ci)); return;
            case 0x3C: case 0x7A: case 0x6E:
                {
                    long x = (long)Math.Round(Convert.ToDecimal(v, ci) * 10000m); L(n);
                    if (n == 4) w.Write((int)x); else { w.Write((int)(x >> 32)); w.Write((uint)x); }
                    return;
                }
            case 0x3A: case 0x3D: case 0x6F:
                {
                    var d = ToDate(v); L(n);
                    if (n == 4) { w.Write((ushort)(d - Base1900).Days); w.Write((ushort)d.TimeOfDay.TotalMinutes); return; }
                    w.Write((d.Date - Base1900).Days); w.Write((uint)Math.Round(d.TimeOfDay.Ticks * 3m / 100000m)); return;
                }
            case 0x24: L(16); w.Write((v is Guid g ? g : Guid.Parse(v.ToString())).ToByteArray()); return;
            case 0x6A: case 0x6C: case 0x37: case 0x3F:
                {
                    var d = Math.Round(Convert.ToDecimal(v, ci), Scale, MidpointRounding.AwayFromZero);
                    var mag = BigInteger.Parse(Math.Abs(d).ToString("F" + Scale, ci).Replace(".", ""), ci);
                    int sz = Prec <= 9 ? 4 : Prec <= 19 ? 8 : Prec <= 28 ? 12 : 16;
                    var b = mag.ToByteArray(true, false); Array.Resize(ref b, sz);
                    L(sz + 1); w.Write((byte)(d < 0 ? 0 : 1)); w.Write(b); return;
                }
            case 0x28: { var d = ToDate(v); L(3); WriteDate(w, d); return; }
            case 0x29: { var t = v is TimeSpan ts ? ts : ToDate(v).TimeOfDay; L(TimeLen); WriteTime(w, t.Ticks); return; }
            case 0x2A: { var d = ToDate(v); L(TimeLen + 3); WriteTime(w, d.TimeOfDay.Ticks); WriteDate(w, d); return; }
            // The value is sent in UTC with an offset of 0, so the original offset is lost. SQL
            // Server sends the stored offset.
            default: { var d = ToDate(v).ToUniversalTime(); L(TimeLen + 5); WriteTime(w, d.TimeOfDay.Ticks); WriteDate(w, d); w.Write((short)0); return; }
        }
    }
    static DateTime ToDate(object v) => v is DateTime d ? d : v is DateTimeOffset o ? o.LocalDateTime : DateTime.Parse(v.ToString(), System.Globalization.CultureInfo.InvariantCulture);
    int TimeLen => Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;
    static void WriteDate(BinaryWriter w, DateTime d) { int x = (d.Date - DateTime.MinValue).Days; w.Write((byte)x); w.Write((byte)(x >> 8)); w.Write((byte)(x >> 16)); }
    void WriteTime(BinaryWriter w, long ticks)
    {
        for (int s = Scale; s < 7; s++) ticks /= 10;
        for (int i = 0; i < TimeLen; i++) { w.Write((byte)ticks); ticks >>= 8; }
    }

    /// <summary>The SQL Server type for a column read from PostgreSQL.</summary>
    public static TypeInfo ForColumn(Type t, IEnumerable<object> values)
    {
        if (t == typeof(int)) return new TypeInfo { T = 0x26, Len = 4 };
        if (t == typeof(short) || t == typeof(byte)) return new TypeInfo { T = 0x26, Len = 2 };
        if (t == typeof(long)) return new TypeInfo { T = 0x26, Len = 8 };
        if (t == typeof(bool)) return new TypeInfo { T = 0x68, Len = 1 };
        if (t == typeof(double)) return new TypeInfo { T = 0x6D, Len = 8 };
        if (t == typeof(float)) return new TypeInfo { T = 0x6D, Len = 4 };
        if (t == typeof(decimal))
        {
            int sc = values.Where(v => v is decimal).Select(v => (int)((decimal)v).Scale).DefaultIfEmpty(0).Max();
            // Decimal columns always go out with precision 38. The scale is the largest scale
            // among the values, capped at 10, not a declared column type as SQL Server would
            // report.
            return new TypeInfo { T = 0x6C, Len = 17, Prec = 38, Scale = (byte)Math.Min(sc, 10) };
        }
        if (t == typeof(DateTime) || t == typeof(DateTimeOffset) || t == typeof(DateOnly)) return new TypeInfo { T = 0x6F, Len = 8 };
        if (t == typeof(Guid)) return new TypeInfo { T = 0x24, Len = 16 };
        if (t == typeof(byte[]))
            return new TypeInfo { T = 0xA5, Len = values.All(v => v is not byte[] b || b.Length <= 8000) ? 8000 : 0xFFFF };
        return new TypeInfo { T = 0xE7, Len = values.All(v => v is not string s || s.Length <= 4000) ? 8000 : 0xFFFF, Coll = DefColl };
    }
}

/// <summary>Builds a tabular-result message out of tokens.</summary>
class Tokens
{
    public readonly MemoryStream Ms = new();
    public readonly BinaryWriter W;
    public Tokens() { W = new BinaryWriter(Ms, Encoding.Unicode); }
    public void BVar(string s) { s ??= ""; W.Write((byte)s.Length); W.Write(Encoding.Unicode.GetBytes(s)); }
    public void UsVar(string s) { s ??= ""; W.Write((ushort)s.Length); W.Write(Encoding.Unicode.GetBytes(s)); }

    public const ushort More = 1, Error = 2, Count = 0x10, Attn = 0x20;
    public void Done(byte token, ushort status, ushort cmd, long rows) { W.Write(token); W.Write(status); W.Write(cmd); W.Write(rows); }

    public void EnvChange(byte type, byte[] nv, byte[] ov)
    {
        W.Write((byte)0xE3); W.Write((ushort)(3 + nv.Length + ov.Length)); W.Write(type);
        W.Write((byte)nv.Length); W.Write(nv); W.Write((byte)ov.Length); W.Write(ov);
    }
    public void EnvChange(byte type, string nv, string ov)
    {
        W.Write((byte)0xE3); W.Write((ushort)(3 + 2 * (nv.Length + ov.Length))); W.Write(type); BVar(nv); BVar(ov);
    }

    public void Message(bool error, int number, byte cls, string text)
    {
        if (text.Length > 4000) text = text[..4000];
        var b = new Tokens(); b.W.Write(number); b.W.Write((byte)1); b.W.Write(cls); b.UsVar(text); b.BVar("PARKING"); b.BVar(""); b.W.Write(1);
        W.Write((byte)(error ? 0xAA : 0xAB)); W.Write((ushort)b.Ms.Length); W.Write(b.Ms.ToArray());
    }

    public void Columns(IList<(string name, TypeInfo type)> cols)
    {
        W.Write((byte)0x81); W.Write((ushort)cols.Count);
        // Flags 0x0009 mark every column as nullable with unknown updatability, and user type 0 is
        // always sent. SQL Server reports NOT NULL columns as not nullable.
        foreach (var (name, type) in cols) { W.Write(0); W.Write((ushort)0x0009); type.Write(W); BVar(name); }
    }
    public void Row(IList<(string name, TypeInfo type)> cols, object[] vals)
    {
        W.Write((byte)0xD1);
        for (int i = 0; i < cols.Count; i++) cols[i].type.WriteValue(W, vals[i]);
    }
    public void ReturnValue(int ordinal, string name, TypeInfo t, object v)
    {
        W.Write((byte)0xAC); W.Write((ushort)ordinal); BVar(name); W.Write((byte)1); W.Write(0); W.Write((ushort)0x0009); t.Write(W); t.WriteValue(W, v);
    }
}
