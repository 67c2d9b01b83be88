// Loopback stand-in for SQL Server: the TDS wire format (packets, tokens, data types) the stand-in speaks.
using System.Buffers.Binary;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>Reads and writes TDS packets on one client socket.</summary>
sealed class TdsConn
{
    readonly Stream _s;
    public int PacketSize = 4096;
    public TdsConn(Stream s) => _s = s;

    /// <summary>Reads one whole message (all packets up to end-of-message); false at end of stream.</summary>
    public bool Read(out byte type, out byte status, out byte[] data)
    {
        var ms = new MemoryStream(); var hdr = new byte[8];
        type = 0; status = 0; data = null;
        for (bool first = true; ; first = false)
        {
            if (!Fill(hdr)) return false;
            type = hdr[0]; if (first) status = hdr[1];
            var body = new byte[(hdr[2] << 8 | hdr[3]) - 8];
            if (!Fill(body)) return false;
            ms.Write(body);
            if ((hdr[1] & 1) != 0) break;
        }
        data = ms.ToArray(); return true;
    }

    bool Fill(byte[] b)
    {
        for (int o = 0, n; o < b.Length; o += n)
            if ((n = _s.Read(b, o, b.Length - o)) <= 0) return false;
        return true;
    }

    public void Send(byte type, byte[] payload)
    {
        int max = PacketSize - 8, off = 0; byte id = 1;
        do
        {
            int n = Math.Min(max, payload.Length - off);
            var pk = new byte[n + 8];
            pk[0] = type; pk[1] = (byte)(off + n >= payload.Length ? 1 : 0);
            // Header bytes 4 and 5 stay zero in every packet sent here, while SQL Server puts the
            // session's SPID there in the packets it sends.
            pk[2] = (byte)((n + 8) >> 8); pk[3] = (byte)(n + 8); pk[6] = id++;
            Buffer.BlockCopy(payload, off, pk, 8, n);
            _s.Write(pk); off += n;
        } while (off < payload.Length);
        _s.Flush();
    }
}

/// <summary>Little-endian writer for token streams.</summary>
sealed class TdsWriter
{
    public readonly MemoryStream Output = new();
    public TdsWriter U8(int v) { Output.WriteByte((byte)v); return this; }
    public TdsWriter U16(int v) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(b, (ushort)v); Output.Write(b); return this; }
    public TdsWriter U32(uint v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteUInt32LittleEndian(b, v); Output.Write(b); return this; }
    public TdsWriter I32(int v) => U32((uint)v);
    public TdsWriter U64(ulong v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteUInt64LittleEndian(b, v); Output.Write(b); return this; }
    public TdsWriter Bytes(ReadOnlySpan<byte> b) { Output.Write(b); return this; }
    public TdsWriter UStr(string s) => Bytes(Encoding.Unicode.GetBytes(s));
    public TdsWriter BVar(string s) { U8(s.Length); return UStr(s); }
    public TdsWriter USVar(string s) { U16(s.Length); return UStr(s); }
    public byte[] ToArray() => Output.ToArray();

    public void Done(byte token, int status, int curCmd, long rows) { U8(token).U16(status).U16(curCmd).U64((ulong)rows); }
    public void Message(bool error, int number, int cls, string msg, string proc = "", int line = 1)
    {
        // The state byte is always 1 here; SQL Server sends the state that the raised error
        // carries.
        var t = new TdsWriter().I32(number).U8(1).U8(cls).USVar(msg).BVar(Program.ServerName).BVar(proc).I32(line).ToArray();
        U8(error ? 0xAA : 0xAB).U16(t.Length).Bytes(t);
    }
    public void EnvChange(int type, byte[] newV, byte[] oldV)
    {
        U8(0xE3).U16(3 + newV.Length + oldV.Length).U8(type).U8(newV.Length).Bytes(newV).U8(oldV.Length).Bytes(oldV);
    }
    public void EnvChange(int type, string newV, string oldV)
    {
        var t = new TdsWriter().U8(type).BVar(newV).BVar(oldV).ToArray();
        U8(0xE3).U16(t.Length).Bytes(t);
    }
}

