#pragma warning disable 780

using Microsoft.Quantum.Simulation.Core;
using System;
using System.Threading.Tasks;

namespace qubit
{
    #line hidden
    [SourceLocation(@"/Users/zenviria/Documents/QuantumQDK/qubit/qubit.qs", OperationFunctor.Body, 12, -1)]
    public class NewQubit
    : Operation<QVoid, Result>, ICallable, IApplyData
    {
        public NewQubit(IOperationFactory m) : base(m)
        {
        }
        string ICallable.Name => "NewQubit";
        string ICallable.FullName => "qubit.NewQubit";

        #pragma warning disable 169

        #region Callables from the standard or core library
        protected Microsoft.Quantum.Intrinsic.Allocate Allocate { get; set; }
        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicH { get; set; }
        protected Microsoft.Quantum.Intrinsic.Release Release { get; set; }
        protected ICallable<Qubit, Result> MicrosoftQuantumMeasurementMResetZ { get; set; }
        protected ICallable<(Result,Qubit), QVoid> Set { get; set; }
        #endregion

        /// # Summary
        /// Creates a new qubit, set it to |1> and measure it
        /// 
        /// # Output
        /// Saida do qubit depois de medido
        public override Func<QVoid, Result> Body => (__in__) =>
        {
            Qubit q = Allocate.Apply();
            bool __release__ = true;
            try
            {
                MicrosoftQuantumIntrinsicH.Apply(q);
                Set.Apply((Result.One,q));
                return MicrosoftQuantumMeasurementMResetZ.Apply(q);
            }
            catch
            {
                __release__ = false;
                throw;
            }
            finally
            {
                if (__release__)
                {
                    Release.Apply(q);
                }
            }
        };
        #pragma warning restore 618

        public override void Init()
        {
            this.Allocate = this.Factory.Get<Microsoft.Quantum.Intrinsic.Allocate>(typeof(Microsoft.Quantum.Intrinsic.Allocate));
            this.MicrosoftQuantumIntrinsicH = this.Factory.Get<IUnitary<Qubit>>(typeof(global::Microsoft.Quantum.Intrinsic.H));
            this.Release = this.Factory.Get<Microsoft.Quantum.Intrinsic.Release>(typeof(Microsoft.Quantum.Intrinsic.Release));
            this.MicrosoftQuantumMeasurementMResetZ = this.Factory.Get<ICallable<Qubit, Result>>(typeof(global::Microsoft.Quantum.Measurement.MResetZ));
            this.@Set = this.Factory.Get<ICallable<(Result,Qubit), QVoid>>(typeof(@qubit.@Set));
        }

        #region IApplyData Implementation
        public override IApplyData __dataIn(QVoid data) => data;
        public override IApplyData __dataOut(Result data) => new QTuple<Result>(data);
        #endregion

        public static Task<Result> Run(IOperationFactory __m__)
        {
            return __m__.Run<NewQubit, QVoid, Result>(QVoid.Instance);
        }
    }
}
