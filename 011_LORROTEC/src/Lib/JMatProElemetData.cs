namespace LORROTEC.Lib {
    public class JMatProElemetData {
        protected string _symbol;
        protected string _name;
        protected double _atomicWeight;
        /// <summary>
        /// Mass and mole fractions stay publicly writable and start at zero.
        /// </summary>
        public double MassFraction;
        public double MoleFraction;

        /// <summary>
        /// Parameterless construction is kept private, so every outside-built entry gets a symbol
        /// and atomic weight.
        /// </summary>
        private JMatProElemetData() { }
        public JMatProElemetData(string symbol,double atomicMass) {
            Symbol = symbol;
            AtomicWeight = atomicMass;
        }
        public JMatProElemetData(string symbol,double atomicMass,string name):this(symbol,atomicMass) {
            Name = name;
        }
        public string Symbol { get => _symbol; protected set => _symbol = value; }
        public string Name { get => _name; protected set => _name = value; }
        public double AtomicWeight { get => _atomicWeight; protected set => _atomicWeight = value; }

        /// <summary>
        /// Returns an independent entry: symbol, weight and name go through the three-argument
        /// constructor, and the two fractions, which no constructor sets, are copied afterwards so
        /// the copy keeps them.
        /// </summary>
        public JMatProElemetData Getcopy() {
            JMatProElemetData e = new JMatProElemetData(Symbol, AtomicWeight, Name);
            e.MassFraction = this.MassFraction;
            e.MoleFraction = this.MoleFraction;
            return e;
        }

    }
}
