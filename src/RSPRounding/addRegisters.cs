/*
 * Adds a classical multiple of register x into register y as phases. Each qubit x[i] controls
 * phase rotations on every qubit of y, with weight 2^i·c reduced mod modulus. Body, AdjointBody,
 * ControlledBody and ControlledAdjointBody all run the same double loop. The adjoint forms walk
 * both loops backwards and apply inverse rotations. The controlled forms add the caller's ctl
 * qubits as extra controls. Init must resolve the R1Frac and RangeReverse callables from the
 * factory before any of these bodies runs.
 */
#pragma warning disable 1591
#nullable disable
using System;
using Microsoft.Quantum.Simulation.Core;

namespace RSPRounding
{
    [global::Microsoft.Quantum.Simulation.Core.SourceLocationAttribute(@"/home/dordadex/git/ETCFstuff/RSP%20Rounding/Lower%20Level%20Version/helpers.qs", OperationFunctor.Body, 60, 74)]
    [global::Microsoft.Quantum.Simulation.Core.SourceLocationAttribute(@"/home/dordadex/git/ETCFstuff/RSP%20Rounding/Lower%20Level%20Version/helpers.qs", OperationFunctor.Adjoint, 60, 74)]
    [global::Microsoft.Quantum.Simulation.Core.SourceLocationAttribute(@"/home/dordadex/git/ETCFstuff/RSP%20Rounding/Lower%20Level%20Version/helpers.qs", OperationFunctor.Controlled, 60, 74)]
    [global::Microsoft.Quantum.Simulation.Core.SourceLocationAttribute(@"/home/dordadex/git/ETCFstuff/RSP%20Rounding/Lower%20Level%20Version/helpers.qs", OperationFunctor.ControlledAdjoint, 60, 74)]
    public class addRegisters : global::Microsoft.Quantum.Simulation.Core.Unitary<(global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,long,long)>, global::Microsoft.Quantum.Simulation.Core.ICallable, global::Microsoft.Quantum.Simulation.Core.IApplyData
    {
        /// <summary>
        /// Only hands the factory to the base class; the callable properties stay unset until Init
        /// fills them.
        /// </summary>
        public addRegisters(global::Microsoft.Quantum.Simulation.Core.IOperationFactory m)
        : base (m)
        {
        }

        String global::Microsoft.Quantum.Simulation.Core.ICallable.Name => "addRegisters";
        String global::Microsoft.Quantum.Simulation.Core.ICallable.FullName => "RSPRounding.addRegisters";
        /// <summary>
        /// Describes the operation's input tuple (x, y, c, modulus) and its QVoid output, keyed to
        /// this type.
        /// </summary>
        public static global::Microsoft.Quantum.Simulation.Core.OperationInfo<(global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,long,long), QVoid> Info => new global::Microsoft.Quantum.Simulation.Core.OperationInfo<(global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,long,long), QVoid>(typeof(addRegisters));
        protected global::Microsoft.Quantum.Simulation.Core.ICallable Length
        {
            get;
            set;
        }

        /// <summary>
        /// Phase rotation resolved in Init; it is only used through its Controlled functor, so each
        /// rotation is conditioned on one qubit of x.
        /// </summary>
        protected global::Microsoft.Quantum.Simulation.Core.IUnitary<(long,long,global::Microsoft.Quantum.Simulation.Core.Qubit)> MicrosoftQuantumIntrinsicR1Frac
        {
            get;
            set;
        }

        /// <summary>
        /// Used by the adjoint bodies to iterate 0..n-1 from the top down, so the inverse rotations
        /// come in the opposite order to Body.
        /// </summary>
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.QRange,global::Microsoft.Quantum.Simulation.Core.QRange> RangeReverse
        {
            get;
            set;
        }

