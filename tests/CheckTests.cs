using System;
using System.IO;
using Xunit;

namespace public_updater.Tests
{
    /// <summary>Job 8: verifying the files by MD5.</summary>
    public class CheckTests
    {
        [Fact]
        public void VerifyDownloadsTheMissingAndChangedFilesOnly()
        {
            using (Bench bench = new Bench())
            {
                string arena = bench.Installed("mpmod/maps/dm_arena.bsp");
                string cfg = bench.Installed("mpmod/cfg/server.cfg");
                Directory.CreateDirectory(Path.GetDirectoryName(arena));
                Directory.CreateDirectory(Path.GetDirectoryName(cfg));
                File.Copy(Bench.ModFile(1, "mpmod/maps/dm_arena.bsp"), arena);
                File.SetLastWriteTimeUtc(arena, new DateTime(2020, 1, 1));
                File.Copy(Bench.ModFile(1, "mpmod/cfg/server.cfg"), cfg);

                Bench.Modal(() => new DialogCheck().ShowDialog());

                Assert.Equal(new[] { "Files verification finished" }, bench.Messages);
                Assert.Equal(new DateTime(2020, 1, 1), File.GetLastWriteTimeUtc(arena));
                Assert.Equal(File.ReadAllBytes(Bench.ModFile(3, "mpmod/cfg/server.cfg")), File.ReadAllBytes(cfg));
                Assert.Equal(File.ReadAllBytes(Bench.ModFile(2, "mpmod/materials/skins/player.vmt")),
                    File.ReadAllBytes(bench.Installed("mpmod/materials/skins/player.vmt")));
            }
        }

        [Fact]
        public void VerifyDoesNothingWhenTheMirrorWindowIsClosed()
        {
            using (Bench bench = new Bench())
            {
                bench.MirrorSlot = 0;
                Bench.Modal(() => new DialogCheck().ShowDialog());
                Assert.Empty(Directory.GetFileSystemEntries(bench.SourceMods));
                Assert.Empty(bench.Messages);
            }
        }
    }
}
