/*
 * Unit tests for the switch parser, for first-wins term lookup in a language provider, and for
 * copying and binary serialization of proxy settings.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Lookeen;
using Xunit;

public class LibraryTests
{
    /// <summary>
    /// This is the smallest subclass, and it supplies only the language code.
    /// </summary>
    class English : LanguageProvider
    {
        public override string GetLanguageISO2() { return "en"; }
    }

    [Fact]
    public void ArgumentsReadEverySwitchForm()
    {
        // Covers a value after a space, -- with = and quotes, a value after :, a bare switch
        // holding an empty string, and an absent one giving null.
        Arguments a = new Arguments(new[] { "-path", "docs", "--index=\"i.txt\"", "-size:5", "-debug" });
        Assert.Equal("docs", a["path"]);
        Assert.Equal("i.txt", a["index"]);
        Assert.Equal("5", a["size"]);
        Assert.Equal("", a["debug"]);
        Assert.Null(a["x"]);
    }

    [Fact]
    public void FirstTermForAnIdWins()
    {
        English language = new English();
        language.SetTerm("ok", "OK");
        language.SetTerm("ok", "Okay");
        // A null id must be accepted without an exception and must leave the ok term unchanged.
        language.SetTerm(null, "swallowed");
        Assert.Equal("OK", language.GetString("ok"));
        Assert.Null(language.GetString("cancel"));
    }

    [Fact]
    public void ProxyCopyKeepsPasswordButSerializedCopyLosesIt()
    {
        ProxySettings p = new ProxySettings { Username = "u", Password = "secret", Domain = "d", DomainURI = "http://proxy", Port = 3128, ProxyType = "Digest" };
        // Copy is expected to carry every one of the six fields, the password included.
        ProxySettings copy = p.Copy();
        Assert.Equal(new object[] { "u", "secret", "d", "http://proxy", 3128, "Digest" },
            new object[] { copy.Username, copy.Password, copy.Domain, copy.DomainURI, copy.Port, copy.ProxyType });

        MemoryStream stream = new MemoryStream();
        // After a binary round trip the test expects Username to be kept and Password to come back
        // null.
        new BinaryFormatter().Serialize(stream, copy);
        stream.Position = 0;
        ProxySettings back = (ProxySettings)new BinaryFormatter().Deserialize(stream);
        Assert.Equal("u", back.Username);
        Assert.Null(back.Password);
    }
}
