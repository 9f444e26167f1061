/*
 * Checks the mirror window: slot names and countries, and unfilled slots marked "Not available".
 * It also checks the ping results and which choice buttons get enabled. Finally it checks what
 * choosing or closing hands on through Public: the chosen URL, the list of usable mirrors, the
 * server's user count and the cancel flag.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace public_updater.Tests
{
    /// <summary>The mirror window.</summary>
    public class MirrorTests
    {
        /// <summary>
        /// Whether the choice button of a slot (1 to 5) can be pressed.
        /// </summary>
        private static bool Enabled(DialogMirr d, int slot)
        {
            return ((Button)Bench.Get(d, "butOk" + slot)).Enabled;
        }

        [Fact]
        public void MirrorsAreListedStaleAndEmptySlotsGreyedAndTheChoiceHandedOn()
        {
            using (Bench bench = new Bench())
            {
                // Read before the choice, so the final assertion can see the count grow by one.
                int users = int.Parse(Bench.Server("getUsers&numero=2"));
                Bench.OnThread(() =>
                {
                    DialogMirr d = new DialogMirr();
                    Assert.Equal(new[] { "Main", "France" }, new[] { Bench.Text(d, "Nom1"), Bench.Text(d, "loc1") });
                    Assert.Equal(new[] { "Backup", "Canada" }, new[] { Bench.Text(d, "nom2"), Bench.Text(d, "loc2") });
                    Assert.Equal("Not available", Bench.Text(d, "nom3"));
                    Assert.Equal("Not available", Bench.Text(d, "nom4"));
                    Assert.Equal(users.ToString(), Bench.Text(d, "user2"));
                    // Pings finish later; WaitFor pumps messages and retries for up to about 30
                    // seconds (300 tries, 100 ms apart).
                    Bench.WaitFor(() => Bench.Text(d, "ping1").EndsWith(" ms") && Bench.Text(d, "ping3") == "Time Out" && Bench.Text(d, "ping4") == "Time Out");
                    // Slots 3 and 4 time out and stay greyed; slot 5 is enabled, though its name
                    // is not checked here.
                    Bench.WaitFor(() => Enabled(d, 1) && Enabled(d, 2) && Enabled(d, 5));
                    Assert.False(Enabled(d, 3));
                    Assert.False(Enabled(d, 4));
                    d.Dispose();
                    bench.MirrorSlot = 2;
                    Public.affich_mirroir();
                });
                Assert.False(Public.estAnnule);
                Assert.Equal("http://updates.example/mirrors/2/", Public.urlMir1);
                // lesMirroirs keeps the usable mirrors 1, 2 and 5 in slot order, not only the
                // chosen one.
                Assert.Equal(new object[] { "http://updates.example/mirrors/1/", "http://updates.example/mirrors/2/", "http://updates.example/mirrors/5/" },
                    new object[] { Public.lesMirroirs.Items[0], Public.lesMirroirs.Items[1], Public.lesMirroirs.Items[2] });
                Assert.Equal(3, Public.lesMirroirs.Items.Count);
                Assert.Equal((users + 1).ToString(), Bench.Server("getUsers&numero=2"));
            }
        }

        [Fact]
        public void SlotWhoseDetailsFailToParseStaysGreyedAfterItsPing()
        {
            // server.json in the shared data folder is edited, so it is restored in finally even
            // when an assertion fails.
            string settings = Path.Combine(Bench.Data, "server.json");
            string before = File.ReadAllText(settings);
            using (Bench bench = new Bench())
            {
                try
                {
                    // Slot 4 answers with its ip, then a version that is not a number.
                    File.WriteAllText(settings, before.Replace("    null,", "    {\"nom\": \"New\", \"pays\": \"Italia\", \"type\": \"http\", \"version\": \"\", \"ip\": \"updates.example\"},"));
                    Bench.OnThread(() =>
                    {
                        DialogMirr d = new DialogMirr();
                        Bench.WaitFor(() => Bench.Text(d, "ping4") != "" && Bench.Text(d, "ping1").EndsWith(" ms"));
                        // The entry answers the ping but its empty version cannot be parsed, so
                        // the slot keeps its unavailable text, Time Out and a disabled button.
                        Assert.Equal("Not available", Bench.Text(d, "nom4"));
                        Assert.Equal("Time Out", Bench.Text(d, "ping4"));
                        Assert.False(Enabled(d, 4));
                        d.Dispose();
                    });
                }
                finally
                {
                    File.WriteAllText(settings, before);
                }
            }
        }

        [Fact]
        public void ClosingTheMirrorWindowWithXCancels()
        {
            using (Bench bench = new Bench())
            {
                bench.MirrorSlot = 0;
                // Bench.Modal asserts that the owner is usable again, which closing through the X
                // must also leave true.
                Bench.Modal(Public.affich_mirroir);
                Assert.True(Public.estAnnule);
            }
        }
    }
}
