/*
 * Exercises Public's window handling on the Bench thread by invoking its private event handlers by
 * name. The tests cover minimising to the tray and restoring, switching tabs on hover, quitting,
 * and a message dialog whose text Bench records once it is dismissed.
 */
using System.Windows.Forms;
using Xunit;

namespace public_updater.Tests
{
    /// <summary>The tray, the tabs, closing, and the message dialog.</summary>
    public class WindowTests
    {
        [Fact]
        public void MinimiseToTrayRestoreSwitchTabsAndClose()
        {
            using (Bench bench = new Bench())
            {
                Bench.OnThread(() =>
                {
                    Public main = new Public();
                    // The form is shown first, so the Visible checks after minimising and
                    // restoring mean something.
                    main.Show();
                    NotifyIcon tray = (NotifyIcon)Bench.Get(main, "notifyIcon1");
                    TabControl tabs = (TabControl)Bench.Get(main, "tabMenu");
                    Bench.Click(main, "labelMinimize_Click");
                    Assert.False(main.Visible);
                    Assert.True(tray.Visible);
                    Assert.NotNull(tray.Icon);
                    Bench.Click(main, "notifyIcon1_DoubleClick");
                    Assert.True(main.Visible);
                    Assert.False(tray.Visible);

                    Bench.Click(main, "pictureBox2_MouseEnter");
                    Assert.Equal(3, tabs.SelectedIndex);
                    Bench.Click(main, "picMenuMulti_MouseEnter");
                    Assert.Equal(1, tabs.SelectedIndex);
                    // While a download is flagged, hovering no longer switches tabs, so the
                    // multiplayer tab stays selected.
                    Bench.Set(main, "estEntrainTelecharger", true);
                    Bench.Click(main, "pictureBox2_MouseEnter");
                    Assert.Equal(1, tabs.SelectedIndex);

                    Bench.Click(main, "label10_Click");
                    Assert.True(Public.estEntrainQuitter);
                    // Either outcome of closing is accepted: the form may be disposed or only
                    // hidden.
                    Assert.True(main.IsDisposed || !main.Visible);
                });
            }
        }

        [Fact]
        public void MessageIsShownUntilOk()
        {
            using (Bench bench = new Bench())
            {
                Bench.OnThread(() => Public.affich_message("Update Complete"));
                // The text passed to affich_message is recorded as it is, with no translation.
                Assert.Equal(new[] { "Update Complete" }, bench.Messages);
            }
        }
    }
}
