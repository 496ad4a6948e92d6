// Stand-in for the quantum runtime's intrinsic operations (Microsoft.Quantum.Intrinsic), which no
// package registry serves here. Each acts on the state of the QuantumSimulator that created it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using Microsoft.Quantum.Simulation.Core;
using Microsoft.Quantum.Simulation.Simulators;

namespace Microsoft.Quantum.Intrinsic
{
    /// <summary>The 2x2 matrices of the gates, as {m00, m01, m10, m11}.</summary>
    internal static class Matrices
    {
        private static readonly double Half = 1 / System.Math.Sqrt(2);
        internal static readonly Complex[] X = { 0, 1, 1, 0 };
        internal static readonly Complex[] Y = { 0, -Complex.ImaginaryOne, Complex.ImaginaryOne, 0 };
        internal static readonly Complex[] Z = { 1, 0, 0, -1 };
        internal static readonly Complex[] H = { Half, Half, Half, -Half };
        internal static readonly Complex[] S = { 1, 0, 0, Complex.ImaginaryOne };

        internal static Complex[] Phase(double theta) => new[] { 1, 0, 0, Complex.FromPolarCoordinates(1, theta) };

        /// <summary>exp(-iθP/2) for the Pauli P.</summary>
        internal static Complex[] Rotation(Pauli pauli, double theta)
        {
            var (c, s) = (System.Math.Cos(theta / 2), System.Math.Sin(theta / 2));
            return pauli switch
            {
                Pauli.PauliX => new[] { c, new Complex(0, -s), new Complex(0, -s), c },
                Pauli.PauliY => new Complex[] { c, -s, s, c },
                Pauli.PauliZ => new[] { Complex.FromPolarCoordinates(1, -theta / 2), 0, 0, Complex.FromPolarCoordinates(1, theta / 2) },
                _ => new[] { Complex.FromPolarCoordinates(1, -theta / 2), 0, 0, Complex.FromPolarCoordinates(1, -theta / 2) },
            };
        }

        internal static Complex[] Dagger(Complex[] m) => new[] { Complex.Conjugate(m[0]), Complex.Conjugate(m[2]), Complex.Conjugate(m[1]), Complex.Conjugate(m[3]) };
    }

    /// <summary>A unitary whose four bodies are one method, told the extra controls and whether to apply the adjoint.</summary>
    public abstract class SimulatedUnitary<I> : Unitary<I>
    {
        protected SimulatedUnitary(IOperationFactory m) : base(m) { }

        internal abstract QVoid Apply(IQArray<Qubit> controls, I args, bool adjoint);

        public override Func<I, QVoid> Body => args => Apply(null, args, false);
        public override Func<I, QVoid> AdjointBody => args => Apply(null, args, true);
        public override Func<(IQArray<Qubit>, I), QVoid> ControlledBody => args => Apply(args.Item1, args.Item2, false);
        public override Func<(IQArray<Qubit>, I), QVoid> ControlledAdjointBody => args => Apply(args.Item1, args.Item2, true);
        public override void Init() { }
    }

    /// <summary>A unitary given by one matrix on one target qubit: Adjoint applies its conjugate transpose, Controlled adds the controls.</summary>
    public abstract class Gate<I> : SimulatedUnitary<I>
    {
        protected Gate(IOperationFactory m) : base(m) { }

        internal abstract (IEnumerable<Qubit>, Qubit, Complex[]) Decompose(I args);

        internal override QVoid Apply(IQArray<Qubit> controls, I args, bool adjoint)
        {
            var (own, target, matrix) = Decompose(args);
            ((QuantumSimulator)Factory).ApplyGate(Qubit.Concat(controls, own), target, adjoint ? Matrices.Dagger(matrix) : matrix);
            return QVoid.Instance;
        }
    }

    public class X : Gate<Qubit>
    {
        public X(IOperationFactory m) : base(m) { }
        internal override (IEnumerable<Qubit>, Qubit, Complex[]) Decompose(Qubit q) => (null, q, Matrices.X);
    }

    public class Y : Gate<Qubit>
    {
        public Y(IOperationFactory m) : base(m) { }
        internal override (IEnumerable<Qubit>, Qubit, Complex[]) Decompose(Qubit q) => (null, q, Matrices.Y);
    }

    public class Z : Gate<Qubit>
    {
        public Z(IOperationFactory m) : base(m) { }
        internal override (IEnumerable<Qubit>, Qubit, Complex[]) Decompose(Qubit q) => (null, q, Matrices.Z);
    }

    public class H : Gate<Qubit>
    {
        public H(IOperationFactory m) : base(m) { }
        internal override (IEnumerable<Qubit>, Qubit, Complex[]) Decompose(Qubit q) => (null, q, Matrices.H);
    }

    public class S : Gate<Qubit>
    {
        public S(IOperationFactory m) : base(m) { }
        internal override (IEnumerable<Qubit>, Qubit, Complex[]) Decompose(Qubit q) => (null, q, Matrices.S);
    }

    public class Rx : Gate<(double, Qubit)>
    {
        public Rx(IOperationFactory m) : base(m) { }
        internal override (IEnumerable<Qubit>, Qubit, Complex[]) Decompose((double, Qubit) a) => (null, a.Item2, Matrices.Rotation(Pauli.PauliX, a.Item1));
    }

