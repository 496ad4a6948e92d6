using System.Threading.Tasks;
using Microsoft.Quantum.Intrinsic;
using Microsoft.Quantum.Simulation.Core;

// Single qubit play
//
// This sample introduces the qubits and shows how unitary gates can change state of qubits.
namespace LANTAVIA.Quantum
{
    /// <summary>
    /// Puts n qubits through X then H and measures each, so the zero and one counts should each
    /// come out near half of n.
    /// </summary>
    public class QubitPlay : Operation<QVoid, QVoid>, ICallable, IApplyData
    {
        public QubitPlay(IOperationFactory m) : base(m)
        {
        }

        string ICallable.Name => "QubitPlay";

        string ICallable.FullName => "LANTAVIA.Quantum.QubitPlay";

        protected Allocate Allocate { get; set; }

        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicH { get; set; }

        protected ICallable<Qubit, Result> MicrosoftQuantumIntrinsicM { get; set; }

        protected ICallable<string, QVoid> MicrosoftQuantumIntrinsicMessage { get; set; }

        protected Release Release { get; set; }

        protected ICallable<IQArray<Qubit>, QVoid> MicrosoftQuantumIntrinsicResetAll { get; set; }

        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicX { get; set; }

        public override System.Func<QVoid, QVoid> Body => (QVoid __in__) =>
        {
            // numberOne holds only the count of ones; zeroes are derived at the end as n minus
            // numberOne, e.g. 10 minus 4 gives 6.
            long numberOne = 0L;
            long n = 10L;

            // We want a bunch, so we can count zeroes and ones.
            // Let's allocate an array of qubits to store them in.
            IQArray<Qubit> qs = Allocate.Apply(n);

            // Now we'll line the qubits up in a for loop and operate
            // on each of them in turn.
            foreach (long i in new Microsoft.Quantum.Simulation.Core.QRange(1L, n))
            {
                MicrosoftQuantumIntrinsicX.Apply(qs[i - 1L]);
                MicrosoftQuantumIntrinsicH.Apply(qs[i - 1L]);
                // X turns the fresh zero state into one, and H then gives an even superposition,
                // so each measurement is a fair coin.
                if (MicrosoftQuantumIntrinsicM.Apply(qs[i - 1L]) != Result.Zero)
                {
                    numberOne++;
                }
            }
            // Qubits must be back in the zero state before release; measurement alone leaves them
            // in whatever state was observed.
            MicrosoftQuantumIntrinsicResetAll.Apply(qs);
            Release.Apply(qs);

            // Range is inclusive of both ends, so the loop measures exactly n qubits and the two
            // printed counts always sum to n.
            MicrosoftQuantumIntrinsicMessage.Apply($"There were {n - numberOne} zeroes and {numberOne} ones");
            return QVoid.Instance;
        };

        public override void Init()
        {
            // Every gate and helper used by Body is resolved here; adding a gate to Body needs a
            // matching line in Init.
            Allocate = Factory.Get<Allocate>(typeof(Allocate));
            MicrosoftQuantumIntrinsicH = Factory.Get<IUnitary<Qubit>>(typeof(H));
            MicrosoftQuantumIntrinsicM = Factory.Get<ICallable<Qubit, Result>>(typeof(M));
            MicrosoftQuantumIntrinsicMessage = Factory.Get<ICallable<string, QVoid>>(typeof(Message));
            Release = Factory.Get<Release>(typeof(Release));
            MicrosoftQuantumIntrinsicResetAll = Factory.Get<ICallable<IQArray<Qubit>, QVoid>>(typeof(ResetAll));
            MicrosoftQuantumIntrinsicX = Factory.Get<IUnitary<Qubit>>(typeof(X));
        }

        public override IApplyData __dataIn(QVoid data) => data;

        public override IApplyData __dataOut(QVoid data) => data;

        public static Task<QVoid> Run(IOperationFactory __m__)
        {
            return __m__.Run<QubitPlay, QVoid, QVoid>(QVoid.Instance);
        }
    }
}
