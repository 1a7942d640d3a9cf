/*
 * Loads a saved neural approximator from a JSON file and reports, to both the console and the
 * given file, the width of each output's range in its training data and the mean absolute training
 * and verification errors. It then writes one record per verification sample to the file only,
 * holding the input, expected output and computed output, separated by semicolons.
 */
using System;
using System.IO;
using LORROTEC.Num;
using System.Windows.Forms;

namespace LORROTEC.Neural.Applications
{
    class ProgramTestRaltarenApp
    {
        public static void TestPrediction(string filePath)
        {
            // Passing false overwrites any existing file; disposing the writer at the end of the
            // block flushes everything written.
            using (StreamWriter sw = new StreamWriter(filePath, false))
            {
                INeuralApproximator neuralApproximator = null;
                SampledDataSet data = null; InputOutputDataDefiniton dataDefinition = null;

                // The approximator arrives through the ref argument, and the code below uses it
                // without a null check.
                NeuralApproximatorBaseExt.LoadJson("C:/tmp/CastingNN/SavedNN/neuralnetwork.json", ref neuralApproximator);
                IVector errTrainingMeanAbs = null;
                IVector errVerificationMeanAbs = null;
                IBoundingBox outputRange = null;
                neuralApproximator.TrainingData.GetOutputRange(out outputRange);
                Console.Write("Range: ");
                sw.Write("Range: ");
                for (int i = 0; i < neuralApproximator.OutputLength; i++)
                {
                    // Subtraction runs before string concatenation, so min 2 and max 5 print "3 ;
                    // ".
                    Console.Write(outputRange.GetMax(i) - outputRange.GetMin(i) + " ; ");
                    sw.Write(outputRange.GetMax(i) - outputRange.GetMin(i) + " ; ");
                }
                Console.WriteLine();
                sw.WriteLine();
                neuralApproximator.GetErrorsTrainingMeanAbs(out errTrainingMeanAbs);
                neuralApproximator.GetErrorsVerificationMeanAbs(out errVerificationMeanAbs);
                Console.WriteLine("Training average abs. error: " + errTrainingMeanAbs);
                sw.WriteLine("Training average abs. error: " + errTrainingMeanAbs);
                Console.WriteLine("Verification average abs. error: " + errVerificationMeanAbs);
                sw.WriteLine("Verification average abs. error: " + errVerificationMeanAbs);


                // Walks all samples but keeps only those listed in VerificationIndices, so
                // verification samples are selected from the shared training data set.
                for (int i = 0; i < neuralApproximator.TrainingData.Length; i++)
                {
                    if (!neuralApproximator.VerificationIndices.Contains(i))
                    {
                        continue;
                    }
                    IVector inVec = neuralApproximator.TrainingData.GetInputParameters(i);
                    IVector outVec = neuralApproximator.TrainingData.GetOutputValues(i);
                    // A new vector sized to the output length is made for each sample and filled
                    // by CalculateOutput.
                    IVector calcOutVec = new Vector(neuralApproximator.OutputLength);
                    neuralApproximator.CalculateOutput(inVec, ref calcOutVec);
                    // The explicit "\n" plus WriteLine's own line ending leaves a blank line after
                    // each record.
                    sw.WriteLine(inVec.ToString() + ";" + outVec.ToString() + ";" + calcOutVec.ToString() + "\n");
                }
            }
        }
    }
}
