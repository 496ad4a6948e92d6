/*
 * Three operations for the simulator each allocate one qubit, apply a short fixed sequence of
 * single-qubit gates, and print a label and a state dump after each step. Each one then resets and
 * releases the qubit. Every class gets its gates, Message and DumpMachine as callables from the
 * operation factory in Init, and Body calls those properties with no null checks, so Init must
 * have filled them first. None of the operations reads input or returns data: results reach the
 * user only through printed messages and the simulator's state dumps.
 */
namespace PauliGates {
    /// <summary>
    /// Applies Y, then X, then Z to a fresh qubit. Because Z·X·Y equals i times the identity, the
    /// last dump shows the starting state multiplied by the global phase i.
    /// </summary>
    [Microsoft.Quantum.Simulation.Core.SourceLocationAttribute("C:/Users/jdoe/Desktop/Quantum/SingleQubitGates/gates.qs", Microsoft.Quantum.Simulation.Core.OperationFunctor.Body, 70, 93)]
    public class GlobalPhaseI : Microsoft.Quantum.Simulation.Core.Operation<Microsoft.Quantum.Simulation.Core.QVoid, Microsoft.Quantum.Simulation.Core.QVoid>, Microsoft.Quantum.Simulation.Core.ICallable, Microsoft.Quantum.Simulation.Core.IApplyData {
        public GlobalPhaseI(Microsoft.Quantum.Simulation.Core.IOperationFactory m) : base(m) {}
        /// <summary>
        /// Name and FullName are explicit interface implementations, so they can be read only
        /// through an ICallable reference. FullName adds the namespace to the bare name.
        /// </summary>
        string Microsoft.Quantum.Simulation.Core.ICallable. Name { get { return "GlobalPhaseI"; } }
        string Microsoft.Quantum.Simulation.Core.ICallable.FullName { get { return "PauliGates.GlobalPhaseI"; } }
        /// <summary>
        /// These callables are assigned by Init from the factory. Each stays null until Init runs,
        /// and Body uses them directly.
        /// </summary>
        protected Microsoft.Quantum.Intrinsic.Allocate Allocate { get; set; }
        protected Microsoft.Quantum.Intrinsic.Release Release { get; set; }
        protected Microsoft.Quantum.Simulation.Core.ICallable<string, Microsoft.Quantum.Simulation.Core.QVoid> MicrosoftQuantumIntrinsicMessage { get; set; }
        protected Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit> MicrosoftQuantumIntrinsicY { get; set; }
        protected Microsoft.Quantum.Simulation.Core.ICallable MicrosoftQuantumDiagnosticsDumpMachine { get; set; }
        protected Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit> MicrosoftQuantumIntrinsicX { get; set; }
        protected Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit> MicrosoftQuantumIntrinsicZ { get; set; }
        protected Microsoft.Quantum.Simulation.Core.ICallable<Microsoft.Quantum.Simulation.Core.Qubit, Microsoft.Quantum.Simulation.Core.QVoid> MicrosoftQuantumIntrinsicReset { get; set; }
        
