// Stand-in for the quantum runtime's standard libraries (Microsoft.Quantum.Measurement, .Convert,
// .Math, .Core, .Canon, .Arithmetic, .Diagnostics and .Arrays), which no package registry serves
// here. Only the callables that src/ uses, each doing its work on the QuantumSimulator.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Numerics;
using Microsoft.Quantum.Intrinsic;
using Microsoft.Quantum.Simulation.Core;
using Microsoft.Quantum.Simulation.Simulators;

namespace Microsoft.Quantum.Measurement
{
    public class MResetZ : Operation<Qubit, Result>
    {
        public MResetZ(IOperationFactory m) : base(m) { }

        public override Func<Qubit, Result> Body => q =>
        {
            var simulator = (QuantumSimulator)Factory;
            var result = simulator.MeasureParity(new[] { q });
            if (result == Result.One) simulator.ApplyGate(null, q, Matrices.X);
            return result;
        };

        public override void Init() { }
    }
}

namespace Microsoft.Quantum.Convert
{
    public class IntAsString : Function<long, string>
    {
        public IntAsString(IOperationFactory m) : base(m) { }
        public override Func<long, string> Body => value => value.ToString(CultureInfo.InvariantCulture);
        public override void Init() { }
    }

    public class IntAsDouble : Function<long, double>
    {
        public IntAsDouble(IOperationFactory m) : base(m) { }
        public override Func<long, double> Body => value => value;
        public override void Init() { }
    }

    public class DoubleAsString : Function<double, string>
    {
        public DoubleAsString(IOperationFactory m) : base(m) { }
        public override Func<double, string> Body => value => value.ToString(CultureInfo.InvariantCulture);
        public override void Init() { }
    }

    /// <summary>Reads the bits as a number, element 0 as the least significant bit.</summary>
    public class BoolArrayAsInt : Function<IQArray<bool>, long>
    {
        public BoolArrayAsInt(IOperationFactory m) : base(m) { }
        /// <summary>
        /// Unlike the library, which fails for 64 or more bits, this stub has no length check, and
        /// C# masks a long shift count to its low six bits, so bit 64 adds 1L &lt;&lt; 0 again.
        /// </summary>
        public override Func<IQArray<bool>, long> Body => bits => bits.Select((bit, i) => bit ? 1L << i : 0L).Sum();
        public override void Init() { }
    }

    public class ResultAsBool : Function<Result, bool>
    {
        public ResultAsBool(IOperationFactory m) : base(m) { }
        public override Func<Result, bool> Body => result => result == Result.One;
        public override void Init() { }
    }
}

namespace Microsoft.Quantum.Math
{
    public class PI : Function<QVoid, double>
    {
        public PI(IOperationFactory m) : base(m) { }
        public override Func<QVoid, double> Body => _ => System.Math.PI;
        public override void Init() { }
    }

    public class Ceiling : Function<double, long>
    {
        public Ceiling(IOperationFactory m) : base(m) { }
        public override Func<double, long> Body => value => (long)System.Math.Ceiling(value);
        public override void Init() { }
    }

    /// <summary>The logarithm to base 2.</summary>
    public class Lg : Function<double, double>
    {
        public Lg(IOperationFactory m) : base(m) { }
        public override Func<double, double> Body => value => System.Math.Log2(value);
        public override void Init() { }
    }

    /// <summary>A uniformly drawn integer from 0 to n-1.</summary>
    public class RandomInt : Operation<long, long>
    {
        public RandomInt(IOperationFactory m) : base(m) { }
        public override Func<long, long> Body => n => ((QuantumSimulator)Factory).Random.NextInt64(n);
        public override void Init() { }
    }
}

namespace Microsoft.Quantum.Core
{
    public class Length<T> : Function<IQArray<T>, long>
    {
        public Length(IOperationFactory m) : base(m) { }
        public override Func<IQArray<T>, long> Body => array => array.Length;
        public override void Init() { }
    }

    /// <summary>The same elements in the opposite order.</summary>
    public class RangeReverse : Function<QRange, QRange>
    {
        public RangeReverse(IOperationFactory m) : base(m) { }
        public override Func<QRange, QRange> Body => r => new QRange(r.Start + (r.End - r.Start) / r.Step * r.Step, -r.Step, r.Start);
        public override void Init() { }
    }
}

namespace Microsoft.Quantum.Diagnostics
{
    /// <summary>Prints every basis state of the machine with its amplitude, one line each.</summary>
    public class DumpMachine<T> : Function<T, QVoid>
    {
        public DumpMachine(IOperationFactory m) : base(m) { }
        /// <summary>
        /// The argument is ignored and the dump always goes to the console, whereas the library
        /// writes to the file that a string argument names.
        /// </summary>
        public override Func<T, QVoid> Body => _ => { ((QuantumSimulator)Factory).Dump(); return QVoid.Instance; };
        public override void Init() { }
    }
}

namespace Microsoft.Quantum.Arrays
{
    public class Mapped<T, U> : Function<(ICallable, IQArray<T>), IQArray<U>>
    {
        public Mapped(IOperationFactory m) : base(m) { }
        public override Func<(ICallable, IQArray<T>), IQArray<U>> Body => args => new QArray<U>(args.Item2.Select(x => args.Item1.Apply<U>(x)));
        public override void Init() { }
    }

