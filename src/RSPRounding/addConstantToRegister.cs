/*
 * Pure phase rotations: one R1Frac per qubit and no entangling gates, so the four bodies differ
 * only in the functor applied and the loop direction. Init fetches R1Frac and RangeReverse, which
 * the bodies require.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Quantum.Simulation.Core;

namespace RSPRounding {
    /// <summary>Adds constant % modulus to a register held in the QFTNormal Fourier basis.</summary>
    public class addConstantToRegister : Unitary<(Int64,Int64,IQArray<Qubit>)>, ICallable, IApplyData {
        public addConstantToRegister(IOperationFactory m) : base(m) {
        }

        string ICallable.Name => "addConstantToRegister";
        string ICallable.FullName => "RSPRounding.addConstantToRegister";
        public static OperationInfo<(Int64,Int64,IQArray<Qubit>),QVoid> Info => new OperationInfo<(Int64,Int64,IQArray<Qubit>),QVoid>(typeof(addConstantToRegister));

        protected IUnitary<(Int64,Int64,Qubit)> MicrosoftQuantumIntrinsicR1Frac {get; set;}
        protected ICallable<QRange,QRange> RangeReverse {get; set;}

        public override Func<(Int64,Int64,IQArray<Qubit>),QVoid> Body => (__in__) => {
            var (constant,modulus,register) = __in__;
            var n = register.Length;
            foreach (var j in new QRange(0L, n - 1L))
            {
                // Qubit j turns by π·c/2^(n−1−j), with c = constant % modulus. After QFTNormal,
                // qubit j carries π·x/2^(n−1−j) for register value x, so the sum is the phase for
                // x + c mod 2^n. Example with n = 3, constant 10, modulus 8: c = 2, and qubits 0,
                // 1, 2 turn by π/2, π and 2π. A modulus of 0 throws DivideByZeroException. A
                // negative constant keeps its sign under C# %, so it subtracts.
                MicrosoftQuantumIntrinsicR1Frac.Apply((constant % modulus, n - 1L - j, register[j]));
            }

            return QVoid.Instance;
        };

        public override Func<(Int64,Int64,IQArray<Qubit>),QVoid> AdjointBody => (__in__) => {
            var (constant,modulus,register) = __in__;
            var n = register.Length;
            // The rotations are diagonal and commute, so the reversed order changes nothing; each
            // adjoint undoes its own phase.
            foreach (var j in RangeReverse.Apply(new QRange(0L, n - 1L)))
            {
                MicrosoftQuantumIntrinsicR1Frac.Adjoint.Apply((constant % modulus, n - 1L - j, register[j]));
            }

            return QVoid.Instance;
        };

        public override Func<(IQArray<Qubit>,(Int64,Int64,IQArray<Qubit>)),QVoid> ControlledBody => (__in__) => {
            var (__controls__,(constant,modulus,register)) = __in__;
            var n = register.Length;
            foreach (var j in new QRange(0L, n - 1L))
            {
                MicrosoftQuantumIntrinsicR1Frac.Controlled.Apply((__controls__, (constant % modulus, n - 1L - j, register[j])));
            }

            return QVoid.Instance;
        };

        public override Func<(IQArray<Qubit>,(Int64,Int64,IQArray<Qubit>)),QVoid> ControlledAdjointBody => (__in__) => {
            var (__controls__,(constant,modulus,register)) = __in__;
            var n = register.Length;
            foreach (var j in RangeReverse.Apply(new QRange(0L, n - 1L)))
            {
                MicrosoftQuantumIntrinsicR1Frac.Adjoint.Controlled.Apply((__controls__, (constant % modulus, n - 1L - j, register[j])));
            }

            return QVoid.Instance;
        };

        public class In : QTuple<(Int64,Int64,IQArray<Qubit>)>, IApplyData {
            public In((Int64,Int64,IQArray<Qubit>) data) : base(data) { }
            /// <summary>
            /// Only the register holds qubits; the constant and modulus contribute none.
            /// </summary>
            IEnumerable<Qubit> IApplyData.Qubits => ((IApplyData)Data.Item3)?.Qubits;
        }
        public override IApplyData __dataIn((Int64,Int64,IQArray<Qubit>) data) => new In(data);
        public override IApplyData __dataOut(QVoid data) => data;
        public static Task<QVoid> Run(IOperationFactory __m__, Int64 constant, Int64 modulus, IQArray<Qubit> register)
        {
            return __m__.Run<addConstantToRegister, (Int64,Int64,IQArray<Qubit>), QVoid>((constant, modulus, register));
        }

        public override void Init()
        {
            this.MicrosoftQuantumIntrinsicR1Frac = this.Factory.Get<IUnitary<(Int64,Int64,Qubit)>>(typeof(Microsoft.Quantum.Intrinsic.R1Frac));
            this.RangeReverse = this.Factory.Get<ICallable<QRange,QRange>>(typeof(Microsoft.Quantum.Core.RangeReverse));
        }
    }
}
