/*
 * Adds one, modulo 2 to the power of the register length, to a little-endian qubit register; the
 * adjoint forms subtract one and the controlled forms act only when every extra control qubit is
 * 1. Each form flips bit j+1 when bits 0..j are all set, working from the top bit down so each
 * test still sees the input's lower bits, then flips bit 0. Init fills the gate and range
 * callables every form uses, so it must run before any of them is applied.
 */
#pragma warning disable 1591

namespace Solution {
    [Microsoft.Quantum.Simulation.Core.SourceLocationAttribute("/home/ixmedex/Desktop/Q%23/Summer%202020%20Practice/B2/solution.qs", Microsoft.Quantum.Simulation.Core.OperationFunctor.Body, 7, 16)]
    [Microsoft.Quantum.Simulation.Core.SourceLocationAttribute("/home/ixmedex/Desktop/Q%23/Summer%202020%20Practice/B2/solution.qs", Microsoft.Quantum.Simulation.Core.OperationFunctor.Adjoint, 7, 16)]
    [Microsoft.Quantum.Simulation.Core.SourceLocationAttribute("/home/ixmedex/Desktop/Q%23/Summer%202020%20Practice/B2/solution.qs", Microsoft.Quantum.Simulation.Core.OperationFunctor.Controlled, 7, 16)]
    [Microsoft.Quantum.Simulation.Core.SourceLocationAttribute("/home/ixmedex/Desktop/Q%23/Summer%202020%20Practice/B2/solution.qs", Microsoft.Quantum.Simulation.Core.OperationFunctor.ControlledAdjoint, 7, 16)]
    public class Auxillary : Microsoft.Quantum.Simulation.Core.Unitary<Microsoft.Quantum.Arithmetic.LittleEndian>, Microsoft.Quantum.Simulation.Core.ICallable {
        public Auxillary(Microsoft.Quantum.Simulation.Core.IOperationFactory m) : base(m)
        {
        }

        string Microsoft.Quantum.Simulation.Core.ICallable.Name => "Auxillary";
        string Microsoft.Quantum.Simulation.Core.ICallable.FullName => "Solution.Auxillary";
        protected Microsoft.Quantum.Simulation.Core.ICallable Length { get; set; }

        /// <summary>
        /// Single-qubit X; its Controlled form gives the multi-controlled flips of the carry chain.
        /// </summary>
        protected Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit> MicrosoftQuantumIntrinsicX { get; set; }

        /// <summary>
        /// Reverses a QRange; only the adjoint forms use it, to replay the loop backwards.
        /// </summary>
        protected Microsoft.Quantum.Simulation.Core.ICallable<Microsoft.Quantum.Simulation.Core.QRange, Microsoft.Quantum.Simulation.Core.QRange> RangeReverse { get; set; }

        /// <summary>
        /// For n=3 holding 3 (q0=1, q1=1, q2=0): q0 and q1 are set so q2 flips to 1; q0 is set so
        /// q1 flips to 0; then q0 flips to 0, leaving 4. An all-ones register wraps to 0.
        /// </summary>
        public override System.Func<Microsoft.Quantum.Arithmetic.LittleEndian, Microsoft.Quantum.Simulation.Core.QVoid> Body => (__in__) =>
        {
            var register = __in__;
            var __qs_array_0 = register.Data;
            long __qs_len_qsarr_0 = __qs_array_0.Length;
            // Inclusive range 0..n-2; for n=1 it is empty and only the final flip of bit 0 runs.
            foreach (var i in new Microsoft.Quantum.Simulation.Core.QRange(0, __qs_len_qsarr_0 - 2))
            {
                // Turns ascending i into descending j, from n-2 to 0, so higher bits change before
                // the lower bits they test.
                var j = ((__qs_len_qsarr_0 - 2L) - i);
                // Flips bit j+1 only when bits 0 through j are all 1, which is when the carry
                // reaches it.
                MicrosoftQuantumIntrinsicX.Controlled.Apply((((__qs_array_0)?.Slice(new Microsoft.Quantum.Simulation.Core.QRange(0L, j))), __qs_array_0[j + 1L]));
            }

            MicrosoftQuantumIntrinsicX.Apply(__qs_array_0[0L]);
            return Microsoft.Quantum.Simulation.Core.QVoid.Instance;
        }

