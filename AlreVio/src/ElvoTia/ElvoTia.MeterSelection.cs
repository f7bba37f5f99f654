/*
 * Keeps the meter-selection parts of the main form in step with the program interface's
 * collections of open meters, references and UUTs. Handlers taking collection-change arguments
 * rebuild the UUT and standard checkbox lists, check entries that are configured references or
 * UUTs, and rebuild the reading panel with one tare button per UUT. Checking or unchecking UUTs
 * rebuilds a table with one row per selected meter: label, serial number, capacity, capacity
 * units, then either readability or units to read. Most control edits go through Control.Invoke on
 * a list or table control, while the UUT handler edits its controls directly.
 */
namespace ElvoTia
{
    using ControlSystem;

    using Helpers;
    using MaterialSkin;
    using MaterialSkin.Controls;
    using Meters;
    using NLog;
    using Parameters;
    using ProgramInt;
    using System.Globalization;

    /// <summary> The main UI for hcs </summary>
    public partial class ElvoTia : MaterialForm
    {
        #region EventHandlers

        /// <summary> Every time the list of UUTs changes, this method dynamically sets all of the information to reflect that </summary>
        private void SelectedUUTsChanged(object? sender, EventArgs e)
        {
            // Checked item texts are meter serial numbers, used below as lookup keys into
            // OpenMeters and UUTs.
            List<string> selectedMeters = UUTSelectionList.Items.Where(x => x.Checked).Select(x => x.Text).ToList();
            //left most column is reserved for labels
            while (uutCellSelectionTableLayout.RowCount > 1) ((Control)UUTSelectionList).Invoke(() => uutCellSelectionTableLayout.RowCount--);
            while (uutCellSelectionTableLayout.RowCount < selectedMeters.Count) ((Control)UUTSelectionList).Invoke(() => uutCellSelectionTableLayout.RowCount++);

            while (uutCellSelectionTableLayout.Controls.Count > 0) ((Control)UUTSelectionList).Invoke(() => uutCellSelectionTableLayout.Controls.RemoveAt(0));

            // The loops above first shrink the table to one row, then grow it to the selection
            // count, then remove every control, so each pass fills row i from scratch; for
            // example, three selected meters give RowCount 3, and none leaves RowCount 1.
            for (int i = 0; i < selectedMeters.Count; i++)
            {
                // This returns from the whole handler, not just this pass, so meters after a
                // "Demo" entry get no row.
                if (selectedMeters[i] == "Demo") return;

                MaterialLabel label = new();
                label.Text = selectedMeters[i];
                label.Dock = DockStyle.Fill;
                label.TextAlign = ContentAlignment.MiddleRight;
                ((Control)uutCellSelectionTableLayout).Invoke(() => uutCellSelectionTableLayout.Controls.Add(label, 0, i));

                // Column 1 is pre-filled with Item1 of the matching UUT tuple; Single throws if
                // two UUT entries share this serial number.
                MaterialTextBox2 serialNumEntry = new();
                serialNumEntry.Hint = "UUT Serial Number";
                if (programInterface.UUTs.Select(x => x.Item2.SerialNumber).Contains(selectedMeters[i])) serialNumEntry.Text = programInterface.UUTs.Single(x => x.Item2.SerialNumber == selectedMeters[i]).Item1;
                serialNumEntry.Dock = DockStyle.Top;
                ((Control)uutCellSelectionTableLayout).Invoke(() => uutCellSelectionTableLayout.Controls.Add(serialNumEntry, 1, i));

                MaterialTextBox2 capacityEntry = new();
                capacityEntry.Hint = "Capacity";
                // The capacity comes from the tuple's Item3 via ConvertUnits with "lbf" and the
                // tuple's Item4 unit, which is also the unit preselected in column 3.
                if (programInterface.UUTs.Select(x => x.Item2.SerialNumber).Contains(selectedMeters[i])) capacityEntry.Text = FormatNumber(programInterface.UUTs.Single(x => x.Item2.SerialNumber == selectedMeters[i]).Item3.ConvertUnits("lbf", programInterface.UUTs.Single(x => x.Item2.SerialNumber == selectedMeters[i]).Item4).ToString());
                capacityEntry.Dock = DockStyle.Top;

                // Accepts surrounding whitespace, a sign, a decimal point, thousands separators
                // and an exponent, for example " -1,250.5e2 ".
                NumberStyles numberStyles = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign |
                NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent;
                // The box is paired with its number styles in TextBoxStyles; the readability box
                // below reuses the same styles value.
                TextBoxStyles.Add(Tuple.Create(capacityEntry, numberStyles));

                // Both handlers are shared with the readability box.
                capacityEntry.Validated += textBoxValidated;
                capacityEntry.Validating += textBoxValidation;
                ((Control)uutCellSelectionTableLayout).Invoke(() => uutCellSelectionTableLayout.Controls.Add(capacityEntry, 2, i));

                MaterialComboBox capacityUnits = new();
                // The combo lists every unit name from UnitsHelpers.Units.
                capacityUnits.DataSource = Helpers.UnitsHelpers.Units.Select(x => x.UnitName).ToList();
                capacityUnits.Dock = DockStyle.Top;
                capacityUnits.Hint = "Capacity Units";
                ((Control)uutCellSelectionTableLayout).Invoke(() => uutCellSelectionTableLayout.Controls.Add(capacityUnits, 3, i));

                // Preselects the UUT's stored capacity unit, or else whatever the default unit
                // selector currently shows.
                if (programInterface.UUTs.Select(x => x.Item2.SerialNumber).Contains(selectedMeters[i])) capacityUnits.SelectedItem = programInterface.UUTs.Single(x => x.Item2.SerialNumber == selectedMeters[i]).Item4;
                else capacityUnits.SelectedItem = defaultUnitSelection.SelectedItem;

                // These three flags choose what goes in column 4: a readability box or a
                // units-to-read combo.
                bool metersInUiReading = false;
                bool isOpenMeter = false;
                bool isConnectedUut = false;

                try
                {
                    isOpenMeter = programInterface.OpenMeters.Select(x => x.SerialNumber).ToList().Contains(selectedMeters[i]);
                    // If the serial is not an open meter, SingleOrDefault yields null and reading
                    // Name throws; the catch leaves metersInUiReading false while isOpenMeter
                    // keeps its value.
                    metersInUiReading = UIReadingMeters.Contains(programInterface.OpenMeters.SingleOrDefault(x => x.SerialNumber == selectedMeters[i])!.Name);
                }
                catch (NullReferenceException) { }

                try
                {
                    isConnectedUut = programInterface.UUTs.Select(x => x.Item2.SerialNumber).ToList().Contains(selectedMeters[i]);
                    // On a match this overwrites the open-meter result, so the UUT entry decides.
                    // With no match the default element has no meter, so Name throws before the
                    // assignment and the earlier result stays.
                    metersInUiReading = UIReadingMeters.Contains(programInterface.UUTs.SingleOrDefault(x => x.Item2.SerialNumber == selectedMeters[i]).Item2.Name);
                }
                catch (NullReferenceException) { }



                // Readability is shown only for meters named in UIReadingMeters that are also open
                // or connected as a UUT.
                if (metersInUiReading && (isOpenMeter || isConnectedUut))
                {
                    MaterialTextBox2 readabilityEntry = new();
                    readabilityEntry.Hint = "Readability";
                    // The open meter is checked first, so its readability wins over a UUT entry
                    // with the same serial.
                    if (programInterface.OpenMeters.Select(x => x.SerialNumber).Contains(selectedMeters[i]))
                    {
                        double readability = programInterface.OpenMeters.Single(x => x.SerialNumber == selectedMeters[i]).Readability;
                        // The digit count is ceil(-log10(readability)): 0.005 gives 2.30, rounded
                        // up to 3, so "N3" and the text "0.005"; 0.1 gives "N1" and "0.1".
                        readabilityEntry.Text = FormatNumber((readability).ToString("N" + (int)Math.Ceiling(-Math.Log10(readability))));
                    }
                    else if (programInterface.UUTs.Select(x => x.Item2.SerialNumber).Contains(selectedMeters[i]))
                    {
                        double readability = programInterface.UUTs.Single(x => x.Item2.SerialNumber == selectedMeters[i]).Item2.Readability;
                        readabilityEntry.Text = FormatNumber((readability).ToString("N" + (int)Math.Ceiling(-Math.Log10(readability))));
                    }
                    readabilityEntry.Dock = DockStyle.Top;
                    TextBoxStyles.Add(Tuple.Create(readabilityEntry, numberStyles));

                    readabilityEntry.Validated += textBoxValidated;
                    readabilityEntry.Validating += textBoxValidation;
                    ((Control)uutCellSelectionTableLayout).Invoke(() => uutCellSelectionTableLayout.Controls.Add(readabilityEntry, 4, i));
                }
                else
                {
                    MaterialComboBox unitsToReadSelection = new();
                    // Single throws InvalidOperationException when there is no match or more than
                    // one. The code then falls back to the UUT entry, and if that also fails the
                    // combo is left without a data source.
                    try { unitsToReadSelection.DataSource = programInterface.OpenMeters.Single(x => x.SerialNumber == selectedMeters[i]).PossibleUnits; }
                    catch (InvalidOperationException)
                    {
                        try { unitsToReadSelection.DataSource = programInterface.UUTs.Single(x => x.Item2.SerialNumber == selectedMeters[i]).Item2.PossibleUnits; }
                        catch (InvalidOperationException) { }
                    }

                    unitsToReadSelection.Hint = "Units To Read";
                    unitsToReadSelection.Dock = DockStyle.Top;
                    ((Control)uutCellSelectionTableLayout).Invoke(() => uutCellSelectionTableLayout.Controls.Add(unitsToReadSelection, 4, i));
                    // A UUT row preselects the tuple's Item5; other rows use the default unit
                    // selection.
                    if (programInterface.UUTs.Select(x => x.Item2.SerialNumber).Contains(selectedMeters[i])) unitsToReadSelection.SelectedItem = programInterface.UUTs.Single(x => x.Item2.SerialNumber == selectedMeters[i]).Item5;
                    else unitsToReadSelection.SelectedItem = defaultUnitSelection.SelectedItem;
                }
                capacityUnits.Focus();
                // The serial number box is focused last, so it holds focus after the row is built.
                serialNumEntry.Focus();
            }
        }

