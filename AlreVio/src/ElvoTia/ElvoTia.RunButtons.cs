/*
 * Event handlers for the main form check numeric text entry, start, stop and reset calibration
 * runs, and keep the data grids and meter-selection tables in step with programInterface. Normal,
 * tuning and manual runs all go through BeginCalAsync; only the manual handler awaits it. The
 * AutoEditing flag is set while a stored sequence is loaded into sequenceDisplay, so edits made by
 * code are not treated as user edits. The standard-meter table is rebuilt by
 * SelectedStandardsChanged and then read back row by row when the selection is applied.
 */
using MaterialSkin;
using MaterialSkin.Controls;
using Meters;
using NLog;
using ProgramInt;
using static Helpers.StringHelpers;
using static Helpers.UnitsHelpers;
using Parameters;

namespace ElvoTia {
    public partial class ElvoTia : MaterialForm {

        /// <summary>
        /// Only text boxes whose parent control is listed in TextBoxStyles are checked, using that
        /// entry's number style. An empty box is accepted, and a value that parses and is zero or
        /// more passes. For example, "-2" fails, so an error mark is shown and focus is held.
        /// </summary>
        private void textBoxValidation(object sender, System.ComponentModel.CancelEventArgs e) {
            Control textBox = (Control)(sender as BaseTextBox).Parent;
            System.Globalization.NumberStyles TextBoxStyle;
            try {
                // First throws when no entry matches, so a control that is not listed skips
                // validation completely.
                TextBoxStyle = TextBoxStyles.First(x => x.Item1 == textBox).Item2;
            }
            catch (Exception) {
                return;
            }

            // Writing the test as !(value >= 0) also rejects NaN, because every comparison with
            // NaN is false.
            if (!double.TryParse(textBox.Text, TextBoxStyle, null, out double value) || !(value >= 0)) {
                if (textBox.Text == "") {
                    errorProvider1.Clear();
                    return;
                }
                errorProvider1.SetError(textBox, "Invalid Entry");
                // Cancelling keeps focus in the box and stops the Validated event until the entry
                // is corrected.
                e.Cancel = true;
            }
            else {
                errorProvider1.Clear();
            }
        }

        /// <summary>
        /// Runs only after validation passes, so FormatNumber always receives an empty or
        /// non-negative numeric string.
        /// </summary>
        private void textBoxValidated(object sender, EventArgs e) {
            ((BaseTextBox)sender).Parent.Text = FormatNumber(((BaseTextBox)sender).Parent.Text);
        }

        private async void startButton_Click(object sender, EventArgs e) {
            Logger.Trace("Start Button Pressed");
            // The task is discarded, so this handler returns without waiting for the run to
            // finish.
            _ = BeginCalAsync(ProgramInterface.RunType.Normal);
        }

