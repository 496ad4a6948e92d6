namespace SingleQubitGates {
    using System;
    using Microsoft.Quantum.Simulation.Core;
    using Microsoft.Quantum.Simulation.Simulators;
    
    
    ///
    /// <summary>
    ///  Applies the Y Gate to a qubit and prints evidence by creating a
    /// qubit q and applying a Y gate to it - thereby mapping the qubit to the state
    /// 𝑖𝛼|1⟩ − 𝑖𝛽|0⟩ given an Initial  state of 𝛼|0⟩ + 𝛽|1⟩ . It first dumps the current
    /// machine state to the console, and then prints the diagnostic message while
    /// the Y gate is applied, then dumps the machine to the console again to check
    /// the values, and prints another diagnostic message letting the user know the
    /// simulation of the qubit is complete. 
    /// </summary>
    [SourceLocation("C:/Users/developer/Desktop/Quantum/SingleQubitGates/gates.qs", OperationFunctor.Body, 8, 22)]
    public class ApplyY : Operation<QVoid, QVoid>, ICallable, IApplyData {
        public ApplyY(IOperationFactory m)
        : base(m) {
        }
        
        String ICallable.Name {
            get {
                return "ApplyY";
            }
        }
        
        String ICallable.FullName {
            get {
                return "SingleQubitGates.ApplyY";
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
        
        protected IUnitary<Microsoft.Quantum.Simulation.Core.Qubit> MicrosoftQuantumIntrinsicY {
            get;
            set;
        }
        
        protected ICallable<Microsoft.Quantum.Simulation.Core.Qubit, QVoid> MicrosoftQuantumIntrinsicReset {
            get;
            set;
        }
        
        /// <summary>
        /// The qubit comes from Allocate, so it starts in |0⟩; here 𝛼 = 1 and 𝛽 = 0, and the dumps
        /// show that case rather than a general state.
        /// </summary>
        public override Func<QVoid, QVoid> Body => (__in__) => 
        {
            this.MicrosoftQuantumIntrinsicMessage.Apply("Running ApplyY");
            String startBannerString = "--------------------------------------------------------------------------------------------------";
            Microsoft.Quantum.Simulation.Core.Qubit q = this.Allocate.Apply();
            bool releaseQubit = true;
            try {
                // The first dump records the state before the gate, so the two dumps can be
                // compared side by side.
                this.MicrosoftQuantumDiagnosticsDumpMachine.Apply(QVoid.Instance);
                this.MicrosoftQuantumIntrinsicMessage.Apply(startBannerString);
                // Y on |0⟩ gives 𝑖|1⟩, so the second dump should show the whole amplitude on |1⟩
                // with phase 𝑖.
                this.MicrosoftQuantumIntrinsicY.Apply(q);
                this.MicrosoftQuantumIntrinsicMessage.Apply("Qubit in state : 𝑖𝛼|1⟩ − 𝑖𝛽|0⟩");
                this.MicrosoftQuantumDiagnosticsDumpMachine.Apply(QVoid.Instance);
                this.MicrosoftQuantumIntrinsicMessage.Apply(startBannerString);
                // Reset must come before Release in the finally block, because the qubit has to be
                // back in |0⟩ before it is released.
                this.MicrosoftQuantumIntrinsicReset.Apply(q);
            }
            catch {
                // An exception skips Release, so a qubit that may not be in |0⟩ is never handed
                // back to the simulator.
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
            // Every callable is fetched from the factory here, so the properties stay null until
            // Init has run and Body must not run before it.
            this.MicrosoftQuantumIntrinsicMessage = this.Factory.Get<ICallable<String, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Message));
            this.Allocate = this.Factory.Get<Microsoft.Quantum.Intrinsic.Allocate>(typeof(Microsoft.Quantum.Intrinsic.Allocate));
            this.Release = this.Factory.Get<Microsoft.Quantum.Intrinsic.Release>(typeof(Microsoft.Quantum.Intrinsic.Release));
            // DumpMachine is fetched as an open generic type, and it is called with QVoid.Instance
            // to print the whole machine state.
            this.MicrosoftQuantumDiagnosticsDumpMachine = this.Factory.Get<ICallable>(typeof(Microsoft.Quantum.Diagnostics.DumpMachine<>));
            this.MicrosoftQuantumIntrinsicY = this.Factory.Get<IUnitary<Microsoft.Quantum.Simulation.Core.Qubit>>(typeof(Microsoft.Quantum.Intrinsic.Y));
            this.MicrosoftQuantumIntrinsicReset = this.Factory.Get<ICallable<Microsoft.Quantum.Simulation.Core.Qubit, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Reset));
        }
        
        public override IApplyData __dataIn(QVoid data) {
            return data;
        }
        
        public override IApplyData __dataOut(QVoid data) {
            return data;
        }
        
        /// <summary>
        /// This runs the operation on the given simulator with no input; the task completes once
        /// Body has returned.
        /// </summary>
        public static System.Threading.Tasks.Task<QVoid> Run(IOperationFactory __m__) {
            return __m__.Run<ApplyY, QVoid, QVoid>(QVoid.Instance);
        }
    }
}
