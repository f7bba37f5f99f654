/*
 * Code for the main form: number formatting, gating of the run and manual controls on controller,
 * machine and reference configuration, confirm-then-run of backend tasks, calibration data export,
 * PDF certificate import, display-unit changes and manual stepper bumping. The export handlers
 * read the corrected and raw calibration lists from programInterface in parallel, indexed as UUT,
 * then run, then force point. Those handlers convert loads from lbf into DisplayUnit before
 * writing them. CheckControllerMachineAndReference is the single place that enables or disables
 * the start, tuning, exercise and manual control widgets, so any new configuration-dependent
 * control belongs there.
 */
using System;
using System.Windows.Forms;
using ProgramInt;
using System.IO;
using System.Text.RegularExpressions;
using Utilities;
using static ProgramInt.ProgramInterface;
using static CertificateImporting.PDFExtractor;
using CertificateImporting;
using UCMController;
using Timer = System.Windows.Forms.Timer;
using ControlSystem;
using System.Collections.Generic;
using System.Threading.Tasks;
using MaterialSkin.Controls;
using DataExporter;
using System.Globalization;
using System.Linq;
using MaterialSkin;
using static SpreadsheetFunctions.SpreadsheetHelpers;
using System.Security.Cryptography;
using SpreadsheetFunctions;
using System.Runtime.InteropServices;

namespace ElvoTia
{
    public partial class ElvoTia : MaterialForm
    {
        #region Number Editing Tools

        /// <summary>
        /// Formats a number with a certain resolution and uncertainty
        /// </summary>
        /// <param name="input">Input Value to format</param>
        /// <param name="readibility">Resulution of displayed number</param>
        /// <param name="addOneDecimal">Adds one decimal to account for uncertainty</param>
        /// <param name="roundNumber">Rounds number to nearest resolution</param>
        /// <exception cref="ArgumentException"></exception>