/// <summary>Little-endian reader over one message.</summary>
sealed class TdsReader
{
    public readonly byte[] Data; public int Position;
    public TdsReader(byte[] b, int p = 0) { Data = b; Position = p; }
    public bool More => Position < Data.Length;
    public byte U8() => Data[Position++];
    public int U16() { var v = BinaryPrimitives.ReadUInt16LittleEndian(Data.AsSpan(Position)); Position += 2; return v; }
    public uint U32() { var v = BinaryPrimitives.ReadUInt32LittleEndian(Data.AsSpan(Position)); Position += 4; return v; }
    public int I32() => (int)U32();
    public ulong U64() { var v = BinaryPrimitives.ReadUInt64LittleEndian(Data.AsSpan(Position)); Position += 8; return v; }
    public byte[] Bytes(int n) { var v = Data.AsSpan(Position, n).ToArray(); Position += n; return v; }
    public string UStr(int chars) { var s = Encoding.Unicode.GetString(Data, Position, chars * 2); Position += chars * 2; return s; }
    public string BVar() => UStr(U8());
    public string USVar() => UStr(U16());
}

/// <summary>One TDS column or parameter type (TYPE_INFO) with its value encoding.</summary>
sealed class TdsColumn
{
    public const byte INTN = 0x26, BITN = 0x68, FLTN = 0x6D, DECN = 0x6A, NUMN = 0x6C, DTN = 0x6F, GUID = 0x24, DATEN = 0x28,
        TIMEN = 0x29, DT2N = 0x2A, DTON = 0x2B, NVARCHAR = 0xE7, NCHAR = 0xEF, VARCHAR = 0xA7, CHAR = 0xAF, VARBIN = 0xA5,
        BINARY = 0xAD, TEXT = 0x23, NTEXT = 0x63, IMAGE = 0x22, MONEYN = 0x6E, XML = 0xF1;
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static readonly DateTime Base1900 = new(1900, 1, 1);
    /// <summary>
    /// VARCHAR, CHAR and TEXT bytes are decoded and encoded as Latin-1 whatever collation the
    /// client sent, and ReadInfo skips that collation; SQL Server uses the code page the collation
    /// names.
    /// </summary>
    static readonly Encoding Latin = Encoding.Latin1;

    public byte Type; public int Len; public byte Prec, Scale;
    public string Name = ""; public bool Identity;
    public (string schema, string table, string column, bool key) Base;
    bool Plp => Len == 0xFFFF && Type is NVARCHAR or NCHAR or VARCHAR or CHAR or VARBIN or BINARY;

    public static TdsColumn Of(byte type, int len = 0, int prec = 0, int scale = 0) => new() { Type = type, Len = len, Prec = (byte)prec, Scale = (byte)scale };

    // ---- reading (RPC parameters) ----
    public static TdsColumn ReadInfo(TdsReader r)
    {
        byte t = r.U8();
        switch (t)
        {
            case 0x1F: return Of(t);                                   // NULLTYPE
            case 0x30: case 0x32: return Of(t, 1);                     // INT1, BIT
            case 0x34: return Of(t, 2);                                // INT2
            case 0x38: case 0x3A: case 0x3B: case 0x7A: return Of(t, 4); // INT4, DATETIM4, FLT4, MONEY4
            case 0x7F: case 0x3C: case 0x3D: case 0x3E: return Of(t, 8); // INT8, MONEY, DATETIME, FLT8
            case INTN: case BITN: case FLTN: case MONEYN: case DTN: case GUID: case 0x25: case 0x27: case 0x2D: case 0x2F:
                return Of(t, r.U8());
            case DECN: case NUMN: { int l = r.U8(); int p = r.U8(); return Of(t, l, p, r.U8()); }
            case DATEN: return Of(t);
            case TIMEN: case DT2N: case DTON: return Of(t, 0, 0, r.U8());
            case NVARCHAR: case NCHAR: case VARCHAR: case CHAR: { var c = Of(t, r.U16()); r.Position += 5; return c; }
            case VARBIN: case BINARY: return Of(t, r.U16());
            case TEXT: case NTEXT: { var c = Of(t, (int)r.U32()); r.Position += 5; return c; }
            case IMAGE: return Of(t, (int)r.U32());
            case XML: if (r.U8() != 0) { r.BVar(); r.BVar(); r.USVar(); } return Of(t, 0xFFFF);
            // Types missing from this switch, among them sql_variant, user-defined CLR types and
            // table-valued parameters, throw here, while SQL Server accepts them as RPC
            // parameters.
            default: throw new NotSupportedException($"TDS type 0x{t:X2} is not supported by the stand-in");
        }
    }

