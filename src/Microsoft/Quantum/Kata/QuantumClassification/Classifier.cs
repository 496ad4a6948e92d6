/*
 * Three functions built on one pattern: Body holds the logic, __dataIn and __dataOut pass values
 * through unchanged, and the static Run hands the input to a factory, which is how Driver invokes
 * them by name. Preprocessed reshapes feature vectors, ClassifierStructure returns a constant
 * rotation list, and DefaultSchedule derives one index range from the sample count. Init is empty
 * in each, and none reads state another sets, so they can run in any order.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Quantum.Simulation.Core;
using Microsoft.Quantum.MachineLearning;

namespace Microsoft.Quantum.Kata.QuantumClassification
{
    /// <summary>Appends a constant 1.0 to each vector, keeping the order and count of the vectors.</summary>
    public class Preprocessed : Function<IQArray<IQArray<double>>, IQArray<IQArray<double>>>, ICallable, IApplyData
    {
        public Preprocessed(IOperationFactory m) : base(m)
        {
        }

        string ICallable.Name => "Preprocessed";

        string ICallable.FullName => "Microsoft.Quantum.Kata.QuantumClassification.Preprocessed";

        public override Func<IQArray<IQArray<double>>, IQArray<IQArray<double>>> Body => (vectors) =>
        {
            // One slot per input vector, filled at the same index: [[0.2, 0.5]] gives [[0.2, 0.5,
            // 1.0]], and an empty input gives the empty range 0..-1 and an empty result.
            var result = QArray<IQArray<double>>.Create(vectors.Length);
            foreach (var i in new QRange(0L, vectors.Length - 1L))
            {
                // QArray Add concatenates, so each vector grows by exactly one element.
                result.Modify(i, QArray<double>.Add(vectors[i], new QArray<double>(1.0)));
            }
            return result;
        };

        public override void Init()
        {
        }

        public override IApplyData __dataIn(IQArray<IQArray<double>> data) => data;

        public override IApplyData __dataOut(IQArray<IQArray<double>> data) => data;

        public static Task<IQArray<IQArray<double>>> Run(IOperationFactory __m__, IQArray<IQArray<double>> data)
        {
            return __m__.Run<Preprocessed, IQArray<IQArray<double>>, IQArray<IQArray<double>>>(data);
        }
    }

    /// <summary>The fixed two-qubit classifier: PauliY rotations on qubit 0, qubit 1, 0 controlled by 1, 1 controlled by 0.</summary>
    public class ClassifierStructure : Function<QVoid, IQArray<ControlledRotation>>, ICallable, IApplyData
    {
        public ClassifierStructure(IOperationFactory m) : base(m)
        {
        }

        string ICallable.Name => "ClassifierStructure";

        string ICallable.FullName => "Microsoft.Quantum.Kata.QuantumClassification.ClassifierStructure";

        public override Func<QVoid, IQArray<ControlledRotation>> Body => (__in__) =>
        {
            // The last field runs 0 to 3, a distinct value per rotation; the third and fourth
            // entries name qubit 1 and qubit 0 in their second field.
            return new QArray<ControlledRotation>(
                new ControlledRotation((0L, new QArray<long>(), Pauli.PauliY, 0L)),
                new ControlledRotation((1L, new QArray<long>(), Pauli.PauliY, 1L)),
                new ControlledRotation((0L, new QArray<long>(1L), Pauli.PauliY, 2L)),
                new ControlledRotation((1L, new QArray<long>(0L), Pauli.PauliY, 3L)));
        };

        public override void Init()
        {
        }

        public override IApplyData __dataIn(QVoid data) => data;

        public override IApplyData __dataOut(IQArray<ControlledRotation> data) => data;

        public static Task<IQArray<ControlledRotation>> Run(IOperationFactory __m__)
        {
            return __m__.Run<ClassifierStructure, QVoid, IQArray<ControlledRotation>>(QVoid.Instance);
        }
    }

    /// <summary>A schedule with one range over every index of the vectors, 0 to Length-1.</summary>
    public class DefaultSchedule : Function<IQArray<IQArray<double>>, SamplingSchedule>, ICallable, IApplyData
    {
        public DefaultSchedule(IOperationFactory m) : base(m)
        {
        }

        string ICallable.Name => "DefaultSchedule";

        string ICallable.FullName => "Microsoft.Quantum.Kata.QuantumClassification.DefaultSchedule";

        public override Func<IQArray<IQArray<double>>, SamplingSchedule> Body => (samples) =>
        {
            // For 10 samples the range is 0..9; for none it is 0..-1, an empty range.
            return new SamplingSchedule(new QArray<QRange>(new QRange(0L, samples.Length - 1L)));
        };

        public override void Init()
        {
        }

        public override IApplyData __dataIn(IQArray<IQArray<double>> data) => data;

        public override IApplyData __dataOut(SamplingSchedule data) => data;

        public static Task<SamplingSchedule> Run(IOperationFactory __m__, IQArray<IQArray<double>> samples)
        {
            return __m__.Run<DefaultSchedule, IQArray<IQArray<double>>, SamplingSchedule>(samples);
        }
    }
}
