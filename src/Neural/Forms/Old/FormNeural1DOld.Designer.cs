namespace LORROTEC.Neural.Forms.Old
{
	/// <summary>
	/// Partial class for FormNeural1DOld.
	/// </summary>
	public partial class FormNeural1DOld : System.Windows.Forms.Form
	{
		private static readonly System.Drawing.Color enabledColor = System.Drawing.Color.Tomato;
		private static readonly System.Drawing.Color disabledColor = System.Drawing.Color.Goldenrod;

		#region Windows Form Designer generated code
		/// <summary>Required designer variable.</summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>Clean up any resources being used.</summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				 components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btStart = new System.Windows.Forms.Button();
			this.btnReset = new System.Windows.Forms.Button();
			this.tbMaxError = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tbAverageError = new System.Windows.Forms.TextBox();
			this.cbxAforge = new System.Windows.Forms.CheckBox();
			this.cbxNeuron = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.numMaxEpoch = new System.Windows.Forms.NumericUpDown();
			this.numEpochBundle = new System.Windows.Forms.NumericUpDown();
			this.numRMS = new System.Windows.Forms.NumericUpDown();
			this.numLearningRate = new System.Windows.Forms.NumericUpDown();
			this.numMomentum = new System.Windows.Forms.NumericUpDown();
			this.label9 = new System.Windows.Forms.Label();
			this.numSamples = new System.Windows.Forms.NumericUpDown();
			this.numHiddenNeuron = new System.Windows.Forms.NumericUpDown();
			this.label11 = new System.Windows.Forms.Label();
			this.btnGenerateOptData = new System.Windows.Forms.Button();
			this.tbAvgTrainError = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.tbMaxTrainError = new System.Windows.Forms.TextBox();
			this.numLowLimit = new System.Windows.Forms.NumericUpDown();
			this.numHighLimit = new System.Windows.Forms.NumericUpDown();
			this.label14 = new System.Windows.Forms.Label();
			this.numInputSafety = new System.Windows.Forms.NumericUpDown();
			this.label15 = new System.Windows.Forms.Label();
			this.numOutputSafety = new System.Windows.Forms.NumericUpDown();
			this.label16 = new System.Windows.Forms.Label();
			this.functionGraph = new ZedGraph.ZedGraphControl();
			this.tbAvgMinTrainError = new System.Windows.Forms.TextBox();
			this.tbMaxMinTrainError = new System.Windows.Forms.TextBox();
			this.tbAverageMinError = new System.Windows.Forms.TextBox();
			this.tbMaxMinError = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.labelMaxError = new System.Windows.Forms.Label();
			this.cbMultipleThread = new System.Windows.Forms.CheckBox();
			this.numThreads = new System.Windows.Forms.NumericUpDown();
			this.labMultipleThread = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.tbEquationError = new System.Windows.Forms.TextBox();
			this.cbEquation = new System.Windows.Forms.ComboBox();
			this.cbRandomData = new System.Windows.Forms.CheckBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.cbSelfMade = new System.Windows.Forms.CheckBox();
			this.tbSelfMadeEquation = new System.Windows.Forms.TextBox();
			this.bthelp = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
			((System.ComponentModel.ISupportInitialize)(this.numMaxEpoch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numEpochBundle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numRMS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numLearningRate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMomentum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numSamples)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numHiddenNeuron)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numLowLimit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numHighLimit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numInputSafety)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numOutputSafety)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numThreads)).BeginInit();
			this.SuspendLayout();
			// 
			// btStart
			// 
			this.btStart.Enabled = false;
			this.btStart.Location = new System.Drawing.Point( 703, 616 );
			this.btStart.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.btStart.Name = "btStart";
			this.btStart.Size = new System.Drawing.Size( 86, 37 );
			this.btStart.TabIndex = 2;
			this.btStart.Text = "Start";
			this.btStart.UseVisualStyleBackColor = true;
			this.btStart.Click += new System.EventHandler(this.btStart_Click);
			// 
			// btnReset
			// 
			this.btnReset.Location = new System.Drawing.Point( 812, 616 );
			this.btnReset.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size( 86, 37 );
			this.btnReset.TabIndex = 6;
			this.btnReset.Text = "Reset";
			this.toolTip.SetToolTip(this.btnReset, "Resets all data.");
			this.btnReset.UseVisualStyleBackColor = true;
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// tbMaxError
			// 
			this.tbMaxError.BackColor = System.Drawing.SystemColors.Menu;
			this.tbMaxError.Location = new System.Drawing.Point( 142, 454 );
			this.tbMaxError.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.tbMaxError.Name = "tbMaxError";
			this.tbMaxError.Size = new System.Drawing.Size( 76, 20 );
			this.tbMaxError.TabIndex = 7;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 9, 458 );
			this.label1.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 107, 13 );
			this.label1.TabIndex = 8;
			this.label1.Text = "Max Verification Error";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point( 9, 483 );
			this.label2.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 127, 13 );
			this.label2.TabIndex = 9;
			this.label2.Text = "Average Verification Error";
			// 
			// tbAverageError
			// 
			this.tbAverageError.BackColor = System.Drawing.SystemColors.Menu;
			this.tbAverageError.Location = new System.Drawing.Point( 142, 479 );
			this.tbAverageError.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.tbAverageError.Name = "tbAverageError";
			this.tbAverageError.Size = new System.Drawing.Size( 76, 20 );
			this.tbAverageError.TabIndex = 10;
			// 
			// cbxAforge
			// 
			this.cbxAforge.AutoSize = true;
			this.cbxAforge.Location = new System.Drawing.Point( 661, 264 );
			this.cbxAforge.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.cbxAforge.Name = "cbxAforge";
			this.cbxAforge.Size = new System.Drawing.Size( 57, 17 );
			this.cbxAforge.TabIndex = 11;
			this.cbxAforge.Text = "Aforge";
			this.cbxAforge.UseVisualStyleBackColor = true;
			this.cbxAforge.CheckedChanged += new System.EventHandler(this.cbxAforge_CheckedChanged);
			// 
			// cbxNeuron
			// 
			this.cbxNeuron.AutoSize = true;
			this.cbxNeuron.Checked = true;
			this.cbxNeuron.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbxNeuron.Location = new System.Drawing.Point( 808, 264 );
			this.cbxNeuron.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.cbxNeuron.Name = "cbxNeuron";
			this.cbxNeuron.Size = new System.Drawing.Size( 95, 17 );
			this.cbxNeuron.TabIndex = 12;
			this.cbxNeuron.Text = "NeuronDotNet";
			this.cbxNeuron.UseVisualStyleBackColor = true;
			this.cbxNeuron.CheckedChanged += new System.EventHandler(this.cbxNeuron_CheckedChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point( 658, 238 );
			this.label3.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 108, 13 );
			this.label3.TabIndex = 13;
			this.label3.Text = "Neural Network Type";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point( 660, 330 );
			this.label4.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size( 69, 13 );
			this.label4.TabIndex = 15;
			this.label4.Text = "MAX Epochs";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point( 660, 358 );
			this.label5.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size( 90, 13 );
			this.label5.TabIndex = 17;
			this.label5.Text = "Epochs in Bundle";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point( 660, 386 );
			this.label6.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size( 31, 13 );
			this.label6.TabIndex = 19;
			this.label6.Text = "RMS";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point( 660, 414 );
			this.label7.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size( 74, 13 );
			this.label7.TabIndex = 21;
			this.label7.Text = "Learning Rate";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point( 662, 444 );
			this.label8.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size( 59, 13 );
			this.label8.TabIndex = 23;
			this.label8.Text = "Momentum";
			// 
			// numMaxEpoch
			// 
			this.numMaxEpoch.Location = new System.Drawing.Point( 808, 324 );
			this.numMaxEpoch.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.numMaxEpoch.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
			this.numMaxEpoch.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numMaxEpoch.Name = "numMaxEpoch";
			this.numMaxEpoch.Size = new System.Drawing.Size( 90, 20 );
			this.numMaxEpoch.TabIndex = 25;
			this.numMaxEpoch.Tag = "";
			this.numMaxEpoch.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
			this.numMaxEpoch.ValueChanged += new System.EventHandler(this.numMaxEpoch_ValueChanged);
			// 
			// numEpochBundle
			// 
			this.numEpochBundle.Location = new System.Drawing.Point( 808, 353 );
			this.numEpochBundle.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.numEpochBundle.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.numEpochBundle.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numEpochBundle.Name = "numEpochBundle";
			this.numEpochBundle.Size = new System.Drawing.Size( 90, 20 );
			this.numEpochBundle.TabIndex = 26;
			this.numEpochBundle.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.numEpochBundle.ValueChanged += new System.EventHandler(this.numEpochBundle_ValueChanged);
			// 
			// numRMS
			// 
			this.numRMS.DecimalPlaces = 5;
			this.numRMS.Increment = new decimal(new int[] {
            1,
            0,
            0,
            327680});
			this.numRMS.Location = new System.Drawing.Point( 807, 382 );
			this.numRMS.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.numRMS.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numRMS.Name = "numRMS";
			this.numRMS.Size = new System.Drawing.Size( 90, 20 );
			this.numRMS.TabIndex = 27;
			this.numRMS.Value = new decimal(new int[] {
            1,
            0,
            0,
            196608});
			this.numRMS.ValueChanged += new System.EventHandler(this.numRMS_ValueChanged);
			// 
			// numLearningRate
			// 
			this.numLearningRate.DecimalPlaces = 2;
			this.numLearningRate.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.numLearningRate.Location = new System.Drawing.Point( 807, 410 );
			this.numLearningRate.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.numLearningRate.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numLearningRate.Name = "numLearningRate";
			this.numLearningRate.Size = new System.Drawing.Size( 90, 20 );
			this.numLearningRate.TabIndex = 28;
			this.numLearningRate.Value = new decimal(new int[] {
            3,
            0,
            0,
            65536});
			this.numLearningRate.ValueChanged += new System.EventHandler(this.numLearningRate_ValueChanged);
			// 
			// numMomentum
			// 
			this.numMomentum.DecimalPlaces = 2;
			this.numMomentum.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.numMomentum.Location = new System.Drawing.Point( 808, 440 );
			this.numMomentum.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.numMomentum.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numMomentum.Name = "numMomentum";
			this.numMomentum.Size = new System.Drawing.Size( 90, 20 );
			this.numMomentum.TabIndex = 29;
			this.numMomentum.Value = new decimal(new int[] {
            6,
            0,
            0,
            65536});
			this.numMomentum.ValueChanged += new System.EventHandler(this.numMomentum_ValueChanged);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point( 656, 132 );
			this.label9.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size( 86, 13 );
			this.label9.TabIndex = 31;
			this.label9.Text = "Training samples";
			// 
			// numSamples
			// 
			this.numSamples.Location = new System.Drawing.Point( 840, 128 );
			this.numSamples.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.numSamples.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numSamples.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.numSamples.Name = "numSamples";
			this.numSamples.Size = new System.Drawing.Size( 54, 20 );
			this.numSamples.TabIndex = 32;
			this.numSamples.Tag = "";
			this.numSamples.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.numSamples.ValueChanged += new System.EventHandler(this.numSamples_ValueChanged);
			// 
			// numHiddenNeuron
			// 
			this.numHiddenNeuron.Location = new System.Drawing.Point( 807, 297 );
			this.numHiddenNeuron.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.numHiddenNeuron.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numHiddenNeuron.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numHiddenNeuron.Name = "numHiddenNeuron";
			this.numHiddenNeuron.Size = new System.Drawing.Size( 90, 20 );
			this.numHiddenNeuron.TabIndex = 37;
			this.numHiddenNeuron.Tag = "";
			this.numHiddenNeuron.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numHiddenNeuron.ValueChanged += new System.EventHandler(this.numHiddenNeuron_ValueChanged);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point( 658, 301 );
			this.label11.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size( 84, 13 );
			this.label11.TabIndex = 36;
			this.label11.Text = "Hidden Neurons";
			// 
			// btnGenerateOptData
			// 
			this.btnGenerateOptData.Location = new System.Drawing.Point( 658, 188 );
			this.btnGenerateOptData.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.btnGenerateOptData.Name = "btnGenerateOptData";
			this.btnGenerateOptData.Size = new System.Drawing.Size( 86, 35 );
			this.btnGenerateOptData.TabIndex = 39;
			this.btnGenerateOptData.Text = "Generate Data";
			this.btnGenerateOptData.UseVisualStyleBackColor = true;
			this.btnGenerateOptData.Click += new System.EventHandler(this.btnGenerateOptData_Click);
			// 
			// tbAvgTrainError
			// 
			this.tbAvgTrainError.BackColor = System.Drawing.SystemColors.Menu;
			this.tbAvgTrainError.Location = new System.Drawing.Point( 446, 479 );
			this.tbAvgTrainError.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.tbAvgTrainError.Name = "tbAvgTrainError";
			this.tbAvgTrainError.Size = new System.Drawing.Size( 75, 20 );
			this.tbAvgTrainError.TabIndex = 43;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point( 312, 483 );
			this.label12.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size( 113, 13 );
			this.label12.TabIndex = 42;
			this.label12.Text = "Average Training Error";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point( 312, 458 );
			this.label13.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size( 93, 13 );
			this.label13.TabIndex = 41;
			this.label13.Text = "Max Training Error";
			// 
			// tbMaxTrainError
			// 
			this.tbMaxTrainError.BackColor = System.Drawing.SystemColors.Menu;
			this.tbMaxTrainError.Location = new System.Drawing.Point( 446, 454 );
			this.tbMaxTrainError.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.tbMaxTrainError.Name = "tbMaxTrainError";
			this.tbMaxTrainError.Size = new System.Drawing.Size( 75, 20 );
			this.tbMaxTrainError.TabIndex = 40;
			// 
			// numLowLimit
			// 
			this.numLowLimit.DecimalPlaces = 2;
			this.numLowLimit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.numLowLimit.Location = new System.Drawing.Point( 739, 159 );
			this.numLowLimit.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.numLowLimit.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numLowLimit.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
			this.numLowLimit.Name = "numLowLimit";
			this.numLowLimit.Size = new System.Drawing.Size( 54, 20 );
			this.numLowLimit.TabIndex = 44;
			this.numLowLimit.Tag = "";
			this.numLowLimit.Value = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
			this.numLowLimit.ValueChanged += new System.EventHandler(this.numLowLimit_ValueChanged);
			// 
			// numHighLimit
			// 
			this.numHighLimit.DecimalPlaces = 2;
			this.numHighLimit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.numHighLimit.Location = new System.Drawing.Point( 840, 159 );
			this.numHighLimit.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.numHighLimit.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numHighLimit.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
			this.numHighLimit.Name = "numHighLimit";
			this.numHighLimit.Size = new System.Drawing.Size( 54, 20 );
			this.numHighLimit.TabIndex = 45;
			this.numHighLimit.Tag = "";
			this.numHighLimit.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numHighLimit.ValueChanged += new System.EventHandler(this.numHighLimit_ValueChanged);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label14.Location = new System.Drawing.Point( 798, 161 );
			this.label14.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size( 41, 13 );
			this.label14.TabIndex = 46;
			this.label14.Text = "<     >";
			// 
			// numInputSafety
			// 
			this.numInputSafety.DecimalPlaces = 1;
			this.numInputSafety.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numInputSafety.Location = new System.Drawing.Point( 807, 483 );
			this.numInputSafety.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.numInputSafety.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numInputSafety.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numInputSafety.Name = "numInputSafety";
			this.numInputSafety.Size = new System.Drawing.Size( 90, 20 );
			this.numInputSafety.TabIndex = 48;
			this.numInputSafety.Value = new decimal(new int[] {
            13,
            0,
            0,
            65536});
			this.numInputSafety.ValueChanged += new System.EventHandler(this.numInputSafety_ValueChanged);
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point( 660, 488 );
			this.label15.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size( 97, 13 );
			this.label15.TabIndex = 47;
			this.label15.Text = "Input Safety Factor";
			// 
			// numOutputSafety
			// 
			this.numOutputSafety.DecimalPlaces = 1;
			this.numOutputSafety.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numOutputSafety.Location = new System.Drawing.Point( 807, 506 );
			this.numOutputSafety.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.numOutputSafety.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numOutputSafety.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numOutputSafety.Name = "numOutputSafety";
			this.numOutputSafety.Size = new System.Drawing.Size( 90, 20 );
			this.numOutputSafety.TabIndex = 50;
			this.numOutputSafety.Value = new decimal(new int[] {
            13,
            0,
            0,
            65536});
			this.numOutputSafety.ValueChanged += new System.EventHandler(this.numOutputSafety_ValueChanged);
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point( 660, 510 );
			this.label16.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size( 105, 13 );
			this.label16.TabIndex = 49;
			this.label16.Text = "Output Safety Factor";
			// 
			// functionGraph
			// 
			this.functionGraph.Location = new System.Drawing.Point( 10, 11 );
			this.functionGraph.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
			this.functionGraph.Name = "functionGraph";
			this.functionGraph.ScrollGrace = 0;
			this.functionGraph.ScrollMaxX = 0;
			this.functionGraph.ScrollMaxY = 0;
			this.functionGraph.ScrollMaxY2 = 0;
			this.functionGraph.ScrollMinX = 0;
			this.functionGraph.ScrollMinY = 0;
			this.functionGraph.ScrollMinY2 = 0;
			this.functionGraph.Size = new System.Drawing.Size( 601, 417 );
			this.functionGraph.TabIndex = 0;
			this.functionGraph.PointEditEvent += new ZedGraph.ZedGraphControl.PointEditHandler(this.OnPointEdit);
			// 
			// tbAvgMinTrainError
			// 
			this.tbAvgMinTrainError.BackColor = System.Drawing.SystemColors.Menu;
			this.tbAvgMinTrainError.Enabled = false;
			this.tbAvgMinTrainError.Location = new System.Drawing.Point( 535, 479 );
			this.tbAvgMinTrainError.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.tbAvgMinTrainError.Name = "tbAvgMinTrainError";
			this.tbAvgMinTrainError.Size = new System.Drawing.Size( 75, 20 );
			this.tbAvgMinTrainError.TabIndex = 55;
			// 
			// tbMaxMinTrainError
			// 
			this.tbMaxMinTrainError.BackColor = System.Drawing.SystemColors.Menu;
			this.tbMaxMinTrainError.Enabled = false;
			this.tbMaxMinTrainError.Location = new System.Drawing.Point( 535, 454 );
			this.tbMaxMinTrainError.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.tbMaxMinTrainError.Name = "tbMaxMinTrainError";
			this.tbMaxMinTrainError.Size = new System.Drawing.Size( 75, 20 );
			this.tbMaxMinTrainError.TabIndex = 54;
			// 
			// tbAverageMinError
			// 
			this.tbAverageMinError.BackColor = System.Drawing.SystemColors.Menu;
			this.tbAverageMinError.Enabled = false;
			this.tbAverageMinError.Location = new System.Drawing.Point( 231, 479 );
			this.tbAverageMinError.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.tbAverageMinError.Name = "tbAverageMinError";
			this.tbAverageMinError.Size = new System.Drawing.Size( 76, 20 );
			this.tbAverageMinError.TabIndex = 53;
			// 
			// tbMaxMinError
			// 
			this.tbMaxMinError.BackColor = System.Drawing.SystemColors.Menu;
			this.tbMaxMinError.Enabled = false;
			this.tbMaxMinError.Location = new System.Drawing.Point( 231, 454 );
			this.tbMaxMinError.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.tbMaxMinError.Name = "tbMaxMinError";
			this.tbMaxMinError.Size = new System.Drawing.Size( 76, 20 );
			this.tbMaxMinError.TabIndex = 52;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point( 470, 439 );
			this.label17.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size( 27, 13 );
			this.label17.TabIndex = 56;
			this.label17.Text = "Max";
			// 
			// labelMaxError
			// 
			this.labelMaxError.AutoSize = true;
			this.labelMaxError.Enabled = false;
			this.labelMaxError.Location = new System.Drawing.Point( 559, 439 );
			this.labelMaxError.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.labelMaxError.Name = "labelMaxError";
			this.labelMaxError.Size = new System.Drawing.Size( 24, 13 );
			this.labelMaxError.TabIndex = 57;
			this.labelMaxError.Text = "Min";
			// 
			// cbMultipleThread
			// 
			this.cbMultipleThread.AutoSize = true;
			this.cbMultipleThread.Location = new System.Drawing.Point( 662, 547 );
			this.cbMultipleThread.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.cbMultipleThread.Name = "cbMultipleThread";
			this.cbMultipleThread.Size = new System.Drawing.Size( 99, 17 );
			this.cbMultipleThread.TabIndex = 58;
			this.cbMultipleThread.Text = "Multiple Thread";
			this.cbMultipleThread.UseVisualStyleBackColor = true;
			this.cbMultipleThread.CheckedChanged += new System.EventHandler(this.cbMultipleThread_CheckedChanged);
			// 
			// numThreads
			// 
			this.numThreads.Enabled = false;
			this.numThreads.Location = new System.Drawing.Point( 806, 571 );
			this.numThreads.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.numThreads.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numThreads.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numThreads.Name = "numThreads";
			this.numThreads.Size = new System.Drawing.Size( 54, 20 );
			this.numThreads.TabIndex = 59;
			this.numThreads.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.numThreads.ValueChanged += new System.EventHandler(this.numThreads_ValueChanged);
			// 
			// labMultipleThread
			// 
			this.labMultipleThread.AutoSize = true;
			this.labMultipleThread.Enabled = false;
			this.labMultipleThread.Location = new System.Drawing.Point( 659, 575 );
			this.labMultipleThread.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.labMultipleThread.Name = "labMultipleThread";
			this.labMultipleThread.Size = new System.Drawing.Size( 71, 13 );
			this.labMultipleThread.TabIndex = 60;
			this.labMultipleThread.Text = "No of threads";
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label19.Location = new System.Drawing.Point( 654, 52 );
			this.label19.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size( 48, 20 );
			this.label19.TabIndex = 62;
			this.label19.Text = "f(x) = ";
			// 
			// tbEquationError
			// 
			this.tbEquationError.BackColor = System.Drawing.SystemColors.Menu;
			this.tbEquationError.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.tbEquationError.ForeColor = System.Drawing.Color.Red;
			this.tbEquationError.Location = new System.Drawing.Point( 658, 78 );
			this.tbEquationError.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.tbEquationError.Multiline = true;
			this.tbEquationError.Name = "tbEquationError";
			this.tbEquationError.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.tbEquationError.Size = new System.Drawing.Size( 277, 35 );
			this.tbEquationError.TabIndex = 63;
			this.tbEquationError.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// cbEquation
			// 
			this.cbEquation.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cbEquation.FormattingEnabled = true;
			this.cbEquation.Items.AddRange(new object[] {
            "x^2",
            "(Exp(x)+10*Cos(0.2*x))*(1.1+Cos(2*x))",
            "Sin(3*x)"});
			this.cbEquation.Location = new System.Drawing.Point( 699, 50 );
			this.cbEquation.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.cbEquation.Name = "cbEquation";
			this.cbEquation.Size = new System.Drawing.Size( 236, 24 );
			this.cbEquation.TabIndex = 64;
			this.cbEquation.Text = "x^2";
			this.cbEquation.SelectedIndexChanged += new System.EventHandler(this.cbEquation_SelectedIndexChanged);
			// 
			// cbRandomData
			// 
			this.cbRandomData.Location = new System.Drawing.Point( 0, 0 );
			this.cbRandomData.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.cbRandomData.Name = "cbRandomData";
			this.cbRandomData.Size = new System.Drawing.Size( 78, 20 );
			this.cbRandomData.TabIndex = 72;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point( 658, 161 );
			this.label10.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size( 36, 13 );
			this.label10.TabIndex = 66;
			this.label10.Text = "Limits:";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label20.Location = new System.Drawing.Point( 654, 15 );
			this.label20.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size( 172, 20 );
			this.label20.TabIndex = 67;
			this.label20.Text = "Write Training Function";
			// 
			// cbSelfMade
			// 
			this.cbSelfMade.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cbSelfMade.AutoSize = true;
			this.cbSelfMade.Location = new System.Drawing.Point( 644, 19 );
			this.cbSelfMade.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.cbSelfMade.Name = "cbSelfMade";
			this.cbSelfMade.Size = new System.Drawing.Size( 86, 17 );
			this.cbSelfMade.TabIndex = 68;
			this.cbSelfMade.Text = "User defined";
			this.cbSelfMade.UseVisualStyleBackColor = true;
			this.cbSelfMade.CheckedChanged += new System.EventHandler(this.cbSelfMade_CheckedChanged);
			// 
			// tbSelfMadeEquation
			// 
			this.tbSelfMadeEquation.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.tbSelfMadeEquation.Location = new System.Drawing.Point( 699, 29 );
			this.tbSelfMadeEquation.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.tbSelfMadeEquation.Name = "tbSelfMadeEquation";
			this.tbSelfMadeEquation.Size = new System.Drawing.Size( 236, 23 );
			this.tbSelfMadeEquation.TabIndex = 69;
			this.toolTip.SetToolTip(this.tbSelfMadeEquation, "Select function among a set of pre-defined functions.");
			this.tbSelfMadeEquation.Visible = false;
			this.tbSelfMadeEquation.TextChanged += new System.EventHandler(this.tbSelfMadeEquation_TextChanged);
			this.tbSelfMadeEquation.Enter += new System.EventHandler(this.tbSelfMadeEquation_Enter);
			this.tbSelfMadeEquation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSelfMadeEquation_KeyPress);
			// 
			// bthelp
			// 
			this.bthelp.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.bthelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.bthelp.Location = new System.Drawing.Point( 624, 50 );
			this.bthelp.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.bthelp.Name = "bthelp";
			this.bthelp.Size = new System.Drawing.Size( 26, 23 );
			this.bthelp.TabIndex = 70;
			this.bthelp.Text = "?";
			this.bthelp.UseVisualStyleBackColor = true;
			this.bthelp.Visible = false;
			this.bthelp.Click += new System.EventHandler(this.bthelp_Click);
			// 
			// toolTip
			// 
			this.toolTip.UseFading = false;
			// 
			// zedGraphControl1
			// 
			this.zedGraphControl1.Location = new System.Drawing.Point( 8, 510 );
			this.zedGraphControl1.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
			this.zedGraphControl1.Name = "zedGraphControl1";
			this.zedGraphControl1.ScrollGrace = 0;
			this.zedGraphControl1.ScrollMaxX = 0;
			this.zedGraphControl1.ScrollMaxY = 0;
			this.zedGraphControl1.ScrollMaxY2 = 0;
			this.zedGraphControl1.ScrollMinX = 0;
			this.zedGraphControl1.ScrollMinY = 0;
			this.zedGraphControl1.ScrollMinY2 = 0;
			this.zedGraphControl1.Size = new System.Drawing.Size( 601, 141 );
			this.zedGraphControl1.TabIndex = 71;
			// 
			// FormNeural1DOld
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 947, 663 );
			this.Controls.Add( this.zedGraphControl1 );
			this.Controls.Add( this.bthelp );
			this.Controls.Add( this.tbSelfMadeEquation );
			this.Controls.Add( this.cbSelfMade );
			this.Controls.Add( this.label20 );
			this.Controls.Add( this.label10 );
			this.Controls.Add( this.cbRandomData );
			this.Controls.Add( this.cbEquation );
			this.Controls.Add( this.tbEquationError );
			this.Controls.Add( this.label19 );
			this.Controls.Add( this.labMultipleThread );
			this.Controls.Add( this.numThreads );
			this.Controls.Add( this.cbMultipleThread );
			this.Controls.Add( this.labelMaxError );
			this.Controls.Add( this.label17 );
			this.Controls.Add( this.tbAvgMinTrainError );
			this.Controls.Add( this.tbMaxMinTrainError );
			this.Controls.Add( this.tbAverageMinError );
			this.Controls.Add( this.tbMaxMinError );
			this.Controls.Add( this.numOutputSafety );
			this.Controls.Add( this.label16 );
			this.Controls.Add( this.numInputSafety );
			this.Controls.Add( this.label15 );
			this.Controls.Add( this.label14 );
			this.Controls.Add( this.numHighLimit );
			this.Controls.Add( this.numLowLimit );
			this.Controls.Add( this.tbAvgTrainError );
			this.Controls.Add( this.label12 );
			this.Controls.Add( this.label13 );
			this.Controls.Add( this.tbMaxTrainError );
			this.Controls.Add( this.btnGenerateOptData );
			this.Controls.Add( this.numHiddenNeuron );
			this.Controls.Add( this.label11 );
			this.Controls.Add( this.numSamples );
			this.Controls.Add( this.label9 );
			this.Controls.Add( this.numMomentum );
			this.Controls.Add( this.numLearningRate );
			this.Controls.Add( this.numRMS );
			this.Controls.Add( this.numEpochBundle );
			this.Controls.Add( this.numMaxEpoch );
			this.Controls.Add( this.label8 );
			this.Controls.Add( this.label7 );
			this.Controls.Add( this.label6 );
			this.Controls.Add( this.label5 );
			this.Controls.Add( this.label4 );
			this.Controls.Add( this.label3 );
			this.Controls.Add( this.cbxNeuron );
			this.Controls.Add( this.cbxAforge );
			this.Controls.Add( this.tbAverageError );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.tbMaxError );
			this.Controls.Add( this.btnReset );
			this.Controls.Add( this.btStart );
			this.Controls.Add( this.functionGraph );
			this.Margin = new System.Windows.Forms.Padding( 2, 2, 2, 2 );
			this.Name = "Form1";
			this.Text = "Form1";
			this.Load += new System.EventHandler(this.LoadForm);
			((System.ComponentModel.ISupportInitialize)(this.numMaxEpoch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numEpochBundle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numRMS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numLearningRate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMomentum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numSamples)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numHiddenNeuron)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numLowLimit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numHighLimit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numInputSafety)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numOutputSafety)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numThreads)).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();

		}
	

		#endregion

		#region Variable declaration
		LORROTEC.Num.SampledDataSet trainingData = null; // input data
        LORROTEC.Num.SampledDataSet verificationData = null; // verification data 
		LORROTEC.Num.SampledDataSet defaultFunctionData = null;
		ZedGraph.GraphPane pane;
		ZedGraph.LineItem trainingPoints;
        ZedGraph.LineItem[] approximatedLine;
        ZedGraph.LineItem defaultFunction;
		ZedGraph.ZedGraphControl functionGraph;
		System.Windows.Forms.Button btStart;
		System.Windows.Forms.Button btnReset;
        System.Windows.Forms.TextBox tbMaxError;
		System.Windows.Forms.Label label1;
		System.Windows.Forms.Label label2;
        System.Windows.Forms.TextBox tbAverageError;
        LORROTEC.Num.INeuralApproximator approximator = new NeuralApproximatorNeuron();
        int hiddenNeuron = 5;
		int maxEpoch = 5000;
		int epochInBundle = 500;
		double rmsError = 0.001;
		double learningRate = 0.3;
		double momentum = 0.6;
        int samples = 3;
		int nnType = 1;
		double lowHorizontalLimit = -5.0;
		double highHorizontalLimit = +5.0;
        double lowVerificationHorizontalLimit = -5;
        double highVerificationHorizontalLimit = +5;

        double inputSafetyFactor = 1.3;
        double outputSafetyFactor = 1.3;
		System.Windows.Forms.CheckBox cbxAforge;
		System.Windows.Forms.CheckBox cbxNeuron;
		System.Windows.Forms.Label label3;
		System.Windows.Forms.Label label4;
		System.Windows.Forms.Label label5;
		System.Windows.Forms.Label label6;
		System.Windows.Forms.Label label7;
		System.Windows.Forms.Label label8;
		System.Windows.Forms.NumericUpDown numMaxEpoch;
		System.Windows.Forms.NumericUpDown numEpochBundle;
		System.Windows.Forms.NumericUpDown numRMS;
		System.Windows.Forms.NumericUpDown numLearningRate;
		System.Windows.Forms.NumericUpDown numMomentum;
		System.Windows.Forms.Label label9;
		System.Windows.Forms.NumericUpDown numSamples;
		System.Windows.Forms.NumericUpDown numHiddenNeuron;
		System.Windows.Forms.Label label11;
		System.Windows.Forms.Button btnGenerateOptData;
		System.Windows.Forms.TextBox tbAvgTrainError;
		System.Windows.Forms.Label label12;
		System.Windows.Forms.Label label13;
		System.Windows.Forms.TextBox tbMaxTrainError;
		System.Windows.Forms.NumericUpDown numLowLimit;
		System.Windows.Forms.NumericUpDown numHighLimit;
		System.Windows.Forms.Label label14;
		System.Windows.Forms.NumericUpDown numInputSafety;
		System.Windows.Forms.Label label15;
		System.Windows.Forms.NumericUpDown numOutputSafety;
        System.Windows.Forms.Label label16;
        System.Windows.Forms.TextBox tbAvgMinTrainError;
        System.Windows.Forms.TextBox tbMaxMinTrainError;
        System.Windows.Forms.TextBox tbAverageMinError;
        System.Windows.Forms.TextBox tbMaxMinError;
		System.Windows.Forms.Label label17;
		System.Windows.Forms.Label labelMaxError;
		System.Windows.Forms.CheckBox cbMultipleThread;
		System.Windows.Forms.NumericUpDown numThreads;
		System.Windows.Forms.Label labMultipleThread;
		System.Windows.Forms.Label label19;
		System.Windows.Forms.TextBox tbEquationError;
		System.Windows.Forms.ComboBox cbEquation;		
		System.Windows.Forms.CheckBox cbRandomData;
		System.Windows.Forms.Label label10;
        System.Windows.Forms.Label label20;
        System.Windows.Forms.CheckBox cbSelfMade;
        System.Windows.Forms.TextBox tbSelfMadeEquation;
        System.Windows.Forms.Button bthelp;
        System.Windows.Forms.ToolTip toolTip;
        ZedGraph.ZedGraphControl zedGraphControl1;
        double numConstantPredictionRuns = 0;
        bool multipleThread = false;
        int noThreads = 100;
        int thread=0;
        // tmp errors (max when going over learning algoritms)
        double tmpMaxMaxTrainError = 0.0;
        double tmpAvgMaxTrainError = 0.0;
        double tmpMaxMinTrainError = 1.0;
        double tmpAvgMinTrainError = 1.0;
        double tmpMaxMaxVerifError = 0.0;
        double tmpAvgMaxVerifError = 0.0;
        double tmpMaxMinVerifError = 1.0;
        double tmpAvgMinVerifError = 1.0;

        
        string equation = "x*x"; // needed to set first limits
		#endregion
	}
}
