/*
 * Starts and follows calibration runs for the form, and keeps the controls in step with the run.
 * BeginCalAsync checks the setup, asks for load direction, checks the inputs and confirms with the
 * user, then starts the run on programInterface for the chosen run type. Events raised by
 * programInterface come back through handlers that move work onto the UI thread with Invoke or
 * BeginInvoke. RunStateChangedControlUpdate then enables or disables controls, speaks and shows
 * messages, and can chain an automated run after exercising. Other methods fill the results grid,
 * take manual meter readings, prompt at exercise safety points and insert or remove rows in table
 * layouts.
 */
using System.Diagnostics;
using System.ComponentModel;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using GeneralEventArg;
using System.Speech.Synthesis;
using MaterialSkin.Controls;
using ProgramInt;
using Controller;
using Meters;
using Helpers;
using System.Reflection;
using System.Configuration.Internal;
using static MaterialSkin.Controls.MaterialTextBox2;
using System.Security.Policy;
using System;
using NLog;

namespace ElvoTia
{
    public partial class ElvoTia : MaterialForm
    {
        /// <summary>
        /// Adds empty rows until the grid has a row for every point index up to currentPoint, and
        /// never removes rows. For example, currentPoint 2 with one existing row adds two rows,
        /// giving three. AllowUserToAddRows is set back to false after each add, so the grid has no
        /// placeholder row when the loop counts RowCount again.
        /// </summary>
        private void AddRowsForSimpleResultsDisplay(int currentPoint)
        {
            // Zero-based point index, so point n needs n + 1 rows.
            while (currentPoint + 1 > simpleResultsDisplay.RowCount)
            {
                simpleResultsDisplay.AllowUserToAddRows = true;
                simpleResultsDisplay.Rows.Add();
                simpleResultsDisplay.AllowUserToAddRows = false;
            }
        }

        /// <summary>
        /// Refreshes every row of the results grid from programInterface. Column 0 holds the
        /// sequence load, converted from lbf to DisplayUnit. The remaining columns come in blocks
        /// of numberOfGroup * 2, one block per lookback. Inside a block, group k puts its raw
        /// reading at offset 2k and its corrected reading at 2k + 1. For example, with 2 groups
        /// each block is 4 columns wide. Columns 1 to 4 belong to lookback 0 and columns 5 to 8 to
        /// lookback 1. Cells whose data does not exist yet are left untouched.
        /// </summary>
        private void UpdateDataSimpleResultsDisplay()
        {
            for (int i = 0; i < simpleResultsDisplay.RowCount; i++)
            {
                UpdateDataGridCell(simpleResultsDisplay, i, 0, FormatNumber(UnitsHelpers.ConvertUnits(programInterface.Sequence[i].Item1, "lbf", DisplayUnit), GetDisplayReadibility(DisplayUnit), true));
                //immediate tuning can have no reference or uut cells to display
                if (simpleResultsDisplay.ColumnCount > 1)
                {
                    //i is point, j is lookback
                    int numberOfGroup = programInterface.CalDataListRaw.Count;
                    // j jumps to the first column of each lookback block.
                    for (int j = 1; j < simpleResultsDisplay.ColumnCount; j += numberOfGroup * 2)
                    {
                        // Recovers the lookback index from the block start, for example j = 5 with
                        // 2 groups gives floor(4 / 4) = 1.
                        int lookbackNum = (int)Math.Floor((j - 1.0) / ((numberOfGroup) * 2));

                        // Walks each group inside the current lookback block.
                        for (int k = 0; k < (numberOfGroup); k++)
                        {
                            //raw uut loads
                            if (programInterface.CalDataListRaw.Count > k && programInterface.CalDataListRaw[k].Count > lookbackNum && programInterface.CalDataListRaw[k][lookbackNum].Item3.Count > i)
                            {
                                // The bounds checks above skip group, lookback or point entries
                                // that have not been recorded yet.
                                try
                                {
                                    // Raw reading for group k at this point, formatted with Item1
                                    // of the group's first lookback entry, the same formatting
                                    // argument the corrected cell uses.
                                    UpdateDataGridCell(simpleResultsDisplay, i, j + k * 2, FormatNumber(programInterface.CalDataListRaw[k][lookbackNum].Item3[i].Reading, programInterface.CalDataListRaw[k][0].Item1));
                                }
                                catch
                                {
                                    // Any exception is only logged at trace level, and the cell
                                    // keeps its previous value.
                                    Logger.Trace("Try catch triggerered 9");
                                }
                            }
                            //corrected uut loads
                            if (programInterface.CalDataListReferenceAndUUTReadingsCorrected.Count > k && programInterface.CalDataListReferenceAndUUTReadingsCorrected[k].Count > lookbackNum && programInterface.CalDataListReferenceAndUUTReadingsCorrected[k][lookbackNum].Count > i)
                            {
                                try
                                {
                                    // Corrected reading goes in the column right after the raw one
                                    // for the same group.
                                    UpdateDataGridCell(simpleResultsDisplay, i, j + 1 + k * 2, FormatNumber(programInterface.CalDataListReferenceAndUUTReadingsCorrected[k][lookbackNum][i].Reading, programInterface.CalDataListRaw[k][0].Item1));
                                }
                                catch
                                {
                                    // Same handling as the raw cell: logged at trace level and the
                                    // cell is left as it was.
                                    Logger.Trace("Try catch triggerered 10");
                                }

                            }
                        }
                    }
                }
            }
        }