        ;
        /// <summary>
        /// Runs the body's gates in reverse order; X is its own inverse, so this undoes the
        /// increment.
        /// </summary>
        public override System.Func<Microsoft.Quantum.Arithmetic.LittleEndian, Microsoft.Quantum.Simulation.Core.QVoid> AdjointBody => (__in__) =>
        {
            var register = __in__;
            var __qs_array_0 = register.Data;
            long __qs_len_qsarr_0 = __qs_array_0.Length;
            MicrosoftQuantumIntrinsicX.Adjoint.Apply(__qs_array_0[0L]);
            // Reversed, j rises from 0 to n-2. For 4 (q0=0, q1=0, q2=1): q0 becomes 1; at j=0, q0
            // is set so q1 becomes 1; at j=1, q0 and q1 are set so q2 becomes 0, giving 3.
            foreach (var i in RangeReverse.Apply(new Microsoft.Quantum.Simulation.Core.QRange(0, __qs_len_qsarr_0 - 2)))
            {
                var j = ((__qs_len_qsarr_0 - 2L) - i);
                MicrosoftQuantumIntrinsicX.Controlled.Adjoint.Apply((((__qs_array_0)?.Slice(new Microsoft.Quantum.Simulation.Core.QRange(0L, j))), __qs_array_0[j + 1L]));
            }

            return Microsoft.Quantum.Simulation.Core.QVoid.Instance;
        }

        ;
        /// <summary>
        /// Same sequence as Body, with the caller's qubits added as controls on every gate.
        /// </summary>
        public override System.Func<(Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit>, Microsoft.Quantum.Arithmetic.LittleEndian), Microsoft.Quantum.Simulation.Core.QVoid> ControlledBody => (__in__) =>
        {
            var (__qs_control_ctls, register) = __in__;
            var __qs_array_0 = register.Data;
            long __qs_len_qsarr_0 = __qs_array_0.Length;
            foreach (var i in new Microsoft.Quantum.Simulation.Core.QRange(0, __qs_len_qsarr_0 - 2))
            {
                var j = ((__qs_len_qsarr_0 - 2L) - i);
                // The controls for this flip are the caller's qubits plus bits 0..j.
                MicrosoftQuantumIntrinsicX.Controlled.Controlled.Apply((__qs_control_ctls, (((__qs_array_0)?.Slice(new Microsoft.Quantum.Simulation.Core.QRange(0L, j))), __qs_array_0[j + 1L])));
            }

            MicrosoftQuantumIntrinsicX.Controlled.Apply((__qs_control_ctls, __qs_array_0[0L]));
            return Microsoft.Quantum.Simulation.Core.QVoid.Instance;
        }

        ;
        /// <summary>
        /// Reverse of ControlledBody: the decrement, under the caller's controls.
        /// </summary>
        public override System.Func<(Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit>, Microsoft.Quantum.Arithmetic.LittleEndian), Microsoft.Quantum.Simulation.Core.QVoid> ControlledAdjointBody => (__in__) =>
        {
            var (__qs_control_ctls, register) = __in__;
            var __qs_array_0 = register.Data;
            long __qs_len_qsarr_0 = __qs_array_0.Length;
            MicrosoftQuantumIntrinsicX.Adjoint.Controlled.Apply((__qs_control_ctls, __qs_array_0[0L]));
            foreach (var i in RangeReverse.Apply(new Microsoft.Quantum.Simulation.Core.QRange(0, __qs_len_qsarr_0 - 2)))
            {
                var j = ((__qs_len_qsarr_0 - 2L) - i);
                MicrosoftQuantumIntrinsicX.Controlled.Adjoint.Controlled.Apply((__qs_control_ctls, (((__qs_array_0)?.Slice(new Microsoft.Quantum.Simulation.Core.QRange(0L, j))), __qs_array_0[j + 1L])));
            }

            return Microsoft.Quantum.Simulation.Core.QVoid.Instance;
        }

        ;
        /// <summary>
        /// The bodies dereference these properties, so they must be resolved from the factory
        /// before any Apply.
        /// </summary>
        public override void Init()
        {
            this.Length = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable>(typeof(Microsoft.Quantum.Core.Length<>));
            this.MicrosoftQuantumIntrinsicX = this.Factory.Get<Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit>>(typeof(Microsoft.Quantum.Intrinsic.X));
            this.RangeReverse = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable<Microsoft.Quantum.Simulation.Core.QRange, Microsoft.Quantum.Simulation.Core.QRange>>(typeof(Microsoft.Quantum.Core.RangeReverse));
        }

        /// <summary>
        /// The input register and the empty result are passed through unchanged as the apply data.
        /// </summary>
        public override Microsoft.Quantum.Simulation.Core.IApplyData __dataIn(Microsoft.Quantum.Arithmetic.LittleEndian data) => data;
        public override Microsoft.Quantum.Simulation.Core.IApplyData __dataOut(Microsoft.Quantum.Simulation.Core.QVoid data) => data;
        /// <summary>
        /// Runs the operation once on the register through the given factory and returns its task.
        /// </summary>
        public static System.Threading.Tasks.Task<Microsoft.Quantum.Simulation.Core.QVoid> Run(global::Microsoft.Quantum.Simulation.Core.IOperationFactory __m__, Microsoft.Quantum.Arithmetic.LittleEndian register)
        {
            return __m__.Run<Auxillary, Microsoft.Quantum.Arithmetic.LittleEndian, Microsoft.Quantum.Simulation.Core.QVoid>(register);
        }
    }
}
#pragma warning restore 1591
