// Stand-in for the quantum runtime's full-state simulator (Microsoft.Quantum.Simulation.Simulators),
// which no package registry serves here. It keeps one vector of complex amplitudes over the qubits
// allocated now; the first allocated qubit is the least significant bit of a basis state's index.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Quantum.Simulation.Core;

namespace Microsoft.Quantum.Simulation.Simulators
{
    public class QuantumSimulator : IOperationFactory
    {
        private readonly Dictionary<Type, object> callables = new Dictionary<Type, object>();
        private readonly List<Qubit> qubits = new List<Qubit>();
        private Complex[] state = { Complex.One };
        private long nextId;

        internal Random Random { get; } = new Random();

        /// <summary>Creates each callable once, calls its Init and hands it out again on later calls.</summary>
        public T Get<T>(Type type)
        {
            if (callables.TryGetValue(type, out var callable)) return (T)callable;
            var constructor = type.IsGenericTypeDefinition ? null : type.GetConstructor(new[] { typeof(IOperationFactory) });
            if (type.IsGenericTypeDefinition)
            {
                callable = new GenericCallable(this, type);
            }
            else if (constructor != null)
            {
                callable = constructor.Invoke(new object[] { this });
            }
            else
            {
                var data = type.GetConstructors().Single(c => c.GetParameters().Length == 1).GetParameters()[0].ParameterType;
                callable = Activator.CreateInstance(typeof(UdtConstructor<,>).MakeGenericType(data, type), this);
            }
            // Stored before Init, so that callables whose Init fetches one another find each other.
            callables[type] = callable;
            if (constructor != null) type.GetMethod("Init", Type.EmptyTypes)?.Invoke(callable, null);
            return (T)callable;
        }

        public Task<O> Run<T, I, O>(I args)
        {
            try
            {
                return Task.FromResult(Get<ICallable<I, O>>(typeof(T)).Apply(args));
            }
            catch (TargetInvocationException e)
            {
                return Task.FromException<O>(e.InnerException);
            }
            catch (Exception e)
            {
                return Task.FromException<O>(e);
            }
        }

        internal IQArray<Qubit> AllocateQubits(long count)
        {
            var added = new QArray<Qubit>(Enumerable.Range(0, (int)count).Select(_ => new Qubit(nextId++)));
            var grown = new Complex[state.Length << (int)count];
            Array.Copy(state, grown, state.Length);
            state = grown;
            qubits.AddRange(added);
            return added;
        }

        internal void ReleaseQubit(Qubit qubit)
        {
            if (Probability(qubit) > 1e-8)
            {
                throw new InvalidOperationException($"Released qubit {qubit} is not in the |0> state.");
            }
            var position = new[] { Position(qubit) };
            var shrunk = new Complex[state.Length >> 1];
            for (long k = 0; k < shrunk.Length; k++)
            {
                shrunk[k] = state[InsertZeros(k, position)];
            }
            state = shrunk;
            qubits.RemoveAt(position[0]);
        }

        /// <summary>Applies the 2x2 matrix {m00, m01, m10, m11} to the target on the basis states where every control is 1.</summary>
        internal void ApplyGate(IEnumerable<Qubit> controls, Qubit target, Complex[] m)
        {
            var controlMask = (controls ?? Enumerable.Empty<Qubit>()).Aggregate(0L, (mask, q) => mask | 1L << Position(q));
            var targetBit = 1L << Position(target);
            var (amplitudes, chunks) = (state, state.Length >= 1 << 16 ? 64L : 1L);
            Parallel.For(0L, chunks, chunk => ApplyGate(amplitudes, chunk * amplitudes.Length / chunks, (chunk + 1) * amplitudes.Length / chunks, controlMask, targetBit, m[0], m[1], m[2], m[3]));
        }

        private static void ApplyGate(Complex[] amplitudes, long from, long to, long controlMask, long targetBit, Complex m0, Complex m1, Complex m2, Complex m3)
        {
            var diagonal = m1 == Complex.Zero && m2 == Complex.Zero;
            for (var i = from; i < to; i++)
            {
                // i runs over the basis states with every control 1 and the target 0; j is its partner with the target 1.
                if ((i & (controlMask | targetBit)) != controlMask) continue;
                var j = i | targetBit;
                if (diagonal)
                {
                    if (m0 != Complex.One) amplitudes[i] *= m0;
                    amplitudes[j] *= m3;
                }
                else
                {
                    var (a0, a1) = (amplitudes[i], amplitudes[j]);
                    amplitudes[i] = m0 * a0 + m1 * a1;
                    amplitudes[j] = m2 * a0 + m3 * a1;
                }
            }
        }

