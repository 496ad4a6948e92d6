namespace SingleQubitGates {
    using System;
    using Microsoft.Quantum.Simulation.Core;
    using Microsoft.Quantum.Simulation.Simulators;
    
    
    ///
    /// <summary>
    ///  Applies the X Gate to a qubit and prints evidence by creating a
    /// qubit q and applying a X gate to it -  thereby mapping the qubit to the state
    /// 𝛼|1⟩ + 𝛽|0⟩ given an Initial  state of 𝛼|0⟩ + 𝛽|1⟩ . It first dumps the current
    /// machine state to the console, and then prints the diagnostic message while
    /// the X gate is applied, then dumps the machine to the console again to check
    /// the values, and prints another diagnostic message letting the user know the
    /// simulation of the qubit is complete. 
    /// </summary>
    [SourceLocation("C:/Users/developer/Desktop/Quantum/SingleQubitGates/gates.qs", OperationFunctor.Body, 22, 36)]
    public class ApplyX : Operation<QVoid, QVoid>, ICallable, IApplyData {
        public ApplyX(IOperationFactory m)
        : base(m) {
        }
        
        String ICallable.Name {
            get {
                return "ApplyX";
            }
        }
        
        String ICallable.FullName {
            get {
                return "SingleQubitGates.ApplyX";
            }
        }
        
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
        
        protected ICallable MicrosoftQuantumDiagnosticsDumpMachine {
            get;
            set;
        }
        
        protected IUnitary<Microsoft.Quantum.Simulation.Core.Qubit> MicrosoftQuantumIntrinsicX {
            get;
            set;
        }
        
        protected ICallable<Microsoft.Quantum.Simulation.Core.Qubit, QVoid> MicrosoftQuantumIntrinsicReset {
            get;
            set;
        }
        
        /// <summary>
        /// The qubit comes from Allocate, so it starts in |0⟩; with 𝛼 = 1 and 𝛽 = 0, X should give
        /// all of the amplitude on |1⟩.
        /// </summary>
        public override Func<QVoid, QVoid> Body => (__in__) => 
        {
            this.MicrosoftQuantumIntrinsicMessage.Apply("Running ApplyX After Reset");
            String startBannerString = "--------------------------------------------------------------------------------------------------";
            Microsoft.Quantum.Simulation.Core.Qubit q = this.Allocate.Apply();
            bool releaseQubit = true;
            try {
                // The first dump shows the |0⟩ state before X, for comparison with the dump after
                // the gate.
                this.MicrosoftQuantumDiagnosticsDumpMachine.Apply(QVoid.Instance);
                this.MicrosoftQuantumIntrinsicMessage.Apply(startBannerString);
                // X swaps the two amplitudes, so applying it twice would bring back the original
                // state.
                this.MicrosoftQuantumIntrinsicX.Apply(q);
                this.MicrosoftQuantumIntrinsicMessage.Apply("Qubit in state : 𝛼|1⟩ + 𝛽|0⟩");
                this.MicrosoftQuantumDiagnosticsDumpMachine.Apply(QVoid.Instance);
                this.MicrosoftQuantumIntrinsicMessage.Apply(startBannerString);
                // After X the qubit is in |1⟩, so Reset must run before the finally block releases
                // it.
                this.MicrosoftQuantumIntrinsicReset.Apply(q);
            }
            catch {
                // An exception skips Release, so a qubit left in |1⟩ is never handed back to the
                // simulator.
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
        
        public override void Init() {
            // The callables are resolved here from the factory, so Body depends on Init having run
            // first.
            this.MicrosoftQuantumIntrinsicMessage = this.Factory.Get<ICallable<String, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Message));
            this.Allocate = this.Factory.Get<Microsoft.Quantum.Intrinsic.Allocate>(typeof(Microsoft.Quantum.Intrinsic.Allocate));
            this.Release = this.Factory.Get<Microsoft.Quantum.Intrinsic.Release>(typeof(Microsoft.Quantum.Intrinsic.Release));
            this.MicrosoftQuantumDiagnosticsDumpMachine = this.Factory.Get<ICallable>(typeof(Microsoft.Quantum.Diagnostics.DumpMachine<>));
            this.MicrosoftQuantumIntrinsicX = this.Factory.Get<IUnitary<Microsoft.Quantum.Simulation.Core.Qubit>>(typeof(Microsoft.Quantum.Intrinsic.X));
            this.MicrosoftQuantumIntrinsicReset = this.Factory.Get<ICallable<Microsoft.Quantum.Simulation.Core.Qubit, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Reset));
        }
        
        public override IApplyData __dataIn(QVoid data) {
            return data;
        }
        
        public override IApplyData __dataOut(QVoid data) {
            return data;
        }
        
        /// <summary>
        /// This runs the operation on the given simulator with no input and returns a task that
        /// completes when Body finishes.
        /// </summary>
        public static System.Threading.Tasks.Task<QVoid> Run(IOperationFactory __m__) {
            return __m__.Run<ApplyX, QVoid, QVoid>(QVoid.Instance);
        }
    }
}
