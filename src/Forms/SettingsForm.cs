/*
 * Shows the application's options in a dialog bound to Settings.Default. InitState copies the
 * stored values into the controls, and each control's change handler writes straight back into
 * Settings.Default and turns Apply on. Ok and Apply persist those in-memory values with Save,
 * while Cancel and closing with unsaved changes call Reload to drop them; Load Default resets them
 * and reruns InitState. The _hasChanges flag joins these paths: it decides whether closing reverts
 * and whether Apply is enabled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cleaner.Handler.Properties;

namespace Cleaner.Handler.Forms
{
    internal sealed partial class SettingsForm : Form
    {
        /// <summary>
        /// True once a handler has written an unsaved edit into Settings.Default; Ok, Apply, Cancel
        /// and InitState clear it.
        /// </summary>
        private bool _hasChanges;

        public SettingsForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the controls and wires the change
            // handlers this method triggers.
            InitState();
        }

        /// <summary>
        /// Setting Checked and SelectedIndex here fires the change handlers, which write the same
        /// values back and set _hasChanges; the finally blocks and the last line undo that so the
        /// dialog opens with Apply disabled.
        /// </summary>
        private void InitState()
        {
            checkBoxAlwaysConfirm.Checked = Settings.Default.ConfirmDeletes;
            checkPlaySounds.Checked = Settings.Default.PlaySounds;
            checkBoxShowErrors.Checked = Settings.Default.DisplayErrorPopup;
            radioClearClipboard.Checked = Settings.Default.StartClip;
            radioStartCache.Checked = Settings.Default.StartCache;
            radioRegistryStart.Checked = Settings.Default.StartRegistry;
            // None is checked only when no startup action is stored, so one radio in the group is
            // always selected.
            radioNone.Checked = !radioRegistryStart.Checked && !radioStartCache.Checked && !radioClearClipboard.Checked;

            // Controls holds only the direct children (tab control, button panel, title), not the
            // nested controls. A hard reset runs this again, so the handler is removed before it is
            // added and stays subscribed once.
            foreach( Control control in Controls )
            {
                if( control != null )
                {
                    control.KeyUp -= SettingsForm_KeyUp;
                    control.KeyUp += SettingsForm_KeyUp;
                }
            }

            try
            {
                {
                    // Both lists get the same KnownColor names, so an index or name found in one
                    // is valid in the other.
                    string[] knownColors = Enum.GetNames( typeof( KnownColor ) );
                    comboBoxColorMenuBar.Items.Clear();
                    comboBoxColorMenuBar.Items.AddRange( knownColors );
                    //// This must match the count above
                    comboBoxMenuTextColor.Items.Clear();
                    comboBoxMenuTextColor.Items.AddRange( knownColors );

                    labelMenuBackground.BackColor = Settings.Default.MenuBackground;
                    // A stored colour that is not a known colour gives the name "0", IndexOf
                    // returns -1, and the box is left with no selection.
                    comboBoxColorMenuBar.SelectedIndex = comboBoxColorMenuBar.Items.IndexOf( Settings.Default.MenuBackground.ToKnownColor().ToString() );
                }
            }
            catch( ArgumentOutOfRangeException )
            { comboBoxColorMenuBar.SelectedIndex = 0; }
            catch( ArgumentNullException )
            { comboBoxColorMenuBar.SelectedIndex = 0; }
            catch( ArgumentException )
            { comboBoxColorMenuBar.SelectedIndex = 0; }
            finally
            { _hasChanges = false; }

            try
            {
                labelTextColor.BackColor = Settings.Default.MenuSubsBackground;
                Color color = Settings.Default.MenuSubsBackground;
                // When the stored colour's name matches the SubMenuColorText resource, the combo's
                // selection is left unchanged; the preview label is still set above.
                if( color.Name.CompareTo( Resources.SubMenuColorText ) != 0 )
                    comboBoxMenuTextColor.SelectedIndex = comboBoxMenuTextColor.Items.IndexOf( Settings.Default.MenuSubsBackground.ToKnownColor().ToString() );
            }
            catch( ArgumentOutOfRangeException )
            { comboBoxMenuTextColor.SelectedIndex = 0; }
            catch( ArgumentNullException )
            { comboBoxMenuTextColor.SelectedIndex = 0; }
            catch( ArgumentException )
            { comboBoxMenuTextColor.SelectedIndex = 0; }
            finally
            { _hasChanges = false; }

            // Always false at this point, because both finally blocks cleared the flag.
            buttonApply.Enabled = _hasChanges;
        }

        /// <summary>
        /// Handlers write into Settings.Default as the user edits, so closing with unsaved edits
        /// reloads the stored values to drop them. The close itself is never cancelled.
        /// </summary>
        private void Settings_Closing( object sender, FormClosingEventArgs e )
        {
            if( e == null )
                return;

            if( _hasChanges )
                RevertSettings();
            else
                e.Cancel = false;

            // Unsubscribes the KeyUp handler that InitState attached to the direct child controls.
            if( !IsDisposed )
            {
                foreach( Control control in Controls )
                {
                    if( control != null )
                        control.KeyUp -= SettingsForm_KeyUp;
                }
            }
        }

        #region Automation Tab Items

        private void AlwaysConfirm_CheckedChange( object sender, EventArgs e )
        {
            Settings.Default.ConfirmDeletes = checkBoxAlwaysConfirm.Checked;
            _hasChanges = true;
            buttonApply.Enabled = _hasChanges;
        }

        private void RunCacheOnStart_CheckedChanged( object sender, EventArgs e )
        {
            Settings.Default.StartCache = radioStartCache.Checked;
            _hasChanges = true;
            buttonApply.Enabled = _hasChanges;
        }

        private void RunRegistryOnStart_CheckedChanged( object sender, EventArgs e )
        {
            Settings.Default.StartRegistry = radioRegistryStart.Checked;
            _hasChanges = true;
            buttonApply.Enabled = _hasChanges;
        }

        private void RunClipboard_CheckedChanged( object sender, EventArgs e )
        {
            Settings.Default.StartClip = radioClearClipboard.Checked;
            _hasChanges = true;
            buttonApply.Enabled = _hasChanges;
        }

        /// <summary>
        /// Runs whenever None is checked or unchecked and clears all three startup flags; it leaves
        /// _hasChanges and Apply as they are.
        /// </summary>
        private void None_CheckedChanged( object sender, EventArgs e )
        {
            Settings.Default.StartClip = false;
            Settings.Default.StartCache = false;
            Settings.Default.StartRegistry = false;
        }

        private void ShowErrorPopup_CheckChanged( object sender, EventArgs e )
        {
            Settings.Default.DisplayErrorPopup = checkBoxShowErrors.Checked;
            _hasChanges = true;
            buttonApply.Enabled = true;
        }

        private void PlaySound_CheckedChanged( object sender, EventArgs e )
        {
            Settings.Default.PlaySounds = checkPlaySounds.Checked;
            _hasChanges = true;
            buttonApply.Enabled = true;
        }
        #endregion

        #region Button overrides

        /// <summary>
        /// Radio and colour choices are already in Settings.Default from their handlers; only the
        /// three check boxes are copied again before Save persists everything.
        /// </summary>
        private void SaveSettings()
        {
            Settings.Default.DisplayErrorPopup = checkBoxShowErrors.Checked;
            Settings.Default.PlaySounds = checkPlaySounds.Checked;
            Settings.Default.ConfirmDeletes = checkBoxAlwaysConfirm.Checked;
            Settings.Default.Save();
        }

        /// <summary>
        /// Reload re-reads the persisted values, dropping edits made in memory, then keeps
        /// ConfirmCheckMenuBackground equal to the menu colour.
        /// </summary>
        private static void RevertSettings()
        {
            Settings.Default.Reload();
            Settings.Default.ConfirmCheckMenuBackground = Settings.Default.MenuBackground;
        }

        /// <summary>
        /// Reset returns the settings to their defaults; the colour copy keeps the same rule as
        /// RevertSettings.
        /// </summary>
        private static void RevertCompleteSettings()
        {
            Settings.Default.Reset();
            Settings.Default.ConfirmCheckMenuBackground = Settings.Default.MenuBackground;
        }

        private void Ok_Click( object sender, EventArgs e )
        {
            SaveSettings();
            buttonApply.Enabled = false;
            // Cleared before Close so Settings_Closing does not reload over the values just saved.
            _hasChanges = false;
            Close();
        }

        private void Apply_Click( object sender, EventArgs e )
        {
            SaveSettings();
            buttonApply.Enabled = false;
            _hasChanges = false;
        }

        private void Cancel_Click( object sender, EventArgs e )
        {
            RevertSettings();
            // Cleared so Settings_Closing does not call Reload a second time.
            _hasChanges = false;
            Close();
        }

        private void HardReset_Click( object sender, EventArgs e )
        {
            RevertCompleteSettings();
            _hasChanges = false;
            // Rereads the reset values into the controls; InitState ends with Apply disabled.
            InitState();
        }

        #endregion

        #region Appearance Tab Items

        /// <summary>
        /// Shared by both colour lists, which are told apart by control Name; setting a preview
        /// label's BackColor then fires Label_BackgroundColorChanged.
        /// </summary>
        private void ColorComboBox_SelectedIndexChanged( object sender, EventArgs e )
        {
            if( sender == null )
                return;

            // An exact type match, so a class derived from ComboBox is ignored.
            if( sender.GetType() == typeof( ComboBox ) )
            {
                try
                {
                    //// make sure the control's names are the same for these or this will not work
                    ComboBox combo = (ComboBox) sender;
                    string comboName = string.IsNullOrEmpty( combo.Name ) ? string.Empty : combo.Name;
                    if( string.IsNullOrEmpty( comboName ) )
                        return;

                    if( combo.SelectedItem == null )
                        return;

                    if( comboName.CompareTo( comboBoxColorMenuBar.Name ) == 0 )
                    {
                        ///// We have to catch this invalid exception if it happens because at design time we can't determine what the colors are since they're
                        ///// dynamically loaded at runtime. We also cast this to the combobox's selected item value as a string. Very simple way to parse it.
                        Settings.Default.MenuBackground = Color.FromKnownColor( (KnownColor) Enum.Parse( typeof( KnownColor ), combo.SelectedItem.ToString(), true ) );
                        labelMenuBackground.BackColor = Settings.Default.MenuBackground;
                        Settings.Default.ConfirmCheckMenuBackground = Settings.Default.MenuBackground;
                        _hasChanges = true;
                    }
                    else if( comboName.CompareTo( comboBoxMenuTextColor.Name ) == 0 )
                    {
                        // This parse is case-sensitive, unlike the menu bar one above; items are
                        // exact KnownColor names, so both match.
                        Settings.Default.MenuSubsBackground = Color.FromKnownColor( (KnownColor) Enum.Parse( typeof( KnownColor ), combo.SelectedItem.ToString() ) );
                        labelTextColor.BackColor = Settings.Default.MenuSubsBackground;
                        _hasChanges = true;
                    }
                }
                catch( InvalidCastException ) { }
                catch( NullReferenceException ) { }
                catch( ArgumentException ) { }
                finally
                { buttonApply.Enabled = _hasChanges; }
            }
        }


        /// <summary>
        /// Picks black or white text for a preview label from the average of its background's red,
        /// green and blue.
        /// </summary>
        private void Label_BackgroundColorChanged( object sender, EventArgs e )
        {
            if( sender == null )
                return;

            if( sender.GetType() == typeof( Label ) )
            {
                try
                {
                    Label label = (Label) sender;
                    if( label == null )
                        return;

                    ///// Use the luminosity colors to figure out which color the label's text will become. Simple way
                    Color color = label.BackColor;
                    // Example: SteelBlue (70, 130, 180) sums to 380, and integer division by 3
                    // gives 126, which is below 127, so the text turns white; White averages 255
                    // and gets black text.
                    int brightness = color.B;
                    brightness += color.G + color.R;
                    brightness /= 3;
                    if( brightness >= 127 )
                        label.ForeColor = Color.Black;
                    else if( brightness < 127 )
                        label.ForeColor = Color.White;
                    else
                        label.ForeColor = Color.Black;

                    label.Refresh();
                }
                catch( InvalidCastException ) { }
                catch( NullReferenceException ) { }
                catch( ArithmeticException ) { }
            }
        }

        #endregion

        /// <summary>
        /// Escape with no unsaved edits cancels and closes. With edits it asks, defaulting to No:
        /// Yes saves through Ok_Click, and No reverts through Cancel_Click.
        /// </summary>
        private void SettingsForm_KeyUp( object sender, KeyEventArgs e )
        {
            if( e == null )
                return;

            if( e.KeyCode == Keys.Escape )
            {
                if( !_hasChanges )
                {
                    Cancel_Click( this, e );
                    return;
                }

                DialogResult result = MessageBox.Show( Resources.SettingsCloseChangesConfirm, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 );
                if( result == DialogResult.Yes )
                {
                    Ok_Click( this, e );
                    return;
                }

                Cancel_Click( this, e );
            }
        }

        /// <summary>
        /// Puts focus on the first control of the page just shown: index 0 is Automation and 1 is
        /// Appearance.
        /// </summary>
        private void Tab_SelectedIndexChanged( object sender, EventArgs e )
        {
            switch( tabSettings.SelectedIndex )
            {
                case 0:
                    checkBoxAlwaysConfirm.Focus();
                    break;

                case 1:
                    comboBoxColorMenuBar.Focus();
                    break;
            }
        }
    }
}
