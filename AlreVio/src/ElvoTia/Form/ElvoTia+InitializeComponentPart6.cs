using HCS.Resources;
using MaterialSkin.Controls;

namespace ElvoTia
{
    public partial class ElvoTia : MaterialForm
    {
        /// <summary>
        /// Last part of InitializeComponent: finishes the header card (reading, unit and load
        /// displays, logo), lays the card, the current-tab caption and the tabs out on the form,
        /// adds the shutdown request bar, and ends the layout that InitializeComponent suspended.
        /// </summary>
        private void InitializeComponentPart6()
        {
            this.refReadingDisplay.SelectionLength = 0;
            this.refReadingDisplay.SelectionStart = 0;
            this.refReadingDisplay.ShortcutsEnabled = true;
            this.refReadingDisplay.Size = new System.Drawing.Size(192, 48);
            this.refReadingDisplay.TabIndex = 20;
            this.refReadingDisplay.TabStop = false;
            this.refReadingDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.refReadingDisplay.TrailingIcon = null;
            this.refReadingDisplay.UseSystemPasswordChar = false;
            // 
            // displayUnitSelection
            // 
            this.displayUnitSelection.AutoResize = false;
            this.displayUnitSelection.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tableLayoutPanel10.SetColumnSpan(this.displayUnitSelection, 2);
            this.displayUnitSelection.Depth = 0;
            this.displayUnitSelection.Dock = System.Windows.Forms.DockStyle.Top;
            this.displayUnitSelection.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.displayUnitSelection.DropDownHeight = 174;
            this.displayUnitSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.displayUnitSelection.DropDownWidth = 121;
            this.displayUnitSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.displayUnitSelection.ForeColor = System.Drawing.Color.FromArgb(222, 0, 0, 0);
            this.displayUnitSelection.FormattingEnabled = true;
            this.displayUnitSelection.Hint = "Display Units";
            this.displayUnitSelection.IntegralHeight = false;
            this.displayUnitSelection.ItemHeight = 43;
            this.displayUnitSelection.Location = new System.Drawing.Point(554, 3);
            this.displayUnitSelection.MaxDropDownItems = 4;
            this.displayUnitSelection.MouseState = MaterialSkin.MouseState.OUT;
            this.displayUnitSelection.Name = "displayUnitSelection";
            this.displayUnitSelection.Size = new System.Drawing.Size(94, 49);
            this.displayUnitSelection.StartIndex = 0;
            this.displayUnitSelection.TabIndex = 34;
            this.displayUnitSelection.SelectedIndexChanged += unitSelection_SelectedIndexChanged;
            // 
            // setPointForceDisplayLabel
            // 
            this.setPointForceDisplayLabel.AutoSize = true;
            this.tableLayoutPanel10.SetColumnSpan(this.setPointForceDisplayLabel, 2);
            this.setPointForceDisplayLabel.Depth = 0;
            this.setPointForceDisplayLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.setPointForceDisplayLabel.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.setPointForceDisplayLabel.FontType = MaterialSkin.MaterialSkinManager.fontType.Caption;
            this.setPointForceDisplayLabel.Location = new System.Drawing.Point(3, 122);
            this.setPointForceDisplayLabel.MouseState = MaterialSkin.MouseState.HOVER;
            this.setPointForceDisplayLabel.Name = "setPointForceDisplayLabel";
            this.setPointForceDisplayLabel.Size = new System.Drawing.Size(269, 15);
            this.setPointForceDisplayLabel.TabIndex = 35;
            this.setPointForceDisplayLabel.Text = "Set Point (lbf)";
            // 
            // setPointForceDisplay
            // 
            this.setPointForceDisplay.AutoSize = true;
            this.tableLayoutPanel10.SetCellPosition(this.setPointForceDisplay, new System.Windows.Forms.TableLayoutPanelCellPosition(0, 4));
            this.tableLayoutPanel10.SetColumnSpan(this.setPointForceDisplay, 2);
            this.setPointForceDisplay.Depth = 0;
            this.setPointForceDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.setPointForceDisplay.Font = new System.Drawing.Font("Roboto", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.setPointForceDisplay.FontType = MaterialSkin.MaterialSkinManager.fontType.H5;
            this.setPointForceDisplay.Location = new System.Drawing.Point(3, 137);
            this.setPointForceDisplay.MouseState = MaterialSkin.MouseState.HOVER;
            this.setPointForceDisplay.Name = "setPointForceDisplay";
            this.setPointForceDisplay.Size = new System.Drawing.Size(269, 57);
            this.setPointForceDisplay.TabIndex = 36;
            this.setPointForceDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // loadDisplayLabel
            // 
            this.loadDisplayLabel.AutoSize = true;
            this.tableLayoutPanel10.SetColumnSpan(this.loadDisplayLabel, 2);
            this.loadDisplayLabel.Depth = 0;
            this.loadDisplayLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loadDisplayLabel.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.loadDisplayLabel.FontType = MaterialSkin.MaterialSkinManager.fontType.Caption;
            this.loadDisplayLabel.Location = new System.Drawing.Point(278, 122);
            this.loadDisplayLabel.MouseState = MaterialSkin.MouseState.HOVER;
            this.loadDisplayLabel.Name = "loadDisplayLabel";
            this.loadDisplayLabel.Size = new System.Drawing.Size(269, 15);
            this.loadDisplayLabel.TabIndex = 37;
            this.loadDisplayLabel.Text = "Load (lbf)";
            // 
            // loadDisplay
            // 
            this.loadDisplay.AutoSize = true;
            this.tableLayoutPanel10.SetColumnSpan(this.loadDisplay, 2);
            this.loadDisplay.Depth = 0;
            this.loadDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loadDisplay.Font = new System.Drawing.Font("Roboto", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.loadDisplay.FontType = MaterialSkin.MaterialSkinManager.fontType.H5;
            this.loadDisplay.Location = new System.Drawing.Point(278, 137);
            this.loadDisplay.MouseState = MaterialSkin.MouseState.HOVER;
            this.loadDisplay.Name = "loadDisplay";
            this.loadDisplay.Size = new System.Drawing.Size(269, 57);
            this.loadDisplay.TabIndex = 38;
            this.loadDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // offsetLabel
            // 
            this.offsetLabel.AutoSize = true;
            this.tableLayoutPanel10.SetColumnSpan(this.offsetLabel, 2);
            this.offsetLabel.Depth = 0;
            this.offsetLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.offsetLabel.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.offsetLabel.FontType = MaterialSkin.MaterialSkinManager.fontType.Caption;
            this.offsetLabel.Location = new System.Drawing.Point(553, 122);
            this.offsetLabel.MouseState = MaterialSkin.MouseState.HOVER;
            this.offsetLabel.Name = "offsetLabel";
            this.offsetLabel.Size = new System.Drawing.Size(234, 15);
            this.offsetLabel.TabIndex = 39;
            this.offsetLabel.Text = "Offset From Set Point";
            // 
            // offsetDisplay
            // 
            this.offsetDisplay.AutoSize = true;
            this.tableLayoutPanel10.SetColumnSpan(this.offsetDisplay, 2);
            this.offsetDisplay.Depth = 0;
            this.offsetDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.offsetDisplay.Font = new System.Drawing.Font("Roboto", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.offsetDisplay.FontType = MaterialSkin.MaterialSkinManager.fontType.H5;
            this.offsetDisplay.Location = new System.Drawing.Point(553, 137);
            this.offsetDisplay.MouseState = MaterialSkin.MouseState.HOVER;
            this.offsetDisplay.Name = "offsetDisplay";
            this.offsetDisplay.Size = new System.Drawing.Size(234, 57);
            this.offsetDisplay.TabIndex = 40;
            this.offsetDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox1.Image = Images.Logo;
            this.pictureBox1.Location = new System.Drawing.Point(804, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(110, 172);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 43;
            this.pictureBox1.TabStop = false;
            // 
            // materialCheckbox1
            // 
            this.materialCheckbox1.AutoSize = true;
            this.materialCheckbox1.Depth = 0;
            this.materialCheckbox1.Location = new System.Drawing.Point(0, 0);
            this.materialCheckbox1.Margin = new System.Windows.Forms.Padding(0);
            this.materialCheckbox1.MouseLocation = new System.Drawing.Point(-1, -1);
            this.materialCheckbox1.MouseState = MaterialSkin.MouseState.HOVER;
            this.materialCheckbox1.Name = "materialCheckbox1";
            this.materialCheckbox1.ReadOnly = false;
            this.materialCheckbox1.Ripple = true;
            this.materialCheckbox1.Size = new System.Drawing.Size(35, 37);
            this.materialCheckbox1.TabIndex = 0;
            this.materialCheckbox1.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.materialCard7, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.currentTabDisplay, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.tabControl1, 0, 2);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 3;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(928, 733);
            this.tableLayoutPanel6.TabIndex = 29;
            // 
            // currentTabDisplay
            // 
            this.currentTabDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.currentTabDisplay.Location = new System.Drawing.Point(0, 200);
            this.currentTabDisplay.Margin = new System.Windows.Forms.Padding(0);
            this.currentTabDisplay.Name = "currentTabDisplay";
            this.currentTabDisplay.Size = new System.Drawing.Size(928, 30);
            this.currentTabDisplay.TabIndex = 30;
            this.currentTabDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Excel Files|*.xlsx";
            // 
            // shutDownRequestPanel
            // 
            this.shutDownRequestPanel.BackColor = System.Drawing.Color.Tomato;
            this.shutDownRequestPanel.ColumnCount = 3;
            this.shutDownRequestPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.shutDownRequestPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.shutDownRequestPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.shutDownRequestPanel.Controls.Add(this.shutdownRequestMessage, 0, 0);
            this.shutDownRequestPanel.Controls.Add(this.shutdownYesButton, 1, 0);
            this.shutDownRequestPanel.Controls.Add(this.shutdownNoButton, 2, 0);
            this.shutDownRequestPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.shutDownRequestPanel.Location = new System.Drawing.Point(0, 0);
            this.shutDownRequestPanel.Name = "shutDownRequestPanel";
            this.shutDownRequestPanel.RowCount = 1;
            this.shutDownRequestPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.shutDownRequestPanel.Size = new System.Drawing.Size(928, 60);
            this.shutDownRequestPanel.TabIndex = 31;
            this.shutDownRequestPanel.Visible = false;
            // 
            // shutdownRequestMessage
            // 
            this.shutdownRequestMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shutdownRequestMessage.Font = new System.Drawing.Font("Roboto", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.shutdownRequestMessage.ForeColor = System.Drawing.Color.White;
            this.shutdownRequestMessage.Location = new System.Drawing.Point(3, 0);
            this.shutdownRequestMessage.Name = "shutdownRequestMessage";
            this.shutdownRequestMessage.Size = new System.Drawing.Size(682, 60);
            this.shutdownRequestMessage.TabIndex = 0;
            this.shutdownRequestMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // shutdownYesButton
            // 
            this.shutdownYesButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.shutdownYesButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.shutdownYesButton.Depth = 0;
            this.shutdownYesButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shutdownYesButton.HighEmphasis = true;
            this.shutdownYesButton.Icon = null;
            this.shutdownYesButton.Location = new System.Drawing.Point(692, 6);
            this.shutdownYesButton.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.shutdownYesButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.shutdownYesButton.Name = "shutdownYesButton";
            this.shutdownYesButton.NoAccentTextColor = System.Drawing.Color.Empty;
            this.shutdownYesButton.Size = new System.Drawing.Size(112, 48);
            this.shutdownYesButton.TabIndex = 1;
            this.shutdownYesButton.Text = "Yes";
            this.shutdownYesButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.shutdownYesButton.UseAccentColor = false;
            this.shutdownYesButton.UseVisualStyleBackColor = true;
            this.shutdownYesButton.Click += shutdownYesButton_Click;
            // 
            // shutdownNoButton
            // 
            this.shutdownNoButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.shutdownNoButton.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.shutdownNoButton.Depth = 0;
            this.shutdownNoButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shutdownNoButton.HighEmphasis = true;
            this.shutdownNoButton.Icon = null;
            this.shutdownNoButton.Location = new System.Drawing.Point(812, 6);
            this.shutdownNoButton.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.shutdownNoButton.MouseState = MaterialSkin.MouseState.HOVER;
            this.shutdownNoButton.Name = "shutdownNoButton";
            this.shutdownNoButton.NoAccentTextColor = System.Drawing.Color.Empty;
            this.shutdownNoButton.Size = new System.Drawing.Size(112, 48);
            this.shutdownNoButton.TabIndex = 2;
            this.shutdownNoButton.Text = "No";
            this.shutdownNoButton.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.shutdownNoButton.UseAccentColor = false;
            this.shutdownNoButton.UseVisualStyleBackColor = true;
            this.shutdownNoButton.Click += shutdownNoButton_Click;
            // 
            // ElvoTia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(928, 733);
            this.Controls.Add(this.tableLayoutPanel6);
            this.Controls.Add(this.shutDownRequestPanel);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "ElvoTia";
            this.Shown += ConfirmMachineAndReferenceOnStartup;
            this.tabControl1.ResumeLayout(false);
            this.loadCellSelectionPage.ResumeLayout(false);
            this.loadCellSelectionPage.PerformLayout();
            this.loadCellSearchTableLayout.ResumeLayout(false);
            this.loadCellSearchTableLayout.PerformLayout();
            this.testDetailsPage.ResumeLayout(false);
            this.tableLayoutPanel14.ResumeLayout(false);
            this.ExerciseSettingsCard.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.SequenceDetailsCard.ResumeLayout(false);
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.sequenceDisplay).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.activeTestPage.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.materialCard1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.activeTestDisplay).EndInit();
            this.materialCard11.ResumeLayout(false);
            this.tableLayoutPanel15.ResumeLayout(false);
            this.tableLayoutPanel15.PerformLayout();
            this.manualControlPanel.ResumeLayout(false);
            this.manualControlPanel.PerformLayout();
            this.ManualControlCard.ResumeLayout(false);
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel12.PerformLayout();
            this.resultsPage.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.simpleResultsDisplay).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.resultsDisplay).EndInit();
            this.settingsPage.ResumeLayout(false);
            this.settingsPageLayout.ResumeLayout(false);
            this.settingsPageLayout.PerformLayout();
            this.materialCard6.ResumeLayout(false);
            this.materialCard6.PerformLayout();
            this.sequenceBuilderPage.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.sequenceBuilderEntry).EndInit();
            this.refCellEditorPage.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.materialCard8.ResumeLayout(false);
            this.materialCard8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.referenceCoefficientEntry).EndInit();
            this.machineEditorPage.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.advancedPage.ResumeLayout(false);
            this.materialCard10.ResumeLayout(false);
            this.materialCard9.ResumeLayout(false);
            this.tabControl4.ResumeLayout(false);
            this.advMachinePage.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.advStatusPage.ResumeLayout(false);
            this.advStatusPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.fileSystemWatcher1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.errorProvider1).EndInit();
            this.materialCard7.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.shutDownRequestPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