    public class Zip<T, U> : Function<(IQArray<T>, IQArray<U>), IQArray<(T, U)>>
    {
        public Zip(IOperationFactory m) : base(m) { }
        public override Func<(IQArray<T>, IQArray<U>), IQArray<(T, U)>> Body => args => new QArray<(T, U)>(args.Item1.Zip(args.Item2));
        public override void Init() { }
    }
}

namespace Microsoft.Quantum.Arithmetic
{
    /// <summary>A qubit register read as an integer, qubit 0 as the least significant bit.</summary>
    public class LittleEndian : QTuple<IQArray<Qubit>>
    {
        public LittleEndian(IQArray<Qubit> data) : base(data) { }
    }

    /// <summary>Measures the register to its integer and leaves it in |0>.</summary>
    public class MeasureInteger : Operation<LittleEndian, long>
    {
        public MeasureInteger(IOperationFactory m) : base(m) { }
        protected ICallable<Qubit, Result> MResetZ { get; set; }
        public override Func<LittleEndian, long> Body => register => register.Data.Select((q, i) => MResetZ.Apply(q) == Result.One ? 1L << i : 0L).Sum();
        public override void Init() { MResetZ = Factory.Get<ICallable<Qubit, Result>>(typeof(Measurement.MResetZ)); }
    }
}

namespace Microsoft.Quantum.Canon
{
    using Microsoft.Quantum.Arithmetic;

    public class ApplyToEach<T> : Operation<(ICallable, IQArray<T>), QVoid>
    {
        public ApplyToEach(IOperationFactory m) : base(m) { }

        public override Func<(ICallable, IQArray<T>), QVoid> Body => args =>
        {
            foreach (var item in args.Item2) args.Item1.Apply<QVoid>(item);
            return QVoid.Instance;
        };

        public override void Init() { }
    }

    /// <summary>The oracle controlled on the control register holding the bit string: a false bit controls on |0>.</summary>
    public class ControlledOnBitString<T> : Function<(IQArray<bool>, IUnitary<T>), IUnitary<(IQArray<Qubit>, T)>>
    {
        public ControlledOnBitString(IOperationFactory m) : base(m) { }
        protected IUnitary<Qubit> X { get; set; }

        public override Func<(IQArray<bool>, IUnitary<T>), IUnitary<(IQArray<Qubit>, T)>> Body => args =>
        {
            var (bits, oracle) = args;
            QVoid Apply(IQArray<Qubit> extra, (IQArray<Qubit>, T) inner, IUnitary<(IQArray<Qubit>, T)> controlled)
            {
                var flipped = inner.Item1.Zip(bits).Where(p => !p.Second).Select(p => p.First).ToArray();
                foreach (var q in flipped) X.Apply(q);
                controlled.Apply((extra == null ? inner.Item1 : QArray<Qubit>.Add(extra, inner.Item1), inner.Item2));
                foreach (var q in flipped) X.Apply(q);
                return QVoid.Instance;
            }
            return new Functored<(IQArray<Qubit>, T)>(Factory, oracle,
                a => Apply(null, a, oracle.Controlled), a => Apply(null, a, oracle.Adjoint.Controlled),
                c => Apply(c.Item1, c.Item2, oracle.Controlled), c => Apply(c.Item1, c.Item2, oracle.Adjoint.Controlled));
        };

        public override void Init() { X = Factory.Get<IUnitary<Qubit>>(typeof(Intrinsic.X)); }
    }

    /// <summary>The quantum Fourier transform of a little-endian register: |x> to 2^(-n/2) Σ_k e^{2πi·x·k/2^n} |k>.</summary>
    public class QFTLE : SimulatedUnitary<LittleEndian>
    {
        public QFTLE(IOperationFactory m) : base(m) { }

        internal override QVoid Apply(IQArray<Qubit> controls, LittleEndian register, bool adjoint)
        {
            // The textbook circuit on the register read most significant qubit first, then swaps.
            var q = register.Data.Reverse().ToArray();
            var gates = new List<(Qubit[], Qubit, Complex[])>();
            for (var i = 0; i < q.Length; i++)
            {
                gates.Add((new Qubit[0], q[i], Matrices.H));
                for (var j = i + 1; j < q.Length; j++) gates.Add((new[] { q[j] }, q[i], Matrices.Phase(2 * System.Math.PI / System.Math.Pow(2, j - i + 1))));
            }
            for (var i = 0; i < q.Length / 2; i++)
            {
                var (a, b) = (q[i], q[q.Length - 1 - i]);
                gates.AddRange(new[] { (new[] { a }, b, Matrices.X), (new[] { b }, a, Matrices.X), (new[] { a }, b, Matrices.X) });
            }
            if (adjoint) gates.Reverse();
            foreach (var (own, target, matrix) in gates)
            {
                ((QuantumSimulator)Factory).ApplyGate(Qubit.Concat(controls, own), target, adjoint ? Matrices.Dagger(matrix) : matrix);
            }
            return QVoid.Instance;
        }

    }
}