    public object ReadValue(TdsReader r)
    {
        switch (Type)
        {
            case 0x1F: return null;
            case 0x30: return r.U8();
            case 0x32: return r.U8() != 0;
            case 0x34: return (short)r.U16();
            case 0x38: return r.I32();
            case 0x7F: return (long)r.U64();
            case 0x3B: return BitConverter.Int32BitsToSingle(r.I32());
            case 0x3E: return BitConverter.Int64BitsToDouble((long)r.U64());
            case 0x3D: return DateTime8(r);
            case 0x3A: { int d = r.U16(), m = r.U16(); return Base1900.AddDays(d).AddMinutes(m); }
            case 0x3C: return Money8(r);
            case 0x7A: return r.I32() / 10000m;
        }
        if (Type == XML || Plp) { var b = ReadPlp(r); return b == null ? null : Type is VARBIN or BINARY ? b : Type == XML || Type is NVARCHAR or NCHAR ? Encoding.Unicode.GetString(b) : Latin.GetString(b); }
        if (Type is NVARCHAR or NCHAR or VARCHAR or CHAR or VARBIN or BINARY)
        {
            int l = r.U16(); if (l == 0xFFFF) return null;
            var b = r.Bytes(l);
            return Type is NVARCHAR or NCHAR ? Encoding.Unicode.GetString(b) : Type is VARCHAR or CHAR ? Latin.GetString(b) : b;
        }
        if (Type is TEXT or NTEXT or IMAGE)
        {
            uint l = r.U32(); if (l == 0xFFFFFFFF) return null;
            var b = r.Bytes((int)l);
            return Type == NTEXT ? Encoding.Unicode.GetString(b) : Type == TEXT ? Latin.GetString(b) : b;
        }
        int n = r.U8();
        if (n == 0) return null;
        switch (Type)
        {
            case INTN: return n switch { 1 => r.U8(), 2 => (short)r.U16(), 4 => r.I32(), _ => (object)(long)r.U64() };
            case BITN: return r.U8() != 0;
            case FLTN: return n == 4 ? BitConverter.Int32BitsToSingle(r.I32()) : BitConverter.Int64BitsToDouble((long)r.U64());
            case MONEYN: return n == 4 ? r.I32() / 10000m : Money8(r);
            case DTN: if (n == 4) { int d = r.U16(), m = r.U16(); return Base1900.AddDays(d).AddMinutes(m); } return DateTime8(r);
            case GUID: return new Guid(r.Bytes(16));
            case DECN: case NUMN:
            {
                bool pos = r.U8() == 1; var mag = new BigInteger(r.Bytes(n - 1), isUnsigned: true);
                var d = (decimal)mag / (decimal)BigInteger.Pow(10, Scale);
                return pos ? d : -d;
            }
            case DATEN: return DateTime.MinValue.AddDays(Int24(r));
            case TIMEN: return TimeSpan.FromTicks(TimeUnits(r, n) );
            case DT2N: { long t = TimeUnits(r, n - 3); return DateTime.MinValue.AddDays(Int24(r)).AddTicks(t); }
            case DTON:
            {
                long t = TimeUnits(r, n - 5); var utc = DateTime.MinValue.AddDays(Int24(r)).AddTicks(t);
                var off = TimeSpan.FromMinutes((short)r.U16());
                return new DateTimeOffset(utc + off, off);
            }
            default: return Latin.GetString(r.Bytes(n)); // legacy VARCHAR/CHAR/VARBINARY/BINARY
        }
    }