        /// <summary>Measures the parity of the given qubits in the Z basis, drawing by the Born rule and collapsing the state.</summary>
        internal Result MeasureParity(IEnumerable<Qubit> measured)
        {
            var mask = measured.Aggregate(0L, (m, q) => m | 1L << Position(q));
            var one = Probability(mask);
            var result = Random.NextDouble() < one ? Result.One : Result.Zero;
            var norm = 1.0 / System.Math.Sqrt(result == Result.One ? one : 1.0 - one);
            for (long i = 0; i < state.Length; i++)
            {
                state[i] = (long.PopCount(i & mask) % 2 == 1) == (result == Result.One) ? state[i] * norm : Complex.Zero;
            }
            return result;
        }

        /// <summary>The probability of measuring One on the qubit, read from the state without collapsing it.</summary>
        internal double Probability(Qubit qubit) => Probability(1L << Position(qubit));

        private double Probability(long parityMask)
        {
            var sum = 0.0;
            for (long i = 0; i < state.Length; i++)
            {
                if (long.PopCount(i & parityMask) % 2 == 1) sum += state[i].Real * state[i].Real + state[i].Imaginary * state[i].Imaginary;
            }
            return sum;
        }

        /// <summary>Sets the amplitudes of qubits that are in |0>, amplitude j going to the basis state whose bits on those qubits spell j.</summary>
        internal void SetAmplitudes(IQArray<Qubit> target, IList<double> amplitudes)
        {
            var positions = target.Select(Position).ToArray();
            var fixedBits = positions.OrderBy(p => p).ToArray();
            for (long k = 0; k < state.Length >> fixedBits.Length; k++)
            {
                var rest = InsertZeros(k, fixedBits);
                var amplitude = state[rest];
                for (var j = 0; j < amplitudes.Count; j++)
                {
                    var index = rest;
                    for (var b = 0; b < positions.Length; b++) if ((j >> b & 1) == 1) index |= 1L << positions[b];
                    state[index] = amplitude * amplitudes[j];
                }
            }
        }

        internal void Dump()
        {
            for (var i = 0; i < state.Length; i++)
            {
                var (re, im) = (System.Math.Round(state[i].Real, 6) + 0.0, System.Math.Round(state[i].Imaginary, 6) + 0.0);
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "|{0}>: {1:F6} {2} {3:F6}i", i, re, im < 0 ? "-" : "+", System.Math.Abs(im)));
            }
        }

        private int Position(Qubit qubit) => qubits.IndexOf(qubit) is var p && p >= 0 ? p : throw new InvalidOperationException($"Qubit {qubit} is not allocated.");

        /// <summary>Spreads the bits of k apart so that a zero bit stands at each of the ascending positions.</summary>
        private static long InsertZeros(long k, int[] ascendingPositions)
        {
            foreach (var p in ascendingPositions)
            {
                var low = k & ((1L << p) - 1);
                k = ((k ^ low) << 1) | low;
            }
            return k;
        }
    }

    /// <summary>What the factory hands out for an open generic callable: each application closes it over the types of its argument and result.</summary>
    internal class GenericCallable : ICallable
    {
        private readonly QuantumSimulator simulator;
        private readonly Type definition;

        internal GenericCallable(QuantumSimulator simulator, Type definition)
        {
            this.simulator = simulator;
            this.definition = definition;
        }

        public string Name => definition.Name.Split('`')[0];
        public string FullName => definition.FullName.Split('`')[0];
        public object Apply(object args) => Apply<object>(args);

        public O Apply<O>(object args)
        {
            var signature = definition.BaseType;
            while (signature.GetGenericTypeDefinition() != typeof(Operation<,>)) signature = signature.BaseType;
            var bindings = new Dictionary<Type, Type>();
            if (args != null) Bind(signature.GetGenericArguments()[0], args.GetType(), bindings);
            Bind(signature.GetGenericArguments()[1], typeof(O), bindings);
            var closed = definition.MakeGenericType(definition.GetGenericArguments().Select(p => bindings.TryGetValue(p, out var t) ? t : typeof(object)).ToArray());
            return simulator.Get<ICallable>(closed).Apply<O>(args);
        }

        private static void Bind(Type pattern, Type actual, Dictionary<Type, Type> bindings)
        {
            if (pattern.IsGenericParameter)
            {
                bindings.TryAdd(pattern, actual);
                return;
            }
            if (!pattern.ContainsGenericParameters) return;
            var generic = pattern.GetGenericTypeDefinition();
            var match = actual.IsGenericType && actual.GetGenericTypeDefinition() == generic ? actual
                : actual.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == generic);
            if (match == null) return;
            foreach (var (p, a) in pattern.GetGenericArguments().Zip(match.GetGenericArguments())) Bind(p, a, bindings);
        }
    }

    /// <summary>What the factory hands out for a user-defined type: a function that constructs one from its data.</summary>
    internal class UdtConstructor<I, U> : Function<I, U>, ICallable
    {
        public UdtConstructor(IOperationFactory m) : base(m) { }
        string ICallable.Name => typeof(U).Name;
        string ICallable.FullName => typeof(U).FullName;
        public override Func<I, U> Body => data => (U)Activator.CreateInstance(typeof(U), data);
        public override void Init() { }
    }
}
