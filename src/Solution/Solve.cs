/*
 * Each of the four bodies follows one compute, use, uncompute frame. It allocates two ancillas and
 * runs AddBitsMod3 from the register into them. It then applies an X to the target controlled on
 * both ancillas being 0, runs AddBitsMod3.Adjoint and releases the ancillas. The bodies differ
 * only in the functor applied to the middle step. Init fetches all helpers from the factory.
 */
#pragma warning disable 1591

namespace Solution {
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.Quantum.Simulation.Core;
    using Microsoft.Quantum.Intrinsic;
    using Microsoft.Quantum.Canon;
    /// <summary>Flips target when the register, read little-endian, holds a number divisible by 3.</summary>
    public class Solve : Unitary<(IQArray<Qubit>,Qubit)>, ICallable, IApplyData {
        public Solve(IOperationFactory m) : base (m) {
        }
        String ICallable.Name => "Solve";
        String ICallable.FullName => "Solution.Solve";
        protected Allocate Allocate { get; set; }
        protected Release Release { get; set; }
        protected IUnitary<(IQArray<Qubit>,IQArray<Qubit>)> AddBitsMod3 { get; set; }
        protected ICallable MicrosoftQuantumCanonControlledOnBitString { get; set; }
        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicX { get; set; }
        public override Func<(IQArray<Qubit>,Qubit), QVoid> Body => (__in) => {
            var (register,target) = __in;
            var ancillas = Allocate.Apply(2L);
            bool release = true;
            try {
                AddBitsMod3.Apply((register, ancillas));
                // The bit string [false, false] makes the X fire only when both ancillas are 0:
                // ancillas 00 flip the target, while 01, 10 and 11 leave it.
                MicrosoftQuantumCanonControlledOnBitString.Apply<IUnitary>((new QArray<bool>(new bool[]{false, false}), MicrosoftQuantumIntrinsicX)).Apply((ancillas, target));
                // The flip only reads the ancillas as controls, so this adjoint returns them to
                // the |0⟩ they were allocated in. Without it they would still be entangled with
                // the register at release.
                AddBitsMod3.Adjoint.Apply((register, ancillas));
            } catch {
                // On an exception the flag is cleared, so finally skips Release and the exception
                // propagates unchanged.
                release = false;
                throw;
            } finally {
                if (release) {
                    Release.Apply(ancillas);
                }
            } return QVoid.Instance;

        };
        public override Func<(IQArray<Qubit>,Qubit), QVoid> AdjointBody => (__in) => {
            var (register,target) = __in;
            var ancillas = Allocate.Apply(2L);
            bool release = true;
            try {
                AddBitsMod3.Apply((register, ancillas));
                // The flip is its own inverse, so the adjoint keeps the same frame and inverts
                // only the middle step.
                MicrosoftQuantumCanonControlledOnBitString.Apply<IUnitary>((new QArray<bool>(new bool[]{false, false}), MicrosoftQuantumIntrinsicX)).Adjoint.Apply((ancillas, target));
                AddBitsMod3.Adjoint.Apply((register, ancillas));
            } catch {
                release = false;
                throw;
            } finally {
                if (release) {
                    Release.Apply(ancillas);
                }
            } return QVoid.Instance;

        };
        public override Func<(IQArray<Qubit>,(IQArray<Qubit>,Qubit)), QVoid> ControlledBody => (__in) => {
            var (ctrls,(register,target)) = __in;
            var ancillas = Allocate.Apply(2L);
            bool release = true;
            try {
                AddBitsMod3.Apply((register, ancillas));
                // Only the middle step takes ctrls: the compute and uncompute cancel each other
                // whatever the controls hold, so controlling them too would change nothing.
                MicrosoftQuantumCanonControlledOnBitString.Apply<IUnitary>((new QArray<bool>(new bool[]{false, false}), MicrosoftQuantumIntrinsicX)).Controlled.Apply((ctrls, (ancillas, target)));
                AddBitsMod3.Adjoint.Apply((register, ancillas));
            } catch {
                release = false;
                throw;
            } finally {
                if (release) {
                    Release.Apply(ancillas);
                }
            } return QVoid.Instance;

        };
        public override Func<(IQArray<Qubit>,(IQArray<Qubit>,Qubit)), QVoid> ControlledAdjointBody => (__in) => {
            var (ctrls,(register,target)) = __in;
            var ancillas = Allocate.Apply(2L);
            bool release = true;
            try {
                AddBitsMod3.Apply((register, ancillas));
                MicrosoftQuantumCanonControlledOnBitString.Apply<IUnitary>((new QArray<bool>(new bool[]{false, false}), MicrosoftQuantumIntrinsicX)).Adjoint.Controlled.Apply((ctrls, (ancillas, target)));
                AddBitsMod3.Adjoint.Apply((register, ancillas));
            } catch {
                release = false;
                throw;
            } finally {
                if (release) {
                    Release.Apply(ancillas);
                }
            } return QVoid.Instance;

        };
        public override void Init() {
            Allocate = this.Factory.Get<Allocate>(typeof(global::Microsoft.Quantum.Intrinsic.Allocate));
            Release = this.Factory.Get<Release>(typeof(global::Microsoft.Quantum.Intrinsic.Release));
            AddBitsMod3 = this.Factory.Get<IUnitary<(IQArray<Qubit>,IQArray<Qubit>)>>(typeof(global::Solution.AddBitsMod3));
            MicrosoftQuantumCanonControlledOnBitString = this.Factory.Get<ICallable>(typeof(global::Microsoft.Quantum.Canon.ControlledOnBitString<>));
            MicrosoftQuantumIntrinsicX = this.Factory.Get<IUnitary<Qubit>>(typeof(global::Microsoft.Quantum.Intrinsic.X));
        }
        public override IApplyData __dataIn((IQArray<Qubit>,Qubit) data) => new In(data);
        public override IApplyData __dataOut(QVoid data) => data;
        public static Task<QVoid> Run(IOperationFactory __m__, IQArray<Qubit> register, Qubit target) {
            return __m__.Run<Solve, (IQArray<Qubit>,Qubit), QVoid>((register, target));
        }
        public class In : QTuple<(IQArray<Qubit>,Qubit)>, IApplyData {
            public In((IQArray<Qubit>,Qubit) data) : base (data) {}
            /// <summary>
            /// Reports the register's qubits followed by the target.
            /// </summary>
            IEnumerable<Qubit> IApplyData.Qubits => Qubit.Concat(new []{((IApplyData)(Data.Item1))?.Qubits, ((IApplyData)(Data.Item2))?.Qubits});
        }
    }
}
