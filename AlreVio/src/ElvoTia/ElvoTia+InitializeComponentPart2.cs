using HCS.Resources;
using MaterialSkin.Controls;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace ElvoTia
{
    public partial class ElvoTia : MaterialForm
    {
#pragma warning disable IDE1006 // Naming Styles

        /// <summary>
        ///  Method for initializing the second group of graphical components. DO NOT MODIFY.
        /// </summary>
        private void InitializeComponentPart2()
        {
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            // typHoldTimeEntry
            // 
            this.typHoldTimeEntry.Margin = new Padding(4, 3, 4, 3);
            this.typHoldTimeEntry.MaxLength = 32767;
            this.typHoldTimeEntry.MouseState = MaterialSkin.MouseState.OUT;
            this.typHoldTimeEntry.Name = "typHoldTimeEntry";
            this.typHoldTimeEntry.PasswordChar = '\0';
            this.typHoldTimeEntry.PrefixSuffixText = null;
            this.typHoldTimeEntry.ReadOnly = false;
            this.typHoldTimeEntry.RightToLeft = RightToLeft.No;
            this.typHoldTimeEntry.SelectedText = "";
            this.typHoldTimeEntry.SelectionLength = 0;
            this.typHoldTimeEntry.SelectionStart = 0;
            this.typHoldTimeEntry.ShortcutsEnabled = true;
            this.typHoldTimeEntry.Size = new Size(440, 48);
            this.typHoldTimeEntry.TabIndex = 10;
            this.typHoldTimeEntry.TabStop = false;
            this.typHoldTimeEntry.TextAlign = HorizontalAlignment.Left;
            this.typHoldTimeEntry.TrailingIcon = null;
            this.typHoldTimeEntry.UseSystemPasswordChar = false;
            this.typHoldTimeEntry.TextChanged += typHoldTimeEntry_TextChanged;
            // 
            // testSequenceUnitSelection
            // 
            this.testSequenceUnitSelection.AutoResize = false;
            this.testSequenceUnitSelection.BackColor = Color.FromArgb(255, 255, 255);
            this.testSequenceUnitSelection.Depth = 0;
            this.testSequenceUnitSelection.Dock = DockStyle.Fill;
            this.testSequenceUnitSelection.DrawMode = DrawMode.OwnerDrawVariable;
            this.testSequenceUnitSelection.DropDownHeight = 174;
            this.testSequenceUnitSelection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.testSequenceUnitSelection.DropDownWidth = 121;
            this.testSequenceUnitSelection.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.testSequenceUnitSelection.ForeColor = Color.FromArgb(222, 0, 0, 0);
            this.testSequenceUnitSelection.FormattingEnabled = true;
            this.testSequenceUnitSelection.Hint = "Units";
            this.testSequenceUnitSelection.IntegralHeight = false;
            this.testSequenceUnitSelection.ItemHeight = 43;
            this.testSequenceUnitSelection.Location = new Point(326, 23);
            this.testSequenceUnitSelection.MaxDropDownItems = 4;
            this.testSequenceUnitSelection.MouseState = MaterialSkin.MouseState.OUT;
            this.testSequenceUnitSelection.Name = "testSequenceUnitSelection";
            this.testSequenceUnitSelection.Size = new Size(119, 49);
            this.testSequenceUnitSelection.StartIndex = 0;
            this.testSequenceUnitSelection.TabIndex = 11;
            this.testSequenceUnitSelection.SelectedIndexChanged += testSequenceUnitSelection_SelectedIndexChanged;
            // 
            // sequenceDisplay
            // 
            this.sequenceDisplay.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = Color.White;
            dataGridViewCellStyle4.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.sequenceDisplay.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.sequenceDisplay.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.sequenceDisplay.Columns.AddRange(new DataGridViewColumn[] { loads, holdTime });
            this.tableLayoutPanel13.SetColumnSpan(this.sequenceDisplay, 2);
            this.sequenceDisplay.Dock = DockStyle.Fill;
            this.sequenceDisplay.EnableHeadersVisualStyles = false;
            this.sequenceDisplay.Location = new Point(4, 73);
            this.sequenceDisplay.Margin = new Padding(4, 3, 4, 3);
            this.sequenceDisplay.Name = "sequenceDisplay";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = SystemColors.Window;
            dataGridViewCellStyle6.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            dataGridViewCellStyle6.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            this.sequenceDisplay.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.sequenceDisplay.RowHeadersWidth = 51;
            this.sequenceDisplay.Size = new Size(440, 281);
            this.sequenceDisplay.TabIndex = 2;
            this.sequenceDisplay.CellValidated += sequenceDataGrid_Validated;
            this.sequenceDisplay.CellValidating += dataGridViewEditingValidation;
            // 
            // loads
            // 
            this.loads.HeaderText = "Load (lbf)";
            this.loads.MinimumWidth = 6;
            this.loads.Name = "loads";
            // 
            // holdTime
            // 
            this.holdTime.HeaderText = "Hold Time (s)";
            this.holdTime.MinimumWidth = 6;
            this.holdTime.Name = "holdTime";
            // 
            // sequenceSelection
            // 
            this.sequenceSelection.AutoResize = false;
            this.sequenceSelection.BackColor = Color.FromArgb(255, 255, 255);
            this.sequenceSelection.Depth = 0;
            this.sequenceSelection.Dock = DockStyle.Fill;
            this.sequenceSelection.DrawMode = DrawMode.OwnerDrawVariable;
            this.sequenceSelection.DropDownHeight = 174;
            this.sequenceSelection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.sequenceSelection.DropDownWidth = 121;
            this.sequenceSelection.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.sequenceSelection.ForeColor = Color.FromArgb(222, 0, 0, 0);
            this.sequenceSelection.FormattingEnabled = true;
            this.sequenceSelection.Hint = "Sequence";
            this.sequenceSelection.IntegralHeight = false;
            this.sequenceSelection.ItemHeight = 43;
            this.sequenceSelection.Location = new Point(4, 23);
            this.sequenceSelection.Margin = new Padding(4, 3, 4, 3);
            this.sequenceSelection.MaxDropDownItems = 4;
            this.sequenceSelection.MouseState = MaterialSkin.MouseState.OUT;
            this.sequenceSelection.Name = "sequenceSelection";
            this.sequenceSelection.Size = new Size(315, 49);
            this.sequenceSelection.StartIndex = 0;
            this.sequenceSelection.TabIndex = 0;
            this.sequenceSelection.DropDown += sequenceSelectionNameEntry_DropDown;
            this.sequenceSelection.DropDownClosed += sequenceSelection_UpdateGrid;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel4.Controls.Add(this.startButton, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.temporaryTuningButton, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.tareStandardButtong, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.allowableOverloadEntry, 1, 4);
            this.tableLayoutPanel4.Dock = DockStyle.Fill;
            this.tableLayoutPanel4.Location = new Point(3, 234);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 5;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanel4.Size = new Size(394, 226);
            this.tableLayoutPanel4.TabIndex = 11;
            // 
            // startButton
            // 
            this.startButton.AutoSize = false;
            this.startButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.startButton.BackColor = Color.LightGreen;
            this.tableLayoutPanel4.SetColumnSpan(this.startButton, 3);
            this.startButton.Density = MaterialButton.MaterialButtonDensity.Default;
            this.startButton.Depth = 0;
            this.startButton.Dock = DockStyle.Fill;
            this.startButton.Font = new Font("Microsoft Sans Serif", 27.75F);
            this.startButton.HighEmphasis = true;
            this.startButton.Icon = null;
            this.startButton.Location = new Point(4, 3);
            this.startButton.Margin = new Padding(4, 3, 4, 3);
            this.startButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.startButton.Name = "startButton";
            this.startButton.NoAccentTextColor = Color.Empty;
            this.tableLayoutPanel4.SetRowSpan(this.startButton, 2);
            this.startButton.Size = new Size(386, 82);
            this.startButton.TabIndex = 8;
            this.startButton.Text = "START RUN";
            this.startButton.Type = MaterialButton.MaterialButtonType.Contained;
            this.startButton.UseAccentColor = false;
            this.startButton.UseVisualStyleBackColor = false;
            this.startButton.Click += startButton_Click;
            // 
            // temporaryTuningButton
            // 
            this.temporaryTuningButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.temporaryTuningButton.Density = MaterialButton.MaterialButtonDensity.Default;
            this.temporaryTuningButton.Depth = 0;
            this.temporaryTuningButton.Dock = DockStyle.Fill;
            this.temporaryTuningButton.HighEmphasis = true;
            this.temporaryTuningButton.Icon = null;
            this.temporaryTuningButton.Location = new Point(100, 134);
            this.temporaryTuningButton.Margin = new Padding(2);
            this.temporaryTuningButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.temporaryTuningButton.Name = "temporaryTuningButton";
            this.temporaryTuningButton.NoAccentTextColor = Color.Empty;
            this.temporaryTuningButton.Size = new Size(193, 40);
            this.temporaryTuningButton.TabIndex = 10;
            this.temporaryTuningButton.Text = "Tuning Routine";
            this.temporaryTuningButton.Type = MaterialButton.MaterialButtonType.Contained;
            this.temporaryTuningButton.UseAccentColor = false;
            this.temporaryTuningButton.UseVisualStyleBackColor = true;
            this.temporaryTuningButton.Click += temporaryTuningButton_Click;
            // 
            // tareStandardButtong
            // 
            this.tareStandardButtong.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tareStandardButtong.Density = MaterialButton.MaterialButtonDensity.Default;
            this.tareStandardButtong.Depth = 0;
            this.tareStandardButtong.Dock = DockStyle.Fill;
            this.tareStandardButtong.HighEmphasis = true;
            this.tareStandardButtong.Icon = null;
            this.tareStandardButtong.Location = new Point(102, 91);
            this.tareStandardButtong.Margin = new Padding(4, 3, 4, 3);
            this.tareStandardButtong.MouseState = MaterialSkin.MouseState.HOVER;
            this.tareStandardButtong.Name = "tareStandardButtong";
            this.tareStandardButtong.NoAccentTextColor = Color.Empty;
            this.tareStandardButtong.Size = new Size(189, 38);
            this.tareStandardButtong.TabIndex = 9;
            this.tareStandardButtong.Text = "Tare Standard";
            this.tareStandardButtong.Type = MaterialButton.MaterialButtonType.Contained;
            this.tareStandardButtong.UseAccentColor = false;
            this.tareStandardButtong.UseVisualStyleBackColor = true;
            this.tareStandardButtong.Click += tareStandardButtong_Click;
            // 
            // allowableOverloadEntry
            // 
            this.allowableOverloadEntry.AnimateReadOnly = false;
            this.allowableOverloadEntry.BackgroundImageLayout = ImageLayout.None;
            this.allowableOverloadEntry.CharacterCasing = CharacterCasing.Normal;
            this.allowableOverloadEntry.Depth = 0;
            this.allowableOverloadEntry.Dock = DockStyle.Fill;
            this.allowableOverloadEntry.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.allowableOverloadEntry.HideSelection = true;
            this.allowableOverloadEntry.Hint = "Allowable Overload (%)";
            this.allowableOverloadEntry.LeadingIcon = null;
            this.allowableOverloadEntry.Location = new Point(102, 179);
            this.allowableOverloadEntry.Margin = new Padding(4, 3, 4, 3);
            this.allowableOverloadEntry.MaxLength = 32767;
            this.allowableOverloadEntry.MouseState = MaterialSkin.MouseState.OUT;
            this.allowableOverloadEntry.Name = "allowableOverloadEntry";
            this.allowableOverloadEntry.PasswordChar = '\0';
            this.allowableOverloadEntry.PrefixSuffixText = null;
            this.allowableOverloadEntry.ReadOnly = false;
            this.allowableOverloadEntry.RightToLeft = RightToLeft.No;
            this.allowableOverloadEntry.SelectedText = "";
            this.allowableOverloadEntry.SelectionLength = 0;
            this.allowableOverloadEntry.SelectionStart = 0;
            this.allowableOverloadEntry.ShortcutsEnabled = true;
            this.allowableOverloadEntry.Size = new Size(189, 48);
            this.allowableOverloadEntry.TabIndex = 16;
            this.allowableOverloadEntry.TabStop = false;
            this.allowableOverloadEntry.TextAlign = HorizontalAlignment.Left;
            this.allowableOverloadEntry.TrailingIcon = null;
            this.allowableOverloadEntry.UseSystemPasswordChar = false;
            this.allowableOverloadEntry.Leave += allowableOverloadEntry_Leave;
            // 
            // activeTestPage
            // 
            this.activeTestPage.Controls.Add(this.tableLayoutPanel5);
            this.activeTestPage.Location = new Point(4, 24);
            this.activeTestPage.Margin = new Padding(4, 3, 4, 3);
            this.activeTestPage.Name = "activeTestPage";
            this.activeTestPage.Padding = new Padding(4, 3, 4, 3);
            this.activeTestPage.Size = new Size(912, 469);
            this.activeTestPage.TabIndex = 5;
            this.activeTestPage.Text = "Active Test";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.materialCard1, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.materialCard11, 0, 0);
            this.tableLayoutPanel5.Dock = DockStyle.Fill;
            this.tableLayoutPanel5.Location = new Point(4, 3);
            this.tableLayoutPanel5.Margin = new Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel5.Size = new Size(904, 463);
            this.tableLayoutPanel5.TabIndex = 31;
            // 
            // materialCard1
            // 
            this.materialCard1.AutoSize = true;
            this.materialCard1.BackColor = Color.FromArgb(255, 255, 255);
            this.materialCard1.Controls.Add(this.activeTestDisplay);
            this.materialCard1.Depth = 0;
            this.materialCard1.Dock = DockStyle.Fill;
            this.materialCard1.ForeColor = Color.FromArgb(222, 0, 0, 0);
            this.materialCard1.Location = new Point(5, 160);
            this.materialCard1.Margin = new Padding(5);
            this.materialCard1.MouseState = MaterialSkin.MouseState.HOVER;
            this.materialCard1.Name = "materialCard1";
            this.materialCard1.Padding = new Padding(5);
            this.materialCard1.Size = new Size(894, 298);
            this.materialCard1.TabIndex = 28;
            // 
            // activeTestDisplay
            // 
            this.activeTestDisplay.AllowUserToAddRows = false;
            this.activeTestDisplay.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.activeTestDisplay.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.activeTestDisplay.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.activeTestDisplay.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn9, dataGridViewTextBoxColumn10 });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(222, 0, 0, 0);
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.activeTestDisplay.DefaultCellStyle = dataGridViewCellStyle2;
            this.activeTestDisplay.Dock = DockStyle.Fill;
            this.activeTestDisplay.EnableHeadersVisualStyles = false;
            this.activeTestDisplay.Location = new Point(5, 5);
            this.activeTestDisplay.Margin = new Padding(4, 3, 4, 3);
            this.activeTestDisplay.Name = "activeTestDisplay";
            this.activeTestDisplay.ReadOnly = true;
            this.activeTestDisplay.RowHeadersVisible = false;
            this.activeTestDisplay.RowHeadersWidth = 51;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            this.activeTestDisplay.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.activeTestDisplay.Size = new Size(884, 288);
            this.activeTestDisplay.TabIndex = 4;
            // 
            // dataGridViewTextBoxColumn9
            // 
            dataGridViewCellStyle5.BackColor = SystemColors.Control;
            this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewTextBoxColumn9.HeaderText = "Target Load (lbf)";
            this.dataGridViewTextBoxColumn9.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.HeaderText = "Hold Time (s)";
            this.dataGridViewTextBoxColumn10.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            // 
            // materialCard11
            // 
            this.materialCard11.AutoSize = true;
            this.materialCard11.BackColor = Color.FromArgb(255, 255, 255);
            this.materialCard11.Controls.Add(this.tableLayoutPanel15);
            this.materialCard11.Depth = 0;
            this.materialCard11.Dock = DockStyle.Fill;
            this.materialCard11.ForeColor = Color.FromArgb(222, 0, 0, 0);
            this.materialCard11.Location = new Point(5, 5);
            this.materialCard11.Margin = new Padding(5);
            this.materialCard11.MouseState = MaterialSkin.MouseState.HOVER;
            this.materialCard11.Name = "materialCard11";
            this.materialCard11.Padding = new Padding(5);
            this.materialCard11.Size = new Size(894, 145);
            this.materialCard11.TabIndex = 30;
            // 
            // tableLayoutPanel15
            // 
            this.tableLayoutPanel15.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel15.ColumnCount = 5;
            this.tableLayoutPanel15.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            this.tableLayoutPanel15.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 250F));
            this.tableLayoutPanel15.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            this.tableLayoutPanel15.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel15.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 225F));
            this.tableLayoutPanel15.Controls.Add(this.manualControlPanel, 2, 0);
            this.tableLayoutPanel15.Controls.Add(this.ManualControlCard, 4, 0);
            this.tableLayoutPanel15.Controls.Add(this.stepTimeDisplay, 0, 0);
            this.tableLayoutPanel15.Controls.Add(this.overshootDisplay, 0, 1);
            this.tableLayoutPanel15.Controls.Add(this.uutReadingPanel, 1, 0);
            this.tableLayoutPanel15.Location = new Point(5, 5);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            this.tableLayoutPanel15.RowCount = 2;
            this.tableLayoutPanel15.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel15.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel15.Size = new Size(881, 132);
            this.tableLayoutPanel15.TabIndex = 29;
            // 
            // manualControlPanel
            // 
            this.manualControlPanel.ColumnCount = 2;
            this.manualControlPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.manualControlPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.manualControlPanel.Controls.Add(bumpDownButton, 1, 0);
            this.manualControlPanel.Controls.Add(bumpButton, 0, 0);
            this.manualControlPanel.Controls.Add(bumpSlider, 0, 1);
            this.manualControlPanel.Controls.Add(arrowKeyEnableButton, 0, 2);
            this.manualControlPanel.Dock = DockStyle.Fill;
            this.manualControlPanel.Location = new Point(453, 3);
            this.manualControlPanel.Name = "manualControlPanel";
            this.manualControlPanel.RowCount = 3;
            this.tableLayoutPanel15.SetRowSpan(this.manualControlPanel, 2);
            this.manualControlPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.manualControlPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.manualControlPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.manualControlPanel.Size = new Size(194, 126);
            this.manualControlPanel.TabIndex = 36;
            // 
            // bumpDownButton
            // 
            this.bumpDownButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.bumpDownButton.Density = MaterialButton.MaterialButtonDensity.Default;
            this.bumpDownButton.Depth = 0;
            this.bumpDownButton.Dock = DockStyle.Fill;
            this.bumpDownButton.HighEmphasis = true;
            this.bumpDownButton.Icon = null;
            this.bumpDownButton.Location = new Point(101, 6);
            this.bumpDownButton.Margin = new Padding(4, 6, 4, 6);
            this.bumpDownButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.bumpDownButton.Name = "bumpDownButton";
            this.bumpDownButton.NoAccentTextColor = Color.Empty;
            this.bumpDownButton.Size = new Size(89, 30);
            this.bumpDownButton.TabIndex = 44;
            this.bumpDownButton.Text = "Bump Down";
            this.bumpDownButton.Type = MaterialButton.MaterialButtonType.Contained;
            this.bumpDownButton.UseAccentColor = false;
            this.bumpDownButton.UseVisualStyleBackColor = true;
            this.bumpDownButton.Click += bumpDownButton_Click;
            this.bumpDownButton.KeyDown += bumpSlider_KeyDown;
            this.bumpDownButton.KeyUp += bumpSlider_KeyDown;
            // 
            // bumpButton
            // 
            this.bumpButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.bumpButton.Density = MaterialButton.MaterialButtonDensity.Default;
            this.bumpButton.Depth = 0;
            this.bumpButton.Dock = DockStyle.Fill;
            this.bumpButton.HighEmphasis = true;
            this.bumpButton.Icon = null;
            this.bumpButton.Location = new Point(4, 6);
            this.bumpButton.Margin = new Padding(4, 6, 4, 6);
            this.bumpButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.bumpButton.Name = "bumpButton";
            this.bumpButton.NoAccentTextColor = Color.Empty;
            this.bumpButton.Size = new Size(89, 30);
            this.bumpButton.TabIndex = 43;
            this.bumpButton.Text = "Bump Up";
            this.bumpButton.Type = MaterialButton.MaterialButtonType.Contained;
            this.bumpButton.UseAccentColor = false;
            this.bumpButton.UseVisualStyleBackColor = true;
            this.bumpButton.Click += bumpButton_Click;
            this.bumpButton.KeyDown += bumpSlider_KeyDown;
            this.bumpButton.KeyUp += bumpSlider_KeyDown;
            // 
            // bumpSlider
            // 
            this.manualControlPanel.SetColumnSpan(this.bumpSlider, 2);
            this.bumpSlider.Depth = 0;
            this.bumpSlider.Dock = DockStyle.Fill;
            this.bumpSlider.ForeColor = Color.FromArgb(222, 0, 0, 0);
            this.bumpSlider.Location = new Point(3, 45);
            this.bumpSlider.MouseState = MaterialSkin.MouseState.HOVER;
            this.bumpSlider.Name = "bumpSlider";
            this.bumpSlider.ShowText = false;
            this.bumpSlider.Size = new Size(188, 40);
            this.bumpSlider.TabIndex = 45;
            this.bumpSlider.Text = null;
            this.bumpSlider.KeyDown += bumpSlider_KeyDown;
            this.bumpSlider.KeyUp += bumpSlider_KeyDown;
            this.bumpSlider.Leave += bumpSlider_Leave;
            this.bumpSlider.MouseUp += bumpSlider_MouseUp;
            // 
            // arrowKeyEnableButton
            // 
            this.arrowKeyEnableButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.manualControlPanel.SetColumnSpan(this.arrowKeyEnableButton, 2);
            this.arrowKeyEnableButton.Density = MaterialButton.MaterialButtonDensity.Default;
            this.arrowKeyEnableButton.Depth = 0;
            this.arrowKeyEnableButton.Dock = DockStyle.Fill;
            this.arrowKeyEnableButton.HighEmphasis = true;
            this.arrowKeyEnableButton.Icon = null;
            this.arrowKeyEnableButton.Location = new Point(4, 90);
            this.arrowKeyEnableButton.Margin = new Padding(4, 6, 4, 6);
            this.arrowKeyEnableButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.arrowKeyEnableButton.Name = "arrowKeyEnableButton";
            this.arrowKeyEnableButton.NoAccentTextColor = Color.Empty;
            this.arrowKeyEnableButton.Size = new Size(186, 30);
            this.arrowKeyEnableButton.TabIndex = 46;
            this.arrowKeyEnableButton.Text = "enable Arrow Keys";
            this.arrowKeyEnableButton.Type = MaterialButton.MaterialButtonType.Contained;
            this.arrowKeyEnableButton.UseAccentColor = false;
            this.arrowKeyEnableButton.UseVisualStyleBackColor = true;
            this.arrowKeyEnableButton.Click += arrowKeyEnableButton_Click;
            this.arrowKeyEnableButton.KeyDown += bumpSlider_KeyDown;
            this.arrowKeyEnableButton.KeyUp += bumpSlider_KeyDown;
            // 
            // ManualControlCard
            // 
            this.ManualControlCard.BackColor = Color.FromArgb(255, 255, 255);
            this.ManualControlCard.Controls.Add(this.tableLayoutPanel12);
            this.ManualControlCard.Controls.Add(this.ManualControlLabel);
            this.ManualControlCard.Depth = 0;
            this.ManualControlCard.Dock = DockStyle.Fill;
            this.ManualControlCard.ForeColor = Color.FromArgb(222, 0, 0, 0);
            this.ManualControlCard.Location = new Point(656, 0);
            this.ManualControlCard.Margin = new Padding(0);
            this.ManualControlCard.MouseState = MaterialSkin.MouseState.HOVER;
            this.ManualControlCard.Name = "ManualControlCard";
            this.ManualControlCard.Padding = new Padding(14);
            this.tableLayoutPanel15.SetRowSpan(this.ManualControlCard, 2);
            this.ManualControlCard.Size = new Size(225, 132);
            this.ManualControlCard.TabIndex = 27;
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.ColumnCount = 2;
            this.tableLayoutPanel12.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel12.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel12.Controls.Add(this.manualLoadEntry, 0, 0);
            this.tableLayoutPanel12.Controls.Add(this.manualControlUnitSelection, 1, 0);
            this.tableLayoutPanel12.Controls.Add(this.manualControlButton, 0, 1);
            this.tableLayoutPanel12.Controls.Add(this.takeReadingButton, 1, 1);
            this.tableLayoutPanel12.Location = new Point(0, 24);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RowCount = 2;
            this.tableLayoutPanel12.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel12.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel12.Size = new Size(225, 104);
            this.tableLayoutPanel12.TabIndex = 29;
            // 
            // manualLoadEntry
            // 
            this.manualLoadEntry.AnimateReadOnly = false;
            this.manualLoadEntry.BackgroundImageLayout = ImageLayout.None;
            this.manualLoadEntry.CharacterCasing = CharacterCasing.Normal;
            this.manualLoadEntry.Depth = 0;
            this.manualLoadEntry.Dock = DockStyle.Fill;
            this.manualLoadEntry.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.manualLoadEntry.HideSelection = true;
            this.manualLoadEntry.Hint = "Set Point (lbs)";
            this.manualLoadEntry.LeadingIcon = null;
            this.manualLoadEntry.Location = new Point(4, 3);
            this.manualLoadEntry.Margin = new Padding(4, 3, 4, 3);
            this.manualLoadEntry.MaxLength = 32767;
            this.manualLoadEntry.MouseState = MaterialSkin.MouseState.OUT;
            this.manualLoadEntry.Name = "manualLoadEntry";
            this.manualLoadEntry.PasswordChar = '\0';
            this.manualLoadEntry.PrefixSuffixText = null;
            this.manualLoadEntry.ReadOnly = false;
            this.manualLoadEntry.RightToLeft = RightToLeft.No;
            this.manualLoadEntry.SelectedText = "";
            this.manualLoadEntry.SelectionLength = 0;
            this.manualLoadEntry.SelectionStart = 0;
            this.manualLoadEntry.ShortcutsEnabled = true;
            this.manualLoadEntry.Size = new Size(104, 48);
            this.manualLoadEntry.TabIndex = 23;
            this.manualLoadEntry.TabStop = false;
            this.manualLoadEntry.TextAlign = HorizontalAlignment.Left;
            this.manualLoadEntry.TrailingIcon = null;
            this.manualLoadEntry.UseSystemPasswordChar = false;
            this.manualLoadEntry.Validated += textBoxValidated;
            this.manualLoadEntry.Validating += textBoxValidation;
            // 
            // manualControlUnitSelection
            // 
            this.manualControlUnitSelection.AutoResize = false;
            this.manualControlUnitSelection.BackColor = Color.FromArgb(255, 255, 255);
            this.manualControlUnitSelection.Depth = 0;
            this.manualControlUnitSelection.Dock = DockStyle.Fill;
            this.manualControlUnitSelection.DrawMode = DrawMode.OwnerDrawVariable;
            this.manualControlUnitSelection.DropDownHeight = 174;
            this.manualControlUnitSelection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.manualControlUnitSelection.DropDownWidth = 121;
            this.manualControlUnitSelection.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.manualControlUnitSelection.ForeColor = Color.FromArgb(222, 0, 0, 0);
            this.manualControlUnitSelection.FormattingEnabled = true;
            this.manualControlUnitSelection.Hint = "Units";
            this.manualControlUnitSelection.IntegralHeight = false;
            this.manualControlUnitSelection.ItemHeight = 43;
            this.manualControlUnitSelection.Location = new Point(115, 3);
            this.manualControlUnitSelection.MaxDropDownItems = 4;
            this.manualControlUnitSelection.MouseState = MaterialSkin.MouseState.OUT;
            this.manualControlUnitSelection.Name = "manualControlUnitSelection";
            this.manualControlUnitSelection.Size = new Size(107, 49);
            this.manualControlUnitSelection.StartIndex = 0;
            this.manualControlUnitSelection.TabIndex = 28;
            this.manualControlUnitSelection.SelectedIndexChanged += manualControlUnitSelection_SelectedIndexChanged;
            // 
            // manualControlButton
            // 
            this.manualControlButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.manualControlButton.Density = MaterialButton.MaterialButtonDensity.Default;
            this.manualControlButton.Depth = 0;
            this.manualControlButton.Dock = DockStyle.Fill;
            this.manualControlButton.HighEmphasis = true;
            this.manualControlButton.Icon = null;
            this.manualControlButton.Location = new Point(4, 55);
            this.manualControlButton.Margin = new Padding(4, 3, 4, 3);
            this.manualControlButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.manualControlButton.Name = "manualControlButton";
            this.manualControlButton.NoAccentTextColor = Color.Empty;
            this.manualControlButton.Size = new Size(104, 46);
            this.manualControlButton.TabIndex = 25;
            this.manualControlButton.Text = "Go";
            this.manualControlButton.Type = MaterialButton.MaterialButtonType.Contained;
            this.manualControlButton.UseAccentColor = false;
            this.manualControlButton.UseVisualStyleBackColor = true;
            this.manualControlButton.Click += manualControlButton_Click;
            // 
            // takeReadingButton
            // 
            this.takeReadingButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.takeReadingButton.Density = MaterialButton.MaterialButtonDensity.Default;
            this.takeReadingButton.Depth = 0;
            this.takeReadingButton.Dock = DockStyle.Fill;
            this.takeReadingButton.Enabled = false;
            this.takeReadingButton.HighEmphasis = true;
            this.takeReadingButton.Icon = null;
            this.takeReadingButton.Location = new Point(116, 55);
            this.takeReadingButton.Margin = new Padding(4, 3, 4, 3);
            this.takeReadingButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.takeReadingButton.Name = "takeReadingButton";
            this.takeReadingButton.NoAccentTextColor = Color.Empty;
            this.takeReadingButton.Size = new Size(105, 46);
            this.takeReadingButton.TabIndex = 27;
            this.takeReadingButton.Text = "Take Reading";
            this.takeReadingButton.Type = MaterialButton.MaterialButtonType.Contained;
            this.takeReadingButton.UseAccentColor = false;
            this.takeReadingButton.UseVisualStyleBackColor = true;
            this.takeReadingButton.Click += takeReadingButton_Click;
            // 
            // ManualControlLabel
            // 
            this.ManualControlLabel.AutoSize = true;
            this.ManualControlLabel.Depth = 0;
            this.ManualControlLabel.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.ManualControlLabel.Location = new Point(4, 3);
            this.ManualControlLabel.MouseState = MaterialSkin.MouseState.HOVER;
            this.ManualControlLabel.Name = "ManualControlLabel";
            this.ManualControlLabel.Size = new Size(118, 19);
            this.ManualControlLabel.TabIndex = 0;
            this.ManualControlLabel.Text = "Manual Setpoint";
            // 
            // stepTimeDisplay
            // 
            this.stepTimeDisplay.AnimateReadOnly = false;
            this.stepTimeDisplay.BackgroundImageLayout = ImageLayout.None;
            this.stepTimeDisplay.CharacterCasing = CharacterCasing.Normal;
            this.stepTimeDisplay.Depth = 0;
            this.stepTimeDisplay.Dock = DockStyle.Fill;
            this.stepTimeDisplay.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.stepTimeDisplay.HideSelection = true;
            this.stepTimeDisplay.Hint = "Time Since Last Reading (s)";
            this.stepTimeDisplay.LeadingIcon = null;
            this.stepTimeDisplay.Location = new Point(4, 3);
            this.stepTimeDisplay.Margin = new Padding(4, 3, 4, 3);
            this.stepTimeDisplay.MaxLength = 32767;
            this.stepTimeDisplay.MouseState = MaterialSkin.MouseState.OUT;
            this.stepTimeDisplay.Name = "stepTimeDisplay";
            this.stepTimeDisplay.PasswordChar = '\0';
            this.stepTimeDisplay.PrefixSuffixText = null;
            this.stepTimeDisplay.ReadOnly = true;
            this.stepTimeDisplay.RightToLeft = RightToLeft.No;
            this.stepTimeDisplay.SelectedText = "";
            this.stepTimeDisplay.SelectionLength = 0;
            this.stepTimeDisplay.SelectionStart = 0;
            this.stepTimeDisplay.ShortcutsEnabled = true;
            this.stepTimeDisplay.Size = new Size(192, 48);
            this.stepTimeDisplay.TabIndex = 11;
            this.stepTimeDisplay.TabStop = false;
            this.stepTimeDisplay.TextAlign = HorizontalAlignment.Left;
            this.stepTimeDisplay.TrailingIcon = null;
            this.stepTimeDisplay.UseSystemPasswordChar = false;
            // 
            // overshootDisplay
            // 
            this.overshootDisplay.AnimateReadOnly = false;
            this.overshootDisplay.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.overshootDisplay.BackgroundImageLayout = ImageLayout.None;
            this.overshootDisplay.CharacterCasing = CharacterCasing.Normal;
            this.overshootDisplay.Depth = 0;
            this.overshootDisplay.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.overshootDisplay.HideSelection = true;
            this.overshootDisplay.Hint = "Overshoot of Point (% Load)";
            this.overshootDisplay.LeadingIcon = null;
            this.overshootDisplay.Location = new Point(4, 81);
            this.overshootDisplay.Margin = new Padding(4, 3, 4, 3);
            this.overshootDisplay.MaxLength = 32767;
            this.overshootDisplay.MouseState = MaterialSkin.MouseState.OUT;
            this.overshootDisplay.Name = "overshootDisplay";
            this.overshootDisplay.PasswordChar = '\0';
            this.overshootDisplay.PrefixSuffixText = null;
            this.overshootDisplay.ReadOnly = true;
            this.overshootDisplay.RightToLeft = RightToLeft.No;
            this.overshootDisplay.SelectedText = "";
            this.overshootDisplay.SelectionLength = 0;
            this.overshootDisplay.SelectionStart = 0;
            this.overshootDisplay.ShortcutsEnabled = true;
            this.overshootDisplay.Size = new Size(192, 48);
            this.overshootDisplay.TabIndex = 13;
            this.overshootDisplay.TabStop = false;
            this.overshootDisplay.TextAlign = HorizontalAlignment.Left;
            this.overshootDisplay.TrailingIcon = null;
            this.overshootDisplay.UseSystemPasswordChar = false;
            // 
            // uutReadingPanel
            // 
            this.uutReadingPanel.ColumnCount = 1;
            this.uutReadingPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.uutReadingPanel.Dock = DockStyle.Fill;
            this.uutReadingPanel.Location = new Point(200, 0);
            this.uutReadingPanel.Margin = new Padding(0);
            this.uutReadingPanel.Name = "uutReadingPanel";
            this.uutReadingPanel.RowCount = 2;
            this.tableLayoutPanel15.SetRowSpan(this.uutReadingPanel, 2);
            this.uutReadingPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.uutReadingPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.uutReadingPanel.Size = new Size(250, 132);
            this.uutReadingPanel.TabIndex = 37;
            // 
            // resultsPage
            // 
            this.resultsPage.Controls.Add(this.tableLayoutPanel11);
            this.resultsPage.Location = new Point(4, 24);
            this.resultsPage.Margin = new Padding(4, 3, 4, 3);
            this.resultsPage.Name = "resultsPage";
            this.resultsPage.Padding = new Padding(4, 3, 4, 3);
            this.resultsPage.Size = new Size(912, 469);
            this.resultsPage.TabIndex = 1;
            this.resultsPage.Text = "Results";
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.AutoSize = true;
            this.tableLayoutPanel11.ColumnCount = 6;
            this.tableLayoutPanel11.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.tableLayoutPanel11.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel11.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.tableLayoutPanel11.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.tableLayoutPanel11.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.tableLayoutPanel11.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            this.tableLayoutPanel11.Controls.Add(this.simpleResultsDisplay, 2, 1);
            this.tableLayoutPanel11.Controls.Add(this.resultsDisplay, 0, 1);
            this.tableLayoutPanel11.Controls.Add(this.materialLabel1, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.materialLabel2, 2, 0);
            this.tableLayoutPanel11.Controls.Add(this.exportToCSVButton, 0, 2);
            this.tableLayoutPanel11.Controls.Add(this.exportToSyreviaTemplate, 2, 2);
            this.tableLayoutPanel11.Controls.Add(this.exportSimpleToCSVButton, 3, 2);
            this.tableLayoutPanel11.Controls.Add(this.exportToTemplateButton, 4, 2);
            this.tableLayoutPanel11.Dock = DockStyle.Fill;
            this.tableLayoutPanel11.Location = new Point(4, 3);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 4;
            this.tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Absolute, 45F));
            this.tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Absolute, 45F));
            this.tableLayoutPanel11.Size = new Size(904, 463);
            this.tableLayoutPanel11.TabIndex = 17;
            // 
            // simpleResultsDisplay
            // 
            this.simpleResultsDisplay.AllowUserToAddRows = false;
            this.simpleResultsDisplay.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = SystemColors.Control;
            dataGridViewCellStyle7.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            dataGridViewCellStyle7.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.True;
            this.simpleResultsDisplay.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.simpleResultsDisplay.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.simpleResultsDisplay.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn5 });
            this.tableLayoutPanel11.SetColumnSpan(this.simpleResultsDisplay, 4);
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = SystemColors.Control;
            dataGridViewCellStyle8.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            dataGridViewCellStyle8.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.False;
            this.simpleResultsDisplay.DefaultCellStyle = dataGridViewCellStyle8;
            this.simpleResultsDisplay.Dock = DockStyle.Fill;
            this.simpleResultsDisplay.EnableHeadersVisualStyles = false;
            this.simpleResultsDisplay.Location = new Point(258, 43);
            this.simpleResultsDisplay.Margin = new Padding(4, 3, 4, 3);
            this.simpleResultsDisplay.Name = "simpleResultsDisplay";
            this.simpleResultsDisplay.ReadOnly = true;
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = SystemColors.Control;
            dataGridViewCellStyle9.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            dataGridViewCellStyle9.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = DataGridViewTriState.True;
            this.simpleResultsDisplay.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.simpleResultsDisplay.RowHeadersVisible = false;
            this.simpleResultsDisplay.RowHeadersWidth = 51;
            this.simpleResultsDisplay.Size = new Size(642, 327);
            this.simpleResultsDisplay.TabIndex = 4;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "Target Load (lbf)";
        }

#pragma warning restore IDE1006 // Naming Styles
    }
}
