/*
 * Drives the updater's start-up through the Bench fixture. Each test opens a Bench in a using
 * block so its setup and teardown wrap the test, runs form code through Bench.OnThread, and then
 * checks files in the working folder and the messages Bench recorded. The tests cover writing the
 * chosen language, filling the main window from the server's latest update, stopping in
 * maintenance mode, rewriting a corrupt config.xml, wording a server error in the chosen language,
 * and fetching and launching a newer updater.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace public_updater.Tests
{
    /// <summary>The language, the main window, the server check, the updater's own update.</summary>
    public class StartTests
    {
        [Fact]
        public void ChosenLanguageIsWrittenAndTheMainWindowOpensInIt()
        {
            using (Bench bench = new Bench())
            {
                // Both files are deleted first, so the asserts after the click can only pass if
                // the French button created them.
                File.Delete("lang.xml");
                File.Delete("fr.resx");
                Bench.OnThread(() =>
                {
                    // butFr_Click is invoked by name. The main Public form it leaves open is then
                    // found through Application.OpenForms, and Single fails if none or more than
                    // one is open.
                    Bench.Click(new langChoose(), "butFr_Click");
                    Public main = Application.OpenForms.OfType<Public>().Single();
                    Assert.Equal("Vérifier la validité des fichiers", Bench.Text(main, "buttCheck"));
                    Assert.Equal("Télécharger", Bench.Text(main, "butTelComm"));
                    main.Dispose();
                });
                // These checks run after OnThread returns and read the files the click wrote.
                Assert.Contains("<language>fr</language>", File.ReadAllText("lang.xml"));
                Assert.True(File.Exists("fr.resx"));
                // An empty Messages means choosing the language showed no dialog.
                Assert.Empty(bench.Messages);
            }
        }

        [Fact]
        public void StartShowsTheServersUpdateAndEnablesUpdate()
        {
            using (Bench bench = new Bench())
            {
                Bench.OnThread(() =>
                {
                    Public main = Bench.Started();
                    Assert.Equal("Update : 3", Bench.Text(main, "label8"));
                    long taille = new FileInfo(Bench.ModFile(3, "mpmod/cfg/server.cfg")).Length;
                    // The size is expected in whole kilobytes by integer division: a 2,500-byte
                    // server.cfg would read "Size : 2 KB".
                    Assert.Equal("Size : " + taille / 1024 + " KB", Bench.Text(main, "labTaille"));
                    Assert.Equal("Date : 2026-12-06", Bench.Text(main, "labDate"));
                    Assert.Equal("Longer rounds and a frag limit.", Bench.Text(main, "txtDescript"));
                    Assert.Equal(3, ((ComboBox)Bench.Get(main, "comboUpdate")).Items.Count);
                    Assert.True(((Button)Bench.Get(main, "btnUpdate")).Enabled);
                    Assert.True(main.Visible);
                    main.Dispose();
                });
                Assert.Empty(bench.Messages);
            }
        }

        [Fact]
        public void StartWithTheLastVersionSaysThereIsNoUpdate()
        {
            // This bench starts in French with version 3 already recorded, the same update the
            // server reports, so nothing newer is offered.
            using (Bench bench = new Bench("fr", 3))
            {
                Bench.OnThread(() =>
                {
                    Public main = Bench.Started();
                    Assert.Equal("Il n'y a pas de nouvelle mise à jour.", Bench.Text(main, "labMessage"));
                    Assert.False(((Button)Bench.Get(main, "btnUpdate")).Enabled);
                    main.Dispose();
                });
            }
        }

        [Fact]
        public void MaintenanceModeIsToldAndTheUpdaterQuits()
        {
            string settings = Path.Combine(Bench.Data, "server.json");
            // The shared server settings under Bench.Data are edited in place. The original text
            // is kept so the finally block can write it back even if Started throws; otherwise
            // every later test would see maintenance mode.
            string before = File.ReadAllText(settings);
            using (Bench bench = new Bench())
            {
                try
                {
                    File.WriteAllText(settings, before.Replace("\"maintenance\": \"off\"", "\"maintenance\": \"on\""));
                    Bench.OnThread(() => Bench.Started().Dispose());
                }
                finally
                {
                    File.WriteAllText(settings, before);
                }
                // The expected text is looked up through rechercheLang with the same key, so the
                // check holds whatever wording that key maps to.
                Assert.Equal(Public.rechercheLang("MaintenanceMode"), bench.Messages.First());
                Assert.True(Public.estEntrainQuitter);
            }
        }

        [Fact]
        public void CorruptConfigurationIsToldAndWrittenAgain()
        {
            using (Bench bench = new Bench())
            {
                // Truncated XML that cannot be parsed.
                File.WriteAllText("config.xml", "<config><version>");
                Bench.OnThread(() => new Public().Dispose());
                Assert.Equal(new[] { "The configuration file is corrupt or doesn't exist." }, bench.Messages);
                // The rewritten file records version 0 and updater 1.
                Assert.Equal("<config><version>0</version><updater>1</updater></config>", File.ReadAllText("config.xml"));
            }
        }

        [Fact]
        public void ServerErrorIsToldInTheChosenLanguage()
        {
            using (Bench bench = new Bench("fr"))
            {
                // An unknown action makes Bench.Server return an empty string and show exactly one
                // message.
                Bench.OnThread(() => Assert.Equal("", Bench.Server("noSuchAction")));
                Assert.Equal(new[] { Public.rechercheLang("ErrorConnex2") }, bench.Messages);
                // StartsWith pins the French wording, while the full text comes from the
                // ErrorConnex2 key.
                Assert.StartsWith("Impossible de se connecter", bench.Messages[0]);
            }
        }

        [Fact]
        public void NewerUpdaterIsDownloadedRecordedAndLaunched()
        {
            // The extra arguments leave this bench with an updater older than the server's, as the
            // first message shows.
            using (Bench bench = new Bench("en", 0, 0))
            {
                Bench.OnThread(() => Bench.Started().Dispose());
                Assert.Equal("A new version of the updater is available", bench.Messages.First());
                // The downloaded executable must match the server's copy byte for byte.
                Assert.Equal(File.ReadAllBytes(Path.Combine(Bench.Data, "updater", "public_updater_2.exe")), File.ReadAllBytes("public_updater_2.exe"));
                Assert.Equal("<config><version>0</version><updater>1</updater></config>", File.ReadAllText("config.xml"));
                // The empty quoted argument is taken by start as the window title, so the quoted
                // exe name is run as the program.
                Assert.Equal("start \"\" \"public_updater_2.exe\"", File.ReadAllText("launch.bat"));
            }
        }
    }
}
