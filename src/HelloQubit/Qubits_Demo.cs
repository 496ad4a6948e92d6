/*
 * Runs a one-qubit demonstration on a quantum simulator. It allocates a qubit and steps it through
 * X, H and S, then Rx and Ry rotations. After each stage it prints a label, a full machine-state
 * dump and a separator line. Init resolves every intrinsic operation from the operation factory
 * into the protected properties, and Body depends on it having run first. Run is the entry point
 * that hands the operation to a factory and returns a task for its completion.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Quantum.Simulation.Core;
using Microsoft.Quantum.Intrinsic;
using Microsoft.Quantum.Diagnostics;

namespace HelloQubit {
    [SourceLocation("C:/Users/jdoe/Desktop/Quantum/Qubits/qubits.qs", OperationFunctor.Body, 5, -1)]
    public class Qubits_Demo : Operation<QVoid, QVoid>, ICallable, IApplyData {

        public Qubits_Demo(IOperationFactory m) : base(m) {
        }
        String Microsoft.Quantum.Simulation.Core.ICallable.Name => "Qubits_Demo";
        String Microsoft.Quantum.Simulation.Core.ICallable.FullName => "HelloQubit.Qubits_Demo";

        protected Microsoft.Quantum.Intrinsic.Allocate Allocate { get; set; }

        protected Microsoft.Quantum.Intrinsic.Release Release { get; set; }

        protected ICallable<String, QVoid> MicrosoftQuantumIntrinsicMessage { get; set; }

        protected ICallable MicrosoftQuantumDiagnosticsDumpMachine { get; set; }

        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicX { get; set; }

        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicH { get; set; }

        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicS { get; set; }

        protected IUnitary<(Double,Qubit)> MicrosoftQuantumIntrinsicRx { get; set; }

        protected IUnitary<(Double,Qubit)> MicrosoftQuantumIntrinsicRy { get; set; }

        protected ICallable<Qubit, QVoid> MicrosoftQuantumIntrinsicReset { get; set; }


        /// <summary>
        /// The qubit is handed back through Release only if the whole sequence finishes, and Reset
        /// at the end returns it to |0⟩ before that. If any step throws, the catch clears
        /// releaseQubit and rethrows, so the finally block skips Release and the exception
        /// propagates to the caller.
        /// </summary>
        public override Func<QVoid, QVoid> Body => (__in__) =>
        {
            // Printed between dumps to separate one stage's output from the next; the last dump
            // has no separator after it.
            var lineout = "--------------------------------------------------------------------------------------------------";
            var q = Allocate.Apply();
            bool releaseQubit = true;
            try
            {
                try
                {
                    MicrosoftQuantumIntrinsicMessage.Apply("State |0⟩:");
                    // DumpMachine is held as a non-generic ICallable, so its QVoid type argument
                    // is supplied here at each call.
                    MicrosoftQuantumDiagnosticsDumpMachine.Apply<QVoid>(QVoid.Instance);
                    MicrosoftQuantumIntrinsicMessage.Apply(lineout);
                    MicrosoftQuantumIntrinsicX.Apply(q);
                    MicrosoftQuantumIntrinsicMessage.Apply("State |1⟩:");
                    MicrosoftQuantumDiagnosticsDumpMachine.Apply<QVoid>(QVoid.Instance);
                    MicrosoftQuantumIntrinsicMessage.Apply(lineout);
                    MicrosoftQuantumIntrinsicH.Apply(q);
                    MicrosoftQuantumIntrinsicMessage.Apply("State |-⟩:");
                    MicrosoftQuantumDiagnosticsDumpMachine.Apply<QVoid>(QVoid.Instance);
                    MicrosoftQuantumIntrinsicMessage.Apply(lineout);
                    MicrosoftQuantumIntrinsicS.Apply(q);
                    MicrosoftQuantumIntrinsicMessage.Apply("State |-i⟩:");
                    MicrosoftQuantumDiagnosticsDumpMachine.Apply<QVoid>(QVoid.Instance);
                    MicrosoftQuantumIntrinsicMessage.Apply(lineout);
                    // Angles are in radians: 2.0 about the X axis, then 1.0 about the Y axis,
                    // applied to the state left by S. The result is what the next message calls
                    // the uneven superposition.
                    MicrosoftQuantumIntrinsicRx.Apply((2.0, q));
                    MicrosoftQuantumIntrinsicRy.Apply((1.0, q));
                    MicrosoftQuantumIntrinsicMessage.Apply("Uneven superposition state:");
                    MicrosoftQuantumDiagnosticsDumpMachine.Apply<QVoid>(QVoid.Instance);
                    MicrosoftQuantumIntrinsicReset.Apply(q);
                }
                catch
                {
                    releaseQubit = false;
                    throw;
                }
            }
            finally
            {
                if (releaseQubit)
                {
                    Release.Apply(q);
                }
            }

            return QVoid.Instance;
        };
        /// <summary>
        /// Fills every callable property from the factory; until this runs they are null and Body
        /// would fail on its first call. Message and Reset are taken as plain callables, X, H, S,
        /// Rx and Ry as IUnitary, and DumpMachine by its open generic type.
        /// </summary>
        public override void Init()
        {
            Allocate = this.Factory.Get<Microsoft.Quantum.Intrinsic.Allocate>(typeof(Microsoft.Quantum.Intrinsic.Allocate));
            Release = this.Factory.Get<Microsoft.Quantum.Intrinsic.Release>(typeof(Microsoft.Quantum.Intrinsic.Release));
            MicrosoftQuantumIntrinsicMessage = this.Factory.Get<ICallable<String, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Message));
            MicrosoftQuantumDiagnosticsDumpMachine = this.Factory.Get<ICallable>(typeof(Microsoft.Quantum.Diagnostics.DumpMachine<>));
            MicrosoftQuantumIntrinsicX = this.Factory.Get<IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.X));
            MicrosoftQuantumIntrinsicH = this.Factory.Get<IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.H));
            MicrosoftQuantumIntrinsicS = this.Factory.Get<IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.S));
            MicrosoftQuantumIntrinsicRx = this.Factory.Get<IUnitary<(Double,Qubit)>>(typeof(Microsoft.Quantum.Intrinsic.Rx));
            MicrosoftQuantumIntrinsicRy = this.Factory.Get<IUnitary<(Double,Qubit)>>(typeof(Microsoft.Quantum.Intrinsic.Ry));
            MicrosoftQuantumIntrinsicReset = this.Factory.Get<ICallable<Qubit, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Reset));
        }
        /// <summary>
        /// The operation takes and returns no values, so the QVoid is passed through as its own
        /// apply data in both directions.
        /// </summary>
        public override IApplyData __dataIn(QVoid data) => data;
        public override IApplyData __dataOut(QVoid data) => data;

        /// <summary>
        /// Asks the given factory to create and run this operation with no argument; the returned
        /// task completes once Body has finished or thrown.
        /// </summary>
        public static Task<QVoid> Run(IOperationFactory __m__) {
            return __m__.Run<Qubits_Demo, QVoid, QVoid>(QVoid.Instance);
        }

    }
}
