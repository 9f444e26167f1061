/*
 * Runs ThreadDownMulti, the multiplayer-mod download, on a worker thread and then checks the
 * installed files, config.xml and the recorded messages. Files and Updates are parallel arrays:
 * Files[i] is the file brought by update Updates[i]. This lets AssertInstalled tell, from a
 * starting version, which files must match the server copy and which must be absent. The tests
 * cover a full update, the progress labels fed by Public's timer, moving off a failing mirror,
 * refusing a file that cannot be had intact, downloading again from a chosen update, and resuming
 * from error_update.xml.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace public_updater.Tests
{
    /// <summary>Updating the multiplayer mod, again from an earlier update, and resuming.</summary>
    public class UpdateTests
    {
        /// <summary>
        /// Each entry pairs with the Updates entry at the same index, so both arrays must keep the
        /// same length and order.
        /// </summary>
        private static readonly string[] Files = { "mpmod/maps/dm_arena.bsp", "mpmod/materials/skins/player.vmt", "mpmod/cfg/server.cfg" };
        private static readonly int[] Updates = { 1, 2, 3 };

        /// <summary>
        /// The mirror URLs go in as the items of a ListBox, which is the form ThreadDownMulti takes
        /// them in.
        /// </summary>
        private static ListBox Mirrors(params string[] urls)
        {
            ListBox mirrors = new ListBox();
            mirrors.Items.AddRange(urls);
            return mirrors;
        }

        /// <summary>Builds ThreadDownMulti and runs it on a thread, as Public.UpdateMultiVersion does.</summary>
        private static ThreadDownMulti Update(int version, ListBox txtDownload, string urlMir1, ListBox mirrors)
        {
            // Starts as null because only the lambda assigns it; it is read only after OnThread
            // returns.
            ThreadDownMulti update = null;
            Bench.OnThread(() =>
            {
                // Only txtDownload and mirrors come from the caller; the other controls are fresh
                // ones that no test reads.
                update = new ThreadDownMulti(version, 1, new ProgressBar(), txtDownload, new Label(), new Button(), mirrors, urlMir1);
                Thread thread = new Thread(new ThreadStart(update.ExecuteThread));
                thread.Start();
                // Join blocks until ExecuteThread finishes, so the caller's asserts see the
                // completed download.
                thread.Join();
            });
            return update;
        }

        private static void AssertInstalled(Bench bench, int from)
        {
            for (int i = 0; i < Files.Length; i++)
            {
                string installed = bench.Installed(Files[i]);
                // A file is expected only when its update is newer than the starting version.
                // Starting from 2, only update 3's server.cfg must be present and the other two
                // must be absent.
                if (Updates[i] > from)
                    Assert.Equal(File.ReadAllBytes(Bench.ModFile(Updates[i], Files[i])), File.ReadAllBytes(installed));
                else
                    Assert.False(File.Exists(installed), installed);
            }
            // Whatever the starting version, a successful run records version 3 and removes both
            // update.xml and error_update.xml.
            Assert.Equal("<config><version>3</version><updater>1</updater></config>", File.ReadAllText("config.xml"));
            Assert.False(File.Exists("update.xml"));
            Assert.False(File.Exists("error_update.xml"));
        }

        [Fact]
        public void UpdateDownloadsEachFileFromTheMirrorAndRecordsTheVersion()
        {
            using (Bench bench = new Bench())
            {
                ListBox txtDownload = new ListBox();
                Update(0, txtDownload, "http://updates.example/mirrors/1/", Mirrors("http://updates.example/mirrors/1/"));
                AssertInstalled(bench, 0);
                Assert.Equal(new[] { "Update Complete" }, bench.Messages);
                // Each file is listed with an "Add : " prefix and backslash separators, and
                // server.cfg is the first item.
                Assert.Equal("Add : mpmod\\cfg\\server.cfg", txtDownload.Items[0]);
                Assert.Equal(3, txtDownload.Items.Count);
                // The quitting flag is set once the update completes.
                Assert.True(Public.estEntrainQuitter);
            }
        }

        [Fact]
        public void ProgressShowsSpeedElapsedAndRemainingTime()
        {
            using (Bench bench = new Bench())
            {
                Bench.OnThread(() =>
                {
                    Public main = new Public();
                    ProgressBar bar = (ProgressBar)Bench.Get(main, "progDownload");
                    bar.Maximum = 100 * 1024;
                    bar.Value = 20 * 1024;
                    Bench.Set(main, "octetTotal", 100 * 1024);
                    Bench.Set(main, "temps", 9);
                    // With 100 KB in total, 20 KB done and the counter at 9, the tick makes 10 s
                    // elapsed. 20 KB over 10 s gives 2 KB/s, and the remaining 80 KB at that rate
                    // give 40 s left.
                    Bench.Click(main, "timer1_Tick");
                    Assert.Equal("2 KB/s          0:0:10 Elapsed          0:0:40 Left", Bench.Text(main, "labTransfert"));
                    Assert.Equal("Downloaded :  20 / 100 KB", Bench.Text(main, "labTransfere"));
                    main.Dispose();
                });
            }
        }

        [Fact]
        public void FailingMirrorIsSwitchedForAnotherOfTheList()
        {
            using (Bench bench = new Bench())
            {
                // The starting URL is mirror 4, which the list does not contain, so intact files
                // show the download moved to mirror 2 from the list.
                Update(0, new ListBox(), "http://updates.example/mirrors/4/", Mirrors("http://updates.example/mirrors/2/"));
                AssertInstalled(bench, 0);
            }
        }

        [Fact]
        public void FileThatCannotBeHadIntactStopsTheUpdateAndKeepsTheInstalledCopy()
        {
            using (Bench bench = new Bench())
            {
                // Old copies of the first and last files are written first, so the test can show
                // that a failed update leaves them untouched.
                foreach (string file in new[] { Files[0], Files[2] })
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(bench.Installed(file)));
                    File.WriteAllText(bench.Installed(file), "old");
                }
                // No mirror of the list serves the first file ...
                Update(0, new ListBox(), "http://updates.example/mirrors/4/", Mirrors("http://updates.example/mirrors/4/"));
                // ... and the out-of-date mirror 3 serves update 1's server.cfg, whose MD5 is not the list's.
                Update(2, new ListBox(), "http://updates.example/mirrors/3/", Mirrors("http://updates.example/mirrors/3/"));
                Assert.Equal("old", File.ReadAllText(bench.Installed(Files[0])));
                Assert.Equal("old", File.ReadAllText(bench.Installed(Files[2])));
                // Each of the two runs fails with one message, and config.xml keeps version 0.
                Assert.Equal(new[] { "Impossible to update the multiplayers mod.", "Impossible to update the multiplayers mod." }, bench.Messages);
                Assert.Equal("<config><version>0</version><updater>1</updater></config>", File.ReadAllText("config.xml"));
            }
        }

        [Fact]
        public void GoDownloadsAgainFromTheChosenUpdate()
        {
            using (Bench bench = new Bench("en", 3))
            {
                Bench.OnThread(() =>
                {
                    Public main = Bench.Started();
                    ((ComboBox)Bench.Get(main, "comboUpdate")).SelectedIndex = 2;
                    Bench.Click(main, "btnReDL_Click");
                    // btnReDL_Click returns before the download ends, so the thread waits for the
                    // first message before leaving OnThread.
                    Bench.WaitFor(() => bench.Messages.Length > 0);
                });
                Assert.Equal(new[] { "Update Complete" }, bench.Messages);
                AssertInstalled(bench, 2);
            }
        }

        [Fact]
        public void InterruptedUpdateResumesFromTheSavedFile()
        {
            using (Bench bench = new Bench())
            {
                Bench.OnThread(() =>
                {
                    // The update starts: the server's list is kept in update.xml ...
                    ThreadDownMulti first = new ThreadDownMulti(0, 1, new ProgressBar(), new ListBox(), new Label(), new Button(), Mirrors(), "http://updates.example/mirrors/1/");
                    // Constructing ThreadDownMulti already writes the server's file list for
                    // version 0 into update.xml, exactly as the server returns it.
                    Assert.Equal(Bench.Server("getFichiers&version=0"), File.ReadAllText("update.xml"));
                    // ... and Public's timer saves the file in progress (the last), then the updater is stopped.
                    first.fichEnCours = (fichierMulti)((System.Collections.ArrayList)Bench.Get(first, "lesFich"))[2];
                    Public main = new Public();
                    Bench.Set(main, "threadDownMulti", first);
                    // save_position is private and is called by name; it takes the file in
                    // progress from the threadDownMulti set just above.
                    Bench.Call(main, "save_position");
                    main.Dispose();
                });
                Assert.True(File.Exists("error_update.xml"));
                // The resumed run gets no mirror list, so it relies on mirror 1 alone.
                Update(0, new ListBox(), "http://updates.example/mirrors/1/", Mirrors());
                // Only the saved file is fetched, which gives the same result as starting from
                // version 2.
                AssertInstalled(bench, 2);
            }
        }
    }
}