    long TimeUnits(TdsReader r, int bytes)
    {
        long v = 0; for (int i = 0; i < bytes; i++) v |= (long)r.U8() << (8 * i);
        for (int s = Scale; s < 7; s++) v *= 10;
        return v;
    }
    static int Int24(TdsReader r) => r.U8() | r.U8() << 8 | r.U8() << 16;
    static DateTime DateTime8(TdsReader r) { int d = r.I32(); uint t = r.U32(); return Base1900.AddDays(d).AddTicks((long)Math.Round(t * 10000.0 / 3) * 10); }
    static decimal Money8(TdsReader r) { long hi = r.I32(); long lo = r.U32(); return (hi << 32 | lo) / 10000m; }

    static byte[] ReadPlp(TdsReader r)
    {
        ulong total = r.U64(); if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (uint c; (c = r.U32()) != 0;) ms.Write(r.Bytes((int)c));
        return ms.ToArray();
    }

    /// <summary>The type this stand-in sends back for a value received in this type (RETURNVALUE).</summary>
    public TdsColumn Canon()
    {
        // Output values come back here in widened fixed types: money as decimal(19,4), char and
        // varchar as nvarchar, text, ntext and xml as nvarchar(max), binary and image as
        // varbinary. SQL Server returns each output parameter in the type it was declared with.
        switch (Type)
        {
            case 0x30: return Of(INTN, 1); case 0x34: return Of(INTN, 2); case 0x38: return Of(INTN, 4); case 0x7F: return Of(INTN, 8);
            case 0x32: return Of(BITN, 1); case 0x3B: return Of(FLTN, 4); case 0x3E: return Of(FLTN, 8);
            case 0x3A: case 0x3D: return Of(DTN, 8); case MONEYN: case 0x3C: case 0x7A: return Of(DECN, 17, 19, 4);
            case NCHAR: case VARCHAR: case CHAR: return Of(NVARCHAR, Type == NCHAR ? Len : Len == 0xFFFF ? 0xFFFF : Math.Min(Len * 2, 8000));
            case TEXT: case NTEXT: case XML: case 0x1F: case 0x27: case 0x2F: return Of(NVARCHAR, 0xFFFF);
            case BINARY: case IMAGE: case 0x25: case 0x2D: return Of(VARBIN, Type == BINARY ? Len : 0xFFFF);
            case DTN: return Of(DTN, 8);
            case DTON: return Of(DTON, 0, 0, 7);
            default: return Of(Type, Len, Prec, Scale);
        }
    }

    // ---- writing (COLMETADATA, ROW, RETURNVALUE) ----
    public void WriteInfo(TdsWriter w)
    {
        w.U8(Type);
        switch (Type)
        {
            case INTN: case BITN: case FLTN: case DTN: case GUID: w.U8(Len); break;
            case DECN: case NUMN: w.U8(Len).U8(Prec).U8(Scale); break;
            case TIMEN: case DT2N: case DTON: w.U8(Scale); break;
            case NVARCHAR: case NCHAR: w.U16(Len).Bytes(Collation); break;
            case VARBIN: w.U16(Len); break;
        }
    }

