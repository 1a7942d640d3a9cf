/*
 * Loads a trained neural approximator and its input/output data definition from JSON files in a
 * working directory. It then lets the user predict outputs for typed inputs and draw sweep curves
 * that show how each output responds to one input. The constructor loads the network and splits
 * its stored samples into training and verification sets, loads the definition, fills the
 * prediction, info and parametric grids, and prepares the graph. A parametric run picks random
 * verification points, sweeps every checked input between its limits for each output, and stores
 * one ZedGraph pane per output/input pair; the navigation buttons copy a stored pane into the
 * single live graph control. Grid rows are read by position, so row i must stay aligned with
 * network input or output i.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using LORROTEC.Num;
using LORROTEC.Gr;
using LORROTEC.Neural.Applications;
using ZedGraph;
using LORROTEC.Lib;
using System.IO;

namespace LORROTEC.Neural.Forms.Old
{
/// <summary>
/// The handlers share state through approximator, NeuralDataDefinition, verificationData,
/// parmTestGraphPane and parTestGraphNumber, so a handler that replaces one of these affects what
/// the others read next.
/// </summary>
public class NeuralParametricDemoOldCopy : Form
{

    /// <summary>
    /// Order matters here: the network must be loaded before the info grid reads its lengths and
    /// errors. The data definition must be loaded before any grid reads its element titles and
    /// limits. The graph must be initialised before any pane is prepared, because
    /// ParmTestInitializeGraphPane copies its chart rectangle from ParmTestGraphChart.
    /// </summary>
    public NeuralParametricDemoOldCopy(string workingDirectoryPath)
    {
        // A null or empty argument keeps the default relative working directory.
        if (!string.IsNullOrEmpty(workingDirectoryPath)) WorkingDirectoryPath = workingDirectoryPath;
        // Must run before the loads and grid builders below, because they write into grids and
        // into tbInfoLine, which this creates.
        InitializeComponent();

        // Reads NeuralNetworkPath, which is combined and cached on this first read, so
        // WorkingDirectoryPath must already hold its final value here.
        LoadANN();
        tbInfoLine.Text = "ANN loaded!";

        LoadDataDefinition();

        // The prediction grids get one row per definition element. The info grid reads the
        // approximator's lengths and errors, so both loads must already have run.
        GenerateANNPredictionInputGid();
        GenerateANNPredictionOutputGrid();
        GenerateANNPredictionInfoGrid();

        // Each input starts with its full definition range as sweep limits, and every row is
        // checked.
        GenerateANNParamTestInputGrid();
        InitializeParmTestFGraph();

        // The prediction page is not touched here, so it stays first in the tab row.
        InitLayout();

    }

    /// <summary>
    /// Passes null, which keeps the default working directory.
    /// </summary>
    public NeuralParametricDemoOldCopy()
        : this(null)
    { }

    /// <summary>
    /// The designer adds all four tab pages, so this removes the ones that should stay hidden. A
    /// removed page keeps its controls and can be shown again later.
    /// </summary>
    public void InitLayout()
    {
        // The parametric page is already in the tab row, so this assignment finds it present and
        // changes nothing; only the two removals below alter the tabs.
        IsTabPageVisibleParametric = true;
        IsTabPageVisibleSensitivityTest = false;
        IsTabPageVisibleErrorEstimation = false;
    }
    /// <summary>
    /// Adds or removes the page. The Contains checks keep a page from being added twice or removed
    /// when absent. A page added again goes to the end of the tab row.
    /// </summary>
    public bool IsTabPageVisibleParametric
    {
        // Reports whether the page is in the TabPages collection, not the page's own Visible
        // property.
        get { return this.tabControl.TabPages.Contains(tpParmTestRand); }
        set
        {
            if (value)
            {
                if (!this.tabControl.TabPages.Contains(tpParmTestRand))
                    this.tabControl.TabPages.Add(tpParmTestRand);
            }
            else
            {
                if (this.tabControl.TabPages.Contains(tpParmTestRand))
                    this.tabControl.TabPages.Remove(tpParmTestRand);
            }
        }
    }
    /// <summary>
    /// Same add-and-remove pattern as IsTabPageVisibleParametric, applied to the sensitivity test
    /// page.
    /// </summary>
    public bool IsTabPageVisibleSensitivityTest
    {
        get { return this.tabControl.TabPages.Contains(tpSensTest); }
        set
        {
            if (value)
            {
                if (!this.tabControl.TabPages.Contains(tpSensTest))
                    this.tabControl.TabPages.Add(tpSensTest);
            }
            else
            {
                if (this.tabControl.TabPages.Contains(tpSensTest))
                    this.tabControl.TabPages.Remove(tpSensTest);
            }
        }
    }
    /// <summary>
    /// Same add-and-remove pattern, applied to the error estimation page.
    /// </summary>
    public bool IsTabPageVisibleErrorEstimation
    {
        get { return this.tabControl.TabPages.Contains(tpErrorEst); }
        set
        {
            if (value)
            {
                if (!this.tabControl.TabPages.Contains(tpErrorEst))
                    this.tabControl.TabPages.Add(tpErrorEst);
            }
            else
            {
                if (this.tabControl.TabPages.Contains(tpErrorEst))
                    this.tabControl.TabPages.Remove(tpErrorEst);
            }
        }
    }

    /// <summary>
    /// A relative path, so file APIs resolve it from the process's current directory when the files
    /// are opened.
    /// </summary>
    public string _workingDirectoryPath = "../../../../../../../workspaceprojects/12_01_paper_neuralcasting/train/opt";
    /// <summary>
    /// The setter does not clear the cached NeuralNetworkPath or DataDefinitionPath. Once either
    /// has been read, a new directory reaches it only after the matching filename is set again.
    /// </summary>
    public string WorkingDirectoryPath
    {
        get { return _workingDirectoryPath; }
        set { _workingDirectoryPath = value; }
    }
    /// <summary>
    /// A public field. Writing it directly skips the setter's null check and leaves any cached path
    /// unchanged.
    /// </summary>
    public string _neuralNetworkFilename = "neuralnetwork.json";
    public string NeuralNetworkFilename
    {
        get { return _neuralNetworkFilename; }
        set
        {
            // A null or empty name is rejected here so that Path.Combine always gets a file name.
            if (string.IsNullOrEmpty(value))
                throw new ArgumentException("Name of the neural network file may not be a null or empty string.");
            _neuralNetworkFilename = value;
            // Clearing the cache makes the next read of NeuralNetworkPath combine the directory
            // with the new name.
            _neuralNetworkPath = null;
        }
    }
    /// <summary>
    /// Null means the path has not been combined yet, or the filename changed since it was.
    /// </summary>
    public string _neuralNetworkPath;
    /// <summary>
    /// Combined once and cached. Setting NeuralNetworkFilename clears the cache so the next read
    /// rebuilds the path. With the defaults the result is WorkingDirectoryPath joined with
    /// "neuralnetwork.json".
    /// </summary>
    public string NeuralNetworkPath
    {
        get
        {
            if (_neuralNetworkPath == null)
            {
                // Path.Combine returns the second part alone when it is rooted, so an absolute
                // file name overrides WorkingDirectoryPath.
                _neuralNetworkPath = Path.Combine(
                    WorkingDirectoryPath,
                    NeuralNetworkFilename);
            }
            return _neuralNetworkPath;
        }
    }

    /// <summary>
    /// Protected, unlike the public network-file fields, so only the property and subclasses can
    /// change it.
    /// </summary>
    protected string _dataDefinitionFilename = "neuraldatadefinition.json";
    public string DataDefinitionFilename
    {
        get { return _dataDefinitionFilename; }
        set
        {
            if (string.IsNullOrEmpty(value))
                throw new ArgumentException("Name of the data definition file may not be a null or empty string.");
            _dataDefinitionFilename = value;
            _dataDefinitionPath = null;
        }
    }
    /// <summary>
    /// Null until DataDefinitionPath is first read, and again after the filename changes.
    /// </summary>
    protected string _dataDefinitionPath;
    /// <summary>
    /// Same lazy caching as NeuralNetworkPath. Setting DataDefinitionFilename clears the cache.
    /// </summary>
    public string DataDefinitionPath
    {
        get
        {
            if (_dataDefinitionPath == null)
            {
                _dataDefinitionPath = Path.Combine(
                    WorkingDirectoryPath,
                    DataDefinitionFilename);
            }
            return _dataDefinitionPath;
        }
    }

    private string nameANN = "neuralnetwork.json";
    private string definitionANN = "neuraldatadefinition.json";

    private string parTestType = "Verification Points";
    /// <summary>
    /// Number of verification points drawn per run. The numeric control keeps it in step, with
    /// range 1 to 30 and default 5.
    /// </summary>
    private int parTestNumPoints = 5;
    /// <summary>
    /// Index into parmTestGraphPane of the pane on screen. The navigation handlers keep it between
    /// 0 and Count - 1.
    /// </summary>
    private int parTestGraphNumber = 0;

    /// <summary>
    /// Null until LoadANN assigns it. The grid-change handlers and Select/Clear All do nothing
    /// while it is null.
    /// </summary>
    private INeuralApproximator approximator = null;
    /// <summary>
    /// Supplies titles, names, defaults and limits. Element i must describe network input or output
    /// i, because every grid and pane pairs them by index.
    /// </summary>
    private InputOutputDataDefiniton NeuralDataDefinition;
    /// <summary>
    /// Built by PrepareTrainingAndVerificationData. Its input vectors are the start points for the
    /// parametric sweeps.
    /// </summary>
    private SampledDataSet verificationData;
    /// <summary>
    /// Holds the stored rows whose index is not in VerificationIndices.
    /// </summary>
    private SampledDataSet trainingData;

    List<PlotterZedGraph> plotter;

    /// <summary>
    /// Holds one pane per (output, checked input) pair from the latest run. It is null before the
    /// first run and replaced by a new list on every run.
    /// </summary>
    List<GraphPane> parmTestGraphPane;

    /// <summary>
    /// Refers to the live pane's Chart. It is refreshed each time InitializeParmTestFGraph runs,
    /// and stored panes copy their rectangle from it.
    /// </summary>
    Chart ParmTestGraphChart;

    /// <summary>
    /// Container for designer components; Dispose releases it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Created on first use by the AboutWindow property.
    /// </summary>
    protected NeuralParametricDemoAboutWindowOld _aboutWindow;
    private ToolStrip toolOarametricDemo;
    private ToolStripDropDownButton fileStoreSW;
    private ToolStripMenuItem closeStoreSW;
    private ToolStripDropDownButton helpStoreSW;
    private ToolStripMenuItem aboutStoreSW;
    private ToolStripDropDownButton aNNStoreSW;
    private ToolStripMenuItem saveANNStoreSW;
    private ToolStripMenuItem loadANNStoreSW;
    private ToolStripMenuItem importTDJson;
    private ToolStripMenuItem jsonFile;
    private ToolStripMenuItem csvFile;
    private ToolStripMenuItem saveTrainingDataToolStripMenuItem;
    private ToolStripMenuItem jSONToolStripMenuItem;
    private ToolStripMenuItem cSVToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator1;
    private ComboBox combBoxANN;
    /// <summary>
    /// Single status line that the handlers write to, so it shows only the most recent message.
    /// </summary>
    private TextBox tbInfoLine;
    private TabControl tabControl;
    private TabPage tpPrediction;
    private TabPage tpParmTestRand;
    private TabPage tpSensTest;
    private TabPage tpErrorEst;
    private GroupBox groupBox4;
    private DataGridView dGridInfoValues;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
    private GroupBox groupBox2;
    private DataGridView dGridOutputValues;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
    private GroupBox groupBox1;
    /// <summary>
    /// Columns by index: 0 is the element index, 1 the title, and 2 the editable value that
    /// prediction reads.
    /// </summary>
    private DataGridView dGridInputParam;
    private DataGridViewTextBoxColumn columnID;
    private DataGridViewTextBoxColumn columnName;
    private DataGridViewTextBoxColumn columnValue;
    private GroupBox groupBox3;
    /// <summary>
    /// Columns by index: 0 is the element index, 1 the title, 2 the minimum, 3 the maximum, and 4
    /// the check cell that selects the input for a sweep.
    /// </summary>
    private DataGridView dGridParmTestInputParamRand;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
    /// <summary>
    /// The only control that displays panes. Stored panes reach the screen by being copied into its
    /// GraphPane.
    /// </summary>
    private ZedGraphControl ParmTestFGraphRand;
    private Button btnParmTestFwdEndRand;
    private Button btnParmTestBckEndRand;
    private Button btnParmTestFwdRand;
    private Button btnParmTestBckRand;
    private Button btnResttDefault;
    private Button btnPredict;
    private Button btnParmTestSelectAllRand;
    private Button btnParmTestClearAllRand;
    private Button btnParmTestResetToDefaultRand;
    private Button btnParmTestStartRand;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
    private GroupBox groupBox5;
    private DataGridView dGreedSensTestInputParam;
    private DataGridView dataGridView1;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
    private DataGridViewTextBoxColumn Change;
    private DataGridViewTextBoxColumn Share;
    private DataGridViewTextBoxColumn MaxValue;
    private DataGridViewCheckBoxColumn Column1;
    /// <summary>
    /// The designer limits this control to 1 through 30.
    /// </summary>
    private NumericUpDown numNumPointsParmTestRand;
    private System.Windows.Forms.Label lblNumPointsRand;
    private ComboBox cBoxParmTestTypeRand;
    private CheckBox cBParmTestManualPointsRand;
    private System.Windows.Forms.Label lblManualPointsRand;
    private Button btnParmTestEditPointsRand;
    private Button button1;
    private Button button2;
    private Button btnSensTestFwdEnd;
    private Button btnSensTestBckEnd;
    private Button btnSensTestFwd;
    private Button btnSensTestBck;
    private GroupBox groupBox6;
    private TextBox textBox1;
    private ToolStripMenuItem showManualToolStripMenuItem;

    /// <summary>
    /// Resets the live graph to an empty, editable, zoomable pane. It runs before every pane is
    /// shown, so curves from the previous pane never pile up. It also refreshes ParmTestGraphChart,
    /// which later panes copy their layout from.
    /// </summary>
    private void InitializeParmTestFGraph()
    {
        // Only removes curves from the live pane's list. The LineItem objects are still held by
        // their stored panes.
        ParmTestFGraphRand.GraphPane.CurveList.Clear();

        // Vertical edit is enabled with the left button and no modifier key. The shown curves are
        // the stored panes' own LineItems, so a dragged point also changes the stored data.
        ParmTestFGraphRand.IsEnableVEdit = true;
        ParmTestFGraphRand.EditModifierKeys = Keys.None;
        ParmTestFGraphRand.EditButtons = MouseButtons.Left;
        ParmTestFGraphRand.IsEnableZoom = true;
        ParmTestFGraphRand.IsEnableSelection = true;
        ParmTestFGraphRand.IsEnableHPan = true;
        ParmTestFGraphRand.IsEnableVPan = true;

        // Stored panes get the same gradient, so switching panes does not change the background.
        ParmTestFGraphRand.GraphPane.Chart.Fill = new Fill(Color.AntiqueWhite, Color.Honeydew, -45.0F);

        ParmTestFGraphRand.GraphPane.Border.IsVisible = true;
        ParmTestFGraphRand.GraphPane.Title.IsVisible = true;

        // The legend stays off because every curve carries the same label, "x".
        ParmTestFGraphRand.GraphPane.Legend.IsVisible = false;

        ParmTestFGraphRand.GraphPane.XAxis.Title.IsVisible = true;
        ParmTestFGraphRand.GraphPane.YAxis.Title.IsVisible = true;

        ParmTestFGraphRand.GraphPane.YAxis.Scale.FontSpec.Size = 11f;

        ParmTestFGraphRand.GraphPane.XAxis.MajorGrid.IsVisible = true;
        ParmTestFGraphRand.GraphPane.XAxis.Scale.FontSpec.Size = 11f;

        // AxisChange recomputes the scales after the settings change.
        ParmTestFGraphRand.GraphPane.AxisChange();

        // Keeps a reference to the Chart object, not a snapshot. A pane built later reads whatever
        // rectangle the live chart has at that moment.
        ParmTestGraphChart = ParmTestFGraphRand.GraphPane.Chart;
    }

    /// <summary>
    /// Rows are appended, so a caller that rebuilds the grid clears it first, as
    /// btnResttDefault_Click does.
    /// </summary>
    private void GenerateANNPredictionInputGid()
    {
        for (int i = 0; i < NeuralDataDefinition.InputLength; i++)
        {
            DataGridViewRow row = new DataGridViewRow();
            string[] strings = new string[3];

            strings[0] = NeuralDataDefinition.GetInputElement(i).ElementIndex.ToString();
            strings[1] = NeuralDataDefinition.GetInputElement(i).Title;
            // ToString formats with the current culture, and prediction parses with double.Parse
            // under the same culture, so the default round-trips.
            strings[2] = NeuralDataDefinition.GetInputElement(i).DefaultValue.ToString();

            // The row is filled before it is added, so that no cell-changed event sees it half filled.
            row.CreateCells(dGridInputParam, strings);
            dGridInputParam.Rows.Add(row);
        }
    }

    /// <summary>
    /// Every output row starts at 0. WriteValesToGrid later overwrites column 2 in the same row
    /// order.
    /// </summary>
    private void GenerateANNPredictionOutputGrid()
    {
        for (int i = 0; i < NeuralDataDefinition.OutputLength; i++)
        {
            DataGridViewRow row = new DataGridViewRow();
            string[] strings = new string[3];

            strings[0] = NeuralDataDefinition.GetOutputElement(i).ElementIndex.ToString();
            strings[1] = NeuralDataDefinition.GetOutputElement(i).Title;
            strings[2] = 0.0.ToString();

            // A string[] passes as the params object[] through array covariance, so each string
            // fills one cell.
            dGridOutputValues.Rows.Add(strings);
        }
    }

    /// <summary>
    /// Builds label/value rows in a fixed order: lengths, training count, a spacer, then the
    /// maximum training errors and the maximum verification errors per output. The grid is only
    /// appended to, and in the shown code it is built once, from the constructor.
    /// </summary>
    private void GenerateANNPredictionInfoGrid()
    {
        DataGridViewRow row = new DataGridViewRow();
        string[] strings = new string[2];

        strings[0] = "Input length:";
        strings[1] = approximator.InputLength.ToString();
        // A two-element array fills the label column and the value column.
        dGridInfoValues.Rows.Add(strings);

        strings = new string[2];
        strings[0] = "Output length:";
        strings[1] = approximator.OutputLength.ToString();
        dGridInfoValues.Rows.Add(strings);

        strings = new string[2];
        strings[0] = "Num Training Sets:";
        // Training count excludes verification rows. For example, 120 stored rows with 20
        // verification points shows 100.
        strings[1] = (approximator.TrainingData.Length - approximator.NumVerificationPoints).ToString();
        dGridInfoValues.Rows.Add(strings);

        // Empty row used as a visual spacer between the counts and the error blocks.
        strings = new string[2];
        dGridInfoValues.Rows.Add(strings);

        strings = new string[2];
        strings[0] = "Max error (training point)";
        dGridInfoValues.Rows.Add(strings);

        // Filled by the approximator with the largest training error per output. The definition's
        // output i must describe the approximator's output i.
        IVector errorMaxTraining = new Vector(approximator.TrainingData.OutputLength);
        approximator.GetErrorsTrainingMax(ref errorMaxTraining);
        // The loop bound comes from the approximator's training data, so the definition must list
        // at least that many outputs, or GetOutputElement(i) runs past its end.
        for (int i = 0; i < approximator.TrainingData.OutputLength; i++)
        {
            strings = new string[2];
            strings[0] = NeuralDataDefinition.GetOutputElement(i).Name + ":";
            // Rounded to 6 decimals for display only.
            strings[1] = System.Math.Round(errorMaxTraining[i], 6).ToString();
            dGridInfoValues.Rows.Add(strings);
        }

        strings = new string[2];
        strings[0] = "Max error (verification point)";
        dGridInfoValues.Rows.Add(strings);

        // Sized the same way as the training vector, so both error blocks have one row per output.
        IVector errorMaxVerification = new Vector(approximator.TrainingData.OutputLength);
        approximator.GetErrorsVerificationMax(ref errorMaxVerification);
        for (int i = 0; i < approximator.TrainingData.OutputLength; i++)
        {
            strings = new string[2];
            strings[0] = NeuralDataDefinition.GetOutputElement(i).Name + ":";
            strings[1] = System.Math.Round(errorMaxVerification[i], 6).ToString();
            dGridInfoValues.Rows.Add(strings);
        }

    }

    /// <summary>
    /// Each row gets five cells. The check cell holds the string "True", which
    /// ReadParametersFromGridParmTest compares against.
    /// </summary>
    private void GenerateANNParamTestInputGrid()
    {
        for (int i = 0; i < NeuralDataDefinition.InputLength; i++)
        {
            DataGridViewRow row = new DataGridViewRow();
            string[] strings = new string[5];

            strings[0] = NeuralDataDefinition.GetInputElement(i).ElementIndex.ToString();
            strings[1] = NeuralDataDefinition.GetInputElement(i).Title;
            strings[2] = NeuralDataDefinition.GetInputElement(i).MinimalValue.ToString();
            strings[3] = NeuralDataDefinition.GetInputElement(i).MaximalValue.ToString();
            strings[4] = true.ToString();

            // The row is filled before it is added, so that no cell-changed event sees it half filled.
            row.CreateCells(dGridParmTestInputParamRand, strings);
            dGridParmTestInputParamRand.Rows.Add(row);
        }
    }

    /// <summary>
    /// Replaces the approximator and rebuilds the training/verification split, but does not rebuild
    /// any grid. A reload through the combo box leaves the grids showing the earlier contents.
    /// </summary>
    private void LoadANN()
    {
        // LoadJson receives the field by ref, so after the call the field may refer to a different
        // object than the one created here.
        approximator = new NeuralApproximatorNeuron();
        NeuralApproximatorBaseExt.LoadJson(
            NeuralNetworkPath, 
            ref approximator);

        // Must follow the load, because the split reads the loaded network's TrainingData and
        // VerificationIndices.
        PrepareTrainingAndVerificationData();
    }
    /// <summary>
    /// Splits the stored samples. Rows whose index appears in VerificationIndices go to
    /// verificationData and all other rows go to trainingData, so each row lands in exactly one
    /// set.
    /// </summary>
    private void PrepareTrainingAndVerificationData()
    {
        int inputLength = approximator.InputLength;
        int outputLength = approximator.OutputLength;
        int numTrainingData = approximator.TrainingData.Length;

        this.trainingData = new SampledDataSet();
        this.verificationData = new SampledDataSet();
        for (int i = 0; i < numTrainingData; i++)
        {
            // For example, 10 stored rows with VerificationIndices {2, 7} give 2 verification
            // elements and 8 training elements.
            if (approximator.VerificationIndices.Contains(i) == true)
            {
                IVector param1 = new Vector(inputLength);
                IVector result1 = new Vector(outputLength);
                param1 = approximator.TrainingData.GetInputParameters(i);
                result1 = approximator.TrainingData.GetOutputValues(i);
                verificationData.Add(
                    new SampledDataElement(param1, result1));
            }
            else
            {
                IVector param1 = new Vector(inputLength);
                IVector result1 = new Vector(outputLength);
                param1 = approximator.TrainingData.GetInputParameters(i);
                result1 = approximator.TrainingData.GetOutputValues(i);
                trainingData.Add(
                    new SampledDataElement(param1, result1));
            }
        }
    }

    /// <summary>
    /// Like LoadANN, passes a fresh object by ref, so LoadJson may replace the reference.
    /// </summary>
    private void LoadDataDefinition()
    {
        NeuralDataDefinition = new InputOutputDataDefiniton();
        InputOutputDataDefiniton.LoadJson(
            DataDefinitionPath, 
            ref NeuralDataDefinition);
    }

    /// <summary>
    /// Empty. The menu actions run from the per-item Click handlers wired in InitializeComponent.
    /// </summary>
    private void toolStripStoreSW_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {

    }

    #region tabPage1

    #region PlotControl
    private void btnParmTest_Click(object sender, EventArgs e)
    {

    }
    #endregion

    /// <summary>
    /// Runs for any cell change in the grid, including the writes made by
    /// WriteParametersToGridPrediction.
    /// </summary>
    private void dGridInputParam_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
        if (approximator != null)
        {
            // Rechecks every input row, not only the edited one. Rows outside [MinimalValue,
            // MaximalValue] turn red and rows inside turn white. The info line keeps the message
            // for the last out-of-range row found.
            for (int i = 0; i < approximator.InputLength; i++)
            {
                // Row i must correspond to network input i. A cleared cell or text that is not a
                // number is flagged red like a value out of range.
                double value;
                // Convert.ToString turns a null cell into an empty string, which TryParse rejects,
                // so a cleared cell lands in this branch.
                if (!double.TryParse(Convert.ToString(dGridInputParam.Rows[i].Cells[2].Value), out value))
                {
                    dGridInputParam.Rows[i].Cells[2].Style.BackColor = Color.Red;
                    tbInfoLine.Text = "Value for parameter (" + NeuralDataDefinition.GetInputElement(i).Name + ") is not a number!";
                    // A failed TryParse leaves value at 0. Continuing here keeps that 0 from being
                    // range-checked and painted white.
                    continue;
                }
                double minValue = NeuralDataDefinition.GetInputElement(i).MinimalValue;
                double maxValue = NeuralDataDefinition.GetInputElement(i).MaximalValue;

                // Both limits are inclusive. With min 10 and max 20, the value 20 stays white and
                // 20.01 turns red.
                if (value < minValue || value > maxValue)
                {
                    dGridInputParam.Rows[i].Cells[2].Style.BackColor = Color.Red;
                    tbInfoLine.Text = "Value for parameter (" + NeuralDataDefinition.GetInputElement(i).Name + ") out of range!";
                }
                // For ordinary numbers exactly one of the two tests holds. A parsed "NaN" fails
                // both, so its colour stays as it was.
                if (value >= minValue && value <= maxValue)
                {
                    dGridInputParam.Rows[i].Cells[2].Style.BackColor = Color.White;
                }
            }
        }

    }

    /// <summary>
    /// Refresh is called before the grid values are read. Outputs are written back in the same row
    /// order as the network outputs.
    /// </summary>
    private void btnPredict_Click(object sender, EventArgs e)
    {
        // Called before Param is sized and filled below.
        dGridInputParam.Refresh();

        IVector Param = new Vector(approximator.TrainingData.InputLength);
        IVector Result = new Vector(approximator.TrainingData.OutputLength);

        try
        {
            // Out-of-range numbers are still predicted; only text that does not parse stops the
            // prediction.
            ReadParametersFromGridPrediction(ref Param);
        }
        catch (FormatException)
        {
            // An input cell flagged as not a number gives no prediction.
            tbInfoLine.Text = "ANN prediction not done: an input value is not a number!";
            return;
        }
        // Result is passed by ref and filled with one value per network output.
        approximator.CalculateOutput(Param, ref Result);
        WriteValesToGrid(Result);

        tbInfoLine.Text = "ANN prediction done!";
    }

    /// <summary>
    /// Parses column 2 of the output grid back into a new vector sized by the network's output
    /// count.
    /// </summary>
    private void ReadValuesFromGrid(ref IVector Values)
    {
        int numOutput = approximator.TrainingData.OutputLength;
        Values = new Vector(numOutput);
        for (int i = 0; i < numOutput; i++)
        {
            string output = dGridOutputValues.Rows[i].Cells[2].Value.ToString();
            Values[i] = double.Parse(output);
        }
    }
    /// <summary>
    /// Each output is shown rounded to 4 decimals. For example, 12.345678 is shown as 12.3457.
    /// </summary>
    private void WriteValesToGrid(IVector Values)
    {
        int numOutput = approximator.TrainingData.OutputLength;
        for (int i = 0; i < numOutput; i++)
        {
            double value = Values[i];
            value = System.Math.Round(value, 4);
            dGridOutputValues.Rows[i].Cells[2].Value = value.ToString();
        }
    }

    /// <summary>
    /// double.Parse throws FormatException on text and on the empty string from a null cell, which
    /// btnPredict_Click catches.
    /// </summary>
    private void ReadParametersFromGridPrediction(ref IVector Parameters)
    {
        int numInput = approximator.TrainingData.InputLength;
        Parameters = new Vector(numInput);
        for (int i = 0; i < numInput; i++)
        {
            string input = Convert.ToString(dGridInputParam.Rows[i].Cells[2].Value);
            Parameters[i] = double.Parse(input);
        }
    }
    /// <summary>
    /// Writes the values rounded to 4 decimals. Each write raises CellValueChanged, which rechecks
    /// every input row.
    /// </summary>
    private void WriteParametersToGridPrediction(IVector Parameters)
    {
        int numInput = approximator.TrainingData.InputLength;
        for (int i = 0; i < numInput; i++)
        {
            double value = Parameters[i];
            value = System.Math.Round(value, 4);
            dGridInputParam.Rows[i].Cells[2].Value = value.ToString();
        }
    }

    /// <summary>
    /// The list holds checked rows only, in grid order. It is empty when no row is checked.
    /// </summary>
    private void ReadParametersFromGridParmTest(
        ref List<IVector> Parameters)
    {
        int numInput = approximator.TrainingData.InputLength;
        Parameters = new List<IVector>();
        for (int i = 0; i < numInput; i++)
        {
            IVector Parameter;

            string check = dGridParmTestInputParamRand.Rows[i].Cells[4].Value.ToString();

            // The check cell holds the string "True" after a grid rebuild and the bool true after
            // Select All. Both turn into "True" through ToString, so both count as checked.
            if (check == "True")
            {
                // Layout of each entry: [0] = input index as a double, [1] = minimum, [2] =
                // maximum.
                Parameter = new Vector(3);
                // The index travels as a double and is cast back to int in ParmTestPrepareGraphs.
                Parameter[0] = (double)i;
                // A value that does not parse throws FormatException, caught in
                // btnParmTestStart_Click. The minimum is not required to be below the maximum.
                Parameter[1] = double.Parse(Convert.ToString(dGridParmTestInputParamRand.Rows[i].Cells[2].Value));
                Parameter[2] = double.Parse(Convert.ToString(dGridParmTestInputParamRand.Rows[i].Cells[3].Value));
                Parameters.Add(Parameter);
            }
        }
    }

    /// <summary>
    /// Rebuilding the rows restores the definition defaults for the inputs and resets every output
    /// cell to 0.
    /// </summary>
    private void btnResttDefault_Click(object sender, EventArgs e)
    {
        // Clearing first is needed because the generators append rows; without it each reset would
        // double the grid.
        dGridInputParam.Rows.Clear();
        GenerateANNPredictionInputGid();
        dGridOutputValues.Rows.Clear();
        GenerateANNPredictionOutputGrid();

        tbInfoLine.Text = "ANN reset values to default done!";
    }

    #endregion

    /// <summary>
    /// Compares the visible text. Any text other than the two listed items leaves the network
    /// unchanged.
    /// </summary>
    private void combBoxANN_SelectedIndexChanged(object sender, EventArgs e)
    {
        string tmpCBoxText = combBoxANN.Text;
        if (tmpCBoxText == "Continuous casting")
        {

            nameANN = "neuralnetwork.json";
            definitionANN = "neuraldatadefinition.json";

            LoadANN();
        }
        if (tmpCBoxText == "Whole process")
        {
            nameANN = "neuralnetwork.json";
            definitionANN = "neuraldatadefinition.json";

            LoadANN();

        }
    }
    /// <summary>
    /// Writes a bool into each check cell. Every write raises CellValueChanged, which revalidates
    /// all limit cells.
    /// </summary>
    private void btnParmTestSelectAll_Click(object sender, EventArgs e)
    {
        if (approximator != null)
        {
            for (int i = 0; i < approximator.InputLength; i++)
            {
                dGridParmTestInputParamRand.Rows[i].Cells[4].Value = true;
            }
        }
    }

    /// <summary>
    /// Bool false formats as "False", so none of these rows counts as checked when the limits are
    /// read.
    /// </summary>
    private void btnParmTestClearAll_Click(object sender, EventArgs e)
    {
        if (approximator != null)
        {
            for (int i = 0; i < approximator.InputLength; i++)
            {
                dGridParmTestInputParamRand.Rows[i].Cells[4].Value = false;
            }
        }
    }

    /// <summary>
    /// Rebuilding the grid restores every input's limits from the definition and checks every row.
    /// The graph is cleared, and the navigation stays disabled until a new run builds panes.
    /// </summary>
    private void btnParmTestResetToDefault_Click(object sender, EventArgs e)
    {
        dGridParmTestInputParamRand.Rows.Clear();
        GenerateANNParamTestInputGrid();

        tbInfoLine.Text = "ANN reset values to default done!";

        // Clears only the live graph. The stored panes stay in parmTestGraphPane, but with
        // navigation disabled they cannot be reached until Start rebuilds the list.
        InitializeParmTestFGraph();
        ParmTestFGraphRand.Invalidate();

        btnParmTestBckEndRand.Enabled = false;
        btnParmTestBckRand.Enabled = false;

        btnParmTestFwdEndRand.Enabled = false;
        btnParmTestFwdRand.Enabled = false;
    }

    /// <summary>
    /// Steps run in a fixed order: read the checked limits, pick the verification points, rebuild
    /// the pane list, then show pane 0. Back is disabled because pane 0 is the first.
    /// </summary>
    private void btnParmTestStart_Click(object sender, EventArgs e)
    {
        tbInfoLine.Text = "Parametric test " + cBoxParmTestTypeRand.Text + " running!";

        List<IVector> ParmTestParameterLimits = null;
        try
        {
            ReadParametersFromGridParmTest(ref ParmTestParameterLimits);
        }
        catch (FormatException)
        {
            tbInfoLine.Text = "Parametric test not run: a limit is not a number!";
            return;
        }
        // Without a checked input no pane is built, and without verification points no sweep has a
        // point to start from; the panes of an earlier run stay.
        if (ParmTestParameterLimits.Count == 0)
        {
            tbInfoLine.Text = "Parametric test not run: no input parameter is checked!";
            return;
        }
        // verificationData comes from the split made in LoadANN, so its length depends on the
        // loaded network's VerificationIndices.
        if (verificationData.Length == 0)
        {
            tbInfoLine.Text = "Parametric test not run: the network has no verification points!";
            return;
        }

        List<IVector> parmTestSelectedPoints = null;
        // Draws parTestNumPoints start points with replacement, all from verificationData.
        ParmTestPreparePoints(ref parmTestSelectedPoints);

        // A new list is created on each run so that panes from an earlier run are dropped before
        // new ones are appended.
        parmTestGraphPane = new List<GraphPane>(); 
        // One pane is built per (output, checked input) pair, in output-major order. With 3
        // outputs and 4 checked inputs there are 12 panes, and pane index = output * 4 + j.
        ParmTestPrepareGraphs(ParmTestParameterLimits, parmTestSelectedPoints);

        // Restarts at the first pane, which holds output 0 swept over the first checked input.
        parTestGraphNumber = 0;
        ParmTestAddGraphs(parTestGraphNumber);

        // Repaints at once, so the new pane shows before the handler returns.
        ParmTestFGraphRand.Refresh();

        // With exactly one pane, forward stays enabled here; pressing it finds no next pane and
        // then disables both forward buttons.
        btnParmTestFwdRand.Enabled = true;
        btnParmTestFwdEndRand.Enabled = true;
        btnParmTestBckRand.Enabled = false;
        btnParmTestBckEndRand.Enabled = false;
    }

    /// <summary>
    /// Shows the pane at the given index by first clearing the live graph and then adding the
    /// stored pane's curve objects to it. The same LineItem instances are added, so the stored
    /// panes stay usable when navigating back.
    /// </summary>
    private void ParmTestAddGraphs(int parTestGraphNumber)
    {
        // Clearing first keeps curves from the previously shown pane out of the live graph.
        InitializeParmTestFGraph();

        GraphPane pane = new GraphPane();
        pane = parmTestGraphPane[parTestGraphNumber];

        for (int j = 0; j < pane.CurveList.Count; j++)
        {
            // Each LineItem now belongs to both the stored pane and the live pane.
            ParmTestFGraphRand.GraphPane.CurveList.Add(pane.CurveList[j]);
        }

        // Title, axis titles, chart rectangle and x range are copied one by one because the
        // control keeps its own GraphPane rather than replacing it.
        ParmTestFGraphRand.GraphPane.Chart.Rect = pane.Chart.Rect;

        // Copies the Fill reference, so both panes share one fill object.
        ParmTestFGraphRand.GraphPane.Chart.Fill = pane.Chart.Fill;

        ParmTestFGraphRand.GraphPane.Title.Text = pane.Title.Text;

        ParmTestFGraphRand.GraphPane.XAxis.Title.Text = pane.XAxis.Title.Text;
        ParmTestFGraphRand.GraphPane.YAxis.Title.Text = pane.YAxis.Title.Text;

        ParmTestFGraphRand.GraphPane.XAxis.Scale.Min = pane.XAxis.Scale.Min;
        ParmTestFGraphRand.GraphPane.XAxis.Scale.Max = pane.XAxis.Scale.Max;

        // AxisChange recalculates the y scale from the copied curves. The x limits set just above
        // are kept.
        ParmTestFGraphRand.GraphPane.AxisChange();

        // The axis titles are the definition's input and output titles, so the status line names
        // the pair being shown.
        tbInfoLine.Text = "Influence of input parameter (" + pane.XAxis.Title.Text + ") on output value (" + pane.YAxis.Title.Text + ")";
    }

    /// <summary>
    /// Each limits entry is [input index, min, max] as read from the grid. If no input is checked,
    /// no panes are created.
    /// </summary>
    private void ParmTestPrepareGraphs(
        List<IVector> ParamTestParameterLimits,
        List<IVector> ParmTestSelectedPoints)
    {
        // The outer loop runs over network outputs and the inner loop over checked inputs, which
        // gives the output-major pane order that navigation walks.
        int numOutputs = approximator.OutputLength;

        int whichOutput, whichParameter;
        double minParameterLimit, maxParameterLimit;

        for (int i = 0; i < numOutputs; i++)
        {
            whichOutput = i;
            for (int j = 0; j < ParamTestParameterLimits.Count; j++)
            {
                // The cast restores the input index that ReadParametersFromGridParmTest stored as
                // a double.
                whichParameter = (int)ParamTestParameterLimits[j][0];
                minParameterLimit = ParamTestParameterLimits[j][1];
                maxParameterLimit = ParamTestParameterLimits[j][2];
                // Each call appends exactly one pane, so the pane count is outputs × checked
                // inputs.
                PlotTrainingAndVerificationPointsResponse(ParmTestSelectedPoints, whichOutput, whichParameter,
                    minParameterLimit, maxParameterLimit);
            }
        }
    }

    /// <summary>
    /// Appends one pane to parmTestGraphPane, so the list must exist first; btnParmTestStart_Click
    /// creates it before calling in.
    /// </summary>
    public void PlotTrainingAndVerificationPointsResponse(
        List<IVector> ParmTestSelectedPoints,
        int whichOutput, int whichParameter,
        double minParameterLimit, double maxParameterLimit)
    {
        string InputName = NeuralDataDefinition.GetInputElement(whichParameter).Name;
        string OutputName = NeuralDataDefinition.GetOutputElement(whichOutput).Name;
        string InputTitle = NeuralDataDefinition.GetInputElement(whichParameter).Title;
        string OutputTitle = NeuralDataDefinition.GetOutputElement(whichOutput).Title;
        string InputDescription = NeuralDataDefinition.GetInputElement(whichParameter).Description;
        string OutputDescription = NeuralDataDefinition.GetOutputElement(whichOutput).Description;

        // With 5 start points a pane has 5 curves and takes 250 calls to CalculateOutput.
        int numPoints = 50;
        double tmpGraphRange = 0;
        // Slots: [0] = minimum x, [1] = maximum x, [2] = minimum y, [3] = maximum y.
        IVector rangeXY = new Vector(4);
        // A fresh pane per call, so no curve is shared between panes.
        GraphPane myPane = new GraphPane();
        // Equals parTestNumPoints for a run started from btnParmTestStart_Click, since the picks
        // are made with replacement.
        int numSelectedPoints = ParmTestSelectedPoints.Count;

        for (int k = 0; k < numSelectedPoints; k++)
        {
            IVector Parameters = null;
            // The sweep writes into this vector, so it works on a copy and the stored verification
            // point keeps its original values for the next parameter and output.
            Parameters = ParmTestSelectedPoints[k].GetCopy();
            // Every curve has the same label; the hidden legend makes the label invisible.
            LineItem myCurve = new LineItem("x");

            // Step between 50 evenly spaced samples that include both limits. With min 10 and max
            // 20, dx = 10 / 49 ≈ 0.204, so the samples are 10, 10.204, …, 20. If min equals max,
            // dx is 0 and all 50 samples share one x.
            double dx = (maxParameterLimit - minParameterLimit) / (numPoints - 1);
            // With min 20 and max 10, dx is negative and the samples run from 20 down to 10.
            for (int i = 0; i < numPoints; i++)
            {
                // The last sample is min + 49 × dx, which equals max up to floating-point
                // rounding.
                double tmpPoint = minParameterLimit + i * dx;
                // whichParameter is both the grid row index and the position in the input vector.
                // Only this input varies; every other input keeps the verification point's value.
                Parameters[whichParameter] = tmpPoint;
                // Asks for a single output value for the full input vector.
                double tmpValue = approximator.CalculateOutput(Parameters, whichOutput);

                myCurve.AddPoint(tmpPoint, tmpValue);

                // The first sample of the first curve starts all four ranges.
                if (k == 0 && i == 0)
                {
                    rangeXY[0] = tmpPoint; rangeXY[1] = tmpPoint; rangeXY[2] = tmpValue; rangeXY[3] = tmpValue;
                }

                // Running minimum and maximum across all curves. With limits 20 and 10 given in
                // that order, the x range still ends up as 10 to 20.
                if (tmpPoint < rangeXY[0]) rangeXY[0] = tmpPoint;
                if (tmpPoint > rangeXY[1]) rangeXY[1] = tmpPoint;
                if (tmpValue < rangeXY[2]) rangeXY[2] = tmpValue;
                if (tmpValue > rangeXY[3]) rangeXY[3] = tmpValue;
            }

            // Colour goes from dark blue for the first verification point to red for the last.
            ApplyPlotSettingsCurveBlueRed(myCurve, k, numSelectedPoints - 1);
            myPane.CurveList.Add(myCurve);
        }

        // With tmpGraphRange at 0, the x axis spans exactly the swept range.
        myPane.XAxis.Scale.Min = rangeXY[0] - tmpGraphRange * 0.02;
        myPane.XAxis.Scale.Max = rangeXY[1] + tmpGraphRange * 0.02;

        // Computes the y scale from the curves; the x limits set just above are kept.
        myPane.AxisChange();
        // Titles, fill and rectangle are applied after the curves and scale are set.
        ParmTestInitializeGraphPane(myPane, whichOutput, whichParameter);
        parmTestGraphPane.Add(myPane);
    }

    /// <summary>
    /// Maps index i on a 0..max scale from dark blue to red. The base settings set red first, and
    /// this method overwrites that colour.
    /// </summary>
    virtual public void ApplyPlotSettingsCurveBlueRed(LineItem Line, int i, int max)
    {
        // Applies the shared line style, then replaces its red with the position-based colour.
        ApplyPlotSettingsCurve(Line);
        // Builds a scale from 0 to max with dark blue at 0 and red at max. With 5 curves, max is 4
        // and curve 2 sits in the middle of the scale.
        ColorScale colorScale = ColorScaleBase.Create(0.0d, max, new color[] { (color)Color.DarkBlue, (color)Color.Red });
        // Converts the scale's colour back to System.Drawing.Color for ZedGraph.
        Line.Color = (Color)colorScale.GetColor(i);
    }

    /// <summary>
    /// Base style: a 3-pixel solid red line with no point symbols. It is virtual, so a subclass can
    /// restyle every curve.
    /// </summary>
    virtual public void ApplyPlotSettingsCurve(LineItem Line)
    {
        Line.Color = Color.Red;
        Line.Line.Width = 3.0f;
        // Smoothing draws curved segments between the 50 samples instead of straight ones.
        Line.Line.IsSmooth = true;
        Line.Line.Style = DashStyle.Solid;
        Line.Symbol.IsVisible = false;

    }

    private void ParmTestInitializeGraphPane(GraphPane Pane, int whichOutput, int whichParameter)
    {
        string InputName = NeuralDataDefinition.GetInputElement(whichParameter).Name;
        string OutputName = NeuralDataDefinition.GetOutputElement(whichOutput).Name;
        string InputTitle = NeuralDataDefinition.GetInputElement(whichParameter).Title;
        string OutputTitle = NeuralDataDefinition.GetOutputElement(whichOutput).Title;
        string InputDescription = NeuralDataDefinition.GetInputElement(whichParameter).Description;
        string OutputDescription = NeuralDataDefinition.GetOutputElement(whichOutput).Description;

        // Stored panes are never shown directly. Taking the live chart rectangle makes their
        // layout match the control once their settings are copied into it.
        Pane.Chart.Rect = ParmTestGraphChart.Rect;

        // Same gradient as the live pane set in InitializeParmTestFGraph.
        Pane.Chart.Fill = new Fill(Color.AntiqueWhite, Color.Honeydew, -45.0F);

        Pane.Title.IsVisible = true;
        // Uses element names, for example output "A" and input "B" give "A (B)". The axes use the
        // element titles instead.
        Pane.Title.Text = OutputName + " (" + InputName + ")";

        Pane.Legend.IsVisible = false;

        Pane.XAxis.Title.IsVisible = true;
        Pane.XAxis.Title.Text = InputTitle;
        Pane.YAxis.Title.IsVisible = true;
        Pane.YAxis.Title.Text = OutputTitle;

        Pane.YAxis.Scale.FontSpec.Size = 11f;

        Pane.XAxis.MajorGrid.IsVisible = true;
        Pane.XAxis.Scale.FontSpec.Size = 11f;

        // Recomputes the scales with the new titles and fonts; the x limits set by the caller are
        // kept.
        Pane.AxisChange();
    }

    /// <summary>
    /// Picks parTestNumPoints verification rows at random with replacement, so the same row can
    /// appear more than once. Random.Next excludes its upper bound, so indices run from 0 to Length
    /// - 1.
    /// </summary>
    private void ParmTestPreparePoints(ref List<IVector> VerificationPoints)
    {
        // A new Random is seeded from the clock on each run, so repeated runs normally choose
        // different points.
        Random rnd = new Random();
        // A new list on each call, so the points from an earlier run are dropped.
        VerificationPoints = new List<IVector>();
        for (int i = 0; i < parTestNumPoints; i++)
        {
            int rndIndex = 0;
            IVector tmpParameter = new Vector(verificationData.InputLength);

            rndIndex = rnd.Next(0, verificationData.Length);
            tmpParameter = verificationData.GetInputParameters(rndIndex);
            
            // The stored vector is added as returned. Sweeps work on a GetCopy of it, so the
            // verification data is not written.
            VerificationPoints.Add(tmpParameter);
        }

    }

    /// <summary>
    /// Runs for any cell in the grid, including check-cell changes and the values written by
    /// Select/Clear All and by the clamps below.
    /// </summary>
    private void dGridParmTestInputParam_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {

        if (approximator != null)
        {
            for (int i = 0; i < approximator.InputLength; i++)
            {
                // Every row is re-parsed on each change. A Min or Max cell that is cleared or holds
                // text that is not a number in the current culture is flagged red and not clamped.
                double tmpMin, tmpMax;
                // A double written by a clamp is turned back into text with the current culture,
                // so it parses again here.
                if (!double.TryParse(Convert.ToString(dGridParmTestInputParamRand.Rows[i].Cells[2].Value), out tmpMin))
                    tmpMin = double.NaN;
                if (!double.TryParse(Convert.ToString(dGridParmTestInputParamRand.Rows[i].Cells[3].Value), out tmpMax))
                    tmpMax = double.NaN;
                dGridParmTestInputParamRand.Rows[i].Cells[2].Style.BackColor = double.IsNaN(tmpMin) ? Color.Red : Color.White;
                dGridParmTestInputParamRand.Rows[i].Cells[3].Style.BackColor = double.IsNaN(tmpMax) ? Color.Red : Color.White;
                if (double.IsNaN(tmpMin) || double.IsNaN(tmpMax))
                    tbInfoLine.Text = "Limits for parameter (" + NeuralDataDefinition.GetInputElement(i).Name + ") are not numbers!";
                // The definition limits are the outer bounds. Sweep limits can be narrowed inside
                // them but not widened past them.
                double minValue = NeuralDataDefinition.GetInputElement(i).MinimalValue;
                double maxValue = NeuralDataDefinition.GetInputElement(i).MaximalValue;

                // Clamps the sweep limits into the range given in the data definition. Writing the
                // cell raises CellValueChanged again, and that second pass finds the value in
                // range and stops.
                if (tmpMin < minValue)
                {
                    // The clamped value is stored as a double, not a string. Later reads go
                    // through ToString and double.Parse, so both forms are accepted.
                    dGridParmTestInputParamRand.Rows[i].Cells[2].Value = minValue;
                }
                // For a definition range of 0 to 100, typing 120 as Max writes 100 back. A NaN
                // cell fails this comparison and is left unchanged.
                if (tmpMax > maxValue )
                {
                    dGridParmTestInputParamRand.Rows[i].Cells[3].Value = maxValue;
                }
            }
        }
    }

    private void cBoxParmTestType_SelectedIndexChanged(object sender, EventArgs e)
    {
        parTestType = cBoxParmTestTypeRand.Text;
    }

    private void numNumPointsParmTest_ValueChanged(object sender, EventArgs e)
    {
        // The control's range of 1 to 30 keeps the count at least 1, so every run draws at least
        // one point.
        parTestNumPoints = (int)numNumPointsParmTestRand.Value;
    }

    private void btnParmTestFwd_Click(object sender, EventArgs e)
    {
        // Moves one pane forward while one remains. Forward controls are disabled once the last
        // pane is shown.
        if (parTestGraphNumber < parmTestGraphPane.Count - 1)
        {
            parTestGraphNumber++;
            btnParmTestBckRand.Enabled = true;
            btnParmTestBckEndRand.Enabled = true;
            // Shows the new pane, then repaints at once.
            ParmTestAddGraphs(parTestGraphNumber);
            ParmTestFGraphRand.Refresh();
        }
        // Checked after the move, so reaching the last pane disables forward in the same click.
        if (parTestGraphNumber == parmTestGraphPane.Count - 1)
        {
            btnParmTestFwdRand.Enabled = false;
            btnParmTestFwdEndRand.Enabled = false;
        }
    }

    private void btnParmTestFwdEnd_Click(object sender, EventArgs e)
    {
        // Jumps straight to the last pane in the output-major order.
        parTestGraphNumber = parmTestGraphPane.Count - 1;
        ParmTestAddGraphs(parTestGraphNumber);
        ParmTestFGraphRand.Refresh();
        btnParmTestBckRand.Enabled = true;
        btnParmTestBckEndRand.Enabled = true;
        btnParmTestFwdRand.Enabled = false;
        btnParmTestFwdEndRand.Enabled = false;
    }

    private void btnParmTestBck_Click(object sender, EventArgs e)
    {
        // Moves one pane back while one remains. Back controls are disabled once pane 0 is shown.
        if (parTestGraphNumber > 0)
        {
            parTestGraphNumber--;
            btnParmTestFwdRand.Enabled = true;
            btnParmTestFwdEndRand.Enabled = true;
            ParmTestAddGraphs(parTestGraphNumber);
            ParmTestFGraphRand.Refresh();
        }
        if (parTestGraphNumber == 0)
        {
            btnParmTestBckRand.Enabled = false;
            btnParmTestBckEndRand.Enabled = false;
        }
    }

    private void btnParmTestBckEnd_Click(object sender, EventArgs e)
    {
        // Jumps straight to pane 0, so both back buttons are disabled and both forward buttons
        // enabled.
        parTestGraphNumber = 0;
        ParmTestAddGraphs(parTestGraphNumber);
        ParmTestFGraphRand.Refresh();
        btnParmTestBckRand.Enabled = false;
        btnParmTestBckEndRand.Enabled = false;
        btnParmTestFwdRand.Enabled = true;
        btnParmTestFwdEndRand.Enabled = true;
    }

    /// <summary>
    /// Start and Edit Points are never enabled together. Manual points enable only the edit button.
    /// </summary>
    private void cBParmTestManualPoints_CheckedChanged(object sender, EventArgs e)
    {
        // Enables one button and disables the other, so a run cannot start while manual points are
        // chosen.
        if (cBParmTestManualPointsRand.Checked)
        {
            btnParmTestStartRand.Enabled = false;
            btnParmTestEditPointsRand.Enabled = true;
        }
        else if (!cBParmTestManualPointsRand.Checked)
        {
            btnParmTestStartRand.Enabled = true;
            btnParmTestEditPointsRand.Enabled = false;
        }
    }

    #region AwaitTesting

    /// <summary>
    /// The window is created on first use and reused afterwards.
    /// </summary>
    public NeuralParametricDemoAboutWindowOld AboutWindow
    {
        get
        {
            if (_aboutWindow == null)
            {
                _aboutWindow = new NeuralParametricDemoAboutWindowOld();
            }
            return _aboutWindow;
        }
    }

    /// <summary>
    /// F1 shows help and Ctrl+Shift+F1 shows the about dialog. Both the form and the tab control
    /// route their KeyUp here.
    /// </summary>
    private void NeuralParametricDemo_HelpEventHandlers(object sender, KeyEventArgs e)
    {
        // Reacts on key release, so holding F1 opens the window once.
        if (e.KeyCode == Keys.F1)
        {
            if (e.Control && e.Shift)
            {
                // ShowDialog is modal and blocks this form until the about window closes.
                AboutWindow.ShowDialog();
            }
            else
                AboutWindow.ShowHelp();
        }
    }

    private void NeuralParametricDemo_KeyUp(object sender, KeyEventArgs e)
    {
        // Routes the form's KeyUp to the shared help handler.
        NeuralParametricDemo_HelpEventHandlers(sender, e);
    }

    private void tabControl_KeyUp(object sender, KeyEventArgs e)
    {
        // Routes the tab control's KeyUp to the shared help handler.
        NeuralParametricDemo_HelpEventHandlers(sender, e);
    }

    private void aboutStoreSW_Click(object sender, EventArgs e)
    {
        // The About menu item opens the web page, not the about dialog that Ctrl+Shift+F1 shows.
        AboutWindow.ShowWebPage();
    }

    private void showManualToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Opens the same help as a plain F1 press.
        AboutWindow.ShowHelp();
    }

    private void closeStoreSW_Click(object sender, EventArgs e)
    {
        this.Close();
    }
    #endregion

    #region Designer

    /// <summary>
    /// Disposes the designer component container before the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Releases the designer components only on an explicit dispose, and only when the
        // container exists.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion

    #region Windows Forms Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NeuralParametricDemoOldCopy));
        this.toolOarametricDemo = new System.Windows.Forms.ToolStrip();
        this.fileStoreSW = new System.Windows.Forms.ToolStripDropDownButton();
        this.importTDJson = new System.Windows.Forms.ToolStripMenuItem();
        this.jsonFile = new System.Windows.Forms.ToolStripMenuItem();
        this.csvFile = new System.Windows.Forms.ToolStripMenuItem();
        this.saveTrainingDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.jSONToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.cSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.closeStoreSW = new System.Windows.Forms.ToolStripMenuItem();
        this.aNNStoreSW = new System.Windows.Forms.ToolStripDropDownButton();
        this.saveANNStoreSW = new System.Windows.Forms.ToolStripMenuItem();
        this.loadANNStoreSW = new System.Windows.Forms.ToolStripMenuItem();
        this.helpStoreSW = new System.Windows.Forms.ToolStripDropDownButton();
        this.aboutStoreSW = new System.Windows.Forms.ToolStripMenuItem();
        this.showManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.combBoxANN = new System.Windows.Forms.ComboBox();
        this.tbInfoLine = new System.Windows.Forms.TextBox();
        this.tabControl = new System.Windows.Forms.TabControl();
        this.tpPrediction = new System.Windows.Forms.TabPage();
        this.btnResttDefault = new System.Windows.Forms.Button();
        this.btnPredict = new System.Windows.Forms.Button();
        this.groupBox4 = new System.Windows.Forms.GroupBox();
        this.dGridInfoValues = new System.Windows.Forms.DataGridView();
        this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.dGridOutputValues = new System.Windows.Forms.DataGridView();
        this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.dGridInputParam = new System.Windows.Forms.DataGridView();
        this.columnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.columnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.tpParmTestRand = new System.Windows.Forms.TabPage();
        this.cBParmTestManualPointsRand = new System.Windows.Forms.CheckBox();
        this.lblManualPointsRand = new System.Windows.Forms.Label();
        this.btnParmTestEditPointsRand = new System.Windows.Forms.Button();
        this.numNumPointsParmTestRand = new System.Windows.Forms.NumericUpDown();
        this.lblNumPointsRand = new System.Windows.Forms.Label();
        this.cBoxParmTestTypeRand = new System.Windows.Forms.ComboBox();
        this.btnParmTestResetToDefaultRand = new System.Windows.Forms.Button();
        this.btnParmTestStartRand = new System.Windows.Forms.Button();
        this.btnParmTestFwdEndRand = new System.Windows.Forms.Button();
        this.btnParmTestBckEndRand = new System.Windows.Forms.Button();
        this.btnParmTestFwdRand = new System.Windows.Forms.Button();
        this.btnParmTestBckRand = new System.Windows.Forms.Button();
        this.ParmTestFGraphRand = new ZedGraph.ZedGraphControl();
        this.groupBox3 = new System.Windows.Forms.GroupBox();
        this.dGridParmTestInputParamRand = new System.Windows.Forms.DataGridView();
        this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.MaxValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.btnParmTestClearAllRand = new System.Windows.Forms.Button();
        this.btnParmTestSelectAllRand = new System.Windows.Forms.Button();
        this.tpSensTest = new System.Windows.Forms.TabPage();
        this.groupBox6 = new System.Windows.Forms.GroupBox();
        this.textBox1 = new System.Windows.Forms.TextBox();
        this.dataGridView1 = new System.Windows.Forms.DataGridView();
        this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Change = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Share = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.button1 = new System.Windows.Forms.Button();
        this.button2 = new System.Windows.Forms.Button();
        this.btnSensTestFwdEnd = new System.Windows.Forms.Button();
        this.btnSensTestBckEnd = new System.Windows.Forms.Button();
        this.btnSensTestFwd = new System.Windows.Forms.Button();
        this.btnSensTestBck = new System.Windows.Forms.Button();
        this.groupBox5 = new System.Windows.Forms.GroupBox();
        this.dGreedSensTestInputParam = new System.Windows.Forms.DataGridView();
        this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.tpErrorEst = new System.Windows.Forms.TabPage();
        this.toolOarametricDemo.SuspendLayout();
        this.tabControl.SuspendLayout();
        this.tpPrediction.SuspendLayout();
        this.groupBox4.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dGridInfoValues)).BeginInit();
        this.groupBox2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dGridOutputValues)).BeginInit();
        this.groupBox1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dGridInputParam)).BeginInit();
        this.tpParmTestRand.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numNumPointsParmTestRand)).BeginInit();
        this.groupBox3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dGridParmTestInputParamRand)).BeginInit();
        this.tpSensTest.SuspendLayout();
        this.groupBox6.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
        this.groupBox5.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dGreedSensTestInputParam)).BeginInit();
        this.SuspendLayout();
        // 
        // toolOarametricDemo
        // 
        this.toolOarametricDemo.BackColor = System.Drawing.SystemColors.ControlDark;
        this.toolOarametricDemo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileStoreSW,
            this.aNNStoreSW,
            this.helpStoreSW});
        this.toolOarametricDemo.Location = new System.Drawing.Point(0, 0);
        this.toolOarametricDemo.Name = "toolOarametricDemo";
        this.toolOarametricDemo.Size = new System.Drawing.Size(1130, 25);
        this.toolOarametricDemo.TabIndex = 0;
        this.toolOarametricDemo.Text = "toolBarStoreSW";
        this.toolOarametricDemo.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripStoreSW_ItemClicked);
        // 
        // fileStoreSW
        // 
        this.fileStoreSW.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.fileStoreSW.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importTDJson,
            this.saveTrainingDataToolStripMenuItem,
            this.toolStripSeparator1,
            this.closeStoreSW});
        this.fileStoreSW.Image = ((System.Drawing.Image)(resources.GetObject("fileStoreSW.Image")));
        this.fileStoreSW.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.fileStoreSW.Name = "fileStoreSW";
        this.fileStoreSW.Size = new System.Drawing.Size(38, 22);
        this.fileStoreSW.Text = "File";
        // 
        // importTDJson
        // 
        this.importTDJson.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.jsonFile,
            this.csvFile});
        this.importTDJson.Enabled = false;
        this.importTDJson.Name = "importTDJson";
        this.importTDJson.Size = new System.Drawing.Size(184, 22);
        this.importTDJson.Text = "Import Training Data";
        this.importTDJson.Visible = false;
        // 
        // jsonFile
        // 
        this.jsonFile.Name = "jsonFile";
        this.jsonFile.Size = new System.Drawing.Size(102, 22);
        this.jsonFile.Text = "JSON";
        // 
        // csvFile
        // 
        this.csvFile.Name = "csvFile";
        this.csvFile.Size = new System.Drawing.Size(102, 22);
        this.csvFile.Text = "CSV";
        // 
        // saveTrainingDataToolStripMenuItem
        // 
        this.saveTrainingDataToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.jSONToolStripMenuItem,
            this.cSVToolStripMenuItem});
        this.saveTrainingDataToolStripMenuItem.Enabled = false;
        this.saveTrainingDataToolStripMenuItem.Name = "saveTrainingDataToolStripMenuItem";
        this.saveTrainingDataToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
        this.saveTrainingDataToolStripMenuItem.Text = "Save Training Data";
        this.saveTrainingDataToolStripMenuItem.Visible = false;
        // 
        // jSONToolStripMenuItem
        // 
        this.jSONToolStripMenuItem.Name = "jSONToolStripMenuItem";
        this.jSONToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
        this.jSONToolStripMenuItem.Text = "JSON";
        // 
        // cSVToolStripMenuItem
        // 
        this.cSVToolStripMenuItem.Name = "cSVToolStripMenuItem";
        this.cSVToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
        this.cSVToolStripMenuItem.Text = "CSV";
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(181, 6);
        // 
        // closeStoreSW
        // 
        this.closeStoreSW.Name = "closeStoreSW";
        this.closeStoreSW.Size = new System.Drawing.Size(184, 22);
        this.closeStoreSW.Text = "Close";
        this.closeStoreSW.Click += new System.EventHandler(this.closeStoreSW_Click);
        // 
        // aNNStoreSW
        // 
        this.aNNStoreSW.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.aNNStoreSW.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveANNStoreSW,
            this.loadANNStoreSW});
        this.aNNStoreSW.Image = ((System.Drawing.Image)(resources.GetObject("aNNStoreSW.Image")));
        this.aNNStoreSW.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.aNNStoreSW.Name = "aNNStoreSW";
        this.aNNStoreSW.Size = new System.Drawing.Size(46, 22);
        this.aNNStoreSW.Text = "ANN";
        this.aNNStoreSW.Visible = false;
        // 
        // saveANNStoreSW
        // 
        this.saveANNStoreSW.Enabled = false;
        this.saveANNStoreSW.Name = "saveANNStoreSW";
        this.saveANNStoreSW.Size = new System.Drawing.Size(129, 22);
        this.saveANNStoreSW.Text = "Save ANN";
        // 
        // loadANNStoreSW
        // 
        this.loadANNStoreSW.Enabled = false;
        this.loadANNStoreSW.Name = "loadANNStoreSW";
        this.loadANNStoreSW.Size = new System.Drawing.Size(129, 22);
        this.loadANNStoreSW.Text = "Load ANN";
        // 
        // helpStoreSW
        // 
        this.helpStoreSW.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.helpStoreSW.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutStoreSW,
            this.showManualToolStripMenuItem});
        this.helpStoreSW.Image = ((System.Drawing.Image)(resources.GetObject("helpStoreSW.Image")));
        this.helpStoreSW.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.helpStoreSW.Name = "helpStoreSW";
        this.helpStoreSW.Size = new System.Drawing.Size(45, 22);
        this.helpStoreSW.Text = "Help";
        this.helpStoreSW.Visible = false;
        // 
        // aboutStoreSW
        // 
        this.aboutStoreSW.Name = "aboutStoreSW";
        this.aboutStoreSW.Size = new System.Drawing.Size(146, 22);
        this.aboutStoreSW.Text = "About";
        this.aboutStoreSW.Click += new System.EventHandler(this.aboutStoreSW_Click);
        // 
        // showManualToolStripMenuItem
        // 
        this.showManualToolStripMenuItem.Name = "showManualToolStripMenuItem";
        this.showManualToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
        this.showManualToolStripMenuItem.Text = "Show Manual";
        this.showManualToolStripMenuItem.Click += new System.EventHandler(this.showManualToolStripMenuItem_Click);
        // 
        // combBoxANN
        // 
        this.combBoxANN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.combBoxANN.Enabled = false;
        this.combBoxANN.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.combBoxANN.FormattingEnabled = true;
        this.combBoxANN.Items.AddRange(new object[] {
            "Continuous casting",
            "Whole process"});
        this.combBoxANN.Location = new System.Drawing.Point(979, 0);
        this.combBoxANN.Margin = new System.Windows.Forms.Padding(2);
        this.combBoxANN.Name = "combBoxANN";
        this.combBoxANN.Size = new System.Drawing.Size(140, 21);
        this.combBoxANN.TabIndex = 6;
        this.combBoxANN.Text = "Continuous casting";
        this.combBoxANN.Visible = false;
        this.combBoxANN.SelectedIndexChanged += new System.EventHandler(this.combBoxANN_SelectedIndexChanged);
        // 
        // tbInfoLine
        // 
        this.tbInfoLine.BackColor = System.Drawing.SystemColors.Control;
        this.tbInfoLine.Location = new System.Drawing.Point(0, 529);
        this.tbInfoLine.Margin = new System.Windows.Forms.Padding(2);
        this.tbInfoLine.Name = "tbInfoLine";
        this.tbInfoLine.Size = new System.Drawing.Size(1125, 20);
        this.tbInfoLine.TabIndex = 7;
        this.tbInfoLine.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // tabControl
        // 
        this.tabControl.Appearance = System.Windows.Forms.TabAppearance.Buttons;
        this.tabControl.Controls.Add(this.tpPrediction);
        this.tabControl.Controls.Add(this.tpParmTestRand);
        this.tabControl.Controls.Add(this.tpSensTest);
        this.tabControl.Controls.Add(this.tpErrorEst);
        this.tabControl.Location = new System.Drawing.Point(0, 24);
        this.tabControl.Margin = new System.Windows.Forms.Padding(2);
        this.tabControl.Multiline = true;
        this.tabControl.Name = "tabControl";
        this.tabControl.SelectedIndex = 0;
        this.tabControl.Size = new System.Drawing.Size(1129, 500);
        this.tabControl.TabIndex = 10;
        this.tabControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tabControl_KeyUp);
        // 
        // tpPrediction
        // 
        this.tpPrediction.BackColor = System.Drawing.SystemColors.Control;
        this.tpPrediction.Controls.Add(this.btnResttDefault);
        this.tpPrediction.Controls.Add(this.btnPredict);
        this.tpPrediction.Controls.Add(this.groupBox4);
        this.tpPrediction.Controls.Add(this.groupBox2);
        this.tpPrediction.Controls.Add(this.groupBox1);
        this.tpPrediction.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.tpPrediction.Location = new System.Drawing.Point(4, 25);
        this.tpPrediction.Margin = new System.Windows.Forms.Padding(2);
        this.tpPrediction.Name = "tpPrediction";
        this.tpPrediction.Padding = new System.Windows.Forms.Padding(2);
        this.tpPrediction.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.tpPrediction.Size = new System.Drawing.Size(1121, 471);
        this.tpPrediction.TabIndex = 0;
        this.tpPrediction.Text = "Prediction";
        // 
        // btnResttDefault
        // 
        this.btnResttDefault.Location = new System.Drawing.Point(108, 422);
        this.btnResttDefault.Margin = new System.Windows.Forms.Padding(2);
        this.btnResttDefault.Name = "btnResttDefault";
        this.btnResttDefault.Size = new System.Drawing.Size(98, 49);
        this.btnResttDefault.TabIndex = 12;
        this.btnResttDefault.Text = "Reset to Default";
        this.btnResttDefault.UseVisualStyleBackColor = true;
        this.btnResttDefault.Click += new System.EventHandler(this.btnResttDefault_Click);
        // 
        // btnPredict
        // 
        this.btnPredict.Location = new System.Drawing.Point(6, 422);
        this.btnPredict.Margin = new System.Windows.Forms.Padding(2);
        this.btnPredict.Name = "btnPredict";
        this.btnPredict.Size = new System.Drawing.Size(98, 49);
        this.btnPredict.TabIndex = 11;
        this.btnPredict.Text = "Predict";
        this.btnPredict.UseVisualStyleBackColor = true;
        this.btnPredict.Click += new System.EventHandler(this.btnPredict_Click);
        // 
        // groupBox4
        // 
        this.groupBox4.Controls.Add(this.dGridInfoValues);
        this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.groupBox4.Location = new System.Drawing.Point(750, 8);
        this.groupBox4.Margin = new System.Windows.Forms.Padding(2);
        this.groupBox4.Name = "groupBox4";
        this.groupBox4.Padding = new System.Windows.Forms.Padding(2);
        this.groupBox4.Size = new System.Drawing.Size(363, 404);
        this.groupBox4.TabIndex = 8;
        this.groupBox4.TabStop = false;
        this.groupBox4.Text = "ANN info";
        // 
        // dGridInfoValues
        // 
        this.dGridInfoValues.AllowUserToAddRows = false;
        this.dGridInfoValues.AllowUserToDeleteRows = false;
        this.dGridInfoValues.AllowUserToResizeColumns = false;
        this.dGridInfoValues.AllowUserToResizeRows = false;
        this.dGridInfoValues.BackgroundColor = System.Drawing.SystemColors.Control;
        this.dGridInfoValues.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.dGridInfoValues.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
        this.dGridInfoValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dGridInfoValues.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn6});
        this.dGridInfoValues.Enabled = false;
        this.dGridInfoValues.Location = new System.Drawing.Point(16, 33);
        this.dGridInfoValues.Margin = new System.Windows.Forms.Padding(2);
        this.dGridInfoValues.Name = "dGridInfoValues";
        this.dGridInfoValues.ReadOnly = true;
        this.dGridInfoValues.RowHeadersVisible = false;
        this.dGridInfoValues.RowTemplate.Height = 24;
        this.dGridInfoValues.Size = new System.Drawing.Size(344, 349);
        this.dGridInfoValues.TabIndex = 6;
        // 
        // dataGridViewTextBoxColumn4
        // 
        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
        this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle1;
        this.dataGridViewTextBoxColumn4.Frozen = true;
        this.dataGridViewTextBoxColumn4.HeaderText = "Description";
        this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
        this.dataGridViewTextBoxColumn4.ReadOnly = true;
        this.dataGridViewTextBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.dataGridViewTextBoxColumn4.Width = 240;
        // 
        // dataGridViewTextBoxColumn6
        // 
        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
        this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle2;
        this.dataGridViewTextBoxColumn6.Frozen = true;
        this.dataGridViewTextBoxColumn6.HeaderText = "Value";
        this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
        this.dataGridViewTextBoxColumn6.ReadOnly = true;
        // 
        // groupBox2
        // 
        this.groupBox2.Controls.Add(this.dGridOutputValues);
        this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.groupBox2.Location = new System.Drawing.Point(378, 8);
        this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
        this.groupBox2.Size = new System.Drawing.Size(368, 404);
        this.groupBox2.TabIndex = 7;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = "Output Values";
        // 
        // dGridOutputValues
        // 
        this.dGridOutputValues.AllowUserToAddRows = false;
        this.dGridOutputValues.AllowUserToDeleteRows = false;
        this.dGridOutputValues.AllowUserToResizeColumns = false;
        this.dGridOutputValues.AllowUserToResizeRows = false;
        this.dGridOutputValues.BackgroundColor = System.Drawing.SystemColors.Control;
        this.dGridOutputValues.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.dGridOutputValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dGridOutputValues.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3});
        this.dGridOutputValues.Location = new System.Drawing.Point(18, 33);
        this.dGridOutputValues.Margin = new System.Windows.Forms.Padding(2);
        this.dGridOutputValues.Name = "dGridOutputValues";
        this.dGridOutputValues.RowHeadersVisible = false;
        this.dGridOutputValues.RowTemplate.Height = 24;
        this.dGridOutputValues.Size = new System.Drawing.Size(343, 349);
        this.dGridOutputValues.TabIndex = 5;
        // 
        // dataGridViewTextBoxColumn1
        // 
        dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
        this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle3;
        this.dataGridViewTextBoxColumn1.Frozen = true;
        this.dataGridViewTextBoxColumn1.HeaderText = "ID";
        this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
        this.dataGridViewTextBoxColumn1.ReadOnly = true;
        this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.dataGridViewTextBoxColumn1.Width = 40;
        // 
        // dataGridViewTextBoxColumn2
        // 
        dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
        this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle4;
        this.dataGridViewTextBoxColumn2.Frozen = true;
        this.dataGridViewTextBoxColumn2.HeaderText = "Name";
        this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
        this.dataGridViewTextBoxColumn2.ReadOnly = true;
        this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.dataGridViewTextBoxColumn2.Width = 200;
        // 
        // dataGridViewTextBoxColumn3
        // 
        dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
        this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle5;
        this.dataGridViewTextBoxColumn3.Frozen = true;
        this.dataGridViewTextBoxColumn3.HeaderText = "Value";
        this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
        this.dataGridViewTextBoxColumn3.ReadOnly = true;
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.dGridInputParam);
        this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.groupBox1.Location = new System.Drawing.Point(6, 8);
        this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
        this.groupBox1.Size = new System.Drawing.Size(368, 404);
        this.groupBox1.TabIndex = 6;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Input Parameters";
        // 
        // dGridInputParam
        // 
        this.dGridInputParam.AllowUserToAddRows = false;
        this.dGridInputParam.AllowUserToDeleteRows = false;
        this.dGridInputParam.AllowUserToResizeColumns = false;
        this.dGridInputParam.AllowUserToResizeRows = false;
        this.dGridInputParam.BackgroundColor = System.Drawing.SystemColors.Control;
        this.dGridInputParam.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.dGridInputParam.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dGridInputParam.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnID,
            this.columnName,
            this.columnValue});
        this.dGridInputParam.Location = new System.Drawing.Point(18, 33);
        this.dGridInputParam.Margin = new System.Windows.Forms.Padding(2);
        this.dGridInputParam.Name = "dGridInputParam";
        this.dGridInputParam.RowHeadersVisible = false;
        this.dGridInputParam.RowTemplate.Height = 24;
        this.dGridInputParam.Size = new System.Drawing.Size(343, 349);
        this.dGridInputParam.TabIndex = 5;
        this.dGridInputParam.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGridInputParam_CellValueChanged);
        // 
        // columnID
        // 
        this.columnID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
        this.columnID.DefaultCellStyle = dataGridViewCellStyle7;
        this.columnID.Frozen = true;
        this.columnID.HeaderText = "ID";
        this.columnID.Name = "columnID";
        this.columnID.ReadOnly = true;
        this.columnID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.columnID.Width = 40;
        // 
        // columnName
        // 
        this.columnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
        this.columnName.DefaultCellStyle = dataGridViewCellStyle8;
        this.columnName.Frozen = true;
        this.columnName.HeaderText = "Name";
        this.columnName.Name = "columnName";
        this.columnName.ReadOnly = true;
        this.columnName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.columnName.Width = 200;
        // 
        // columnValue
        // 
        this.columnValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        this.columnValue.DefaultCellStyle = dataGridViewCellStyle9;
        this.columnValue.Frozen = true;
        this.columnValue.HeaderText = "Value";
        this.columnValue.Name = "columnValue";
        // 
        // tpParmTestRand
        // 
        this.tpParmTestRand.Controls.Add(this.cBParmTestManualPointsRand);
        this.tpParmTestRand.Controls.Add(this.lblManualPointsRand);
        this.tpParmTestRand.Controls.Add(this.btnParmTestEditPointsRand);
        this.tpParmTestRand.Controls.Add(this.numNumPointsParmTestRand);
        this.tpParmTestRand.Controls.Add(this.lblNumPointsRand);
        this.tpParmTestRand.Controls.Add(this.cBoxParmTestTypeRand);
        this.tpParmTestRand.Controls.Add(this.btnParmTestResetToDefaultRand);
        this.tpParmTestRand.Controls.Add(this.btnParmTestStartRand);
        this.tpParmTestRand.Controls.Add(this.btnParmTestFwdEndRand);
        this.tpParmTestRand.Controls.Add(this.btnParmTestBckEndRand);
        this.tpParmTestRand.Controls.Add(this.btnParmTestFwdRand);
        this.tpParmTestRand.Controls.Add(this.btnParmTestBckRand);
        this.tpParmTestRand.Controls.Add(this.ParmTestFGraphRand);
        this.tpParmTestRand.Controls.Add(this.groupBox3);
        this.tpParmTestRand.Location = new System.Drawing.Point(4, 25);
        this.tpParmTestRand.Margin = new System.Windows.Forms.Padding(2);
        this.tpParmTestRand.Name = "tpParmTestRand";
        this.tpParmTestRand.Padding = new System.Windows.Forms.Padding(2);
        this.tpParmTestRand.Size = new System.Drawing.Size(1121, 471);
        this.tpParmTestRand.TabIndex = 1;
        this.tpParmTestRand.Text = "Parametric Random";
        this.tpParmTestRand.UseVisualStyleBackColor = true;
        // 
        // cBParmTestManualPointsRand
        // 
        this.cBParmTestManualPointsRand.AutoSize = true;
        this.cBParmTestManualPointsRand.Location = new System.Drawing.Point(370, 450);
        this.cBParmTestManualPointsRand.Margin = new System.Windows.Forms.Padding(2);
        this.cBParmTestManualPointsRand.Name = "cBParmTestManualPointsRand";
        this.cBParmTestManualPointsRand.Size = new System.Drawing.Size(15, 14);
        this.cBParmTestManualPointsRand.TabIndex = 28;
        this.cBParmTestManualPointsRand.UseVisualStyleBackColor = true;
        this.cBParmTestManualPointsRand.Visible = false;
        this.cBParmTestManualPointsRand.CheckedChanged += new System.EventHandler(this.cBParmTestManualPoints_CheckedChanged);
        // 
        // lblManualPointsRand
        // 
        this.lblManualPointsRand.AutoSize = true;
        this.lblManualPointsRand.Location = new System.Drawing.Point(290, 450);
        this.lblManualPointsRand.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lblManualPointsRand.Name = "lblManualPointsRand";
        this.lblManualPointsRand.Size = new System.Drawing.Size(77, 13);
        this.lblManualPointsRand.TabIndex = 27;
        this.lblManualPointsRand.Text = "Manual Points:";
        this.lblManualPointsRand.Visible = false;
        // 
        // btnParmTestEditPointsRand
        // 
        this.btnParmTestEditPointsRand.Enabled = false;
        this.btnParmTestEditPointsRand.Location = new System.Drawing.Point(400, 444);
        this.btnParmTestEditPointsRand.Margin = new System.Windows.Forms.Padding(2);
        this.btnParmTestEditPointsRand.Name = "btnParmTestEditPointsRand";
        this.btnParmTestEditPointsRand.Size = new System.Drawing.Size(98, 24);
        this.btnParmTestEditPointsRand.TabIndex = 26;
        this.btnParmTestEditPointsRand.Text = "Edit Points";
        this.btnParmTestEditPointsRand.UseVisualStyleBackColor = true;
        this.btnParmTestEditPointsRand.Visible = false;
        // 
        // numNumPointsParmTestRand
        // 
        this.numNumPointsParmTestRand.Location = new System.Drawing.Point(676, 398);
        this.numNumPointsParmTestRand.Margin = new System.Windows.Forms.Padding(2);
        this.numNumPointsParmTestRand.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
        this.numNumPointsParmTestRand.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
        this.numNumPointsParmTestRand.Name = "numNumPointsParmTestRand";
        this.numNumPointsParmTestRand.Size = new System.Drawing.Size(55, 20);
        this.numNumPointsParmTestRand.TabIndex = 25;
        this.numNumPointsParmTestRand.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
        this.numNumPointsParmTestRand.ValueChanged += new System.EventHandler(this.numNumPointsParmTest_ValueChanged);
        // 
        // lblNumPointsRand
        // 
        this.lblNumPointsRand.AutoSize = true;
        this.lblNumPointsRand.Location = new System.Drawing.Point(572, 399);
        this.lblNumPointsRand.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lblNumPointsRand.Name = "lblNumPointsRand";
        this.lblNumPointsRand.Size = new System.Drawing.Size(91, 13);
        this.lblNumPointsRand.TabIndex = 23;
        this.lblNumPointsRand.Text = "Number of Points:";
        // 
        // cBoxParmTestTypeRand
        // 
        this.cBoxParmTestTypeRand.FormattingEnabled = true;
        this.cBoxParmTestTypeRand.Items.AddRange(new object[] {
            "Verification Points",
            "Training Points",
            "Center Point",
            "Points on Line"});
        this.cBoxParmTestTypeRand.Location = new System.Drawing.Point(290, 417);
        this.cBoxParmTestTypeRand.Margin = new System.Windows.Forms.Padding(2);
        this.cBoxParmTestTypeRand.Name = "cBoxParmTestTypeRand";
        this.cBoxParmTestTypeRand.Size = new System.Drawing.Size(208, 21);
        this.cBoxParmTestTypeRand.TabIndex = 22;
        this.cBoxParmTestTypeRand.Text = "Verification Points";
        this.cBoxParmTestTypeRand.Visible = false;
        this.cBoxParmTestTypeRand.SelectedIndexChanged += new System.EventHandler(this.cBoxParmTestType_SelectedIndexChanged);
        // 
        // btnParmTestResetToDefaultRand
        // 
        this.btnParmTestResetToDefaultRand.Location = new System.Drawing.Point(108, 422);
        this.btnParmTestResetToDefaultRand.Margin = new System.Windows.Forms.Padding(2);
        this.btnParmTestResetToDefaultRand.Name = "btnParmTestResetToDefaultRand";
        this.btnParmTestResetToDefaultRand.Size = new System.Drawing.Size(98, 49);
        this.btnParmTestResetToDefaultRand.TabIndex = 17;
        this.btnParmTestResetToDefaultRand.Text = "Reset to Default";
        this.btnParmTestResetToDefaultRand.UseVisualStyleBackColor = true;
        this.btnParmTestResetToDefaultRand.Click += new System.EventHandler(this.btnParmTestResetToDefault_Click);
        // 
        // btnParmTestStartRand
        // 
        this.btnParmTestStartRand.Location = new System.Drawing.Point(6, 422);
        this.btnParmTestStartRand.Margin = new System.Windows.Forms.Padding(2);
        this.btnParmTestStartRand.Name = "btnParmTestStartRand";
        this.btnParmTestStartRand.Size = new System.Drawing.Size(98, 49);
        this.btnParmTestStartRand.TabIndex = 16;
        this.btnParmTestStartRand.Text = "Predict";
        this.btnParmTestStartRand.UseVisualStyleBackColor = true;
        this.btnParmTestStartRand.Click += new System.EventHandler(this.btnParmTestStart_Click);
        // 
        // btnParmTestFwdEndRand
        // 
        this.btnParmTestFwdEndRand.Enabled = false;
        this.btnParmTestFwdEndRand.Location = new System.Drawing.Point(959, 362);
        this.btnParmTestFwdEndRand.Margin = new System.Windows.Forms.Padding(2);
        this.btnParmTestFwdEndRand.Name = "btnParmTestFwdEndRand";
        this.btnParmTestFwdEndRand.Size = new System.Drawing.Size(98, 24);
        this.btnParmTestFwdEndRand.TabIndex = 15;
        this.btnParmTestFwdEndRand.Text = ">>";
        this.btnParmTestFwdEndRand.UseVisualStyleBackColor = true;
        this.btnParmTestFwdEndRand.Click += new System.EventHandler(this.btnParmTestFwdEnd_Click);
        // 
        // btnParmTestBckEndRand
        // 
        this.btnParmTestBckEndRand.Enabled = false;
        this.btnParmTestBckEndRand.Location = new System.Drawing.Point(572, 362);
        this.btnParmTestBckEndRand.Margin = new System.Windows.Forms.Padding(2);
        this.btnParmTestBckEndRand.Name = "btnParmTestBckEndRand";
        this.btnParmTestBckEndRand.Size = new System.Drawing.Size(98, 24);
        this.btnParmTestBckEndRand.TabIndex = 14;
        this.btnParmTestBckEndRand.Text = "<<";
        this.btnParmTestBckEndRand.UseVisualStyleBackColor = true;
        this.btnParmTestBckEndRand.Click += new System.EventHandler(this.btnParmTestBckEnd_Click);
        // 
        // btnParmTestFwdRand
        // 
        this.btnParmTestFwdRand.Enabled = false;
        this.btnParmTestFwdRand.Location = new System.Drawing.Point(830, 362);
        this.btnParmTestFwdRand.Margin = new System.Windows.Forms.Padding(2);
        this.btnParmTestFwdRand.Name = "btnParmTestFwdRand";
        this.btnParmTestFwdRand.Size = new System.Drawing.Size(98, 24);
        this.btnParmTestFwdRand.TabIndex = 13;
        this.btnParmTestFwdRand.Text = ">";
        this.btnParmTestFwdRand.UseVisualStyleBackColor = true;
        this.btnParmTestFwdRand.Click += new System.EventHandler(this.btnParmTestFwd_Click);
        // 
        // btnParmTestBckRand
        // 
        this.btnParmTestBckRand.Enabled = false;
        this.btnParmTestBckRand.Location = new System.Drawing.Point(701, 362);
        this.btnParmTestBckRand.Margin = new System.Windows.Forms.Padding(2);
        this.btnParmTestBckRand.Name = "btnParmTestBckRand";
        this.btnParmTestBckRand.Size = new System.Drawing.Size(98, 24);
        this.btnParmTestBckRand.TabIndex = 12;
        this.btnParmTestBckRand.Text = "<";
        this.btnParmTestBckRand.UseVisualStyleBackColor = true;
        this.btnParmTestBckRand.Click += new System.EventHandler(this.btnParmTestBck_Click);
        // 
        // ParmTestFGraphRand
        // 
        this.ParmTestFGraphRand.Location = new System.Drawing.Point(572, 17);
        this.ParmTestFGraphRand.Margin = new System.Windows.Forms.Padding(6);
        this.ParmTestFGraphRand.Name = "ParmTestFGraphRand";
        this.ParmTestFGraphRand.ScrollGrace = 0D;
        this.ParmTestFGraphRand.ScrollMaxX = 0D;
        this.ParmTestFGraphRand.ScrollMaxY = 0D;
        this.ParmTestFGraphRand.ScrollMaxY2 = 0D;
        this.ParmTestFGraphRand.ScrollMinX = 0D;
        this.ParmTestFGraphRand.ScrollMinY = 0D;
        this.ParmTestFGraphRand.ScrollMinY2 = 0D;
        this.ParmTestFGraphRand.Size = new System.Drawing.Size(484, 336);
        this.ParmTestFGraphRand.TabIndex = 8;
        // 
        // groupBox3
        // 
        this.groupBox3.Controls.Add(this.dGridParmTestInputParamRand);
        this.groupBox3.Controls.Add(this.btnParmTestClearAllRand);
        this.groupBox3.Controls.Add(this.btnParmTestSelectAllRand);
        this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.groupBox3.Location = new System.Drawing.Point(6, 5);
        this.groupBox3.Margin = new System.Windows.Forms.Padding(2);
        this.groupBox3.Name = "groupBox3";
        this.groupBox3.Padding = new System.Windows.Forms.Padding(2);
        this.groupBox3.Size = new System.Drawing.Size(547, 404);
        this.groupBox3.TabIndex = 7;
        this.groupBox3.TabStop = false;
        this.groupBox3.Text = "Input Parameters";
        // 
        // dGridParmTestInputParamRand
        // 
        this.dGridParmTestInputParamRand.AllowUserToAddRows = false;
        this.dGridParmTestInputParamRand.AllowUserToDeleteRows = false;
        this.dGridParmTestInputParamRand.AllowUserToResizeColumns = false;
        this.dGridParmTestInputParamRand.AllowUserToResizeRows = false;
        this.dGridParmTestInputParamRand.BackgroundColor = System.Drawing.SystemColors.Control;
        this.dGridParmTestInputParamRand.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.dGridParmTestInputParamRand.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dGridParmTestInputParamRand.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.MaxValue,
            this.Column1});
        this.dGridParmTestInputParamRand.Location = new System.Drawing.Point(18, 33);
        this.dGridParmTestInputParamRand.Margin = new System.Windows.Forms.Padding(2);
        this.dGridParmTestInputParamRand.Name = "dGridParmTestInputParamRand";
        this.dGridParmTestInputParamRand.RowHeadersVisible = false;
        this.dGridParmTestInputParamRand.RowTemplate.Height = 24;
        this.dGridParmTestInputParamRand.Size = new System.Drawing.Size(523, 324);
        this.dGridParmTestInputParamRand.TabIndex = 5;
        this.dGridParmTestInputParamRand.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGridParmTestInputParam_CellValueChanged);
        // 
        // dataGridViewTextBoxColumn5
        // 
        dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
        this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle10;
        this.dataGridViewTextBoxColumn5.Frozen = true;
        this.dataGridViewTextBoxColumn5.HeaderText = "ID";
        this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
        this.dataGridViewTextBoxColumn5.ReadOnly = true;
        this.dataGridViewTextBoxColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.dataGridViewTextBoxColumn5.Width = 40;
        // 
        // dataGridViewTextBoxColumn7
        // 
        dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Control;
        this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle16;
        this.dataGridViewTextBoxColumn7.Frozen = true;
        this.dataGridViewTextBoxColumn7.HeaderText = "Name";
        this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
        this.dataGridViewTextBoxColumn7.ReadOnly = true;
        this.dataGridViewTextBoxColumn7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.dataGridViewTextBoxColumn7.Width = 180;
        // 
        // dataGridViewTextBoxColumn8
        // 
        dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle17;
        this.dataGridViewTextBoxColumn8.Frozen = true;
        this.dataGridViewTextBoxColumn8.HeaderText = "Min Value";
        this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
        // 
        // MaxValue
        // 
        this.MaxValue.HeaderText = "Max Value";
        this.MaxValue.Name = "MaxValue";
        // 
        // Column1
        // 
        this.Column1.HeaderText = "";
        this.Column1.Name = "Column1";
        // 
        // btnParmTestClearAllRand
        // 
        this.btnParmTestClearAllRand.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.btnParmTestClearAllRand.Location = new System.Drawing.Point(353, 375);
        this.btnParmTestClearAllRand.Margin = new System.Windows.Forms.Padding(2);
        this.btnParmTestClearAllRand.Name = "btnParmTestClearAllRand";
        this.btnParmTestClearAllRand.Size = new System.Drawing.Size(68, 24);
        this.btnParmTestClearAllRand.TabIndex = 20;
        this.btnParmTestClearAllRand.Text = "Clear All";
        this.btnParmTestClearAllRand.UseVisualStyleBackColor = true;
        this.btnParmTestClearAllRand.Click += new System.EventHandler(this.btnParmTestClearAll_Click);
        // 
        // btnParmTestSelectAllRand
        // 
        this.btnParmTestSelectAllRand.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.btnParmTestSelectAllRand.Location = new System.Drawing.Point(281, 375);
        this.btnParmTestSelectAllRand.Margin = new System.Windows.Forms.Padding(2);
        this.btnParmTestSelectAllRand.Name = "btnParmTestSelectAllRand";
        this.btnParmTestSelectAllRand.Size = new System.Drawing.Size(68, 24);
        this.btnParmTestSelectAllRand.TabIndex = 21;
        this.btnParmTestSelectAllRand.Text = "Select All";
        this.btnParmTestSelectAllRand.UseVisualStyleBackColor = true;
        this.btnParmTestSelectAllRand.Click += new System.EventHandler(this.btnParmTestSelectAll_Click);
        // 
        // tpSensTest
        // 
        this.tpSensTest.Controls.Add(this.groupBox6);
        this.tpSensTest.Controls.Add(this.button1);
        this.tpSensTest.Controls.Add(this.button2);
        this.tpSensTest.Controls.Add(this.btnSensTestFwdEnd);
        this.tpSensTest.Controls.Add(this.btnSensTestBckEnd);
        this.tpSensTest.Controls.Add(this.btnSensTestFwd);
        this.tpSensTest.Controls.Add(this.btnSensTestBck);
        this.tpSensTest.Controls.Add(this.groupBox5);
        this.tpSensTest.Location = new System.Drawing.Point(4, 25);
        this.tpSensTest.Margin = new System.Windows.Forms.Padding(2);
        this.tpSensTest.Name = "tpSensTest";
        this.tpSensTest.Padding = new System.Windows.Forms.Padding(2);
        this.tpSensTest.Size = new System.Drawing.Size(1121, 471);
        this.tpSensTest.TabIndex = 2;
        this.tpSensTest.Text = "Sensitivity Test";
        this.tpSensTest.UseVisualStyleBackColor = true;
        // 
        // groupBox6
        // 
        this.groupBox6.Controls.Add(this.textBox1);
        this.groupBox6.Controls.Add(this.dataGridView1);
        this.groupBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.groupBox6.Location = new System.Drawing.Point(377, 5);
        this.groupBox6.Margin = new System.Windows.Forms.Padding(2);
        this.groupBox6.Name = "groupBox6";
        this.groupBox6.Padding = new System.Windows.Forms.Padding(2);
        this.groupBox6.Size = new System.Drawing.Size(552, 363);
        this.groupBox6.TabIndex = 9;
        this.groupBox6.TabStop = false;
        this.groupBox6.Text = "Sensitivity Test Results";
        // 
        // textBox1
        // 
        this.textBox1.BackColor = System.Drawing.SystemColors.Control;
        this.textBox1.Location = new System.Drawing.Point(20, 33);
        this.textBox1.Margin = new System.Windows.Forms.Padding(2);
        this.textBox1.Name = "textBox1";
        this.textBox1.Size = new System.Drawing.Size(528, 23);
        this.textBox1.TabIndex = 6;
        // 
        // dataGridView1
        // 
        this.dataGridView1.AllowUserToAddRows = false;
        this.dataGridView1.AllowUserToDeleteRows = false;
        this.dataGridView1.AllowUserToResizeColumns = false;
        this.dataGridView1.AllowUserToResizeRows = false;
        this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Control;
        this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn13,
            this.dataGridViewTextBoxColumn14,
            this.Change,
            this.Share});
        this.dataGridView1.Location = new System.Drawing.Point(20, 63);
        this.dataGridView1.Margin = new System.Windows.Forms.Padding(2);
        this.dataGridView1.Name = "dataGridView1";
        this.dataGridView1.RowHeadersVisible = false;
        this.dataGridView1.RowTemplate.Height = 24;
        this.dataGridView1.Size = new System.Drawing.Size(392, 284);
        this.dataGridView1.TabIndex = 5;
        // 
        // dataGridViewTextBoxColumn13
        // 
        dataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.Control;
        this.dataGridViewTextBoxColumn13.DefaultCellStyle = dataGridViewCellStyle19;
        this.dataGridViewTextBoxColumn13.Frozen = true;
        this.dataGridViewTextBoxColumn13.HeaderText = "ID";
        this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
        this.dataGridViewTextBoxColumn13.ReadOnly = true;
        this.dataGridViewTextBoxColumn13.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.dataGridViewTextBoxColumn13.Width = 40;
        // 
        // dataGridViewTextBoxColumn14
        // 
        dataGridViewCellStyle20.BackColor = System.Drawing.SystemColors.Control;
        this.dataGridViewTextBoxColumn14.DefaultCellStyle = dataGridViewCellStyle20;
        this.dataGridViewTextBoxColumn14.Frozen = true;
        this.dataGridViewTextBoxColumn14.HeaderText = "Name";
        this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
        this.dataGridViewTextBoxColumn14.ReadOnly = true;
        this.dataGridViewTextBoxColumn14.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.dataGridViewTextBoxColumn14.Width = 180;
        // 
        // Change
        // 
        this.Change.Frozen = true;
        this.Change.HeaderText = "Value Change";
        this.Change.Name = "Change";
        this.Change.ReadOnly = true;
        this.Change.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.Change.Width = 150;
        // 
        // Share
        // 
        this.Share.Frozen = true;
        this.Share.HeaderText = "Share";
        this.Share.Name = "Share";
        this.Share.ReadOnly = true;
        this.Share.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.Share.Width = 150;
        // 
        // button1
        // 
        this.button1.Location = new System.Drawing.Point(258, 414);
        this.button1.Margin = new System.Windows.Forms.Padding(2);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(98, 24);
        this.button1.TabIndex = 21;
        this.button1.Text = "Reset to Default";
        this.button1.UseVisualStyleBackColor = true;
        // 
        // button2
        // 
        this.button2.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        this.button2.Location = new System.Drawing.Point(837, 420);
        this.button2.Margin = new System.Windows.Forms.Padding(2);
        this.button2.Name = "button2";
        this.button2.Size = new System.Drawing.Size(98, 49);
        this.button2.TabIndex = 20;
        this.button2.Text = "Start Test";
        this.button2.UseVisualStyleBackColor = true;
        // 
        // btnSensTestFwdEnd
        // 
        this.btnSensTestFwdEnd.Enabled = false;
        this.btnSensTestFwdEnd.Location = new System.Drawing.Point(837, 373);
        this.btnSensTestFwdEnd.Margin = new System.Windows.Forms.Padding(2);
        this.btnSensTestFwdEnd.Name = "btnSensTestFwdEnd";
        this.btnSensTestFwdEnd.Size = new System.Drawing.Size(98, 24);
        this.btnSensTestFwdEnd.TabIndex = 19;
        this.btnSensTestFwdEnd.Text = ">>";
        this.btnSensTestFwdEnd.UseVisualStyleBackColor = true;
        // 
        // btnSensTestBckEnd
        // 
        this.btnSensTestBckEnd.Enabled = false;
        this.btnSensTestBckEnd.Location = new System.Drawing.Point(490, 373);
        this.btnSensTestBckEnd.Margin = new System.Windows.Forms.Padding(2);
        this.btnSensTestBckEnd.Name = "btnSensTestBckEnd";
        this.btnSensTestBckEnd.Size = new System.Drawing.Size(98, 24);
        this.btnSensTestBckEnd.TabIndex = 18;
        this.btnSensTestBckEnd.Text = "<<";
        this.btnSensTestBckEnd.UseVisualStyleBackColor = true;
        // 
        // btnSensTestFwd
        // 
        this.btnSensTestFwd.Enabled = false;
        this.btnSensTestFwd.Location = new System.Drawing.Point(721, 373);
        this.btnSensTestFwd.Margin = new System.Windows.Forms.Padding(2);
        this.btnSensTestFwd.Name = "btnSensTestFwd";
        this.btnSensTestFwd.Size = new System.Drawing.Size(98, 24);
        this.btnSensTestFwd.TabIndex = 17;
        this.btnSensTestFwd.Text = ">";
        this.btnSensTestFwd.UseVisualStyleBackColor = true;
        // 
        // btnSensTestBck
        // 
        this.btnSensTestBck.Enabled = false;
        this.btnSensTestBck.Location = new System.Drawing.Point(606, 373);
        this.btnSensTestBck.Margin = new System.Windows.Forms.Padding(2);
        this.btnSensTestBck.Name = "btnSensTestBck";
        this.btnSensTestBck.Size = new System.Drawing.Size(98, 24);
        this.btnSensTestBck.TabIndex = 16;
        this.btnSensTestBck.Text = "<";
        this.btnSensTestBck.UseVisualStyleBackColor = true;
        // 
        // groupBox5
        // 
        this.groupBox5.Controls.Add(this.dGreedSensTestInputParam);
        this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.groupBox5.Location = new System.Drawing.Point(6, 5);
        this.groupBox5.Margin = new System.Windows.Forms.Padding(2);
        this.groupBox5.Name = "groupBox5";
        this.groupBox5.Padding = new System.Windows.Forms.Padding(2);
        this.groupBox5.Size = new System.Drawing.Size(350, 404);
        this.groupBox5.TabIndex = 8;
        this.groupBox5.TabStop = false;
        this.groupBox5.Text = "Input Parameters";
        // 
        // dGreedSensTestInputParam
        // 
        this.dGreedSensTestInputParam.AllowUserToAddRows = false;
        this.dGreedSensTestInputParam.AllowUserToDeleteRows = false;
        this.dGreedSensTestInputParam.AllowUserToResizeColumns = false;
        this.dGreedSensTestInputParam.AllowUserToResizeRows = false;
        this.dGreedSensTestInputParam.BackgroundColor = System.Drawing.SystemColors.Control;
        this.dGreedSensTestInputParam.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.dGreedSensTestInputParam.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dGreedSensTestInputParam.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn12});
        this.dGreedSensTestInputParam.Location = new System.Drawing.Point(18, 33);
        this.dGreedSensTestInputParam.Margin = new System.Windows.Forms.Padding(2);
        this.dGreedSensTestInputParam.Name = "dGreedSensTestInputParam";
        this.dGreedSensTestInputParam.RowHeadersVisible = false;
        this.dGreedSensTestInputParam.RowTemplate.Height = 24;
        this.dGreedSensTestInputParam.Size = new System.Drawing.Size(320, 349);
        this.dGreedSensTestInputParam.TabIndex = 5;
        // 
        // dataGridViewTextBoxColumn9
        // 
        dataGridViewCellStyle21.BackColor = System.Drawing.SystemColors.Control;
        this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle21;
        this.dataGridViewTextBoxColumn9.Frozen = true;
        this.dataGridViewTextBoxColumn9.HeaderText = "ID";
        this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
        this.dataGridViewTextBoxColumn9.ReadOnly = true;
        this.dataGridViewTextBoxColumn9.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.dataGridViewTextBoxColumn9.Width = 40;
        // 
        // dataGridViewTextBoxColumn10
        // 
        dataGridViewCellStyle22.BackColor = System.Drawing.SystemColors.Control;
        this.dataGridViewTextBoxColumn10.DefaultCellStyle = dataGridViewCellStyle22;
        this.dataGridViewTextBoxColumn10.Frozen = true;
        this.dataGridViewTextBoxColumn10.HeaderText = "Name";
        this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
        this.dataGridViewTextBoxColumn10.ReadOnly = true;
        this.dataGridViewTextBoxColumn10.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.dataGridViewTextBoxColumn10.Width = 180;
        // 
        // dataGridViewTextBoxColumn11
        // 
        dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        this.dataGridViewTextBoxColumn11.DefaultCellStyle = dataGridViewCellStyle23;
        this.dataGridViewTextBoxColumn11.Frozen = true;
        this.dataGridViewTextBoxColumn11.HeaderText = "Min Value";
        this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
        // 
        // dataGridViewTextBoxColumn12
        // 
        this.dataGridViewTextBoxColumn12.HeaderText = "Max Value";
        this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
        // 
        // tpErrorEst
        // 
        this.tpErrorEst.Location = new System.Drawing.Point(4, 25);
        this.tpErrorEst.Margin = new System.Windows.Forms.Padding(2);
        this.tpErrorEst.Name = "tpErrorEst";
        this.tpErrorEst.Size = new System.Drawing.Size(1121, 471);
        this.tpErrorEst.TabIndex = 3;
        this.tpErrorEst.Text = "Error Estimation";
        this.tpErrorEst.UseVisualStyleBackColor = true;
        // 
        // NeuralParametricDemoOldCopy
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(1130, 554);
        this.Controls.Add(this.combBoxANN);
        this.Controls.Add(this.tabControl);
        this.Controls.Add(this.tbInfoLine);
        this.Controls.Add(this.toolOarametricDemo);
        this.Margin = new System.Windows.Forms.Padding(2);
        this.MaximizeBox = false;
        this.MinimumSize = new System.Drawing.Size(965, 592);
        this.Name = "NeuralParametricDemoOldCopy";
        this.Text = "NeuralParametricDemo - Copy";
        this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NeuralParametricDemo_KeyUp);
        this.toolOarametricDemo.ResumeLayout(false);
        this.toolOarametricDemo.PerformLayout();
        this.tabControl.ResumeLayout(false);
        this.tpPrediction.ResumeLayout(false);
        this.groupBox4.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dGridInfoValues)).EndInit();
        this.groupBox2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dGridOutputValues)).EndInit();
        this.groupBox1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dGridInputParam)).EndInit();
        this.tpParmTestRand.ResumeLayout(false);
        this.tpParmTestRand.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numNumPointsParmTestRand)).EndInit();
        this.groupBox3.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dGridParmTestInputParamRand)).EndInit();
        this.tpSensTest.ResumeLayout(false);
        this.groupBox6.ResumeLayout(false);
        this.groupBox6.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
        this.groupBox5.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dGreedSensTestInputParam)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion
}
}
