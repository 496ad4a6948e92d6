/*
 * Applies a reversible modular computation on qubit registers. For each nonzero classical
 * coefficient c[i], it calls addRegisters on register x[i] and res with that coefficient and the
 * modulus. It then calls controlledAddConstant with qubit b, the constant y and the modulus on
 * res. The adjoint undoes the constant step first and then the loop from the last index to the
 * first. The controlled forms pass the same control qubits to every inner call, and Init must
 * resolve the inner operations before any body runs.
 */
namespace RSPRounding {
    using System;
    using Microsoft.Quantum.Simulation.Core;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Numerics;
    using Microsoft.Quantum.Intrinsic;
    using Microsoft.Quantum.Arrays;
    using Microsoft.Quantum.Math;
    using Microsoft.Quantum.Convert;

    /// <summary>
    /// The tuple order is (b, x, res, y, c, modulus); x must hold at least c.Length registers
    /// because x[i] is read for each index of c.
    /// </summary>
    public class coherentLWE : Unitary<(Qubit, IQArray<IQArray<Qubit>>, IQArray<Qubit>, long, IQArray<long>, long)>, ICallable, IApplyData {
        public coherentLWE (IOperationFactory m) : base (m)
        {
        }

        String ICallable.Name => "coherentLWE";
        String ICallable.FullName => "RSPRounding.coherentLWE";
        public static OperationInfo<(Qubit, IQArray<IQArray<Qubit>>, IQArray<Qubit>, long, IQArray<long>, long), QVoid> Info {
            get => new OperationInfo<(Qubit, IQArray<IQArray<Qubit>>, IQArray<Qubit>, long, IQArray<long>, long), QVoid>(typeof(coherentLWE));
        }

        protected ICallable Length {get; set;}
        protected IUnitary<(IQArray<Qubit>, IQArray<Qubit>, long, long)> addRegisters {get; set;}
        protected IUnitary<(Qubit, long, long, IQArray<Qubit>)> controlledAddConstant {get; set;}
        protected ICallable<QRange, QRange> RangeReverse {get; set;}

        public override Func<(Qubit, IQArray<IQArray<Qubit>>, IQArray<Qubit>, long, IQArray<long>, long), QVoid> Body => (__in__) => {
            var (b, x, res, y, c, modulus) = __in__;
            var cLength = c.Length;
            // QRange(0, cLength - 1) is inclusive, so an empty c gives (0, -1), no addition
            // happens and only the constant step runs; for example, c = [3, 0, 5] calls
            // addRegisters for x[0] with 3 and for x[2] with 5.
            foreach (var i in new QRange(0L, (cLength - 1L)))
            {
                // A zero coefficient means no inner call is made for that register.
                if (c[i] != 0L) {
                    this.addRegisters.Apply((x[i], res, c[i], modulus));
                }
            }

            // The constant step runs after every coefficient addition, which is why both adjoint
            // bodies undo it first.
            this.controlledAddConstant.Apply((b, y, modulus, res));
            return QVoid.Instance;
        };


        public override Func<(Qubit, IQArray<IQArray<Qubit>>, IQArray<Qubit>, long, IQArray<long>, long), QVoid> AdjointBody => (__in__) => {
            var (b, x, res, y, c, modulus) = __in__;
            var cLength = c.Length;
            // Undoing in the reverse of the body's order requires the constant step to be reversed
            // before any addition.
            this.controlledAddConstant.Adjoint.Apply((b, y, modulus, res));
            // RangeReverse turns 0..n-1 into n-1..0, so the additions are undone in the opposite
            // order to the one they were applied in.
            foreach (var i in RangeReverse.Apply(new QRange(0L, (cLength - 1L))))
            {
                if (c[i] != 0L) {
                    this.addRegisters.Adjoint.Apply((x[i], res, c[i], modulus));
                }
            }

            return QVoid.Instance;
        };


