using LORROTEC.Num;

namespace LORROTEC.Lib
{

  /// <summary>Base class of scalar functions whose definition is generated as script source.
  /// Derived classes fill the definition fields in InitDynamic and evaluate the function in ReferenceValue.</summary>
  public abstract class LoadableScalarFunctionBase : M, IScalarFunction
  {

    public LoadableScalarFunctionBase()
    {
      InitDynamic();
    }

    /// <summary>Creates the function whose arguments are mapped by transf before evaluation.</summary>
    public LoadableScalarFunctionBase(IAffineTransformation transf) : this()
    {
      _transformation = transf;
    }

    protected IAffineTransformation _transformation;

    #region Definition

    protected int _numParam;

    protected string[] _independentVariableNames;

    protected string _returnedValueName;

    protected string _functionArgumentParametersName;

    protected string _functionArgumentGradientName;

    protected string _functionArgumentHessianName;

    protected string _valueDefinitionString;

    protected string[] _gradientDefinitionStrings;

    protected string[] _hessianDefinitionStrings;

    protected bool _valueDefined;

    protected bool _gradientDefined;

    protected bool _hessianDefined;

    /// <summary>Fills the definition fields; called once when the function is created.</summary>
    protected abstract void InitDynamic();

    #endregion Definition

    #region Evaluation

    /// <summary>Value of the function at the given (untransformed) parameters.</summary>
    public abstract double ReferenceValue(IVector parameters);

    /// <summary>Value of the function; parameters are first mapped by the affine transformation if one was given.</summary>
    public double Value(IVector parameters)
    {
      if (_transformation == null)
        return ReferenceValue(parameters);
      IVector transformed = null;
      _transformation.MapToTransformed(parameters, ref transformed);
      return ReferenceValue(transformed);
    }

    #endregion Evaluation

  }

}
