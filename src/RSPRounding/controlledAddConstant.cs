/*
 * Runs the operation resolved as addConstantToRegister on register res with fixed arguments y and
 * modulus, but only when qubit b is set. Each of the four functor bodies does this the same way:
 * it partially applies y and modulus, leaving only the register open, and then adds b as a
 * control. The controlled variants wrap that b-controlled call in a further Controlled layer
 * driven by the caller's control qubits. Init must resolve addConstantToRegister before any body
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Threading.Tasks;

using Microsoft.Quantum.Simulation.Core;
namespace RSPRounding {
    [SourceLocation("/home/user/git/project/RSP%20Rounding/Lower%20Level%20Version/OperationsRounding.qs", OperationFunctor.Body, 11, 15)]
    [SourceLocation("/home/user/git/project/RSP%20Rounding/Lower%20Level%20Version/OperationsRounding.qs", OperationFunctor.Adjoint, 16, 17)]
    [SourceLocation("/home/user/git/project/RSP%20Rounding/Lower%20Level%20Version/OperationsRounding.qs", OperationFunctor.Controlled, 15, 16)]
    [SourceLocation("/home/user/git/project/RSP%20Rounding/Lower%20Level%20Version/OperationsRounding.qs", OperationFunctor.ControlledAdjoint, 17, 21)]
    public class controlledAddConstant : Unitary<(Qubit,Int64,Int64,IQArray<Qubit>)>, ICallable, IApplyData {
        public controlledAddConstant(IOperationFactory m) : base(m) {
        }

        string ICallable.Name => "controlledAddConstant";
        string ICallable.FullName => "RSPRounding.controlledAddConstant";
        public static OperationInfo<(Qubit,Int64,Int64,IQArray<Qubit>),QVoid> Info => new OperationInfo<(Qubit,Int64,Int64,IQArray<Qubit>),QVoid>(typeof(controlledAddConstant));

        /// <summary>
        /// Set only by Init; every body calls through it, so it must be resolved before Apply.
        /// </summary>
        protected IUnitary<(Int64,Int64,IQArray<Qubit>)> addConstantToRegister {get; set;}

        public override Func<(Qubit,Int64,Int64,IQArray<Qubit>),QVoid> Body => (__in__) => {
            var (b,y,modulus,res) = __in__;
            // Partial fixes y and modulus and leaves the register slot open. Controlled then takes
            // a one-element control array holding b, so the call acts only when b is set. res
            // fills the open slot.
            addConstantToRegister.Partial(new Func<IQArray<Qubit>,(Int64,Int64,IQArray<Qubit>)>((__arg1__) => (y,modulus,__arg1__))).Controlled.Apply((new QArray<Qubit>(new [] { (b) }),res));
            return QVoid.Instance;
        };

        public override Func<(Qubit,Int64,Int64,IQArray<Qubit>),QVoid> AdjointBody => (__in__) => {
            var (b,y,modulus,res) = __in__;
            // Uses the same partial application, with Adjoint applied after Controlled, so the
            // adjoint action is also conditioned on b.
            addConstantToRegister.Partial(new Func<IQArray<Qubit>,(Int64,Int64,IQArray<Qubit>)>((__arg1__) => (y,modulus,__arg1__))).Controlled.Adjoint.Apply((new QArray<Qubit>(new [] { (b) }),res));
            return QVoid.Instance;
        };

        public override Func<(IQArray<Qubit>,(Qubit,Int64,Int64,IQArray<Qubit>)),QVoid> ControlledBody => (__in__) => {
            var (__controls__,(b,y,modulus,res)) = __in__;
            // The second Controlled puts the caller's controls around the b-controlled call. It
            // fires only when b and every qubit in __controls__ are set.
            addConstantToRegister.Partial(new Func<IQArray<Qubit>,(Int64,Int64,IQArray<Qubit>)>((__arg1__) => (y,modulus,__arg1__))).Controlled.Controlled.Apply((__controls__,(new QArray<Qubit>(new [] { (b) }),res)));
            return QVoid.Instance;
        };

        public override Func<(IQArray<Qubit>,(Qubit,Int64,Int64,IQArray<Qubit>)),QVoid> ControlledAdjointBody => (__in__) => {
            var (__controls__,(b,y,modulus,res)) = __in__;
            // The order Controlled, Adjoint, Controlled inverts the b-controlled call, and only
            // then conditions it on the outer controls.
            addConstantToRegister.Partial(new Func<IQArray<Qubit>,(Int64,Int64,IQArray<Qubit>)>((__arg1__) => (y,modulus,__arg1__))).Controlled.Adjoint.Controlled.Apply((__controls__,(new QArray<Qubit>(new [] { (b) }),res)));
            return QVoid.Instance;
        };

        public class In : QTuple<(Qubit,Int64,Int64,IQArray<Qubit>)>, IApplyData {
            public In((Qubit,Int64,Int64,IQArray<Qubit>) data) : base(data) { }
            /// <summary>
            /// Lists b and then the qubits of res; y and modulus are integers and add no qubits.
            /// </summary>
            IEnumerable<Qubit> IApplyData.Qubits => Qubit.Concat(((IApplyData)Data.Item1)?.Qubits, ((IApplyData)Data.Item4)?.Qubits);
        }
        public override IApplyData __dataIn((Qubit,Int64,Int64,IQArray<Qubit>) data) => new In(data);
        public override IApplyData __dataOut(QVoid data) => data;
        public static Task<QVoid> Run(IOperationFactory __m__, Qubit b, Int64 y, Int64 modulus, IQArray<Qubit> res)
        {
            // Packs the four arguments into one tuple and has the factory run this operation,
            // returning its task.
            return __m__.Run<controlledAddConstant, (Qubit,Int64,Int64,IQArray<Qubit>), QVoid>((b, y, modulus, res));
        }

        public override void Init()
        {
            // Looks up the instance registered for this type in the factory, so the bodies use
            // whatever the factory supplies.
            this.addConstantToRegister = this.Factory.Get<IUnitary<(Int64,Int64,IQArray<Qubit>)>>(typeof(RSPRounding.addConstantToRegister));
        }
    }
}
