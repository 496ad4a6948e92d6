/*
 * Helpers for a BB84-style exchange, run on a quantum simulator. RandomBit yields a classical
 * random bit by measuring a qubit in superposition. AliceApply encodes each bit into a qubit in
 * her chosen basis. BobRead measures each qubit in his own basis. ConvertResultinIntArray turns
 * those measurements into 0/1 integers, and PrintVetorInt prints them. Each operation resolves its
 * intrinsic callables from the factory in Init, which must run before Body, and is executed
 * through its static Run.
 */
namespace BB84 {
    using Microsoft.Quantum.Intrinsic;
    using Microsoft.Quantum.Measurement; //for MResetZ
    using Microsoft.Quantum.Simulation.Core;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    //gera um bit aleatorio
    public class RandomBit : Operation<QVoid, long>, ICallable, IApplyData {
        public RandomBit(IOperationFactory m) : base(m) {
        }

        string ICallable.Name => "RandomBit";

        string ICallable.FullName => "BB84.RandomBit";

        protected Allocate Allocate { get; set; }

        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicH { get; set; }

        protected Release Release { get; set; }

        protected ICallable<Qubit, Result> MicrosoftQuantumMeasurementMResetZ { get; set; }

        /// <summary>
        /// Allocate gives a qubit in |0⟩, and H puts it in equal superposition, so the Z
        /// measurement returns One or Zero with probability one half each.
        /// </summary>
        public override Func<QVoid, long> Body => (QVoid input) => {
            Qubit qubit = Allocate.Apply();
            try {
                MicrosoftQuantumIntrinsicH.Apply(qubit);
                // MResetZ also returns the qubit to |0⟩, which is the state Release expects.
                if (MicrosoftQuantumMeasurementMResetZ.Apply(qubit) == Result.One) {
                    return 1L;
                }
                return 0L;
            } finally {
                Release.Apply(qubit);
            }
        };

        /// <summary>
        /// Binds each property to its implementation in the factory; Body would use unset
        /// properties if this had not run.
        /// </summary>
        public override void Init() {
            Allocate = Factory.Get<Allocate>(typeof(Allocate));
            MicrosoftQuantumIntrinsicH = Factory.Get<IUnitary<Qubit>>(typeof(H));
            Release = Factory.Get<Release>(typeof(Release));
            MicrosoftQuantumMeasurementMResetZ = Factory.Get<ICallable<Qubit, Result>>(typeof(MResetZ));
        }

        public override IApplyData __dataIn(QVoid data) => data;

        /// <summary>
        /// Wraps the returned bit so the runtime can report the call's output.
        /// </summary>
        public override IApplyData __dataOut(long data) => new QTuple<long>(data);

        /// <summary>
        /// Runs the operation on the given simulator and completes with 0 or 1.
        /// </summary>
        public static Task<long> Run(IOperationFactory __m__) {
            return __m__.Run<RandomBit, QVoid, long>(QVoid.Instance);
        }
    }

    public class PrintVetorInt : Operation<(IQArray<long>, long), QVoid>, ICallable, IApplyData {
        public PrintVetorInt(IOperationFactory m) : base(m) {
        }

        string ICallable.Name => "PrintVetorInt";

        string ICallable.FullName => "BB84.PrintVetorInt";

        protected ICallable<long, string> MicrosoftQuantumConvertIntAsString { get; set; }

        protected ICallable<string, QVoid> MicrosoftQuantumIntrinsicMessage { get; set; }

        /// <summary>
        /// Prints the first n entries on one line, each preceded by a space, so [1,0,1] with n = 3
        /// prints " 1 0 1". n must not exceed the array length.
        /// </summary>
        public override Func<(IQArray<long>, long), QVoid> Body => ((IQArray<long>, long) input) => {
            var (v, n) = input;
            string s = "";
            // QRange bounds are inclusive, so 0..n-1 covers n indices; with n = 0 the range is
            // empty and an empty message is printed.
            foreach (long i in new QRange(0L, n - 1L)) {
                s = s + " " + MicrosoftQuantumConvertIntAsString.Apply(v[i]);
            }
            MicrosoftQuantumIntrinsicMessage.Apply(s);
            return QVoid.Instance;
        };

