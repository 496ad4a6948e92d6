/*
 * Performs a phase-kickback routine on two ancilla qubits. Both ancillas are put into
 * superposition with H. The quantum Fourier transform on the little-endian input register is then
 * applied once under control of anc[1] and twice under control of anc[0]. Finally the inverse
 * transform is applied to the ancillas, read as one little-endian register. Init must run first,
 * since it fills the operation properties that every body variant calls. The adjoint variant
 * replays the body's steps in reverse order with each step inverted, and the controlled variants
 * add the caller's control qubits to every step.
 */
namespace Solution
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Quantum.Core;
    using Microsoft.Quantum.Intrinsic;
    using Microsoft.Quantum.Simulation.Core;
    using Microsoft.Quantum.Arithmetic;
    using Microsoft.Quantum.Canon;
    
    
    /// <summary>
    /// All four functor variants point at the same source span, because they are specialisations of
    /// one operation.
    /// </summary>
    [SourceLocation("/home/ixmedex/Desktop/Q%23/Main%202020/E2/main.qs", OperationFunctor.Body, 18, 30)]
    [SourceLocation("/home/ixmedex/Desktop/Q%23/Main%202020/E2/main.qs", OperationFunctor.Adjoint, 18, 30)]
    [SourceLocation("/home/ixmedex/Desktop/Q%23/Main%202020/E2/main.qs", OperationFunctor.Controlled, 18, 30)]
    [SourceLocation("/home/ixmedex/Desktop/Q%23/Main%202020/E2/main.qs", OperationFunctor.ControlledAdjoint, 18, 30)]
    public class GetPhase : Unitary<(LittleEndian,IQArray<Qubit>)>, ICallable, IApplyData
    {
        /// <summary>
        /// The base class keeps the factory, and Init later uses it to resolve the operations this
        /// class calls.
        /// </summary>
        public GetPhase(IOperationFactory m) : base(m)
        {
        }
        
        /// <summary>
        /// This is the short name the runtime uses to identify this operation, alongside the
        /// namespace-qualified FullName below.
        /// </summary>
        string ICallable.Name
        {
            get
            {
                return "GetPhase";
            }
        }
        
        string ICallable.FullName
        {
            get
            {
                return "Solution.GetPhase";
            }
        }
        
        /// <summary>
        /// These handles stay null until Init assigns them, and every body variant dereferences
        /// them without checking.
        /// </summary>
        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicH
        {
            get;
            set;
        }
        
        protected IUnitary<LittleEndian> MicrosoftQuantumCanonQFTLE
        {
            get;
            set;
        }
        
        protected ICallable<IQArray<Qubit>, LittleEndian> MicrosoftQuantumArithmeticLittleEndian
        {
            get;
            set;
        }
        
        public override Func<(LittleEndian,IQArray<Qubit>), QVoid> Body
        {
            get
            {
                return (__in__) =>
                {
                    // anc must hold at least two qubits, because indices 0 and 1 are used
                    // directly; any extra ancillas are touched only by the final inverse
                    // transform.
                    var (inputRegister,anc) = __in__;
                    
                    MicrosoftQuantumIntrinsicH.Apply(anc[0L]);
                    
                    MicrosoftQuantumIntrinsicH.Apply(anc[1L]);
                    
                    // Each controlled transform acts only in the branch where its control qubit is
                    // 1. Here anc[1] gates one application and anc[0] gates two, so the input
                    // register receives zero to three transforms depending on the ancilla state.
                    MicrosoftQuantumCanonQFTLE.Controlled.Apply((new QArray<Qubit>(new Qubit[] { anc[1L] }), inputRegister));
                    
                    MicrosoftQuantumCanonQFTLE.Controlled.Apply((new QArray<Qubit>(new Qubit[] { anc[0L] }), inputRegister));
                    
                    MicrosoftQuantumCanonQFTLE.Controlled.Apply((new QArray<Qubit>(new Qubit[] { anc[0L] }), inputRegister));
                    
                    // All the ancillas are read as one integer with anc[0] as its least
                    // significant bit, so the inverse transform maps the phases kicked back onto
                    // them into basis states of that register.
                    var invRegister = new LittleEndian(anc);
                    
                    MicrosoftQuantumCanonQFTLE.Adjoint.Apply(invRegister);
                    return QVoid.Instance;
                }
                ;
            }
        }
        
        public override Func<(LittleEndian,IQArray<Qubit>), QVoid> AdjointBody
        {
            get
            {
                return (__in__) =>
                {
                    var (inputRegister,anc) = __in__;
                    var invRegister = new LittleEndian(anc);
                    
                    // The adjoint of the adjoint is the forward transform, so this step cancels
                    // Body's last step. The steps after it undo Body's earlier steps in reverse
                    // order, and H serves as its own inverse at the end.
                    MicrosoftQuantumCanonQFTLE.Adjoint.Adjoint.Apply(invRegister);
                    
                    MicrosoftQuantumCanonQFTLE.Controlled.Adjoint.Apply((new QArray<Qubit>(new Qubit[] { anc[0L] }), inputRegister));
                    
                    MicrosoftQuantumCanonQFTLE.Controlled.Adjoint.Apply((new QArray<Qubit>(new Qubit[] { anc[0L] }), inputRegister));
                    
                    MicrosoftQuantumCanonQFTLE.Controlled.Adjoint.Apply((new QArray<Qubit>(new Qubit[] { anc[1L] }), inputRegister));
                    
                    MicrosoftQuantumIntrinsicH.Adjoint.Apply(anc[1L]);
                    
                    MicrosoftQuantumIntrinsicH.Adjoint.Apply(anc[0L]);
                    return QVoid.Instance;
                }
                ;
            }
        }
        
        public override Func<(IQArray<Qubit>, (LittleEndian,IQArray<Qubit>)), QVoid> ControlledBody
        {
            get
            {
                return (__in__) =>
                {
                    var (ctls,(inputRegister,anc)) = __in__;
                    
                    // The caller's controls are added to each step; with an empty ctls array this
                    // sequence behaves like Body.
                    MicrosoftQuantumIntrinsicH.Controlled.Apply((ctls, anc[0L]));
                    
                    MicrosoftQuantumIntrinsicH.Controlled.Apply((ctls, anc[1L]));
                    
                    // ctls sit outside the ancilla control, so each transform runs only when every
                    // qubit in ctls and the named ancilla are all 1.
                    MicrosoftQuantumCanonQFTLE.Controlled.Controlled.Apply((ctls, (new QArray<Qubit>(new Qubit[] { anc[1L] }), inputRegister)));
                    
                    MicrosoftQuantumCanonQFTLE.Controlled.Controlled.Apply((ctls, (new QArray<Qubit>(new Qubit[] { anc[0L] }), inputRegister)));
                    
                    MicrosoftQuantumCanonQFTLE.Controlled.Controlled.Apply((ctls, (new QArray<Qubit>(new Qubit[] { anc[0L] }), inputRegister)));
                    
                    var invRegister = new LittleEndian(anc);
                    
                    // The inverse transform on the ancillas is also conditioned on ctls, so the
                    // whole routine leaves the state unchanged when the controls are not all 1.
                    MicrosoftQuantumCanonQFTLE.Adjoint.Controlled.Apply((ctls, invRegister));
                    return QVoid.Instance;
                }
                ;
            }
        }
        
        public override Func<(IQArray<Qubit>, (LittleEndian,IQArray<Qubit>)), QVoid> ControlledAdjointBody
        {
            get
            {
                return (__in__) =>
                {
                    var (ctls,(inputRegister,anc)) = __in__;
                    var invRegister = new LittleEndian(anc);
                    
                    // This mirrors ControlledBody in reverse, with each step inverted and each
                    // still conditioned on ctls.
                    MicrosoftQuantumCanonQFTLE.Adjoint.Adjoint.Controlled.Apply((ctls, invRegister));
                    
                    MicrosoftQuantumCanonQFTLE.Controlled.Adjoint.Controlled.Apply((ctls, (new QArray<Qubit>(new Qubit[] { anc[0L] }), inputRegister)));
                    
                    MicrosoftQuantumCanonQFTLE.Controlled.Adjoint.Controlled.Apply((ctls, (new QArray<Qubit>(new Qubit[] { anc[0L] }), inputRegister)));
                    
                    MicrosoftQuantumCanonQFTLE.Controlled.Adjoint.Controlled.Apply((ctls, (new QArray<Qubit>(new Qubit[] { anc[1L] }), inputRegister)));
                    
                    MicrosoftQuantumIntrinsicH.Adjoint.Controlled.Apply((ctls, anc[1L]));
                    
                    MicrosoftQuantumIntrinsicH.Adjoint.Controlled.Apply((ctls, anc[0L]));
                    return QVoid.Instance;
                }
                ;
            }
        }
        
        public override void Init()
        {
            // The three lookups do not depend on each other, so their order does not matter.
            this.MicrosoftQuantumIntrinsicH = this.Factory.Get<IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.H));
            this.MicrosoftQuantumCanonQFTLE = this.Factory.Get<IUnitary<LittleEndian>>(typeof(Microsoft.Quantum.Canon.QFTLE));
            this.MicrosoftQuantumArithmeticLittleEndian = this.Factory.Get<ICallable<IQArray<Qubit>, LittleEndian>>(typeof(Microsoft.Quantum.Arithmetic.LittleEndian));
        }
        
        public class In : QTuple<(LittleEndian,IQArray<Qubit>)>, IApplyData
        {
            public In((LittleEndian,IQArray<Qubit>) data) : base(data)
            {
            }

            IEnumerable<Qubit> IApplyData.Qubits
            {
                get
                {
                    // This lists the input register's qubits first and then the ancillas. If
                    // either part is null, the null-conditional operators put a null entry in the
                    // array instead of throwing.
                    return Qubit.Concat(new IEnumerable<Qubit>[]{((IApplyData)this.Data.Item1?.Data)?.Qubits, ((IApplyData)this.Data.Item2)?.Qubits});
                }
            }
        }

        /// <summary>
        /// The input tuple is wrapped so the simulator can list every qubit the call touches.
        /// </summary>
        public override IApplyData __dataIn((LittleEndian,IQArray<Qubit>) data) => new In(data);
        /// <summary>
        /// The output is returned as is, because QVoid carries no qubits.
        /// </summary>
        public override IApplyData __dataOut(QVoid data) => data;

        /// # Summary
        /// Takes in two registers, one for an integer and one for qubits which must be zero.
        public static global::System.Threading.Tasks.Task<QVoid> Run(global::Microsoft.Quantum.Simulation.Core.IOperationFactory __m__, LittleEndian inputRegister, IQArray<Qubit> anc)
        {
            // The returned task completes when the factory has run the operation on the given pair
            // of registers.
            return __m__.Run<GetPhase, (LittleEndian,IQArray<Qubit>), QVoid>((inputRegister, anc)
            );
        }
    }
}
