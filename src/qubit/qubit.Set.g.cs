#pragma warning disable 780

using Microsoft.Quantum.Simulation.Core;
using System;
using System.Threading.Tasks;

namespace qubit
{
    #line hidden
    [SourceLocation(@"/Users/zenviria/Documents/QuantumQDK/qubit/qubit.qs", OperationFunctor.Body, 6, 12)]
    public class Set
    : Operation<ValueTuple<Result,Qubit>, QVoid>, ICallable, IApplyData
    {
        public Set(IOperationFactory m) : base(m)
        {
        }
        string ICallable.Name => "Set";
        string ICallable.FullName => "qubit.Set";

        #pragma warning disable 169

        #region Callables from the standard or core library
        protected ICallable<Qubit, Result> MicrosoftQuantumIntrinsicM { get; set; }
        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicX { get; set; }
        #endregion

        /// # Summary
        /// Sets a qubit q to the value |valor>
        public override Func<ValueTuple<Result,Qubit>, QVoid> Body => (__in__) =>
        {
            var (valor, q) = __in__;
            if (MicrosoftQuantumIntrinsicM.Apply(q) != valor)
            {
                MicrosoftQuantumIntrinsicX.Apply(q);
            }
            return QVoid.Instance;
        };
        #pragma warning restore 618

        public override void Init()
        {
            this.MicrosoftQuantumIntrinsicM = this.Factory.Get<ICallable<Qubit, Result>>(typeof(global::Microsoft.Quantum.Intrinsic.M));
            this.MicrosoftQuantumIntrinsicX = this.Factory.Get<IUnitary<Qubit>>(typeof(global::Microsoft.Quantum.Intrinsic.X));
        }

        #pragma warning disable 618
        public class In : Microsoft.Quantum.Simulation.Core.QTuple<(Result,Qubit)>, Microsoft.Quantum.Simulation.Core.IApplyData
        {
            public In((Result,Qubit) data) : base(data)
            {
            }

            System.Collections.Generic.IEnumerable<Qubit> IApplyData.Qubits
            {
                get
                {
                    yield return Data.Item2;
                }
            }
        }

        #region IApplyData Implementation
        public override IApplyData __dataIn(ValueTuple<Result,Qubit> data) => new In(data);
        public override IApplyData __dataOut(QVoid data) => data;
        #endregion

        public static Task<QVoid> Run(IOperationFactory __m__, Result valor, Qubit q)
        {
            return __m__.Run<Set, ValueTuple<Result,Qubit>, QVoid>((valor, q));
        }
    }
}