        /// <summary>
        /// The lambda ignores its unit argument and always returns QVoid.Instance. Its only effects
        /// are the gates applied on the simulator and the printed output.
        /// </summary>
        public override System.Func<Microsoft.Quantum.Simulation.Core.QVoid, Microsoft.Quantum.Simulation.Core.QVoid> Body { get { return (__in__) => {
            // The separator is printed after each dump so that consecutive state dumps can be told
            // apart in the output.
            var separator = "--------------------------------------------------------------------------------------------------";
            // Allocate gives a qubit in |0⟩, so in the general labels below α = 1 and β = 0, which
            // makes the dumped amplitudes concrete.
            Microsoft.Quantum.Simulation.Core.Qubit q = Allocate.Apply();
            // Only the catch block clears this flag. A normal exit releases the qubit; an
            // exception leaves it unreleased.
            bool releaseQubit = true;
            try
            {
                {
                    MicrosoftQuantumIntrinsicMessage.Apply(("GlobalPhase test"));
                    // Y maps |0⟩ to i|1⟩, so the first dump shows amplitude i on |1⟩ and 0 on |0⟩.
                    MicrosoftQuantumIntrinsicY.Apply(q);
                    MicrosoftQuantumIntrinsicMessage.Apply(("Qubit in state : 𝑖𝛼|1⟩ − 𝑖𝛽|0⟩"));
                    MicrosoftQuantumDiagnosticsDumpMachine.Apply(Microsoft.Quantum.Simulation.Core.QVoid.Instance);
                    MicrosoftQuantumIntrinsicMessage.Apply((separator));
                    // X swaps the two basis amplitudes, turning i|1⟩ into i|0⟩.
                    MicrosoftQuantumIntrinsicX.Apply(q);
                    MicrosoftQuantumIntrinsicMessage.Apply(("Qubit in state : 𝑖𝛼|0⟩ - 𝑖𝛽|1"));
                    MicrosoftQuantumDiagnosticsDumpMachine.Apply(Microsoft.Quantum.Simulation.Core.QVoid.Instance);
                    MicrosoftQuantumIntrinsicMessage.Apply((separator));
                    // Z negates only the |1⟩ amplitude. Here that amplitude is 0, so the dump
                    // again shows i on |0⟩: the original |0⟩ times the global phase i.
                    MicrosoftQuantumIntrinsicZ.Apply(q);
                    MicrosoftQuantumIntrinsicMessage.Apply(("Qubit in state 𝑖𝛼|0⟩ + 𝑖𝛽|1"));
                    MicrosoftQuantumDiagnosticsDumpMachine.Apply(Microsoft.Quantum.Simulation.Core.QVoid.Instance);
                    MicrosoftQuantumIntrinsicMessage.Apply((separator));
                    // Reset returns the qubit to |0⟩ before the finally block releases it, because
                    // the simulator expects released qubits to be in |0⟩. It must stay the last
                    // step inside the try block.
                    MicrosoftQuantumIntrinsicReset.Apply(q);
                }
            }
            catch
            {
                // Skipping Release on failure lets the original exception propagate. Otherwise it
                // could be replaced by an error thrown from releasing a qubit whose state was
                // never reset.
                releaseQubit = false;
                // A bare throw rethrows the same exception with its original stack trace.
                throw;
            }
            finally
            {
                if (releaseQubit)
                {
                    Release.Apply(q);
                }
            }
            return Microsoft.Quantum.Simulation.Core.QVoid.Instance;
        }; } }
        
