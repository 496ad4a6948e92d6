/*
 * Allocates one qubit, applies Z to it, and prints a state label, the simulator's state dump and a
 * separator before resetting and releasing the qubit. Init must fill the callable properties from
 * the operation factory before Body runs, since Body calls each of them; Run starts Body on a
 * given factory with unit input.
 */
namespace SingleQubitGates {
    using System;
    using Microsoft.Quantum.Simulation.Core;
    using Microsoft.Quantum.Simulation.Simulators;
    
    
    ///
    /// <summary>
    ///  Applies the Z Gate to a qubit and prints evidence by creating a
    /// qubit q,  then applying a Z gate to it - thereby mapping the qubit to the state
    /// 𝛼|0⟩ - 𝛽|1⟩ given an Initial  state of 𝛼|0⟩ + 𝛽|1⟩ . After the Z gate is
    /// applied it prints the diagnostic message, then dumps the machine to the
    /// console to check the values, and prints another diagnostic message letting
    /// the user know the simulation of the qubit is complete. 
    /// </summary>
    [SourceLocation("C:/Users/developer/Desktop/Quantum/SingleQubitGates/gates.qs", OperationFunctor.Body, 36, 48)]
    public class ApplyZ : Operation<QVoid, QVoid>, ICallable, IApplyData {
        public ApplyZ(IOperationFactory m)
        : base(m) {
        }
        
        String ICallable.Name {
            get {
                return "ApplyZ";
            }
        }
        
        String ICallable.FullName {
            get {
                return "SingleQubitGates.ApplyZ";
            }
        }
        
        /// <summary>
        /// Each callable property stays null until Init assigns it.
        /// </summary>
        protected ICallable<String, QVoid> MicrosoftQuantumIntrinsicMessage {
            get;
            set;
        }
        
        protected Microsoft.Quantum.Intrinsic.Allocate Allocate {
            get;
            set;
        }
        
        protected Microsoft.Quantum.Intrinsic.Release Release {
            get;
            set;
        }
        
        protected IUnitary<Microsoft.Quantum.Simulation.Core.Qubit> MicrosoftQuantumIntrinsicZ {
            get;
            set;
        }
        
        protected ICallable MicrosoftQuantumDiagnosticsDumpMachine {
            get;
            set;
        }
        
        protected ICallable<Microsoft.Quantum.Simulation.Core.Qubit, QVoid> MicrosoftQuantumIntrinsicReset {
            get;
            set;
        }
        
        /// <summary>
        /// Body takes and returns unit; its only effects are the gate on the qubit and the console
        /// output.
        /// </summary>
        public override Func<QVoid, QVoid> Body => (__in__) => 
        {
            this.MicrosoftQuantumIntrinsicMessage.Apply("Running ApplyZ After Reset");
            String startBannerString = "--------------------------------------------------------------------------------------------------";
            // A freshly allocated qubit starts in |0⟩, so here α = 1 and β = 0.
            Microsoft.Quantum.Simulation.Core.Qubit q = this.Allocate.Apply();
            bool releaseQubit = true;
            try {
                // Traced from |0⟩: Z multiplies only the |1⟩ amplitude by −1, and that amplitude
                // is 0, so the dump still shows amplitude 1 on |0⟩; the printed label describes
                // the general α, β case.
                this.MicrosoftQuantumIntrinsicZ.Apply(q);
                this.MicrosoftQuantumIntrinsicMessage.Apply("Qubit in state : 𝛼|0⟩ - 𝛽|1⟩");
                // DumpMachine applied with unit writes the whole simulator state to the console.
                this.MicrosoftQuantumDiagnosticsDumpMachine.Apply(QVoid.Instance);
                this.MicrosoftQuantumIntrinsicMessage.Apply(startBannerString);
                // Reset returns q to |0⟩ before the finally block releases it, since the Q#
                // simulator expects released qubits to be in |0⟩.
                this.MicrosoftQuantumIntrinsicReset.Apply(q);
            }
            catch {
                // On failure the flag is cleared so finally skips Release, letting the original
                // exception propagate rather than one raised by releasing a qubit that may not be
                // in |0⟩.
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
        /// Resolves each callable Body uses; DumpMachine is looked up by its open generic type and
        /// kept as an untyped ICallable.
        /// </summary>
        public override void Init() {
            this.MicrosoftQuantumIntrinsicMessage = this.Factory.Get<ICallable<String, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Message));
            this.Allocate = this.Factory.Get<Microsoft.Quantum.Intrinsic.Allocate>(typeof(Microsoft.Quantum.Intrinsic.Allocate));
            this.Release = this.Factory.Get<Microsoft.Quantum.Intrinsic.Release>(typeof(Microsoft.Quantum.Intrinsic.Release));
            this.MicrosoftQuantumIntrinsicZ = this.Factory.Get<IUnitary<Microsoft.Quantum.Simulation.Core.Qubit>>(typeof(Microsoft.Quantum.Intrinsic.Z));
            this.MicrosoftQuantumDiagnosticsDumpMachine = this.Factory.Get<ICallable>(typeof(Microsoft.Quantum.Diagnostics.DumpMachine<>));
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
            return __m__.Run<ApplyZ, QVoid, QVoid>(QVoid.Instance);
        }
    }
}
