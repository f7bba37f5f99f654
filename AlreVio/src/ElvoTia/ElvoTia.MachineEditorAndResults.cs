/*
 * Machine definitions are edited and saved here, and the live calibration results are drawn into
 * three grids. The basic and advanced editors both check their text fields, convert capacity to
 * lbf, and look up the jack's area in Parameters.MachineParameters.JackList. The save or delete
 * then runs through ConfirmTask. Afterwards the other editor and the active machine display are
 * refreshed when they show the same machine. NewCalData marshals each data event onto the UI
 * thread, and UpdateCalDataDisplay then redraws activeTestDisplay, resultsDisplay and
 * simpleResultsDisplay. Each grid gets its columns resized to the run and UUT counts first, then
 * its rows grown to the current point, then its cells filled from programInterface's raw and
 * corrected data lists.
 */
using Helpers;
using MaterialSkin.Controls;
using NLog;
using ProgramInt;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using static ProgramInt.ProgramInterface;
using Timer = System.Windows.Forms.Timer;

namespace ElvoTia
{
    public partial class ElvoTia : MaterialForm
    {
        /// <summary>
        /// Saves the basic editor's machine: capacity is taken from the entry, and the area,
        /// softness defaults and max pump speed all come from the selected jack size's table entry.
        /// </summary>
        private void machineSaveButton_Click(object? sender, EventArgs e)
        {
            double lbCapacity;
            double jackArea;
            double pumpSoftness;
            double plungerSoftness;
            double valveSoftness;
            double valveBurstSoftness;
            double maxPumpSpeed;

            // An empty capacity and an unparsable capacity get separate messages, and both stop
            // the save before any conversion.
            if (machineCapEntry.Text.Equals(""))
            {
                MessageBox.Show("Missing Data");
                return;
            }

            if (!double.TryParse(machineCapEntry.Text, out _))
            {
                MessageBox.Show("Invalid Data");
                return;
            }
            // Capacity is stored in lbf whatever unit was picked, so every later division by jack
            // area works on lbf.
            lbCapacity = UnitsHelpers.ConvertUnits(Convert.ToDouble(machineCapEntry.Text), machineCapUnitEntry.Text, "lbf");
            // NaN marks "no jack found"; the lookup below overwrites these only on a size match.
            jackArea = double.NaN;
            pumpSoftness = double.NaN;
            plungerSoftness = double.NaN;
            valveSoftness = double.NaN;
            valveBurstSoftness = double.NaN;
            maxPumpSpeed = double.NaN;

            // The loop does not break, so if two entries share a Size the last one in JackList
            // supplies the values.
            foreach (Parameters.MachineParameters.JackSizes ram in Parameters.MachineParameters.JackList)
            {
                if (ram.Size == machineJackSizeEntry.Text)
                {
                    jackArea = ram.Area;
                    pumpSoftness = ram.DefaultPumpSoftness;
                    plungerSoftness = ram.DefaultPlungerSoftness;
                    valveSoftness = ram.DefaultValveSoftness;
                    valveBurstSoftness = ram.DefaultValveBurstSoftness;
                    maxPumpSpeed = ram.MaxPumpSpeed;
                }
            }

            if (double.IsNaN(jackArea))
            {
                MessageBox.Show("Invalid Jack Size");
                return;
            }

            // The seventh constructor argument is capacity over area, e.g. 10000 lbf on an area of
            // 5 gives 2000. The write is wrapped in ConfirmTask with a prompt and success text,
            // and a false result ends the method before any display refresh.
            if (false == ConfirmTask(new (() => programInterface.WriteMachineParas(new (machineSerialNumEntry.Text, lbCapacity, machineCapUnitEntry.Text, machineJackSizeEntry.Text,
                jackArea, lbCapacity / jackArea, pumpSoftness, plungerSoftness, valveSoftness, valveBurstSoftness, maxPumpSpeed), machineEditorSelection.Text)),
                "Save Machine: " + machineEditorSelection.Text + "?", "Machine Saved"))
                return;

            // The live machine parameters are reloaded only when the saved machine is the one
            // currently shown in machineDisplay.
            if (machineEditorSelection.Text == machineDisplay.Text)
                programInterface.UpdateMachineParas(machineDisplay.Text);
            // Keeps the advanced editor in step when it has the same machine open.
            if (advMachineEditorEntry.Text == machineEditorSelection.Text)
                DisplayAdvMachineParas(advMachineEditorEntry.Text);
        }

