/*
 * Adds, mod 3, a weighted count of the set qubits in a query register to a three-state counter
 * held in the first two qubits of an ancilla register. The counter steps through the states
 * (qubit, result) = (0,0) → (1,0) → (0,1) → (0,0), one step per increment. Each query qubit drives
 * either one or two increments, depending on the parity of its loop index. The adjoint and
 * controlled-adjoint bodies undo the forward bodies by walking the indices backwards and reversing
 * the step order. Init must fill the callable properties before any body runs.
 */
#pragma warning disable 1591

namespace Solution {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.Quantum.Simulation.Core;
    using Microsoft.Quantum.Intrinsic;
    using Microsoft.Quantum.Canon;
    /// <summary>
    /// Quantum operation over (queryRegister, ancillaRegister) with body, adjoint, controlled and
    /// controlled-adjoint forms; each form is a lambda that the simulator runtime invokes.
    /// </summary>
    [SourceLocation("/home/ixmedex/Desktop/Q%23/Main%202020/B2/solution.qs", OperationFunctor.Body, 4, 26)]
    [SourceLocation("/home/ixmedex/Desktop/Q%23/Main%202020/B2/solution.qs", OperationFunctor.Adjoint, 4, 26)]
    [SourceLocation("/home/ixmedex/Desktop/Q%23/Main%202020/B2/solution.qs", OperationFunctor.Controlled, 4, 26)]
    [SourceLocation("/home/ixmedex/Desktop/Q%23/Main%202020/B2/solution.qs", OperationFunctor.ControlledAdjoint, 4, 26)]
    public class AddBitsMod3 : Unitary<(IQArray<Qubit>,IQArray<Qubit>)>, ICallable, IApplyData {
        public AddBitsMod3(IOperationFactory m) : base (m) {
        }
        String ICallable.Name {
            get {
                return "AddBitsMod3";
            }
        }
        String ICallable.FullName {
            get {
                return "Solution.AddBitsMod3";
            }
        }
        /// <summary>
        /// These properties are set only in Init. The bodies call through them, so a body run
        /// before Init would use unset references.
        /// </summary>
        protected ICallable Length {
            get;
            set;
        }
        protected ICallable MicrosoftQuantumCanonControlledOnBitString {
            get;
            set;
        }
        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicX {
            get;
            set;
        }
        protected ICallable<QRange,QRange> RangeReverse {
            get;
            set;
        }
        /// <summary>
        /// The ancilla register must hold at least two qubits; any further qubits are ignored.
        /// </summary>
        public override Func<(IQArray<Qubit>,IQArray<Qubit>), QVoid> Body => (__in) => {
            var (queryRegister,ancillaRegister) = __in;
            // With this pair the counter value is read as (0,0) = 0, (1,0) = 1 and (0,1) = 2. A
            // start in (1,1) is a fixed point of every step and stays (1,1).
            var qubit = ancillaRegister[0L];
            var result = ancillaRegister[1L];
            var N = queryRegister.Length;
            // index runs from 0 to N-1, so bitIndex runs from N-1 down to 0. For N = 0 the range
            // is empty and nothing is applied.
            foreach (var index in new QRange(0L, N - 1L))
            {
                var bitIndex = ((N - 1L) - index);
                // Together these two gates form one +1 step, active only while the query qubit is
                // 1. Example from (1,0): the first gate sees result=0 and flips qubit to give
                // (0,0). The second gate then sees qubit=0 and flips result to give (0,1), which
                // is 2.
                MicrosoftQuantumCanonControlledOnBitString.Apply<IUnitary>((new QArray<bool>(new bool[]{true, false}), MicrosoftQuantumIntrinsicX)).Apply((new QArray<Qubit>(new Qubit[]{queryRegister[bitIndex], result}), qubit));
                MicrosoftQuantumCanonControlledOnBitString.Apply<IUnitary>((new QArray<bool>(new bool[]{true, false}), MicrosoftQuantumIntrinsicX)).Apply((new QArray<Qubit>(new Qubit[]{queryRegister[bitIndex], qubit}), result));
                // On even indices the step is repeated, so the qubit at bitIndex adds 2 instead of
                // 1. Example with N=3 and all query qubits 1: the steps add +2, +1 and +2, for a
                // total of 5 mod 3 = 2, which ends in (0,1).
                if ((index % 2L == 0L))
                {
                    MicrosoftQuantumCanonControlledOnBitString.Apply<IUnitary>((new QArray<bool>(new bool[]{true, false}), MicrosoftQuantumIntrinsicX)).Apply((new QArray<Qubit>(new Qubit[]{queryRegister[bitIndex], result}), qubit));
                    MicrosoftQuantumCanonControlledOnBitString.Apply<IUnitary>((new QArray<bool>(new bool[]{true, false}), MicrosoftQuantumIntrinsicX)).Apply((new QArray<Qubit>(new Qubit[]{queryRegister[bitIndex], qubit}), result));
                }
            } return QVoid.Instance;

        };
        /// <summary>
        /// Each X-based gate is its own inverse. The inverse therefore comes only from applying the
        /// same gates in exactly reversed order.
        /// </summary>
        public override Func<(IQArray<Qubit>,IQArray<Qubit>), QVoid> AdjointBody => (__in) => {
            var (queryRegister,ancillaRegister) = __in;
            var qubit = ancillaRegister[0L];
            var result = ancillaRegister[1L];
            var N = queryRegister.Length;
            // Reversing the range undoes the last query qubit first, mirroring the forward loop.
            foreach (var index in RangeReverse.Apply(new QRange(0L, N - 1L)))
            {
                var bitIndex = ((N - 1L) - index);
                // Inside one iteration the repeated pair from the forward body came last, so it is
                // undone first, with its two gates swapped.
                if ((index % 2L == 0L))
                {
                    MicrosoftQuantumCanonControlledOnBitString.Apply<IUnitary>((new QArray<bool>(new bool[]{true, false}), MicrosoftQuantumIntrinsicX)).Adjoint.Apply((new QArray<Qubit>(new Qubit[]{queryRegister[bitIndex], qubit}), result));
                    MicrosoftQuantumCanonControlledOnBitString.Apply<IUnitary>((new QArray<bool>(new bool[]{true, false}), MicrosoftQuantumIntrinsicX)).Adjoint.Apply((new QArray<Qubit>(new Qubit[]{queryRegister[bitIndex], result}), qubit));
                }
                MicrosoftQuantumCanonControlledOnBitString.Apply<IUnitary>((new QArray<bool>(new bool[]{true, false}), MicrosoftQuantumIntrinsicX)).Adjoint.Apply((new QArray<Qubit>(new Qubit[]{queryRegister[bitIndex], qubit}), result));
                MicrosoftQuantumCanonControlledOnBitString.Apply<IUnitary>((new QArray<bool>(new bool[]{true, false}), MicrosoftQuantumIntrinsicX)).Adjoint.Apply((new QArray<Qubit>(new Qubit[]{queryRegister[bitIndex], result}), qubit));
            } return QVoid.Instance;

        };
        /// <summary>
        /// Same sequence as Body, but every gate is further conditioned on ctrls. If any control is
        /// 0, the counter is left unchanged.
        /// </summary>
        public override Func<(IQArray<Qubit>,(IQArray<Qubit>,IQArray<Qubit>)), QVoid> ControlledBody => (__in) => {
            var (ctrls,(queryRegister,ancillaRegister)) = __in;
            var qubit = ancillaRegister[0L];
            var result = ancillaRegister[1L];
            var N = queryRegister.Length;
            foreach (var index in new QRange(0L, N - 1L))
            {
                var bitIndex = ((N - 1L) - index);
                MicrosoftQuantumCanonControlledOnBitString.Apply<IUnitary>((new QArray<bool>(new bool[]{true, false}), MicrosoftQuantumIntrinsicX)).Controlled.Apply((ctrls, (new QArray<Qubit>(new Qubit[]{queryRegister[bitIndex], result}), qubit)));
                MicrosoftQuantumCanonControlledOnBitString.Apply<IUnitary>((new QArray<bool>(new bool[]{true, false}), MicrosoftQuantumIntrinsicX)).Controlled.Apply((ctrls, (new QArray<Qubit>(new Qubit[]{queryRegister[bitIndex], qubit}), result)));
                if ((index % 2L == 0L))
                {
                    MicrosoftQuantumCanonControlledOnBitString.Apply<IUnitary>((new QArray<bool>(new bool[]{true, false}), MicrosoftQuantumIntrinsicX)).Controlled.Apply((ctrls, (new QArray<Qubit>(new Qubit[]{queryRegister[bitIndex], result}), qubit)));
                    MicrosoftQuantumCanonControlledOnBitString.Apply<IUnitary>((new QArray<bool>(new bool[]{true, false}), MicrosoftQuantumIntrinsicX)).Controlled.Apply((ctrls, (new QArray<Qubit>(new Qubit[]{queryRegister[bitIndex], qubit}), result)));
                }
            } return QVoid.Instance;

        };
        /// <summary>
        /// Mirrors AdjointBody, with each adjoint gate also conditioned on ctrls.
        /// </summary>
        public override Func<(IQArray<Qubit>,(IQArray<Qubit>,IQArray<Qubit>)), QVoid> ControlledAdjointBody => (__in) => {
            var (ctrls,(queryRegister,ancillaRegister)) = __in;
            var qubit = ancillaRegister[0L];
            var result = ancillaRegister[1L];
            var N = queryRegister.Length;
            foreach (var index in RangeReverse.Apply(new QRange(0L, N - 1L)))
            {
                var bitIndex = ((N - 1L) - index);
                if ((index % 2L == 0L))
                {
                    MicrosoftQuantumCanonControlledOnBitString.Apply<IUnitary>((new QArray<bool>(new bool[]{true, false}), MicrosoftQuantumIntrinsicX)).Adjoint.Controlled.Apply((ctrls, (new QArray<Qubit>(new Qubit[]{queryRegister[bitIndex], qubit}), result)));
                    MicrosoftQuantumCanonControlledOnBitString.Apply<IUnitary>((new QArray<bool>(new bool[]{true, false}), MicrosoftQuantumIntrinsicX)).Adjoint.Controlled.Apply((ctrls, (new QArray<Qubit>(new Qubit[]{queryRegister[bitIndex], result}), qubit)));
                }
                MicrosoftQuantumCanonControlledOnBitString.Apply<IUnitary>((new QArray<bool>(new bool[]{true, false}), MicrosoftQuantumIntrinsicX)).Adjoint.Controlled.Apply((ctrls, (new QArray<Qubit>(new Qubit[]{queryRegister[bitIndex], qubit}), result)));
                MicrosoftQuantumCanonControlledOnBitString.Apply<IUnitary>((new QArray<bool>(new bool[]{true, false}), MicrosoftQuantumIntrinsicX)).Adjoint.Controlled.Apply((ctrls, (new QArray<Qubit>(new Qubit[]{queryRegister[bitIndex], result}), qubit)));
            } return QVoid.Instance;

        };
        /// <summary>
        /// Resolves each dependency through the factory, so a simulator can substitute its own
        /// implementations.
        /// </summary>
        public override void Init() {
            Length = this.Factory.Get<ICallable>(typeof(global::Microsoft.Quantum.Core.Length<>));
            MicrosoftQuantumCanonControlledOnBitString = this.Factory.Get<ICallable>(typeof(global::Microsoft.Quantum.Canon.ControlledOnBitString<>));
            MicrosoftQuantumIntrinsicX = this.Factory.Get<IUnitary<Qubit>>(typeof(global::Microsoft.Quantum.Intrinsic.X));
            RangeReverse = this.Factory.Get<ICallable<QRange,QRange>>(typeof(global::Microsoft.Quantum.Core.RangeReverse));
        }
        /// <summary>
        /// Wraps the input so that the runtime can enumerate every qubit the call touches.
        /// </summary>
        public override IApplyData __dataIn((IQArray<Qubit>,IQArray<Qubit>) data) => new In(data);
        public override IApplyData __dataOut(QVoid data) => data;
        /// <summary>
        /// Starts the operation on the given factory's runtime. The task completes when the body
        /// has finished.
        /// </summary>
        public static Task<QVoid> Run(IOperationFactory __m__, IQArray<Qubit> queryRegister, IQArray<Qubit> ancillaRegister) {
            return __m__.Run<AddBitsMod3, (IQArray<Qubit>,IQArray<Qubit>), QVoid>((queryRegister, ancillaRegister));
        }
        public class In : QTuple<(IQArray<Qubit>,IQArray<Qubit>)>, IApplyData {
            public In((IQArray<Qubit>,IQArray<Qubit>) data) : base (data) {}
            IEnumerable<Qubit> IApplyData.Qubits {
                get {
                    // The query register's qubits come first, then the ancilla register's. A
                    // register that does not expose IApplyData contributes null to the
                    // concatenation via the ?. operator.
                    return Qubit.Concat(new []{((IApplyData)(Data.Item1))?.Qubits, ((IApplyData)(Data.Item2))?.Qubits});
                }
            }
        }
    }
}
