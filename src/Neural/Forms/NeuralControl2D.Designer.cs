namespace LORROTEC.Neural.Forms {
  partial class NeuralControl2D {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NeuralControl2D));
      this.trackbContourGraph2D = new System.Windows.Forms.TrackBar();
      this.label37 = new System.Windows.Forms.Label();
      this.cbContourDefault2D = new System.Windows.Forms.CheckBox();
      this.cbContourApproximation2D = new System.Windows.Forms.CheckBox();
      this.cbTrainingPoints2D = new System.Windows.Forms.CheckBox();
      this.label36 = new System.Windows.Forms.Label();
      this.cbApproximationGreed2D = new System.Windows.Forms.CheckBox();
      this.cbApproximationSurface2D = new System.Windows.Forms.CheckBox();
      this.label34 = new System.Windows.Forms.Label();
      this.trackbApproxGraph2D = new System.Windows.Forms.TrackBar();
      this.cbDefaultGreed2D = new System.Windows.Forms.CheckBox();
      this.trackbDefaultGraph2D = new System.Windows.Forms.TrackBar();
      this.cbDefaultSurface2D = new System.Windows.Forms.CheckBox();
      this.label35 = new System.Windows.Forms.Label();
      this.numHighXLimit2D = new System.Windows.Forms.NumericUpDown();
      this.label30 = new System.Windows.Forms.Label();
      this.numHighYLimit2D = new System.Windows.Forms.NumericUpDown();
      this.numLowYLimit2D = new System.Windows.Forms.NumericUpDown();
      this.numLowXLimit2D = new System.Windows.Forms.NumericUpDown();
      this.label31 = new System.Windows.Forms.Label();
      this.label32 = new System.Windows.Forms.Label();
      this.label33 = new System.Windows.Forms.Label();
      this.tbEquationError2D = new System.Windows.Forms.TextBox();
      this.rbRmsTrainError2D = new System.Windows.Forms.RadioButton();
      this.rbMaxTrainError2D = new System.Windows.Forms.RadioButton();
      this.rbRmsVerError2D = new System.Windows.Forms.RadioButton();
      this.rbMaxVerError2D = new System.Windows.Forms.RadioButton();
      this.tbRmsTrainError2D = new System.Windows.Forms.TextBox();
      this.label26 = new System.Windows.Forms.Label();
      this.label27 = new System.Windows.Forms.Label();
      this.tbMaxTrainError2D = new System.Windows.Forms.TextBox();
      this.tbRmsVerError2D = new System.Windows.Forms.TextBox();
      this.tbMaxVerError2D = new System.Windows.Forms.TextBox();
      this.label28 = new System.Windows.Forms.Label();
      this.label29 = new System.Windows.Forms.Label();
      this.errorConvergence2D = new ZedGraph.ZedGraphControl();
      this.numHiddenNeuronL22D = new System.Windows.Forms.NumericUpDown();
      this.numHiddenNeuron2D = new System.Windows.Forms.NumericUpDown();
      this.btLoadANN2D = new System.Windows.Forms.Button();
      this.btSaveANN2D = new System.Windows.Forms.Button();
      this.btReset2D = new System.Windows.Forms.Button();
      this.btStart2D = new System.Windows.Forms.Button();
      this.numOutputSafety2D = new System.Windows.Forms.NumericUpDown();
      this.label17 = new System.Windows.Forms.Label();
      this.numInputSafety2D = new System.Windows.Forms.NumericUpDown();
      this.label18 = new System.Windows.Forms.Label();
      this.label20 = new System.Windows.Forms.Label();
      this.numMomentum2D = new System.Windows.Forms.NumericUpDown();
      this.numLearningRate2D = new System.Windows.Forms.NumericUpDown();
      this.numRMS2D = new System.Windows.Forms.NumericUpDown();
      this.numEpochBundle2D = new System.Windows.Forms.NumericUpDown();
      this.numMaxEpoch2D = new System.Windows.Forms.NumericUpDown();
      this.label21 = new System.Windows.Forms.Label();
      this.label22 = new System.Windows.Forms.Label();
      this.label23 = new System.Windows.Forms.Label();
      this.label24 = new System.Windows.Forms.Label();
      this.label25 = new System.Windows.Forms.Label();
      this.cbRandomData2D = new System.Windows.Forms.CheckBox();
      this.btnGenerateOptData2D = new System.Windows.Forms.Button();
      this.numSamplesX2D = new System.Windows.Forms.NumericUpDown();
      this.label14 = new System.Windows.Forms.Label();
      this.cbEquation2D = new System.Windows.Forms.ComboBox();
      this.tbSelfMadeEquation2D = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.cbSelfMade2D = new System.Windows.Forms.CheckBox();
      this.btLoad2D = new System.Windows.Forms.Button();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.cbScaleTo = new System.Windows.Forms.CheckBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.btnShowDefault = new System.Windows.Forms.Button();
      this.numSamplesY2D = new System.Windows.Forms.NumericUpDown();
      this.label10 = new System.Windows.Forms.Label();
      this.groupBox4 = new System.Windows.Forms.GroupBox();
      this.progressBar1 = new System.Windows.Forms.ProgressBar();
      this.btnShowApprox = new System.Windows.Forms.Button();
      this.btStop2D = new System.Windows.Forms.Button();
      this.groupBox8 = new System.Windows.Forms.GroupBox();
      this.backgroundWorker2D = new System.ComponentModel.BackgroundWorker();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.menuTooltips = new System.Windows.Forms.ToolStripMenuItem();
      this.menuTooltipEnabled = new System.Windows.Forms.ToolStripMenuItem();
      this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.menuTooltipColor = new System.Windows.Forms.ToolStripMenuItem();
      this.menuTooltipBackground = new System.Windows.Forms.ToolStripMenuItem();
      this.menuTooltipForeground = new System.Windows.Forms.ToolStripMenuItem();
      this.menuDelayTime = new System.Windows.Forms.ToolStripMenuItem();
      this.menuTooltipDelayValue = new System.Windows.Forms.ToolStripTextBox();
      this.menuDisplayTime = new System.Windows.Forms.ToolStripMenuItem();
      this.menuTooltipDisplayTimeValue = new System.Windows.Forms.ToolStripTextBox();
      this.colorDialog1 = new System.Windows.Forms.ColorDialog();
      this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.trackbContourGraph2D)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.trackbApproxGraph2D)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.trackbDefaultGraph2D)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numHighXLimit2D)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numHighYLimit2D)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numLowYLimit2D)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numLowXLimit2D)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numHiddenNeuronL22D)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numHiddenNeuron2D)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numOutputSafety2D)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numInputSafety2D)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numMomentum2D)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numLearningRate2D)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numRMS2D)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numEpochBundle2D)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numMaxEpoch2D)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numSamplesX2D)).BeginInit();
      this.groupBox3.SuspendLayout();
      this.groupBox2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numSamplesY2D)).BeginInit();
      this.groupBox4.SuspendLayout();
      this.contextMenuStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // trackbContourGraph2D
      // 
      this.trackbContourGraph2D.Location = new System.Drawing.Point(857, 195);
      this.trackbContourGraph2D.Margin = new System.Windows.Forms.Padding(2);
      this.trackbContourGraph2D.Maximum = 100;
      this.trackbContourGraph2D.Name = "trackbContourGraph2D";
      this.trackbContourGraph2D.Orientation = System.Windows.Forms.Orientation.Vertical;
      this.trackbContourGraph2D.Size = new System.Drawing.Size(45, 79);
      this.trackbContourGraph2D.TabIndex = 233;
      this.trackbContourGraph2D.Value = 100;
      this.trackbContourGraph2D.Scroll += new System.EventHandler(this.trackbContourGraph2D_Scroll);
      // 
      // label37
      // 
      this.label37.AutoSize = true;
      this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label37.Location = new System.Drawing.Point(767, 181);
      this.label37.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label37.Name = "label37";
      this.label37.Size = new System.Drawing.Size(76, 13);
      this.label37.TabIndex = 234;
      this.label37.Text = "Contour Graph";
      // 
      // cbContourDefault2D
      // 
      this.cbContourDefault2D.AutoSize = true;
      this.cbContourDefault2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cbContourDefault2D.Location = new System.Drawing.Point(770, 206);
      this.cbContourDefault2D.Margin = new System.Windows.Forms.Padding(2);
      this.cbContourDefault2D.Name = "cbContourDefault2D";
      this.cbContourDefault2D.Size = new System.Drawing.Size(61, 17);
      this.cbContourDefault2D.TabIndex = 235;
      this.cbContourDefault2D.Text = "Original";
      this.cbContourDefault2D.UseVisualStyleBackColor = true;
      this.cbContourDefault2D.CheckedChanged += new System.EventHandler(this.cbContourDefault2D_CheckedChanged);
      // 
      // cbContourApproximation2D
      // 
      this.cbContourApproximation2D.AutoSize = true;
      this.cbContourApproximation2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cbContourApproximation2D.Location = new System.Drawing.Point(770, 227);
      this.cbContourApproximation2D.Margin = new System.Windows.Forms.Padding(2);
      this.cbContourApproximation2D.Name = "cbContourApproximation2D";
      this.cbContourApproximation2D.Size = new System.Drawing.Size(92, 17);
      this.cbContourApproximation2D.TabIndex = 236;
      this.cbContourApproximation2D.Text = "Approximation";
      this.cbContourApproximation2D.UseVisualStyleBackColor = true;
      this.cbContourApproximation2D.CheckedChanged += new System.EventHandler(this.cbContourApproximation2D_CheckedChanged);
      // 
      // cbTrainingPoints2D
      // 
      this.cbTrainingPoints2D.AutoSize = true;
      this.cbTrainingPoints2D.Checked = true;
      this.cbTrainingPoints2D.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cbTrainingPoints2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cbTrainingPoints2D.Location = new System.Drawing.Point(320, 206);
      this.cbTrainingPoints2D.Margin = new System.Windows.Forms.Padding(2);
      this.cbTrainingPoints2D.Name = "cbTrainingPoints2D";
      this.cbTrainingPoints2D.Size = new System.Drawing.Size(55, 17);
      this.cbTrainingPoints2D.TabIndex = 232;
      this.cbTrainingPoints2D.Text = "Points";
      this.cbTrainingPoints2D.UseVisualStyleBackColor = true;
      this.cbTrainingPoints2D.CheckedChanged += new System.EventHandler(this.cbTrainingPoints2D_CheckedChanged);
      // 
      // label36
      // 
      this.label36.AutoSize = true;
      this.label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label36.Location = new System.Drawing.Point(319, 181);
      this.label36.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label36.Name = "label36";
      this.label36.Size = new System.Drawing.Size(77, 13);
      this.label36.TabIndex = 231;
      this.label36.Text = "Training Points";
      // 
      // cbApproximationGreed2D
      // 
      this.cbApproximationGreed2D.AutoSize = true;
      this.cbApproximationGreed2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cbApproximationGreed2D.Location = new System.Drawing.Point(602, 227);
      this.cbApproximationGreed2D.Margin = new System.Windows.Forms.Padding(2);
      this.cbApproximationGreed2D.Name = "cbApproximationGreed2D";
      this.cbApproximationGreed2D.Size = new System.Drawing.Size(45, 17);
      this.cbApproximationGreed2D.TabIndex = 230;
      this.cbApproximationGreed2D.Text = "Grid";
      this.cbApproximationGreed2D.UseVisualStyleBackColor = true;
      this.cbApproximationGreed2D.CheckedChanged += new System.EventHandler(this.cbApproximationGreed2D_CheckedChanged);
      // 
      // cbApproximationSurface2D
      // 
      this.cbApproximationSurface2D.AutoSize = true;
      this.cbApproximationSurface2D.Checked = true;
      this.cbApproximationSurface2D.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cbApproximationSurface2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cbApproximationSurface2D.Location = new System.Drawing.Point(602, 206);
      this.cbApproximationSurface2D.Margin = new System.Windows.Forms.Padding(2);
      this.cbApproximationSurface2D.Name = "cbApproximationSurface2D";
      this.cbApproximationSurface2D.Size = new System.Drawing.Size(63, 17);
      this.cbApproximationSurface2D.TabIndex = 229;
      this.cbApproximationSurface2D.Text = "Surface";
      this.cbApproximationSurface2D.UseVisualStyleBackColor = true;
      this.cbApproximationSurface2D.CheckedChanged += new System.EventHandler(this.cbApproximationSurface2D_CheckedChanged);
      // 
      // label34
      // 
      this.label34.AutoSize = true;
      this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label34.Location = new System.Drawing.Point(598, 181);
      this.label34.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label34.Name = "label34";
      this.label34.Size = new System.Drawing.Size(105, 13);
      this.label34.TabIndex = 228;
      this.label34.Text = "Approximation Graph";
      // 
      // trackbApproxGraph2D
      // 
      this.trackbApproxGraph2D.Location = new System.Drawing.Point(665, 199);
      this.trackbApproxGraph2D.Margin = new System.Windows.Forms.Padding(2);
      this.trackbApproxGraph2D.Maximum = 100;
      this.trackbApproxGraph2D.Name = "trackbApproxGraph2D";
      this.trackbApproxGraph2D.Orientation = System.Windows.Forms.Orientation.Vertical;
      this.trackbApproxGraph2D.Size = new System.Drawing.Size(45, 72);
      this.trackbApproxGraph2D.TabIndex = 227;
      this.trackbApproxGraph2D.Value = 70;
      this.trackbApproxGraph2D.Scroll += new System.EventHandler(this.trackbApproxGraph2D_Scroll);
      // 
      // cbDefaultGreed2D
      // 
      this.cbDefaultGreed2D.AutoSize = true;
      this.cbDefaultGreed2D.Checked = true;
      this.cbDefaultGreed2D.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cbDefaultGreed2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cbDefaultGreed2D.Location = new System.Drawing.Point(466, 227);
      this.cbDefaultGreed2D.Margin = new System.Windows.Forms.Padding(2);
      this.cbDefaultGreed2D.Name = "cbDefaultGreed2D";
      this.cbDefaultGreed2D.Size = new System.Drawing.Size(45, 17);
      this.cbDefaultGreed2D.TabIndex = 226;
      this.cbDefaultGreed2D.Text = "Grid";
      this.cbDefaultGreed2D.UseVisualStyleBackColor = true;
      this.cbDefaultGreed2D.CheckedChanged += new System.EventHandler(this.cbDefaultGreed2D_CheckedChanged);
      // 
      // trackbDefaultGraph2D
      // 
      this.trackbDefaultGraph2D.Location = new System.Drawing.Point(523, 195);
      this.trackbDefaultGraph2D.Margin = new System.Windows.Forms.Padding(2);
      this.trackbDefaultGraph2D.Maximum = 100;
      this.trackbDefaultGraph2D.Name = "trackbDefaultGraph2D";
      this.trackbDefaultGraph2D.Orientation = System.Windows.Forms.Orientation.Vertical;
      this.trackbDefaultGraph2D.Size = new System.Drawing.Size(45, 79);
      this.trackbDefaultGraph2D.TabIndex = 223;
      this.trackbDefaultGraph2D.Value = 50;
      this.trackbDefaultGraph2D.Scroll += new System.EventHandler(this.trackbDefaultGraph2D_Scroll);
      // 
      // cbDefaultSurface2D
      // 
      this.cbDefaultSurface2D.AutoSize = true;
      this.cbDefaultSurface2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cbDefaultSurface2D.Location = new System.Drawing.Point(466, 206);
      this.cbDefaultSurface2D.Margin = new System.Windows.Forms.Padding(2);
      this.cbDefaultSurface2D.Name = "cbDefaultSurface2D";
      this.cbDefaultSurface2D.Size = new System.Drawing.Size(63, 17);
      this.cbDefaultSurface2D.TabIndex = 225;
      this.cbDefaultSurface2D.Text = "Surface";
      this.cbDefaultSurface2D.UseVisualStyleBackColor = true;
      this.cbDefaultSurface2D.CheckedChanged += new System.EventHandler(this.cbDefaultSurface2D_CheckedChanged);
      // 
      // label35
      // 
      this.label35.AutoSize = true;
      this.label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label35.Location = new System.Drawing.Point(461, 181);
      this.label35.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label35.Name = "label35";
      this.label35.Size = new System.Drawing.Size(74, 13);
      this.label35.TabIndex = 224;
      this.label35.Text = "Original Graph";
      // 
      // numHighXLimit2D
      // 
      this.numHighXLimit2D.DecimalPlaces = 1;
      this.numHighXLimit2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.numHighXLimit2D.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
      this.numHighXLimit2D.Location = new System.Drawing.Point(488, 96);
      this.numHighXLimit2D.Margin = new System.Windows.Forms.Padding(2);
      this.numHighXLimit2D.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
      this.numHighXLimit2D.Name = "numHighXLimit2D";
      this.numHighXLimit2D.Size = new System.Drawing.Size(46, 20);
      this.numHighXLimit2D.TabIndex = 212;
      this.numHighXLimit2D.Value = new decimal(new int[] { 1, 0, 0, 0 });
      this.numHighXLimit2D.ValueChanged += new System.EventHandler(this.numHighXLimit2D_ValueChanged);
      // 
      // label30
      // 
      this.label30.AutoSize = true;
      this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label30.Location = new System.Drawing.Point(479, 80);
      this.label30.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label30.Name = "label30";
      this.label30.Size = new System.Drawing.Size(71, 13);
      this.label30.TabIndex = 217;
      this.label30.Text = "Max X Bound";
      // 
      // numHighYLimit2D
      // 
      this.numHighYLimit2D.DecimalPlaces = 1;
      this.numHighYLimit2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.numHighYLimit2D.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
      this.numHighYLimit2D.Location = new System.Drawing.Point(406, 65);
      this.numHighYLimit2D.Margin = new System.Windows.Forms.Padding(2);
      this.numHighYLimit2D.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
      this.numHighYLimit2D.Name = "numHighYLimit2D";
      this.numHighYLimit2D.Size = new System.Drawing.Size(46, 20);
      this.numHighYLimit2D.TabIndex = 210;
      this.numHighYLimit2D.Value = new decimal(new int[] { 1, 0, 0, 0 });
      this.numHighYLimit2D.ValueChanged += new System.EventHandler(this.numHighYLimit2D_ValueChanged);
      // 
      // numLowYLimit2D
      // 
      this.numLowYLimit2D.DecimalPlaces = 1;
      this.numLowYLimit2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.numLowYLimit2D.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
      this.numLowYLimit2D.Location = new System.Drawing.Point(406, 125);
      this.numLowYLimit2D.Margin = new System.Windows.Forms.Padding(2);
      this.numLowYLimit2D.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
      this.numLowYLimit2D.Minimum = new decimal(new int[] { 10, 0, 0, -2147483648 });
      this.numLowYLimit2D.Name = "numLowYLimit2D";
      this.numLowYLimit2D.Size = new System.Drawing.Size(46, 20);
      this.numLowYLimit2D.TabIndex = 211;
      this.numLowYLimit2D.Tag = "";
      this.numLowYLimit2D.Value = new decimal(new int[] { 1, 0, 0, -2147483648 });
      this.numLowYLimit2D.ValueChanged += new System.EventHandler(this.numLowYLimit2D_ValueChanged);
      // 
      // numLowXLimit2D
      // 
      this.numLowXLimit2D.DecimalPlaces = 1;
      this.numLowXLimit2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.numLowXLimit2D.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
      this.numLowXLimit2D.Location = new System.Drawing.Point(328, 96);
      this.numLowXLimit2D.Margin = new System.Windows.Forms.Padding(2);
      this.numLowXLimit2D.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
      this.numLowXLimit2D.Minimum = new decimal(new int[] { 10, 0, 0, -2147483648 });
      this.numLowXLimit2D.Name = "numLowXLimit2D";
      this.numLowXLimit2D.Size = new System.Drawing.Size(46, 20);
      this.numLowXLimit2D.TabIndex = 213;
      this.numLowXLimit2D.Value = new decimal(new int[] { 1, 0, 0, -2147483648 });
      this.numLowXLimit2D.ValueChanged += new System.EventHandler(this.numLowXLimit2D_ValueChanged);
      // 
      // label31
      // 
      this.label31.AutoSize = true;
      this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label31.Location = new System.Drawing.Point(395, 109);
      this.label31.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label31.Name = "label31";
      this.label31.Size = new System.Drawing.Size(68, 13);
      this.label31.TabIndex = 214;
      this.label31.Text = "Min Y Bound";
      // 
      // label32
      // 
      this.label32.AutoSize = true;
      this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label32.Location = new System.Drawing.Point(395, 49);
      this.label32.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label32.Name = "label32";
      this.label32.Size = new System.Drawing.Size(71, 13);
      this.label32.TabIndex = 215;
      this.label32.Text = "Max Y Bound";
      // 
      // label33
      // 
      this.label33.AutoSize = true;
      this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label33.Location = new System.Drawing.Point(319, 80);
      this.label33.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label33.Name = "label33";
      this.label33.Size = new System.Drawing.Size(68, 13);
      this.label33.TabIndex = 216;
      this.label33.Text = "Min X Bound";
      // 
      // tbEquationError2D
      // 
      this.tbEquationError2D.BackColor = System.Drawing.SystemColors.Menu;
      this.tbEquationError2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.tbEquationError2D.ForeColor = System.Drawing.Color.Red;
      this.tbEquationError2D.Location = new System.Drawing.Point(1, 493);
      this.tbEquationError2D.Margin = new System.Windows.Forms.Padding(2);
      this.tbEquationError2D.Multiline = true;
      this.tbEquationError2D.Name = "tbEquationError2D";
      this.tbEquationError2D.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
      this.tbEquationError2D.Size = new System.Drawing.Size(936, 19);
      this.tbEquationError2D.TabIndex = 209;
      this.tbEquationError2D.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // rbRmsTrainError2D
      // 
      this.rbRmsTrainError2D.AutoSize = true;
      this.rbRmsTrainError2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.rbRmsTrainError2D.Location = new System.Drawing.Point(536, 338);
      this.rbRmsTrainError2D.Margin = new System.Windows.Forms.Padding(2);
      this.rbRmsTrainError2D.Name = "rbRmsTrainError2D";
      this.rbRmsTrainError2D.Size = new System.Drawing.Size(14, 13);
      this.rbRmsTrainError2D.TabIndex = 208;
      this.rbRmsTrainError2D.UseVisualStyleBackColor = true;
      this.rbRmsTrainError2D.CheckedChanged += new System.EventHandler(this.rbRmsTrainError2D_CheckedChanged);
      // 
      // rbMaxTrainError2D
      // 
      this.rbMaxTrainError2D.AutoSize = true;
      this.rbMaxTrainError2D.Checked = true;
      this.rbMaxTrainError2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.rbMaxTrainError2D.Location = new System.Drawing.Point(536, 308);
      this.rbMaxTrainError2D.Margin = new System.Windows.Forms.Padding(2);
      this.rbMaxTrainError2D.Name = "rbMaxTrainError2D";
      this.rbMaxTrainError2D.Size = new System.Drawing.Size(14, 13);
      this.rbMaxTrainError2D.TabIndex = 207;
      this.rbMaxTrainError2D.TabStop = true;
      this.rbMaxTrainError2D.UseVisualStyleBackColor = true;
      this.rbMaxTrainError2D.CheckedChanged += new System.EventHandler(this.rbMaxTrainError2D_CheckedChanged);
      // 
      // rbRmsVerError2D
      // 
      this.rbRmsVerError2D.AutoSize = true;
      this.rbRmsVerError2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.rbRmsVerError2D.Location = new System.Drawing.Point(536, 398);
      this.rbRmsVerError2D.Margin = new System.Windows.Forms.Padding(2);
      this.rbRmsVerError2D.Name = "rbRmsVerError2D";
      this.rbRmsVerError2D.Size = new System.Drawing.Size(14, 13);
      this.rbRmsVerError2D.TabIndex = 206;
      this.rbRmsVerError2D.UseVisualStyleBackColor = true;
      this.rbRmsVerError2D.CheckedChanged += new System.EventHandler(this.rbRmsVerError2D_CheckedChanged);
      // 
      // rbMaxVerError2D
      // 
      this.rbMaxVerError2D.AutoSize = true;
      this.rbMaxVerError2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.rbMaxVerError2D.Location = new System.Drawing.Point(536, 368);
      this.rbMaxVerError2D.Margin = new System.Windows.Forms.Padding(2);
      this.rbMaxVerError2D.Name = "rbMaxVerError2D";
      this.rbMaxVerError2D.Size = new System.Drawing.Size(14, 13);
      this.rbMaxVerError2D.TabIndex = 205;
      this.rbMaxVerError2D.UseVisualStyleBackColor = true;
      this.rbMaxVerError2D.CheckedChanged += new System.EventHandler(this.rbMaxVerError2D_CheckedChanged);
      // 
      // tbRmsTrainError2D
      // 
      this.tbRmsTrainError2D.BackColor = System.Drawing.SystemColors.Control;
      this.tbRmsTrainError2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.tbRmsTrainError2D.Location = new System.Drawing.Point(454, 336);
      this.tbRmsTrainError2D.Margin = new System.Windows.Forms.Padding(2);
      this.tbRmsTrainError2D.Name = "tbRmsTrainError2D";
      this.tbRmsTrainError2D.Size = new System.Drawing.Size(75, 20);
      this.tbRmsTrainError2D.TabIndex = 204;
      // 
      // label26
      // 
      this.label26.AutoSize = true;
      this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label26.Location = new System.Drawing.Point(320, 338);
      this.label26.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label26.Name = "label26";
      this.label26.Size = new System.Drawing.Size(94, 13);
      this.label26.TabIndex = 203;
      this.label26.Text = "Rms Training Error";
      // 
      // label27
      // 
      this.label27.AutoSize = true;
      this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label27.Location = new System.Drawing.Point(320, 308);
      this.label27.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label27.Name = "label27";
      this.label27.Size = new System.Drawing.Size(93, 13);
      this.label27.TabIndex = 202;
      this.label27.Text = "Max Training Error";
      // 
      // tbMaxTrainError2D
      // 
      this.tbMaxTrainError2D.BackColor = System.Drawing.SystemColors.Control;
      this.tbMaxTrainError2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.tbMaxTrainError2D.Location = new System.Drawing.Point(454, 306);
      this.tbMaxTrainError2D.Margin = new System.Windows.Forms.Padding(2);
      this.tbMaxTrainError2D.Name = "tbMaxTrainError2D";
      this.tbMaxTrainError2D.Size = new System.Drawing.Size(75, 20);
      this.tbMaxTrainError2D.TabIndex = 201;
      // 
      // tbRmsVerError2D
      // 
      this.tbRmsVerError2D.BackColor = System.Drawing.SystemColors.Control;
      this.tbRmsVerError2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.tbRmsVerError2D.Location = new System.Drawing.Point(454, 396);
      this.tbRmsVerError2D.Margin = new System.Windows.Forms.Padding(2);
      this.tbRmsVerError2D.Name = "tbRmsVerError2D";
      this.tbRmsVerError2D.Size = new System.Drawing.Size(76, 20);
      this.tbRmsVerError2D.TabIndex = 200;
      // 
      // tbMaxVerError2D
      // 
      this.tbMaxVerError2D.BackColor = System.Drawing.SystemColors.Control;
      this.tbMaxVerError2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.tbMaxVerError2D.Location = new System.Drawing.Point(454, 366);
      this.tbMaxVerError2D.Margin = new System.Windows.Forms.Padding(2);
      this.tbMaxVerError2D.Name = "tbMaxVerError2D";
      this.tbMaxVerError2D.Size = new System.Drawing.Size(76, 20);
      this.tbMaxVerError2D.TabIndex = 199;
      // 
      // label28
      // 
      this.label28.AutoSize = true;
      this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label28.Location = new System.Drawing.Point(320, 398);
      this.label28.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label28.Name = "label28";
      this.label28.Size = new System.Drawing.Size(108, 13);
      this.label28.TabIndex = 198;
      this.label28.Text = "Rms Verification Error";
      // 
      // label29
      // 
      this.label29.AutoSize = true;
      this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label29.Location = new System.Drawing.Point(320, 368);
      this.label29.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label29.Name = "label29";
      this.label29.Size = new System.Drawing.Size(107, 13);
      this.label29.TabIndex = 197;
      this.label29.Text = "Max Verification Error";
      // 
      // errorConvergence2D
      // 
      this.errorConvergence2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.errorConvergence2D.Location = new System.Drawing.Point(577, 302);
      this.errorConvergence2D.Margin = new System.Windows.Forms.Padding(6);
      this.errorConvergence2D.Name = "errorConvergence2D";
      this.errorConvergence2D.ScrollGrace = 0D;
      this.errorConvergence2D.ScrollMaxX = 0D;
      this.errorConvergence2D.ScrollMaxY = 0D;
      this.errorConvergence2D.ScrollMaxY2 = 0D;
      this.errorConvergence2D.ScrollMinX = 0D;
      this.errorConvergence2D.ScrollMinY = 0D;
      this.errorConvergence2D.ScrollMinY2 = 0D;
      this.errorConvergence2D.Size = new System.Drawing.Size(347, 116);
      this.errorConvergence2D.TabIndex = 196;
      this.toolTip1.SetToolTip(this.errorConvergence2D, "This shows variation of approximatin error measures\r\nin the course of training.");
      // 
      // numHiddenNeuronL22D
      // 
      this.numHiddenNeuronL22D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.numHiddenNeuronL22D.Location = new System.Drawing.Point(226, 220);
      this.numHiddenNeuronL22D.Margin = new System.Windows.Forms.Padding(2);
      this.numHiddenNeuronL22D.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
      this.numHiddenNeuronL22D.Name = "numHiddenNeuronL22D";
      this.numHiddenNeuronL22D.Size = new System.Drawing.Size(60, 20);
      this.numHiddenNeuronL22D.TabIndex = 195;
      this.numHiddenNeuronL22D.Tag = "";
      this.toolTip1.SetToolTip(this.numHiddenNeuronL22D, resources.GetString("numHiddenNeuronL22D.ToolTip"));
      this.numHiddenNeuronL22D.ValueChanged += new System.EventHandler(this.numHiddenNeuronL22D_ValueChanged);
      // 
      // numHiddenNeuron2D
      // 
      this.numHiddenNeuron2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.numHiddenNeuron2D.Location = new System.Drawing.Point(160, 220);
      this.numHiddenNeuron2D.Margin = new System.Windows.Forms.Padding(2);
      this.numHiddenNeuron2D.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
      this.numHiddenNeuron2D.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.numHiddenNeuron2D.Name = "numHiddenNeuron2D";
      this.numHiddenNeuron2D.Size = new System.Drawing.Size(60, 20);
      this.numHiddenNeuron2D.TabIndex = 194;
      this.numHiddenNeuron2D.Tag = "";
      this.toolTip1.SetToolTip(this.numHiddenNeuron2D, "Select number of neurons in the first layer here.");
      this.numHiddenNeuron2D.Value = new decimal(new int[] { 5, 0, 0, 0 });
      this.numHiddenNeuron2D.ValueChanged += new System.EventHandler(this.numHiddenNeuron2D_ValueChanged);
      // 
      // btLoadANN2D
      // 
      this.btLoadANN2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btLoadANN2D.Location = new System.Drawing.Point(213, 4);
      this.btLoadANN2D.Margin = new System.Windows.Forms.Padding(2);
      this.btLoadANN2D.Name = "btLoadANN2D";
      this.btLoadANN2D.Size = new System.Drawing.Size(75, 24);
      this.btLoadANN2D.TabIndex = 193;
      this.btLoadANN2D.Text = "Load ANN";
      this.btLoadANN2D.UseVisualStyleBackColor = true;
      this.btLoadANN2D.Visible = false;
      // 
      // btSaveANN2D
      // 
      this.btSaveANN2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btSaveANN2D.Location = new System.Drawing.Point(134, 4);
      this.btSaveANN2D.Margin = new System.Windows.Forms.Padding(2);
      this.btSaveANN2D.Name = "btSaveANN2D";
      this.btSaveANN2D.Size = new System.Drawing.Size(75, 24);
      this.btSaveANN2D.TabIndex = 192;
      this.btSaveANN2D.Text = "Save ANN";
      this.btSaveANN2D.UseVisualStyleBackColor = true;
      this.btSaveANN2D.Visible = false;
      // 
      // btReset2D
      // 
      this.btReset2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btReset2D.Location = new System.Drawing.Point(256, 17);
      this.btReset2D.Margin = new System.Windows.Forms.Padding(2);
      this.btReset2D.Name = "btReset2D";
      this.btReset2D.Size = new System.Drawing.Size(112, 24);
      this.btReset2D.TabIndex = 191;
      this.btReset2D.Text = "Reset";
      this.toolTip1.SetToolTip(this.btReset2D, "Resets everything.\r\nTraining data are deleted, as well as training results.");
      this.btReset2D.UseVisualStyleBackColor = true;
      this.btReset2D.Click += new System.EventHandler(this.btReset2D_Click);
      // 
      // btStart2D
      // 
      this.btStart2D.Enabled = false;
      this.btStart2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btStart2D.Location = new System.Drawing.Point(13, 458);
      this.btStart2D.Margin = new System.Windows.Forms.Padding(2);
      this.btStart2D.Name = "btStart2D";
      this.btStart2D.Size = new System.Drawing.Size(112, 24);
      this.btStart2D.TabIndex = 190;
      this.btStart2D.Text = "Train Network";
      this.toolTip1.SetToolTip(this.btStart2D, "Click to start training the neural network.\r\nProgress bar to the right will show the progress of training\r\nprocedure.");
      this.btStart2D.UseVisualStyleBackColor = true;
      this.btStart2D.Click += new System.EventHandler(this.btStart2D_Click);
      // 
      // numOutputSafety2D
      // 
      this.numOutputSafety2D.DecimalPlaces = 1;
      this.numOutputSafety2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.numOutputSafety2D.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
      this.numOutputSafety2D.Location = new System.Drawing.Point(198, 414);
      this.numOutputSafety2D.Margin = new System.Windows.Forms.Padding(2);
      this.numOutputSafety2D.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
      this.numOutputSafety2D.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.numOutputSafety2D.Name = "numOutputSafety2D";
      this.numOutputSafety2D.Size = new System.Drawing.Size(90, 20);
      this.numOutputSafety2D.TabIndex = 189;
      this.toolTip1.SetToolTip(this.numOutputSafety2D, "Factor by which the interval attainable by the outputs (and thus  range of the mapping function) \r\nis larger than the interval within which training values lie.");
      this.numOutputSafety2D.Value = new decimal(new int[] { 13, 0, 0, 65536 });
      this.numOutputSafety2D.ValueChanged += new System.EventHandler(this.numOutputSafety2D_ValueChanged);
      // 
      // label17
      // 
      this.label17.AutoSize = true;
      this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label17.Location = new System.Drawing.Point(9, 416);
      this.label17.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label17.Name = "label17";
      this.label17.Size = new System.Drawing.Size(105, 13);
      this.label17.TabIndex = 188;
      this.label17.Text = "Output Safety Factor";
      // 
      // numInputSafety2D
      // 
      this.numInputSafety2D.DecimalPlaces = 1;
      this.numInputSafety2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.numInputSafety2D.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
      this.numInputSafety2D.Location = new System.Drawing.Point(198, 386);
      this.numInputSafety2D.Margin = new System.Windows.Forms.Padding(2);
      this.numInputSafety2D.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
      this.numInputSafety2D.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.numInputSafety2D.Name = "numInputSafety2D";
      this.numInputSafety2D.Size = new System.Drawing.Size(90, 20);
      this.numInputSafety2D.TabIndex = 187;
      this.toolTip1.SetToolTip(this.numInputSafety2D, "Defines how much smaller from the reference [-1, 1] interval is the interval to which all inputs from the training \r\ndata fall when scaled before being fed to the network.");
      this.numInputSafety2D.Value = new decimal(new int[] { 13, 0, 0, 65536 });
      this.numInputSafety2D.ValueChanged += new System.EventHandler(this.numInputSafety2D_ValueChanged);
      // 
      // label18
      // 
      this.label18.AutoSize = true;
      this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label18.Location = new System.Drawing.Point(9, 389);
      this.label18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label18.Name = "label18";
      this.label18.Size = new System.Drawing.Size(97, 13);
      this.label18.TabIndex = 186;
      this.label18.Text = "Input Safety Factor";
      // 
      // label20
      // 
      this.label20.AutoSize = true;
      this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label20.Location = new System.Drawing.Point(9, 223);
      this.label20.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label20.Name = "label20";
      this.label20.Size = new System.Drawing.Size(123, 13);
      this.label20.TabIndex = 185;
      this.label20.Text = "Neurons in hidden layers";
      // 
      // numMomentum2D
      // 
      this.numMomentum2D.DecimalPlaces = 2;
      this.numMomentum2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.numMomentum2D.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
      this.numMomentum2D.Location = new System.Drawing.Point(198, 359);
      this.numMomentum2D.Margin = new System.Windows.Forms.Padding(2);
      this.numMomentum2D.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
      this.numMomentum2D.Name = "numMomentum2D";
      this.numMomentum2D.Size = new System.Drawing.Size(90, 20);
      this.numMomentum2D.TabIndex = 184;
      this.toolTip1.SetToolTip(this.numMomentum2D, resources.GetString("numMomentum2D.ToolTip"));
      this.numMomentum2D.Value = new decimal(new int[] { 6, 0, 0, 65536 });
      this.numMomentum2D.ValueChanged += new System.EventHandler(this.numMomentum2D_ValueChanged);
      // 
      // numLearningRate2D
      // 
      this.numLearningRate2D.DecimalPlaces = 2;
      this.numLearningRate2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.numLearningRate2D.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
      this.numLearningRate2D.Location = new System.Drawing.Point(198, 331);
      this.numLearningRate2D.Margin = new System.Windows.Forms.Padding(2);
      this.numLearningRate2D.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
      this.numLearningRate2D.Name = "numLearningRate2D";
      this.numLearningRate2D.Size = new System.Drawing.Size(90, 20);
      this.numLearningRate2D.TabIndex = 183;
      this.toolTip1.SetToolTip(this.numLearningRate2D, resources.GetString("numLearningRate2D.ToolTip"));
      this.numLearningRate2D.Value = new decimal(new int[] { 3, 0, 0, 65536 });
      this.numLearningRate2D.ValueChanged += new System.EventHandler(this.numLearningRate2D_ValueChanged);
      // 
      // numRMS2D
      // 
      this.numRMS2D.DecimalPlaces = 5;
      this.numRMS2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.numRMS2D.Increment = new decimal(new int[] { 1, 0, 0, 327680 });
      this.numRMS2D.Location = new System.Drawing.Point(198, 303);
      this.numRMS2D.Margin = new System.Windows.Forms.Padding(2);
      this.numRMS2D.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
      this.numRMS2D.Name = "numRMS2D";
      this.numRMS2D.Size = new System.Drawing.Size(90, 20);
      this.numRMS2D.TabIndex = 182;
      this.toolTip1.SetToolTip(this.numRMS2D, resources.GetString("numRMS2D.ToolTip"));
      this.numRMS2D.Value = new decimal(new int[] { 1, 0, 0, 196608 });
      this.numRMS2D.ValueChanged += new System.EventHandler(this.numRMS2D_ValueChanged);
      // 
      // numEpochBundle2D
      // 
      this.numEpochBundle2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.numEpochBundle2D.Location = new System.Drawing.Point(198, 276);
      this.numEpochBundle2D.Margin = new System.Windows.Forms.Padding(2);
      this.numEpochBundle2D.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
      this.numEpochBundle2D.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.numEpochBundle2D.Name = "numEpochBundle2D";
      this.numEpochBundle2D.Size = new System.Drawing.Size(90, 20);
      this.numEpochBundle2D.TabIndex = 181;
      this.toolTip1.SetToolTip(this.numEpochBundle2D, resources.GetString("numEpochBundle2D.ToolTip"));
      this.numEpochBundle2D.Value = new decimal(new int[] { 500, 0, 0, 0 });
      this.numEpochBundle2D.ValueChanged += new System.EventHandler(this.numEpochBundle2D_ValueChanged);
      // 
      // numMaxEpoch2D
      // 
      this.numMaxEpoch2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.numMaxEpoch2D.Location = new System.Drawing.Point(198, 248);
      this.numMaxEpoch2D.Margin = new System.Windows.Forms.Padding(2);
      this.numMaxEpoch2D.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
      this.numMaxEpoch2D.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.numMaxEpoch2D.Name = "numMaxEpoch2D";
      this.numMaxEpoch2D.Size = new System.Drawing.Size(90, 20);
      this.numMaxEpoch2D.TabIndex = 180;
      this.numMaxEpoch2D.Tag = "";
      this.toolTip1.SetToolTip(this.numMaxEpoch2D, resources.GetString("numMaxEpoch2D.ToolTip"));
      this.numMaxEpoch2D.Value = new decimal(new int[] { 5000, 0, 0, 0 });
      this.numMaxEpoch2D.ValueChanged += new System.EventHandler(this.numMaxEpoch2D_ValueChanged);
      // 
      // label21
      // 
      this.label21.AutoSize = true;
      this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label21.Location = new System.Drawing.Point(9, 361);
      this.label21.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label21.Name = "label21";
      this.label21.Size = new System.Drawing.Size(59, 13);
      this.label21.TabIndex = 179;
      this.label21.Text = "Momentum";
      // 
      // label22
      // 
      this.label22.AutoSize = true;
      this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label22.Location = new System.Drawing.Point(9, 333);
      this.label22.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label22.Name = "label22";
      this.label22.Size = new System.Drawing.Size(74, 13);
      this.label22.TabIndex = 178;
      this.label22.Text = "Learning Rate";
      // 
      // label23
      // 
      this.label23.AutoSize = true;
      this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label23.Location = new System.Drawing.Point(9, 306);
      this.label23.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label23.Name = "label23";
      this.label23.Size = new System.Drawing.Size(31, 13);
      this.label23.TabIndex = 177;
      this.label23.Text = "RMS";
      this.toolTip1.SetToolTip(this.label23, "Required accuracy of the approximation.\r\nThe training procedure will stop if the error measure drops below the user defined tolerance. ");
      // 
      // label24
      // 
      this.label24.AutoSize = true;
      this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label24.Location = new System.Drawing.Point(9, 278);
      this.label24.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label24.Name = "label24";
      this.label24.Size = new System.Drawing.Size(90, 13);
      this.label24.TabIndex = 176;
      this.label24.Text = "Epochs in Bundle";
      // 
      // label25
      // 
      this.label25.AutoSize = true;
      this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label25.Location = new System.Drawing.Point(9, 251);
      this.label25.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label25.Name = "label25";
      this.label25.Size = new System.Drawing.Size(69, 13);
      this.label25.TabIndex = 175;
      this.label25.Text = "MAX Epochs";
      // 
      // cbRandomData2D
      // 
      this.cbRandomData2D.AutoSize = true;
      this.cbRandomData2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cbRandomData2D.Location = new System.Drawing.Point(154, 161);
      this.cbRandomData2D.Margin = new System.Windows.Forms.Padding(2);
      this.cbRandomData2D.Name = "cbRandomData2D";
      this.cbRandomData2D.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.cbRandomData2D.Size = new System.Drawing.Size(133, 17);
      this.cbRandomData2D.TabIndex = 174;
      this.cbRandomData2D.Text = "Random Training Data";
      this.cbRandomData2D.UseVisualStyleBackColor = true;
      this.cbRandomData2D.CheckedChanged += new System.EventHandler(this.cbRandomData2D_CheckedChanged);
      // 
      // btnGenerateOptData2D
      // 
      this.btnGenerateOptData2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btnGenerateOptData2D.ForeColor = System.Drawing.SystemColors.Desktop;
      this.btnGenerateOptData2D.Location = new System.Drawing.Point(10, 130);
      this.btnGenerateOptData2D.Margin = new System.Windows.Forms.Padding(2);
      this.btnGenerateOptData2D.Name = "btnGenerateOptData2D";
      this.btnGenerateOptData2D.Size = new System.Drawing.Size(112, 24);
      this.btnGenerateOptData2D.TabIndex = 173;
      this.btnGenerateOptData2D.Text = "Generate Data";
      this.toolTip1.SetToolTip(this.btnGenerateOptData2D, resources.GetString("btnGenerateOptData2D.ToolTip"));
      this.btnGenerateOptData2D.UseVisualStyleBackColor = true;
      this.btnGenerateOptData2D.Click += new System.EventHandler(this.btnGenerateOptData2D_Click);
      // 
      // numSamplesX2D
      // 
      this.numSamplesX2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.numSamplesX2D.Location = new System.Drawing.Point(234, 133);
      this.numSamplesX2D.Margin = new System.Windows.Forms.Padding(2);
      this.numSamplesX2D.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
      this.numSamplesX2D.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
      this.numSamplesX2D.Name = "numSamplesX2D";
      this.numSamplesX2D.Size = new System.Drawing.Size(54, 20);
      this.numSamplesX2D.TabIndex = 172;
      this.numSamplesX2D.Tag = "";
      this.toolTip1.SetToolTip(this.numSamplesX2D, resources.GetString("numSamplesX2D.ToolTip"));
      this.numSamplesX2D.Value = new decimal(new int[] { 5, 0, 0, 0 });
      this.numSamplesX2D.ValueChanged += new System.EventHandler(this.numSamplesX2D_ValueChanged);
      // 
      // label14
      // 
      this.label14.AutoSize = true;
      this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label14.Location = new System.Drawing.Point(9, 135);
      this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label14.Name = "label14";
      this.label14.Size = new System.Drawing.Size(122, 13);
      this.label14.TabIndex = 171;
      this.label14.Text = "Training points on X axis";
      // 
      // cbEquation2D
      // 
      this.cbEquation2D.AutoCompleteCustomSource.AddRange(new string[] {
            "(x*x)+(y*y)"});
      this.cbEquation2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cbEquation2D.FormattingEnabled = true;
      this.cbEquation2D.Items.AddRange(new object[] {
            "(x*x)+(y*y)",
            "sin(x)*cos(y)",
            "sin(x)+sin(y)",
            "(x*x)+(y*y)*(1+sin(2*x)*cos(6*y))",
            "(x*x)+(y*y)*(1+sin(2*x)*cos(6*y))*exp(1.5*x)*sin(3*x)",
            "(exp(x*y)+10*cos(0.2*(x*y)))*(1.1+cos(2*(x*y)))",
            "pow(1-x, 2) + 100 * pow(y-x*x, 2)",
            "0.4 * cos(10 * sqrt( x*x + y*y ) ) / (1 + 4 * (x*x + y*y))",
            "0.5 * Cos( 10 * Sqrt( x*x + y*y ) )"});
      this.cbEquation2D.Location = new System.Drawing.Point(55, 81);
      this.cbEquation2D.Margin = new System.Windows.Forms.Padding(2);
      this.cbEquation2D.Name = "cbEquation2D";
      this.cbEquation2D.Size = new System.Drawing.Size(236, 24);
      this.cbEquation2D.TabIndex = 170;
      this.cbEquation2D.Text = "(x*x)+(y*y)";
      this.toolTip1.SetToolTip(this.cbEquation2D, resources.GetString("cbEquation2D.ToolTip"));
      this.cbEquation2D.SelectedIndexChanged += new System.EventHandler(this.cbEquation2D_SelectedIndexChanged);
      // 
      // tbSelfMadeEquation2D
      // 
      this.tbSelfMadeEquation2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.tbSelfMadeEquation2D.Location = new System.Drawing.Point(52, 81);
      this.tbSelfMadeEquation2D.Margin = new System.Windows.Forms.Padding(2);
      this.tbSelfMadeEquation2D.Name = "tbSelfMadeEquation2D";
      this.tbSelfMadeEquation2D.Size = new System.Drawing.Size(236, 23);
      this.tbSelfMadeEquation2D.TabIndex = 169;
      this.tbSelfMadeEquation2D.Visible = false;
      this.tbSelfMadeEquation2D.TextChanged += new System.EventHandler(this.tbSelfMadeEquation2D_TextChanged);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label3.Location = new System.Drawing.Point(8, 82);
      this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(44, 17);
      this.label3.TabIndex = 168;
      this.label3.Text = "f(x) = ";
      // 
      // cbSelfMade2D
      // 
      this.cbSelfMade2D.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.cbSelfMade2D.AutoSize = true;
      this.cbSelfMade2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cbSelfMade2D.Location = new System.Drawing.Point(7, 52);
      this.cbSelfMade2D.Margin = new System.Windows.Forms.Padding(2);
      this.cbSelfMade2D.Name = "cbSelfMade2D";
      this.cbSelfMade2D.Size = new System.Drawing.Size(142, 17);
      this.cbSelfMade2D.TabIndex = 167;
      this.cbSelfMade2D.Text = "Function defined by user";
      this.toolTip1.SetToolTip(this.cbSelfMade2D, "If checked then you can define a custom function to be\r\napproximated. Otherwise, you can select a pre-defined\r\nfunction from drop-down. ");
      this.cbSelfMade2D.UseVisualStyleBackColor = true;
      this.cbSelfMade2D.CheckedChanged += new System.EventHandler(this.cbSelfMade2D_CheckedChanged);
      // 
      // btLoad2D
      // 
      this.btLoad2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btLoad2D.Location = new System.Drawing.Point(10, 4);
      this.btLoad2D.Margin = new System.Windows.Forms.Padding(2);
      this.btLoad2D.Name = "btLoad2D";
      this.btLoad2D.Size = new System.Drawing.Size(112, 24);
      this.btLoad2D.TabIndex = 166;
      this.btLoad2D.Text = "Load data";
      this.btLoad2D.UseVisualStyleBackColor = true;
      this.btLoad2D.Visible = false;
      // 
      // groupBox3
      // 
      this.groupBox3.Controls.Add(this.cbScaleTo);
      this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.groupBox3.ForeColor = System.Drawing.SystemColors.HotTrack;
      this.groupBox3.Location = new System.Drawing.Point(311, 34);
      this.groupBox3.Margin = new System.Windows.Forms.Padding(2);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Padding = new System.Windows.Forms.Padding(2);
      this.groupBox3.Size = new System.Drawing.Size(379, 121);
      this.groupBox3.TabIndex = 218;
      this.groupBox3.TabStop = false;
      this.groupBox3.Text = "Bounds";
      this.toolTip1.SetToolTip(this.groupBox3, "Set bounds within which the data is sampled.");
      // 
      // cbScaleTo
      // 
      this.cbScaleTo.AutoSize = true;
      this.cbScaleTo.ForeColor = System.Drawing.Color.Black;
      this.cbScaleTo.Location = new System.Drawing.Point(248, 32);
      this.cbScaleTo.Margin = new System.Windows.Forms.Padding(2);
      this.cbScaleTo.Name = "cbScaleTo";
      this.cbScaleTo.Size = new System.Drawing.Size(123, 17);
      this.cbScaleTo.TabIndex = 237;
      this.cbScaleTo.Text = "Scale All to Range 1";
      this.toolTip1.SetToolTip(this.cbScaleTo, "If true then values on the graphs will be scaled in such a way that graph\r\nwill appear to have equal dimensions in all directions.");
      this.cbScaleTo.UseVisualStyleBackColor = true;
      this.cbScaleTo.CheckedChanged += new System.EventHandler(this.cbScaleTo_CheckedChanged);
      // 
      // groupBox1
      // 
      this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.groupBox1.ForeColor = System.Drawing.SystemColors.HotTrack;
      this.groupBox1.Location = new System.Drawing.Point(313, 285);
      this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
      this.groupBox1.Size = new System.Drawing.Size(617, 142);
      this.groupBox1.TabIndex = 219;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Approximation error";
      this.toolTip1.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.btnShowDefault);
      this.groupBox2.Controls.Add(this.numSamplesY2D);
      this.groupBox2.Controls.Add(this.label10);
      this.groupBox2.Controls.Add(this.cbRandomData2D);
      this.groupBox2.Controls.Add(this.btnGenerateOptData2D);
      this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.groupBox2.ForeColor = System.Drawing.SystemColors.HotTrack;
      this.groupBox2.Location = new System.Drawing.Point(2, 34);
      this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
      this.groupBox2.Size = new System.Drawing.Size(296, 412);
      this.groupBox2.TabIndex = 221;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "ANN Settings";
      // 
      // btnShowDefault
      // 
      this.btnShowDefault.Enabled = false;
      this.btnShowDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btnShowDefault.ForeColor = System.Drawing.SystemColors.Desktop;
      this.btnShowDefault.Location = new System.Drawing.Point(134, 130);
      this.btnShowDefault.Margin = new System.Windows.Forms.Padding(2);
      this.btnShowDefault.Name = "btnShowDefault";
      this.btnShowDefault.Size = new System.Drawing.Size(112, 24);
      this.btnShowDefault.TabIndex = 237;
      this.btnShowDefault.Text = "Show Data";
      this.toolTip1.SetToolTip(this.btnShowDefault, "Shows generated training points.\r\nMake sure that \"Training Points\" is checked under\r\n\"Visualization\".  Graph of the original function is \r\nalso shown if the appropriate check boxes are checked.");
      this.btnShowDefault.UseVisualStyleBackColor = true;
      this.btnShowDefault.Click += new System.EventHandler(this.btnShowDefault_Click);
      // 
      // numSamplesY2D
      // 
      this.numSamplesY2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.numSamplesY2D.Location = new System.Drawing.Point(232, 75);
      this.numSamplesY2D.Margin = new System.Windows.Forms.Padding(2);
      this.numSamplesY2D.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
      this.numSamplesY2D.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
      this.numSamplesY2D.Name = "numSamplesY2D";
      this.numSamplesY2D.Size = new System.Drawing.Size(54, 20);
      this.numSamplesY2D.TabIndex = 167;
      this.numSamplesY2D.Tag = "";
      this.toolTip1.SetToolTip(this.numSamplesY2D, resources.GetString("numSamplesY2D.ToolTip"));
      this.numSamplesY2D.Value = new decimal(new int[] { 5, 0, 0, 0 });
      this.numSamplesY2D.ValueChanged += new System.EventHandler(this.numSamplesY2D_ValueChanged);
      // 
      // label10
      // 
      this.label10.AutoSize = true;
      this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label10.ForeColor = System.Drawing.Color.Black;
      this.label10.Location = new System.Drawing.Point(7, 77);
      this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(122, 13);
      this.label10.TabIndex = 166;
      this.label10.Text = "Training points on Y axis";
      // 
      // groupBox4
      // 
      this.groupBox4.Controls.Add(this.progressBar1);
      this.groupBox4.Controls.Add(this.btnShowApprox);
      this.groupBox4.Controls.Add(this.btStop2D);
      this.groupBox4.Controls.Add(this.btReset2D);
      this.groupBox4.Location = new System.Drawing.Point(2, 441);
      this.groupBox4.Margin = new System.Windows.Forms.Padding(2);
      this.groupBox4.Name = "groupBox4";
      this.groupBox4.Padding = new System.Windows.Forms.Padding(2);
      this.groupBox4.Size = new System.Drawing.Size(935, 49);
      this.groupBox4.TabIndex = 220;
      this.groupBox4.TabStop = false;
      // 
      // progressBar1
      // 
      this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.progressBar1.Location = new System.Drawing.Point(373, 27);
      this.progressBar1.Name = "progressBar1";
      this.progressBar1.Size = new System.Drawing.Size(557, 14);
      this.progressBar1.Step = 1;
      this.progressBar1.TabIndex = 237;
      // 
      // btnShowApprox
      // 
      this.btnShowApprox.Enabled = false;
      this.btnShowApprox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btnShowApprox.Location = new System.Drawing.Point(134, 17);
      this.btnShowApprox.Margin = new System.Windows.Forms.Padding(2);
      this.btnShowApprox.Name = "btnShowApprox";
      this.btnShowApprox.Size = new System.Drawing.Size(112, 24);
      this.btnShowApprox.TabIndex = 237;
      this.btnShowApprox.Text = "Show Results";
      this.toolTip1.SetToolTip(this.btnShowApprox, resources.GetString("btnShowApprox.ToolTip"));
      this.btnShowApprox.UseVisualStyleBackColor = true;
      this.btnShowApprox.Click += new System.EventHandler(this.btnShowApprox_Click);
      // 
      // btStop2D
      // 
      this.btStop2D.BackColor = System.Drawing.Color.LightSalmon;
      this.btStop2D.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btStop2D.Location = new System.Drawing.Point(11, 17);
      this.btStop2D.Margin = new System.Windows.Forms.Padding(2);
      this.btStop2D.Name = "btStop2D";
      this.btStop2D.Size = new System.Drawing.Size(112, 24);
      this.btStop2D.TabIndex = 166;
      this.btStop2D.Text = "Stop";
      this.btStop2D.UseVisualStyleBackColor = false;
      this.btStop2D.Visible = false;
      this.btStop2D.Click += new System.EventHandler(this.btStop2D_Click);
      // 
      // groupBox8
      // 
      this.groupBox8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.groupBox8.ForeColor = System.Drawing.SystemColors.HotTrack;
      this.groupBox8.Location = new System.Drawing.Point(311, 159);
      this.groupBox8.Margin = new System.Windows.Forms.Padding(2);
      this.groupBox8.Name = "groupBox8";
      this.groupBox8.Padding = new System.Windows.Forms.Padding(2);
      this.groupBox8.Size = new System.Drawing.Size(615, 121);
      this.groupBox8.TabIndex = 222;
      this.groupBox8.TabStop = false;
      this.groupBox8.Text = "Visualization";
      this.toolTip1.SetToolTip(this.groupBox8, "Set what is displayed on graphs.\r\nUse sliders for the level of transparence of surface graphs.");
      // 
      // backgroundWorker2D
      // 
      this.backgroundWorker2D.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2D_DoWork);
      this.backgroundWorker2D.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2D_RunWorkerCompleted);
      // 
      // toolTip1
      // 
      this.toolTip1.BackColor = System.Drawing.Color.LightBlue;
      // 
      // contextMenuStrip1
      // 
      this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTooltips});
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      this.contextMenuStrip1.Size = new System.Drawing.Size(118, 26);
      // 
      // menuTooltips
      // 
      this.menuTooltips.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTooltipEnabled,
            this.resetToolStripMenuItem,
            this.menuTooltipColor,
            this.menuDelayTime,
            this.menuDisplayTime});
      this.menuTooltips.Name = "menuTooltips";
      this.menuTooltips.Size = new System.Drawing.Size(117, 22);
      this.menuTooltips.Text = "Tooltips";
      // 
      // menuTooltipEnabled
      // 
      this.menuTooltipEnabled.Checked = true;
      this.menuTooltipEnabled.CheckOnClick = true;
      this.menuTooltipEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
      this.menuTooltipEnabled.Name = "menuTooltipEnabled";
      this.menuTooltipEnabled.Size = new System.Drawing.Size(169, 22);
      this.menuTooltipEnabled.Text = "Enabled";
      this.menuTooltipEnabled.CheckedChanged += new System.EventHandler(this.menuTooltipEnabled_CheckedChanged);
      // 
      // resetToolStripMenuItem
      // 
      this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
      this.resetToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
      this.resetToolStripMenuItem.Text = "Reset";
      this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
      // 
      // menuTooltipColor
      // 
      this.menuTooltipColor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTooltipBackground,
            this.menuTooltipForeground});
      this.menuTooltipColor.Name = "menuTooltipColor";
      this.menuTooltipColor.Size = new System.Drawing.Size(169, 22);
      this.menuTooltipColor.Text = "Color";
      // 
      // menuTooltipBackground
      // 
      this.menuTooltipBackground.Name = "menuTooltipBackground";
      this.menuTooltipBackground.Size = new System.Drawing.Size(138, 22);
      this.menuTooltipBackground.Text = "Background";
      this.menuTooltipBackground.Click += new System.EventHandler(this.menuTooltipBackground_Click);
      // 
      // menuTooltipForeground
      // 
      this.menuTooltipForeground.Name = "menuTooltipForeground";
      this.menuTooltipForeground.Size = new System.Drawing.Size(138, 22);
      this.menuTooltipForeground.Text = "Foreground";
      this.menuTooltipForeground.Click += new System.EventHandler(this.menuTooltipForeground_Click);
      // 
      // menuDelayTime
      // 
      this.menuDelayTime.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTooltipDelayValue});
      this.menuDelayTime.Name = "menuDelayTime";
      this.menuDelayTime.Size = new System.Drawing.Size(169, 22);
      this.menuDelayTime.Text = "Delay (ms)";
      // 
      // menuTooltipDelayValue
      // 
      this.menuTooltipDelayValue.Name = "menuTooltipDelayValue";
      this.menuTooltipDelayValue.Size = new System.Drawing.Size(100, 23);
      this.menuTooltipDelayValue.Text = "200";
      this.menuTooltipDelayValue.Validated += new System.EventHandler(this.menuTooltipDelayValue_Validated);
      // 
      // menuDisplayTime
      // 
      this.menuDisplayTime.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTooltipDisplayTimeValue});
      this.menuDisplayTime.Name = "menuDisplayTime";
      this.menuDisplayTime.Size = new System.Drawing.Size(169, 22);
      this.menuDisplayTime.Text = "Display Time (ms)";
      // 
      // menuTooltipDisplayTimeValue
      // 
      this.menuTooltipDisplayTimeValue.Name = "menuTooltipDisplayTimeValue";
      this.menuTooltipDisplayTimeValue.Size = new System.Drawing.Size(100, 23);
      this.menuTooltipDisplayTimeValue.Text = "5000";
      this.menuTooltipDisplayTimeValue.Validated += new System.EventHandler(this.menuTooltipDisplayTimeValue_Validated);
      // 
      // NeuralControl2D
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ContextMenuStrip = this.contextMenuStrip1;
      this.Controls.Add(this.trackbContourGraph2D);
      this.Controls.Add(this.label37);
      this.Controls.Add(this.cbContourDefault2D);
      this.Controls.Add(this.cbContourApproximation2D);
      this.Controls.Add(this.cbTrainingPoints2D);
      this.Controls.Add(this.label36);
      this.Controls.Add(this.cbApproximationGreed2D);
      this.Controls.Add(this.cbApproximationSurface2D);
      this.Controls.Add(this.label34);
      this.Controls.Add(this.trackbApproxGraph2D);
      this.Controls.Add(this.cbDefaultGreed2D);
      this.Controls.Add(this.trackbDefaultGraph2D);
      this.Controls.Add(this.cbDefaultSurface2D);
      this.Controls.Add(this.label35);
      this.Controls.Add(this.numHighXLimit2D);
      this.Controls.Add(this.label30);
      this.Controls.Add(this.numHighYLimit2D);
      this.Controls.Add(this.numLowYLimit2D);
      this.Controls.Add(this.numLowXLimit2D);
      this.Controls.Add(this.label31);
      this.Controls.Add(this.label32);
      this.Controls.Add(this.label33);
      this.Controls.Add(this.tbEquationError2D);
      this.Controls.Add(this.rbRmsTrainError2D);
      this.Controls.Add(this.rbMaxTrainError2D);
      this.Controls.Add(this.rbRmsVerError2D);
      this.Controls.Add(this.rbMaxVerError2D);
      this.Controls.Add(this.tbRmsTrainError2D);
      this.Controls.Add(this.label26);
      this.Controls.Add(this.label27);
      this.Controls.Add(this.tbMaxTrainError2D);
      this.Controls.Add(this.tbRmsVerError2D);
      this.Controls.Add(this.tbMaxVerError2D);
      this.Controls.Add(this.label28);
      this.Controls.Add(this.label29);
      this.Controls.Add(this.errorConvergence2D);
      this.Controls.Add(this.numHiddenNeuronL22D);
      this.Controls.Add(this.numHiddenNeuron2D);
      this.Controls.Add(this.btLoadANN2D);
      this.Controls.Add(this.btSaveANN2D);
      this.Controls.Add(this.btStart2D);
      this.Controls.Add(this.numOutputSafety2D);
      this.Controls.Add(this.label17);
      this.Controls.Add(this.numInputSafety2D);
      this.Controls.Add(this.label18);
      this.Controls.Add(this.label20);
      this.Controls.Add(this.numMomentum2D);
      this.Controls.Add(this.numLearningRate2D);
      this.Controls.Add(this.numRMS2D);
      this.Controls.Add(this.numEpochBundle2D);
      this.Controls.Add(this.numMaxEpoch2D);
      this.Controls.Add(this.label21);
      this.Controls.Add(this.label22);
      this.Controls.Add(this.label23);
      this.Controls.Add(this.label24);
      this.Controls.Add(this.label25);
      this.Controls.Add(this.numSamplesX2D);
      this.Controls.Add(this.label14);
      this.Controls.Add(this.cbEquation2D);
      this.Controls.Add(this.tbSelfMadeEquation2D);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.cbSelfMade2D);
      this.Controls.Add(this.btLoad2D);
      this.Controls.Add(this.groupBox3);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.groupBox4);
      this.Controls.Add(this.groupBox8);
      this.MinimumSize = new System.Drawing.Size(938, 516);
      this.Name = "NeuralControl2D";
      this.Size = new System.Drawing.Size(938, 516);
      this.Load += new System.EventHandler(this.LoadForm);
      ((System.ComponentModel.ISupportInitialize)(this.trackbContourGraph2D)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.trackbApproxGraph2D)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.trackbDefaultGraph2D)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numHighXLimit2D)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numHighYLimit2D)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numLowYLimit2D)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numLowXLimit2D)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numHiddenNeuronL22D)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numHiddenNeuron2D)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numOutputSafety2D)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numInputSafety2D)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numMomentum2D)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numLearningRate2D)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numRMS2D)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numEpochBundle2D)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numMaxEpoch2D)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numSamplesX2D)).EndInit();
      this.groupBox3.ResumeLayout(false);
      this.groupBox3.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numSamplesY2D)).EndInit();
      this.groupBox4.ResumeLayout(false);
      this.contextMenuStrip1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TrackBar trackbContourGraph2D;
    private System.Windows.Forms.Label label37;
    private System.Windows.Forms.CheckBox cbContourDefault2D;
    private System.Windows.Forms.CheckBox cbContourApproximation2D;
    private System.Windows.Forms.CheckBox cbTrainingPoints2D;
    private System.Windows.Forms.Label label36;
    private System.Windows.Forms.CheckBox cbApproximationGreed2D;
    private System.Windows.Forms.CheckBox cbApproximationSurface2D;
    private System.Windows.Forms.Label label34;
    private System.Windows.Forms.TrackBar trackbApproxGraph2D;
    private System.Windows.Forms.CheckBox cbDefaultGreed2D;
    private System.Windows.Forms.TrackBar trackbDefaultGraph2D;
    private System.Windows.Forms.CheckBox cbDefaultSurface2D;
    private System.Windows.Forms.Label label35;
    private System.Windows.Forms.NumericUpDown numHighXLimit2D;
    private System.Windows.Forms.Label label30;
    private System.Windows.Forms.NumericUpDown numHighYLimit2D;
    private System.Windows.Forms.NumericUpDown numLowYLimit2D;
    private System.Windows.Forms.NumericUpDown numLowXLimit2D;
    private System.Windows.Forms.Label label31;
    private System.Windows.Forms.Label label32;
    private System.Windows.Forms.Label label33;
    private System.Windows.Forms.TextBox tbEquationError2D;
    private System.Windows.Forms.RadioButton rbRmsTrainError2D;
    private System.Windows.Forms.RadioButton rbMaxTrainError2D;
    private System.Windows.Forms.RadioButton rbRmsVerError2D;
    private System.Windows.Forms.RadioButton rbMaxVerError2D;
    private System.Windows.Forms.TextBox tbRmsTrainError2D;
    private System.Windows.Forms.Label label26;
    private System.Windows.Forms.Label label27;
    private System.Windows.Forms.TextBox tbMaxTrainError2D;
    private System.Windows.Forms.TextBox tbRmsVerError2D;
    private System.Windows.Forms.TextBox tbMaxVerError2D;
    private System.Windows.Forms.Label label28;
    private System.Windows.Forms.Label label29;
    private ZedGraph.ZedGraphControl errorConvergence2D;
    private System.Windows.Forms.NumericUpDown numHiddenNeuronL22D;
    private System.Windows.Forms.NumericUpDown numHiddenNeuron2D;
    private System.Windows.Forms.Button btLoadANN2D;
    private System.Windows.Forms.Button btSaveANN2D;
    private System.Windows.Forms.Button btReset2D;
    private System.Windows.Forms.Button btStart2D;
    private System.Windows.Forms.NumericUpDown numOutputSafety2D;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.NumericUpDown numInputSafety2D;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.Label label20;
    private System.Windows.Forms.NumericUpDown numMomentum2D;
    private System.Windows.Forms.NumericUpDown numLearningRate2D;
    private System.Windows.Forms.NumericUpDown numRMS2D;
    private System.Windows.Forms.NumericUpDown numEpochBundle2D;
    private System.Windows.Forms.NumericUpDown numMaxEpoch2D;
    private System.Windows.Forms.Label label21;
    private System.Windows.Forms.Label label22;
    private System.Windows.Forms.Label label23;
    private System.Windows.Forms.Label label24;
    private System.Windows.Forms.Label label25;
    private System.Windows.Forms.CheckBox cbRandomData2D;
    private System.Windows.Forms.Button btnGenerateOptData2D;
    private System.Windows.Forms.NumericUpDown numSamplesX2D;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.ComboBox cbEquation2D;
    private System.Windows.Forms.TextBox tbSelfMadeEquation2D;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.CheckBox cbSelfMade2D;
    private System.Windows.Forms.Button btLoad2D;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.NumericUpDown numSamplesY2D;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.GroupBox groupBox4;
    private System.Windows.Forms.Button btStop2D;
    private System.Windows.Forms.GroupBox groupBox8;
    public System.ComponentModel.BackgroundWorker backgroundWorker2D;
    private System.Windows.Forms.CheckBox cbScaleTo;
    private System.Windows.Forms.Button btnShowDefault;
    private System.Windows.Forms.Button btnShowApprox;
    private System.Windows.Forms.ProgressBar progressBar1;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem menuTooltips;
    private System.Windows.Forms.ToolStripMenuItem menuTooltipEnabled;
    private System.Windows.Forms.ToolStripMenuItem menuTooltipColor;
    private System.Windows.Forms.ToolStripMenuItem menuTooltipBackground;
    private System.Windows.Forms.ToolStripMenuItem menuTooltipForeground;
    private System.Windows.Forms.ColorDialog colorDialog1;
    private System.Windows.Forms.ToolTip toolTip2;
    private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem menuDelayTime;
    private System.Windows.Forms.ToolStripMenuItem menuDisplayTime;
    private System.Windows.Forms.ToolStripTextBox menuTooltipDelayValue;
    private System.Windows.Forms.ToolStripTextBox menuTooltipDisplayTimeValue;
  }
}
