/*
 * Runs the main form's editor tabs. It creates, saves, loads and deletes load/response sequences,
 * reference load cells and machines through programInterface, and it locks or unlocks the
 * supervisor pages by password. It also checks the settings page and applies it. Loads,
 * coefficients and capacities are stored in lbf and converted to and from the unit chosen on
 * screen. The bound name lists are refilled from programInterface before a new name is selected,
 * so that the combo box can find it. Invalid entries throw ArgumentException, which each handler
 * catches and shows as a message box. A flag and the combo box Tag let a cancelled machine change
 * be reverted without asking the user a second time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Speech.Synthesis;
using System.Speech.Synthesis.TtsEngine;
using System.Threading.Tasks;
using System.Windows.Forms;
using ControlSystem;
using DataExporter;
using Microsoft.VisualBasic;

using Parameters;
using Meter = Parameters.Meter;

using ProgramInt;

using UCMController;

using Utils;

using Helpers;
using static Utils.DataConvertUtils;
using static Utils.DataConvertUtils.DataTableToListConverters;
using static Utils.DataConvertUtils.ListToDataTableConverters;

namespace ElvoTia
{
    public partial class ElvoTia : MaterialSkin.Controls.MaterialForm
    {
        /// <summary>
        /// Asks for a name, then writes an empty sequence under it in the selected unit. It then
        /// refreshes the name list, selects the new entry and loads it into the grid. If the name
        /// already exists, that sequence is selected instead and nothing is written.
        /// </summary>
        private void newSequenceButton_Click(object sender, EventArgs e)
        {
            var Dialog = new NewItemDialog();
            Dialog.ShowDialog(this);
            if (Dialog.DialogResult != DialogResult.OK) return;
            var emptySequence = new List<(double load, double resp)>();
            // The duplicate test uses the combo box's current items, so it is only as fresh as the
            // last refill of the bound list.
            if (sequenceBuilderNameEntry.Items.Contains(Dialog.ReturnValue))
            {
                MessageBox.Show("Sequence Already Exists", "");
                sequenceBuilderNameEntry.SelectedItem = Dialog.ReturnValue;
                sequenceBuilderNameEntry.Focus();
            }

            else
            {
                try
                {
                    programInterface.WriteSequence(Dialog.ReturnValue, emptySequence,
                        sequenceUnitSelection.SelectedItem.ToString());
                }
                catch (ArgumentException exception)
                {
                    // A failed write is reported, but the refresh below still runs, so the list
                    // reflects whatever actually exists on disk.
                    MessageBox.Show(exception.Message, "");
                }

                // Refilling the bound list first puts the new name into Items; the SelectedItem
                // assignment after it only works for an item already in the list.
                sequenceNameEntry_DropDown(this, new EventArgs());
                sequenceBuilderNameEntry.SelectedItem = Dialog.ReturnValue;
                sequenceBuilderNameEntry.Focus();
                // Reloading the grid from the saved file shows the new sequence as an empty table
                // with the stored unit in the header.
                sequenceNameEntry_UpdateGrid(this, new EventArgs());
            }
        }


        /// <summary>
        /// Reads every grid row as text, parses the load and the response, and writes the sequence
        /// under the name shown in the name box. Column 0 holds the load in the selected unit and
        /// is converted to lbf; column 1, the response, is stored as entered. The selected unit
        /// name is written alongside, and the grid loader uses it to convert the lbf values back
        /// for display.
        /// </summary>
        private void saveSequenceButton_Click(object sender, EventArgs e)
        {
            var dataGrid = ConvertDataGridToList(sequenceBuilderEntry);
            var sequence = new List<(double Load, double Resp)>();
            foreach (var s in dataGrid)
                sequence.Add((
                    Helpers.UnitsHelpers.ConvertUnits(double.Parse(s[0]), sequenceUnitSelection.SelectedItem.ToString(),
                        "lbf"), double.Parse(s[1])));
            // An empty grid saves nothing and shows no message.
            if (sequence.Count == 0) return;
            try
            {
                // The write is wrapped in an unstarted Task and handed to ConfirmTask with a
                // prompt and a success message. ArgumentException from that path is shown to the
                // user.
                ConfirmTask(
                    new Task(() => programInterface.WriteSequence(
                        sequenceBuilderNameEntry.Text, sequence, sequenceUnitSelection.SelectedItem.ToString())),
                    "Save Sequence: " + sequenceBuilderNameEntry.Text + "?", "Sequence Saved");
            }
            catch (ArgumentException exception)
            {
                MessageBox.Show(exception.Message, "");
            }
        }

        /// <summary>
        /// Loads the selected sequence and shows it in the grid. The stored unit becomes the
        /// selected unit, and that unit name replaces the unit in the first column's header. Each
        /// load is converted from lbf to that unit and formatted with the unit's display
        /// readability, and responses are formatted to 0.1. Nothing happens when no sequence is
        /// selected.
        /// </summary>
        private void sequenceNameEntry_UpdateGrid(object sender, EventArgs e)
        {
            if (sequenceBuilderNameEntry.SelectedIndex < 0) return;
            (var sequenceName, var sequenceData, var unit) =
                programInterface.LoadSequence(sequenceBuilderNameEntry.Items[sequenceBuilderNameEntry.SelectedIndex]
                    .ToString());
            // This must run before the conversion below, because that conversion reads the target
            // unit back from sequenceUnitSelection.SelectedItem.
            sequenceUnitSelection.SelectedItem = unit;
            sequenceUnitSelection.Focus();
            sequenceBuilderEntry.Focus();
            sequenceBuilderEntry.Columns[0].HeaderText = ReplaceUnitsInString(sequenceBuilderEntry.Columns[0].HeaderText, unit);
            // The sequence is read again here and only its data is used; each row becomes a
            // two-string array of formatted load and response.
            ConvertListToDataGrid(
                programInterface.LoadSequence(sequenceBuilderNameEntry.Items[sequenceBuilderNameEntry.SelectedIndex]
                        .ToString()).sequenceData
                    .Select(x => new[] { FormatNumber((double)Helpers.UnitsHelpers.ConvertUnits(x.Load, "lbf", sequenceUnitSelection.SelectedItem.ToString()), GetDisplayReadibility(sequenceUnitSelection.SelectedItem.ToString()), true), FormatNumber(x.Resp, 0.1) }).ToList(),
                sequenceBuilderEntry);
        }

        /// <summary>
        /// Clears the builder's bound name list and refills it from programInterface, so a newly
        /// written or deleted sequence shows up the next time the list opens.
        /// </summary>
        private void sequenceNameEntry_DropDown(object sender, EventArgs e)
        {
            sequenceNames.Clear();
            foreach (var s in programInterface.GetSequenceNames()) sequenceNames.Add(s);
        }

        /// <summary>
        /// Does the same as the builder's refill, but for the separate list used to choose a
        /// sequence elsewhere on the form.
        /// </summary>
        private void sequenceSelectionNameEntry_DropDown(object sender, EventArgs e)
        {
            sequenceSelectionNames.Clear();
            foreach (var s in programInterface.GetSequenceNames()) sequenceSelectionNames.Add(s);
        }

        /// <summary>
        /// Deletes the file named after the sequence with the ".sequence" extension, once
        /// ConfirmTask reports that the user confirmed. After deletion, the name lists and the grid
        /// are refreshed. If the file is already gone, the error is shown and the lists are still
        /// refreshed, so the stale name disappears.
        /// </summary>
        private void deleteSequenceButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ConfirmTask(
                        new Task(() => programInterface.DeleteFile(sequenceBuilderNameEntry.Text + ".sequence")),
                        "Delete Sequence: " + sequenceBuilderNameEntry.Text + "?", "Sequence Deleted"))
                {
                    UpdateNameLists();
                    sequenceNameEntry_UpdateGrid(this, new EventArgs());
                }
            }
            catch (FileNotFoundException exception)
            {
                MessageBox.Show(exception.Message);
                UpdateNameLists();
            }
        }

        /// <summary>
        /// Checks the typed supervisor password against the stored hash. On a match it enables
        /// every direct child control of the reference cell and machine editor pages. Form controls
        /// are disabled while the check runs and re-enabled afterwards. The password box is cleared
        /// whether or not the check passed.
        /// </summary>
        private void supUnlockButton_Click(object sender, EventArgs e)
        {
            DisableAllControls();
            if (!VerifyPassword(programInterface.SupPassword, currentSupPassInput.Text))
            {
                MessageBox.Show("Wrong Password");
            }
            else
            {
                foreach (Control control in refCellEditorPage.Controls) control.Enabled = true;
                foreach (Control control in machineEditorPage.Controls) control.Enabled = true;
            }

            EnableAllControls();
            currentSupPassInput.Text = "";
        }

        /// <summary>
        /// Disables the direct children of both supervisor pages; in WinForms, nested controls
        /// inside a disabled container also behave as disabled.
        /// </summary>
        private void supLockButton_Click(object sender, EventArgs e)
        {
            foreach (Control control in refCellEditorPage.Controls) control.Enabled = false;
            foreach (Control control in machineEditorPage.Controls) control.Enabled = false;
        }

        /// <summary>
        /// Only a Yes answer proceeds; No and Cancel both leave the password unchanged.
        /// </summary>
        private void supPassChangeButton_Click(object sender, EventArgs e)
        {
            var result = MessageBox.Show(
                "Are you sure you want to reset the supervisor password?", "",
                MessageBoxButtons.YesNoCancel);
            if (result != DialogResult.Yes) return;

            DisableAllControls();
            // The current password must verify before the new one is hashed with Iterations rounds
            // and written. Controls are re-enabled on both branches before the result message is
            // shown.
            if (!VerifyPassword(programInterface.SupPassword, currentSupPassInput.Text))
            {
                EnableAllControls();
                MessageBox.Show("Wrong Password");
            }
            else
            {
                programInterface.WriteSupPassword(
                    HashPassword(newSupPasswordInput.Text, Iterations));
                EnableAllControls();
                MessageBox.Show("Password Changed");
            }
        }

        /// <summary>
        /// Applies a change of the active machine. When the selector is visible, the user must
        /// confirm first; on cancel, the previous index is restored from Tag. The restore fires
        /// this handler again, and the false machineSelectionHandle makes that second call reset
        /// the flag and return without prompting. On acceptance, the machine parameters are loaded
        /// and the name is saved as the default machine. The display text and delete buttons are
        /// then updated.
        /// </summary>
        private void machineSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!machineSelectionHandle)
            {
                machineSelectionHandle = true;
                return;
            }
            // Tag holds the last accepted index; on the first call there is none, so the current
            // index is recorded.
            if (machineSelection.Tag == null)
            {
                machineSelection.Tag = machineSelection.SelectedIndex;
            }
            if(machineSelection.Visible)
            {
                DialogResult result = MessageBox.Show("Change Machine?", "",
                    MessageBoxButtons.OKCancel);
                if(result != DialogResult.OK)
                {
                    machineSelectionHandle = false;
                    machineSelection.SelectedIndex = (int)machineSelection.Tag;
                    // This return comes before the try block, so the finally below does not run,
                    // and Tag keeps the previously accepted index.
                    return;
                }
            }

            try
            {
                if (machineSelection.SelectedItem != null)
                {
                    programInterface.UpdateMachineParas(machineSelection.SelectedItem.ToString());
                    programInterface.WriteDefaultFile("machine", machineSelection.SelectedItem.ToString());
                    machineDisplay.Text = machineSelection.SelectedItem.ToString();
                    DisableMachineDeleteButtons();
                }
            }
            catch (System.IO.FileFormatException exception)
            {
                // A malformed machine file is reported only when the selector is visible; while it
                // is hidden, the error passes silently.
                if (machineSelection.Visible) MessageBox.Show(exception.Message);
            }
            finally
            {
                // Runs after success or a format error, recording the index as accepted and
                // rechecking the controller, machine and reference state.
                machineSelection.Tag = machineSelection.SelectedIndex;
                CheckControllerMachineAndReference(false);
            }
        }

        /// <summary>
        /// Checks every settings field before assigning any value, so a single bad entry leaves all
        /// of programInterface's settings unchanged. Each numeric text field is parsed, and its
        /// text is rewritten with its suffix. Each failed rule marks its control on errorProvider1
        /// and throws an ArgumentException, which the catch below shows.
        /// </summary>
        private void settingsPageParameterSetButton_Click(object sender, EventArgs e)
        {
            try
            {
                var settleRange =
                    CheckNumberAndSetControlText(settleRangeEntry, settleRangeEntry.Text, "%");
                var settleReadingRange =
                    CheckNumberAndSetControlText(settleReadingRangeEntry, settleReadingRangeEntry.Text,
                        "%");
                var allowableOvershoot = CheckNumberAndSetControlText(allowableOvershootEntry,
                    allowableOvershootEntry.Text, "%");
                var buildTimeout =
                    CheckNumberAndSetControlText(pressureBuildTimeoutEntry, pressureBuildTimeoutEntry.Text,
                        "");
                var displayResolution = CheckNumberAndSetControlText(referenceDisplayResolutionEntry, referenceDisplayResolutionEntry.Text, "");
                // Both settle ranges are percentages and must lie strictly between 0 and 100; for
                // example, 0 and 100 are rejected and 0.5 is accepted.
                if (settleRange <= 0 || settleRange >= 100)
                {
                    errorProvider1.SetError(settleRangeEntry, "Invalid Entry");
                    throw new ArgumentException(
                        "Invalid Entry.  Must be greater than zero and less than 100");
                }

                if (settleReadingRange <= 0 || settleReadingRange >= 100)
                {
                    errorProvider1.SetError(settleReadingRangeEntry, "Invalid Entry");
                    throw new ArgumentException(
                        "Invalid Entry.  Must be greater than zero and less than 100");
                }

                if (allowableOvershoot <= 0)
                {
                    errorProvider1.SetError(allowableOvershootEntry, "Invalid Entry");
                    throw new ArgumentException(
                        "Invalid Entry.  Must be greater than zero.");
                }

                if (buildTimeout <= 0)
                {
                    errorProvider1.SetError(pressureBuildTimeoutEntry, "Invalid Entry");
                    throw new ArgumentException(
                        "Invalid Entry.  Must be greater than zero.");
                }

                // The number of readings is parsed as an int, not a double, so "2.5" or "3%" fails
                // here.
                if (!int.TryParse(numberAverageReadingsEntry.Text, out var numberReadingsInt) ||
                    numberReadingsInt <= 0)
                {
                    errorProvider1.SetError(numberAverageReadingsEntry, "Invalid Entry");
                    throw new ArgumentException(
                        "Invalid Entry.  Must be a round number greater than zero.");
                }
                 if (displayResolution <= 0)
                {
                    errorProvider1.SetError(referenceDisplayResolutionEntry, "Invalid Entry");
                    throw new ArgumentException(
                        "Invalid Entry.  Must be greater than zero.");
                }
                
                // Percent values are stored as fractions: an entry of "5%" gives 5, which is
                // stored as 0.05.
                programInterface.SettleRangeFraction = settleRange / 100;
                programInterface.SettleRangeReadingFraction = settleReadingRange / 100;
                programInterface.AllowableOvershootFraction = allowableOvershoot / 100;
                programInterface.PressureBuildTimeoutSeconds = buildTimeout;
                programInterface.NumberOfAverageReadings = Convert.ToInt32(numberReadingsInt);
                programInterface.ReachSetPointForReading = reachSetPointForReadingCheckBox.Checked;
                programInterface.DefaulUnit = defaultUnitSelection.SelectedItem.ToString();
                programInterface.UseDefaultRefResolution = defaultReferenceResolutionSeelction.Checked;
                // The resolution is typed in DisplayUnit and stored in lbf.
                programInterface.ReferenceDisplayResolutionLbs = Helpers.UnitsHelpers.ConvertUnits(displayResolution,DisplayUnit, "lbf");
                programInterface.ReferenceDisplayFilterTime = referenceFilterSelection.Text;
                programInterface.ReferenceZeroCorrection = referenceZeroCorrectionSelection.Text;
                programInterface.UUTLoadCorrection = UUTLoadCorrectionSelection.Checked;
                programInterface.AutoTareUUTs = autoTareUUTsCheckBox.Checked;
                // The manual controls flag is written to the system config file, and the manual
                // control panel is shown or hidden to match.
                ConfigReaderWriter.WriteSysConfig(ConfigReaderWriter.ConfigurationDataTypes.EnableManualControls
                    , new List<string>() { enableManualControlsCheckBox.Checked.ToString() });
                manualControlPanel.Visible = enableManualControlsCheckBox.Checked;
                MessageBox.Show("Settings Saved", "", MessageBoxButtons.OK);
            }
            catch (ArgumentException exception)
            {
                MessageBox.Show(exception.Message, "", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (NullReferenceException)
            {
                MessageBox.Show("Controller not Connected", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Parses input as a double after removing a trailing appendString. Only the last character
        /// is removed, which fits a one-character suffix such as "%": "12.5%" parses to 12.5 and
        /// returns true. With an empty appendString, or input lacking the suffix, the text is
        /// parsed as it stands.
        /// </summary>
        private bool CheckNumber(string input, string appendString, out double result)
        {
            var checkResult = double.TryParse(
                appendString != "" &&
                input.EndsWith(appendString)
                    ? input.Substring(0, input.Length - 1)
                    : input, out var outputResult);

            result = outputResult;

            return checkResult;
        }

        /// <summary>
        /// On success, the control's text is rewritten as the parsed number followed by the suffix;
        /// for example, "5" becomes "5%". All errors on errorProvider1 are then cleared, not only
        /// this control's. On failure, this control is marked and an ArgumentException is thrown
        /// for the caller's catch.
        /// </summary>
        private double CheckNumberAndSetControlText(Control control, string input, string appendString)
        {
            if (CheckNumber(input, appendString, out var result))
            {
                control.Text = result + appendString;
                errorProvider1.Clear();
                return result;
            }

            errorProvider1.SetError(control, "Invalid Entry");
            throw new ArgumentException(
                "Invalid Entry. Not A Number.");
        }

        /// <summary>
        /// When the default resolution is checked, manual entry is disabled. In either state, the
        /// box is filled with the display readability of DisplayUnit.
        /// </summary>
        private void defaultReferenceResolutionSeelction_CheckStateChanged(object sender, EventArgs e)
        {
            referenceDisplayResolutionEntry.Enabled = !defaultReferenceResolutionSeelction.Checked;
            referenceDisplayResolutionEntry.Text = GetDisplayReadibility(DisplayUnit).ToString();
        }

        /// <summary>
        /// Asks for a name and writes a reference cell with six zero A and B coefficients, zero
        /// capacity, no serial number and the current display unit. An existing name is selected
        /// instead of being created again.
        /// </summary>
        private void newReferenceButton_Click(object sender, EventArgs e)
        {
            var Dialog = new NewItemDialog();
            Dialog.ShowDialog(this);
            if (Dialog.DialogResult != DialogResult.OK) return;

            if (referenceCellEditorSelection.Items.Contains(Dialog.ReturnValue))
            {
                MessageBox.Show("Reference Already Exists", "");
                referenceCellEditorSelection.SelectedItem = Dialog.ReturnValue;
                referenceCellEditorSelection.Focus();
            }
            else
            {
                var emptyCell = new LoadCellParameters(Dialog.ReturnValue, "",
                    displayUnitSelection.Text, new[] { 0.0, 0, 0, 0, 0, 0 },
                    new[] { 0.0, 0, 0, 0, 0, 0 }, 0);
                // When no reference exists yet, the editor grid is filled directly from the empty
                // cell's values.
                if (referenceCellEditorSelection.Items.Count == 0)
                    enterRefCellEditorData(emptyCell.ACoefficients, emptyCell.BCoefficients, emptyCell.Units);
                try
                {
                    programInterface.WriteCellParas(emptyCell);
                }
                catch (ArgumentException exception)
                {
                    MessageBox.Show(exception.Message, "");
                }

                // Refilling the bound list first lets the assignment below find the new name, and
                // selecting it loads the cell into the editor through the selection handler.
                referenceCellEditorSelection_DropDown(this, new EventArgs());
                referenceCellEditorSelection.SelectedItem = Dialog.ReturnValue;
                referenceCellEditorSelection.Focus();
            }
        }

        /// <summary>
        /// With an empty list, nothing happens. With no selection, the first entry is selected,
        /// which raises this handler again with index 0 to do the loading, so this call returns. A
        /// malformed cell file is reported only when the selector is visible.
        /// </summary>
        private void referenceCellEditorSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (referenceCellEditorSelection.Items.Count <= 0) return;
            if (referenceCellEditorSelection.SelectedIndex == -1)
            {
                referenceCellEditorSelection.SelectedIndex = 0;
                return;
            }

            try
            {
                referenceCellEditorSelection_UpdateGrid();
            }
            catch (System.IO.FileFormatException exception)
            {
                if (referenceCellEditorSelection.Visible)
                {
                    MessageBox.Show(exception.Message);
                }
            }
        }

        /// <summary>
        /// Runs SaveReference through ConfirmTask; after a confirmed save, the standard meter apply
        /// handler is invoked. An unparsable capacity or coefficient is shown as an error.
        /// ArgumentException is ignored here, because SaveReference throws it only after its own
        /// mismatch message or after the user answers No.
        /// </summary>
        private void saveReferenceButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ConfirmTask(new Task(() => SaveReference()),
                        "Save Reference Cell: " + referenceCellEditorSelection.Text + "?", "Reference Cell Saved"))
                {
                    standardMeterApplyButton_Click(sender, e);
                }
            }
            catch (FormatException exception)
            {
                MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (ArgumentException)
            {
            }
        }

        /// <summary>
        /// Builds a LoadCellParameters from the editor, converts it to lbf, shows the computed
        /// response table for confirmation, and only then writes it. Grid rows are labelled with a
        /// letter and an index; for example, a row "B3" holding 0.002 sets bCoefficients[3] to
        /// 0.002. Rows whose label starts with neither A nor B are ignored.
        /// </summary>
        private void SaveReference()
        {
            var aCoefficients = new double[6];
            var bCoefficients = new double[6];

            foreach (DataGridViewRow t in referenceCoefficientEntry.Rows)
            {
                var value = Convert.ToDouble(t.Cells[1].Value);
                var number = Convert.ToInt32(t.Cells[0].Value.ToString().Substring(1));
                if (t.Cells[0].Value.ToString().StartsWith("A")) aCoefficients[number] = value;
                else if (t.Cells[0].Value.ToString().StartsWith("B")) bCoefficients[number] = value;
            }

            var capacityUnits = refCellCapacityUnitsEntry.Text;
            var capacity = Convert.ToDouble(refCellCapacityEntry.Text);

            var loadCell = new LoadCellParameters(referenceCellEditorSelection.Text,
                refCellSerialNumEntry.Text, capacityUnits, aCoefficients, bCoefficients, capacity);

            // The conversion is the size of one entered unit in lbf, used to scale coefficients
            // and capacity into lbf. With no unit set, the factor stays at 1 and values are saved
            // as entered. Units keeps the entered unit name, and the grid loader uses it to
            // convert the values back.
            var conversion = 1.0;
            if (!string.IsNullOrEmpty(loadCell.Units)) conversion = Helpers.UnitsHelpers.ConvertUnits(1.0, loadCell.Units, "lbf");
            loadCell.ACoefficients = LoadCellParameters.ConvertACoefficientUnits(conversion, loadCell.ACoefficients);
            loadCell.BCoefficients = LoadCellParameters.ConvertBCoefficientUnits(conversion, loadCell.BCoefficients);
            loadCell.Capacity *= conversion;

            List<(double load, double resp)> response;
            try
            {
                // If the A and B coefficients are inconsistent, the mismatch is reported and the
                // save is aborted by throwing, before anything is written.
                response = ParameterCalculations.CheckReferenceParas(loadCell);
            }
            catch (ArgumentException)
            {
                MessageBox.Show("A and B Coefficients do not match", "");
                throw new ArgumentException();
            }

            var message = "Confirm response values:\r\r";
            message = message + "Load(" + loadCell.Units + "):\tResponse:\r";
            foreach ((var load, var resp) in response)
            {
                // Loads in the response table are divided by the conversion factor, so the user
                // sees them in the entered unit, rounded to 2 decimals; responses are rounded to
                // 5.
                var temp = Math.Round(load/conversion, 2).ToString();
                message += temp;
                message += "\t\t";
                message += Math.Round(resp, 5).ToString();
                message += "\r";
            }

            message += "\rDoes everything look correct?";
            if (MessageBox.Show(message, "",
                    MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                // A No answer aborts the save by throwing, and nothing is written.
                throw new ArgumentException();
            }

            programInterface.WriteCellParas(loadCell);
            var refName = referenceCellEditorSelection.Text;
            // The name is kept before the lists are refreshed and then reselected, so the editor
            // stays on the saved cell.
            UpdateNameLists();
            referenceCellEditorSelection.SelectedItem = refName;
        }

        /// <summary>
        /// Loads the selected cell and shows it in the editor, converting from the stored lbf
        /// values back into the cell's own unit. Capacity is formatted with grouping and up to
        /// three decimals; for example, 12345.6789 shows as "12,345.679". A cell with no unit is
        /// shown unconverted, with the display unit selected in the units box.
        /// </summary>
        private void referenceCellEditorSelection_UpdateGrid()
        {
            if (referenceCellEditorSelection.SelectedIndex < 0) return;

            var cell =
                programInterface.LoadCellParas(referenceCellEditorSelection.SelectedItem.ToString());
            var conversion = 1.0;
            if (!string.IsNullOrEmpty(cell.Units))
                conversion = conversion = Helpers.UnitsHelpers.ConvertUnits(1.0, "lbf", cell.Units);

            refCellSerialNumEntry.Text = cell.SerialNum;
            var capacity = cell.Capacity * conversion;
            refCellCapacityEntry.Text = capacity.ToString("#,##0.###");

            if (!string.IsNullOrEmpty(cell.Units))
            {
                refCellCapacityUnitsEntry.SelectedIndex =
                    refCellCapacityUnitsEntry.Items.IndexOf(cell.Units);
            }
            else
            {
                refCellCapacityUnitsEntry.SelectedIndex =
                    refCellCapacityUnitsEntry.Items.IndexOf(displayUnitSelection.Text);
            }

            refCellCapacityUnitsEntry.Refresh();

            var aCoefficients = LoadCellParameters.ConvertACoefficientUnits(conversion, cell.ACoefficients);
            var bCoefficients = LoadCellParameters.ConvertBCoefficientUnits(conversion, cell.BCoefficients);
            enterReferenceCellCoeffGrid(aCoefficients, bCoefficients);
        }

        /// <summary>
        /// Writes the given coefficients into the grid rows by label: the letter picks the array
        /// and the digits after it give the index. A label beyond the array, such as "A7" against
        /// six coefficients, gets "0". A label with any other letter throws ArgumentException. Each
        /// value cell becomes current before its write, and EndEdit ends any edit on it; afterwards
        /// the current cell returns to the first displayed cell.
        /// </summary>
        private void enterReferenceCellCoeffGrid(double[] aCoefficients, double[] bCoefficients)
        {
            foreach (DataGridViewRow t in referenceCoefficientEntry.Rows)
            {
                referenceCoefficientEntry.CurrentCell = t.Cells[1];
                if (t.Cells[0].Value.ToString().StartsWith("A"))
                {
                    try
                    {
                        t.Cells[1].Value =
                            aCoefficients[
                                Convert.ToInt32(t.Cells[0].Value.ToString().Substring(1))
                            ];
                    }
                    catch (IndexOutOfRangeException)
                    {
                        t.Cells[1].Value = "0";
                    }
                }
                else if (t.Cells[0].Value.ToString().StartsWith("B"))
                {
                    try
                    {
                        t.Cells[1].Value =
                            bCoefficients[
                                Convert.ToInt32(t.Cells[0].Value.ToString().Substring(1))
                            ];
                    }
                    catch (IndexOutOfRangeException)
                    {
                        t.Cells[1].Value = "0";
                    }
                }
                else
                {
                    throw new ArgumentException("Invalid Data");
                }

                referenceCoefficientEntry.EndEdit();
            }

            referenceCoefficientEntry.CurrentCell = referenceCoefficientEntry.FirstDisplayedCell;
        }

        /// <summary>
        /// Deletes the file named after the reference with the ".refcell" extension, once
        /// ConfirmTask reports that the user confirmed. The lists are then refreshed, and the
        /// selection handler is called directly so that the editor loads whichever cell is now
        /// selected. It picks the first entry when the selection is -1. A missing file is reported,
        /// and the lists are still refreshed.
        /// </summary>
        private void deleteReferenceButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ConfirmTask(
                        new Task(() => programInterface.DeleteFile(referenceCellEditorSelection.Text + ".refcell")),
                        "Delete Cell: " + referenceCellEditorSelection.Text + "?", "Cell Deleted"))
                {
                    UpdateNameLists();
                    referenceCellEditorSelection_SelectedIndexChanged(this, new EventArgs());
                }
            }
            catch (FileNotFoundException exception)
            {
                MessageBox.Show(exception.Message);
                UpdateNameLists();
            }
        }

        /// <summary>
        /// Brings the bound reference name list in line with the cell names on disk without
        /// clearing it. Missing names are added and stale ones removed, and entries still present
        /// keep their place. The removal loop walks a copy of the list, so the bound list can be
        /// changed while iterating.
        /// </summary>
        private void referenceCellEditorSelection_DropDown(object sender, EventArgs e)
        {
            var cellNames = programInterface.GetCellNames();
            foreach (var s in cellNames)
            {
                if (!referenceCellNames.Contains(s)) referenceCellNames.Add(s);
            }

            foreach (var s in referenceCellNames.ToList())
            {
                if (!cellNames.Contains(s)) referenceCellNames.Remove(s);
            }
        }

        /// <summary>
        /// Asks for a name and writes empty machine parameters under it, using the display unit and
        /// the first entry of JackList. An existing name is selected instead. Refilling the bound
        /// list before the selection lets the combo box find the new name.
        /// </summary>
        private void newMachineButton_Click(object sender, EventArgs e)
        {
            var Dialog = new NewItemDialog();
            Dialog.ShowDialog(this);
            if (Dialog.DialogResult != DialogResult.OK) return;
            if (machineEditorSelection.Items.Contains(Dialog.ReturnValue))
            {
                MessageBox.Show("Machine Already Exists", "");
                machineEditorSelection.SelectedItem = Dialog.ReturnValue;
                machineEditorSelection.Focus();
            }
            else
            {
                var emptyCell =
                    new MachineParameters("", 0, displayUnitSelection.Text, MachineParameters.JackList[0],
                        0);

                try
                {
                    programInterface.WriteMachineParas(emptyCell, Dialog.ReturnValue);
                }
                catch (ArgumentException exception)
                {
                    MessageBox.Show(exception.Message, "");
                }

                machineEditorSelection_DropDown(this, new EventArgs());
                machineEditorSelection.SelectedItem = Dialog.ReturnValue;
                machineEditorSelection.Focus();
            }
        }

        /// <summary>
        /// Disables each machine delete button while its editor shows the machine currently in use,
        /// so the active machine cannot be deleted from either editor. The buttons are updated only
        /// when the display text and both editor selections are non-null; otherwise they keep their
        /// previous state.
        /// </summary>
        private void DisableMachineDeleteButtons()
        {

            if (machineDisplay.Text != null && machineEditorSelection.SelectedItem != null && advMachineEditorEntry.SelectedItem !=null)
            {
                deleteMachineButton.Enabled = (machineDisplay.Text != machineEditorSelection.SelectedItem.ToString());
                advDeleteMachineButton.Enabled = (machineDisplay.Text != advMachineEditorEntry.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// Updates the delete buttons first, even when the list is empty. An empty list does
        /// nothing. No selection selects the first entry and returns, letting the re-raised event
        /// load it. A malformed machine file is reported only when the editor is visible.
        /// </summary>
        private void machineEditorSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            DisableMachineDeleteButtons();

            if (machineEditorSelection.Items.Count <= 0) return;
            if (machineEditorSelection.SelectedIndex == -1)
            {
                machineEditorSelection.SelectedIndex = 0;
                return;
            }
            try
            {
                DisplayMachineParas(machineEditorSelection.SelectedItem.ToString());
            }
            catch (System.IO.FileFormatException exception)
            {
                if (machineEditorSelection.Visible)
                {
                    MessageBox.Show(exception.Message);
                }
            }
        }
    }
}
