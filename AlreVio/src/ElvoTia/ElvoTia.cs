/*
 * Holds the state of a MaterialSkin form: its tab pages and controls, a program interface object,
 * a speech synthesizer, a display unit string and constants named for an advanced-mode hash. Three
 * read-only properties chain together to give a reference resolution in pounds, all from the
 * references held by programInterface. ReferenceReadibility takes the smallest readability,
 * DefaultReferenceResolutionLbs scales it by a capacity ratio, and DisplayReferenceResolutionLbs
 * picks either that value or a stored one. The properties keep no cache, so each read recomputes
 * from the interface's current references and settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Speech.Synthesis;
using System.Windows.Forms;
using Utils;
using MaterialSkin.Controls;
using System.Globalization;
using NLog;
using UCMController;
using Parameters;

namespace ElvoTia
{
    public partial class ElvoTia : MaterialForm
    {
        /// <summary>
        /// Pairs each entry text box with a NumberStyles value, so a box can carry its own numeric
        /// parsing style; the list is not initialised here and stays null until assigned.
        /// </summary>
        private List<Tuple<MaterialTextBox2, NumberStyles>> TextBoxStyles;
        /// <summary>
        /// Every derived property below reads through this object, so it must be set before any of
        /// them is read; being readonly, it can only be assigned in a field initialiser or
        /// constructor.
        /// </summary>
        private readonly ProgramInt.ProgramInterface programInterface;

        /// <summary>
        /// Integer constants kept beside the System.Security.Cryptography import; they and the hash
        /// below are fixed at build time, so changing any of them needs a rebuild.
        /// </summary>
        private const int KeySize = 32;
        private const int Iterations = 10000;
        /// <summary>
        /// Stored exactly as written, spaces included; any code that compares against it sees those
        /// spaces as part of the string.
        /// </summary>
        private const string AdvancedModeHash = "10000.pS7 + X2WrFNXiRaDiJYY8WA ==.OuxtAD3ShO2 / 3ZExvL3zMPHVb96uyxsKm0EwMEz1lns=";

        /// <summary>
        /// Readonly, so the synthesizer instance is fixed once the form is constructed.
        /// </summary>
        private readonly SpeechSynthesizer Synth;

        /// <summary>
        /// Unit name kept as plain text; nothing here limits which values it may hold.
        /// </summary>
        private string DisplayUnit;

        /// <summary>
        /// The fields from here down hold the form's controls, named as they appear on the tabs;
        /// most are private, so other classes cannot reach them directly.
        /// </summary>
        private MaterialTabControl tabControl1;
        private TabPage testDetailsPage;
        private TabPage resultsPage;
        private TabPage sequenceBuilderPage;
        private MaterialComboBox sequenceSelection;
        private DataGridView sequenceDisplay;
        private DataGridViewTextBoxColumn loads;
        private DataGridViewTextBoxColumn holdTime;
        private DataGridView resultsDisplay;
        private DataGridView sequenceBuilderEntry;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private FileSystemWatcher fileSystemWatcher1;
        private MaterialButton exportToCSVButton;
        private MaterialButton deleteSequenceButton;
        private TabPage activeTestPage;
        private MaterialButton meterSearchButton;
        private MaterialButton clearDataButton;
        private TabPage advancedPage;
        private MaterialMultiLineTextBox2 debugDisplay;
        private MaterialButton testDataButton;
        private MaterialButton resetButton;
        private MaterialTextBox2 typHoldTimeEntry;
        private MaterialTextBox2 exerciseNumEntry;
        private MaterialTextBox2 exerciseHoldTime;
        private MaterialButton exerciseButton;
        private TabPage settingsPage;
        private MaterialTabControl tabControl4;
        private TabPage advInitializePage;
        private TabPage advMachinePage;
        private MaterialTextBox2 machineDefaultPlungerSoftenssEntry;
        private MaterialTextBox2 machineDefaultPumpSoftnessEntry;
        private MaterialTextBox2 advMachineSerialNum;
        private MaterialComboBox advMachineEditorEntry;
        private MaterialComboBox advMachineCapacityUnitsEntry;
        private MaterialTextBox2 advMachineCapacityEntry;
        private MaterialButton advDeleteMachineButton;
        private MaterialButton advMachineSaveButton;
        private MaterialComboBox advJackSizeEntry;
        private TabPage advStatusPage;
        private MaterialTextBox2 machineDefaultValveSoftnessEntry;
        private MaterialTextBox2 machineDefaultValveBurstSoftnessEntry;
        private MaterialButton tuningRoutineButton;
        private MaterialLabel runEndingLabel;
        private MaterialLabel exercisingLabel;
        /// <summary>
        /// Unlike the other controls these two text boxes are public, so code outside the form can
        /// read or write them.
        /// </summary>
        public MaterialTextBox2 refCellDisplay;
        public MaterialTextBox2 machineDisplay;
        private MaterialButton pressureSensorCalButton;
        private SaveFileDialog saveFileDialog1;
        private ErrorProvider errorProvider1;
        private MaterialCard SequenceDetailsCard;
        private MaterialLabel SequenceDetailsLabel;
        private MaterialCard ExerciseSettingsCard;
        private MaterialLabel ExerciseSettingsLabel;
        private MaterialCard materialCard9;
        private MaterialTabSelector materialTabSelector2;
        private MaterialCard materialCard10;
        private TableLayoutPanel tableLayoutPanel1;
        private TabPage refCellEditorPage;
        private MaterialCard materialCard8;
        private DataGridView referenceCoefficientEntry;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private MaterialLabel CoefficientsLabel;
        private MaterialTextBox2 refCellSerialNumEntry;
        private MaterialComboBox referenceCellEditorSelection;
        private MaterialButton saveReferenceButton;
        private MaterialComboBox refCellCapacityUnitsEntry;
        private MaterialTextBox2 refCellCapacityEntry;
        private TabPage machineEditorPage;
        private MaterialTextBox2 machineSerialNumEntry;
        private MaterialComboBox machineEditorSelection;
        private MaterialComboBox machineCapUnitEntry;
        private MaterialTextBox2 machineCapEntry;
        private MaterialButton deleteMachineButton;
        private MaterialButton saveMachineButton;
        private MaterialComboBox machineJackSizeEntry;
        private MaterialCard materialCard7;
        private MaterialButton newSequenceButton;
        private MaterialButton newMachineButton;
        private MaterialButton newReferenceButton;
        private TableLayoutPanel tableLayoutPanel2;
        private MaterialButton deleteReferenceButton;
        private TableLayoutPanel tableLayoutPanel3;
        private TabPage loadCellSelectionPage;
        private MaterialCheckedListBox meterSearchSelectionList;
        private MaterialLabel meterSearchLabel;
        private TableLayoutPanel loadCellSearchTableLayout;
        private MaterialCheckbox materialCheckbox1;
        private MaterialLabel standardSelectionLabel;
        private MaterialLabel UUTSelectionLabel;
        private MaterialCheckedListBox standardSelectionList;
        private MaterialCheckedListBox UUTSelectionList;
        private TableLayoutPanel standardCellSelectionTableLayout;
        private MaterialButton standardMeterApplyButton;
        private MaterialButton UUTMeterApplyButton;
        private TableLayoutPanel uutCellSelectionTableLayout;
        private TableLayoutPanel tableLayoutPanel5;
        private MaterialCard materialCard1;
        private DataGridView activeTestDisplay;
        private MaterialCard ManualControlCard;
        private MaterialButton takeReadingButton;
        private MaterialButton manualControlButton;
        private MaterialTextBox2 manualLoadEntry;
        private MaterialLabel ManualControlLabel;
        private MaterialButton stopButton;
        private MaterialTextBox2 overshootDisplay;
        private MaterialTextBox2 stepTimeDisplay;
        private MaterialCard materialCard11;
        private TableLayoutPanel tableLayoutPanel6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private TableLayoutPanel tableLayoutPanel7;
        private MaterialComboBox sequenceBuilderNameEntry;
        private MaterialButton saveSequenceButton;
        private MaterialTextBox2 numberAverageReadingsEntry;
        private MaterialCard materialCard6;
        private MaterialButton supPassChangeButton;
        private MaterialButton supLockButton;
        private MaterialTextBox2 newSupPasswordInput;
        private MaterialLabel SupervisorPasswordLabel;
        private MaterialButton supUnlockButton;
        private MaterialTextBox2 currentSupPassInput;
        private MaterialComboBox machineSelection;
        private MaterialTextBox2 allowableOvershootEntry;
        private MaterialButton settingsPageParameterSetButton;
        private MaterialTextBox2 settleRangeEntry;
        private MaterialCheckbox runAfterExerciseCheck;
        private TableLayoutPanel tableLayoutPanel8;
        private MaterialCheckbox exerciseSafetyPointCheck;
        private MaterialCheckbox reachSetPointForReadingCheckBox;
        private PictureBox pictureBox1;
        private TableLayoutPanel settingsPageLayout;
        private MaterialTextBox2 pressureBuildTimeoutEntry;
        private MaterialButton exportSimpleToCSVButton;
        private Label currentTabDisplay;
        private TableLayoutPanel tableLayoutPanel10;
        private MaterialTextBox2 setPointDisplay;
        private MaterialTextBox2 refReadingDisplay;
        private DataGridView simpleResultsDisplay;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private TableLayoutPanel tableLayoutPanel11;
        private MaterialLabel materialLabel1;
        private MaterialLabel materialLabel2;
        private MaterialButton exportToSyreviaTemplate;
        private MaterialTextBox2 settleReadingRangeEntry;
        private MaterialButton exportToTemplateButton;
        private OpenFileDialog openFileDialog1;
        private MaterialComboBox defaultUnitSelection;
        private MaterialComboBox displayUnitSelection;
        private MaterialComboBox sequenceUnitSelection;
        /// <summary>
        /// Declared for work run off the UI thread; any control it touches must still be updated on
        /// the UI thread, as Windows Forms requires.
        /// </summary>
        private BackgroundWorker backgroundWorker1;
        private TableLayoutPanel tableLayoutPanel12;
        private MaterialComboBox manualControlUnitSelection;
        private MaterialComboBox testSequenceUnitSelection;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private MaterialLabel loadDisplayLabel;
        private MaterialLabel setPointForceDisplay;
        private MaterialLabel loadDisplay;
        private MaterialLabel setPointForceDisplayLabel;
        private Label divider;
        private MaterialLabel offsetLabel;
        private MaterialLabel offsetDisplay;
        private TableLayoutPanel tableLayoutPanel4;
        private MaterialButton startButton;
        private MaterialTextBox2 allowableOverloadEntry;
        private MaterialButton temporaryTuningButton;
        private MaterialButton tareStandardButtong;
        private TableLayoutPanel tableLayoutPanel13;
        private TableLayoutPanel tableLayoutPanel14;
        private MaterialComboBox referenceFilterSelection;
        private MaterialComboBox materialComboBox2;
        private MaterialComboBox referenceZeroCorrectionSelection;
        private MaterialTextBox referenceDisplayResolutionEntry;
        private MaterialCheckbox defaultReferenceResolutionSeelction;
        private MaterialCheckbox UUTLoadCorrectionSelection;
        private MaterialLabel safetyMessage;
        private MaterialTextBox2 pumpMinOnTimeEntry;
        private MaterialTextBox2 overshootTampdownEntry;
        private MaterialButton bumpButton;
        private TableLayoutPanel manualControlPanel;
        private MaterialButton bumpDownButton;
        private MaterialSlider bumpSlider;
        /// <summary>
        /// Holds the shutdown request message and its yes and no buttons as a group.
        /// </summary>
        private TableLayoutPanel shutDownRequestPanel;
        private Label shutdownRequestMessage;
        private MaterialButton shutdownYesButton;
        private MaterialButton shutdownNoButton;
        private TableLayoutPanel tableLayoutPanel15;
        private MaterialButton arrowKeyEnableButton;
        private MaterialCheckbox enableManualControlsCheckBox;
        private TableLayoutPanel uutReadingPanel;
        private MaterialCheckbox autoTareUUTsCheckBox;

        /// <summary>
        /// Takes the minimum Readability over Item1 of every reference. For readabilities 0.0002
        /// and 0.0001 it yields 0.0001. Enumerable.Min throws InvalidOperationException on an empty
        /// list, so this must only be read when at least one reference exists.
        /// </summary>
        double ReferenceReadibility => programInterface.References.Select(x => x.Item1.Readability).ToList().Min();

        /// <summary>
        /// With no references it returns 1 and never evaluates ReferenceReadibility, which avoids
        /// Min on an empty list. Otherwise it divides the summed capacities by the summed
        /// ConvertToMVV values, then multiplies by the smallest readability, working left to right.
        /// For capacities 10000 and 5000 that convert to 2 and 2, it gives 15000 / 4 = 3750, and
        /// 3750 × 0.0001 = 0.375. If the converted values sum to zero, double division gives
        /// infinity or NaN instead of throwing.
        /// </summary>
        double DefaultReferenceResolutionLbs => programInterface.References.Count > 0 ? programInterface.References.Select(x => x.Item2.Capacity).Sum()
                                                                                             / programInterface.References.Select(x => ParameterCalculations.ConvertToMVV(x.Item2.Capacity, x.Item2)).Sum() 
                                                                                             * ReferenceReadibility : 1;

        /// <summary>
        /// When UseDefaultRefResolution is true it returns the computed default above, which
        /// changes whenever the references change. When false it returns the stored
        /// ReferenceDisplayResolutionLbs unchanged, so the references are not consulted and an
        /// empty list raises no error.
        /// </summary>
        double DisplayReferenceResolutionLbs => programInterface.UseDefaultRefResolution ? DefaultReferenceResolutionLbs
                                                                                           : programInterface.ReferenceDisplayResolutionLbs;
    }
}