        /// <summary>
        /// For each control bit i, computes the multiplier once, then rotates every qubit of y,
        /// with that multiplier as the numerator.
        /// </summary>
        public override global::System.Func<(global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,long,long), global::Microsoft.Quantum.Simulation.Core.QVoid> Body => (__in__) =>
        {
            var (x,y,c,modulus) = __in__;
            // The register size comes from x alone, so y must hold at least x.Length qubits or
            // y[reg_bit] fails; extra qubits in y are left untouched.
            var n = x.Length;
            // QRange(0, n - 1) is inclusive, so an empty x gives QRange(0, -1), which yields
            // nothing, and the operation does nothing.
            foreach (var i in new global::Microsoft.Quantum.Simulation.Core.QRange(0L, n - 1L))
            {
                // Bit i of x stands for 2^i, scaled by c and reduced mod modulus; e.g. c = 3,
                // modulus = 5, n = 3 gives multipliers 3, 6 % 5 = 1 and 12 % 5 = 2 for i = 0, 1,
                // 2.
                var multiplier = global::Microsoft.Quantum.Simulation.Core.Extensions.Pow(2L, i) * c % modulus;
                foreach (var reg_bit in new global::Microsoft.Quantum.Simulation.Core.QRange(0L, n - 1L))
                {
                    // The power argument is n-1-reg_bit, so y[0] gets the largest power of two in
                    // the denominator and the smallest angle, while y[n-1] gets power 0; with n =
                    // 3, reg_bit 0, 1, 2 use powers 2, 1, 0.
                    MicrosoftQuantumIntrinsicR1Frac.Controlled.Apply((new global::Microsoft.Quantum.Simulation.Core.QArray<global::Microsoft.Quantum.Simulation.Core.Qubit>(x[i]), (multiplier, n - 1L - reg_bit, y[reg_bit])));
                }

            }

            return QVoid.Instance;
        }

        ;
        /// <summary>
        /// Inverse of Body: same multipliers and targets, but both loops run in reverse and each
        /// rotation is replaced by its adjoint.
        /// </summary>
        public override global::System.Func<(global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,long,long), global::Microsoft.Quantum.Simulation.Core.QVoid> AdjointBody => (__in__) =>
        {
            var (x,y,c,modulus) = __in__;
            var n = x.Length;
            // RangeReverse turns 0..n-1 into n-1..0, so the outermost step of Body is undone last.
            foreach (var i in RangeReverse.Apply(new global::Microsoft.Quantum.Simulation.Core.QRange(0L, n - 1L)))
            {
                var multiplier = global::Microsoft.Quantum.Simulation.Core.Extensions.Pow(2L, i) * c % modulus;
                foreach (var reg_bit in RangeReverse.Apply(new global::Microsoft.Quantum.Simulation.Core.QRange(0L, n - 1L)))
                {
                    // Adjoint of the x[i]-controlled R1Frac, with the same numerator, power and
                    // target as the matching step in Body.
                    MicrosoftQuantumIntrinsicR1Frac.Controlled.Adjoint.Apply((new global::Microsoft.Quantum.Simulation.Core.QArray<global::Microsoft.Quantum.Simulation.Core.Qubit>(x[i]), (multiplier, n - 1L - reg_bit, y[reg_bit])));
                }

            }

            return QVoid.Instance;
        }

        ;
        /// <summary>
        /// Same loops as Body, run only when every qubit in ctl is in state one; the input nests
        /// the ctl array ahead of the usual tuple.
        /// </summary>
        public override global::System.Func<(global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,(global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,long,long)), global::Microsoft.Quantum.Simulation.Core.QVoid> ControlledBody => (__in__) =>
        {
            var (ctl,(x,y,c,modulus)) = __in__;
            var n = x.Length;
            foreach (var i in new global::Microsoft.Quantum.Simulation.Core.QRange(0L, n - 1L))
            {
                var multiplier = global::Microsoft.Quantum.Simulation.Core.Extensions.Pow(2L, i) * c % modulus;
                foreach (var reg_bit in new global::Microsoft.Quantum.Simulation.Core.QRange(0L, n - 1L))
                {
                    // The second Controlled wraps the x[i]-controlled rotation, so ctl and x[i]
                    // together condition each phase.
                    MicrosoftQuantumIntrinsicR1Frac.Controlled.Controlled.Apply((ctl, (new global::Microsoft.Quantum.Simulation.Core.QArray<global::Microsoft.Quantum.Simulation.Core.Qubit>(x[i]), (multiplier, n - 1L - reg_bit, y[reg_bit]))));
                }

            }

            return QVoid.Instance;
        }

