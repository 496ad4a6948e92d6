// Stand-in for the quantum machine-learning library (Microsoft.Quantum.MachineLearning), which no
// package registry serves here: only the types and the one operation that the classification kata
// uses. It reads the probability of One on qubit 0 exactly from the simulator's state, so the
// tolerance and measurement count that ValidateSequentialClassifier takes go unused.
using System;
using System.Linq;
using Microsoft.Quantum.Simulation.Core;
using Microsoft.Quantum.Simulation.Simulators;

namespace Microsoft.Quantum.MachineLearning
{
    public class LabeledSample : QTuple<(IQArray<double>, long)>
    {
        public LabeledSample((IQArray<double>, long) data) : base(data) { }
        public IQArray<double> Features => Data.Item1;
        public long Label => Data.Item2;
    }

    /// <summary>A rotation about Axis by the parameter at ParameterIndex, on the target qubit, controlled by the control qubits.</summary>
    public class ControlledRotation : QTuple<(long, IQArray<long>, Pauli, long)>
    {
        public ControlledRotation((long, IQArray<long>, Pauli, long) data) : base(data) { }
        public long TargetIndex => Data.Item1;
        public IQArray<long> ControlIndices => Data.Item2;
        public Pauli Axis => Data.Item3;
        public long ParameterIndex => Data.Item4;
    }

    public class SequentialModel : QTuple<(IQArray<ControlledRotation>, IQArray<double>, double)>
    {
        public SequentialModel((IQArray<ControlledRotation>, IQArray<double>, double) data) : base(data) { }
        public IQArray<ControlledRotation> Structure => Data.Item1;
        public IQArray<double> Parameters => Data.Item2;
        public double Bias => Data.Item3;
    }

    /// <summary>The ranges of sample indices that a validation visits.</summary>
    public class SamplingSchedule : QTuple<IQArray<QRange>>
    {
        public SamplingSchedule(IQArray<QRange> data) : base(data) { }
    }

    public class ValidationResults : QTuple<long>
    {
        public ValidationResults(long data) : base(data) { }
        public long NMisclassifications => Data;
    }

    /// <summary>
    /// Counts the scheduled samples whose inferred label differs from their own: the features,
    /// normalised and zero-padded to a power of two, become the amplitudes of fresh qubits, the
    /// model's rotations act on them, and the label is 1 when P(One on qubit 0) + bias > 0.5.
    /// </summary>
    public class ValidateSequentialClassifier : Operation<(SequentialModel, IQArray<LabeledSample>, double, long, SamplingSchedule), ValidationResults>
    {
        public ValidateSequentialClassifier(IOperationFactory m) : base(m) { }
        protected Microsoft.Quantum.Intrinsic.Allocate Allocate { get; set; }
        protected Microsoft.Quantum.Intrinsic.Release Release { get; set; }
        protected IUnitary<(Pauli, double, Qubit)> R { get; set; }
        protected ICallable<IQArray<Qubit>, QVoid> ResetAll { get; set; }

        public override Func<(SequentialModel, IQArray<LabeledSample>, double, long, SamplingSchedule), ValidationResults> Body => args =>
        {
            var (model, samples, _, _, schedule) = args;
            var simulator = (QuantumSimulator)Factory;
            var misclassified = 0L;
            foreach (var index in schedule.Data.SelectMany(range => range))
            {
                var sample = samples[index];
                var width = Enumerable.Range(0, 63).First(n => 1L << n >= sample.Features.Length);
                var norm = System.Math.Sqrt(sample.Features.Sum(x => x * x));
                var qubits = Allocate.Apply(width);
                simulator.SetAmplitudes(qubits, sample.Features.Select(x => x / norm).ToList());
                foreach (var rotation in model.Structure)
                {
                    var controls = new QArray<Qubit>(rotation.ControlIndices.Select(i => qubits[i]));
                    R.Controlled.Apply((controls, (rotation.Axis, model.Parameters[rotation.ParameterIndex], qubits[rotation.TargetIndex])));
                }
                var label = simulator.Probability(qubits[0]) + model.Bias > 0.5 ? 1L : 0L;
                if (label != sample.Label) misclassified++;
                ResetAll.Apply(qubits);
                Release.Apply(qubits);
            }
            return new ValidationResults(misclassified);
        };

        public override void Init()
        {
            Allocate = Factory.Get<Microsoft.Quantum.Intrinsic.Allocate>(typeof(Microsoft.Quantum.Intrinsic.Allocate));
            Release = Factory.Get<Microsoft.Quantum.Intrinsic.Release>(typeof(Microsoft.Quantum.Intrinsic.Release));
            R = Factory.Get<IUnitary<(Pauli, double, Qubit)>>(typeof(Microsoft.Quantum.Intrinsic.R));
            ResetAll = Factory.Get<ICallable<IQArray<Qubit>, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.ResetAll));
        }
    }
}
