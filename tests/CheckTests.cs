/*
 * Runs the MD5 verification against the Bench's server data. Two tests go through DialogCheck,
 * with the mirror window answered in one and closed in the other. The third runs ThreadCheckSum
 * directly against single mirrors that cannot supply the changed file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace public_updater.Tests
{
    /// <summary>Verifying the files by MD5.</summary>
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
                // A rewritten file would get a new write time, so the later check of this date
                // shows that the matching file was left alone.
                File.SetLastWriteTimeUtc(arena, new DateTime(2020, 1, 1));
                File.Copy(Bench.ModFile(1, "mpmod/cfg/server.cfg"), cfg);

                // Bench.Modal also asserts that the owner window is enabled again once the dialog
                // has hidden itself.
                Bench.Modal(() => new DialogCheck().ShowDialog());

                Assert.Equal(new[] { "Files verification finished" }, bench.Messages);
                Assert.Equal(new DateTime(2020, 1, 1), File.GetLastWriteTimeUtc(arena));
                // server.cfg was copied from update 1 but update 3's copy is expected, so it gets
                // replaced; player.vmt was missing and comes from update 2.
                Assert.Equal(File.ReadAllBytes(Bench.ModFile(3, "mpmod/cfg/server.cfg")), File.ReadAllBytes(cfg));
                Assert.Equal(File.ReadAllBytes(Bench.ModFile(2, "mpmod/materials/skins/player.vmt")),
                    File.ReadAllBytes(bench.Installed("mpmod/materials/skins/player.vmt")));
            }
        }

        [Fact]
        public void VerifyStopsAndKeepsTheFileThatNoMirrorServesIntact()
        {
            using (Bench bench = new Bench())
            {
                string[] files = { "mpmod/maps/dm_arena.bsp", "mpmod/materials/skins/player.vmt", "mpmod/cfg/server.cfg" };
                for (int i = 0; i < files.Length; i++)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(bench.Installed(files[i])));
                    File.Copy(Bench.ModFile(i + 1, files[i]), bench.Installed(files[i]));
                }
                // Its MD5 no longer matches, so the check has to fetch a new copy.
                File.WriteAllText(bench.Installed(files[2]), "changed");
                // Mirror 4 serves nothing; the out-of-date mirror 3 serves update 1's server.cfg.
                foreach (string mirror in new[] { "http://updates.example/mirrors/4/", "http://updates.example/mirrors/3/" })
                {
                    ListBox mirrors = new ListBox();
                    mirrors.Items.Add(mirror);
                    // Each run gets a one-entry mirror list, so that mirror is the only one
                    // listed.
                    Bench.OnThread(() => new ThreadCheckSum(new ProgressBar(), new ProgressBar(), mirrors, mirror, new DialogCheck()).ExecuteThread());
                }
                // Neither mirror serves the expected server.cfg, so the local file is not
                // overwritten and each run reports one failure.
                Assert.Equal("changed", File.ReadAllText(bench.Installed(files[2])));
                Assert.Equal(new[] { "Impossible to continue the files verification", "Impossible to continue the files verification" }, bench.Messages);
            }
        }

        [Fact]
        public void VerifyDoesNothingWhenTheMirrorWindowIsClosed()
        {
            using (Bench bench = new Bench())
            {
                // Slot 0 makes the Bench close the mirror window with its X, which sets
                // Public.estAnnule, so no checking thread starts.
                bench.MirrorSlot = 0;
                Bench.Modal(() => new DialogCheck().ShowDialog());
                Assert.Empty(Directory.GetFileSystemEntries(bench.SourceMods));
                Assert.Empty(bench.Messages);
            }
        }
    }
}