        /// <summary>
        /// Deletes the selected machine's ".machine" file after confirmation, then rebuilds the
        /// name lists and re-runs the selection handler so the editor reflects what is left.
        /// </summary>
        private void machineDeleteButton_Click(object? sender, EventArgs e)
        {
            try
            {
                if (false == ConfirmTask(new(() => programInterface.DeleteFile(machineEditorSelection.Text + ".machine")), "Delete Machine: "
                    + machineEditorSelection.Text + "?", "Machine Deleted"))
                    return;
                UpdateNameLists();
                machineEditorSelection_SelectedIndexChanged(this, new EventArgs());
                if (advMachineEditorEntry.Text == machineEditorSelection.Text)
                    DisplayAdvMachineParas(advMachineEditorEntry.Text);
            }
            catch (FileNotFoundException ex)
            {
                // A missing file is reported, and the name lists are still rebuilt so the stale
                // entry disappears.
                MessageBox.Show(ex.Message);
                UpdateNameLists();
            }
        }

        /// <summary>
        /// Brings machineNames in line with the names on disk without clearing it: missing names
        /// are appended and vanished ones removed, so entries that still exist stay where they are.
        /// </summary>
        private void machineEditorSelection_DropDown(object? sender, EventArgs e)
        {
            List<string> tempNames = programInterface.GetMachineNames();
            foreach (string machine in tempNames)
            {
                if (false == machineNames.Contains(machine))
                    machineNames.Add(machine);
            }
            // Iterates a ToList snapshot because removing from the collection while enumerating it
            // directly would throw.
            foreach (string machine in machineNames.ToList())
            {
                if (false == tempNames.Contains(machine))
                    machineNames.Remove(machine);
            }

        }

        private void advMachineSaveButton_Click(object? sender, EventArgs e)
        {
            SaveMachineAdvanced();
        }

        /// <summary>
        /// Saves from the advanced editor, where the four softness values are typed in by the user
        /// rather than taken from the jack table; only area and max pump speed still come from
        /// JackList.
        /// </summary>
        private void SaveMachineAdvanced()
        {
            double lbCapacity;
            double jackArea;
            double maxPumpSpeed;

            // Every field here must be non-empty and parse as a double before anything is
            // converted. Checking the whole list at once means one bad field blocks the save.
            List<string> data = new()
            {
                advMachineCapacityEntry.Text,

                machineDefaultPumpSoftnessEntry.Text,

                machineDefaultPlungerSoftenssEntry.Text,

                machineDefaultValveSoftnessEntry.Text,

                machineDefaultValveBurstSoftnessEntry.Text,
            };
            if (data.Any(x => x.Equals("")))
            {
                MessageBox.Show("Missing Data");
                return;
            }
            if (data.Any(x => !double.TryParse(x, out _)))
            {
                MessageBox.Show("Invalid Data");
                return;
            }
            lbCapacity = UnitsHelpers.ConvertUnits(Convert.ToDouble(advMachineCapacityEntry.Text), advMachineCapacityUnitsEntry.Text, "lbf");
            jackArea = double.NaN;
            maxPumpSpeed = double.NaN;

            // Same last-match-wins jack lookup as the basic save, with NaN as the not-found
            // marker.
            foreach (Parameters.MachineParameters.JackSizes ram in Parameters.MachineParameters.JackList)
            {
                if (ram.Size == advJackSizeEntry.Text)
                {
                    jackArea = ram.Area;
                    maxPumpSpeed = ram.MaxPumpSpeed;
                }
            }

            if (double.IsNaN(jackArea))
            {
                MessageBox.Show("Invalid Jack Size");
                return;
            }

            if (false == ConfirmTask(new(() => programInterface.WriteMachineParas(new (advMachineSerialNum.Text, lbCapacity, advMachineCapacityUnitsEntry.Text,
                advJackSizeEntry.Text, jackArea, lbCapacity / jackArea, Convert.ToDouble(machineDefaultPumpSoftnessEntry.Text),
                Convert.ToDouble(machineDefaultPlungerSoftenssEntry.Text), Convert.ToDouble(machineDefaultValveSoftnessEntry.Text), Convert.ToDouble(machineDefaultValveBurstSoftnessEntry.Text), maxPumpSpeed), advMachineEditorEntry.Text)),
                "Save Machine: " + advMachineEditorEntry.Text + "?", "Machine Saved"))
                return;

            // After a confirmed save, the active machine and the basic editor are refreshed when
            // they refer to the same name.
            if (advMachineEditorEntry.Text == machineDisplay.Text)
                programInterface.UpdateMachineParas(machineDisplay.Text);
            if (advMachineEditorEntry.Text == machineEditorSelection.Text)
                DisplayMachineParas(machineEditorSelection.Text);

        }