        /// <summary> Updates the UI element where you select the reference whenever the Open Meters or UUTs get updated </summary>
        private void StandardMetersChangedHandler(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            //first remove the meters if they're in there and not in open meters
            foreach (MaterialCheckbox control in standardSelectionList.Items.ToList())
            {
                // Checked entries are dropped once they are no longer references, and unchecked
                // ones once their meter is no longer open. Each removal clears both the list's
                // Controls and its Items.
                if (control.Checked && !programInterface.References.Select(x => x.Item1.SerialNumber).Contains(control.Text))
                {
                    ((Control)standardSelectionList).Invoke(() => ((Control)standardSelectionList).Controls.Remove(control));
                    ((Control)standardSelectionList).Invoke(() => standardSelectionList.Items.Remove(control));
                }
                if (!control.Checked && !programInterface.OpenMeters.Select(x => x.SerialNumber).Contains(control.Text))
                {
                    ((Control)standardSelectionList).Invoke(() => ((Control)standardSelectionList).Controls.Remove(control));
                    ((Control)standardSelectionList).Invoke(() => standardSelectionList.Items.Remove(control));
                }
            }
            //Update the strings
            string references = "";
            // Each reference without a checked entry gets a new item, and then every item with
            // that text is checked, including an existing unchecked one. The display string joins
            // entries such as "A on meter 1 ,B on meter 2 ," and drops only the final comma.
            foreach ((IMeters meter, LoadCellParameters loadCellParameters) in programInterface.References)
            {
                //if it's selected but not checked, check it
                if (!standardSelectionList.Items.Where(x => x.CheckState == CheckState.Checked).ToList().Select(x => x.Text).Contains(meter.SerialNumber))
                {
                    ((Control)standardSelectionList).Invoke(() => standardSelectionList.Items.Add(meter.SerialNumber));
                    ((Control)standardSelectionList).Invoke(() => standardSelectionList.Items.Where(x => x.Text == meter.SerialNumber).ToList().ForEach(x => x.CheckState = CheckState.Checked));
                }

                //update the references text
                references += loadCellParameters.Name + " on meter " + meter.SerialNumber + " ,";
            }

            //remove the final comma
            if (references.Length > 0) references = references.Remove(references.Length - 1);
            ((Control)refCellDisplay).Text = references;

            // Runs after the reference text is updated, passing false.
            CheckControllerMachineAndReference(false);
        }