        private string FormatNumber(object input, double? readibility = null, bool? addOneDecimal = null, bool roundNumber = false)
        {
            // An empty string returns an empty result before any parsing or resolution detection
            // happens.
            if (input is string && input == "") { return ""; }
            // Only a double or a string that parses with NumberStyles.Any in the invariant culture
            // is accepted; an int, any other boxed type, or null all fail the TryParse and throw
            // ArgumentException.
            if (input is not double && !double.TryParse(input as string, NumberStyles.Any, CultureInfo.InvariantCulture, out _)) throw new ArgumentException("Not a number");
            double inputValue;
            if (input is string)
                inputValue = double.Parse(input as string, NumberStyles.Any, CultureInfo.InvariantCulture);
            else
                inputValue = Convert.ToDouble(input);
            string numberFormat;

            // The string form goes through WhiteSpace.Replace with an empty replacement before its
            // digits are counted below; the numeric value was already parsed above.
            if (input.GetType() == typeof(string))
            {
                input = WhiteSpace.Replace(input.ToString(), "");
            }

            //Determine Readibility
            if (null == readibility)
            {
                // With no resolution given, a string input takes its resolution from its own
                // decimal digits, while a double input always gets a resolution of 1 and is shown
                // with no decimals.
                if (input is string)
                {

                    string outputString = input.ToString();
                    if (outputString.Contains('.'))
                    {
                        string[] inputStringSplit = outputString.Split('.');
                        // The decimal part is cut at its first letter so exponent digits are not
                        // counted, e.g. "1.5E-3" gives decimal part "5" and a resolution of 0.1.
                        string inputStringDecPart = inputStringSplit[1];
                        if (outputString.Any(x => char.IsLetter(x)))
                            inputStringDecPart = inputStringSplit[1].Split(inputStringSplit[1].First(x => char.IsLetter(x)))[0];
                        // One step in the last written digit, e.g. "12.340" has three decimals and
                        // gives 0.001.
                        readibility = Math.Pow(10, -inputStringDecPart.Length);
                    }
                    else
                        readibility = 1;
                    double resolution = readibility.Value;
                    if (outputString.Contains('E'))
                    {
                        // A negative exponent scales the resolution down to match, e.g. "1.5E-3"
                        // gives 0.1 * 10^-3 = 1e-4; a positive exponent leaves it unchanged.
                        int exponentValue = int.Parse(outputString.Split('E')[1]);
                        resolution = exponentValue > 0 ? resolution : resolution * Math.Pow(10, exponentValue);
                    }
                    readibility = resolution;
                }
                else
                {
                    readibility = 1;
                }
            }

            //Round number to resolution
            if (roundNumber) inputValue = Math.Round(inputValue / readibility.Value) * readibility.Value;

            //Add an extra decimal point to account for uncertianty
            int numberOfDecimals = (int)(readibility >= 1 ? 0 : Math.Ceiling(-Math.Log10(readibility.Value)) + ((addOneDecimal.HasValue && addOneDecimal.Value) ? 1 : 0));
            numberFormat = "N" + numberOfDecimals;

            // The "N" format writes group separators as well as the fixed decimal count, using the
            // NumberStyle format provider.
            return inputValue.ToString(numberFormat, NumberStyle);
        }
        #endregion
        private void ConfirmMachineAndReferenceOnStartup(object sender, EventArgs e)
        {
            // Answering anything but Yes blanks both display boxes and re-runs the configuration
            // check silently, so the buttons follow the real programInterface state.
            if ((MessageBox.Show("Following Parameters Loaded: \n\nMachine: " + machineDisplay.Text + "\nReference Cell: " + refCellDisplay.Text + "\n\n Correct?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) != DialogResult.Yes)
            {
                machineDisplay.Text = "";
                refCellDisplay.Text = "";
                CheckControllerMachineAndReference(false);
            }
        }
        /// <summary>
        /// Displays messagebox if machine and reference not set
        /// </summary>
        private bool CheckControllerMachineAndReference(bool displayMessage)
        {
            string message;
            bool deviceConfigured;
            // Checks run in priority order and only the first failing reason is reported, e.g. a
            // missing controller hides a missing machine or reference.
            if (programInterface.NullController)
            {
                message = "No Controller";
                deviceConfigured = false;
            }
            else if (programInterface.Machine == null)
            {
                message = "No Machine Selected";
                deviceConfigured = false;
            }
            else if (programInterface.References.Count == 0)
            {
                message = "No Reference Cell Selected";
                deviceConfigured = false;
            }
            else
            {
                message = "";
                deviceConfigured = true;
            }
            // The error box is optional, but the four controls below are updated on every call,
            // whether or not a message is shown.
            if (displayMessage && !deviceConfigured) MessageBox.Show(message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            tuningRoutineButton.Enabled = deviceConfigured;
            startButton.Enabled = deviceConfigured;
            exerciseButton.Enabled = deviceConfigured;
            ManualControlCard.Enabled = deviceConfigured;
            return deviceConfigured;
        }

        /// <summary>
        /// Creates and runs a confirm dialog and then runs the backend task
        /// </summary>
        /// <param name="task">Task to run on backend</param>
        /// <param name="confirmMessage">Message to confirm task</param>
        /// <param name="finishMessage">Message to display when finished</param>
        private bool ConfirmTask(Task task, string confirmMessage, string finishMessage)
        {
            // Declining returns false without starting the task.
            if ((MessageBox.Show(confirmMessage, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) == DialogResult.Yes)
            {
                try
                {
                    // The task must not have been started yet, since RunSynchronously throws for a
                    // task that is already running or finished; it runs on the calling UI thread,
                    // so the form blocks until it completes.
                    task.RunSynchronously();
                    task.Wait();
                }
                catch (Exception e)
                {
                    // Wait wraps a task failure in an AggregateException; rethrowing its inner
                    // exception lets callers catch the task's own exception type, and the finish
                    // message is then skipped.
                    throw e.InnerException;
                }
                MessageBox.Show(finishMessage);
                return true;
            }
            else return false;
        }
        private void exportToCSVButton_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The extension check is case-sensitive, so a name ending in ".CSV" is rejected
                // before anything is written.
                if (!saveFileDialog1.FileName.EndsWith(".csv"))
                {
                    MessageBox.Show("Invalid File", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                try
                {
                    programInterface.SaveCalDataToCSV(saveFileDialog1.FileName, DisplayUnit);
                    MessageBox.Show("Export Complete");
                }
                catch (AccessViolationException exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (ArgumentException exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }
        private void SpeakAsync(string message)
        {
            // Speech is only attempted on Windows; on other platforms the message is silently
            // dropped.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) Synth.SpeakAsync(message);
        }
        private void FileNameValidate(object sender, KeyPressEventArgs e)
        {
            // Control keys such as Backspace always pass; invalid file-name characters and '.' are
            // swallowed by setting Handled, so they never reach the text box.
            if ((!char.IsControl(e.KeyChar)) && (Path.GetInvalidFileNameChars().Contains(e.KeyChar) || e.KeyChar == '.'))
            {
                // The message starts with '.' and then appends every character from
                // GetInvalidFileNameChars.
                var prohibitedError = "Cannot contain any of the following characters: \n .";

                foreach (char prohibited in Path.GetInvalidFileNameChars())
                {
                    prohibitedError += prohibited;
                }
                errorProvider1.SetError(sender as Control, prohibitedError);
                e.Handled = true;
            }
            else
            {
                // Any accepted key clears every error on errorProvider1, not only the one on this
                // control.
                errorProvider1.Clear();
            }
        }
        private void materialButton1_Click(object sender, EventArgs e)
        {
            // Passes null to TareUUTs, the same call tareUUTButton_Click makes.
            programInterface.TareUUTs(null);
        }
        private void exportSimpleToCSVButton_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!saveFileDialog1.FileName.EndsWith(".csv"))
                {
                    MessageBox.Show("Invalid File", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                try
                {
                    programInterface.SaveSimpleCalDataToCSV(saveFileDialog1.FileName, DisplayUnit);
                    MessageBox.Show("Export Complete");
                }
                catch (AccessViolationException exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (ArgumentException exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Builds per-UUT arrays for DataExporterForm from the corrected readings, with the raw UUT
        /// readings beside them.
        /// </summary>
        private void exportToSyreviaTemplate_Click(object sender, EventArgs e)
        {
            Logger.Trace("Export to syrevia template clicked");
            var refCoeff = new List<double[][]>();
            var UUTReadingsRef = new List<double[][]>();
            var UUTNames = new List<string>();

            List<List<List<CalData>>> calDataCorrected;

            // The raw list is indexed [uut][run].Item3[force] in step with the corrected list, so
            // both must hold the same UUTs, runs and force points in the same order.
            var UUTNamesAndReadings = programInterface.CalDataListRaw;
            calDataCorrected = programInterface.CalDataListReferenceAndUUTReadingsCorrected;
            for (int i = 0; i < calDataCorrected.Count; i++)
            {
                // UUT names come from programInterface.UUTs by position, so that list must line up
                // with the calibration data lists.
                UUTNames.Add(programInterface.UUTs[i].Item1);
                // The force count comes from run 0, so every later run needs at least as many
                // force points and every UUT at least one run, otherwise the list indexing throws.
                var referenceCoefficients = new double[calDataCorrected[i][0].Count][];
                var UUTDataRef = new double[calDataCorrected[i][0].Count][];
                for (int force = 0; force < referenceCoefficients.Length; force++)
                {
                    // Each row is [target, run1, ..., runN], e.g. two runs give [target load in
                    // DisplayUnit, corrected reading 1, corrected reading 2].
                    referenceCoefficients[force] = new double[calDataCorrected[i].Count + 1];
                    referenceCoefficients[force][0] = Helpers.UnitsHelpers.ConvertUnits(calDataCorrected[i][0][force].TargetLoadApplied, "lbf", DisplayUnit);
                    // Each row holds pairs per run, e.g. two runs give [actual load 1, raw reading
                    // 1, actual load 2, raw reading 2], with loads converted from lbf.
                    UUTDataRef[force] = new double[calDataCorrected[i].Count * 2];
                    for (int run = 1; run < calDataCorrected[i].Count + 1; run++)
                    {
                        referenceCoefficients[force][run] = Convert.ToDouble(calDataCorrected[i][run - 1][force].Reading);
                        UUTDataRef[force][2 * (run - 1)] = Helpers.UnitsHelpers.ConvertUnits(calDataCorrected[i][run - 1][force].ActualLoadApplied, "lbf", DisplayUnit);
                        UUTDataRef[force][(2 * (run - 1)) + 1] = Convert.ToDouble(UUTNamesAndReadings[i][run - 1].Item3[force].Reading);
                    }
                }
                refCoeff.Add(referenceCoefficients);
                UUTReadingsRef.Add(UUTDataRef);
            }
            // Templates are looked up in a "Templates" folder under ConfigReaderWriter.fileDir.
            DataExporterForm templateExport = new DataExporterForm(refCoeff, UUTNames, Path.Combine(ConfigReaderWriter.fileDir, "Templates"), true, UUTReadingsRef);
            templateExport.ShowDialog();
        }
        private void exportToTemplateButton_Click(object sender, EventArgs e)
        {
            Logger.Trace("Export to template clicked");
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The sheet names of the chosen workbook feed the TemplateExport dialog; nothing
                // is written unless that dialog returns OK.
                var sheets = GetSheetNames(openFileDialog1.FileName);
                TemplateExport templateExport = new TemplateExport(sheets);
                if (templateExport.ShowDialog() == DialogResult.OK)
                {
                    // The form is disabled during the write, and the outer finally re-enables it
                    // even if an exception other than the two caught ones escapes.
                    Enabled = false;
                    try
                    {
                        try
                        {
                            var CSVData = new List<List<string>>();

                            var calDataCorrected = new List<List<List<CalData>>>();
                            calDataCorrected = programInterface.CalDataListReferenceAndUUTReadingsCorrected;
                            // Row 0 is the header row, and rows 1..n hold one force point each.
                            var refHeader = "Target Load Applied (" + DisplayUnit + ")";
                            CSVData.Add(new List<string>() { refHeader });
                            // The run count comes from the first UUT, and columns are grouped run
                            // by run, then UUT by UUT, e.g. 2 UUTs and 2 runs give the load column
                            // plus 8 reading columns.
                            for (int dataSet = 0; dataSet < calDataCorrected[0].Count; dataSet++)
                            {
                                for (int uut = 0; uut < calDataCorrected.Count; uut++)
                                {
                                    CSVData[0].Add($"{programInterface.UUTs[uut].Item1} Reading Run, {dataSet + 1}");
                                    CSVData[0].Add($"{programInterface.UUTs[uut].Item1} Reading (corrected to target load), Run {dataSet + 1} ");
                                    for (int force = 0; force < calDataCorrected[uut][dataSet].Count; force++)
                                    {
                                        // A force row is created the first time that force index
                                        // is reached, and its load cell always comes from UUT 0
                                        // run 0, so all UUTs share the first UUT's target loads.
                                        if (CSVData.Count < force + 2)
                                            CSVData.Add(new List<string>() { Helpers.UnitsHelpers.ConvertUnits(calDataCorrected[0][0][force].TargetLoadApplied, "lbf", DisplayUnit).ToString() });
                                        CSVData[force + 1].Add(programInterface.CalDataListRaw[uut][dataSet].Item3[force].Reading.ToString());
                                        CSVData[force + 1].Add(calDataCorrected[uut][dataSet][force].Reading.ToString());
                                    }
                                }
                            }
                            // The table is written into the chosen workbook at the (Column, Row)
                            // position from the dialog, along with its Response.
                            SpreadsheetHelpers.WriteToSpreadsheet(CSVData, openFileDialog1.FileName, templateExport.Response, (templateExport.Column, templateExport.Row));
                            MessageBox.Show("Exported Successfully", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        catch (AccessViolationException exp)
                        {
                            MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        catch (ArgumentException exp)
                        {
                            MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    finally
                    {
                        Enabled = true;
                    }
                }
            }
        }
        private void referenceCoefficientEntry_DragDrop(object sender, DragEventArgs e)
        {
            // Only file-list drops are handled; any other payload gives null and nothing happens.
            var data = e.Data.GetData(DataFormats.FileDrop);
            var theFiles = data as string[];
            if (theFiles != null)
                if (theFiles.Length > 1)
                    MessageBox.Show("Only one certificate can be loaded at a time");
                else ExtractPDF(theFiles[0]);
        }

        private async Task ExtractPDF(string pdfFilePath)
        {
            Enabled = false;
            try
            {
                // The parsed tuple supplies the units in Item2 and the two coefficient sets in
                // Item3 and Item4, each converted element by element to double.
                var coefficientData = await ParsePDF(pdfFilePath);
                enterRefCellEditorData(coefficientData.Item3.Select(x => Convert.ToDouble(x)).ToArray(), coefficientData.Item4.Select(x => Convert.ToDouble(x)).ToArray(), coefficientData.Item2.ToString());
            }
            catch (PDFExtractionException e)
            {
                // Only PDFExtractionException is shown to the user; Enabled is restored in every
                // case by the finally.
                MessageBox.Show("PDF Extraction Error: " + e.Message);
            }
            finally
            {
                Enabled = true;
            }
        }
        private void enterRefCellEditorData(double[] aCoefficients, double[] bCoefficients, string units)
        {
            enterReferenceCellCoeffGrid(aCoefficients, bCoefficients);
            refCellCapacityUnitsEntry.SelectedItem = units;
        }
        private void controlDragEnter(object sender, DragEventArgs e)
        {
            // Every drag over the control is offered as a copy, whatever its data; the drop
            // handler does the filtering.
            e.Effect = DragDropEffects.Copy;
        }
        private void unitSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // DisplayUnit is assigned first, so the display refreshes, the hint rewrite and the
            // resolution handler that follow all run after the new unit is in place.
            DisplayUnit = displayUnitSelection.SelectedItem.ToString();
            UpdateDisplays(this, new EventArgs());
            UpdateCalDataDisplay(this, new EventArgs());
            referenceDisplayResolutionEntry.Hint = ReplaceUnitsInString(referenceDisplayResolutionEntry.Hint, DisplayUnit);
            defaultReferenceResolutionSeelction_CheckStateChanged(sender, e);
        }
        private void sequenceUnitSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            sequenceBuilderEntry.Columns[0].HeaderText = ReplaceUnitsInString(sequenceBuilderEntry.Columns[0].HeaderText, sequenceUnitSelection.SelectedItem.ToString());
        }
        private double GetDisplayReadibility(string units)
        {
            // The sign of the stored lbf resolution is dropped before conversion, so the result is
            // never negative.
            return Helpers.UnitsHelpers.ConvertUnits(Math.Abs(DisplayReferenceResolutionLbs), "lbf", units);
        }
        private string ReplaceUnitsInString(string input, string units)
        {
            try
            {
                // Replaces every parenthesised run of word characters, including "()", e.g.
                // "Resolution (lbf)" with kN becomes "Resolution (kN)"; "(kN/m)" is left alone
                // because '/' is not a word character.
                return Regex.Replace(input, @"\(\w*\)", $@"({units})");
            }
            catch (Exception)
            {
                // On any failure, such as a null input, the text comes back unchanged instead of
                // throwing.
                return input;
            }
        }
        private void tareUUTButton_Click(object sender, EventArgs e)
        {
            programInterface.TareUUTs(null);
        }
        private void bumpButton_Click(object sender, EventArgs e)
        {
            Logger.Trace("Bump Button Pressed");
            // The step is the slider value times 2e-7, e.g. 50 gives -1e-5; bump up sends a
            // negative value and bump down a positive one.
            programInterface.StopAutoControlAndMoveStepper(-bumpSlider.Value * 2e-7);
        }

        private void bumpDownButton_Click(object sender, EventArgs e)
        {
            Logger.Trace("Bump Down Button Pressed");
            programInterface.StopAutoControlAndMoveStepper(bumpSlider.Value * 2e-7);
        }

        private void shutdownNoButton_Click(object sender, EventArgs e)
        {
            shutDownRequestPanel.Visible = false;
        }

        private void shutdownYesButton_Click(object sender, EventArgs e)
        {
            // Yes runs the stop button's handler before hiding the request panel.
            stopButton_Click(sender, EventArgs.Empty);
            shutDownRequestPanel.Visible = false;
        }

        private void arrowKeyEnableButton_Click(object sender, EventArgs e)
        {
            // Focusing the slider routes arrow keys to bumpSlider_KeyDown; the blank button text
            // marks arrow-key control as active until bumpSlider_Leave restores it.
            bumpSlider.Focus();
            arrowKeyEnableButton.Text = "";
        }

        private void bumpSlider_MouseUp(object sender, MouseEventArgs e)
        {
            bumpSlider.Focus();
            arrowKeyEnableButton.Text = "";
        }

        private void bumpSlider_KeyDown(object sender, KeyEventArgs e)
        {
            // Up and Down bump the stepper and Left and Right change the step size by one slider
            // unit; any other key returns without being marked handled.
            if (e.KeyCode == Keys.Up)
                bumpButton_Click(sender,e);
            else if (e.KeyCode == Keys.Down)
                bumpDownButton_Click(sender, e);
            else if (e.KeyCode == Keys.Left)
                bumpSlider.Value--;
            else if (e.KeyCode == Keys.Right)
                bumpSlider.Value++;
            else return;
            bumpSlider.Focus();
            arrowKeyEnableButton.Text = "";
            e.Handled = true;
        }

        private void bumpSlider_Leave(object sender, EventArgs e)
        {
            arrowKeyEnableButton.Text = "Enable Arrow Keys";
        }

        private void allowableOverloadEntry_Leave(object sender, EventArgs e)
        {
            try
            {
                // The first number-like match is used, e.g. "150 %" gives 150; no match gives an
                // empty string, whose conversion throws FormatException and lands in the catch.
                double allowableOverloadInput = Convert.ToDouble(Regex.Match(allowableOverloadEntry.Text, @"[-]?\d*\.*\d+").ToString());
                // Values under 100 % are rejected the same way as unparsable text.
                if (allowableOverloadInput < 100) throw new FormatException();
                // Stored as a ratio, e.g. 150 becomes 1.5.
                programInterface.UutSafeOverload = allowableOverloadInput/100.0;
                errorProvider1.Clear();
            }
            catch (FormatException)
            {
                errorProvider1.SetError(allowableOverloadEntry, "Invalid Entry");
                MessageBox.Show("Invalid Entry.  Must be a number 100 or greater.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }
            // Always rewritten from the stored value, so rejected input reverts the box, e.g. 1.5
            // shows "150%" with no decimals because the resolution is 1.
            allowableOverloadEntry.Text = FormatNumber(programInterface.UutSafeOverload * 100, 1) + "%";
        }

        private void testDataButton_Click(object sender, EventArgs e)
        {
            programInterface.TestData();
        }

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are only disposed on an explicit dispose, not from a finaliser.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
