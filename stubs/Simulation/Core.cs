// Stand-in for the quantum runtime's core types (Microsoft.Quantum.Simulation.Core), which no
// package registry serves here. Written for this project from the way src/ calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Microsoft.Quantum.Simulation.Core
{
    public interface IApplyData
    {
        IEnumerable<Qubit> Qubits { get; }
    }

    public interface ICallable
    {
        string Name { get; }
        string FullName { get; }
        object Apply(object args);
        O Apply<O>(object args);
    }

    public interface ICallable<I, O> : ICallable
    {
        O Apply(I args);
    }

    public interface IUnitary : ICallable
    {
        IUnitary Adjoint { get; }
        IUnitary Controlled { get; }
    }

    public interface IUnitary<I> : IUnitary, ICallable<I, QVoid>
    {
        new IUnitary<I> Adjoint { get; }
        new IUnitary<(IQArray<Qubit>, I)> Controlled { get; }
        IUnitary<P> Partial<P>(Func<P, I> mapper);
    }

    public interface IOperationFactory
    {
        T Get<T>(Type type);
        Task<O> Run<T, I, O>(I args);
    }

    public enum OperationFunctor { Body, Adjoint, Controlled, ControlledAdjoint }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class SourceLocationAttribute : Attribute
    {
        /// <summary>
        /// Keeps none of its arguments, unlike the runtime's attribute, which exposes the source
        /// location it is given.
        /// </summary>
        public SourceLocationAttribute(string file, OperationFunctor functor, int startLine, int endLine) { }
    }

    public class OperationInfo<I, O>
    {
        /// <summary>
        /// Drops the operation type, where the runtime's class keeps it.
        /// </summary>
        public OperationInfo(Type operation) { }
    }

    public abstract class Operation<I, O> : ICallable<I, O>, IApplyData
    {
        protected Operation(IOperationFactory m) { Factory = m; }

        public IOperationFactory Factory { get; }
        public abstract Func<I, O> Body { get; }
        public abstract void Init();
        public virtual IApplyData __dataIn(I data) => data as IApplyData;
        public virtual IApplyData __dataOut(O data) => data as IApplyData;

        string ICallable.Name => GetType().Name;
        string ICallable.FullName => GetType().FullName;
        IEnumerable<Qubit> IApplyData.Qubits => null;

        public O Apply(I args) => Body(args);
        object ICallable.Apply(object args) => Apply((I)Values.CastTo(args, typeof(I)));
        public T Apply<T>(object args) => (T)(object)Apply((I)Values.CastTo(args, typeof(I)));
    }

    public abstract class Function<I, O> : Operation<I, O>
    {
        protected Function(IOperationFactory m) : base(m) { }
    }

    public abstract class Unitary<I> : Operation<I, QVoid>, IUnitary<I>
    {
        protected Unitary(IOperationFactory m) : base(m) { }

        public abstract Func<I, QVoid> AdjointBody { get; }
        public abstract Func<(IQArray<Qubit>, I), QVoid> ControlledBody { get; }
        public abstract Func<(IQArray<Qubit>, I), QVoid> ControlledAdjointBody { get; }

        public IUnitary<I> Adjoint => new Functored<I>(Factory, this, AdjointBody, Body, ControlledAdjointBody, ControlledBody);
        public IUnitary<(IQArray<Qubit>, I)> Controlled => new Functored<(IQArray<Qubit>, I)>(Factory, this, ControlledBody, ControlledAdjointBody,
            c => ControlledBody((QArray<Qubit>.Add(c.Item1, c.Item2.Item1), c.Item2.Item2)),
            c => ControlledAdjointBody((QArray<Qubit>.Add(c.Item1, c.Item2.Item1), c.Item2.Item2)));
        public IUnitary<P> Partial<P>(Func<P, I> mapper) => new Functored<P>(Factory, this, p => Body(mapper(p)), p => AdjointBody(mapper(p)),
            c => ControlledBody((c.Item1, mapper(c.Item2))), c => ControlledAdjointBody((c.Item1, mapper(c.Item2))));

        IUnitary IUnitary.Adjoint => Adjoint;
        IUnitary IUnitary.Controlled => Controlled;
    }

    /// <summary>A functor (Adjoint, Controlled or a partial application) of another unitary; its four bodies are the original's, swapped or mapped.</summary>
    internal class Functored<I> : Unitary<I>, ICallable
    {
        private readonly ICallable origin;
        private readonly Func<I, QVoid> body, adjoint;
        private readonly Func<(IQArray<Qubit>, I), QVoid> controlled, controlledAdjoint;

        internal Functored(IOperationFactory factory, ICallable origin, Func<I, QVoid> body, Func<I, QVoid> adjoint,
            Func<(IQArray<Qubit>, I), QVoid> controlled, Func<(IQArray<Qubit>, I), QVoid> controlledAdjoint)
            : base(factory)
        {
            this.origin = origin;
            this.body = body; this.adjoint = adjoint; this.controlled = controlled; this.controlledAdjoint = controlledAdjoint;
        }

        string ICallable.Name => origin.Name;
        string ICallable.FullName => origin.FullName;
        public override Func<I, QVoid> Body => body;
        public override Func<I, QVoid> AdjointBody => adjoint;
        public override Func<(IQArray<Qubit>, I), QVoid> ControlledBody => controlled;
        public override Func<(IQArray<Qubit>, I), QVoid> ControlledAdjointBody => controlledAdjoint;
        public override void Init() { }
    }

    public class QVoid : IApplyData
    {
        public static readonly QVoid Instance = new QVoid();
        private QVoid() { }
        IEnumerable<Qubit> IApplyData.Qubits => null;
    }

    /// <summary>
    /// A plain enum in this stub, whereas in the runtime Result is a class whose Zero and One are
    /// static instances.
    /// </summary>
    public enum Result { Zero, One }

    /// <summary>
    /// Declaration order gives PauliY the value 2 and PauliZ the value 3 here, while the runtime
    /// numbers PauliZ as 2 and PauliY as 3, which shows only where a Pauli is cast to an integer.
    /// </summary>
    public enum Pauli { PauliI, PauliX, PauliY, PauliZ }

    public class Qubit : IApplyData
    {
        internal Qubit(long id) { Id = id; }
        public long Id { get; }
        IEnumerable<Qubit> IApplyData.Qubits => new[] { this };
        public static IEnumerable<Qubit> Concat(params IEnumerable<Qubit>[] parts) => parts.Where(p => p != null).SelectMany(p => p);
        public override string ToString() => $"q:{Id}";
    }

    public class QTuple<T> : IApplyData
    {
        public QTuple(T data) { Data = data; }
        public T Data { get; }
        IEnumerable<Qubit> IApplyData.Qubits => Values.QubitsOf(Data);
    }

    public interface IQArray<T> : IEnumerable<T>, IApplyData
    {
        long Length { get; }
        T this[long index] { get; }
        IQArray<T> Slice(QRange range);
    }

    public class QArray<T> : IQArray<T>
    {
        private readonly List<T> items;

        public QArray() { items = new List<T>(); }
        public QArray(params T[] items) { this.items = new List<T>(items); }
        public QArray(IEnumerable<T> items) { this.items = new List<T>(items); }

        public static QArray<T> Create(long length) => new QArray<T>(new T[length]);
        public static QArray<T> Add(IQArray<T> first, IQArray<T> second) => new QArray<T>(first.Concat(second));

        public long Length => items.Count;
        public T this[long index] => items[(int)index];
        public void Modify(long index, T value) => items[(int)index] = value;
        public QArray<T> Copy() => new QArray<T>(items);
        public IQArray<T> Slice(QRange range) => new QArray<T>(range.Select(i => items[(int)i]));

        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        IEnumerable<Qubit> IApplyData.Qubits => items.SelectMany(item => Values.QubitsOf(item));
        public override string ToString() => "[" + string.Join(", ", items) + "]";
    }

    /// <summary>An integer range; both ends are included, and it is empty when the end lies before the start in the step's direction.</summary>
    public class QRange : IEnumerable<long>
    {
        public QRange(long start, long end) : this(start, 1L, end) { }
        public QRange(long start, long step, long end) { Start = start; Step = step; End = end; }

        public long Start { get; }
        public long Step { get; }
        public long End { get; }

        public IEnumerator<long> GetEnumerator()
        {
            for (var i = Start; Step > 0 ? i <= End : i >= End; i += Step) yield return i;
        }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public static class Extensions
    {
        public static long Pow(this long value, long power)
        {
            long result = 1;
            for (var i = 0L; i < power; i++) result *= value;
            return result;
        }
    }

    /// <summary>Conversions between the runtime's values, as the factory and the generic callables need them.</summary>
    public static class Values
    {
        internal static IEnumerable<Qubit> QubitsOf(object value) => value switch
        {
            IApplyData data => data.Qubits ?? Enumerable.Empty<Qubit>(),
            ITuple tuple => Enumerable.Range(0, tuple.Length).SelectMany(i => QubitsOf(tuple[i])),
            _ => Enumerable.Empty<Qubit>(),
        };

        /// <summary>Converts a value to the given type, element by element for tuples whose elements only convert one by one.</summary>
        public static object CastTo(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            if (value is ITuple tuple && typeof(ITuple).IsAssignableFrom(type) && type.IsGenericType)
            {
                var types = type.GetGenericArguments();
                if (types.Length == tuple.Length)
                    return Activator.CreateInstance(type, types.Select((t, i) => CastTo(tuple[i], t)).ToArray());
            }
            if (value is IEnumerable items && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IQArray<>))
            {
                var element = type.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                foreach (var item in items) list.Add(CastTo(item, element));
                return Activator.CreateInstance(typeof(QArray<>).MakeGenericType(element), list);
            }
            return value;
        }
    }
}