        public override void Init() {
            MicrosoftQuantumConvertIntAsString = Factory.Get<ICallable<long, string>>(typeof(Microsoft.Quantum.Convert.IntAsString));
            MicrosoftQuantumIntrinsicMessage = Factory.Get<ICallable<string, QVoid>>(typeof(Message));
        }

        public override IApplyData __dataIn((IQArray<long>, long) data) => new In(data);

        public override IApplyData __dataOut(QVoid data) => data;

        public static Task<QVoid> Run(IOperationFactory __m__, IQArray<long> v, long n) {
            return __m__.Run<PrintVetorInt, (IQArray<long>, long), QVoid>((v, n));
        }

        public class In : QTuple<(IQArray<long>, long)>, IApplyData {
            public In((IQArray<long>, long) data) : base(data) {
            }

            /// <summary>
            /// Integer input holds no qubits, so the runtime has none to track.
            /// </summary>
            IEnumerable<Qubit> IApplyData.Qubits => null;
        }
    }

    public class ConvertResultinIntArray : Operation<(IQArray<Result>, long), IQArray<long>>, ICallable, IApplyData {
        public ConvertResultinIntArray(IOperationFactory m) : base(m) {
        }

        string ICallable.Name => "ConvertResultinIntArray";

        string ICallable.FullName => "BB84.ConvertResultinIntArray";

        /// <summary>
        /// Maps each of the first n Results to a long, One to 1 and Zero to 0, so [One, Zero] with
        /// n = 2 gives [1, 0].
        /// </summary>
        public override Func<(IQArray<Result>, long), IQArray<long>> Body => ((IQArray<Result>, long) input) => {
            var (v, n) = input;
            // Creates a new array of length n, which is filled in place by Modify.
            QArray<long> vet = QArray<long>.Create(n);

            foreach (long i in new QRange(0L, n - 1L)) {
                if (v[i] == Result.One) {
                    vet.Modify(i, 1L);
                } else {
                    vet.Modify(i, 0L);
                }
            }

            return vet;
        };

        /// <summary>
        /// No intrinsics are called, so there is nothing to bind.
        /// </summary>
        public override void Init() {
        }

        public override IApplyData __dataIn((IQArray<Result>, long) data) => new In(data);

        public override IApplyData __dataOut(IQArray<long> data) => data;

        public static Task<IQArray<long>> Run(IOperationFactory __m__, IQArray<Result> v, long n) {
            return __m__.Run<ConvertResultinIntArray, (IQArray<Result>, long), IQArray<long>>((v, n));
        }

        public class In : QTuple<(IQArray<Result>, long)>, IApplyData {
            public In((IQArray<Result>, long) data) : base(data) {
            }

            IEnumerable<Qubit> IApplyData.Qubits => null;
        }
    }

    public class AliceApply : Operation<(IQArray<Qubit>, long, IQArray<long>, IQArray<long>), QVoid>, ICallable, IApplyData {
        public AliceApply(IOperationFactory m) : base(m) {
        }

        string ICallable.Name => "AliceApply";

        string ICallable.FullName => "BB84.AliceApply";

        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicH { get; set; }

        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicX { get; set; }

        /// <summary>
        /// Expects every qubit in |0⟩. Per index, bit and basis give |0⟩ (0,0), |1⟩ (1,0), |+⟩
        /// (0,1) or |−⟩ (1,1). Any value other than 1 counts as 0.
        /// </summary>
        public override Func<(IQArray<Qubit>, long, IQArray<long>, IQArray<long>), QVoid> Body => ((IQArray<Qubit>, long, IQArray<long>, IQArray<long>) input) => {
            var (qubits, n, AliceBits, AliceBase) = input;
            foreach (long i in new QRange(0L, n - 1L)) {
                // X must come before H. Applying H first would turn a 1 in basis 1 into |+⟩,
                // because X leaves |+⟩ unchanged, and the bit would be lost.
                if (AliceBits[i] == 1L) {
                    MicrosoftQuantumIntrinsicX.Apply(qubits[i]);
                }
                if (AliceBase[i] == 1L) {
                    MicrosoftQuantumIntrinsicH.Apply(qubits[i]);
                }
            }
            return QVoid.Instance;
        };

