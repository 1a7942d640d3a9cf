/*
 * Holds one element's symbol, atomic weight and optional name, which only this class or subclasses
 * can change, plus public mass and mole fractions that callers set directly; Getcopy clones all
 * five values into a new instance.
 */
namespace LORROTEC.Lib
{
    public class JMatProElemetData 
    {
        protected string _symbol;
        protected string _name;
        protected double _atomicWeight;

        /// <summary>
        /// Both fractions are plain fields that start at zero and are never computed here; nothing
        /// keeps them consistent with each other or with AtomicWeight.
        /// </summary>
        public double MassFraction;
        public double MoleFraction;

        private JMatProElemetData()
        { }

        public JMatProElemetData(string symbol, double atomicMass)
        {            
            Symbol = symbol;
            AtomicWeight = atomicMass;
        }

        /// <summary>
        /// Runs the two-argument constructor first, then sets Name; the other public constructor
        /// leaves Name null.
        /// </summary>
        public JMatProElemetData(string symbol, double atomicMass, string name)
            : this(symbol, atomicMass)
        {
            Name = name;
        }

        public string Symbol
        {
            get { return _symbol; }
            protected set { _symbol = value; }
        }

        public string Name
        {
            get { return _name; }
            protected set { _name = value; }
        }

        public double AtomicWeight
        {
            get { return _atomicWeight; }
            protected set { _atomicWeight = value; }
        }

        /// <summary>
        /// Returns a separate object, so changing the copy's fractions leaves this one untouched; a
        /// subclass instance comes back as the base type.
        /// </summary>
        public JMatProElemetData Getcopy()
        {
            var item = new JMatProElemetData(Symbol, AtomicWeight, Name);
            item.MassFraction = MassFraction;
            item.MoleFraction = MoleFraction;
            return item;
        }
    }
}
