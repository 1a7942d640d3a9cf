/*
 * Defines the two-variable function x*x + y*y*(1+sin(2x)*cos(6y)) as a loadable script. The outer
 * class creates new Function instances, optionally passing an affine transformation to the base.
 * Function declares its variable names, argument names and value formula in InitDynamic, and
 * ReferenceValue computes the same formula directly.
 */
using LORROTEC.Lib;
using LORROTEC.Num;

namespace LORROTEC.Script
{

    public class TestClass3 : LoadableScriptScalarFunctionBase
    {
        public override LoadableScalarFunctionBase CreateScalarFunction() 
            => new Container.Function();

        public override LoadableScalarFunctionBase CreateScalarFunction(IAffineTransformation transf) 
            => new Container.Function(transf);


        public class Container : M
        {
            public class Function : LoadableScalarFunctionBase
            {
                public Function() { }
                public Function(IAffineTransformation transf) : base(transf) { }

                protected override void InitDynamic()
                {
                    // Must match the two variable names below and the two indices read in
                    // ReferenceValue.
                    _numParam = 2;
                    _independentVariableNames = new string[] { "x", "y" };
                    _returnedValueName = "ret";
                    _functionArgumentParametersName = "parameters";
                    _functionArgumentGradientName = "gradient";
                    _functionArgumentHessianName = "hessian";
                    _valueDefinitionString = "(x*x)+(y*y)*(1+sin(2*x)*cos(6*y))";
                    // No gradient or Hessian strings are given, and the flags below mark only the
                    // value as defined.
                    _gradientDefinitionStrings = null;
                    _hessianDefinitionStrings = null;
                    _valueDefined = true;
                    _gradientDefined = false;
                    _hessianDefined = false;
                }

                public override double ReferenceValue(IVector parameters)
                {
                    var x = parameters[0];
                    var y = parameters[1];
                    // Mirrors the value string in InitDynamic, so both must change together. For
                    // example, x=0, y=1 gives 0 + 1*(1+0*cos 6) = 1.
                    var ret = zero + x * x + y * y * (1.0 + sin(2.0 * x) * cos(6.0 * y));
                    return ret;
                }
            }


        }
    }
}