        //updates a cell in a grid if it already exists
        //if the new value provided matches what is currently in the cell, do not write so as to save time
        private void UpdateDataGridCell(DataGridView grid, int row, int column, string newValue)
        {
            // Rows or columns that do not exist are ignored silently, so callers can pass indices
            // ahead of the grid's current size.
            if (grid.Rows.Count > row && grid.Rows[row].Cells.Count > column)
            {
                DataGridViewCell cell = grid.Rows[row].Cells[column];
                // Compares string forms, so a cell holding a non-string value with the same text
                // is not rewritten.
                if (cell.Value == null || cell.Value.ToString() != newValue)
                    cell.Value = newValue;
            }
        }

        /// <summary>
        /// Logs the message and shows a modal error box. BeginCalAsync also calls this directly to
        /// report any exception raised while starting or running a run.
        /// </summary>
        private void FatalErrorHandle(object? sender, GeneralEventArgs e)
        {
            Logger.Trace($"Visible error: {sender}: {e.message}");
            MessageBox.Show(e.message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

        }

        /// <summary>
        /// Runs ShutdownRequest on the UI thread through setPointDisplay. Invoke is synchronous, so
        /// the caller waits until the panel is shown.
        /// </summary>
        private void ShutdownRequestHandle(object? sender, GeneralEventArgs e)
        {
            setPointDisplay.Invoke(new Action(() => ShutdownRequest(e.message)));
        }

        /// <summary>
        /// Speaks the message and shows the shutdown panel. RunStateChangedControlUpdate hides the
        /// panel again when the run reaches Stopping or Canceled.
        /// </summary>
        private void ShutdownRequest(string message)
        {
            Logger.Trace("Visible error: " + message);
            SpeakAsync(message);
            shutdownRequestMessage.Text = message;
            shutDownRequestPanel.Visible = true;
        }


        /// <summary>
        /// Queues ManualMeterDialogHandler on the UI thread and polls every 100 ms, so the caller's
        /// thread is never blocked. The BeginInvoke call completes as soon as the handler reaches
        /// its first real await. EndInvoke then gives back the handler's Task&lt;double?&gt;, which
        /// is awaited for the final value. A null result, from cancellation, is returned as 0.0,
        /// the same value as a typed zero.
        /// </summary>
        private async Task<double> ManualMeterEntry(string message, string serialNumber)
        {
            IAsyncResult dialogTask = loadDisplay.BeginInvoke(new Func<string, string, Task<double?>>(ManualMeterDialogHandler), new object[] { message, serialNumber });
            while (!dialogTask.IsCompleted)
                await Task.Delay(100);
            dynamic? resultTask = loadDisplay.EndInvoke(dialogTask);
            // resultTask is the still-running handler task; its remaining work continues on the UI
            // thread.
            var number = (await (resultTask as Task<double?>));
            if (number != null)
                return number.Value;
            else
                return 0.0;
        }

        /// <summary>
        /// Shows a modeless entry form and polls every 500 ms until the form is closed or the run
        /// is canceled. OK returns the entered value. If the run is canceled meanwhile, the form is
        /// closed and null is returned. Any other close asks whether to cancel the run. No shows a
        /// fresh form again, and Yes stops the run through stopButton_Click, turns the light off
        /// and returns null.
        /// </summary>
        private async Task<double?> ManualMeterDialogHandler(string message, string serialNumber)
        {
            // Completes synchronously, so the method keeps running on the UI thread until the
            // first Task.Delay.
            await Task.CompletedTask;
            ManualMeterEntryForm EntryForm = new ManualMeterEntryForm(message);
            // The light is turned on here and turned off only on the cancel-run path at the end of
            // this method.
            programInterface.TurnOnLight();

            bool readingNeeded = true;
            bool cancelRun = false;
            while (readingNeeded)
            {
                string voiceMessage = "Ready for reading entry";




                SpeakAsync(voiceMessage);

                // A closed modeless form is disposed, so each retry needs a new instance.
                if (EntryForm.IsDisposed)
                    EntryForm = new ManualMeterEntryForm(message);
                EntryForm.Show(this);
                // The loop ends when the user closes the form, which disposes it, or when
                // programInterface reports a canceled run.
                while (!EntryForm.IsDisposed && programInterface.CurrentRunState != ProgramInterface.RunState.Canceled)
                {
                    await Task.Delay(500);
                }
                // A cancellation raised elsewhere takes priority over whatever the form holds.
                if (programInterface.CurrentRunState == ProgramInterface.RunState.Canceled)
                {
                    EntryForm.Close();
                    return null;
                }
                //if user has entered form using enter or ok button
                if (EntryForm.DialogResult == DialogResult.OK)
                {
                    // ReturnValue is read after the form has been disposed.
                    return EntryForm.ReturnValue;
                }
                else
                {
                    // EntryForm has already been closed at this point. The next pass shows a
                    // new form in its place.
                    if (MessageBox.Show("Cancel Run?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        // Leaves the retry loop; cancelRun then triggers the stop below.
                        readingNeeded = false;
                        cancelRun = true;
                    }
                }
            }
            if (cancelRun)
                stopButton_Click(this, new EventArgs());

            programInterface.TurnOffLight();
            return null;
        }

        /// <summary>
        /// Marshals the state change onto the UI thread through tabControl1. Invoke waits for the
        /// update to finish. When the update shows a message box, as in Stopped and Canceled, the
        /// raising thread stays blocked until the user dismisses it.
        /// </summary>
        private void RunStateChangedHandler(Object? sender, PropertyChangedEventArgs e)
        {
            Logger.Trace("RunStateChangedHandler start");
            Action a = () => RunStateChangedControlUpdate();
            tabControl1.Invoke(a);
            Logger.Trace("RunStateChangedHandler end");
        }

        /// <summary>
        /// Maps the current run state onto the controls. Idle locks the inputs and enables only
        /// stopping. Stopping and Canceling show a progress label. Stopped and Canceled announce
        /// the result and unlock the form. The time taken, including any time spent in message
        /// boxes, is logged at the end.
        /// </summary>
        private void RunStateChangedControlUpdate()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            switch (programInterface.CurrentRunState)
            {
                // Idle is the state in which a run is under way: inputs are locked, the stop
                // button is enabled and the active test tab is shown.
                case ProgramInterface.RunState.Idle:
                    DisableInputControls(programInterface.CurrentRunType);

                    DisableRunControls();
                    
                    //only keep manual load panel enabled if in manual control run mode
                    if (programInterface.CurrentRunType == ProgramInterface.RunType.ManualLoadControl)
                        takeReadingButton.Enabled = true;
                    else
                        ManualControlCard.Enabled = false;

                    // The exercising label is shown only for exercise runs.
                    if (programInterface.CurrentRunType == ProgramInterface.RunType.Exercising)
                    {
                        exercisingLabel.Visible = true;
                    }
                    else
                        exercisingLabel.Visible = false;
                    stopButton.Enabled = true;
                    // Brings the live data tab forward at the start of the run.
                    tabControl1.SelectedTab = activeTestPage;
                    clearDataButton.Enabled = false;
                    resetButton.Enabled = false;
                    runEndingLabel.Visible = false;
                    break;
                // The shutdown panel is hidden because the run is already ending.
                case ProgramInterface.RunState.Stopping:
                    shutDownRequestPanel.Visible = false;
                    runEndingLabel.Text = "Finishing Run...";
                    runEndingLabel.Visible = true;
                    break;
                case ProgramInterface.RunState.Stopped:
                    runEndingLabel.Visible = false;
                    //turn off exercising label if exercise time canceled
                    exercisingLabel.Visible = false;
                    // An exercise run with the follow-on box checked chains straight into an
                    // automated run. The confirmation is skipped because CalRunConfirmationMessage
                    // already asked for the Automated confirmation when the exercise run was
                    // started. The task is not awaited, and BeginCalAsync reports its own run
                    // errors.
                    if (programInterface.CurrentRunType == ProgramInterface.RunType.Exercising && runAfterExerciseCheck.Checked == true)
                    {
                        BeginCalAsync(ProgramInterface.RunType.Automated, false);
                    }
                    else
                    {
                        // For example, Automated gives "Automated Run Complete".
                        string message = programInterface.CurrentRunType.ToString() + " Run Complete";
                        SpeakAsync(message);
                        MessageBox.Show(message, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        EnableRunControls();
                        programInterface.TurnOffLight();
                        // The manual control card comes back for every run type except Automated.
                        if (programInterface.CurrentRunType != ProgramInterface.RunType.Automated)
                            ManualControlCard.Enabled = true;
                        // Tuning runs re-enable inputs in the Automated layout, then open the
                        // dialog that reviews the tuning results.
                        if (programInterface.CurrentRunType == ProgramInterface.RunType.ImmediateTuning)
                        {
                            EnableInputControls(ProgramInterface.RunType.Automated);
                            TuningRunDialog();
                        }
                        else if (programInterface.CurrentRunType == ProgramInterface.RunType.PressureSensorTuning)
                        {
                            EnableInputControls(ProgramInterface.RunType.Automated);
                            PressureSensorCalRunDialog();
                        }

                        // Clearing and resetting are allowed only once no run is active.
                        clearDataButton.Enabled = true;
                        resetButton.Enabled = true;

                    }

                    break;

                case ProgramInterface.RunState.Canceling:
                    runEndingLabel.Text = "Canceling Run...";
                    runEndingLabel.Visible = true;
                    break;

                // Canceled refreshes the cal data display first, then unlocks the controls and
                // turns the light off.
                case ProgramInterface.RunState.Canceled:
                    shutDownRequestPanel.Visible = false;
                    string cancelMessage = programInterface.CurrentRunType.ToString() + " Run Canceled";
                    SpeakAsync(cancelMessage);
                    MessageBox.Show(cancelMessage, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    UpdateCalDataDisplay(this, new EventArgs());
                    if(programInterface.CurrentRunType != ProgramInterface.RunType.PressureSensorTuning && programInterface.CurrentRunType != ProgramInterface.RunType.ImmediateTuning)
                        EnableRunControls();
                    exercisingLabel.Visible = false;
                    runEndingLabel.Visible = false;
                    EnableRunControls();
                    programInterface.TurnOffLight();
                    clearDataButton.Enabled = true;
                    resetButton.Enabled = true;
                    break;
            }
            Logger.Trace($"RunStateChanged, {programInterface.CurrentRunState}: {sw.ElapsedMilliseconds}");

        }

        //called when exercise run has been complete
        private void ExerciseRunComplete(object? sender, EventArgs e)
        {

            // Shows progress such as "Exercising (Run 2 of 5)", using the run counter from
            // programInterface and the raw text of the count entry.
            exercisingLabel.Text = $"Exercising (Run {programInterface.CurrentExerciseRun} of {exerciseNumEntry.Text})";
        }



        /// <summary>
        /// Pauses an exercise run at its safety point and asks the user whether to continue. The
        /// answer is passed to ExerciseSafetyPointComplete. The load is shown with 1 +
        /// round(|log10(ReferenceCapacity * SettleRangeFraction)|) decimals. For example, 10000 *
        /// 0.001 = 10 gives log10 1, so 2 decimals are shown.
        /// </summary>
        private void ExerciseSafetyPoint(object? sender, EventArgs e)
        {
            string message = "Continue with exercise run?";
            SpeakAsync(message);

            message = message + "\n\nLoad: " + FormatNumber(programInterface.TotalSetPointLbs, 1 + Convert.ToInt32(Math.Abs(Math.Log10(programInterface.ReferenceCapacity * programInterface.SettleRangeFraction)))) + " lbf";
            // Only UUTs whose name is in UIReadingMeters get a reading line.
            var AvailableUUTs = programInterface.UUTs.Where(x => UIReadingMeters.Contains(x.UUT.Name)).ToList();
            if (AvailableUUTs.Count != 0)
            {
                foreach (var UUT in AvailableUUTs)
                {
                    // Uses the newest entry in SettledLookbackDataQueue. The queue must hold at
                    // least one entry with a reading matching this UUT's description, or ElementAt
                    // or [0] throws.
                    double reading = programInterface.SettledLookbackDataQueue.ElementAt(programInterface.SettledLookbackDataQueue.Count - 1).UUTReadings.Where(x => x.Item1 == UUT.UUTDescription).ToList()[0].Item2;
                    // The reading at capacity is scaled linearly. For example, a reading of 1.0 at
                    // 500 lbf on a 2000 lbf UUT is estimated at 1.0 * 2000 / 500 = 4.0.
                    message += $"\n\n{UUT.UUTDescription} reading: {reading}\n\nEstimated reading at capacity: {reading * programInterface.UUTs.Where(x => x.UUTDescription == UUT.UUTDescription).ToList()[0].Capacity / programInterface.TotalSetPointLbs}\n\n";
                }
            }

            if (MessageBox.Show(message, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                programInterface.ExerciseSafetyPointComplete(true);
            else
                programInterface.ExerciseSafetyPointComplete(false);
        }
        /// <summary>
        /// Hooks each control added to the standards list so a change in its check state reaches
        /// SelectedStandardsChanged. The added control must be a CheckBox, or check is null.
        /// </summary>
        private async void StandardSelectionListChanged(object? sender, ControlEventArgs e)
        {
            CheckBox check = e.Control as CheckBox;
            check.CheckStateChanged += SelectedStandardsChanged;
        }
        /// <summary>
        /// Does the same for the UUT list, routing check-state changes to SelectedUUTsChanged.
        /// </summary>
        private async void UUTSelectionListChanged(object? sender, ControlEventArgs e)
        {
            CheckBox check = e.Control as CheckBox;
            check.CheckStateChanged += SelectedUUTsChanged;
        }


        /// <summary>
        /// Deletes one row of a TableLayoutPanel and closes the gap. Controls in the row are
        /// removed and disposed, and text boxes are also dropped from TextBoxStyles by reference.
        /// Every control below the row moves up one row, then the last row style and one row of
        /// RowCount are removed. For example, removing row 1 of 4 moves rows 2 and 3 to 1 and 2 and
        /// leaves RowCount at 3.
        /// </summary>
        public void RemoveArbitraryTableLayoutRow(TableLayoutPanel panel, int rowIndex)
        {
            //cant remove what doesnt exist
            if (rowIndex >= panel.RowCount)
                return;

            for (int i = 0; i < panel.ColumnCount; i++)
            {
                var control = panel.GetControlFromPosition(i, rowIndex); // this is null sometimes for some reason

                if (control != null)
                {
                    // Only MaterialTextBox2 controls have TextBoxStyles entries to drop.
                    if (control.GetType() == typeof(MaterialTextBox2))
                        TextBoxStyles.RemoveAll(x => x.Item1 == control);
                    panel.Controls.Remove(control);
                    control.Dispose();
                }
            }
            // Shifting runs top-down, so each control moves into the row just freed above it.
            for (int i = rowIndex + 1; i < panel.RowCount; i++)
            {
                for (int j = 0; j < panel.ColumnCount; j++)
                {
                    var control = panel.GetControlFromPosition(j, i);
                    if (control != null)
                    {
                        panel.SetRow(control, i - 1);
                    }
                }
            }
            var lastRow = panel.RowCount - 1;
            // Guards against a panel with fewer row styles than rows.
            if (panel.RowStyles.Count > lastRow)
                panel.RowStyles.RemoveAt(lastRow);
            panel.RowCount -= 1;
        }

        /// <summary>
        /// Opens an empty row at rowIndex + 1 by moving every control below rowIndex down one row.
        /// The new last row is set to AutoSize; RowStyles must already hold at least one entry.
        /// Moving from the bottom up means a control is never found again at its new position and
        /// moved twice. For example, with 3 rows and rowIndex 0, row 2 moves to 3, row 1 moves to
        /// 2, and row 1 is left empty.
        /// </summary>
        public void AddArbitraryTableLayoutRow(TableLayoutPanel panel, int rowIndex)
        {
            panel.RowCount += 1;
            panel.RowStyles[panel.RowStyles.Count - 1].SizeType = SizeType.AutoSize;
            for (int i = panel.RowCount - 1; i > rowIndex; i--)
            {
                for (int j = 0; j < panel.ColumnCount; j++)
                {
                    var control = panel.GetControlFromPosition(j, i);
                    if (control != null)
                    {
                        panel.SetRow(control, i + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Starts a run of the given type. First it checks the controller, machine and reference,
        /// confirms the UUT capacity and asks for the load direction. It then checks the inputs
        /// and, if asked, confirms with the user. Each step can end the method quietly. Only the
        /// start and the awaited run are wrapped in the general catch, whose errors go to
        /// FatalErrorHandle. Validation exceptions such as capacity limits and a canceled tuning
        /// dialog also arrive there as error boxes.
        /// </summary>
        private async Task BeginCalAsync(ProgramInterface.RunType type, bool displayConfirmation = true)
        {
            // Completes synchronously, so everything up to awaiting runTask runs on the caller's
            // thread.
            await Task.CompletedTask;
            if (!CheckControllerMachineAndReference(true))
            {
                return;
            }
            double uutCapLbs;
            try
            {
                // Cancellation from the capacity confirmation arrives as
                // OperationCanceledException and ends the method without an error box.
                uutCapLbs = ConfirmUUTCap(type, displayConfirmation);

                // The load direction is asked only while UUT cell selection is enabled; otherwise
                // Compression keeps its earlier value.
                if (uutCellSelectionTableLayout.Enabled)
                {
                    LoadDirectionInputForm loadDirection = new LoadDirectionInputForm();
                    loadDirection.ShowDialog();
                    if (loadDirection.DialogResult != DialogResult.OK)
                        throw new OperationCanceledException();
                    Compression = loadDirection.Compression;
                }
            }
            catch (OperationCanceledException)
            {
                return;
            }

            if (!CalInputVerify(type))
                return;
            if (displayConfirmation)
                if (!CalRunConfirmationMessage(type))
                    return;
            var UUTList = new List<(string UUT, string Standard, double Capacity)>();

            try
            {
                Task runTask;
                switch (type)
                {
                    case ProgramInterface.RunType.Automated:
                        runTask = StartAutomatedRun();
                        break;
                    case ProgramInterface.RunType.ManualLoadControl:
                        runTask = programInterface.StartRunAsync(type, new List<(double, double)>() { (UnitsHelpers.ConvertUnits(Convert.ToDouble(manualLoadEntry.Text), manualControlUnitSelection.SelectedItem.ToString(), "lbf"), double.PositiveInfinity) }, Compression);
                        break;
                    case ProgramInterface.RunType.Exercising:
                        //the sequence run after exercising must stay within the capacities of the system
                        if (runAfterExerciseCheck.Checked)
                        {
                            // Every point of the follow-on sequence must be at or below the
                            // machine, reference and each UUT capacity. The first point that is
                            // over any of them stops the start.
                            var sequence = GetAutomatedSequence();
                            foreach (var point in sequence)
                            {
                                if (point.Load > programInterface.Machine.Capacity)
                                    throw new ArgumentException("Sequence Max Load Over Machine Capacity");
                                if (point.Load > programInterface.Switchboard.ReferenceCapacity)
                                    throw new ArgumentException("Sequence Max Load Over Reference Cell Capacity");
                                foreach (var UUT in programInterface.UUTs)
                                {
                                    if (point.Load > UUT.Capacity)
                                        throw new ArgumentException("Sequence Max Load Over UUT Capacity");
                                }
                            }
                        }
                        // The hold time entry is read as whole seconds.
                        runTask = programInterface.StartRunAsync(type, uutCapLbs, exerciseSafetyPointCheck.Checked, Convert.ToInt32(exerciseNumEntry.Text), new TimeSpan(0, 0, Convert.ToInt32(exerciseHoldTime.Text)), Compression);
                        break;
                    case ProgramInterface.RunType.ImmediateTuning:
                    case ProgramInterface.RunType.LoadCellTuning:
                    case ProgramInterface.RunType.PressureSensorTuning:
                    {
                        //tuning runs are run with capacity equal to either the machine capacity (design routine)
                        //or with capacity equal to the UUT capacity with reference capacity equal to system capacity(tuning to specific cell/machine combo)
                        double capacity = 0;
                        // LoadCellTuning is limited by the confirmed UUT capacity; the other two
                        // tuning types are limited by the machine capacity.
                        switch (type)
                        {
                            case ProgramInterface.RunType.LoadCellTuning:
                                capacity = uutCapLbs;
                                break;
                            case ProgramInterface.RunType.ImmediateTuning:
                                capacity = programInterface.Machine.Capacity;
                                break;
                            case ProgramInterface.RunType.PressureSensorTuning:
                                capacity = programInterface.Machine.Capacity;
                                break;
                        }
                        // The user may lower the tuning capacity but not raise it above the limit.
                        // For example, entering 12000 on a 10000 lbf machine throws.
                        TuningCapacityEntryForm capacityInput = new TuningCapacityEntryForm(capacity);
                        capacityInput.ShowDialog();
                        if (capacityInput.DialogResult == DialogResult.OK)
                        {
                            if (capacityInput.ReturnValue > capacity)
                                throw new ArgumentException("Capacity for tuning routine cannot exceed capacity of system");
                        }
                        else
                            throw new ArgumentException("Tuning Run Canceled");
                        runTask = programInterface.StartRunAsync(type, capacityInput.ReturnValue, true);
                        break;
                    }
                    default:
                        throw new ArgumentException("Invalid run type");
                }
                // The display is refreshed once after the run starts and once after it finishes.
                UpdateCalDataDisplay(this, new EventArgs());
                await runTask;
                UpdateCalDataDisplay(this, new EventArgs());
            }
            catch (Exception ex)
            {
                FatalErrorHandle(this, new GeneralEventArgs(ex.Message));
            }
        }
        private async Task StartAutomatedRun()
        {
            await programInterface.StartRunAsync(ProgramInterface.RunType.Automated, GetAutomatedSequence(), Compression);
        }

        /// <summary>
        /// Builds the automated sequence from the grid. The first column is the load, converted
        /// from the sequence unit to lbf, and the second is the capacity, used as entered.
        /// double.Parse throws on text that CalInputVerify would have rejected.
        /// </summary>
        private List<(double Load, double Capacity)> GetAutomatedSequence()
        {
            return ConvertDataGridToList(sequenceDisplay).Select(x => (UnitsHelpers.ConvertUnits(double.Parse(x[0]), testSequenceUnitSelection.SelectedItem.ToString(), "lbf"), double.Parse(x[1]))).ToList();
        }

        /// <summary>
        /// Checks the form inputs each run type needs and shows an error box on the first problem.
        /// Automated needs at least one filled row, with every cell parsing as a number. Exercising
        /// needs a count and a hold time, plus the Automated checks if a run follows.
        /// ImmediateTuning needs the editor machine to match the selected machine. Every other type
        /// passes.
        /// </summary>
        private bool CalInputVerify(ProgramInterface.RunType type)
        {
            switch (type)
            {
                case ProgramInterface.RunType.Automated:
                    // With fewer than 2 rows, only the empty new-entry row is present.
                    if (sequenceDisplay.RowCount < 2)
                    {
                        MessageBox.Show("No Loads Entered", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    foreach (DataGridViewRow row in sequenceDisplay.Rows)
                    {
                        //last row is empty by default, as soon as it is used create new row
                        if (row.Index != sequenceDisplay.RowCount - 1)
                        {
                            foreach (DataGridViewCell cell in row.Cells)
                            {
                                if (cell.Value == null || !double.TryParse(cell.Value.ToString(), out double temp))
                                {
                                    MessageBox.Show("Missing Data", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                        }
                    }
                    break;
                case ProgramInterface.RunType.ManualLoadControl:
                    break;
                case ProgramInterface.RunType.Exercising:
                    // Only emptiness is checked here. Numeric parsing happens in the confirmation,
                    // or when BeginCalAsync converts the values.
                    if (exerciseNumEntry.Text == "")
                    {
                        MessageBox.Show("No Exercise Number Entered", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    if (exerciseHoldTime.Text == "")
                    {
                        MessageBox.Show("No Exercise Hold Time Entered", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    if (runAfterExerciseCheck.Checked)
                    {
                        // The follow-on automated sequence must pass its own checks before the
                        // exercise run starts.
                        if (!CalInputVerify(ProgramInterface.RunType.Automated))
                            return false;
                    }

                    break;
                case ProgramInterface.RunType.ImmediateTuning:
                    if (advMachineEditorEntry.SelectedItem.ToString() != machineDisplay.Text)
                    {
                        MessageBox.Show("Selected machine does not match machine in editor.\n\nPlease change selected machine to current machine.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    break;
                case ProgramInterface.RunType.PressureSensorTuning:
                    break;
                default:

                    break;
            }
            return true;
        }



        /// <summary>
        /// Asks the user to confirm a run and returns false on any refusal. Automated lists each
        /// load as typed in the sequence unit. Exercising builds its load list from GetLoadSequence
        /// in DisplayUnit. If an automated run follows, it shows the Automated prompt instead of
        /// that list. The tuning types show one or two warnings, and any other type returns true
        /// without asking.
        /// </summary>
        private bool CalRunConfirmationMessage(ProgramInterface.RunType type)
        {
            var MessageBody = "";
            switch (type)
            {
                case ProgramInterface.RunType.Automated:
                    MessageBody = "The following loads will be applied: \n";
                    var temp = ConvertDataGridToList(sequenceDisplay);
                    foreach (var point in temp.Select(x => x[0]).ToList())
                    {
                        MessageBody += FormatNumber(point) + " " + testSequenceUnitSelection.SelectedItem.ToString() + "\n";
                    }
                    MessageBody += "\n\nContinue?\n\nStandard will be tared";
                    if (MessageBox.Show(MessageBody, "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                        return false;
                    break;
                case ProgramInterface.RunType.ManualLoadControl:
                    // Asks only when data is already recorded and the stop button is disabled. Yes
                    // clears the data before the manual run starts.
                    if (programInterface.CalDataListRaw.Count > 0 && stopButton.Enabled == false)
                    {
                        if (MessageBox.Show("This will clear all previously recorded data.\n\nContinue?\n\nStandard will be tared.", "", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                            clearDataButton_Click(this, new EventArgs());
                        else
                            return false;
                    }
                    break;
                case ProgramInterface.RunType.Exercising:
                    MessageBody = "The following loads will be applied: \n";
                    int tempNum, tempHoldTime;
                    // TryParse guards the count and hold time here; the values then feed the
                    // preview sequence.
                    if (!int.TryParse(exerciseNumEntry.Text, out tempNum) || !int.TryParse(exerciseHoldTime.Text, out tempHoldTime))
                    {
                        MessageBox.Show("Invalid exercise parameter");
                        return false;
                    }
                    var exerciseLoadSequence = programInterface.GetLoadSequence(type, GetUUTCapLbs(), exerciseSafetyPointCheck.Checked, tempNum, new TimeSpan(0, 0, tempHoldTime));

                    foreach (var point in exerciseLoadSequence)
                    {
                        MessageBody += FormatNumber(UnitsHelpers.ConvertUnits(point.Item1, "lbf", DisplayUnit), GetDisplayReadibility(DisplayUnit)) + " " + DisplayUnit + "\n";
                    }
                    if (runAfterExerciseCheck.Checked)
                    {
                        // Only the Automated prompt is shown, and it decides for both runs. That
                        // is why the chained start after exercising skips confirmation.
                        if (!CalRunConfirmationMessage(ProgramInterface.RunType.Automated))
                            return false;
                    }
                    else
                    {
                        MessageBody += "\n\nContinue?\n\nStandard will be tared";
                        if (MessageBox.Show(MessageBody, "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                            return false;
                    }
                    break;
                case ProgramInterface.RunType.ImmediateTuning:
                    // Immediate tuning asks twice, and the run goes ahead only if neither answer
                    // is No.
                    if (MessageBox.Show("This will run a tuning routine that will change default softness values for the \"" + machineDisplay.Text + "\" machine.\n\nYou will prompted to confirm values before overwriting.\n\nContinue?", "Continue?", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                        return false;
                    if (MessageBox.Show("Place a solid block in compression in the machine.\n\nYou will be prompted to confirm or change the capacity for the tuning run before continuing\n\nContinue?\n\nStandard will be tared.", "Continue?", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                        return false;
                    break;
                case ProgramInterface.RunType.LoadCellTuning:
                    MessageBody = "This will run a routine to tune the system to the current load cell.\nYou will be prompted to confirm or change the capacity for the tuning run before continuing\n\nContinue?  The Standard will be tared";
                    if (MessageBox.Show(MessageBody, "", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                        return false;
                    break;
                case ProgramInterface.RunType.PressureSensorTuning:
                    if (MessageBox.Show("This will run a tuning routine that will recalibrate the pressure sensor for the system.\n\nYou will prompted to confirm values before overwriting.\n\nContinue?", "Continue?", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                        return false;
                    // Pressure sensor tuning also needs both prompts accepted before it can run.
                    if (MessageBox.Show("Place a solid block in compression in the machine.\n\nYou will be prompted to confirm or change the capacity for the tuning run before continuing\n\nIt is recommended that the calibration be performed to the capacity of the machine but may be performed lower due to reference capacity restraints etc.\n\nContinue?\n\nStandard will be tared.", "Continue?", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                        return false;
                    break;
                default:
                    break;
            }
            return true;
        }









    }
}
