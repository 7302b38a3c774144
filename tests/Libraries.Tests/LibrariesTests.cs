using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Xunit;

public class LibrariesTests
{
    // Mono has no CertificateRequest: the test certificate is made with openssl.
    static string MakePfx(out string certHex)
    {
        // Each call gets its own directory, so the k.pem, c.pem and m.pfx of one call never
        // overwrite another's.
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        // -nodes leaves k.pem unencrypted, so the export step below needs no input password.
        Run("req -x509 -newkey rsa:2048 -nodes -keyout k.pem -out c.pem -subj /CN=merchant -days 2", dir);
        // The PFX is written with SHA1/3DES instead of openssl's newer default encryption, so
        // X509Certificate2 loaders that only read the older PKCS#12 form can open it. "pw" is the
        // password the tests pass in.
        Run("pkcs12 -export -in c.pem -inkey k.pem -out m.pfx -passout pass:pw -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1", dir);
        // This is the hex of the certificate's DER bytes, which the signed text must carry as
        // merchantCert.
        certHex = new X509Certificate2(Path.Combine(dir, "c.pem")).GetRawCertDataString();
        return Path.Combine(dir, "m.pfx");
    }

    static void Run(string args, string dir)
    {
        // The exit code is not read. A failed run only surfaces when a later step opens its output
        // files.
        var p = Process.Start(new ProcessStartInfo("openssl", args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true });
        // stderr is drained before WaitForExit, because openssl writes progress there and a full
        // pipe would block it.
        p.StandardError.ReadToEnd();
        p.WaitForExit();
    }

    [Fact]
    public void SignedMessageVerifiesAndTamperedOneFails()
    {
        string pfx = MakePfx(out string certHex);
        // The empty value is there to check that empty fields stay out of the signed text.
        var param = new Dictionary<string, string> { { "service", "pay" }, { "amount", "100" }, { "empty", "" } };
        string signed = "";
        Assert.True(VerifySignTool.VerifySign.GetCertSign(pfx, "pw", param, ref signed));
        // Keys come out in ordinal order (amount before service), and merchantCert follows the
        // fields.
        Assert.StartsWith("amount=100&service=pay&merchantCert=" + certHex, signed);
        // 13 is the length of "merchantSign=". This takes everything after it, so merchantSign has
        // to be the last field.
        string sign = signed.Substring(signed.IndexOf("merchantSign=") + 13);

        Assert.DoesNotContain("empty", signed);
        // The dictionary must hold exactly the signed fields, so the dropped empty one goes too.
        param.Remove("empty");
        Assert.True(VerifySignTool.VerifySign.verifyServerSignCertDic(param, certHex, sign));
        param["amount"] = "101";
        Assert.False(VerifySignTool.VerifySign.verifyServerSignCertDic(param, certHex, sign));
        string rtn = "";
        // The server form names its fields serverCert and serverSign. rtn gets the text before
        // &serverCert.
        Assert.True(VerifySignTool.VerifySign.verifyServerSignCert("amount=100&service=pay&serverCert=" + certHex + "&serverSign=" + sign, ref rtn));
        Assert.Equal("amount=100&service=pay", rtn);
    }

    [Fact]
    public void ResponseFieldHoldingAnEqualsSignVerifies()
    {
        string pfx = MakePfx(out string certHex);
        // The value holds '=' and '?', so only the first '=' of a field may split name from value.
        var param = new Dictionary<string, string> { { "amount", "100" }, { "notifyUrl", "http://127.0.0.1/n?id=7" } };
        string signed = "";
        Assert.True(VerifySignTool.VerifySign.GetCertSign(pfx, "pw", param, ref signed));
        string sign = signed.Substring(signed.IndexOf("merchantSign=") + 13);
        string rtn = "";
        Assert.True(VerifySignTool.VerifySign.verifyServerSignCert("amount=100&notifyUrl=http://127.0.0.1/n?id=7&serverCert=" + certHex + "&serverSign=" + sign, ref rtn));
        Assert.Equal("amount=100&notifyUrl=http://127.0.0.1/n?id=7", rtn);
    }

    [Fact]
    public void WrongPfxPasswordIsRejected()
    {
        string pfx = MakePfx(out _);
        string signed = "";
        Assert.Throws<ArgumentException>(() => VerifySignTool.VerifySign.GetCertSign(pfx, "bad", new Dictionary<string, string> { { "a", "1" } }, ref signed));
    }

    [Fact]
    public void ConfigRoundTripsThroughXml()
    {
        var cfg = new ParkingModel.SuTongConfig { requestUrl = "http://127.0.0.1:1/x" };
        string xml = ParkingModel.XmlHelper.Serialize(cfg);
        Assert.DoesNotContain("xmlns:xsi", xml);
        Assert.Equal("http://127.0.0.1:1/x", ParkingModel.XmlHelper.Deserialize<ParkingModel.SuTongConfig>(xml).requestUrl);
    }
}
