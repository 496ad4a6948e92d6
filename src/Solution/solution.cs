/*
 * Implements two Q# callables on the Quantum simulation runtime: toBit turns an integer into its
 * three low bits as a little-endian boolean array, and Adder adds one, modulo 2^n, to a
 * little-endian qubit register. Adder's body, adjoint and controlled forms all apply the same
 * chain of multi-controlled X gates. They rely on the X and RangeReverse callables that Init
 * fetches from the factory.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Quantum.Simulation.Core;

namespace Solution
{
    public class toBit : Function<long, IQArray<bool>>, ICallable, IApplyData
    {
        public toBit(IOperationFactory m) : base(m)
        {
        }

        string ICallable.Name => "toBit";

        string ICallable.FullName => "Solution.toBit";

        public override Func<long, IQArray<bool>> Body => (num) =>
        {
            var val = num;
            // Index 0 receives the least significant bit, and any bits above the third are
            // dropped; for example, 6 gives [false, true, true] and 13 gives [true, false, true].
            var bits = QArray<bool>.Create(3L);
            // QRange bounds are inclusive, so this runs for i = 0, 1 and 2.
            foreach (var i in new QRange(0L, 2L))
            {
                var t = val % 2L;
                bits.Modify(i, t == 1L);
                val = val / 2L;
            }
            return bits;
        };

        public override void Init()
        {
        }

        public override IApplyData __dataIn(long data) => new QTuple<long>(data);

        public override IApplyData __dataOut(IQArray<bool> data) => data;

        public static Task<IQArray<bool>> Run(IOperationFactory __m__, long num)
        {
            return __m__.Run<toBit, long, IQArray<bool>>(num);
        }
    }

    public class Adder : Unitary<IQArray<Qubit>>, ICallable, IApplyData
    {
        public Adder(IOperationFactory m) : base(m)
        {
        }

        string ICallable.Name => "Adder";

        string ICallable.FullName => "Solution.Adder";

        protected ICallable Length { get; set; }

        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicX { get; set; }

        protected ICallable<QRange, QRange> RangeReverse { get; set; }

        /// <summary>
        /// Treats array[0] as the least significant bit and adds one, wrapping to zero when all
        /// bits are set.
        /// </summary>
        public override Func<IQArray<Qubit>, QVoid> Body => (array) =>
        {
            var num = array.Length;

            // Works from the top bit down, so each carry test reads the lower bits before they
            // change. For example, with three qubits holding [1,1,0] (value 3), bit 2 flips
            // because bits 0 and 1 are set, then bit 1 flips because bit 0 is set, giving [1,0,1].
            foreach (var i in new QRange(0L, num - 2L))
            {
                // top is num-2-i, so the target array[num-1-i] is controlled by every bit below
                // it.
                var top = num - 1L - 1L - i;
                MicrosoftQuantumIntrinsicX.Controlled.Apply((array.Slice(new QRange(0L, top)), array[num - 1L - i]));
            }

            // Flipping the lowest bit last finishes the example at [0,0,1], which is 4. With a
            // single qubit the loop is empty and only this flip happens.
            MicrosoftQuantumIntrinsicX.Apply(array[0L]);

            return QVoid.Instance;
        };

        /// <summary>
        /// Subtracts one by running the body's gates in reverse order: the lowest-bit flip first,
        /// then the controlled flips from bit 1 upward.
        /// </summary>
        public override Func<IQArray<Qubit>, QVoid> AdjointBody => (array) =>
        {
            var num = array.Length;

            MicrosoftQuantumIntrinsicX.Adjoint.Apply(array[0L]);

            foreach (var i in RangeReverse.Apply(new QRange(0L, num - 2L)))
            {
                var top = num - 1L - 1L - i;
                MicrosoftQuantumIntrinsicX.Controlled.Adjoint.Apply((array.Slice(new QRange(0L, top)), array[num - 1L - i]));
            }

            return QVoid.Instance;
        };

        /// <summary>
        /// Same gate sequence as Body, with the extra Controls added to every gate so the increment
        /// happens only when all of them are set.
        /// </summary>
        public override Func<(IQArray<Qubit>, IQArray<Qubit>), QVoid> ControlledBody => (args) =>
        {
            var (Controls, array) = args;
            var num = array.Length;
            foreach (var i in new QRange(0L, num - 2L))
            {
                var top = num - 1L - 1L - i;
                MicrosoftQuantumIntrinsicX.Controlled.Controlled.Apply((Controls, (array.Slice(new QRange(0L, top)), array[num - 1L - i])));
            }
            MicrosoftQuantumIntrinsicX.Controlled.Apply((Controls, array[0L]));
            return QVoid.Instance;
        };

        public override Func<(IQArray<Qubit>, IQArray<Qubit>), QVoid> ControlledAdjointBody => (args) =>
        {
            var (Controls, array) = args;
            var num = array.Length;
            MicrosoftQuantumIntrinsicX.Adjoint.Controlled.Apply((Controls, array[0L]));
            foreach (var i in RangeReverse.Apply(new QRange(0L, num - 2L)))
            {
                var top = num - 1L - 1L - i;
                MicrosoftQuantumIntrinsicX.Controlled.Adjoint.Controlled.Apply((Controls, (array.Slice(new QRange(0L, top)), array[num - 1L - i])));
            }
            return QVoid.Instance;
        };

        /// <summary>
        /// Fills the callable properties that every body reads, so it must run before any of them
        /// is applied.
        /// </summary>
        public override void Init()
        {
            Length = Factory.Get<ICallable>(typeof(Microsoft.Quantum.Core.Length<>));
            MicrosoftQuantumIntrinsicX = Factory.Get<IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.X));
            RangeReverse = Factory.Get<ICallable<QRange, QRange>>(typeof(Microsoft.Quantum.Core.RangeReverse));
        }

        public override IApplyData __dataIn(IQArray<Qubit> data) => data;

        public override IApplyData __dataOut(QVoid data) => data;

        public static Task<QVoid> Run(IOperationFactory __m__, IQArray<Qubit> array)
        {
            return __m__.Run<Adder, IQArray<Qubit>, QVoid>(array);
        }
    }
}
