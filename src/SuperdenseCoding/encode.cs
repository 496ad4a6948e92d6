/*
 * An operation rather than a unitary, so it has only a Body. H and CNOT put alice and bob into
 * (|00⟩+|11⟩)/√2 when both start in |0⟩. X and Z on alice alone then pick one of four Bell states
 * from the two bits. Init fetches the four gates from the factory before Body runs.
 */
using System;
using System.Collections.Generic;
using Microsoft.Quantum.Simulation.Core;

#pragma warning disable 1591

namespace SuperdenseCoding {
    /// <summary>Entangles alice and bob, then encodes bit2 with X and bit1 with Z on alice, so decode returns (bit1, bit2).</summary>
    public class encode : Operation<(Qubit,Qubit,long,long), QVoid>, ICallable, IApplyData
    {
        public encode(IOperationFactory m) : base(m)
        {
        }

        String ICallable.Name => "encode";

        String ICallable.FullName => "SuperdenseCoding.encode";

        public static OperationInfo<(Qubit,Qubit,long,long), QVoid> Info => new OperationInfo<(Qubit,Qubit,long,long), QVoid>(typeof(encode));

        protected Microsoft.Quantum.Simulation.Core.IUnitary<(Qubit,Qubit)> MicrosoftQuantumIntrinsicCNOT { get; set; }

        protected Microsoft.Quantum.Simulation.Core.IUnitary<Qubit> MicrosoftQuantumIntrinsicH { get; set; }

        protected Microsoft.Quantum.Simulation.Core.IUnitary<Qubit> MicrosoftQuantumIntrinsicX { get; set; }

        protected Microsoft.Quantum.Simulation.Core.IUnitary<Qubit> MicrosoftQuantumIntrinsicZ { get; set; }

        public override Func<(Qubit,Qubit,long,long), QVoid> Body => (__in) => 
        {
            var (alice,bob,bit1,bit2) = __in;
            MicrosoftQuantumIntrinsicH.Apply(alice);
            // With alice as control, CNOT copies her basis value onto bob, which entangles them
            // after the H.
            MicrosoftQuantumIntrinsicCNOT.Apply(new ValueTuple<Qubit,Qubit>(alice, bob));
            // Only the value 1 applies a gate; 0 or any other value leaves it off. X goes first:
            // bit1 = 0, bit2 = 1 gives (|01⟩+|10⟩)/√2; bit1 = 1, bit2 = 0 gives (|00⟩−|11⟩)/√2;
            // both give (|01⟩−|10⟩)/√2, with alice as the first qubit.
            if (bit2 == 1L)
            {
                MicrosoftQuantumIntrinsicX.Apply(alice);
            }

            if (bit1 == 1L)
            {
                MicrosoftQuantumIntrinsicZ.Apply(alice);
            }

            return QVoid.Instance;
        }

        ;

        public override void Init()
        {
            this.MicrosoftQuantumIntrinsicCNOT = this.Factory.Get<Microsoft.Quantum.Simulation.Core.IUnitary<(Qubit,Qubit)>>(typeof(Microsoft.Quantum.Intrinsic.CNOT));
            this.MicrosoftQuantumIntrinsicH = this.Factory.Get<Microsoft.Quantum.Simulation.Core.IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.H));
            this.MicrosoftQuantumIntrinsicX = this.Factory.Get<Microsoft.Quantum.Simulation.Core.IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.X));
            this.MicrosoftQuantumIntrinsicZ = this.Factory.Get<Microsoft.Quantum.Simulation.Core.IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.Z));
        }

        public override IApplyData __dataIn((Qubit,Qubit,long,long) data) => new In(data);

        public override IApplyData __dataOut(QVoid data) => data;

        public static System.Threading.Tasks.Task<QVoid> Run(IOperationFactory __m__, Qubit alice, Qubit bob, long bit1, long bit2)
        {
            return __m__.Run<encode, (Qubit,Qubit,long,long), QVoid>(new ValueTuple<Qubit,Qubit,long,long>(alice, bob, bit1, bit2));
        }

        public class In : QTuple<(Qubit,Qubit,long,long)>, IApplyData
        {
            public In((Qubit,Qubit,long,long) data) : base(data)
            {
            }

            IEnumerable<Qubit> IApplyData.Qubits
            {
                get
                {
                    // Only the two qubits are reported; the bits carry none.
                    yield return this.Data.Item1;
                    yield return this.Data.Item2;
                }
            }
        }
    }
} // namespace SuperdenseCoding
#pragma warning restore 1591