        public override Func<(IQArray<Qubit>, (Qubit, IQArray<IQArray<Qubit>>, IQArray<Qubit>, long, IQArray<long>, long)), QVoid> ControlledBody => (__in__) => {
            var (__ctrls, (b, x, res, y, c, modulus)) = __in__;
            var cLength = c.Length;
            foreach (var i in new QRange(0L, (cLength - 1L)))
            {
                if (c[i] != 0L) {
                    // Every inner call gets the same controls, so the whole sequence is
                    // conditioned on them as one unit.
                    this.addRegisters.Controlled.Apply((__ctrls, (x[i], res, c[i], modulus)));
                }
            }

            this.controlledAddConstant.Controlled.Apply((__ctrls, (b, y, modulus, res)));

            return QVoid.Instance;
        };


        public override Func<(IQArray<Qubit>, (Qubit, IQArray<IQArray<Qubit>>, IQArray<Qubit>, long, IQArray<long>, long)), QVoid> ControlledAdjointBody => (__in__) => {
            var (__ctrls, (b, x, res, y, c, modulus)) = __in__;
            var cLength = c.Length;
            // This has the same ordering as the adjoint body, with the controls added to each
            // step.
            this.controlledAddConstant.Adjoint.Controlled.Apply((__ctrls, (b, y, modulus, res)));
            foreach (var i in RangeReverse.Apply(new QRange(0L, (cLength - 1L))))
            {
                if (c[i] != 0L) {
                    this.addRegisters.Adjoint.Controlled.Apply((__ctrls, (x[i], res, c[i], modulus)));
                }
            }

            return QVoid.Instance;
        };


        public override void Init()
        {
            Length = Factory.Get<ICallable>(typeof(global::Microsoft.Quantum.Core.Length<>));
            // Init binds the inner operations from the factory; the bodies call through these
            // properties, so they depend on Init having run.
            this.addRegisters = Factory.Get<IUnitary<(IQArray<Qubit>, IQArray<Qubit>, long, long)>>(typeof(global::RSPRounding.addRegisters));
            this.controlledAddConstant = Factory.Get<IUnitary<(Qubit, long, long, IQArray<Qubit>)>>(typeof(global::RSPRounding.controlledAddConstant));
            RangeReverse = Factory.Get<ICallable<QRange, QRange>>(typeof(global::Microsoft.Quantum.Core.RangeReverse));
        }

        public class In : QTuple<(Qubit, IQArray<IQArray<Qubit>>, IQArray<Qubit>, long, IQArray<long>, long)>, IApplyData {
            public In((Qubit, IQArray<IQArray<Qubit>>, IQArray<Qubit>, long, IQArray<long>, long) data) : base (data) { }
            /// <summary>
            /// The simulator sees only b, x and res as qubits, while y, c and modulus are
            /// classical; the null-conditional reads pass null to Concat when a value is null.
            /// </summary>
            IEnumerable<Qubit> IApplyData.Qubits => Qubit.Concat(new IEnumerable<Qubit>[] { ((IApplyData)Data.Item1)?.Qubits, ((IApplyData)Data.Item2)?.Qubits, ((IApplyData)Data.Item3)?.Qubits });
        }
        public override IApplyData __dataIn((Qubit, IQArray<IQArray<Qubit>>, IQArray<Qubit>, long, IQArray<long>, long) data) => new In(data);
        public override IApplyData __dataOut(QVoid data) => data;
        /// <summary>
        /// The parameters are packed into the tuple order the bodies unpack, and the operation runs
        /// through the given factory.
        /// </summary>
        public static Task<QVoid> Run(global::Microsoft.Quantum.Simulation.Core.IOperationFactory __m__, Qubit b, IQArray<IQArray<Qubit>> x, IQArray<Qubit> res, long y, IQArray<long> c, long modulus)
        {
            return __m__.Run<global::RSPRounding.coherentLWE, (Qubit, IQArray<IQArray<Qubit>>, IQArray<Qubit>, long, IQArray<long>, long), QVoid>((b, x, res, y, c, modulus));
        }
    }
}
