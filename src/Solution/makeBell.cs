/*
 * Prepares an entangled pair on the first two qubits of a register by applying X and then H to
 * qubit 0, followed by a CNOT from qubit 0 onto qubit 1. It also supplies the reverse and
 * controlled forms of that sequence. Init must fetch the three gate properties from the operation
 * factory before any body runs. Each body then calls those gates in a fixed order, and the adjoint
 * bodies use the reverse order. Run passes a register to the factory, which applies the operation
 * asynchronously.
 */
namespace Solution {
    
    
    [Microsoft.Quantum.Simulation.Core.SourceLocationAttribute("/home/user/Desktop/Q%23/Main%202020/E2/main.qs", Microsoft.Quantum.Simulation.Core.OperationFunctor.Body, 12, 18)]
    [Microsoft.Quantum.Simulation.Core.SourceLocationAttribute("/home/user/Desktop/Q%23/Main%202020/E2/main.qs", Microsoft.Quantum.Simulation.Core.OperationFunctor.Adjoint, 12, 18)]
    [Microsoft.Quantum.Simulation.Core.SourceLocationAttribute("/home/user/Desktop/Q%23/Main%202020/E2/main.qs", Microsoft.Quantum.Simulation.Core.OperationFunctor.Controlled, 12, 18)]
    [Microsoft.Quantum.Simulation.Core.SourceLocationAttribute("/home/user/Desktop/Q%23/Main%202020/E2/main.qs", Microsoft.Quantum.Simulation.Core.OperationFunctor.ControlledAdjoint, 12, 18)]
    public class makeBell : Microsoft.Quantum.Simulation.Core.Unitary<Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit>>, Microsoft.Quantum.Simulation.Core.ICallable, Microsoft.Quantum.Simulation.Core.IApplyData {
        public makeBell(Microsoft.Quantum.Simulation.Core.IOperationFactory m) : base(m) {
        }

        string Microsoft.Quantum.Simulation.Core.ICallable.Name => "makeBell";

        string Microsoft.Quantum.Simulation.Core.ICallable.FullName => "Solution.makeBell";

        protected Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit> MicrosoftQuantumIntrinsicX { get; set; }

        protected Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit> MicrosoftQuantumIntrinsicH { get; set; }

        protected Microsoft.Quantum.Simulation.Core.IUnitary<(Microsoft.Quantum.Simulation.Core.Qubit, Microsoft.Quantum.Simulation.Core.Qubit)> MicrosoftQuantumIntrinsicCNOT { get; set; }

        /// <summary>
        /// Starting from |00&gt;, X sets qubit 0 to |1&gt;, H turns it into (|0&gt;-|1&gt;)/√2, and
        /// CNOT copies each basis value onto qubit 1, ending in (|00&gt;-|11&gt;)/√2.
        /// </summary>
        public override System.Func<Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit>, Microsoft.Quantum.Simulation.Core.QVoid> Body => (__in__) => {
            var m = __in__;
            MicrosoftQuantumIntrinsicX.Apply(m[0L]);
            MicrosoftQuantumIntrinsicH.Apply(m[0L]);
            MicrosoftQuantumIntrinsicCNOT.Apply((m[0L], m[1L]));
            return Microsoft.Quantum.Simulation.Core.QVoid.Instance;
        };

        /// <summary>
        /// Undoes Body by applying each gate's adjoint in reverse order, so running Body and then
        /// this returns the two qubits to their starting state.
        /// </summary>
        public override System.Func<Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit>, Microsoft.Quantum.Simulation.Core.QVoid> AdjointBody => (__in__) => {
            var m = __in__;
            MicrosoftQuantumIntrinsicCNOT.Adjoint.Apply((m[0L], m[1L]));
            MicrosoftQuantumIntrinsicH.Adjoint.Apply(m[0L]);
            MicrosoftQuantumIntrinsicX.Adjoint.Apply(m[0L]);
            return Microsoft.Quantum.Simulation.Core.QVoid.Instance;
        };

        /// <summary>
        /// Here m holds the control qubits and o the target register; every gate is conditioned on
        /// all of m, so unless all controls are |1&gt; the register is unchanged.
        /// </summary>
        public override System.Func<(Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit>, Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit>), Microsoft.Quantum.Simulation.Core.QVoid> ControlledBody => (__in__) => {
            var (m, o) = __in__;
            MicrosoftQuantumIntrinsicX.Controlled.Apply((m, o[0L]));
            MicrosoftQuantumIntrinsicH.Controlled.Apply((m, o[0L]));
            MicrosoftQuantumIntrinsicCNOT.Controlled.Apply((m, (o[0L], o[1L])));
            return Microsoft.Quantum.Simulation.Core.QVoid.Instance;
        };

        /// <summary>
        /// Uses the same reversed order as AdjointBody, with each adjoint gate also conditioned on
        /// the controls in m.
        /// </summary>
        public override System.Func<(Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit>, Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit>), Microsoft.Quantum.Simulation.Core.QVoid> ControlledAdjointBody => (__in__) => {
            var (m, o) = __in__;
            MicrosoftQuantumIntrinsicCNOT.Adjoint.Controlled.Apply((m, (o[0L], o[1L])));
            MicrosoftQuantumIntrinsicH.Adjoint.Controlled.Apply((m, o[0L]));
            MicrosoftQuantumIntrinsicX.Adjoint.Controlled.Apply((m, o[0L]));
            return Microsoft.Quantum.Simulation.Core.QVoid.Instance;
        };

        /// <summary>
        /// Fetches the gate properties. Until this runs they are null, and any body would throw as
        /// soon as it reaches one of them.
        /// </summary>
        public override void Init() {
            MicrosoftQuantumIntrinsicX = this.Factory.Get<Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit>>(typeof(Microsoft.Quantum.Intrinsic.X));
            MicrosoftQuantumIntrinsicH = this.Factory.Get<Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit>>(typeof(Microsoft.Quantum.Intrinsic.H));
            MicrosoftQuantumIntrinsicCNOT = this.Factory.Get<Microsoft.Quantum.Simulation.Core.IUnitary<(Microsoft.Quantum.Simulation.Core.Qubit, Microsoft.Quantum.Simulation.Core.Qubit)>>(typeof(Microsoft.Quantum.Intrinsic.CNOT));
        }

        /// <summary>
        /// The qubit array itself serves as the call's input data, and the empty result is returned
        /// as its output data.
        /// </summary>
        public override Microsoft.Quantum.Simulation.Core.IApplyData __dataIn(Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit> data) => data;

        public override Microsoft.Quantum.Simulation.Core.IApplyData __dataOut(Microsoft.Quantum.Simulation.Core.QVoid data) => data;

        /// <summary>
        /// Returns a task that completes once the factory has applied the operation to qs; its
        /// result carries no value.
        /// </summary>
        public static System.Threading.Tasks.Task<Microsoft.Quantum.Simulation.Core.QVoid> Run(Microsoft.Quantum.Simulation.Core.IOperationFactory __m__, Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit> qs) {
            return __m__.Run<Solution.makeBell, Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit>, Microsoft.Quantum.Simulation.Core.QVoid>(qs);
        }
    }
}
