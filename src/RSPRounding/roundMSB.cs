/*
 * Flips a result qubit controlled on the first qubit of an array, using one CNOT. If the result
 * starts in |0>, it ends holding that qubit's computational-basis value. Init must run first: it
 * fetches the CNOT (and Length) callables from the factory into properties that Body reads. Run
 * hands the (array, qubit) pair to the factory, which calls Body with it. In wraps that same pair
 * and reports its qubits.
 */
using Microsoft.Quantum.Simulation.Core;

namespace RSPRounding {
    [SourceLocation("/home/user/projects/RSP%20Rounding/Lower%20Level%20Version/OperationsRounding.qs", OperationFunctor.Body, 37, 42)]
    public class roundMSB : Microsoft.Quantum.Simulation.Core.Operation<(Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit>, Microsoft.Quantum.Simulation.Core.Qubit), Microsoft.Quantum.Simulation.Core.QVoid>, Microsoft.Quantum.Simulation.Core.ICallable, Microsoft.Quantum.Simulation.Core.IApplyData
    {
        public roundMSB(Microsoft.Quantum.Simulation.Core.IOperationFactory m) : base (m)
        {
        }
        
        string Microsoft.Quantum.Simulation.Core.ICallable.Name => "roundMSB";
        
        string Microsoft.Quantum.Simulation.Core.ICallable.FullName => "RSPRounding.roundMSB";
        
        /// <summary>
        /// A new OperationInfo is built on each access, tied to this type and its (qubit array,
        /// qubit) to QVoid signature.
        /// </summary>
        public static Microsoft.Quantum.Simulation.Core.OperationInfo<(Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit>, Microsoft.Quantum.Simulation.Core.Qubit), Microsoft.Quantum.Simulation.Core.QVoid> Info => new Microsoft.Quantum.Simulation.Core.OperationInfo<(Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit>, Microsoft.Quantum.Simulation.Core.Qubit), Microsoft.Quantum.Simulation.Core.QVoid>(typeof(roundMSB));
        
        protected Microsoft.Quantum.Simulation.Core.ICallable Length
        {
            get;
            set;
        }
        
        /// <summary>
        /// Stays null until Init assigns it, so Body cannot apply the gate before Init.
        /// </summary>
        protected Microsoft.Quantum.Simulation.Core.IUnitary<(Microsoft.Quantum.Simulation.Core.Qubit, Microsoft.Quantum.Simulation.Core.Qubit)> MicrosoftQuantumIntrinsicCNOT
        {
            get;
            set;
        }
        
        public override System.Func<(Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit>, Microsoft.Quantum.Simulation.Core.Qubit), Microsoft.Quantum.Simulation.Core.QVoid> Body => (__in) =>
            {
                var (b, c) = __in;
                var m = b.Length;
                // Index 0 is the control and c is the target, so b must hold at least one qubit.
                // No other element of b is touched.
                MicrosoftQuantumIntrinsicCNOT.Apply((b[0L], c));
                return QVoid.Instance;
            }
        ;

        public override void Init()
        {
            // Length<> is an open generic type, so it is stored as a plain ICallable rather than a
            // typed operation.
            this.Length = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable>(typeof(Microsoft.Quantum.Core.Length<>));
            this.MicrosoftQuantumIntrinsicCNOT = this.Factory.Get<Microsoft.Quantum.Simulation.Core.IUnitary<(Microsoft.Quantum.Simulation.Core.Qubit, Microsoft.Quantum.Simulation.Core.Qubit)>>(typeof(Microsoft.Quantum.Intrinsic.CNOT));
        }
        
        public override Microsoft.Quantum.Simulation.Core.IApplyData __dataIn((Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit>, Microsoft.Quantum.Simulation.Core.Qubit) data) => new In(data);
        
        /// <summary>
        /// QVoid is returned unchanged because it already serves as IApplyData.
        /// </summary>
        public override Microsoft.Quantum.Simulation.Core.IApplyData __dataOut(Microsoft.Quantum.Simulation.Core.QVoid data) => data;
        
        /// <summary>
        /// anc becomes b and res becomes c in Body. The task completes when the factory finishes
        /// running the operation.
        /// </summary>
        public static System.Threading.Tasks.Task<Microsoft.Quantum.Simulation.Core.QVoid> Run(Microsoft.Quantum.Simulation.Core.IOperationFactory __m__, Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit> anc, Microsoft.Quantum.Simulation.Core.Qubit res)
        {
            return __m__.Run<roundMSB, (Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit>, Microsoft.Quantum.Simulation.Core.Qubit), Microsoft.Quantum.Simulation.Core.QVoid>((anc, res));
        }
        
        public class In : Microsoft.Quantum.Simulation.Core.QTuple<(Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit>, Microsoft.Quantum.Simulation.Core.Qubit)>, Microsoft.Quantum.Simulation.Core.IApplyData
        {
            public In((Microsoft.Quantum.Simulation.Core.IQArray<Microsoft.Quantum.Simulation.Core.Qubit>, Microsoft.Quantum.Simulation.Core.Qubit) data) : base (data)
            {
            }
            
            /// <summary>
            /// Yields the array's qubits first, then the single result qubit, as one sequence
            /// covering every qubit the argument holds.
            /// </summary>
            System.Collections.Generic.IEnumerable<Microsoft.Quantum.Simulation.Core.Qubit> Microsoft.Quantum.Simulation.Core.IApplyData.Qubits => Microsoft.Quantum.Simulation.Core.Qubit.Concat(new System.Collections.Generic.IEnumerable<Microsoft.Quantum.Simulation.Core.Qubit>[]{(this.Data.Item1 as Microsoft.Quantum.Simulation.Core.IApplyData)?.Qubits, (this.Data.Item2 as Microsoft.Quantum.Simulation.Core.IApplyData)?.Qubits});
        }
    }
}
