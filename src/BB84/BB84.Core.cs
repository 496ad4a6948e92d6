/*
 * Computes a BB84 sifted key. It allocates n qubits, passes them with Alice's bits and bases to
 * AliceApply, and passes them with Bob's bases to BobRead, which returns Results. The Results are
 * converted to integers. The loop then keeps Alice's bit at each position where her base equals
 * Bob's. Init must resolve every callable from the factory before Body runs. On normal exit the
 * qubits are reset and then released.
 */
namespace BB84
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Threading.Tasks;
    using global::Microsoft.Quantum.Core;
    using global::Microsoft.Quantum.Intrinsic;
    using global::Microsoft.Quantum.Canon;
    using global::Microsoft.Quantum.Simulation.Core;
    
    [SourceLocation("/Users/jdoe/Documents/QuantumQDK/criptografia/BB84.qs", OperationFunctor.Body, 64, -1)]
    public class KeyBB84 : Operation<(global::Microsoft.Quantum.Simulation.Core.IQArray<long>, global::Microsoft.Quantum.Simulation.Core.IQArray<long>, global::Microsoft.Quantum.Simulation.Core.IQArray<long>,long), global::Microsoft.Quantum.Simulation.Core.IQArray<long>>, ICallable
    {
        public KeyBB84(IOperationFactory m) : base(m)
        {
        }
        
        string ICallable.Name => "KeyBB84";
        string ICallable.FullName => "BB84.KeyBB84";
        /// <summary>
        /// This and the following callable properties stay unset until Init assigns them, so Body
        /// depends on Init having run first.
        /// </summary>
        protected ICallable<(IQArray<Qubit>, Int64, IQArray<Int64>, IQArray<Int64>), QVoid> AliceApply { get; set; }

        protected ICallable<(IQArray<Qubit>, Int64, IQArray<Int64>), IQArray<Result>> BobRead { get; set; }

        protected ICallable<(IQArray<Result>,Int64), IQArray<Int64>> ConvertResultinIntArray { get; set; }

        protected Allocate Allocate { get; set; }

        protected Release Release { get; set; }

        protected ICallable<IQArray<Qubit>, QVoid> MicrosoftQuantumIntrinsicResetAll { get; set; }
        
        public override Func<(IQArray<long>, IQArray<long>, IQArray<long>,long), IQArray<long>> Body => (__in) =>
        {
            var (@AliceBits,@AliceBase,@BobBase,n) = __in;
            // n is used both as the qubit count and as the loop bound, so AliceBits, AliceBase and
            // BobBase each need at least n elements.
            var @qubits = Allocate.Apply(n);
            bool releaseQubits = true;
            try
            {
                AliceApply.Apply((@qubits, n, @AliceBits, @AliceBase));
                var @res = ((new QArray<Result>((BobRead.Apply((@qubits, n, @BobBase))))));
                var @compose = ((new QArray<Int64>((ConvertResultinIntArray.Apply((((@res)?.Copy()), n))))));
                // The array is sized n because at most n bases can match. Only the first count
                // slots are filled.
                var similar = (QArray<Int64>.Create(n));
                var @count = (0L);
                // QRange is inclusive, so this visits 0 through n-1. With n = 0 the range is
                // 0..-1, and the loop does nothing.
                foreach (var @i in new QRange(0L, n- 1L))
                {
                    // For example, AliceBase [0,1,1,0], BobBase [0,0,1,1] and AliceBits [1,0,1,1]
                    // match at indices 0 and 2. That gives similar [1,1,0,0] and count 2.
                    if ((((@AliceBase))[@i] == ((@BobBase))[@i]))
                    {
                        ((similar)).Modify(@count, ((@AliceBits))[@i]);
                        count += 1L;
                    }
                }
                // The qubits are reset here, before the finally block releases them.
                MicrosoftQuantumIntrinsicResetAll.Apply(@qubits);
                // Slicing 0..count-1 drops the unused tail. In the example above this returns
                // [1,1]. With no matches, the range 0..-1 yields an empty array.
                return ((similar)?.Slice(new QRange(0L, count  - 1L)));
            }
            catch
            {
                // On an exception the flag is cleared, so the finally block skips Release, and the
                // exception is rethrown unchanged.
                releaseQubits = false;
                throw;
            }
            finally
            {
                if (releaseQubits)
                {
                    Release.Apply(qubits);
                }
            }
        }

        ;
        
        /// <summary>
        /// This looks up each dependency by its type in the operation factory, which supplies the
        /// instances Body calls.
        /// </summary>
        public override void Init()
        {
            this.AliceApply = this.Factory.Get<ICallable<(IQArray<Qubit>, Int64, IQArray<Int64>, IQArray<Int64>), QVoid>>(typeof(global::BB84.AliceApply));
            this.BobRead = this.Factory.Get<ICallable<(IQArray<Qubit>, Int64, IQArray<Int64>), IQArray<Result>>>(typeof(global::BB84.BobRead));
            this.ConvertResultinIntArray = this.Factory.Get<ICallable<(IQArray<Result>,Int64), IQArray<Int64>>>(typeof(global::BB84.ConvertResultinIntArray));
            this.Allocate = this.Factory.Get<Allocate>(typeof(global::Microsoft.Quantum.Intrinsic.Allocate));
            this.Release = this.Factory.Get<Release>(typeof(global::Microsoft.Quantum.Intrinsic.Release));
            this.MicrosoftQuantumIntrinsicResetAll = this.Factory.Get<ICallable<IQArray<Qubit>, QVoid>>(typeof(global::Microsoft.Quantum.Intrinsic.ResetAll));
        }
        
        /// <summary>
        /// __dataIn wraps the four-part input tuple in In, while __dataOut returns the output array
        /// itself.
        /// </summary>
        public override IApplyData __dataIn((IQArray<long>, IQArray<long>, IQArray<long>,long) data) => new In(data);

        public override IApplyData __dataOut(IQArray<long> data) => data;
        
        #region Routine arguments
        public class In : QTuple<(global::Microsoft.Quantum.Simulation.Core.IQArray<long>, global::Microsoft.Quantum.Simulation.Core.IQArray<long>, global::Microsoft.Quantum.Simulation.Core.IQArray<long>,long)>, IApplyData
        {
            public In((global::Microsoft.Quantum.Simulation.Core.IQArray<long>, global::Microsoft.Quantum.Simulation.Core.IQArray<long>, global::Microsoft.Quantum.Simulation.Core.IQArray<long>,long) data) : base(data) { }

            #region Microsoft.Quantum.Simulation.Core.IApplyData
            /// <summary>
            /// The input carries only integer arrays and a count, so it exposes no qubits.
            /// </summary>
            IEnumerable<Qubit> IApplyData.Qubits => null;
            #endregion
        }
        #endregion
        
        /// <summary>
        /// Run is a static entry point that runs KeyBB84 through the given factory with the four
        /// arguments as one tuple.
        /// </summary>
        public static Task<global::Microsoft.Quantum.Simulation.Core.IQArray<long>> Run(IOperationFactory __m__, global::Microsoft.Quantum.Simulation.Core.IQArray<long> @AliceBits, global::Microsoft.Quantum.Simulation.Core.IQArray<long> @AliceBase, global::Microsoft.Quantum.Simulation.Core.IQArray<long> @BobBase,long n)
        {
            return __m__.Run<KeyBB84,(global::Microsoft.Quantum.Simulation.Core.IQArray<long>, global::Microsoft.Quantum.Simulation.Core.IQArray<long>, global::Microsoft.Quantum.Simulation.Core.IQArray<long>,long),global::Microsoft.Quantum.Simulation.Core.IQArray<long>>((@AliceBits,@AliceBase,@BobBase,n));
        }
    }
}
