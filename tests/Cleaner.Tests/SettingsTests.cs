/*
 * Drives the Settings dialog through the Ui helpers and checks the effect both on the open main
 * window and on the values stored in Settings.Default. The constructor resets the settings and
 * sets Ui.Answer to Yes, and Dispose resets them again, so choices a test saves never carry into
 * the next test. Form work runs inside Ui.Run. The stored values are asserted only afterwards,
 * usually after Settings.Default.Reload, so they show what was written to storage and not just
 * what changed in memory.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cleaner.Handler;
using Cleaner.Handler.Forms;
using Cleaner.Handler.Properties;
using Xunit;

namespace Cleaner.Tests
{
    /// <summary>
    /// The Settings dialog; each test starts from, and leaves, the default settings.
    /// </summary>
    public class SettingsTests : IDisposable
    {
        public SettingsTests()
        {
            Settings.Default.Reset();
            // Any confirmation raised by the code under test is answered Yes unless a test sets
            // Ui.Answer itself after construction.
            Ui.Answer = DialogResult.Yes;
        }

        public void Dispose()
        {
            Settings.Default.Reset();
        }

        /// <summary>
        /// Finds a named control on the form through Ui.Get and casts it to the requested type; the
        /// cast throws if the control has another type.
        /// </summary>
        private static T Control<T>(Form form, string name)
        {
            return (T)Ui.Get(form, name);
        }

        [Fact]
        public void ChoicesSavedWithOkRepaintTheWindowAndAreKept()
        {
            Ui.Run(() =>
            {
                using (MainFormElement main = Ui.ShowMain())
                {
                    // The dialog handler is registered before Settings_Click opens the dialog, and
                    // the using block ends the registration once the click has returned.
                    using (Ui.OnDialog<SettingsForm>(settings =>
                    {
                        Control<ComboBox>(settings, "comboBoxColorMenuBar").SelectedItem = "Red";
                        Control<ComboBox>(settings, "comboBoxMenuTextColor").SelectedItem = "Navy";
                        Control<CheckBox>(settings, "checkBoxAlwaysConfirm").Checked = false;
                        Control<CheckBox>(settings, "checkBoxShowErrors").Checked = false;
                        Control<RadioButton>(settings, "radioStartCache").Checked = true;
                        // Pressing OK applies every choice made above in one step, so all the
                        // assertions below see them together.
                        Ui.Press(settings, "buttonOk");
                    }))
                    {
                        Ui.Click(main, "Settings_Click");
                    }

                    // ToArgb is compared rather than the Color values, because Color equality also
                    // compares names, and a named colour differs from the same ARGB built another
                    // way.
                    Assert.Equal(Color.Red.ToArgb(), ((Control)Ui.Get(main, "toolAllOptions")).BackColor.ToArgb());
                    Assert.Equal(Color.Red.ToArgb(), ((Control)Ui.Get(main, "checkBoxClipConfirm")).BackColor.ToArgb());
                    // The second combo box feeds MenuSubsBackground, which paints the quick-links
                    // panel of the start page rather than any text.
                    Assert.Equal(Color.Navy.ToArgb(), ((Control)Ui.Get(Ui.Page<DefaultStartOptions>(main), "panelQuickLinks")).BackColor.ToArgb());
                    // Unticking Always Confirm in the dialog must also untick the main window's
                    // clip-confirm check box.
                    Assert.False(((CheckBox)Ui.Get(main, "checkBoxClipConfirm")).Checked);
                }
            });
            // Reload rereads the stored values, so these checks prove OK saved the choices and did
            // not only change them in memory.
            Settings.Default.Reload();
            Assert.Equal(Color.Red.ToArgb(), Settings.Default.MenuBackground.ToArgb());
            Assert.Equal(Color.Navy.ToArgb(), Settings.Default.MenuSubsBackground.ToArgb());
            Assert.False(Settings.Default.ConfirmDeletes);
            Assert.False(Settings.Default.DisplayErrorPopup);
            // Choosing the cache radio button turns StartClip off, so only one start-up clean can
            // be chosen at a time.
            Assert.True(Settings.Default.StartCache);
            Assert.False(Settings.Default.StartClip);
        }

        [Fact]
        public void ApplySavesAndCancelRevertsWhatFollows()
        {
            Ui.Run(() =>
            {
                // The dialog is created directly, with no main window behind it.
                using (var settings = new SettingsForm())
                {
                    Control<CheckBox>(settings, "checkPlaySounds").Checked = false;
                    Ui.Press(settings, "buttonApply");
                    // After Apply saves, the Apply button stays disabled until another change is
                    // made.
                    Assert.False(Control<Button>(settings, "buttonApply").Enabled);
                    Control<RadioButton>(settings, "radioClearClipboard").Checked = true;
                    // Cancel discards only what changed since Apply, so PlaySounds keeps the false
                    // that Apply saved while the clipboard choice is dropped.
                    Ui.Press(settings, "buttonCancel");
                }
            });
            Assert.False(Settings.Default.PlaySounds);
            Assert.False(Settings.Default.StartClip);
        }

        [Theory]
        [InlineData(DialogResult.Yes)]
        [InlineData(DialogResult.No)]
        public void EscapeWithChangesAsksWhetherToSave(DialogResult answer)
        {
            // The answer must be set before the dialog runs, because the Escape prompt reads it.
            Ui.Answer = answer;
            Ui.Run(() =>
            {
                using (var settings = new SettingsForm())
                {
                    Control<CheckBox>(settings, "checkBoxShowErrors").Checked = false;
                    // Escape reaches the form through its OnKeyUp handler while an unsaved change
                    // is pending.
                    Ui.Call(settings, "OnKeyUp", new KeyEventArgs(Keys.Escape));
                }
            });
            Assert.Equal(new[] { Resources.SettingsCloseChangesConfirm }, Ui.Messages);
            Settings.Default.Reload();
            // With Yes, the change is saved and DisplayErrorPopup reads false. With No, it keeps
            // its default of true, which equals answer == No.
            Assert.Equal(answer == DialogResult.No, Settings.Default.DisplayErrorPopup);
        }

        [Fact]
        public void EscapeWithoutChangesClosesWithoutAsking()
        {
            Ui.Run(() =>
            {
                using (var settings = new SettingsForm())
                {
                    Ui.Call(settings, "OnKeyUp", new KeyEventArgs(Keys.Escape));
                }
            });
            // With nothing changed, Escape closes the dialog without asking, so no message is
            // recorded.
            Assert.Empty(Ui.Messages);
        }

        [Fact]
        public void HardResetRestoresTheDefaults()
        {
            // Values that differ from the defaults are saved first, so the reset has something to
            // undo.
            Settings.Default.ConfirmDeletes = false;
            Settings.Default.MenuBackground = Color.Red;
            Settings.Default.Save();
            Ui.Run(() =>
            {
                using (var settings = new SettingsForm())
                {
                    // Load Default resets both the controls on the dialog and the stored settings;
                    // the stored values are checked after Reload.
                    Ui.Press(settings, "buttonLoadDefault");
                    Assert.True(Control<CheckBox>(settings, "checkBoxAlwaysConfirm").Checked);
                    Assert.Equal("SteelBlue", Control<ComboBox>(settings, "comboBoxColorMenuBar").SelectedItem);
                }
            });
            Settings.Default.Reload();
            Assert.True(Settings.Default.ConfirmDeletes);
            Assert.Equal(Color.SteelBlue.ToArgb(), Settings.Default.MenuBackground.ToArgb());
        }
    }
}
