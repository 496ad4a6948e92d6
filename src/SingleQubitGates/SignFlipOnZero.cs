/*
 * Allocates one qubit and applies X, Z and X in that order, printing a state label, a state dump
 * and a separator after each gate, then resets and releases the qubit. The X–Z–X order confines
 * the sign flip to the |0⟩ amplitude: the first X moves α onto |1⟩, Z negates only the |1⟩
 * amplitude, and the second X moves it back; Z alone would give 𝛼|0⟩ − 𝛽|1⟩ instead. Init must
 * resolve every callable from the factory before Body runs.
 */
namespace SingleQubitGates {
    using System;
    using System.Linq;
    using Microsoft.Quantum.Simulation.Core;
    using Microsoft.Quantum.Simulation.Simulators;
    
    
    ///
    /// <summary>
    ///  Flips the sign of the |0⟩ amplitude by creating a qubit q and applying
    /// an X gate, a Z gate and another X gate to it - thereby mapping the qubit
    /// from an Initial  state of 𝛼|0⟩ + 𝛽|1⟩ to the state -𝛼|0⟩ + 𝛽|1⟩ . After each
    /// gate it prints the diagnostic message with the current state, dumps the
    /// machine to the console to check the values, and prints a separator line.
    /// </summary>
    [SourceLocation("C:/Users/developer/Desktop/Quantum/SingleQubitGates/gates.qs", OperationFunctor.Body, 48, 70)]
    public class SignFlipOnZero : Operation<QVoid, QVoid>, ICallable, IApplyData {
        public SignFlipOnZero(IOperationFactory m)
        : base(m) {
        }
        
        String ICallable.Name {
            get {
                return "SignFlipOnZero";
            }
        }
        
        String ICallable.FullName {
            get {
                return "SingleQubitGates.SignFlipOnZero";
            }
        }
        
        /// <summary>
        /// Allocate and Release stay null until Init assigns them from the factory.
        /// </summary>
        protected Microsoft.Quantum.Intrinsic.Allocate Allocate {
            get;
            set;
        }
        
        protected Microsoft.Quantum.Intrinsic.Release Release {
            get;
            set;
        }
        
        protected IUnitary<Microsoft.Quantum.Simulation.Core.Qubit> MicrosoftQuantumIntrinsicX {
            get;
            set;
        }
        
        protected ICallable<String, QVoid> MicrosoftQuantumIntrinsicMessage {
            get;
            set;
        }
        
        protected ICallable MicrosoftQuantumDiagnosticsDumpMachine {
            get;
            set;
        }
        
        protected IUnitary<Microsoft.Quantum.Simulation.Core.Qubit> MicrosoftQuantumIntrinsicZ {
            get;
            set;
        }
        
        protected ICallable<Microsoft.Quantum.Simulation.Core.Qubit, QVoid> MicrosoftQuantumIntrinsicReset {
            get;
            set;
        }
        
        /// <summary>
        /// Body takes and returns unit; its only effects are the gates on q and the console output.
        /// </summary>
        public override Func<QVoid, QVoid> Body => (__in__) => 
        {
            String startBannerString = "--------------------------------------------------------------------------------------------------";
            // Worked case: a fresh qubit is |0⟩ (α = 1, β = 0); X gives |1⟩, Z gives −|1⟩ and the
            // second X gives −|0⟩, so the three dumps show amplitude 1 on |1⟩, then −1 on |1⟩,
            // then −1 on |0⟩.
            Microsoft.Quantum.Simulation.Core.Qubit q = this.Allocate.Apply();
            bool releaseQubit = true;
            try {
                // swap the amplitudes so that α sits on |1⟩
                this.MicrosoftQuantumIntrinsicX.Apply(q);
                // Each label is printed only after its gate, so it describes the state shown by
                // the dump that follows it.
                this.MicrosoftQuantumIntrinsicMessage.Apply("Qubit in state : 𝛼|1⟩ + 𝛽|0⟩");
                this.MicrosoftQuantumDiagnosticsDumpMachine.Apply(QVoid.Instance);
                this.MicrosoftQuantumIntrinsicMessage.Apply(startBannerString);
                // Z-Gate on the |1⟩ coefficient flips sign to -α
                this.MicrosoftQuantumIntrinsicZ.Apply(q);
                this.MicrosoftQuantumIntrinsicMessage.Apply("Qubit in state : -𝛼|1⟩ + 𝛽|0⟩");
                this.MicrosoftQuantumDiagnosticsDumpMachine.Apply(QVoid.Instance);
                this.MicrosoftQuantumIntrinsicMessage.Apply(startBannerString);
                // swap the amplitudes back
                this.MicrosoftQuantumIntrinsicX.Apply(q);
                this.MicrosoftQuantumIntrinsicMessage.Apply("Qubit in state : -𝛼|0⟩ + 𝛽|1⟩");
                this.MicrosoftQuantumDiagnosticsDumpMachine.Apply(QVoid.Instance);
                this.MicrosoftQuantumIntrinsicMessage.Apply(startBannerString);
                // Reset brings q, here −|0⟩, back to |0⟩ before the finally block releases it, as
                // the Q# simulator expects released qubits to be in |0⟩.
                this.MicrosoftQuantumIntrinsicReset.Apply(q);
            }
            catch {
                // Clearing the flag makes finally skip Release, so the original exception
                // propagates rather than one raised by releasing a qubit that may not be in |0⟩.
                releaseQubit = false;
                throw;
            }
            finally {
                if (releaseQubit) {
                    this.Release.Apply(q);
                }
            }

            return QVoid.Instance;
        }
        ;
        
        /// <summary>
        /// Resolves each callable Body uses; the single X property serves both X steps, and
        /// DumpMachine is looked up by its open generic type and kept as an untyped ICallable.
        /// </summary>
        public override void Init() {
            this.Allocate = this.Factory.Get<Microsoft.Quantum.Intrinsic.Allocate>(typeof(Microsoft.Quantum.Intrinsic.Allocate));
            this.Release = this.Factory.Get<Microsoft.Quantum.Intrinsic.Release>(typeof(Microsoft.Quantum.Intrinsic.Release));
            this.MicrosoftQuantumIntrinsicX = this.Factory.Get<IUnitary<Microsoft.Quantum.Simulation.Core.Qubit>>(typeof(Microsoft.Quantum.Intrinsic.X));
            this.MicrosoftQuantumIntrinsicMessage = this.Factory.Get<ICallable<String, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Message));
            this.MicrosoftQuantumDiagnosticsDumpMachine = this.Factory.Get<ICallable>(typeof(Microsoft.Quantum.Diagnostics.DumpMachine<>));
            this.MicrosoftQuantumIntrinsicZ = this.Factory.Get<IUnitary<Microsoft.Quantum.Simulation.Core.Qubit>>(typeof(Microsoft.Quantum.Intrinsic.Z));
            this.MicrosoftQuantumIntrinsicReset = this.Factory.Get<ICallable<Microsoft.Quantum.Simulation.Core.Qubit, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Reset));
        }
        
        /// <summary>
        /// Input and output are unit and hold no qubits, so both pass through unchanged.
        /// </summary>
        public override IApplyData __dataIn(QVoid data) {
            return data;
        }
        
        public override IApplyData __dataOut(QVoid data) {
            return data;
        }
        
        /// <summary>
        /// Runs the operation on the given factory and returns a task that completes when Body
        /// finishes.
        /// </summary>
        public static System.Threading.Tasks.Task<QVoid> Run(IOperationFactory __m__) {
            return __m__.Run<SignFlipOnZero, QVoid, QVoid>(QVoid.Instance);
        }
    }
}
