/*
 * Supplies a loadable two-variable scalar function: the factory overrides return a nested
 * Function, optionally with an affine transformation, which defines its value as a formula string
 * and recomputes the same expression directly in ReferenceValue.
 */
using System;
using LORROTEC.Lib;
using LORROTEC.Num;

namespace LORROTEC.Script {

public class TestClass : LoadableScriptScalarFunctionBase, ILoadableScript
{
	public override LoadableScalarFunctionBase CreateScalarFunction()
	{
		return new Container.Function();
	}
	public override LoadableScalarFunctionBase CreateScalarFunction(IAffineTransformation transf)
	{
		return new Container.Function(transf);
	}

	public class Container : M
	{
		public class Function : LoadableScalarFunctionBase
		{
			public Function()
			{}
			public Function(IAffineTransformation transf) : base(transf) {}

			protected override void InitDynamic()
			{
				_numParam = 2;
				_independentVariableNames = new string[2] { "x", "y" };
				_returnedValueName = "ret";

				// Define function argument names.
				_functionArgumentParametersName = "parameters";
				_functionArgumentGradientName = "gradient";
				_functionArgumentHessianName = "hessian";

				// Define string formulas.
				_valueDefinitionString = "(x*x)+(y*y)*(1+sin(2*x)*cos(6*y))";
				_gradientDefinitionStrings = null;
				_hessianDefinitionStrings = null;

				// Define formula state.
				_valueDefined = true;
				// The inner assignment yields false, so && short-circuits and the null formula
				// array's Length is never read; the flag ends false, as does the Hessian flag
				// below.
				_gradientDefined = ((_gradientDefined = false) == true) && (_gradientDefinitionStrings.Length >= _numParam);
				_hessianDefined = ((_hessianDefined = false) == true) && (_hessianDefinitionStrings.Length >= _numParam);
			}
			public override double ReferenceValue(IVector parameters) { 
				var x = parameters[0];
				var y = parameters[1]; 
				// For x = 0, y = 1 the sine term is 0, so the result is zero + 1.
				return (zero+x*x)+(y*y)*(1+sin(2*x)*cos(6*y)); 
			}
		}
	}
}
}
