/*
 * Reads a JMatPro results table held as rows of string cells and derives the values used to judge
 * a calculation: the number of data rows, the temperature and phase fraction units from the
 * header, the temperature range, the lowest temperature with liquid and the highest with
 * austenite. Most getters compute their value once and keep it in a backing field, with null or a
 * value of zero or below meaning not yet computed. NumRowsContainingData is the basis of the
 * row-scanning getters. DataErrorDescriptions and ToString combine the others into text by
 * comparing them with the expected units and temperatures. The CalculationStatus flags enum
 * describes an ongoing calculation, and its Unsuccessful value covers the Failed, Corrupted,
 * Timedout and Incomplete bits.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LORROTEC.Lib;

namespace LORROTEC.Num
{
    /// <summary>
    /// Interface for managing JMatPro files. Basically a wrapper for the  
    /// returned results files.
    /// </summary>
    public abstract partial class SimJMatProFileManagerBase : ILockable
    {


        #region    Sub-classes

            public partial class JMatResultInfo
            {
                #region    Variables and Properties

                    /// <summary>
                    /// List of data errors detected with the result data.
                    /// </summary>
                    public String DataErrorDescriptions
                    {
                        // The text is built only while _dataErrors is null, and the stored text is
                        // returned after that, so the four checks reflect the values seen on the
                        // first read. An empty string means no check failed, and each failed check
                        // adds one indented line.
                        get 
                        { 
                            if (_dataErrors == null)
                            {
                                StringBuilder sb = new StringBuilder();
                                // Units are compared with ordinal, case-sensitive string equality,
                                // so "c" against an expected "C" is reported. A null
                                // TemperatureUnit against a non-null expected unit also counts as
                                // a mismatch and prints as empty text after the colon.
                                if (TemperatureUnit != CorrectTemperatureUnit)
                                {
                                    sb.AppendLine("    Wrong temperature unit: " + TemperatureUnit + " instead of " + CorrectTemperatureUnit + ".");
                                }

                                // FractionUnit comes from the header cell of the liquid phase
                                // column, so a header with no unit token there is reported as a
                                // wrong fraction unit.
                                if (FractionUnit != CorrectFractionUnit)
                                {
                                    sb.AppendLine("    Wrong fraction unit: " + FractionUnit + " instead of " + CorrectFractionUnit + ".");
                                }

                                // Exact double comparisons: a highest temperature parsed as 1599.9999
                                // does not match a CorrectHighestTemperature of 1600 and is reported.
                                if (this.LowestTemperature != CorrectLowestTemperature)
                                {
                                    sb.AppendLine("    Wrong lowest temperature value, " + LowestTemperature + " instead of " + CorrectLowestTemperature + ".");
                                }

                                if (this.HighestTemperature != CorrectHighestTemperature)
                                {
                                    sb.AppendLine("    Wrong highest temperature value, " + HighestTemperature + " instead of " + CorrectHighestTemperature + ".");
                                }

                                // Storing the result here ends the lazy build, and later reads
                                // skip the checks.
                                _dataErrors = sb.ToString();
                                if (_dataErrors == null) _dataErrors = "";
                            }
                            return _dataErrors; 
                        }
                    }


                    /// <summary>
                    /// Number of rows up to and including the last row with data (the header row included).
                    /// </summary>
                    public virtual int NumRowsContainingData
                    {
                        get
                        {
                            // A negative _numRowsContainingData means the rows have not been
                            // counted yet. The scan runs once, and its result, which may be 0, is
                            // kept.
                            if (_numRowsContainingData < 0)
                            {
                                // The scan runs backwards from the last row, so trailing rows with
                                // a blank temperature cell are dropped, while blank rows earlier
                                // in the table still count. Example: in a table of 5 rows whose
                                // rows 3 and 4 have empty temperature cells, the scan stops at row
                                // 2 and gives 3.
                                int rowIndex = CsvTable.Length - 1;

                                bool rowHasData = false;
                                // rowHasData becomes true when a row with data is found, and that
                                // ends the loop.
                                while (!rowHasData && rowIndex >= 0)
                                {
                                    String[] row = CsvTable[rowIndex];
                                    if (row != null)
                                    {
                                        // Null rows and rows too short to reach TemperatureColumn
                                        // are treated as empty, as are cells holding only
                                        // whitespace.
                                        if (row.Length > TemperatureColumn)
                                        {
                                            String tempEl = CsvTable[rowIndex][TemperatureColumn];
                                            if (!String.IsNullOrEmpty(tempEl))
                                            {
                                                if (tempEl.Trim().Length > 0)
                                                    rowHasData = true;
                                            }
                                            
                                        }

                                    }
                                    // rowIndex is lowered only when the row is empty. On exit it
                                    // points at the last data row, or it is -1 when no row, header
                                    // included, has a temperature cell.
                                    if (!rowHasData) rowIndex--;
                                }

                                // The header row is included in the count. A table with only a
                                // header gives 1, which is why the temperature getters need more
                                // than 1 before reading a data row.
                                _numRowsContainingData = rowIndex + 1;
                            }
                            return _numRowsContainingData;
                        }
                    }

                    /// <summary>
                    /// Number of columns in the header row.
                    /// </summary>
                    public virtual int NumColumns
                    {
                        get
                        {
                            // The header row's length is taken as the full width of the table, and
                            // IsLastRowIncomplete compares the last data row against it.
                            return CsvTable[0].Length;
                        }
                    }

                    /// <summary>
                    /// Number of columns in the last row.
                    /// </summary>
                    public virtual int NumColumnsInLastRow 
                    { 
                        get 
                        {
                            // This is computed once while _numColumnsInLastRow is negative. It
                            // reads the _csvTable field directly rather than the CsvTable
                            // property. The row used is the last one found by
                            // NumRowsContainingData, not the last row of the array.
                            if (_numColumnsInLastRow < 0)
                            {
                                _numColumnsInLastRow = _csvTable[NumRowsContainingData - 1].Length;
                            }

                            return _numColumnsInLastRow; 
                        }
                    }


                    /// <summary>
                    /// Flag; returns true if the last row in data table is incomplete.
                    /// </summary>
                    public virtual bool IsLastRowIncomplete
                    {
                        // True when the last data row has fewer cells than the header. Example: a
                        // header of 6 cells and a last data row of 4 gives true, while an equal or
                        // longer row gives false.
                        get { return NumColumnsInLastRow < NumColumns; }
                    }



                    /// <summary>
                    /// Temperature unit of the calculation.
                    /// </summary>
                    public virtual String TemperatureUnit { 
                        get {
                            // The lookup runs while _temperatureUnit is null. Any missing piece
                            // along the way (no table, no header, a short header or no second
                            // token) leaves it null, so the lookup is tried again on the next
                            // read.
                            if (_temperatureUnit == null)
                            {
                                if (CsvTable != null)
                                {
                                    if (CsvTable.Length > 0)
                                    {
                                        String[] headerRow = CsvTable[0];
                                        if (headerRow != null)
                                        {
                                            if (headerRow.Length > TemperatureColumn)
                                            {
                                                String headerRowEl = headerRow[TemperatureColumn];
                                                if (headerRowEl != null)
                                                {
                                                    // The header cell is trimmed and split at single
                                                    // spaces, and the second token, stripped of
                                                    // parentheses, is the unit; further words are
                                                    // ignored. Example: "T (K)" splits into "T" and
                                                    // "(K)" and gives "K". Two spaces in a row give an
                                                    // empty second token, which is stored as an empty
                                                    // unit and not retried.
                                                    String[] splitEl = headerRowEl.Trim().Split(' ');
                                                    if (splitEl != null)
                                                    {
                                                        if (splitEl.Length > 1)
                                                        {
                                                            if (splitEl[1] != null)
                                                                _temperatureUnit = splitEl[1].Trim(new char[] { '(' , ')'});
                                                        }                                            
                                 
                                                    }
                                                }                                                
                                            }
                                        }
                                    }
                                }
                            }

                            return _temperatureUnit; 
                        }
                    }


                    /// <summary>
                    /// Fraction unit of the calculation.
                    /// </summary>
                    public virtual String FractionUnit { 
                        get {
                            // This follows the same lazy pattern as TemperatureUnit, but reads the
                            // header cell of LiquidPhaseColumn.
                            if (_fractionUnit == null)
                            {
                                if (CsvTable != null)
                                {
                                    if (CsvTable.Length > 0)
                                    {
                                        String[] headerRow = CsvTable[0];
                                        if (headerRow != null)
                                        {
                                            if (headerRow.Length > LiquidPhaseColumn)
                                            {
                                                String headerRowEl = headerRow[LiquidPhaseColumn];
                                                if (headerRowEl != null)
                                                {
                                                    // Both spaces and hyphens split the cell here, and
                                                    // the second token, trimmed, is the unit. Example:
                                                    // "Liquid-wt%" and "Liquid wt%" both give "wt%".
                                                    // Unlike the temperature unit, parentheses are kept.
                                                    String[] splitEl = headerRowEl.Trim().Split(new char[] { ' ', '-'});
                                                    if (splitEl != null)
                                                    {
                                                        if (splitEl.Length > 1)
                                                        {
                                                            if (splitEl[1] != null)
                                                                _fractionUnit = splitEl[1].Trim();
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                    }
                                }
                            }

                            return _fractionUnit;                        
                        } 
                    }


                    /// <summary>
                    /// Temperature unit correct?
                    /// </summary>
                    public virtual bool IsTemperatureUnitCorrect { get { return TemperatureUnit == CorrectTemperatureUnit; } }

                    /// <summary>
                    /// Temperature unit Celsius?
                    /// </summary>
                    public virtual bool IsTemperatureUnitCelsius { get { return TemperatureUnit == TemperatureUnitCelsius; } }

                    /// <summary>
                    /// Temperature unit Kelvin?
                    /// </summary>
                    public virtual bool IsTemperatureUnitKelvin { get { return TemperatureUnit == TemperatureUnitKelvin; } }

                    /// <summary>
                    /// Temperature unit Fahrenheit?
                    /// </summary>
                    public virtual bool IsTemperatureUnitFahrenheit { get { return TemperatureUnit == TemperatureUnitFahrenheit; } }


                    /// <summary>
                    /// Fraction unit correct?
                    /// </summary>
                    public virtual bool IsFractionUnitCorrect { get { return FractionUnit == CorrectFractionUnit; } }

                    /// <summary>
                    /// Fraction unit weight per cent?
                    /// </summary>
                    public virtual bool IsFractionUnitWeightPercent { get { return FractionUnit == FractionUnitWeightPercent; } }

                    /// <summary>
                    /// Fraction unit atomic per cent?
                    /// </summary>
                    public virtual bool IsFractionUnitAtomicPercent { get { return FractionUnit == FractionUnitAtomicPercent; } }




                    /// <summary>
                    /// Retrieve the highest temperature in the results file. It is put as the first row in the results file.
                    /// </summary>
                    public virtual double HighestTemperature
                    {
                        get
                        {
                            // A value of zero or below means not yet read. A first data
                            // temperature of zero or below is therefore parsed again on every
                            // read, and a parse failure also leaves the value to be retried.
                            if (_highestTemperature <= 0.0)
                            {
                                // More than 1 counted row is needed because row 0 is the header.
                                // The value comes from the first data row, which relies on the
                                // rows being in descending temperature order.
                                if (NumRowsContainingData > 1)
                                {
                                    String[] firstRow = CsvTable[1]; //Because the first one is a header one
                                    if (firstRow != null)
                                    {
                                        if (firstRow.Length > TemperatureColumn)
                                        {
                                            String firstRowEl = firstRow[TemperatureColumn];
                                            if (firstRowEl != null)
                                            {
                                                firstRowEl = firstRowEl.Trim();
                                                try
                                                {
                                                    // Double.Parse uses the current culture, so the
                                                    // decimal separator in the file has to match it. Any
                                                    // parse exception is swallowed, and the stored value
                                                    // stays as it was.
                                                    _highestTemperature = Double.Parse(firstRowEl);
                                                }
                                                catch
                                                {
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                            return _highestTemperature;
                        }
                    }


                    /// <summary>
                    /// Retrieve the lowest temperature in the results file. It is put as the last row in the results file.
                    /// </summary>
                    public virtual double LowestTemperature
                    {
                        get
                        {
                            // The same lazy rule as HighestTemperature applies here: zero or below
                            // means not yet read.
                            if (_lowestTemperature <= 0.0)
                            {
                                if (NumRowsContainingData > 1)
                                {
                                    // The last data row, found by NumRowsContainingData, gives the
                                    // lowest temperature, so trailing rows with blank temperatures
                                    // do not affect it.
                                    String[] lastRow = CsvTable[NumRowsContainingData - 1];
                                    if (lastRow != null)
                                    {
                                        if (lastRow.Length > TemperatureColumn)
                                        {
                                            String lastRowEl = lastRow[TemperatureColumn];
                                            if (lastRowEl != null)
                                            {
                                                lastRowEl = lastRowEl.Trim();
                                                try
                                                {
                                                    _lowestTemperature = Double.Parse(lastRowEl);
                                                }
                                                catch
                                                {
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                            return _lowestTemperature;
                        }
                    }


                    /// <summary>
                    /// Get the lowest temperature at which there is still some liquid phase.
                    /// </summary>
                    public virtual double LowestLiquidTemperature
                    {
                        get
                        {
                            // The scan starts at double.MaxValue, which is also the result when no
                            // row has a liquid amount of 0 or more.
                            double retVal = double.MaxValue;
                            for (int i = 1; i < NumRowsContainingData; i++ )
                            {
                                
                                // -1.0 is passed in as the starting amount. A row counts only when
                                // the amount read is 0 or more, so a row whose liquid amount is
                                // exactly 0 also counts.
                                double liqAmount = -1.0;
                                liqAmount = GetDoubleElement(i, LiquidPhaseColumn, liqAmount);

                                if (liqAmount >= 0.0)
                                {
                                    // The current minimum is passed as the third argument for the
                                    // temperature read, and only a strictly lower temperature
                                    // replaces it. Every row is visited, so row order does not
                                    // matter. Example: liquid rows at 1500, 1450 and 1400 give
                                    // 1400.
                                    double temp = GetDoubleElement(i, TemperatureColumn, retVal);
                                    if (temp < retVal)
                                        retVal = temp;
                                }
                                
                            }

                            return retVal;
                        }
                    }

                    /// <summary>
                    /// Get the highest temperature at that there is some solid phase left (not liquid anymore).
                    /// </summary>
                    public virtual double HighestSolidTemperature
                    {
                        get
                        {
                            // The scan starts at double.MinValue, which is returned when no row
                            // has an austenite amount of 0 or more.
                            double retVal = double.MinValue;

                            
                            for (int i = 1; i < NumRowsContainingData; i++)
                            {

                                // This uses the same -1.0 starting amount as the liquid scan, here
                                // read from AustenitePhaseColumn.
                                double austAmount = -1.0;
                                austAmount = GetDoubleElement(i, AustenitePhaseColumn, austAmount);

                                // Rows are scanned from the first data row down. The first row
                                // with an austenite amount of 0 or more whose temperature exceeds
                                // double.MinValue ends the loop. Example: rows at 1500 (amount
                                // read as -1), 1480 (0.2) and 1460 (0.5) give 1480, not a maximum
                                // over all rows.
                                if (austAmount >= 0.0)
                                {
                                    double temp = GetDoubleElement(i, TemperatureColumn, retVal);
                                    if (temp > retVal)
                                    {
                                        retVal = temp;
                                        break; //Because the temperatures are sorted in descending order
                                    }
                                }
                             
                            }
                            
                            return retVal;
                        }
                    }

                #endregion





                /// <summary>
                /// Reading the properties here runs their lazy computations. A first call fills the
                /// cached row count, units and temperatures, and also the error text when
                /// IsDataCorrect is false.
                /// </summary>
                public override string ToString()
                {
                    StringBuilder sb = new StringBuilder();

                    sb.AppendLine("JMatPro result information: ");
                    sb.AppendLine("  Result file path: " + Environment.NewLine + "    " + ResultFilePath);
                    // The size shown is the count of rows up to the last data row, header
                    // included, by the header's width, not the length of the array.
                    sb.AppendLine("  Result table size: " + NumRowsContainingData + " *  " + NumColumns);

                    sb.AppendLine("  Temperature unit: \"" + this.TemperatureUnit + "\".");
                    // The unit checks are independent ifs. A unit that matches none of the known
                    // constants gets only the quoted line above.
                    if (IsTemperatureUnitCelsius)
                        sb.AppendLine("    Temperature is in degrees Celsium.");
                    if (IsTemperatureUnitKelvin)
                        sb.AppendLine("    Temperature is in Kelvins.");
                    if (IsTemperatureUnitFahrenheit)
                        sb.AppendLine("    Temperature is in degrees Fahrenheit.");

                    sb.AppendLine("  Phase fraction unit: \"" + this.FractionUnit + "\".");
                    if (IsFractionUnitWeightPercent)
                        sb.AppendLine("    Phase fractions are in weight per cent.");
                    if (IsFractionUnitAtomicPercent)
                        sb.AppendLine("    Phase fractions are in atomic per cent.");


                    // The range is printed lowest first, taken from the last and the first data
                    // rows.
                    sb.AppendLine("  Temperature range in data: " + LowestTemperature + " - " + HighestTemperature);
                    sb.AppendLine("  Lowest liquid temperature: " + this.LowestLiquidTemperature);
                    sb.AppendLine("  Highest solid temperature: " + this.HighestSolidTemperature);

                    if (IsDataCorrect)
                    {
                        sb.AppendLine("No errors detected.");
                    }
                    else
                    {
                        sb.AppendLine("ERROR: Data is corrupted. "
                            + Environment.NewLine + "  Error description(s): "
                            + Environment.NewLine + this.DataErrorDescriptions);
                    }

                    return sb.ToString();
                }
            }

        #endregion





        #region    Status flags

        /// <summary>
        /// Status of the ongoing JMatPro calculation.
        /// </summary>
        [Flags]
        public enum CalculationStatus
        {
            /// <summary>
            /// No status defined.
            /// </summary>
            None = 0x0000,


            /// <summary>
            /// The results were calculated and saved.
            /// </summary>
            Successful = 0x0001,


            /// <summary>
            /// There were some errors in saving the data, but also it is probably useful data.
            /// </summary>
            Incomplete = 0x0002,


            /// <summary>
            /// Data is corrupted because it did not contain the minimum required to be saved as a file.
            /// </summary>
            Corrupted = 0x0004,


            /// <summary>
            /// Timeouts waiting for the calculation and the data saving.
            /// </summary>
            Timedout = 0x0008,


            /// <summary>
            /// JMatPro does not respond to the commands, although it is active.
            /// </summary>
            Failed = 0x0010,


            /// <summary>
            /// The calculation is not successful.
            /// </summary>
            Unsuccessful = Failed | Corrupted | Timedout | Incomplete,
        }

        #endregion
    }
}
