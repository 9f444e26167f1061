/*
 * Checks the Zip class and Public.MD5_File inside a Bench working folder. The tests cover a round
 * trip through Compression and Decompression, the refusal of an archive whose entry path climbs
 * out of its folder, and the format of the hash.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace public_updater.Tests
{
    /// <summary>Zipping and unzipping one file, and the MD5 the verification rests on.</summary>
    public class ZipTests
    {
        [Fact]
        public void FileIsZippedThenUnzippedBesideTheZip()
        {
            using (Bench bench = new Bench())
            {
                // Compression writes into C:\temp\<folder>\, which Mono takes as a path below the working folder.
                Directory.CreateDirectory("C:/temp/test");
                File.WriteAllText("server.cfg", "mp_timelimit 30\n");
                // Compression takes the full source path and a folder name, writes server.cfg.zip
                // into that folder, and reports success with true.
                Assert.True(new Zip(Path.Combine(bench.Dir, "server.cfg"), "test").Compression(12, ".zip"));
                // The source is deleted, so the text read below can only come from unzipping.
                File.Delete("server.cfg");
                // Decompression puts the extracted file in the same folder as the archive.
                Assert.True(new Zip(Path.Combine(bench.Dir, "C:/temp/test/server.cfg.zip"), "").Decompression());
                Assert.Equal("mp_timelimit 30\n", File.ReadAllText("C:/temp/test/server.cfg"));
            }
        }

        [Fact]
        public void UnzipRefusesAnEntryThatLeavesItsFolder()
        {
            using (Bench bench = new Bench())
            {
                Directory.CreateDirectory("tmp");
                using (ZipOutputStream z = new ZipOutputStream(File.Create("tmp/evil.zip")))
                {
                    // The entry name begins with "../", so extracting it under tmp would write
                    // into the bench folder itself.
                    z.PutNextEntry(new ZipEntry("../evil.cfg"));
                    z.Write(new byte[] { 65 }, 0, 1);
                }
                // Decompression returns false, and nothing may be written outside tmp.
                Assert.False(new Zip(Path.Combine(bench.Dir, "tmp", "evil.zip"), "").Decompression());
                Assert.False(File.Exists("evil.cfg"));
            }
        }

        [Fact]
        public void Md5OfAFileIsUpperCaseHexAndEmptyWhenMissing()
        {
            using (Bench bench = new Bench())
            {
                File.WriteAllBytes("f", new byte[] { 1, 2, 3 });
                // The hash is returned as upper-case hex digits.
                Assert.Equal("5289DF737DF57326FCDD22597AFB1FAC", Public.MD5_File("f"));
                // A missing file gives an empty string instead of an exception.
                Assert.Equal("", Public.MD5_File("missing"));
            }
        }
    }
}
