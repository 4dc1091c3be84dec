/*
 * xUnit tests for Algorithm.MD5File and Settings. Each test writes its input into a fresh
 * temporary directory and loads it, then checks the parsed fields, the clamping of the address
 * indexer, and the exceptions and messages for missing or malformed files.
 */
using System;
using System.IO;
using update;
using Xunit;

namespace update.Tests
{
    public class UpdateTests
    {
        // 每个测试写入自己的临时目录
        private static string Write(string name, string content)
        {
            // A new GUID directory per call keeps tests from sharing or overwriting files.
            string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            string _path = Path.Combine(_dir, name);
            File.WriteAllText(_path, content);
            return _path;
        }

        private static string Config(string address)
        {
            // The leading comment node checks that comments are skipped. The address markup is
            // inserted unescaped, so callers pass raw XML.
            return Write("update.xml", "<update><!-- c --><module>m</module><history>h.xml</history><mainapp>app.exe</mainapp>"
                + "<address>" + address + "</address></update>");
        }

        [Fact]
        public void MD5FileHashesContentAndGivesEmptyForMissingFile()
        {
            string _path = Write("abc.txt", "abc");
            // This is the standard MD5 test vector for "abc", as lowercase hex.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Algorithm.MD5File(_path));
            // A missing file gives an empty string instead of an exception.
            Assert.Equal(string.Empty, Algorithm.MD5File(_path + ".missing"));
        }

        [Fact]
        public void SettingsReadsConfiguration()
        {
            // The comment between the entries must not count, so index 1 still reaches the second
            // address.
            string _path = Config("<a url=\"http://a/\" /><!-- c --><a url=\"http://b/\" />");
            Settings _settings = new Settings(_path);
            Assert.Equal("m", _settings.Module);
            Assert.Equal("h.xml", _settings.History);
            Assert.Equal("app.exe", _settings.MainApp);
            // CurDir is the configuration file's directory with a trailing separator.
            Assert.Equal(Path.GetDirectoryName(_path) + Path.DirectorySeparatorChar, _settings.CurDir);
            Assert.Equal("http://b/", _settings[1]);
        }

        [Fact]
        public void IndexerClampsIntoAddressList()
        {
            Settings _settings = new Settings(Config("<a url=\"http://a/\" /><a url=\"http://b/\" /><a url=\"http://c/\" />"));
            // Out-of-range indices clamp: -1 gives the first entry and 5 gives the last (index 2).
            Assert.Equal("http://a/", _settings[-1]);
            Assert.Equal("http://c/", _settings[5]);
        }

        [Fact]
        public void AddressEdgeCases()
        {
            // 无url属性 -> 空地址; 无地址 -> 下标越界
            Assert.Equal(string.Empty, new Settings(Config("<a />"))[0]);
            // With no address entries, indexing 0 throws.
            Assert.ThrowsAny<Exception>(() => new Settings(Config(""))[0]);
        }

        [Fact]
        public void SettingsRejectsMissingAndBrokenFiles()
        {
            string _missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "update.xml");
            Assert.Equal("配置文件丢失，请重新安装程序！", Assert.Throws<Exception>(() => new Settings(_missing)).Message);
            // Both a wrong root element and an unclosed document raise the same
            // broken-configuration message.
            foreach (string _content in new[] { "<config><module>m</module></config>", "<update>" })
                Assert.Equal("配置文件错误，请重新安装程序！", Assert.Throws<Exception>(() => new Settings(Write("update.xml", _content))).Message);
        }
    }
}