        /// <summary> Every time a meter gets opened or closed, this updates the UUT selection list. It does not deselect meters that are still open </summary>
        private void OpenMetersChangedHandler(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            //remove all of the unchecked selections

            //remove the UUTs
            foreach (MaterialCheckbox control in UUTSelectionList.Items.Where(x => x.CheckState == CheckState.Unchecked).ToList())
            {
                ((Control)UUTSelectionList).Invoke(() => ((Control)UUTSelectionList).Controls.Remove(control));
                ((Control)UUTSelectionList).Invoke(() => UUTSelectionList.Items.Remove(control));
            }

            //remove the standards
            foreach (MaterialCheckbox control in standardSelectionList.Items.Where(x => x.CheckState == CheckState.Unchecked).ToList())
            {
                ((Control)standardSelectionList).Invoke(() => ((Control)standardSelectionList).Controls.Remove(control));
                ((Control)standardSelectionList).Invoke(() => standardSelectionList.Items.Remove(control));
            }

            //then add all of the ones that are open now
            foreach (IMeters meter in programInterface.OpenMeters)
            {
                //check if the meter is already there, and if it is move on
                if (UUTSelectionList.Items.Where(x => x.Text == meter.SerialNumber).Any()) continue;
                ((Control)UUTSelectionList).Invoke(() => UUTSelectionList.Items.Add(meter.SerialNumber));
                // Only meters whose Name is in StandardCapableMeters are offered as standards. A
                // meter already in the UUT list is skipped before this line, so it is not re-added
                // here either.
                if (StandardCapableMeters.Contains(meter.Name)) ((Control)standardSelectionList).Invoke(() => standardSelectionList.Items.Add(meter.SerialNumber));
            }

            // With no open meters, both lists show a placeholder text.
            if (programInterface.OpenMeters.Count == 0)
            {
                ((Control)UUTSelectionList).Invoke(() => ((Control)UUTSelectionList).Text = "No Meters Found");
                ((Control)standardSelectionList).Invoke(() => ((Control)standardSelectionList).Text = "No Meters Found");
            }
            ((Control)UUTSelectionList).Invoke(() => ((Control)UUTSelectionList).Update());

            // When the program interface reports a null controller, the apply button says it will
            // also initialize the controller.
            if (programInterface.NullController) ((Control)standardMeterApplyButton).Invoke(() => ((Control)standardMeterApplyButton).Text = "Apply And Initialize Controller");
            else ((Control)standardMeterApplyButton).Invoke(() => ((Control)standardMeterApplyButton).Text = "Apply");

        }

