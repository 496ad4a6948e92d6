/*
 * Implements the receiving half of superdense coding and a round-trip test of it on a quantum
 * simulator. decode applies CNOT and then H to a qubit pair, measures each qubit into a 0/1
 * integer, resets both qubits, logs the pair and returns it. superDenseSendTest allocates two
 * qubits, hands them with two integers to encode, then passes the same qubits to decode and
 * returns decode's pair. Each Body calls only the callables that Init fetches from the factory, so
 * Init must run before Body. The static Run methods pack their arguments into the input tuple and
 * hand it to the factory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Quantum.Simulation.Core;

#pragma warning disable 1591

#line 24 "C:/Users/user/PycharmProjects/QM_demos/QCTutorials/SuperdenseCoding.qs"
namespace SuperdenseCoding {
    /// <summary>
    /// Takes (m, q) and returns (r, s), where r comes from measuring m and s from measuring q: 1
    /// for Result.One and 0 otherwise.
    /// </summary>
    [SourceLocation("C:/Users/user/PycharmProjects/QM_demos/QCTutorials/SuperdenseCoding.qs", OperationFunctor.Body, 24, 44)]
    public class decode : Operation<(Qubit,Qubit), (long,long)>, ICallable, IApplyData
    {
        public decode(IOperationFactory m) : base(m)
        {
        }

        String ICallable.Name => "decode";

        String ICallable.FullName => "SuperdenseCoding.decode";

        public static OperationInfo<(Qubit,Qubit), (long,long)> Info => new OperationInfo<(Qubit,Qubit), (long,long)>(typeof(decode));

        /// <summary>
        /// These callable properties are null until Init assigns them, and Body uses them without
        /// checks.
        /// </summary>
        protected Microsoft.Quantum.Simulation.Core.ICallable<long, String> MicrosoftQuantumConvertIntAsString { get; set; }

        protected Microsoft.Quantum.Simulation.Core.IUnitary<(Qubit,Qubit)> MicrosoftQuantumIntrinsicCNOT { get; set; }

        protected Microsoft.Quantum.Simulation.Core.IUnitary<Qubit> MicrosoftQuantumIntrinsicH { get; set; }

        protected Microsoft.Quantum.Simulation.Core.ICallable<Qubit, Result> MicrosoftQuantumIntrinsicM { get; set; }

        protected Microsoft.Quantum.Simulation.Core.ICallable<String, QVoid> MicrosoftQuantumIntrinsicMessage { get; set; }

        protected Microsoft.Quantum.Simulation.Core.ICallable<Qubit, QVoid> MicrosoftQuantumIntrinsicReset { get; set; }

        /// <summary>
        /// Worked example: for the pair (|00⟩+|11⟩)/√2, CNOT with m as control gives
        /// (|00⟩+|10⟩)/√2, then H on m gives |00⟩, so the result is (0,0). For (|01⟩+|10⟩)/√2 the
        /// same steps give |01⟩, so the result is (0,1).
        /// </summary>
        public override Func<(Qubit,Qubit), (long,long)> Body => (__in) => 
        {
            var (m,q) = __in;
            // CNOT must come before H, because only in this order do the two gates undo the
            // H-then-CNOT preparation of a Bell pair.
            MicrosoftQuantumIntrinsicCNOT.Apply(new ValueTuple<Qubit,Qubit>(m, q));
            MicrosoftQuantumIntrinsicH.Apply(m);
            long r = 0L;
            long s = 0L;
            // Only Result.One sets the value to 1; Result.Zero leaves the default 0.
            if (MicrosoftQuantumIntrinsicM.Apply(m) == Result.One)
            {
                r = 1L;
            }

            if (MicrosoftQuantumIntrinsicM.Apply(q) == Result.One)
            {
                s = 1L;
            }

            // Resetting leaves both qubits in |0⟩ after measurement, so the caller gets them back
            // ready for release.
            MicrosoftQuantumIntrinsicReset.Apply(m);
            MicrosoftQuantumIntrinsicReset.Apply(q);
            // Logs the pair as text, for example "Finished Decoding, result is (1, 0)", before
            // returning it.
            MicrosoftQuantumIntrinsicMessage.Apply((("Finished Decoding, result is (" + MicrosoftQuantumConvertIntAsString.Apply(r)) + ", ") + (MicrosoftQuantumConvertIntAsString.Apply(s) + ")"));
            return (r,s);
        }

        ;

        /// <summary>
        /// Resolves each dependency from the factory by its type. This must run before Body, which
        /// dereferences these properties.
        /// </summary>
        public override void Init()
        {
            this.MicrosoftQuantumConvertIntAsString = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable<long, String>>(typeof(Microsoft.Quantum.Convert.IntAsString));
            this.MicrosoftQuantumIntrinsicCNOT = this.Factory.Get<Microsoft.Quantum.Simulation.Core.IUnitary<(Qubit,Qubit)>>(typeof(Microsoft.Quantum.Intrinsic.CNOT));
            this.MicrosoftQuantumIntrinsicH = this.Factory.Get<Microsoft.Quantum.Simulation.Core.IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.H));
            this.MicrosoftQuantumIntrinsicM = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable<Qubit, Result>>(typeof(Microsoft.Quantum.Intrinsic.M));
            this.MicrosoftQuantumIntrinsicMessage = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable<String, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Message));
            this.MicrosoftQuantumIntrinsicReset = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable<Qubit, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Reset));
        }

        public override IApplyData __dataIn((Qubit,Qubit) data) => new In(data);

        public override IApplyData __dataOut((long,long) data) => new Out(data);

        /// <summary>
        /// Packs alice and bob into the input tuple and has the factory run decode, returning a
        /// task that completes with (r, s).
        /// </summary>
        public static System.Threading.Tasks.Task<(long,long)> Run(IOperationFactory __m__, Qubit alice, Qubit bob)
        {
            return __m__.Run<decode, (Qubit,Qubit), (long,long)>(new ValueTuple<Qubit,Qubit>(alice, bob));
        }

        public class In : QTuple<(Qubit,Qubit)>, IApplyData
        {
            public In((Qubit,Qubit) data) : base(data)
            {
            }

            /// <summary>
            /// Reports both input qubits in tuple order, first m and then q.
            /// </summary>
            IEnumerable<Qubit> IApplyData.Qubits
            {
                get
                {
                    yield return this.Data.Item1;
                    yield return this.Data.Item2;
                }
            }
        }

        public class Out : QTuple<(long,long)>, IApplyData
        {
            public Out((long,long) data) : base(data)
            {
            }

            /// <summary>
            /// The output holds only integers, so there are no qubits to report.
            /// </summary>
            IEnumerable<Qubit> IApplyData.Qubits => null;
        }
    }
} // namespace SuperdenseCoding

namespace SuperdenseCoding {
    /// <summary>
    /// Round trip: allocates a qubit pair, encodes two integers onto it with encode, and returns
    /// whatever decode reads back.
    /// </summary>
    [SourceLocation("C:/Users/user/PycharmProjects/QM_demos/QCTutorials/SuperdenseCoding.qs", OperationFunctor.Body, 44, -1)]
    public class superDenseSendTest : Operation<(long,long), (long,long)>, ICallable, IApplyData
    {
        public superDenseSendTest(IOperationFactory m) : base(m)
        {
        }

        String ICallable.Name => "superDenseSendTest";

        String ICallable.FullName => "SuperdenseCoding.superDenseSendTest";

        public static OperationInfo<(long,long), (long,long)> Info => new OperationInfo<(long,long), (long,long)>(typeof(superDenseSendTest));

        protected Microsoft.Quantum.Intrinsic.Allocate Allocate { get; set; }

        protected Microsoft.Quantum.Intrinsic.Release Release { get; set; }

        protected Microsoft.Quantum.Simulation.Core.ICallable<(Qubit,Qubit), (long,long)> decode { get; set; }

        protected Microsoft.Quantum.Simulation.Core.ICallable<(Qubit,Qubit,long,long), QVoid> encode { get; set; }

        public override Func<(long,long), (long,long)> Body => (__in) => 
        {
            var (bit1,bit2) = __in;
            Qubit alice = null;
            Qubit bob = null;
            bool releaseQubits = true;
            // Both qubits are allocated before the try block, so both exist whenever the finally
            // block runs.
            alice = this.Allocate.Apply();
            bob = this.Allocate.Apply();
            try
            {
                // encode must run first, because decode measures the state that encode leaves on
                // alice and bob.
                this.encode.Apply(new ValueTuple<Qubit,Qubit,long,long>(alice, bob, bit1, bit2));
                return this.decode.Apply(new ValueTuple<Qubit,Qubit>(alice, bob));
            }

            catch
            {
                // If encode or decode throws, the flag is cleared, so the finally block skips
                // Release and the exception propagates unchanged.
                releaseQubits = false;
                throw;
            }

            finally
            {
                // On the normal path the qubits are released after decode has returned; decode has
                // already reset both of them to |0⟩.
                if (releaseQubits)
                {
                    this.Release.Apply(alice);
                    this.Release.Apply(bob);
                }
            }

            ;
        }

        ;

        public override void Init()
        {
            this.Allocate = this.Factory.Get<Microsoft.Quantum.Intrinsic.Allocate>(typeof(Microsoft.Quantum.Intrinsic.Allocate));
            this.Release = this.Factory.Get<Microsoft.Quantum.Intrinsic.Release>(typeof(Microsoft.Quantum.Intrinsic.Release));
            // Inside typeof, names resolve as types, so decode and encode here refer to the
            // operation classes and not to the properties of the same name.
            this.decode = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable<(Qubit,Qubit), (long,long)>>(typeof(decode));
            this.encode = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable<(Qubit,Qubit,long,long), QVoid>>(typeof(encode));
        }

        public override IApplyData __dataIn((long,long) data) => new In(data);

        public override IApplyData __dataOut((long,long) data) => new Out(data);

        /// <summary>
        /// Entry point for a round trip. For example, Run(factory, 1, 0) sends the bits through
        /// encode and decode, and the returned task completes with decode's pair.
        /// </summary>
        public static System.Threading.Tasks.Task<(long,long)> Run(IOperationFactory __m__, long bit1, long bit2)
        {
            return __m__.Run<superDenseSendTest, (long,long), (long,long)>(new ValueTuple<long,long>(bit1, bit2));
        }

        public class In : QTuple<(long,long)>, IApplyData
        {
            public In((long,long) data) : base(data)
            {
            }

            /// <summary>
            /// The inputs are plain integers, so there are no qubits to report.
            /// </summary>
            IEnumerable<Qubit> IApplyData.Qubits => null;
        }

        public class Out : QTuple<(long,long)>, IApplyData
        {
            public Out((long,long) data) : base(data)
            {
            }

            IEnumerable<Qubit> IApplyData.Qubits => null;
        }
    }
} // namespace SuperdenseCoding
#line hidden
#pragma warning restore 1591
