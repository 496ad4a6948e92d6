/*
 * The four bodies share one gate sequence: Body applies it, AdjointBody runs it backwards with
 * each gate inverted, and the controlled forms add the caller's controls to every gate. Init
 * fetches the gates from the factory, and the properties stay unset until it has run.
 * addConstantToRegister works on the phases this sequence leaves.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Quantum.Simulation.Core;

namespace RSPRounding {
    /// <summary>Fourier transform without the final swaps on a big-endian register (qubit 0 most significant).</summary>
    public class QFTNormal : Unitary<IQArray<Qubit>>, ICallable, IApplyData {
        public QFTNormal(IOperationFactory m) : base(m) {
        }

        string ICallable.Name => "QFTNormal";
        string ICallable.FullName => "RSPRounding.QFTNormal";
        public static OperationInfo<IQArray<Qubit>,QVoid> Info => new OperationInfo<IQArray<Qubit>,QVoid>(typeof(QFTNormal));

        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicH {get; set;}
        protected IUnitary<(long,long,Qubit)> MicrosoftQuantumIntrinsicR1Frac {get; set;}
        protected ICallable<QRange,QRange> RangeReverse {get; set;}

        public override Func<IQArray<Qubit>,QVoid> Body => (__in__) => {
            var qs = __in__;
            var n = qs.Length;
            // For each qubit i: H, then a rotation by π/2^(j−i) on qs[i] controlled by each later
            // qs[j]. With n = 3: H(q0), π/2 from q1, π/4 from q2, H(q1), π/2 from q2, H(q2). An
            // empty register runs no gates.
            foreach (var i in new QRange(0L, n - 1L))
            {
                MicrosoftQuantumIntrinsicH.Apply(qs[i]);
                foreach (var j in new QRange(i + 1L, n - 1L))
                {
                    // R1Frac(1, d) is a phase of π/2^d, so qubit 0, the most significant, ends
                    // with phase 2π·x/2^n for register value x.
                    MicrosoftQuantumIntrinsicR1Frac.Controlled.Apply((new QArray<Qubit>(qs[j]), (1L, j - i, qs[i])));
                }
            }

            return QVoid.Instance;
        };

        public override Func<IQArray<Qubit>,QVoid> AdjointBody => (__in__) => {
            var qs = __in__;
            var n = qs.Length;
            // RangeReverse walks both i and j downward, giving exactly the reverse gate order. H
            // comes after its qubit's rotations here because it came before them in Body and does
            // not commute with them.
            foreach (var i in RangeReverse.Apply(new QRange(0L, n - 1L)))
            {
                foreach (var j in RangeReverse.Apply(new QRange(i + 1L, n - 1L)))
                {
                    MicrosoftQuantumIntrinsicR1Frac.Controlled.Adjoint.Apply((new QArray<Qubit>(qs[j]), (1L, j - i, qs[i])));
                }
                MicrosoftQuantumIntrinsicH.Adjoint.Apply(qs[i]);
            }

            return QVoid.Instance;
        };

        public override Func<(IQArray<Qubit>,IQArray<Qubit>),QVoid> ControlledBody => (__in__) => {
            var (__controls__,qs) = __in__;
            var n = qs.Length;
            foreach (var i in new QRange(0L, n - 1L))
            {
                // Every gate gets the controls, H included; the rotation takes them on top of its
                // own control qs[j].
                MicrosoftQuantumIntrinsicH.Controlled.Apply((__controls__, qs[i]));
                foreach (var j in new QRange(i + 1L, n - 1L))
                {
                    MicrosoftQuantumIntrinsicR1Frac.Controlled.Controlled.Apply((__controls__, (new QArray<Qubit>(qs[j]), (1L, j - i, qs[i]))));
                }
            }

            return QVoid.Instance;
        };

        public override Func<(IQArray<Qubit>,IQArray<Qubit>),QVoid> ControlledAdjointBody => (__in__) => {
            var (__controls__,qs) = __in__;
            var n = qs.Length;
            foreach (var i in RangeReverse.Apply(new QRange(0L, n - 1L)))
            {
                foreach (var j in RangeReverse.Apply(new QRange(i + 1L, n - 1L)))
                {
                    MicrosoftQuantumIntrinsicR1Frac.Controlled.Adjoint.Controlled.Apply((__controls__, (new QArray<Qubit>(qs[j]), (1L, j - i, qs[i]))));
                }
                MicrosoftQuantumIntrinsicH.Adjoint.Controlled.Apply((__controls__, qs[i]));
            }

            return QVoid.Instance;
        };

        public override void Init()
        {
            this.MicrosoftQuantumIntrinsicH = this.Factory.Get<IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.H));
            this.MicrosoftQuantumIntrinsicR1Frac = this.Factory.Get<IUnitary<(long,long,Qubit)>>(typeof(Microsoft.Quantum.Intrinsic.R1Frac));
            this.RangeReverse = this.Factory.Get<ICallable<QRange,QRange>>(typeof(Microsoft.Quantum.Core.RangeReverse));
        }

        public override IApplyData __dataIn(IQArray<Qubit> data) => data;
        public override IApplyData __dataOut(QVoid data) => data;

        public static Task<QVoid> Run(IOperationFactory __m__, IQArray<Qubit> qs)
        {
            return __m__.Run<QFTNormal, IQArray<Qubit>, QVoid>(qs);
        }
    }
}
