#pragma warning disable 1591

namespace Deutsch {
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.Quantum.Simulation.Core;
    using Microsoft.Quantum.Intrinsic;
    using Microsoft.Quantum.Math;

/// <summary>
/// Set leaves qubit q in the basis state named by m: it measures q, then corrects the result with a
/// bit flip if needed.
/// </summary>
[SourceLocation("/Users/developer/Desktop/quantum/Deutsch/Deutsch.qs", OperationFunctor.Body, 8, 14)]
public class Set : Operation<(Qubit,Result),QVoid>, ICallable, IApplyData {
        public Set(IOperationFactory m) : base(m) {
        }


        String ICallable.Name {
            get {
                return "Set";
            }
        }
        String ICallable.FullName {
            get {
                return "Deutsch.Set";
            }
        }

        /// <summary>
        /// __dataIn wraps the arguments in In so the runtime can list the qubits the call touches,
        /// while the QVoid output carries no data and is returned as is.
        /// </summary>
        public override IApplyData __dataIn((Qubit,Result) data) => new In(data);
        public override IApplyData __dataOut(QVoid data) => data;
        protected ICallable<Qubit,Result> MicrosoftQuantumIntrinsicM {get; set;}
        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicX {get; set;}

        public override Func<(Qubit,Result),QVoid> Body => (__in__) => {
            var (q,m) = __in__;
            // Measuring collapses q to Zero or One, so one X is enough to reach m. For example,
            // with m = Zero and a measured One, X flips q to Zero, and when the result already
            // equals m no gate is applied.
            if (MicrosoftQuantumIntrinsicM.Apply(q) != m)
        {
                MicrosoftQuantumIntrinsicX.Apply(q);
            }
            return QVoid.Instance;
        }
        ;
        /// <summary>
        /// Body depends on Init having run first, because the M and X properties stay null until
        /// the factory fills them.
        /// </summary>
        public override void Init() {
            this.MicrosoftQuantumIntrinsicM = this.Factory.Get<ICallable<Qubit,Result>>(typeof(Microsoft.Quantum.Intrinsic.M));
            this.MicrosoftQuantumIntrinsicX = this.Factory.Get<IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.X));
        }


        /// <summary>
        /// Runs Set through the given factory, which builds the operation and returns its
        /// completion as a Task.
        /// </summary>
        public static System.Threading.Tasks.Task<QVoid> Run(IOperationFactory __m__, Qubit q, Result m) {
            return __m__.Run<Set, (Qubit,Result), QVoid>((q, m));
        }

        public class In : QTuple<(Qubit,Result)>, IApplyData {
            public In((Qubit,Result) data) : base(data) { }
            IEnumerable<Qubit> IApplyData.Qubits
            {
                get
                {
                    // Only the qubit is reported, since the Result argument holds no qubit.
                    var (q,m) = Data;
                    yield return q;
                }
            }
        }
    } // class Set

[SourceLocation("/Users/developer/Desktop/quantum/Deutsch/Deutsch.qs", OperationFunctor.Body, 14, 20)]
public class ApplyH : Operation<(IQArray<Qubit>,long),QVoid>, ICallable, IApplyData {
        public ApplyH(IOperationFactory m) : base(m) {
        }


        String ICallable.Name {
            get {
                return "ApplyH";
            }
        }
        String ICallable.FullName {
            get {
                return "Deutsch.ApplyH";
            }
        }

        public override IApplyData __dataIn((IQArray<Qubit>,long) data) => new In(data);
        public override IApplyData __dataOut(QVoid data) => data;
        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicH {get; set;}

        public override Func<(IQArray<Qubit>,long),QVoid> Body => (__in__) => {
            var (q,n) = __in__;
            // QRange includes both ends, so 0..n-1 visits exactly n indices: n = 3 gives 0, 1, 2,
            // and n = 0 gives an empty range and applies no gate. Qubits after index n-1 are left
            // alone, and n is not checked against the array's length.
            foreach (var i in new QRange(0L, n-1L)) {
                MicrosoftQuantumIntrinsicH.Apply(q[i]);
            }
            return QVoid.Instance;
        }
        ;
        public override void Init() {
            this.MicrosoftQuantumIntrinsicH = this.Factory.Get<IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.H));
        }


        public static System.Threading.Tasks.Task<QVoid> Run(IOperationFactory __m__, IQArray<Qubit> q, long n) {
            return __m__.Run<ApplyH, (IQArray<Qubit>,long), QVoid>((q, n));
        }

        public class In : QTuple<(IQArray<Qubit>,long)>, IApplyData {
            public In((IQArray<Qubit>,long) data) : base(data) { }
            IEnumerable<Qubit> IApplyData.Qubits
            {
                get
                {
                    var (q,n) = Data;
                    // The qubit list comes from the array itself, since the count n holds no
                    // qubits, and the result is null if q does not implement IApplyData.
                    return (q as IApplyData)?.Qubits;
                }
            }
        }
    } // class ApplyH

