/*
 * Covers the community packages: how the main window lists and describes them, and the language of
 * the new-package marker. It also covers ThreadDLCom's download and unzip into the SourceMod
 * folder. The edge cases are entries that would land outside that folder, a file that is no zip,
 * and a URL with nothing to download.
 */
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace public_updater.Tests
{
    /// <summary>The community packages and their download.</summary>
    public class CommunityTests
    {
        [Fact]
        public void PackagesAreListedAndTheSelectedOneDescribed()
        {
            using (Bench bench = new Bench())
            {
                Bench.OnThread(() =>
                {
                    Public main = new Public();
                    ListBox list = (ListBox)Bench.Get(main, "listDLCom");
                    Assert.Equal(3, list.Items.Count);
                    // An entry is the new marker, tabs, the rating and the name; the second
                    // package has no marker, so it begins with the two tabs.
                    Assert.Equal("[ NEW ]\t\tNotation : 4\tName : dm_canyon", list.Items[0].ToString());
                    Assert.Equal("\t\tNotation : 2\tName : graffiti", list.Items[1].ToString());
                    // Selecting a row fills the detail labels, description, picture and rating
                    // tooltip from that package.
                    list.SelectedIndex = 0;
                    Assert.Equal("Author : Kaz", Bench.Text(main, "labAutCom"));
                    Assert.Equal("Type : Map", Bench.Text(main, "labTypeCom"));
                    Assert.Equal("Version : 2", Bench.Text(main, "labVersCom"));
                    Assert.Equal("Name : dm_canyon", Bench.Text(main, "labNomCom"));
                    Assert.Equal("A canyon for eight players.\nTwo bridges, one river.", Bench.Text(main, "richDescComm"));
                    Assert.Equal(64, ((PictureBox)Bench.Get(main, "pictComm")).BackgroundImage.Width);
                    Assert.Equal("Notation : 4/4", ((ToolTip)Bench.Get(main, "toolTip1")).GetToolTip((PictureBox)Bench.Get(main, "picNote")));
                    main.Dispose();
                });
                Assert.Empty(bench.Messages);
            }
        }

        [Fact]
        public void NewMarkerFollowsTheLanguage()
        {
            using (Bench bench = new Bench("fr"))
            {
                package nouveau = new package(1, "", "", "Kaz", "Map", 2, "", "", 4, "dm_canyon", true);
                // The French marker "[NOUVEAU]" is followed by one tab where the English "[ NEW ]"
                // has two, and the labels are translated.
                Assert.Equal("[NOUVEAU]\tNote : 4\tNom : dm_canyon", nouveau.ToString());
            }
        }

        [Fact]
        public void PackageIsDownloadedAndUnzippedIntoTheSourceModFolder()
        {
            using (Bench bench = new Bench())
            {
                // The archive holds maps/dm_canyon.bsp, which must appear at the same relative
                // path under the SourceMod folder.
                Bench.Modal(() => new DialogPackage("http://updates.example/packages/1/dm_canyon.zip", bench.SourceMods, "dm_canyon").ShowDialog());
                Assert.Equal(File.ReadAllBytes(Path.Combine(Bench.Data, "packages", "1", "files", "maps", "dm_canyon.bsp")),
                    File.ReadAllBytes(bench.Installed("maps/dm_canyon.bsp")));
                Assert.Empty(bench.Messages);
            }
        }

        [Fact]
        public void PackageEntriesOutsideTheFolderAreSkipped()
        {
            using (Bench bench = new Bench())
            {
                string zip = Path.Combine(bench.Dir, "tempCom.zip");
                using (ZipOutputStream z = new ZipOutputStream(File.Create(zip)))
                {
                    foreach (string name in new[] { "../outside.txt", "maps/inside.txt" })
                    {
                        // "../outside.txt" resolves to bench.Dir, the SourceMod folder's parent,
                        // which the unzip must not write into.
                        z.PutNextEntry(new ZipEntry(name));
                        z.Write(new byte[] { 65 }, 0, 1);
                    }
                }
                // Only the unzip runs, through reflection, so the progress bar, label and window
                // passed in are null.
                Bench.Call(new ThreadDLCom(null, "", bench.SourceMods, null, null), "decompressFichier", zip, bench.SourceMods);
                Assert.True(File.Exists(bench.Installed("maps/inside.txt")));
                Assert.False(File.Exists(Path.Combine(bench.Dir, "outside.txt")));
            }
        }

        [Fact]
        public void PackageThatIsNoZipIsTold()
        {
            using (Bench bench = new Bench())
            {
                string page = Path.Combine(bench.Dir, "page.zip");
                // A file URI the download can read, whose content is HTML under a .zip name.
                File.WriteAllText(page, "<html>Not found</html>");
                Bench.Modal(() => new DialogPackage(new System.Uri(page).AbsoluteUri, bench.SourceMods, "page").ShowDialog());
                // The expected text keeps its trailing spaces.
                Assert.Equal(new[] { "Impossible to download package.  " }, bench.Messages);
            }
        }

        [Fact]
        public void PackageThatCannotBeDownloadedIsTold()
        {
            using (Bench bench = new Bench())
            {
                // Nothing is served at this URL, and the same message as for a bad zip is
                // expected.
                Bench.Modal(() => new DialogPackage("http://updates.example/packages/9/none.zip", bench.SourceMods, "none").ShowDialog());
                Assert.Equal(new[] { "Impossible to download package.  " }, bench.Messages);
            }
        }
    }
}