        /// <summary>
        /// Redraws the advanced grid from the selected item's text; with no selection (index -1)
        /// there is nothing to show.
        /// </summary>
        private void advMachineNameEntry_UpdateGrid(object? sender, EventArgs e)
        {
            if (advMachineEditorEntry.SelectedIndex < 0)
                return;

            DisplayAdvMachineParas(advMachineEditorEntry.Items[advMachineEditorEntry.SelectedIndex].ToString());
        }

        /// <summary>
        /// Unlike the basic editor's drop-down, this one clears machineNames and refills it wholly
        /// from disk.
        /// </summary>
        private void advMachineNameEntry_DropDown(object? sender, EventArgs e)
        {
            machineNames.Clear();
            foreach (string machine in programInterface.GetMachineNames())
            {
                machineNames.Add(machine);
            }
        }

        /// <summary>
        /// Deletes the advanced editor's machine file after confirmation, then rebuilds the lists
        /// and redraws the advanced grid for whatever is now selected.
        /// </summary>
        private void advDeleteMachineButton_Click(object? sender, EventArgs e)
        {
            try
            {
                if (false == ConfirmTask(new(() => programInterface.DeleteFile(advMachineEditorEntry.Text + ".machine")), "Delete Machine: " + advMachineEditorEntry.Text + "?", "Machine Deleted"))
                    return;
                UpdateNameLists();
                advMachineNameEntry_UpdateGrid(this, new EventArgs());
            }
            catch (FileNotFoundException ex)
            {
                // On a missing file the lists are rebuilt, and the basic editor is redrawn when it
                // shows the same name.
                MessageBox.Show(ex.Message);
                UpdateNameLists();
                if (advMachineEditorEntry.Text == machineEditorSelection.Text)
                    DisplayMachineParas(machineEditorSelection.Text);
            }
            catch (FileFormatException inner)
            {
                // A format error from the refresh is shown only while the delete button is
                // visible, so a hidden page raises no message box.
                if (advDeleteMachineButton.Visible)
                {
                    MessageBox.Show(inner.Message);
                    return;
                }
            }
        }

        /// <summary>
        /// Connects to the controller, subscribes to reference meter changes and shows the settle
        /// ranges as percentages. CheckControllerMachineAndReference runs in the finally block, so
        /// it runs after a successful connect and also after the IOException return.
        /// </summary>
        private void initializeButton_Click(object? sender, EventArgs? e)
        {
            try
            {
                programInterface.Connect();
                try
                {
                    programInterface.References.CollectionChanged += new NotifyCollectionChangedEventHandler(StandardMetersChangedHandler);
                    // The fractions are shown as percents, e.g. 0.05 becomes "5%".
                    settleRangeEntry.Text = (programInterface.SettleRangeFraction * 100).ToString() + '%';
                    settleReadingRangeEntry.Text = (programInterface.SettleRangeReadingFraction * 100).ToString() + '%';
                }
                catch (NullReferenceException)
                { }
            }
            catch (IOException)
            {
                return;
            }
            finally
            {
                CheckControllerMachineAndReference(false);
            }
        }