[SourceLocation("/Users/developer/Desktop/quantum/Deutsch/Deutsch.qs", OperationFunctor.Body, 20, 31)]
public class isConstant : Operation<(IQArray<Qubit>,long),Boolean>, ICallable, IApplyData {
        public isConstant(IOperationFactory m) : base(m) {
        }


        String ICallable.Name {
            get {
                return "isConstant";
            }
        }
        String ICallable.FullName {
            get {
                return "Deutsch.isConstant";
            }
        }

        public override IApplyData __dataIn((IQArray<Qubit>,long) data) => new In(data);
        /// <summary>
        /// The Boolean result is wrapped in a single-item QTuple so it can travel as IApplyData.
        /// </summary>
        public override IApplyData __dataOut(Boolean data) => new QTuple<Boolean>(data);
        protected ICallable<Qubit,Result> MicrosoftQuantumIntrinsicM {get; set;}

        public override Func<(IQArray<Qubit>,long),Boolean> Body => (__in__) => {
            var (q,n) = __in__;
            // Qubits are measured in index order, and the first One returns false at once, leaving
            // the later qubits unmeasured. The result is true only if every measured qubit gave
            // Zero, and with n = 0 the loop is empty, so the result is true. In Deutsch–Jozsa, an
            // all-Zero readout after H, oracle and H again means the function is constant.
            foreach (var i in new QRange(0L, n-1L)) {
                var r = MicrosoftQuantumIntrinsicM.Apply(q[i]);
                if (r == Result.One)
                {
                    return false;
                }
            }
            return true;
        }
        ;
        public override void Init() {
            this.MicrosoftQuantumIntrinsicM = this.Factory.Get<ICallable<Qubit,Result>>(typeof(Microsoft.Quantum.Intrinsic.M));
        }


        public static System.Threading.Tasks.Task<Boolean> Run(IOperationFactory __m__, IQArray<Qubit> q, long n) {
            return __m__.Run<isConstant, (IQArray<Qubit>,long), Boolean>((q, n));
        }

        public class In : QTuple<(IQArray<Qubit>,long)>, IApplyData {
            public In((IQArray<Qubit>,long) data) : base(data) { }
            IEnumerable<Qubit> IApplyData.Qubits
            {
                get
                {
                    var (q,n) = Data;
                    return (q as IApplyData)?.Qubits;
                }
            }
        }
    } // class isConstant

/// <summary>
/// OracleFx0 stands for the constant f(x) = 0: its phase (-1)^0 equals 1, so the body ignores x and
/// applies no gate.
/// </summary>
[SourceLocation("/Users/developer/Desktop/quantum/Deutsch/Deutsch.qs", OperationFunctor.Body, 31, 35)]
public class OracleFx0 : Operation<IQArray<Qubit>,QVoid>, ICallable, IApplyData {
        public OracleFx0(IOperationFactory m) : base(m) {
        }


        String ICallable.Name {
            get {
                return "OracleFx0";
            }
        }
        String ICallable.FullName {
            get {
                return "Deutsch.OracleFx0";
            }
        }

        public override IApplyData __dataIn(IQArray<Qubit> data) => data;
        public override IApplyData __dataOut(QVoid data) => data;

        public override Func<IQArray<Qubit>,QVoid> Body => (__in__) => {
            var x = __in__;
                return QVoid.Instance;
        }
        ;
        public override void Init() {
        }


        public static System.Threading.Tasks.Task<QVoid> Run(IOperationFactory __m__, IQArray<Qubit> x) {
            return __m__.Run<OracleFx0, IQArray<Qubit>, QVoid>(x);
        }
    } // class OracleFx0

