/*
 * Two predicates that measure one qubit in the Pauli X basis and turn the result into a bool.
 * IsPlus returns true on Zero, the result for the plus state. IsMinus returns true on One, the
 * result for the minus state. For a qubit in neither state, the answer is random. The measurement
 * leaves the qubit in the state it reported, so a second call on the same qubit tests that state,
 * not the original one.
 */
using System.Threading.Tasks;
using Microsoft.Quantum.Intrinsic;
using Microsoft.Quantum.Simulation.Core;

namespace Microsoft.Quantum.Samples
{
    public class IsPlus : Operation<Qubit, bool>, ICallable, IApplyData
    {
        public IsPlus(IOperationFactory m) : base(m)
        {
        }

        string ICallable.Name => "IsPlus";

        string ICallable.FullName => "Microsoft.Quantum.Samples.IsPlus";

        protected ICallable<(IQArray<Pauli>, IQArray<Qubit>), Result> MicrosoftQuantumIntrinsicMeasure { get; set; }

        public override System.Func<Qubit, bool> Body => (Qubit q) =>
        {
            // The basis array and the qubit array each hold one element, so Measure makes a
            // single-qubit X measurement; the two arrays must be the same length.
            IQArray<Pauli> bases = new QArray<Pauli>(new[] { Pauli.PauliX });
            IQArray<Qubit> qubits = new QArray<Qubit>(new[] { q });
            return MicrosoftQuantumIntrinsicMeasure.Apply((bases, qubits)) == Result.Zero;
        };

        public override void Init()
        {
            MicrosoftQuantumIntrinsicMeasure = Factory.Get<ICallable<(IQArray<Pauli>, IQArray<Qubit>), Result>>(typeof(Measure));
        }

        public override IApplyData __dataIn(Qubit data) => data;

        /// <summary>
        /// The bool result is wrapped in a one-element QTuple so it can serve as apply data.
        /// </summary>
        public override IApplyData __dataOut(bool data) => new QTuple<bool>(data);

        public static Task<bool> Run(IOperationFactory __m__, Qubit q)
        {
            return __m__.Run<IsPlus, Qubit, bool>(q);
        }
    }

    public class IsMinus : Operation<Qubit, bool>, ICallable, IApplyData
    {
        public IsMinus(IOperationFactory m) : base(m)
        {
        }

        string ICallable.Name => "IsMinus";

        string ICallable.FullName => "Microsoft.Quantum.Samples.IsMinus";

        protected ICallable<(IQArray<Pauli>, IQArray<Qubit>), Result> MicrosoftQuantumIntrinsicMeasure { get; set; }

        public override System.Func<Qubit, bool> Body => (Qubit q) =>
        {
            IQArray<Pauli> bases = new QArray<Pauli>(new[] { Pauli.PauliX });
            IQArray<Qubit> qubits = new QArray<Qubit>(new[] { q });
            // Same measurement as IsPlus with the opposite test, so on the same collapsed qubit
            // the two give opposite answers.
            return MicrosoftQuantumIntrinsicMeasure.Apply((bases, qubits)) == Result.One;
        };

        public override void Init()
        {
            MicrosoftQuantumIntrinsicMeasure = Factory.Get<ICallable<(IQArray<Pauli>, IQArray<Qubit>), Result>>(typeof(Measure));
        }

        public override IApplyData __dataIn(Qubit data) => data;

        public override IApplyData __dataOut(bool data) => new QTuple<bool>(data);

        public static Task<bool> Run(IOperationFactory __m__, Qubit q)
        {
            return __m__.Run<IsMinus, Qubit, bool>(q);
        }
    }
}