        /// <summary>
        /// With nothing selected but items available, index 0 is selected. Setting SelectedIndex
        /// raises this event again, and that second pass displays the machine.
        /// </summary>
        private void advMachineEditorEntry_SelectedIndexChanged(object? sender, EventArgs e)
        {
            DisableMachineDeleteButtons();

            if (advMachineEditorEntry.SelectedIndex == -1 && advMachineEditorEntry.Items.Count > 0)
                advMachineEditorEntry.SelectedIndex = 0;
            else
            {
                try
                {
                    DisplayAdvMachineParas(advMachineEditorEntry.Text);
                }
                catch (FileFormatException inner)
                {
                    // Parse errors from a malformed machine file are shown only while the combo
                    // box is visible.
                    if (advMachineEditorEntry.Visible)
                    {
                        MessageBox.Show(inner.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Starts a pressure run through BeginCalAsync; the handler is async void so the UI thread
        /// stays free while it awaits.
        /// </summary>
        private async void pressureSensorCalButton_Click(object? sender, EventArgs e)
        {
            await BeginCalAsync(RunType.Pressure, true);
        }

        /// <summary>
        /// Invoke runs UpdateDisplays on the thread that owns setPointForceDisplay and blocks the
        /// caller until it finishes.
        /// </summary>
        private void NewDataRecieved(object? sender, EventArgs e)
        {
            setPointForceDisplay.Invoke(new EventHandler(UpdateDisplays));
        }

        /// <summary>
        /// Marshals new calibration data onto the UI thread, where UpdateCalDataDisplay redraws the
        /// three result grids.
        /// </summary>
        private void NewCalData(object sender, EventArgs e)
        {
            activeTestDisplay.Invoke(new EventHandler(UpdateCalDataDisplay));
        }

        /// <summary>
        /// Calibration, pressure, verification and test-simulation runs return here without
        /// redrawing. For sequence and manual runs with no data yet, the grids get preview rows,
        /// and otherwise each grid is rebuilt up to the newest point of meter 0's latest run.
        /// </summary>
        private void UpdateCalDataDisplay(object? sender, EventArgs e)
        {
            Logger.Trace("Update Cal data Display start");
            if (programInterface.CurrentRunType == RunType.Calibration || programInterface.CurrentRunType == RunType.Pressure || programInterface.CurrentRunType == RunType.Verification || programInterface.CurrentRunType == RunType.TestSimulation)
                return;

            // First-column headers are rewritten so their unit text follows the current
            // DisplayUnit.
            activeTestDisplay.Columns[0].HeaderText = ReplaceUnitsInString(activeTestDisplay.Columns[0].HeaderText, DisplayUnit);
            resultsDisplay.Columns[0].HeaderText = ReplaceUnitsInString(resultsDisplay.Columns[0].HeaderText, DisplayUnit);
            simpleResultsDisplay.Columns[0].HeaderText = ReplaceUnitsInString(simpleResultsDisplay.Columns[0].HeaderText, DisplayUnit);

            // A sequence with no readings yet shows its planned steps: load from column 0 is
            // converted from the sequence's unit to DisplayUnit, and time from column 1 is copied.
            // The simple grid takes only the load.
            if (programInterface.CurrentRunType == RunType.Sequence && (programInterface.CalDataListRaw.Count == 0 || programInterface.CalDataListRaw[0].Count == 0 || programInterface.CalDataListRaw[0][0].Data.Count == 0))
            {
                activeTestDisplay.Rows.Clear();

                ConvertListToDataGrid(ConvertDataGridToList(sequenceDisplay).Select(x => new string[] { FormatNumber(UnitsHelpers.ConvertUnits(double.Parse(x[0]), testSequenceUnitSelection.SelectedItem.ToString(), DisplayUnit), GetDisplayReadibility(DisplayUnit), true), x[1] }).ToList(), activeTestDisplay);
                ConvertListToDataGrid(ConvertDataGridToList(sequenceDisplay).Select(x => new string[] { FormatNumber(UnitsHelpers.ConvertUnits(double.Parse(x[0]), testSequenceUnitSelection.SelectedItem.ToString(), DisplayUnit), GetDisplayReadibility(DisplayUnit), true), x[1] }).ToList(), resultsDisplay);
                ConvertListToDataGrid(ConvertDataGridToList(sequenceDisplay).Select(x => new string[] { FormatNumber(UnitsHelpers.ConvertUnits(double.Parse(x[0]), testSequenceUnitSelection.SelectedItem.ToString(), DisplayUnit), GetDisplayReadibility(DisplayUnit), true) }).ToList(), simpleResultsDisplay);
                return;
            }
            // Manual control with no readings shows one row built from the manual load entry,
            // converted to DisplayUnit, with the time set to "0.0".
            if (programInterface.CurrentRunType == RunType.ManualControl && (programInterface.CalDataListRaw.Count == 0 || programInterface.CalDataListRaw[0].Count == 0 || programInterface.CalDataListRaw[0][0].Data.Count == 0))
            {
                activeTestDisplay.Rows.Clear();
                ConvertListToDataGrid(new() { new[] { FormatNumber(UnitsHelpers.ConvertUnits(double.Parse(manualLoadEntry.Text), manualControlUnitSelection.SelectedItem.ToString(), DisplayUnit), GetDisplayReadibility(DisplayUnit), true), "0.0" } }, activeTestDisplay);
                ConvertListToDataGrid(new() { new[] { FormatNumber(UnitsHelpers.ConvertUnits(double.Parse(manualLoadEntry.Text), manualControlUnitSelection.SelectedItem.ToString(), DisplayUnit), GetDisplayReadibility(DisplayUnit), true), "0.0" } }, resultsDisplay);
                ConvertListToDataGrid(new() { new[] { FormatNumber(UnitsHelpers.ConvertUnits(double.Parse(manualLoadEntry.Text), manualControlUnitSelection.SelectedItem.ToString(), DisplayUnit), GetDisplayReadibility(DisplayUnit), true) } }, simpleResultsDisplay);
                return;
            }

            // The run index is meter 0's last run, and currentPoint is that run's last point, e.g.
            // 3 runs with 5 points in the last gives run 2 and point 4.
            int calListIndex = programInterface.CalDataListRaw[0].Count - 1;
            int currentPoint = programInterface.CalDataListRaw[0][calListIndex].Data.Count - 1;
            if (currentPoint < 0 || calListIndex < 0)
                return;

            Stopwatch stopwatch = new();
            stopwatch.Start();

            // All three grids are sized to currentPoint and then filled; each follows the same
            // columns, rows, data order.
            UpdateActiveTestDisplay(currentPoint);
            stopwatch.Restart();

            UpdateResultsDisplay(currentPoint);
            stopwatch.Restart();

            UpdateSimpleResultsDisplay(currentPoint);
            Logger.Trace("Update Cal data Display end");
        }

        private void UpdateActiveTestDisplay(int currentPoint)
        {
            AddColumnsForActiveTestDisplay();
            AddRowsForActiveTestDisplay(currentPoint);
            UpdateDataActiveTestDisplay();
        }

        /// <summary>
        /// Column layout: two fixed columns (load setting and load time), then per run one "Actual
        /// Load" column plus two per UUT (raw and corrected). Runs are counted from meter 0's run
        /// list, and with no data the target is just the two fixed columns.
        /// </summary>
        private void AddColumnsForActiveTestDisplay()
        {
            int TotalRuns = 0;
            if (programInterface.CalDataListRaw != null && programInterface.CalDataListRaw.Count > 0)
                TotalRuns = programInterface.CalDataListRaw[0].Count;


            // Extra columns are removed one at a time from the end until the count matches.
            while (activeTestDisplay.ColumnCount > 2 + TotalRuns + programInterface.UUTs.Count * 2 * TotalRuns)
                activeTestDisplay.Columns.RemoveAt(activeTestDisplay.ColumnCount - 1);

            // Each pass adds one full run block. For 2 UUTs and 3 runs the target is 2 + 3 + 12 =
            // 17, and the run label is (count - 2) / 5 + 1, so the blocks start at 2, 7 and 12 and
            // are labelled 1, 2 and 3.
            while (activeTestDisplay.ColumnCount < 2 + TotalRuns + programInterface.UUTs.Count * 2 * TotalRuns)
            {
                int currentColumnRun = (activeTestDisplay.ColumnCount - 2) / (programInterface.UUTs.Count * 2 + 1) + 1;

                activeTestDisplay.Columns.Add(new DataGridViewTextBoxColumn());
                activeTestDisplay.Columns[^1].HeaderText = $"Actual Load ({DisplayUnit}) Run {currentColumnRun}";
                foreach ((string name, Meters.IMeters _, double _, string _, string _) in programInterface.UUTs)
                {
                    activeTestDisplay.Columns.Add(new DataGridViewTextBoxColumn());
                    activeTestDisplay.Columns[^1].HeaderText = $"{name} Run {currentColumnRun}";

                    activeTestDisplay.Columns.Add(new DataGridViewTextBoxColumn());
                    activeTestDisplay.Columns[^1].HeaderText = $"{name} Run {currentColumnRun}; Corrected To Target Load";
                }
            }

            // Existing "Actual Load" headers are re-unit-ed so a DisplayUnit change reaches
            // columns that were not re-created.
            foreach (DataGridViewColumn column in activeTestDisplay.Columns)
                if (column.HeaderText.StartsWith("Actual Load"))
                    column.HeaderText = ReplaceUnitsInString(column.HeaderText, DisplayUnit);
        }

        /// <summary>
        /// Grows the grid to currentPoint + 1 data rows and never shrinks it. While new-row mode is
        /// on, RowCount includes the placeholder row, so the target is currentPoint + 2; turning
        /// the mode off drops the placeholder. E.g. point 0 leaves one data row.
        /// </summary>
        private void AddRowsForActiveTestDisplay(int currentPoint)
        {
            activeTestDisplay.AllowUserToAddRows = true;
            while (currentPoint + 2 > activeTestDisplay.RowCount)
            {
                activeTestDisplay.Rows.Add();
            }
            activeTestDisplay.AllowUserToAddRows = false;
        }

        /// <summary>
        /// Each row's first two cells come from the sequence step with the same index. The rest of
        /// the row is filled in blocks that start at column 2 and are one plus twice the outer
        /// count of CalDataListRaw wide, and the block index is used as the run number.
        /// </summary>
        private void UpdateDataActiveTestDisplay()
        {
            for (int row = 0; row < activeTestDisplay.RowCount; row++)
            {
                // Sequence loads are held in lbf and converted to DisplayUnit at the display's
                // readability.
                UpdateDataGridCell(activeTestDisplay, row, 0, FormatNumber(UnitsHelpers.ConvertUnits(programInterface.Sequence[row].LoadSetting, "lbf", DisplayUnit), GetDisplayReadibility(DisplayUnit), true));
                UpdateDataGridCell(activeTestDisplay, row, 1, FormatNumber(programInterface.Sequence[row].LoadTime, 0.1, true));

                if (activeTestDisplay.ColumnCount > 2)
                {
                    int TotalRuns = programInterface.CalDataListRaw.Count;
                    for (int col = 2; col < activeTestDisplay.ColumnCount; col = col + 1 + TotalRuns * 2)
                    {
                        int currentCalRun = (int)Math.Floor((double)(col - 2) / (1 + TotalRuns * 2));

                        // The actual load comes from the first corrected list; it is written only
                        // when that run already has a point for this row, so unfinished runs leave
                        // blank cells.
                        if (programInterface.CalDataListReferenceAndUUTReadingsCorrected.Count > 0 && programInterface.CalDataListReferenceAndUUTReadingsCorrected[0].Count > currentCalRun && programInterface.CalDataListReferenceAndUUTReadingsCorrected[0][currentCalRun].Count > row)
                        {
                            try
                            {
                                UpdateDataGridCell(activeTestDisplay, row, col, FormatNumber(UnitsHelpers.ConvertUnits(programInterface.CalDataListReferenceAndUUTReadingsCorrected[0][currentCalRun][row].ActualLoadApplied, "lbf", DisplayUnit), GetDisplayReadibility(DisplayUnit), true));
                            }
                            catch
                            {
                                Logger.Trace("Try catch triggerered 6");
                            }
                        }
                        // For each meter, the raw reading goes one column after the load plus two
                        // per meter, and the corrected reading goes in the column after that. Both
                        // are formatted with the units of that meter's first run.
                        for (int meter = 0; meter < TotalRuns; meter++)
                        {
                            // Each write is guarded by count checks on its own list, so the raw
                            // and corrected cells can fill at different times; any exception
                            // during a write is only logged.
                            if (programInterface.CalDataListRaw.Count > meter && programInterface.CalDataListRaw[meter].Count > currentCalRun && programInterface.CalDataListRaw[meter][currentCalRun].Data.Count > row)
                            {
                                try
                                {
                                    UpdateDataGridCell(activeTestDisplay, row, col + 1 + meter * 2, FormatNumber(programInterface.CalDataListRaw[meter][currentCalRun].Data[row].Reading, programInterface.CalDataListRaw[meter][0].units));
                                }
                                catch
                                {
                                    Logger.Trace("Try catch triggerered 7");
                                }
                            }
                            if (programInterface.CalDataListReferenceAndUUTReadingsCorrected.Count > meter && programInterface.CalDataListReferenceAndUUTReadingsCorrected[meter].Count > currentCalRun && programInterface.CalDataListReferenceAndUUTReadingsCorrected[meter][currentCalRun].Count > row)
                            {
                                try
                                {
                                    UpdateDataGridCell(activeTestDisplay, row, col + 2 + meter * 2, FormatNumber(programInterface.CalDataListReferenceAndUUTReadingsCorrected[meter][currentCalRun][row].Reading, programInterface.CalDataListRaw[meter][0].units));
                                }
                                catch
                                {
                                    Logger.Trace("Try catch triggerered 8");
                                }
                            }
                        }
                    }
                }
            }
        }

        private void UpdateResultsDisplay(int currentPoint)
        {
            AddColumnsForResultsDisplay();
            AddRowsForResultsDisplay(currentPoint);
            UpdateDataResultsDisplay();
        }

        /// <summary>
        /// Results layout is like the active grid, but each run block has three leading columns
        /// (step time, overshoot, actual load) before the two per UUT. For 1 UUT and 2 runs the
        /// target is 2 + 6 + 4 = 12 columns, with blocks of 5 starting at columns 2 and 7.
        /// </summary>
        private void AddColumnsForResultsDisplay()
        {
            int TotalRuns = 0;
            if (programInterface.CalDataListRaw != null && programInterface.CalDataListRaw.Count > 0)
                TotalRuns = programInterface.CalDataListRaw[0].Count;


            while (resultsDisplay.ColumnCount > 2 + TotalRuns * 3 + programInterface.UUTs.Count * 2 * TotalRuns)
                resultsDisplay.Columns.RemoveAt(resultsDisplay.ColumnCount - 1);

            while (resultsDisplay.ColumnCount < 2 + TotalRuns * 3 + programInterface.UUTs.Count * 2 * TotalRuns)
            {
                // The run label uses the five-wide block, e.g. (7 - 2) / 5 + 1 = 2 for the second
                // block.
                int currentColumnRun = (resultsDisplay.ColumnCount - 2) / (programInterface.UUTs.Count * 2 + 3) + 1;

                resultsDisplay.Columns.Add("", $"Step Time Run {currentColumnRun} (s)");
                resultsDisplay.Columns.Add("", $"Overshoot Run {currentColumnRun} (% of Min FS)");
                resultsDisplay.Columns.Add("", $"Actual Load ({DisplayUnit}) Run {currentColumnRun}");
                foreach ((string name, Meters.IMeters _, double _, string _, string _) in programInterface.UUTs)
                {
                    resultsDisplay.Columns.Add(new DataGridViewTextBoxColumn());
                    resultsDisplay.Columns[^1].HeaderText = $"{name} Run {currentColumnRun}";

                    resultsDisplay.Columns.Add(new DataGridViewTextBoxColumn());
                    resultsDisplay.Columns[^1].HeaderText = $"{name} Run {currentColumnRun}; Corrected To Target Load";
                }
            }

            foreach (DataGridViewColumn column in resultsDisplay.Columns)
                if (column.HeaderText.StartsWith("Actual Load"))
                    column.HeaderText = ReplaceUnitsInString(column.HeaderText, DisplayUnit);
        }

        /// <summary>
        /// Keeps at least currentPoint + 1 rows. New-row mode is toggled around each Add and is off
        /// when RowCount is tested, so no placeholder is counted; existing rows are never removed.
        /// </summary>
        private void AddRowsForResultsDisplay(int currentPoint)
        {
            while (currentPoint + 1 > resultsDisplay.RowCount)
            {
                resultsDisplay.AllowUserToAddRows = true;
                resultsDisplay.Rows.Add();
                resultsDisplay.AllowUserToAddRows = false;
            }
        }

        /// <summary>
        /// Fills like the active grid, but each block starts with step time (to 0.1), overshoot (to
        /// 0.001) and actual load in DisplayUnit. The per-meter raw and corrected readings follow,
        /// three and four columns after the block start plus two per meter.
        /// </summary>
        private void UpdateDataResultsDisplay()
        {
            Stopwatch stopwatch = new();
            stopwatch.Start();

            for (int row = 0; row < resultsDisplay.RowCount; row++)
            {
                UpdateDataGridCell(resultsDisplay, row, 0, FormatNumber(UnitsHelpers.ConvertUnits(programInterface.Sequence[row].LoadSetting, "lbf", DisplayUnit), GetDisplayReadibility(DisplayUnit), true));
                UpdateDataGridCell(resultsDisplay, row, 1, FormatNumber(programInterface.Sequence[row].LoadTime, 0.1, true));

                if (resultsDisplay.ColumnCount > 2)
                {
                    int TotalRuns = programInterface.CalDataListRaw.Count;
                    // The stride is three plus twice the outer count of CalDataListRaw, and the
                    // block index from that stride selects the run.
                    for (int col = 2; col < resultsDisplay.ColumnCount; col = col + 3 + TotalRuns * 2)
                    {
                        int currentCalRun = (int)Math.Floor((double)(col - 2) / (3 + TotalRuns * 2));
                        // The three leading values come from the first corrected list and are
                        // written only when this run has reached this row. Each has its own try,
                        // so a failure in one still lets the others be written.
                        if (programInterface.CalDataListReferenceAndUUTReadingsCorrected.Count > 0 && programInterface.CalDataListReferenceAndUUTReadingsCorrected[0].Count > currentCalRun && programInterface.CalDataListReferenceAndUUTReadingsCorrected[0][currentCalRun].Count > row)
                        {
                            try
                            {
                                UpdateDataGridCell(resultsDisplay, row, col, FormatNumber(programInterface.CalDataListReferenceAndUUTReadingsCorrected[0][currentCalRun][row].StepTime, 0.1, true));
                            }
                            catch
                            {
                                Logger.Trace("Try catch triggerered 1");
                            }
                            try
                            {
                                UpdateDataGridCell(resultsDisplay, row, col + 1, FormatNumber(programInterface.CalDataListReferenceAndUUTReadingsCorrected[0][currentCalRun][row].MaxOvershoot, 0.001, true));
                            }
                            catch
                            {
                                Logger.Trace("Try catch triggerered 2");
                            }
                            try
                            {
                                UpdateDataGridCell(resultsDisplay, row, col + 2, FormatNumber(UnitsHelpers.ConvertUnits(programInterface.CalDataListReferenceAndUUTReadingsCorrected[0][currentCalRun][row].ActualLoadApplied, "lbf", DisplayUnit), GetDisplayReadibility(DisplayUnit), true));
                            }
                            catch
                            {
                                Logger.Trace("Try catch triggerered 3");
                            }
                        }
                        // Raw and corrected readings are guarded separately, as in the active
                        // grid, and each uses the units of the meter's first run.
                        for (int meter = 0; meter < TotalRuns; meter++)
                        {
                            if (programInterface.CalDataListRaw.Count > meter && programInterface.CalDataListRaw[meter].Count > currentCalRun && programInterface.CalDataListRaw[meter][currentCalRun].Data.Count > row)
                            {
                                try
                                {
                                    UpdateDataGridCell(resultsDisplay, row, col + 3 + meter * 2, FormatNumber(programInterface.CalDataListRaw[meter][currentCalRun].Data[row].Reading, programInterface.CalDataListRaw[meter][0].units));
                                }
                                catch
                                {
                                    Logger.Trace("Try catch triggerered 4");
                                }
                            }
                            if (programInterface.CalDataListReferenceAndUUTReadingsCorrected.Count > meter && programInterface.CalDataListReferenceAndUUTReadingsCorrected[meter].Count > currentCalRun && programInterface.CalDataListReferenceAndUUTReadingsCorrected[meter][currentCalRun].Count > row)
                            {
                                try
                                {
                                    UpdateDataGridCell(resultsDisplay, row, col + 4 + meter * 2, FormatNumber(programInterface.CalDataListReferenceAndUUTReadingsCorrected[meter][currentCalRun][row].Reading, programInterface.CalDataListRaw[meter][0].units));
                                }
                                catch
                                {
                                    Logger.Trace("Try catch triggerered 6");
                                }
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Builds the simple grid in the same columns, rows, data order as the other two.
        /// </summary>
        private void UpdateSimpleResultsDisplay(int currentPoint)
        {
            AddColumnsForSimpleResultsDisplay();
            AddRowsForSimpleResultsDisplay(currentPoint);
            UpdateDataSimpleResultsDisplay();
        }

        /// <summary>
        /// Simple layout: one load column, then two columns per UUT for each run, with no time or
        /// actual-load columns. For 2 UUTs and 3 runs that is 1 + 12 = 13 columns.
        /// </summary>
        private void AddColumnsForSimpleResultsDisplay()
        {
            int TotalRuns = 0;
            if (programInterface.CalDataListRaw != null && programInterface.CalDataListRaw.Count > 0)
                TotalRuns = programInterface.CalDataListRaw[0].Count;

            while (simpleResultsDisplay.ColumnCount > 1 + programInterface.UUTs.Count * 2 * TotalRuns)
                simpleResultsDisplay.Columns.RemoveAt(simpleResultsDisplay.ColumnCount - 1);

            while (simpleResultsDisplay.ColumnCount < 1 + programInterface.UUTs.Count * 2 * TotalRuns)
            {
                // Each pass adds one run's UUT columns, labelled by (count - 1) / (2 × UUTs) + 1,
                // e.g. (5 - 1) / 4 + 1 = 2 for the second run with 2 UUTs.
                int currentColumnRun = (simpleResultsDisplay.ColumnCount - 1) / (programInterface.UUTs.Count * 2) + 1;
                foreach ((string name, Meters.IMeters _, double _, string _, string _) in programInterface.UUTs)
                {
                    simpleResultsDisplay.Columns.Add(new DataGridViewTextBoxColumn());
                    simpleResultsDisplay.Columns[^1].HeaderText = $"{name} Run {currentColumnRun}";
                    simpleResultsDisplay.Columns.Add(new DataGridViewTextBoxColumn());
                    simpleResultsDisplay.Columns[^1].HeaderText = $"{name} Run {currentColumnRun}; Corrected To Target Load";
                }
            }

            foreach (DataGridViewColumn column in simpleResultsDisplay.Columns)
                ReplaceUnitsInString(column.HeaderText, DisplayUnit);
        }

    }
}
