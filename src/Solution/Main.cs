/*
 * Prepares three qubits in the all-ones state, passes them with an extra qubit to Solve, measures
 * that extra qubit and prints "Divisible" when the result is One, otherwise "Nope". Init fills
 * every callable property from the factory, so it must run before Body. Qubits are reset before
 * release, and if an exception escapes, release is skipped and the exception is rethrown.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Quantum.Simulation.Core;
using Microsoft.Quantum.Intrinsic;
using Microsoft.Quantum.Canon;


namespace Solution {
    public class Main : Operation<QVoid, QVoid>, ICallable {
        public Main(IOperationFactory m) : base(m) {
        }

        string ICallable.Name => "Main";

        string ICallable.FullName => "Solution.Main";

        protected Allocate Allocate { get; set; }

        protected Release Release { get; set; }

        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicX { get; set; }

        protected IUnitary<(IQArray<Qubit>, Qubit)> Solve { get; set; }

        protected ICallable<Qubit, Result> MicrosoftQuantumIntrinsicM { get; set; }

        protected ICallable<string, QVoid> MicrosoftQuantumIntrinsicMessage { get; set; }

        protected ICallable<IQArray<Qubit>, QVoid> MicrosoftQuantumIntrinsicResetAll { get; set; }

        protected ICallable<Qubit, QVoid> MicrosoftQuantumIntrinsicReset { get; set; }

        public override Func<QVoid, QVoid> Body => (QVoid __in__) => {
            IQArray<Qubit> q = Allocate.Apply(3L);
            Qubit aux = Allocate.Apply();
            // Cleared only by the catch, so the finally block returns the qubits only when the
            // body finished normally.
            bool release = true;
            try {
                try {
                    // Freshly allocated qubits start in the zero state, so flipping all three
                    // gives the input 111.
                    MicrosoftQuantumIntrinsicX.Apply(q[0]);
                    MicrosoftQuantumIntrinsicX.Apply(q[1]);
                    MicrosoftQuantumIntrinsicX.Apply(q[2]);
                    Solve.Apply((q,aux));
                    // Only the extra qubit is measured; the three input qubits are not read.
                    Result result = MicrosoftQuantumIntrinsicM.Apply(aux);
                    if (result == Result.One) {
                        MicrosoftQuantumIntrinsicMessage.Apply("Divisible");
                    } else {
                        MicrosoftQuantumIntrinsicMessage.Apply("Nope");
                    }
                    // Qubits go back to the zero state here because Release expects them reset.
                    MicrosoftQuantumIntrinsicResetAll.Apply(q);
                    MicrosoftQuantumIntrinsicReset.Apply(aux);
                } catch {
                    // Skipping release on failure leaves the qubits allocated while the original
                    // exception propagates unchanged.
                    release = false;
                    throw;
                }
            }
            finally {
                if (release) {
                    Release.Apply(q);
                    Release.Apply(aux);
                }
            }
            return QVoid.Instance;
        };

        /// <summary>
        /// Binds each property to the operation for its type; Body calls these, so a missing
        /// binding leaves a property null.
        /// </summary>
        public override void Init() {
            Allocate = Factory.Get<Allocate>(typeof(Allocate));
            Release = Factory.Get<Release>(typeof(Release));
            MicrosoftQuantumIntrinsicX = Factory.Get<IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.X));
            Solve = Factory.Get<IUnitary<(IQArray<Qubit>, Qubit)>>(typeof(Solve));
            MicrosoftQuantumIntrinsicM = Factory.Get<ICallable<Qubit, Result>>(typeof(Microsoft.Quantum.Intrinsic.M));
            MicrosoftQuantumIntrinsicMessage = Factory.Get<ICallable<string, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Message));
            MicrosoftQuantumIntrinsicResetAll = Factory.Get<ICallable<IQArray<Qubit>, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.ResetAll));
            MicrosoftQuantumIntrinsicReset = Factory.Get<ICallable<Qubit, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Reset));
        }

        public override IApplyData __dataIn(QVoid data) => data;

        public override IApplyData __dataOut(QVoid data) => data;

        /// <summary>
        /// Runs Main through the given factory with the empty QVoid input.
        /// </summary>
        public static Task<QVoid> Run(IOperationFactory __m__) {
            return __m__.Run<Main, QVoid, QVoid>(QVoid.Instance);
        }
    }    
        

}
