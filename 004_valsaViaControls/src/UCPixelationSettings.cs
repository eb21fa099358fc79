namespace valsaVia.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using valsaVia.Interface;
    using valsaVia.Render;
    using valsaVia.Utility;

    /// <summary>
    /// Contains settings for pixelating layer fill.
    /// </summary>
    public class UCPixelationSettings
        : SettingsControl
    {
        /// <summary>
        /// Holds the settings.
        /// </summary>
        private PixelationSettings _data = null;

        /// <summary>
        /// Holds the transient settings.
        /// </summary>
        private PixelationSettings _dataTransient = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="UCPixelationSettings"/> class.
        /// </summary>
        public UCPixelationSettings()
        {
            InitializeComponent();
            InitMembers();
        }

        /// <summary>
        /// Initializes the members.
        /// </summary>
        private void InitMembers()
        {
            _data = new PixelationSettings();
            _dataTransient = new PixelationSettings();
        }

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="data">The data.</param>
        public void SetData(PixelationSettings data)
        {
            // Copy first, then align the transient copy, then refresh the controls; UpdateUI reads
            // _data, so the order matters.
            _data.CopyFrom(data);
            SynchronizeTransientData();
            UpdateUI();
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="data">The data.</param>
        public void GetData(PixelationSettings data)
        {
            // Read the controls first, so the caller gets the current UI values and not the last
            // stored ones.
            CollectDataFromUI();
            data.CopyFrom(_data);
        }

        /// <summary>
        /// Collects the data.
        /// </summary>
        public override void CollectData()
        {
            CollectDataFromUI();
        }

        /// <summary>
        /// Collects the transient data.
        /// </summary>
        protected override void CollectTransientData()
        {
            // no internal data.
        }

        /// <summary>
        /// Gets the settings data.
        /// To get the user's intended settings, see GetTransientData().
        /// </summary>
        /// <param name="data">The settings data.</param>
        public override void GetSettingsData(IDataSettings data)
        {
            // Copies _data as last collected; unlike GetData, this does not read the controls
            // first.
            data.CopyFrom(_data);
        }

        /// <summary>
        /// Gets a copy of the settings data.
        /// To get the user's intended settings, see GetTransientData().
        /// </summary>
        /// <param name="data">The settings data.</param>
        public override void GetSettingsDataCopy(out IDataSettings data)
        {
            data = _data.Clone() as IDataSettings;
        }

        /// <summary>
        /// Updates the UI.
        /// </summary>
        protected override void UpdateUI()
        {
            // Keep the previous flag and restore it afterwards, so a call made while OnDataChanged
            // already holds the guard does not clear it early.
            bool oldFlag = _changedByCode;
            // Setting the controls raises ValueChanged and CheckedChanged; the flag makes
            // OnDataChanged ignore them, so loading data neither marks the panel dirty nor
            // notifies listeners.
            _changedByCode = true;

            try
            {
                // NumericUpDown throws ArgumentOutOfRangeException when CellSize is outside the
                // designer range of 2 to 200.
                spinCellSize.Value = _data.CellSize;
                cboxConstranCells.Checked = _data.ConstrainCellsInBoundary;
            }
            finally
            {
                _changedByCode = oldFlag;
            }
        }

        /// <summary>
        /// Gets the transient data.
        /// </summary>
        /// <param name="data">The data.</param>
        public override void GetTransientData(out ShapeDataSettings data)
        {
            // The shape settings are built from a fresh copy, not from _dataTransient itself.
            PixelationSettings tmpData = new PixelationSettings();
            GetTransientData(tmpData);

            // get the shape data.
            data = ShapeDataSettingsHelper.CreateShapeDataSettings(tmpData);
        }

        /// <summary>
        /// Get the transient data.
        /// This data may be tentative, while the user has not committed settings via the "Apply" button.  
        /// </summary>
        /// <param name="data">The settings data.</param>
        private void GetTransientData(PixelationSettings data)
        {
            // A null target is ignored.
            if (data != null)
            {
                data.CopyFrom(_dataTransient);
            }
        }

        /// <summary>
        /// Collects the data from UI.
        /// </summary>
        private void CollectDataFromUI()
        {
            // get settings.
            _data.CellSize = (int)spinCellSize.Value;
            _data.ConstrainCellsInBoundary = cboxConstranCells.Checked;

            // copy transient settings.
            SynchronizeTransientData();
        }

        /// <summary>
        /// Synchronizes the transient data.
        /// </summary>
        private void SynchronizeTransientData()
        {
            // After this, the transient settings match the collected settings.
            _dataTransient.CopyFrom(_data);
        }

        /// <summary>
        /// Called when data changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Arguments.</param>
        protected override void OnDataChanged(object sender, EventArgs e)
        {
            // Ignore changes made by UpdateUI and re-entrant changes raised while this handler is
            // still running.
            if (_changedByCode)
            {
                return;
            }

            _changedByCode = true;

            try
            {
                // This is set before collecting, so the panel stays dirty even if collecting or
                // notifying throws.
                _isDirty = true;

                // 1) collect data.
                CollectData();

                // 2) notify listeners.
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }

            // Any exception is caught and shown above, so this line is still reached and user
            // edits are handled again.
            _changedByCode = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">A value indicating whether the managed resources are to be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCPixelationSettings));
            lblCellSize = new System.Windows.Forms.Label();
            spinCellSize = new System.Windows.Forms.NumericUpDown();
            lblPixels = new System.Windows.Forms.Label();
            cboxConstranCells = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.spinCellSize)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCellSize
            // 
            resources.ApplyResources(this.lblCellSize, "lblCellSize");
            this.lblCellSize.Name = "lblCellSize";
            // 
            // spinCellSize
            // 
            resources.ApplyResources(this.spinCellSize, "spinCellSize");
            this.spinCellSize.Maximum = new decimal(new int[] {200,0,0,0});
            this.spinCellSize.Minimum = new decimal(new int[] {2,0,0,0});
            this.spinCellSize.Name = "spinCellSize";
            this.spinCellSize.Value = new decimal(new int[] {2,0,0,0});
            this.spinCellSize.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // lblPixels
            // 
            resources.ApplyResources(this.lblPixels, "lblPixels");
            this.lblPixels.Name = "lblPixels";
            // 
            // cboxConstranCells
            // 
            resources.ApplyResources(this.cboxConstranCells, "cboxConstranCells");
            this.cboxConstranCells.Name = "cboxConstranCells";
            this.cboxConstranCells.UseVisualStyleBackColor = true;
            this.cboxConstranCells.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // UCPixelationSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboxConstranCells);
            this.Controls.Add(this.lblPixels);
            this.Controls.Add(this.spinCellSize);
            this.Controls.Add(this.lblCellSize);
            this.Name = "UCPixelationSettings";
            ((System.ComponentModel.ISupportInitialize)(this.spinCellSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code

        /// <summary>
        /// Holds component collection.
        /// </summary>
        private IContainer components = null;

        private Label lblCellSize;
        private NumericUpDown spinCellSize;
        private Label lblPixels;
        private CheckBox cboxConstranCells;
    }
}
