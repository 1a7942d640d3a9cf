// Stand-in for NeuronDotNet.Core.Backpropagation.BackpropagationNetwork (the NeuronDotNet library is not
// available): a layered feed-forward network trained sample by sample by back-propagation of the output
// error, with learning rate and momentum. It is serializable, so BinaryFormatter saves and loads a trained
// network (also one of a derived [Serializable] class that has the serialization constructor).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NeuronDotNet.Core.Backpropagation
{

  /// <summary>Feed-forward network from an input layer to an output layer, trained by back-propagation.</summary>
  [Serializable]
  public class BackpropagationNetwork : ISerializable
  {

    #region Fields

    protected ActivationLayer inputLayer;
    protected ActivationLayer outputLayer;
    /// <summary>The layers in the order of the forward pass, input layer first.</summary>
    protected List<ActivationLayer> layers;
    protected List<BackpropagationConnector> connectors;
    protected TrainingMethod trainingMethod = TrainingMethod.Supervised;
    protected bool isStopping;
    protected int jitterEpoch;
    protected double jitterNoiseLimit;
    protected double learningRate = 0.3;

    private double _squaredErrorSum;
    private int _squaredErrorCount;
    private double _meanSquaredError;

    #endregion Fields

    #region Construction

    /// <summary>Creates the network of all layers that the connectors join between the given input and
    /// output layers. Weights and biases are already random.</summary>
    public BackpropagationNetwork(ActivationLayer inputLayer, ActivationLayer outputLayer)
    {
      Helper.ValidateNotNull(inputLayer, "inputLayer");
      Helper.ValidateNotNull(outputLayer, "outputLayer");
      this.inputLayer = inputLayer;
      this.outputLayer = outputLayer;
      layers = new List<ActivationLayer>();
      connectors = new List<BackpropagationConnector>();
      // A layer joins when all layers that feed it have joined.
      Queue<ActivationLayer> queue = new Queue<ActivationLayer>();
      queue.Enqueue(inputLayer);
      while (queue.Count > 0)
      {
        ActivationLayer layer = queue.Dequeue();
        layers.Add(layer);
        foreach (BackpropagationConnector connector in layer.targetConnectors)
        {
          connectors.Add(connector);
          if (connector.target.sourceConnectors.TrueForAll(c => layers.Contains(c.source)))
            queue.Enqueue(connector.target);
        }
      }
      if (!layers.Contains(outputLayer))
        throw new ArgumentException("The output layer is not connected to the input layer.");
    }

    protected BackpropagationNetwork(SerializationInfo info, StreamingContext context)
    {
      inputLayer = (ActivationLayer)info.GetValue("inputLayer", typeof(ActivationLayer));
      outputLayer = (ActivationLayer)info.GetValue("outputLayer", typeof(ActivationLayer));
      layers = (List<ActivationLayer>)info.GetValue("layers", typeof(List<ActivationLayer>));
      connectors = (List<BackpropagationConnector>)info.GetValue("connectors", typeof(List<BackpropagationConnector>));
      trainingMethod = (TrainingMethod)info.GetValue("trainingMethod", typeof(TrainingMethod));
      jitterEpoch = info.GetInt32("jitterEpoch");
      jitterNoiseLimit = info.GetDouble("jitterNoiseLimit");
      learningRate = info.GetDouble("learningRate");
    }

    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("inputLayer", inputLayer);
      info.AddValue("outputLayer", outputLayer);
      info.AddValue("layers", layers);
      info.AddValue("connectors", connectors);
      info.AddValue("trainingMethod", trainingMethod);
      info.AddValue("jitterEpoch", jitterEpoch);
      info.AddValue("jitterNoiseLimit", jitterNoiseLimit);
      info.AddValue("learningRate", learningRate);
    }

    #endregion Construction

    #region Settings

    /// <summary>Every jitterEpoch epochs the weights get random noise (0: never).</summary>
    public int JitterEpoch
    {
      get { return jitterEpoch; }
      set { jitterEpoch = value; }
    }

    /// <summary>Greatest absolute value of the noise added to a weight by jitter.</summary>
    public double JitterNoiseLimit
    {
      get { return jitterNoiseLimit; }
      set { jitterNoiseLimit = value; }
    }

    /// <summary>Mean over the samples of the last epoch of the mean squared output error.</summary>
    public double MeanSquaredError
    {
      get { return _meanSquaredError; }
    }

    public void SetLearningRate(double learningRate)
    {
      this.learningRate = learningRate;
    }

    /// <summary>Sets random weights and biases again.</summary>
    public void Initialize()
    {
      foreach (ActivationLayer layer in layers)
        layer.Initialize();
      foreach (BackpropagationConnector connector in connectors)
        connector.Initialize();
    }

    #endregion Settings

    #region Run and learn

    /// <summary>Forward pass: returns the outputs for the given inputs (a new array; input is not changed).</summary>
    public double[] Run(double[] input)
    {
      Helper.ValidateNotNull(input, "input");
      if (input.Length != inputLayer.NeuronCount)
        throw new ArgumentException("Input has " + input.Length + " components instead of " + inputLayer.NeuronCount + ".");
      Array.Copy(input, inputLayer.output, input.Length);
      for (int i = 1; i < layers.Count; i++)
        layers[i].Run();
      return (double[])outputLayer.output.Clone();
    }

    /// <summary>Trains the network for the given number of epochs; each epoch learns every sample once, in
    /// random order.</summary>
    public virtual void Learn(TrainingSet trainingSet, int trainingEpochs)
    {
      Helper.ValidateNotNull(trainingSet, "trainingSet");
      Helper.ValidatePositive(trainingEpochs, "trainingEpochs");
      if (trainingSet.InputVectorLength != inputLayer.NeuronCount || trainingSet.OutputVectorLength != outputLayer.NeuronCount)
        throw new ArgumentException("Invalid training set");
      isStopping = false;
      for (int epoch = 0; epoch < trainingEpochs && !isStopping; epoch++)
      {
        int[] randomOrder = Helper.GetRandomOrder(trainingSet.TrainingSampleCount);
        OnBeginEpoch(epoch, trainingSet);
        if (jitterEpoch > 0 && epoch % jitterEpoch == 0)
          foreach (BackpropagationConnector connector in connectors)
            connector.Jitter(jitterNoiseLimit);
        for (int index = 0; index < randomOrder.Length && !isStopping; index++)
        {
          TrainingSample sample = trainingSet[randomOrder[index]];
          OnBeginSample(epoch, sample);
          LearnSample(sample, epoch, trainingEpochs);
          OnEndSample(epoch, sample);
        }
        OnEndEpoch(epoch, trainingSet);
      }
      isStopping = false;
    }

    /// <summary>One back-propagation step on a sample: forward pass, output error, deltas of all layers
    /// backwards, then changes of the weights and biases (learning rate and momentum).</summary>
    protected virtual void LearnSample(TrainingSample trainingSample, int currentIteration, int trainingEpochs)
    {
      double[] output = Run(trainingSample.InputVector);
      double[] target = trainingSample.OutputVector;
      double squaredError = 0.0;
      for (int o = 0; o < output.Length; o++)
      {
        double error = target[o] - output[o];
        squaredError += error * error;
        outputLayer.delta[o] = error * outputLayer.Derivative(output[o]);
      }
      _squaredErrorSum += squaredError / output.Length;
      _squaredErrorCount++;
      for (int i = layers.Count - 1; i > 0; i--)
      {
        ActivationLayer layer = layers[i];
        if (layer != outputLayer)
          for (int n = 0; n < layer.NeuronCount; n++)
          {
            double sum = 0.0;
            foreach (BackpropagationConnector connector in layer.targetConnectors)
              for (int t = 0; t < connector.target.NeuronCount; t++)
                sum += connector.weights[t][n] * connector.target.delta[t];
            layer.delta[n] = sum * layer.Derivative(layer.output[n]);
          }
      }
      foreach (BackpropagationConnector connector in connectors)
        connector.Learn(learningRate);
      for (int i = 1; i < layers.Count; i++)
      {
        ActivationLayer layer = layers[i];
        double momentum = layer.sourceConnectors.Count > 0 ? layer.sourceConnectors[0].Momentum : 0.0;
        for (int n = 0; n < layer.NeuronCount; n++)
        {
          double change = learningRate * layer.delta[n] + momentum * layer.biasChange[n];
          layer.bias[n] += change;
          layer.biasChange[n] = change;
        }
      }
    }

    protected virtual void OnBeginEpoch(int currentIteration, TrainingSet trainingSet)
    {
      _squaredErrorSum = 0.0;
      _squaredErrorCount = 0;
    }

    protected virtual void OnEndEpoch(int currentIteration, TrainingSet trainingSet)
    {
      if (_squaredErrorCount > 0)
        _meanSquaredError = _squaredErrorSum / _squaredErrorCount;
    }

    protected virtual void OnBeginSample(int currentIteration, TrainingSample currentSample)
    {
    }

    protected virtual void OnEndSample(int currentIteration, TrainingSample currentSample)
    {
    }

    #endregion Run and learn

  }

}