        /// <summary>
        /// Mirrors the UUTs collection into the UUT list and rebuilds the reading panel. Unlike the
        /// other handlers, it changes controls directly without Invoke.
        /// </summary>
        private void UUTMetersChangedHandler(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            //unselect the disconnected meters
            foreach (MaterialCheckbox control in UUTSelectionList.Items.Where(x => x.CheckState == CheckState.Checked).ToList())
            {
                // Checked entries whose serial is no longer among the UUTs are removed outright,
                // not just unchecked.
                if (!programInterface.UUTs.Select(x => x.Item2.SerialNumber).Contains(control.Text))
                {
                    UUTSelectionList.Controls.Remove(control);
                    UUTSelectionList.Items.Remove(control);
                }
            }

            //select the ones that are connected
            foreach ((_, IMeters? meter, _, _, _) in programInterface.UUTs)
            {
                // UUT tuples without a meter are skipped.
                if (meter != null)
                {
                    // A new checked checkbox is added whenever no checked entry has this serial,
                    // even if an unchecked entry with the same text exists.
                    if (!UUTSelectionList.Items.Where(x => x.CheckState == CheckState.Checked).ToList().Select(x => x.Text).Contains(meter.SerialNumber))
                    {
                        MaterialCheckbox materialCheckbox = new();
                        materialCheckbox.Text = meter.SerialNumber;
                        materialCheckbox.CheckState = CheckState.Checked;
                        UUTSelectionList.Items.Add(materialCheckbox);
                    }
                }
            }
            // Reset is available only while at least one UUT is connected.
            if (programInterface.UUTs.Count > 0) resetButton.Enabled = true;
            else resetButton.Enabled = false;
            uutReadingPanel.Controls.Clear();
            // The panel is emptied and its column count reset to zero, then one 50-percent column
            // is added per UUT. Percent columns share the width proportionally, so three UUTs get
            // a third each.
            uutReadingPanel.ColumnCount = 0;
            foreach (var uut in programInterface.UUTs)
            {
                uutReadingPanel.ColumnCount++;
                uutReadingPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
                MaterialTextBox2 materialTextBox2 = new();
                materialTextBox2.Hint = uut.Item1;
                MaterialButton materialButton = new();
                materialButton.Text = "Tare";
                // The lambda captures this iteration's uut, so each Tare button tares only its own
                // UUT's serial number.
                materialButton.Click += (object buttonSender, EventArgs args) => programInterface.TareUUTs(new() { uut.Item2.SerialNumber });
                // In the newly added last column, the reading box goes in row 0 and its Tare
                // button in row 1.
                uutReadingPanel.Controls.Add(materialTextBox2, uutReadingPanel.ColumnCount - 1, 0);
                uutReadingPanel.Controls.Add(materialButton, uutReadingPanel.ColumnCount - 1, 1);
                materialButton.Dock = DockStyle.Fill;
                materialTextBox2.Dock = DockStyle.Fill;
            }
        }
        #endregion EventHandlers
    }
}