    public void WriteValue(TdsWriter w, object v)
    {
        if (v is DBNull) v = null;
        if (Plp)
        {
            if (v == null) { w.U64(ulong.MaxValue); return; }
            var b = Type == VARBIN ? (byte[])v : Encoding.Unicode.GetBytes(Str(v));
            w.U64((ulong)b.Length); if (b.Length > 0) w.U32((uint)b.Length).Bytes(b); w.U32(0);
            return;
        }
        switch (Type)
        {
            case NVARCHAR: case NCHAR:
                if (v == null) w.U16(0xFFFF); else { var b = Encoding.Unicode.GetBytes(Str(v)); w.U16(b.Length).Bytes(b); }
                return;
            case VARBIN:
                if (v == null) w.U16(0xFFFF); else { var b = (byte[])v; w.U16(b.Length).Bytes(b); }
                return;
        }
        if (v == null) { w.U8(0); return; }
        switch (Type)
        {
            case INTN:
                w.U8(Len);
                if (Len == 1) w.U8(Convert.ToByte(v)); else if (Len == 2) w.U16(Convert.ToInt16(v));
                else if (Len == 4) w.I32(Convert.ToInt32(v)); else w.U64((ulong)Convert.ToInt64(v));
                return;
            case BITN: w.U8(1).U8(v is bool b1 ? (b1 ? 1 : 0) : Convert.ToInt64(v) != 0 ? 1 : 0); return;
            case FLTN: if (Len == 4) w.U8(4).U32((uint)BitConverter.SingleToInt32Bits(Convert.ToSingle(v))); else w.U8(8).U64((ulong)BitConverter.DoubleToInt64Bits(Convert.ToDouble(v))); return;
            case GUID: w.U8(16).Bytes(v is Guid g ? g.ToByteArray() : Guid.Parse(v.ToString()).ToByteArray()); return;
            case DTN:
            {
                // A datetime earlier than 1753-01-01 is quietly sent as that date here, while SQL
                // Server's datetime holds no earlier value and its conversion fails with an
                // out-of-range error.
                var d = Date(v); if (d < new DateTime(1753, 1, 1)) d = new DateTime(1753, 1, 1);
                int days = (d.Date - Base1900).Days; long ticks = (long)Math.Round(d.TimeOfDay.Ticks / 10000.0 * 0.3);
                if (ticks >= 300L * 86400) { days++; ticks = 0; }
                w.U8(8).I32(days).U32((uint)ticks); return;
            }
            case DECN: case NUMN:
            {
                var m = Scaled(Convert.ToDecimal(v), Scale);
                int n = Len - 1; var mag = BigInteger.Abs(m).ToByteArray(isUnsigned: true);
                w.U8(Len).U8(m.Sign < 0 ? 0 : 1);
                var buf = new byte[n]; Array.Copy(mag, buf, Math.Min(n, mag.Length)); w.Bytes(buf); return;
            }
            case DATEN: w.U8(3); Int24(w, (Date(v) - DateTime.MinValue).Days); return;
            case TIMEN: w.U8(5); Time5(w, v is TimeSpan ts ? ts.Ticks : Date(v).TimeOfDay.Ticks); return;
            case DT2N: { var d = Date(v); w.U8(8); Time5(w, d.TimeOfDay.Ticks); Int24(w, (d.Date - DateTime.MinValue).Days); return; }
            case DTON:
            {
                var o = v is DateTimeOffset dto ? dto : new DateTimeOffset(Date(v), TimeSpan.Zero); var u = o.UtcDateTime;
                w.U8(10); Time5(w, u.TimeOfDay.Ticks); Int24(w, (u.Date - DateTime.MinValue).Days); w.U16((short)o.Offset.TotalMinutes); return;
            }
        }
        throw new NotSupportedException($"cannot write TDS type 0x{Type:X2}");
    }

    static void Int24(TdsWriter w, int v) => w.U8(v).U8(v >> 8).U8(v >> 16);
    static void Time5(TdsWriter w, long ticks) { for (int i = 0; i < 5; i++) w.U8((int)(ticks >> (8 * i))); }
    static DateTime Date(object v) => v switch { DateTime d => d, DateTimeOffset o => o.DateTime, DateOnly d => d.ToDateTime(TimeOnly.MinValue), _ => Convert.ToDateTime(v) };
    public static string Str(object v) => v switch
    {
        string s => s, byte[] b => Convert.ToHexString(b), DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.fff"),
        bool b => b ? "1" : "0", System.Collections.IEnumerable e => "{" + string.Join(",", e.Cast<object>()) + "}",
        IFormattable f => f.ToString(null, System.Globalization.CultureInfo.InvariantCulture), _ => v.ToString()
    };

    /// <summary>The decimal as an integer scaled by 10^scale.</summary>
    public static BigInteger Scaled(decimal d, int scale)
    {
        var bits = decimal.GetBits(d); int s = (bits[3] >> 16) & 0xFF;
        var m = new BigInteger((uint)bits[0]) | new BigInteger((uint)bits[1]) << 32 | new BigInteger((uint)bits[2]) << 64;
        m = s <= scale ? m * BigInteger.Pow(10, scale - s) : BigInteger.Divide(m + BigInteger.Pow(10, s - scale) / 2, BigInteger.Pow(10, s - scale));
        return bits[3] < 0 ? -m : m;
    }
    public static int DecLen(int prec) => prec <= 9 ? 5 : prec <= 19 ? 9 : prec <= 28 ? 13 : 17;
    public static int ScaleOf(decimal d) => (decimal.GetBits(d)[3] >> 16) & 0xFF;
}
