/*
 * Runs 1000 trials that put two fresh qubits through H on the first and then CNOT into the second,
 * measures both, and counts how often each reads Zero and how often the two results match. It then
 * reports the three counts through Message. Init gets every gate and the allocate and release
 * callables from the factory, and Body calls them through those properties, so Init must run
 * before Body. Each trial resets its qubits before releasing them, so no state carries from one
 * trial to the next.
 */
using System.Threading.Tasks;
using Microsoft.Quantum.Intrinsic;
using Microsoft.Quantum.Simulation.Core;

namespace LANTAVIA.Quantum
{
    public class Entangle : Operation<QVoid, QVoid>, ICallable, IApplyData
    {
        public Entangle(IOperationFactory m) : base(m)
        {
        }

        string ICallable.Name => "Entangle";

        string ICallable.FullName => "LANTAVIA.Quantum.Entangle";

        protected Allocate Allocate { get; set; }

        protected IUnitary<(Qubit, Qubit)> MicrosoftQuantumIntrinsicCNOT { get; set; }

        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicH { get; set; }

        protected ICallable<Qubit, Result> MicrosoftQuantumIntrinsicM { get; set; }

        protected ICallable<string, QVoid> MicrosoftQuantumIntrinsicMessage { get; set; }

        protected Release Release { get; set; }

        protected ICallable<IQArray<Qubit>, QVoid> MicrosoftQuantumIntrinsicResetAll { get; set; }

        public override System.Func<QVoid, QVoid> Body => (QVoid __in__) =>
        {
            long n = 1000L;
            long q0Zeroes = 0L;
            long q1Zeroes = 0L;
            long agreed = 0L;
            // QRange(1, n) includes both ends, so the loop runs exactly n times with i from 1 to
            // 1000; i itself is never read.
            foreach (long i in new Microsoft.Quantum.Simulation.Core.QRange(1L, n))
            {
                IQArray<Qubit> qs = Allocate.Apply(2L);
                // H gives qs[0] an even chance of reading Zero or One, so q0Zeroes should land
                // near 500 for n of 1000.
                MicrosoftQuantumIntrinsicH.Apply(qs[0L]);
                // CNOT ties qs[1] to qs[0], so q1Zeroes also lands near 500, but its value follows
                // qs[0] trial by trial rather than at random.
                MicrosoftQuantumIntrinsicCNOT.Apply((qs[0L], qs[1L]));
                // Measuring qs[0] first collapses the pair, which fixes the result the measurement
                // of qs[1] will give.
                Result q0 = MicrosoftQuantumIntrinsicM.Apply(qs[0L]);
                Result q1 = MicrosoftQuantumIntrinsicM.Apply(qs[1L]);
                if (q0 == Result.Zero)
                {
                    q0Zeroes++;
                }
                if (q1 == Result.Zero)
                {
                    q1Zeroes++;
                }
                // agreed counts every trial where the results match, whether both are zero or both
                // are one; with n of 1000 it should reach 1000.
                if (q0 == q1)
                {
                    agreed++;
                }
                // Qubits must be back in the zero state before Release, and ResetAll does this
                // whatever the measurements returned.
                MicrosoftQuantumIntrinsicResetAll.Apply(qs);
                Release.Apply(qs);
            }
            // All three counts are in the range 0 to n; n minus q0Zeroes gives how often qs[0]
            // read One.
            MicrosoftQuantumIntrinsicMessage.Apply($"q0 was zero {q0Zeroes} times, q1 was zero {q1Zeroes} times, and they agreed {agreed} times.");
            return QVoid.Instance;
        };

        public override void Init()
        {
            // Each callable is looked up by the type of its intrinsic, and the factory decides
            // which implementation serves it.
            Allocate = Factory.Get<Allocate>(typeof(Allocate));
            MicrosoftQuantumIntrinsicCNOT = Factory.Get<IUnitary<(Qubit, Qubit)>>(typeof(CNOT));
            MicrosoftQuantumIntrinsicH = Factory.Get<IUnitary<Qubit>>(typeof(H));
            MicrosoftQuantumIntrinsicM = Factory.Get<ICallable<Qubit, Result>>(typeof(M));
            MicrosoftQuantumIntrinsicMessage = Factory.Get<ICallable<string, QVoid>>(typeof(Message));
            Release = Factory.Get<Release>(typeof(Release));
            MicrosoftQuantumIntrinsicResetAll = Factory.Get<ICallable<IQArray<Qubit>, QVoid>>(typeof(ResetAll));
        }

        public override IApplyData __dataIn(QVoid data) => data;

        public override IApplyData __dataOut(QVoid data) => data;

        public static Task<QVoid> Run(IOperationFactory __m__)
        {
            // Runs Body on the given factory with no input; the task completes when the trials and
            // the message are done.
            return __m__.Run<Entangle, QVoid, QVoid>(QVoid.Instance);
        }
    }
}