[SourceLocation("/Users/developer/Desktop/quantum/Deutsch/Deutsch.qs", OperationFunctor.Body, 35, 40)]
public class PhaseOracle_One : Operation<IQArray<Qubit>,QVoid>, ICallable, IApplyData {
        public PhaseOracle_One(IOperationFactory m) : base(m) {
        }


        String ICallable.Name {
            get {
                return "PhaseOracle_One";
            }
        }
        String ICallable.FullName {
            get {
                return "Deutsch.PhaseOracle_One";
            }
        }

        public override IApplyData __dataIn(IQArray<Qubit> data) => data;
        public override IApplyData __dataOut(QVoid data) => data;
        protected IUnitary<(Pauli,Double,Qubit)> MicrosoftQuantumIntrinsicR {get; set;}
        protected ICallable<QVoid,Double> MicrosoftQuantumMathPI {get; set;}

        public override Func<IQArray<Qubit>,QVoid> Body => (__in__) => {
            var x = __in__;
            // R with PauliI and angle θ multiplies the whole state by the global phase e^(-iθ/2).
            // With θ = 2π this gives e^(-iπ) = -1, the phase (-1)^f(x) of the constant f(x) = 1.
            // The choice of qubit does not change the effect, but x needs at least one element for
            // x[0].
            this.MicrosoftQuantumIntrinsicR.Apply((Pauli.PauliI, (2.0 * this.MicrosoftQuantumMathPI.Apply(QVoid.Instance)), x[0L]));
                return QVoid.Instance;
        }
        ;
        /// <summary>
        /// Both R and PI are taken from the factory here, because Body calls PI each time to build
        /// the 2π angle.
        /// </summary>
        public override void Init() {
            this.MicrosoftQuantumIntrinsicR = this.Factory.Get<IUnitary<(Pauli,Double,Qubit)>>(typeof(Microsoft.Quantum.Intrinsic.R));
            this.MicrosoftQuantumMathPI = this.Factory.Get<ICallable<QVoid,Double>>(typeof(Microsoft.Quantum.Math.PI));
        }


        public static System.Threading.Tasks.Task<QVoid> Run(IOperationFactory __m__, IQArray<Qubit> x) {
            return __m__.Run<PhaseOracle_One, IQArray<Qubit>, QVoid>(x);
        }
    } // class PhaseOracle_One

[SourceLocation("/Users/developer/Desktop/quantum/Deutsch/Deutsch.qs", OperationFunctor.Body, 40, 46)]
public class PhaseOracle_Xmod2 : Operation<IQArray<Qubit>,QVoid>, ICallable, IApplyData {
        public PhaseOracle_Xmod2(IOperationFactory m) : base(m) {
        }


        String ICallable.Name {
            get {
                return "PhaseOracle_Xmod2";
            }
        }
        String ICallable.FullName {
            get {
                return "Deutsch.PhaseOracle_Xmod2";
            }
        }

        public override IApplyData __dataIn(IQArray<Qubit> data) => data;
        public override IApplyData __dataOut(QVoid data) => data;
        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicZ {get; set;}
        protected ICallable Length {get; set;}

        public override Func<IQArray<Qubit>,QVoid> Body => (__in__) => {
            var x = __in__;
            // Z adds a -1 phase to exactly those basis states in which the last qubit is 1, so
            // f(x) is that bit alone, and half of all inputs get the sign. For two qubits, states
            // 01 and 11 change sign while 00 and 10 do not. An empty x gives the index -1.
            this.MicrosoftQuantumIntrinsicZ.Apply(x[(x.Length - 1L)]);
                return QVoid.Instance;
        }
        ;
        public override void Init() {
            this.MicrosoftQuantumIntrinsicZ = this.Factory.Get<IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.Z));
            this.Length = this.Factory.Get<ICallable>(typeof(Microsoft.Quantum.Core.Length<>));
        }


        /// <summary>
        /// Runs PhaseOracle_Xmod2 on the whole register through the factory, in the same way as the
        /// other Run helpers.
        /// </summary>
        public static System.Threading.Tasks.Task<QVoid> Run(IOperationFactory __m__, IQArray<Qubit> x) {
            return __m__.Run<PhaseOracle_Xmod2, IQArray<Qubit>, QVoid>(x);
        }
    } // class PhaseOracle_Xmod2

}
