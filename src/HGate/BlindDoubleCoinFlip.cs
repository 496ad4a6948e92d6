/*
 * Runs a repeated single-qubit experiment that prepares |0⟩, applies the Hadamard gate twice,
 * measures, and tallies the outcomes over a requested number of rounds. Init first resolves every
 * intrinsic callable from the operation factory, and Body then uses them on one allocated qubit.
 * The static Run entry point hands the count to the factory and returns the tally as (zeros,
 * ones). Out and the __data helpers wrap inputs and outputs for the simulation framework.
 */
namespace HGate {

    public class BlindDoubleCoinFlip : Microsoft.Quantum.Simulation.Core.Operation<System.Int64,System.ValueTuple<System.Int64, System.Int64>>, Microsoft.Quantum.Simulation.Core.ICallable, Microsoft.Quantum.Simulation.Core.IApplyData {
        public BlindDoubleCoinFlip(Microsoft.Quantum.Simulation.Core.IOperationFactory m) : base (m)  {
        }

        System.String Microsoft.Quantum.Simulation.Core.ICallable.Name => "BlindDoubleCoinFlip";
        System.String Microsoft.Quantum.Simulation.Core.ICallable.FullName => "HGate.BlindDoubleCoinFlip";
        protected Microsoft.Quantum.Intrinsic.Allocate Allocate {get; set;}
        protected Microsoft.Quantum.Intrinsic.Release Release {get; set;}
        protected Microsoft.Quantum.Simulation.Core.ICallable<(Microsoft.Quantum.Simulation.Core.Result, Microsoft.Quantum.Simulation.Core.Qubit), Microsoft.Quantum.Simulation.Core.QVoid> Set {get; set;}
        protected Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit> MicrosoftQuantumIntrinsicH {get; set;}
        protected Microsoft.Quantum.Simulation.Core.ICallable<Microsoft.Quantum.Simulation.Core.Qubit, Microsoft.Quantum.Simulation.Core.Result> MicrosoftQuantumIntrinsicM {get; set;}
        protected Microsoft.Quantum.Simulation.Core.ICallable<Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit>, Microsoft.Quantum.Simulation.Core.QVoid> MicrosoftQuantumIntrinsicResetAll {get; set;}

        /// <summary>
        /// Two Hadamards cancel (H·H is the identity), so on an ideal simulator each measurement
        /// gives Zero and the result is (count, 0); for count = 3 that is (3, 0).
        /// </summary>
        public override System.Func<System.Int64, System.ValueTuple<System.Int64, System.Int64>> Body => (__in) => {
            var count = __in;
            var successCounter = 0L;
            var failCounter = 0L;
            // A single qubit is allocated once and reused by every round, so each round must first
            // reset it with Set.
            var qubit = Allocate.Apply(1L);
            var releaseQubits = true;
            try {
                // The range runs from 1 to count inclusive, so count is also the number of rounds;
                // a count below 1 gives an empty range and the result (0, 0).
                foreach (var _ in new Microsoft.Quantum.Simulation.Core.QRange(1L, count))
                {
                    // Prepare qubit in the basic |0⟩ state
                    Set.Apply((Microsoft.Quantum.Simulation.Core.Result.Zero, qubit[0]));
        
                    // Hadamard operator will create a superposition of |0⟩ and |1⟩ states
                    MicrosoftQuantumIntrinsicH.Apply(qubit[0]);

                    // A second Hadamard operator turns the superposition back into the |0⟩ state
                    MicrosoftQuantumIntrinsicH.Apply(qubit[0]);
                    
                    // measure qubit
                    var result = MicrosoftQuantumIntrinsicM.Apply(qubit[0]);
                    
                    // counting the number of occurrences of |0⟩ or |1⟩ states
                    if (result == Microsoft.Quantum.Simulation.Core.Result.Zero)
                    {
                        failCounter += 1;
                    }
                    // A measurement result is either Zero or One, so exactly one counter rises per
                    // round and the two counters always sum to the number of rounds.
                    if (result == Microsoft.Quantum.Simulation.Core.Result.One)
                    {
                        successCounter += 1;
                    }
                }
                // Returns the qubit to |0⟩ before the finally block releases it.
                MicrosoftQuantumIntrinsicResetAll.Apply(qubit);
            }
            catch {
                // When an exception escapes, the qubit is not released and the exception is
                // rethrown unchanged.
                releaseQubits = false;
                throw;
            }
            finally {
                if (releaseQubits) {
                    Release.Apply(qubit);
                }
            }
            // Zero outcomes come first in the tuple, so callers reading the pair must treat Item1
            // as the zero tally and Item2 as the one tally.
            return (failCounter, successCounter);
        };

        /// <summary>
        /// Every callable property stays unset until this runs, so Body depends on Init having been
        /// called first.
        /// </summary>
        public override void Init()
        {
            this.Allocate = this.Factory.Get<Microsoft.Quantum.Intrinsic.Allocate>(typeof(Microsoft.Quantum.Intrinsic.Allocate));
            this.Release = this.Factory.Get<Microsoft.Quantum.Intrinsic.Release>(typeof(Microsoft.Quantum.Intrinsic.Release));
            this.Set = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable<(Microsoft.Quantum.Simulation.Core.Result, Microsoft.Quantum.Simulation.Core.Qubit), Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(Set));
            this.MicrosoftQuantumIntrinsicH = this.Factory.Get<Microsoft.Quantum.Simulation.Core.IUnitary<Microsoft.Quantum.Simulation.Core.Qubit>>(typeof(Microsoft.Quantum.Intrinsic.H));
            this.MicrosoftQuantumIntrinsicM = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable<Microsoft.Quantum.Simulation.Core.Qubit, Microsoft.Quantum.Simulation.Core.Result>>(typeof(Microsoft.Quantum.Intrinsic.M));
            this.MicrosoftQuantumIntrinsicResetAll = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable<Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit>, Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(Microsoft.Quantum.Intrinsic.ResetAll));
        }

        public class Out : Microsoft.Quantum.Simulation.Core.QTuple<System.ValueTuple<System.Int64, System.Int64>>, Microsoft.Quantum.Simulation.Core.IApplyData {
            public Out(System.ValueTuple<System.Int64, System.Int64> data) : base (data)  {}
            /// <summary>
            /// The output holds only two integers and no qubits, so there are none to report.
            /// </summary>
            System.Collections.Generic.IEnumerable<Microsoft.Quantum.Simulation.Core.Qubit> Microsoft.Quantum.Simulation.Core.IApplyData.Qubits => null;
        }

        public override Microsoft.Quantum.Simulation.Core.IApplyData __dataIn(System.Int64 data) => new Microsoft.Quantum.Simulation.Core.QTuple<System.Int64>(data);
        public override Microsoft.Quantum.Simulation.Core.IApplyData __dataOut(System.ValueTuple<System.Int64, System.Int64> data) => new Out(data);
        /// <summary>
        /// Runs the operation asynchronously through the given factory; the task completes with the
        /// same (zeros, ones) pair that Body returns.
        /// </summary>
        public static System.Threading.Tasks.Task<System.ValueTuple<System.Int64, System.Int64>> Run(Microsoft.Quantum.Simulation.Core.IOperationFactory __m__, System.Int64 count)
        {
            return __m__.Run<BlindDoubleCoinFlip, System.Int64, System.ValueTuple<System.Int64, System.Int64>>(count);
        }
    }

}
