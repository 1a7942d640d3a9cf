/*
 * Defines the scalar function x*x + y*y both as a text expression for dynamic setup and as
 * compiled code, with factories creating plain or transformed instances.
 */
using LORROTEC.Lib;

namespace LORROTEC.Script
{
	   public class TestClass1 : LoadableScriptScalarFunctionBase, ILoadableScript
	   {
		  public override LoadableScalarFunctionBase CreateScalarFunction()
		  {
			 return new Container. Function();
		  }
		  /// <summary>
		  /// Hands the affine transformation to the base class of the new function.
		  /// </summary>
		  public override LoadableScalarFunctionBase CreateScalarFunction(LORROTEC.Num.IAffineTransformation transf)
		  {
			 return new Container. Function( transf );
		  }
		  public class Container : LORROTEC.Num.M
		  {
			 public class Function : LoadableScalarFunctionBase
			 {
				public Function()
				{
				}
				public Function(LORROTEC.Num.IAffineTransformation transf) : base(transf)
				{
				}
				/// <summary>
				/// Only the value expression is given; gradient and hessian strings stay null,
				/// matching their false flags.
				/// </summary>
				protected override void InitDynamic()
				{
				   _numParam = 2;
				   _independentVariableNames = new string[] { "x", "y" };
				   _returnedValueName = "ret";
				   _functionArgumentParametersName = "parameters";
				   _functionArgumentGradientName = "gradient";
				   _functionArgumentHessianName = "hessian";
				   _valueDefinitionString = "x*x + y*y";
				   _gradientDefinitionStrings = null;
				   _hessianDefinitionStrings = null;
				   _valueDefined    	= true;
				   _gradientDefined 	= false;
				   _hessianDefined  	= false;
				}
				public override double ReferenceValue(LORROTEC.Num.IVector  parameters )
				{
				   double  x = parameters[ 0 ];
				   double  y = parameters[ 1 ];
				   double  ret;
				   // Mirrors the value string; for x = 3, y = 4 it returns zero plus 25.
				   ret = zero + x*x + y*y;
				   return  ret;
				}
			 }
		  }
	   }
}