        /// <summary>
        /// Resolves every dependency from the factory. DumpMachine is requested by its open generic
        /// type and stored as a non-generic ICallable, so its argument type is fixed only when Body
        /// applies it with QVoid.Instance.
        /// </summary>
        public override void Init() {
            // No assignment here reads another property, so the order of these lines does not
            // matter.
            this. Allocate = this.Factory.Get<Microsoft.Quantum.Intrinsic.Allocate>(typeof(Microsoft.Quantum.Intrinsic.Allocate));
            this. Release = this.Factory.Get<Microsoft.Quantum.Intrinsic.Release>(typeof(Microsoft.Quantum.Intrinsic.Release));
            this.MicrosoftQuantumIntrinsicMessage = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable<string, Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Message));
            this.MicrosoftQuantumIntrinsicY = this.Factory.Get<Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit>>(typeof(Microsoft.Quantum.Intrinsic.Y));
            this.MicrosoftQuantumDiagnosticsDumpMachine = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable>(typeof(Microsoft.Quantum.Diagnostics.DumpMachine<>));
            this.MicrosoftQuantumIntrinsicX = this.Factory.Get<Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit>>(typeof(Microsoft.Quantum.Intrinsic.X));
            this.MicrosoftQuantumIntrinsicZ = this.Factory.Get<Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit>>(typeof(Microsoft.Quantum.Intrinsic.Z));
            this.MicrosoftQuantumIntrinsicReset = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable<Microsoft.Quantum.Simulation.Core.Qubit, Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Reset));
        }
        
        /// <summary>
        /// QVoid carries no qubits or values, so both input and output data pass through unchanged.
        /// </summary>
        public override Microsoft.Quantum.Simulation.Core.IApplyData __dataIn(Microsoft.Quantum.Simulation.Core.QVoid data) { return data; }
        public override Microsoft.Quantum.Simulation.Core.IApplyData __dataOut(Microsoft.Quantum.Simulation.Core.QVoid data) { return data; }
        /// <summary>
        /// Asks the given factory to run this operation with unit input and returns the resulting
        /// task.
        /// </summary>
        public static System.Threading.Tasks.Task<Microsoft.Quantum.Simulation.Core.QVoid> Run(Microsoft.Quantum.Simulation.Core.IOperationFactory __m__) {
            return __m__.Run<GlobalPhaseI,Microsoft.Quantum.Simulation.Core.QVoid,Microsoft.Quantum.Simulation.Core.QVoid>(Microsoft.Quantum.Simulation.Core.QVoid.Instance);
        }

    }
    
    /// <summary>
    /// Prepares |−⟩ from a fresh qubit. X takes |0⟩ to |1⟩, then H takes |1⟩ to (|0⟩ − |1⟩)/√2,
    /// with a label and dump after each gate.
    /// </summary>
    [Microsoft.Quantum.Simulation.Core.SourceLocationAttribute("C:/Users/jdoe/Desktop/Quantum/SingleQubitGates/gates.qs", Microsoft.Quantum.Simulation.Core.OperationFunctor.Body, 93, 112)]
    public class PrepareMinus : Microsoft.Quantum.Simulation.Core.Operation<Microsoft.Quantum.Simulation.Core.QVoid, Microsoft.Quantum.Simulation.Core.QVoid>, Microsoft.Quantum.Simulation.Core.ICallable, Microsoft.Quantum.Simulation.Core.IApplyData {
        public PrepareMinus(Microsoft.Quantum.Simulation.Core.IOperationFactory m) : base(m) {}
        string Microsoft.Quantum.Simulation.Core.ICallable. Name { get { return "PrepareMinus"; } }
        string Microsoft.Quantum.Simulation.Core.ICallable.FullName { get { return "PauliGates.PrepareMinus"; } }
        protected Microsoft.Quantum.Intrinsic.Allocate Allocate { get; set; }
        protected Microsoft.Quantum.Intrinsic.Release Release { get; set; }
        protected Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit> MicrosoftQuantumIntrinsicX { get; set; }
        protected Microsoft.Quantum.Simulation.Core.ICallable<string, Microsoft.Quantum.Simulation.Core.QVoid> MicrosoftQuantumIntrinsicMessage { get; set; }
        protected Microsoft.Quantum.Simulation.Core.ICallable MicrosoftQuantumDiagnosticsDumpMachine { get; set; }
        protected Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit> MicrosoftQuantumIntrinsicH { get; set; }
        protected Microsoft.Quantum.Simulation.Core.ICallable<Microsoft.Quantum.Simulation.Core.Qubit, Microsoft.Quantum.Simulation.Core.QVoid> MicrosoftQuantumIntrinsicReset { get; set; }
        
        public override System.Func<Microsoft.Quantum.Simulation.Core.QVoid, Microsoft.Quantum.Simulation.Core.QVoid> Body { get { return (__in__) => {
            var separator = "--------------------------------------------------------------------------------------------------";
            // The qubit starts in |0⟩, so α = 1 and β = 0 in the printed labels.
            Microsoft.Quantum.Simulation.Core.Qubit q = Allocate.Apply();
            bool releaseQubit = true;
            try
            {
                {
                    // X must come first. H alone on |0⟩ would give |+⟩, not |−⟩. After this gate
                    // the dump shows amplitude 1 on |1⟩.
                    MicrosoftQuantumIntrinsicX.Apply(q);
                    MicrosoftQuantumIntrinsicMessage.Apply(("Qubit in state : 𝛼|1⟩ + 𝛽|0⟩"));
                    MicrosoftQuantumDiagnosticsDumpMachine.Apply(Microsoft.Quantum.Simulation.Core.QVoid.Instance);
                    MicrosoftQuantumIntrinsicMessage.Apply((separator));
                    // H sends |1⟩ to |−⟩, so the second dump shows about 0.7071 on |0⟩ and −0.7071
                    // on |1⟩.
                    MicrosoftQuantumIntrinsicH.Apply(q);
                    MicrosoftQuantumIntrinsicMessage.Apply(("Qubit in state : 𝛼|-⟩ + 𝛽|+⟩"));
                    MicrosoftQuantumDiagnosticsDumpMachine.Apply(Microsoft.Quantum.Simulation.Core.QVoid.Instance);
                    MicrosoftQuantumIntrinsicMessage.Apply((separator));
                    // Brings |−⟩ back to |0⟩ so the qubit can be released in the state the
                    // simulator expects.
                    MicrosoftQuantumIntrinsicReset.Apply(q);
                }
            }
            catch
            {
                // As in GlobalPhaseI, a failing body leaves the qubit unreleased and the exception
                // is rethrown unchanged.
                releaseQubit = false;
                throw;
            }
            finally
            {
                if (releaseQubit)
                {
                    Release.Apply(q);
                }
            }
            return Microsoft.Quantum.Simulation.Core.QVoid.Instance;
        }; } }
        
        /// <summary>
        /// Resolves X, H, Message, DumpMachine, Reset and the allocation callables that Body uses.
        /// </summary>
        public override void Init() {
            this. Allocate = this.Factory.Get<Microsoft.Quantum.Intrinsic.Allocate>(typeof(Microsoft.Quantum.Intrinsic.Allocate));
            this. Release = this.Factory.Get<Microsoft.Quantum.Intrinsic.Release>(typeof(Microsoft.Quantum.Intrinsic.Release));
            this.MicrosoftQuantumIntrinsicX = this.Factory.Get<Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit>>(typeof(Microsoft.Quantum.Intrinsic.X));
            this.MicrosoftQuantumIntrinsicMessage = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable<string, Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Message));
            this.MicrosoftQuantumDiagnosticsDumpMachine = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable>(typeof(Microsoft.Quantum.Diagnostics.DumpMachine<>));
            this.MicrosoftQuantumIntrinsicH = this.Factory.Get<Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit>>(typeof(Microsoft.Quantum.Intrinsic.H));
            this.MicrosoftQuantumIntrinsicReset = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable<Microsoft.Quantum.Simulation.Core.Qubit, Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Reset));
        }
        
        /// <summary>
        /// Unit input and output pass through unchanged.
        /// </summary>
        public override Microsoft.Quantum.Simulation.Core.IApplyData __dataIn(Microsoft.Quantum.Simulation.Core.QVoid data) { return data; }
        public override Microsoft.Quantum.Simulation.Core.IApplyData __dataOut(Microsoft.Quantum.Simulation.Core.QVoid data) { return data; }
        /// <summary>
        /// Runs PrepareMinus through the given factory with unit input.
        /// </summary>
        public static System.Threading.Tasks.Task<Microsoft.Quantum.Simulation.Core.QVoid> Run(Microsoft.Quantum.Simulation.Core.IOperationFactory __m__) {
            return __m__.Run<PrepareMinus,Microsoft.Quantum.Simulation.Core.QVoid,Microsoft.Quantum.Simulation.Core.QVoid>(Microsoft.Quantum.Simulation.Core.QVoid.Instance);
        }

    }
    
    /// <summary>
    /// Rotates a fresh qubit to a state with unequal real amplitudes, then applies X, Z and Y in
    /// turn, dumping the state after each. Unequal amplitudes make every swap, sign flip and phase
    /// visible in the output.
    /// </summary>
    [Microsoft.Quantum.Simulation.Core.SourceLocationAttribute("C:/Users/jdoe/Desktop/Quantum/SingleQubitGates/gates.qs", Microsoft.Quantum.Simulation.Core.OperationFunctor.Body, 112, -1)]
    public class PauliGates_Demo : Microsoft.Quantum.Simulation.Core.Operation<Microsoft.Quantum.Simulation.Core.QVoid, Microsoft.Quantum.Simulation.Core.QVoid>, Microsoft.Quantum.Simulation.Core.ICallable, Microsoft.Quantum.Simulation.Core.IApplyData {
        /// <summary>
        /// Like the other operations, this one takes only the factory, which Init later uses to
        /// resolve its callables.
        /// </summary>
        public PauliGates_Demo(Microsoft.Quantum.Simulation.Core.IOperationFactory m) : base(m) {}
        string Microsoft.Quantum.Simulation.Core.ICallable. Name { get { return "PauliGates_Demo"; } }
        string Microsoft.Quantum.Simulation.Core.ICallable.FullName { get { return "PauliGates.PauliGates_Demo"; } }
        protected Microsoft.Quantum.Intrinsic.Allocate Allocate { get; set; }
        protected Microsoft.Quantum.Intrinsic.Release Release { get; set; }
        protected Microsoft.Quantum.Simulation.Core.IUnitary<(System.Double,Microsoft.Quantum.Simulation.Core.Qubit)> MicrosoftQuantumIntrinsicRy { get; set; }
        protected Microsoft.Quantum.Simulation.Core.ICallable<string, Microsoft.Quantum.Simulation.Core.QVoid> MicrosoftQuantumIntrinsicMessage { get; set; }
        protected Microsoft.Quantum.Simulation.Core.ICallable MicrosoftQuantumDiagnosticsDumpMachine { get; set; }
        protected Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit> MicrosoftQuantumIntrinsicX { get; set; }
        protected Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit> MicrosoftQuantumIntrinsicZ { get; set; }
        protected Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit> MicrosoftQuantumIntrinsicY { get; set; }
        protected Microsoft.Quantum.Simulation.Core.ICallable<Microsoft.Quantum.Simulation.Core.Qubit, Microsoft.Quantum.Simulation.Core.QVoid> MicrosoftQuantumIntrinsicReset { get; set; }
        
        public override System.Func<Microsoft.Quantum.Simulation.Core.QVoid, Microsoft.Quantum.Simulation.Core.QVoid> Body { get { return (__in__) => {
            // Separates the first three dumps; none follows the final one.
            var separator = "--------------------------------------------------------------------------------------------------";
            Microsoft.Quantum.Simulation.Core.Qubit q = Allocate.Apply();
            bool releaseQubit = true;
            try
            {
                {
                    // Ry by 1.0 radian on |0⟩ gives cos(0.5)|0⟩ + sin(0.5)|1⟩, about 0.8776|0⟩ +
                    // 0.4794|1⟩, which is the |ψ⟩ of the label.
                    MicrosoftQuantumIntrinsicRy.Apply((1.0, q));
                    MicrosoftQuantumIntrinsicMessage.Apply(("Qubit in state |𝜓❭:"));
                    MicrosoftQuantumDiagnosticsDumpMachine.Apply(Microsoft.Quantum.Simulation.Core.QVoid.Instance);
                    MicrosoftQuantumIntrinsicMessage.Apply((separator));
                    // X swaps the amplitudes, giving about 0.4794|0⟩ + 0.8776|1⟩.
                    MicrosoftQuantumIntrinsicX.Apply(q);
                    MicrosoftQuantumIntrinsicMessage.Apply(("Qubit in state X|𝜓❭:"));
                    MicrosoftQuantumDiagnosticsDumpMachine.Apply(Microsoft.Quantum.Simulation.Core.QVoid.Instance);
                    MicrosoftQuantumIntrinsicMessage.Apply((separator));
                    // Z negates the |1⟩ amplitude, giving about 0.4794|0⟩ − 0.8776|1⟩.
                    MicrosoftQuantumIntrinsicZ.Apply(q);
                    MicrosoftQuantumIntrinsicMessage.Apply(("Qubit in state ZX|𝜓❭:"));
                    MicrosoftQuantumDiagnosticsDumpMachine.Apply(Microsoft.Quantum.Simulation.Core.QVoid.Instance);
                    MicrosoftQuantumIntrinsicMessage.Apply((separator));
                    // Y maps a|0⟩ + b|1⟩ to −ib|0⟩ + ia|1⟩, which gives about 0.8776i|0⟩ +
                    // 0.4794i|1⟩ = i|ψ⟩. Since Y·Z·X equals i times the identity, only a global
                    // phase is left.
                    MicrosoftQuantumIntrinsicY.Apply(q);
                    MicrosoftQuantumIntrinsicMessage.Apply(("Qubit in state YZX|𝜓❭:"));
                    MicrosoftQuantumDiagnosticsDumpMachine.Apply(Microsoft.Quantum.Simulation.Core.QVoid.Instance);
                    // Returns the qubit to |0⟩ from i|ψ⟩ before the finally block releases it.
                    MicrosoftQuantumIntrinsicReset.Apply(q);
                }
            }
            catch
            {
                // Same failure rule as the other operations: no Release, and the exception is
                // rethrown.
                releaseQubit = false;
                throw;
            }
            finally
            {
                if (releaseQubit)
                {
                    Release.Apply(q);
                }
            }
            return Microsoft.Quantum.Simulation.Core.QVoid.Instance;
        }; } }
        
        /// <summary>
        /// Besides the Pauli gates, Init resolves Ry, which takes an (angle, qubit) tuple rather
        /// than a bare qubit.
        /// </summary>
        public override void Init() {
            this. Allocate = this.Factory.Get<Microsoft.Quantum.Intrinsic.Allocate>(typeof(Microsoft.Quantum.Intrinsic.Allocate));
            this. Release = this.Factory.Get<Microsoft.Quantum.Intrinsic.Release>(typeof(Microsoft.Quantum.Intrinsic.Release));
            this.MicrosoftQuantumIntrinsicRy = this.Factory.Get<Microsoft.Quantum.Simulation.Core.IUnitary<(System.Double,Microsoft.Quantum.Simulation.Core.Qubit)>>(typeof(Microsoft.Quantum.Intrinsic.Ry));
            this.MicrosoftQuantumIntrinsicMessage = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable<string, Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Message));
            this.MicrosoftQuantumDiagnosticsDumpMachine = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable>(typeof(Microsoft.Quantum.Diagnostics.DumpMachine<>));
            this.MicrosoftQuantumIntrinsicX = this.Factory.Get<Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit>>(typeof(Microsoft.Quantum.Intrinsic.X));
            this.MicrosoftQuantumIntrinsicZ = this.Factory.Get<Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit>>(typeof(Microsoft.Quantum.Intrinsic.Z));
            this.MicrosoftQuantumIntrinsicY = this.Factory.Get<Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit>>(typeof(Microsoft.Quantum.Intrinsic.Y));
            this.MicrosoftQuantumIntrinsicReset = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable<Microsoft.Quantum.Simulation.Core.Qubit, Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Reset));
        }
        
        /// <summary>
        /// Unit input and output pass through unchanged.
        /// </summary>
        public override Microsoft.Quantum.Simulation.Core.IApplyData __dataIn(Microsoft.Quantum.Simulation.Core.QVoid data) { return data; }
        public override Microsoft.Quantum.Simulation.Core.IApplyData __dataOut(Microsoft.Quantum.Simulation.Core.QVoid data) { return data; }
        /// <summary>
        /// Runs PauliGates_Demo through the given factory with unit input.
        /// </summary>
        public static System.Threading.Tasks.Task<Microsoft.Quantum.Simulation.Core.QVoid> Run(Microsoft.Quantum.Simulation.Core.IOperationFactory __m__) {
            return __m__.Run<PauliGates_Demo,Microsoft.Quantum.Simulation.Core.QVoid,Microsoft.Quantum.Simulation.Core.QVoid>(Microsoft.Quantum.Simulation.Core.QVoid.Instance);
        }

    }
}