        public override void Init() {
            MicrosoftQuantumIntrinsicH = Factory.Get<IUnitary<Qubit>>(typeof(H));
            MicrosoftQuantumIntrinsicX = Factory.Get<IUnitary<Qubit>>(typeof(X));
        }

        public override IApplyData __dataIn((IQArray<Qubit>, long, IQArray<long>, IQArray<long>) data) => new In(data);

        public override IApplyData __dataOut(QVoid data) => data;

        public static Task<QVoid> Run(IOperationFactory __m__, IQArray<Qubit> qubits, long n, IQArray<long> AliceBits, IQArray<long> AliceBase) {
            return __m__.Run<AliceApply, (IQArray<Qubit>, long, IQArray<long>, IQArray<long>), QVoid>((qubits, n, AliceBits, AliceBase));
        }

        public class In : QTuple<(IQArray<Qubit>, long, IQArray<long>, IQArray<long>)>, IApplyData {
            public In((IQArray<Qubit>, long, IQArray<long>, IQArray<long>) data) : base(data) {
            }

            /// <summary>
            /// Exposes the qubits in the array to the runtime, since this call acts on them.
            /// </summary>
            IEnumerable<Qubit> IApplyData.Qubits => (Data.Item1 as IApplyData)?.Qubits;
        }
    }

    public class BobRead : Operation<(IQArray<Qubit>, long, IQArray<long>), IQArray<Result>>, ICallable, IApplyData {
        public BobRead(IOperationFactory m) : base(m) {
        }

        string ICallable.Name => "BobRead";

        string ICallable.FullName => "BB84.BobRead";

        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicH { get; set; }

        protected ICallable<Qubit, Result> MicrosoftQuantumIntrinsicM { get; set; }

        /// <summary>
        /// Measures the first n qubits, each in the basis Bob chose for that index, and returns the
        /// Results in index order.
        /// </summary>
        public override Func<(IQArray<Qubit>, long, IQArray<long>), IQArray<Result>> Body => ((IQArray<Qubit>, long, IQArray<long>) input) => {
            var (qubits, n, BobBase) = input;
            QArray<Result> result = QArray<Result>.Create(n);
            foreach (long i in new QRange(0L, n - 1L)) {
                // H rotates the Hadamard basis onto the Z basis, so a |−⟩ prepared by Alice in
                // basis 1 reads One. When the bases differ, the outcome is random.
                if (BobBase[i] == 1L) {
                    MicrosoftQuantumIntrinsicH.Apply(qubits[i]);
                }
                // M does not reset the qubit, so it stays in its measured state and the caller
                // still owns it.
                result.Modify(i, MicrosoftQuantumIntrinsicM.Apply(qubits[i]));
            }
            return result;
        };

        public override void Init() {
            MicrosoftQuantumIntrinsicH = Factory.Get<IUnitary<Qubit>>(typeof(H));
            MicrosoftQuantumIntrinsicM = Factory.Get<ICallable<Qubit, Result>>(typeof(M));
        }

        public override IApplyData __dataIn((IQArray<Qubit>, long, IQArray<long>) data) => new In(data);

        public override IApplyData __dataOut(IQArray<Result> data) => data;

        public static Task<IQArray<Result>> Run(IOperationFactory __m__, IQArray<Qubit> qubits, long n, IQArray<long> BobBase) {
            return __m__.Run<BobRead, (IQArray<Qubit>, long, IQArray<long>), IQArray<Result>>((qubits, n, BobBase));
        }

        public class In : QTuple<(IQArray<Qubit>, long, IQArray<long>)>, IApplyData {
            public In((IQArray<Qubit>, long, IQArray<long>) data) : base(data) {
            }

            /// <summary>
            /// Item1 is the qubit array, handed to the runtime like AliceApply's input.
            /// </summary>
            IEnumerable<Qubit> IApplyData.Qubits => (Data.Item1 as IApplyData)?.Qubits;
        }
    }
}