        ;
        /// <summary>
        /// Combines the reversed loops and adjoint rotations of AdjointBody with the extra ctl
        /// controls of ControlledBody.
        /// </summary>
        public override global::System.Func<(global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,(global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,long,long)), global::Microsoft.Quantum.Simulation.Core.QVoid> ControlledAdjointBody => (__in__) =>
        {
            var (ctl,(x,y,c,modulus)) = __in__;
            var n = x.Length;
            foreach (var i in RangeReverse.Apply(new global::Microsoft.Quantum.Simulation.Core.QRange(0L, n - 1L)))
            {
                var multiplier = global::Microsoft.Quantum.Simulation.Core.Extensions.Pow(2L, i) * c % modulus;
                foreach (var reg_bit in RangeReverse.Apply(new global::Microsoft.Quantum.Simulation.Core.QRange(0L, n - 1L)))
                {
                    // Adjoint is applied to the x[i]-controlled rotation before the outer
                    // Controlled adds ctl, matching the nesting used in ControlledBody.
                    MicrosoftQuantumIntrinsicR1Frac.Controlled.Adjoint.Controlled.Apply((ctl, (new global::Microsoft.Quantum.Simulation.Core.QArray<global::Microsoft.Quantum.Simulation.Core.Qubit>(x[i]), (multiplier, n - 1L - reg_bit, y[reg_bit]))));
                }

            }

            return QVoid.Instance;
        }

        ;
        /// <summary>
        /// Pulls each dependency from the factory; the bodies dereference these properties
        /// directly, so they fail if called before Init.
        /// </summary>
        public override void Init()
        {
            this.Length = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable>(typeof(Microsoft.Quantum.Core.Length<>));
            this.MicrosoftQuantumIntrinsicR1Frac = this.Factory.Get<Microsoft.Quantum.Simulation.Core.IUnitary<(long,long,global::Microsoft.Quantum.Simulation.Core.Qubit)>>(typeof(Microsoft.Quantum.Intrinsic.R1Frac));
            this.RangeReverse = this.Factory.Get<Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.QRange,global::Microsoft.Quantum.Simulation.Core.QRange>>(typeof(Microsoft.Quantum.Core.RangeReverse));
        }

        /// <summary>
        /// Wraps the input tuple in In, so the runtime can list the qubits this call touches.
        /// </summary>
        public override Microsoft.Quantum.Simulation.Core.IApplyData __dataIn((global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,long,long) data) => new In(data);

        public override Microsoft.Quantum.Simulation.Core.IApplyData __dataOut(QVoid data) => data;

        /// <summary>
        /// Convenience entry point that has the given factory run this operation with the four
        /// arguments packed into its input tuple.
        /// </summary>
        public static global::System.Threading.Tasks.Task<global::Microsoft.Quantum.Simulation.Core.QVoid> Run(global::Microsoft.Quantum.Simulation.Core.IOperationFactory __m__, global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit> x, global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit> y, long c, long modulus)
        {
            return __m__.Run<global::RSPRounding.addRegisters, (global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,long,long), QVoid>((x, y, c, modulus));
        }

        public class In : global::Microsoft.Quantum.Simulation.Core.QTuple<(global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,long,long)>, global::Microsoft.Quantum.Simulation.Core.IApplyData
        {
            public In((global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>,long,long) data)
            : base (data)
            {
            }

            /// <summary>
            /// Reports the qubits of x followed by those of y; c and modulus are plain integers and
            /// contribute none.
            /// </summary>
            global::System.Collections.Generic.IEnumerable<Qubit> Microsoft.Quantum.Simulation.Core.IApplyData.Qubits => global::Microsoft.Quantum.Simulation.Core.Qubit.Concat(new global::System.Collections.Generic.IEnumerable<Qubit>[] { (this.Data.Item1 as global::Microsoft.Quantum.Simulation.Core.IApplyData)?.Qubits, (this.Data.Item2 as global::Microsoft.Quantum.Simulation.Core.IApplyData)?.Qubits });
        }
    }
}