        private void resetButton_Click(object sender, EventArgs e) {
            // Any answer other than Yes leaves the instrument and all data unchanged.
            if (MessageBox.Show("THIS WILL CLEAR ALL DATA.  CONTINUE?", "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Error) != DialogResult.Yes)
                return;

            Logger.Trace("Reset Button Pressed");
            // After a new instrument is created, the run and input controls are re-enabled, then
            // the clear handler wipes the stored data and the grids.
            programInterface.NewInstrument();
            EnableRunControls();
            EnableInputControls(ProgramInterface.RunType.Normal);
            ManualControlCard.Enabled = true;
            resetButton.Enabled = false;
            clearDataButton_Click(this, new());
        }

        private void takeReadingButton_Click(object sender, EventArgs e) {
            programInterface.TakeSingleReadingManual();
        }

        private async void tareStandardButtong_Click(object sender, EventArgs e) {
            Logger.Trace("Test");
            // The tare runs on a thread-pool thread so the UI stays responsive while it works.
            await Task.Run(() => programInterface.TareStandard());
        }

        private void typHoldTimeEntry_TextChanged(object sender, EventArgs e) {
            foreach (DataGridViewRow item in sequenceDisplay.Rows) {
                // The last row of the grid is skipped. Text that does not parse as a number leaves
                // every row's hold-time cell (column 1) unchanged.
                if (item.Index != sequenceDisplay.RowCount - 1) {
                    if (double.TryParse(typHoldTimeEntry.Text, out double result))
                        item.Cells[1].Value = result;
                }
            }
        }

        private void temporaryTuningButton_Click(object sender, EventArgs e) {
            _ = BeginCalAsync(ProgramInterface.RunType.Tuning);
        }

        private void clearDataButton_Click(object sender, EventArgs e) {
            programInterface.ClearData();
            activeTestDisplay.Rows.Clear();
            // Columns are removed from the right until only the first two fixed columns remain.
            // simpleResultsDisplay keeps one column.
            while (activeTestDisplay.ColumnCount > 2)
                activeTestDisplay.Columns.RemoveAt(activeTestDisplay.ColumnCount - 1);

            resultsDisplay.Rows.Clear();
            while (resultsDisplay.ColumnCount > 2)
                resultsDisplay.Columns.RemoveAt(resultsDisplay.ColumnCount - 1);

            simpleResultsDisplay.Rows.Clear();
            while (simpleResultsDisplay.ColumnCount > 1)
                simpleResultsDisplay.Columns.RemoveAt(simpleResultsDisplay.ColumnCount - 1);

            clearDataButton.Enabled = false;
        }

        private void sequenceDataGrid_Validated(object sender, DataGridViewCellEventArgs e) {
            dataGridViewEditingValidated(sender, e);
            // sequenceSelectionNames is cleared only for user edits. During a programmatic load,
            // AutoEditing is true.
            if (!AutoEditing)
                sequenceSelectionNames.Clear();
        }

        private void stopButton_Click(object sender, EventArgs e) {
            Logger.Trace("Stop Button Pressed");
            stopButton.Enabled = false;
            programInterface.StopRun();
            takeReadingButton.Enabled = false;
            runEndingLabel.Visible = true;
        }

        private void sequenceSelection_UpdateGrid(object sender, EventArgs e) {
            // SelectedIndex is -1 when nothing is selected, and there is no sequence to load then.
            if (sequenceSelection.SelectedIndex < 0) return;
            AutoEditing = true;
            // The loaded tuple gives the rows in Item2 and the unit in Item3. Each row's load is
            // stored in lbf, is converted to the selected unit and shown at that unit's display
            // readability. The time is formatted with a step of 0.1.
            var loaded = programInterface.LoadSequence(sequenceSelection.Items[sequenceSelection.SelectedIndex].ToString());
            testSequenceUnitSelection.SelectedItem = loaded.Item3;
            testSequenceUnitSelection.Focus();
            ConvertListToDataGrid(loaded.Item2.Select(x => new string[] {
                FormatNumber(ConvertUnits(x.Item1, "lbf", testSequenceUnitSelection.SelectedItem.ToString()), GetDisplayReadibility(testSequenceUnitSelection.SelectedItem.ToString()), true),
                FormatNumber(x.Item2, 0.1)
            }).ToList(), sequenceDisplay);
            sequenceSelection.Focus();
            // Cleared only after the grid is filled, so every cell change made during the load
            // counts as automatic.
            AutoEditing = false;
        }

        private async void manualControlButton_Click(object sender, EventArgs e) {
            Logger.Trace("Manual Go Button Pressed");
            await BeginCalAsync(ProgramInterface.RunType.Manual);
        }

        private void testSequenceUnitSelection_SelectedIndexChanged(object sender, EventArgs e) {
            // Only the unit part of the header text is replaced, and the rest of the caption is
            // kept.
            sequenceDisplay.Columns[0].HeaderText = ReplaceUnitsInString(sequenceDisplay.Columns[0].HeaderText, testSequenceUnitSelection.SelectedItem.ToString());
        }

        private void manualControlUnitSelection_SelectedIndexChanged(object sender, EventArgs e) {
            manualLoadEntry.Hint = ReplaceUnitsInString(manualLoadEntry.Hint, manualControlUnitSelection.SelectedItem.ToString());
        }

        private async void meterSearchButton_Click(object sender, EventArgs e) {
            // The search area is disabled and the button label shows the search state while
            // MeterSearch is awaited. The original label is restored afterwards.
            loadCellSearchTableLayout.Enabled = false;
            var tempText = meterSearchButton.Text;
            meterSearchButton.Text = "Searching...";
            await MeterSearch();
            meterSearchButton.Text = tempText;
            loadCellSearchTableLayout.Enabled = true;
        }

        private async void standardMeterApplyButton_Click(object sender, EventArgs e) {
            List<(string meterName, string referenceName)> standardList = new();

            // Each row holds a meter-name label in column 0 and a reference combo box in column 1,
            // as built by SelectedStandardsChanged.
            if (standardCellSelectionTableLayout.Controls.Count > 0) {
                for (int x = 0; x < standardCellSelectionTableLayout.RowCount; x++) {
                    standardList.Add(((standardCellSelectionTableLayout.GetControlFromPosition(0, x) as MaterialLabel).Text,
                        (standardCellSelectionTableLayout.GetControlFromPosition(1, x) as MaterialComboBox).Text));
                }
            }
            programInterface.UpdateReferenceParas(standardList);

            try {
                // A connection is attempted only when no controller exists yet and at least one
                // reference is set. An IOException is shown to the user, and the controller and
                // reference state is rechecked in either case.
                if (programInterface.NullController && programInterface.References.Count > 0)
                    await Task.Run(() => programInterface.Connect());
            }
            catch (IOException ex) {
                MessageBox.Show(ex.Message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally {
                CheckControllerMachineAndReference(false);
            }
        }

        /// <summary>
        /// One UUT entry is built per table row. For meters in UIReadingMeters, the text box in
        /// column 4 also supplies the manual readability. A FormatException, such as from an empty
        /// readability box, shows "Missing Information" and skips UpdateUUTList.
        /// </summary>
        private void UUTMeterApplyButton_Click(object sender, EventArgs e) {
            try {
                List<(string meterName, string meter, double capacity, string consoleMap, string sidMap)> uutList = new();

                if (uutCellSelectionTableLayout.Controls.Count > 0) {
                    for (int x = 0; x < uutCellSelectionTableLayout.RowCount; x++) {
                        uutList.Add(CreateUUT(x));
                        var meterName = (uutCellSelectionTableLayout.GetControlFromPosition(0, x) as MaterialLabel).Text;
                        if (UIReadingMeters.Contains(meterName)) {
                            programInterface.UpdateManualMeterReadability(meterName, double.Parse((uutCellSelectionTableLayout.GetControlFromPosition(4, x) as MaterialTextBox2).Text));
                        }
                    }
                }
                programInterface.UpdateUUTList(uutList);

                // The prompt appears when at least one UUT meter is a Fluke_8508A.
                if (programInterface.UUTs.Any(x => x.Item2.GetType() == typeof(Fluke_8508A)))
                    MessageBox.Show("Set Fluke 8508A to desired input.  Set to external trigger", "", System.Windows.Forms.MessageBoxButtons.OK);
            }
            catch (FormatException) {
                MessageBox.Show("Missing Information", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The table is rebuilt from the checked standards: first reduced to one row, then grown to
        /// the selected count. All old controls are disposed, and a label and a combo box are then
        /// added per meter.
        /// </summary>
        private void SelectedStandardsChanged(object sender, EventArgs e) {
            var selectedMeters = standardSelectionList.Items.Where(x => x.CheckState == CheckState.Checked).Select(x => x.Text).ToList();

            // With no meter checked, one empty row remains because the grow loop adds nothing.
            while (standardCellSelectionTableLayout.RowCount > 1)
                RemoveArbitraryTableLayoutRow(standardCellSelectionTableLayout, standardCellSelectionTableLayout.RowCount - 1);

            while (standardCellSelectionTableLayout.RowCount < selectedMeters.Count)
                AddArbitraryTableLayoutRow(standardCellSelectionTableLayout, standardCellSelectionTableLayout.RowCount - 1);

            // Disposing a control removes it from the table's Controls collection, so index 0
            // moves forward and the loop ends.
            while (standardCellSelectionTableLayout.Controls.Count > 0)
                standardCellSelectionTableLayout.Controls[0].Dispose();

            for (int i = 0; i < selectedMeters.Count; i++) {
                var label = new MaterialLabel { Text = selectedMeters[i] };
                standardCellSelectionTableLayout.Controls.Add(label, 0, i);
                label.Dock = DockStyle.Fill;
                label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

                var comboBox = new MaterialComboBox();
                standardCellSelectionTableLayout.Controls.Add(comboBox, 1, i);
                comboBox.DataSource = referenceCellSelectionNameSource;
                comboBox.Dock = DockStyle.Fill;

                // If a reference is already assigned to this serial number, its name is
                // preselected in the combo box.
                if (programInterface.References.Select(x => x.Item1.SerialNumber).Contains(selectedMeters[i])) {
                    comboBox.SelectedItem = programInterface.References.Single(x => x.Item1.SerialNumber == selectedMeters[i]).Item2.Name.ToString();
                }
            }
        }
    }
}