    public class Ry : Gate<(double, Qubit)>
    {
        public Ry(IOperationFactory m) : base(m) { }
        internal override (IEnumerable<Qubit>, Qubit, Complex[]) Decompose((double, Qubit) a) => (null, a.Item2, Matrices.Rotation(Pauli.PauliY, a.Item1));
    }

    /// <summary>Rotation exp(-iθP/2) about a Pauli axis; about PauliI it is the phase e^{-iθ/2}.</summary>
    public class R : Gate<(Pauli, double, Qubit)>
    {
        public R(IOperationFactory m) : base(m) { }
        internal override (IEnumerable<Qubit>, Qubit, Complex[]) Decompose((Pauli, double, Qubit) a) => (null, a.Item3, Matrices.Rotation(a.Item1, a.Item2));
    }

    /// <summary>diag(1, e^{iπ·numerator/2^power}).</summary>
    public class R1Frac : Gate<(long, long, Qubit)>
    {
        public R1Frac(IOperationFactory m) : base(m) { }
        internal override (IEnumerable<Qubit>, Qubit, Complex[]) Decompose((long, long, Qubit) a) =>
            (null, a.Item3, Matrices.Phase(System.Math.PI * a.Item1 / System.Math.Pow(2, a.Item2)));
    }

    public class CNOT : Gate<(Qubit, Qubit)>
    {
        public CNOT(IOperationFactory m) : base(m) { }
        internal override (IEnumerable<Qubit>, Qubit, Complex[]) Decompose((Qubit, Qubit) a) => (new[] { a.Item1 }, a.Item2, Matrices.X);
    }

    public class Allocate
    {
        private readonly QuantumSimulator simulator;
        public Allocate(IOperationFactory m) { simulator = (QuantumSimulator)m; }
        public Qubit Apply() => simulator.AllocateQubits(1)[0];
        public IQArray<Qubit> Apply(long count) => simulator.AllocateQubits(count);
    }

    public class Release
    {
        private readonly QuantumSimulator simulator;
        public Release(IOperationFactory m) { simulator = (QuantumSimulator)m; }
        public void Apply(Qubit qubit) => simulator.ReleaseQubit(qubit);
        public void Apply(IQArray<Qubit> qubits)
        {
            foreach (var qubit in qubits) simulator.ReleaseQubit(qubit);
        }
    }

    public class Message : Function<string, QVoid>
    {
        public Message(IOperationFactory m) : base(m) { }
        public override Func<string, QVoid> Body => text => { Console.WriteLine(text); return QVoid.Instance; };
        public override void Init() { }
    }

    public class M : Operation<Qubit, Result>
    {
        public M(IOperationFactory m) : base(m) { }
        public override Func<Qubit, Result> Body => q => ((QuantumSimulator)Factory).MeasureParity(new[] { q });
        public override void Init() { }
    }

    /// <summary>Measures the joint Pauli observable of the qubits: the parity of their outcomes, each in its own basis.</summary>
    public class Measure : Operation<(IQArray<Pauli>, IQArray<Qubit>), Result>
    {
        public Measure(IOperationFactory m) : base(m) { }

        public override Func<(IQArray<Pauli>, IQArray<Qubit>), Result> Body => args =>
        {
            var simulator = (QuantumSimulator)Factory;
            // Zip stops at the shorter array, so when the Pauli and qubit arrays differ in length
            // this stub measures only the paired prefix. The QuantumSimulator's Measure throws
            // instead.
            var pairs = args.Item1.Zip(args.Item2).Where(p => p.First != Pauli.PauliI).ToArray();
            // X is measured after H, Y after S† and H; the rotations are undone afterwards.
            foreach (var (pauli, q) in pairs)
            {
                if (pauli == Pauli.PauliY) simulator.ApplyGate(null, q, Matrices.Dagger(Matrices.S));
                if (pauli != Pauli.PauliZ) simulator.ApplyGate(null, q, Matrices.H);
            }
            var result = simulator.MeasureParity(pairs.Select(p => p.Second));
            foreach (var (pauli, q) in pairs)
            {
                if (pauli != Pauli.PauliZ) simulator.ApplyGate(null, q, Matrices.H);
                if (pauli == Pauli.PauliY) simulator.ApplyGate(null, q, Matrices.S);
            }
            return result;
        };

        public override void Init() { }
    }

    public class Reset : Operation<Qubit, QVoid>
    {
        public Reset(IOperationFactory m) : base(m) { }
        protected ICallable<Qubit, Result> MResetZ { get; set; }

        public override Func<Qubit, QVoid> Body => q =>
        {
            MResetZ.Apply(q);
            return QVoid.Instance;
        };

        public override void Init() { MResetZ = Factory.Get<ICallable<Qubit, Result>>(typeof(Measurement.MResetZ)); }
    }

    public class ResetAll : Operation<IQArray<Qubit>, QVoid>
    {
        public ResetAll(IOperationFactory m) : base(m) { }
        protected ICallable<Qubit, QVoid> Reset { get; set; }

        public override Func<IQArray<Qubit>, QVoid> Body => qs =>
        {
            foreach (var q in qs) Reset.Apply(q);
            return QVoid.Instance;
        };

        public override void Init() { Reset = Factory.Get<ICallable<Qubit, QVoid>>(typeof(Reset)); }
    }
}
