/*
 * Prepares single qubits in the |+> or |-> state and uses them as a source of random bits. SetPlus
 * and SetMinus reset a qubit and then apply gates. PrepareRandomMessage picks one of the two at
 * random and reports which one it chose. NextRandomBit allocates a fresh qubit, puts it in |+> and
 * measures it in the Z basis, so each Result is Zero or One with equal probability.
 * TestQubitOrientation samples NextRandomBit repeatedly and prints each outcome. Every class gets
 * its dependencies from the operation factory in Init before Body runs.
 */
namespace LANTAVIA.Samples {
    using System;
    using System.Threading.Tasks;
    using Microsoft.Quantum.Simulation.Core;
    using Microsoft.Quantum.Canon;

    #line hidden
    /// <summary>
    /// The input is the qubit to overwrite, and whatever state it held is discarded.
    /// </summary>
    public class SetPlus : Operation<Qubit, QVoid>, ICallable {
        public SetPlus(IOperationFactory m) : base(m) {
        }

        String ICallable.Name {
            get {
                return "SetPlus";
            }
        }
        String ICallable.FullName {
            get {
                return "LANTAVIA.Samples.SetPlus";
            }
        }
        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicH {
            get;
            set;
        }
        protected ICallable<Qubit, QVoid> MicrosoftQuantumIntrinsicReset {
            get;
            set;
        }
        public override Func<Qubit, QVoid> Body => (__in__) => {
            var q = __in__;
            // Resetting first makes the result independent of the prior state: from |0>, H gives
            // |+> = (|0>+|1>)/√2.
            this.MicrosoftQuantumIntrinsicReset.Apply(q);
            this.MicrosoftQuantumIntrinsicH.Apply(q);
            return QVoid.Instance;
        };
        public override void Init() {
            this.MicrosoftQuantumIntrinsicH = this.Factory.Get<IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.H));
            this.MicrosoftQuantumIntrinsicReset = this.Factory.Get<ICallable<Qubit, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Reset));
        }
        public override IApplyData __dataIn(Qubit data) => data;
        public override IApplyData __dataOut(QVoid data) => data;
        /// <summary>
        /// The caller supplies the qubit and keeps ownership of it, since SetPlus neither allocates
        /// nor releases it.
        /// </summary>
        public static Task<QVoid> Run(IOperationFactory __m__, Qubit q) {
            return __m__.Run<SetPlus, Qubit, QVoid>(q);
        }
    }

    #line hidden
    /// <summary>
    /// Works like SetPlus but applies an X between the reset and the H.
    /// </summary>
    public class SetMinus : Operation<Qubit, QVoid>, ICallable {
        public SetMinus(IOperationFactory m) : base(m) {
        }

        String ICallable.Name {
            get {
                return "SetMinus";
            }
        }
        String ICallable.FullName {
            get {
                return "LANTAVIA.Samples.SetMinus";
            }
        }
        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicH {
            get;
            set;
        }
        protected ICallable<Qubit, QVoid> MicrosoftQuantumIntrinsicReset {
            get;
            set;
        }
        protected IUnitary<Qubit> MicrosoftQuantumIntrinsicX {
            get;
            set;
        }
        public override Func<Qubit, QVoid> Body => (__in__) => {
            var q = __in__;
            // The order matters: Reset gives |0>, X turns it into |1>, and H maps |1> to |-> =
            // (|0>-|1>)/√2. Swapping X and H would leave |+>, because X does not change |+>.
            this.MicrosoftQuantumIntrinsicReset.Apply(q);
            this.MicrosoftQuantumIntrinsicX.Apply(q);
            this.MicrosoftQuantumIntrinsicH.Apply(q);
            return QVoid.Instance;
        };
        public override void Init() {
            this.MicrosoftQuantumIntrinsicH = this.Factory.Get<IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.H));
            this.MicrosoftQuantumIntrinsicReset = this.Factory.Get<ICallable<Qubit, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Reset));
            this.MicrosoftQuantumIntrinsicX = this.Factory.Get<IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.X));
        }
        public override IApplyData __dataIn(Qubit data) => data;
        public override IApplyData __dataOut(QVoid data) => data;
        public static Task<QVoid> Run(IOperationFactory __m__, Qubit q) {
            return __m__.Run<SetMinus, Qubit, QVoid>(q);
        }
    }

    #line hidden
    /// <summary>
    /// Chooses at random between the two preparations and logs the choice before applying it.
    /// </summary>
    public class PrepareRandomMessage : Operation<Qubit, QVoid>, ICallable {
        public PrepareRandomMessage(IOperationFactory m) : base(m) {
        }

        String ICallable.Name {
            get {
                return "PrepareRandomMessage";
            }
        }
        String ICallable.FullName {
            get {
                return "LANTAVIA.Samples.PrepareRandomMessage";
            }
        }
        protected ICallable<Qubit, QVoid> SetMinus {
            get;
            set;
        }
        protected ICallable<Qubit, QVoid> SetPlus {
            get;
            set;
        }
        protected ICallable<String, QVoid> MicrosoftQuantumIntrinsicMessage {
            get;
            set;
        }
        protected ICallable<Int64, Int64> MicrosoftQuantumMathRandomInt {
            get;
            set;
        }
        public override Func<Qubit, QVoid> Body => (__in__) => {
            var q = __in__;
            // RandomInt(2) returns 0 or 1: 0 selects |-> and 1 selects |+>, so each state is
            // chosen about half the time.
            var random = this.MicrosoftQuantumMathRandomInt.Apply(2L);
            if ((random == 0L)) {
                // The message is emitted before the gate is applied, so the log line appears even
                // if the preparation that follows fails.
                this.MicrosoftQuantumIntrinsicMessage.Apply("Prepared |->");
                this.SetMinus.Apply(q);
            } else {
                this.MicrosoftQuantumIntrinsicMessage.Apply("Prepared |+>");
                this.SetPlus.Apply(q);
            }
            return QVoid.Instance;
        };
        public override void Init() {
            this.SetMinus = this.Factory.Get<ICallable<Qubit, QVoid>>(typeof(global::LANTAVIA.Samples.SetMinus));
            this.SetPlus = this.Factory.Get<ICallable<Qubit, QVoid>>(typeof(global::LANTAVIA.Samples.SetPlus));
            this.MicrosoftQuantumIntrinsicMessage = this.Factory.Get<ICallable<String, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Message));
            this.MicrosoftQuantumMathRandomInt = this.Factory.Get<ICallable<Int64, Int64>>(typeof(Microsoft.Quantum.Math.RandomInt));
        }
        public override IApplyData __dataIn(Qubit data) => data;
        public override IApplyData __dataOut(QVoid data) => data;
        public static Task<QVoid> Run(IOperationFactory __m__, Qubit q) {
            return __m__.Run<PrepareRandomMessage, Qubit, QVoid>(q);
        }
    }

    #line hidden
    /// <summary>
    /// Returns one random bit as a Result, using a qubit it owns only for the length of the call.
    /// </summary>
    public class NextRandomBit : Operation<QVoid, Result>, ICallable {
        public NextRandomBit(IOperationFactory m) : base(m) {
        }

        String ICallable.Name {
            get {
                return "NextRandomBit";
            }
        }
        String ICallable.FullName {
            get {
                return "LANTAVIA.Samples.NextRandomBit";
            }
        }
        protected ICallable<Qubit, QVoid> SetPlus {
            get;
            set;
        }
        protected Microsoft.Quantum.Intrinsic.Allocate Allocate {
            get;
            set;
        }
        protected Microsoft.Quantum.Intrinsic.Release Release {
            get;
            set;
        }
        protected ICallable<Qubit, Result> MicrosoftQuantumMeasurementMResetZ {
            get;
            set;
        }
        public override Func<QVoid, Result> Body => (__in__) => {
            // The qubit is allocated inside the body and has to be released on the way out of the
            // try.
            var q = this.Allocate.Apply();
            Exception failure = null;
            try {
                this.SetPlus.Apply(q);
                // Measuring |+> in the Z basis gives Zero or One with probability 1/2 each.
                // MResetZ also returns the qubit to |0> before it is released.
                return this.MicrosoftQuantumMeasurementMResetZ.Apply(q);
            }
            catch (Exception ex) {
                // The exception is recorded so the finally block can tell a failed run from a
                // successful one.
                failure = ex;
                throw failure;
            }
            finally {
                // On failure the recorded exception is thrown again here, so the Release below is
                // reached only on the success path.
                if (failure != null) {
                    throw failure;
                }
                this.Release.Apply(q);
            }
        };
        public override void Init() {
            this.SetPlus = this.Factory.Get<ICallable<Qubit, QVoid>>(typeof(global::LANTAVIA.Samples.SetPlus));
            this.Allocate = this.Factory.Get<Microsoft.Quantum.Intrinsic.Allocate>(typeof(Microsoft.Quantum.Intrinsic.Allocate));
            // Allocate and Release are held as their concrete intrinsic types and called directly
            // in Body.
            this.Release = this.Factory.Get<Microsoft.Quantum.Intrinsic.Release>(typeof(Microsoft.Quantum.Intrinsic.Release));
            this.MicrosoftQuantumMeasurementMResetZ = this.Factory.Get<ICallable<Qubit, Result>>(typeof(Microsoft.Quantum.Measurement.MResetZ));
        }
        public override IApplyData __dataIn(QVoid data) => data;
        /// <summary>
        /// Wraps the Result in a one-element tuple for the framework, while the QVoid input passes
        /// through as it is.
        /// </summary>
        public override IApplyData __dataOut(Result data) => new QTuple<Result>(data);
        public static Task<Result> Run(IOperationFactory __m__) {
            return __m__.Run<NextRandomBit, QVoid, Result>(QVoid.Instance);
        }
    }

    #line hidden
    public partial class TestPrepareQubits : Operation<QVoid, Result>, ICallable {
        public TestPrepareQubits(IOperationFactory m) : base(m) {
        }

        String ICallable.Name {
            get {
                return "TestPrepareQubits";
            }
        }
        String ICallable.FullName {
            get {
                return "LANTAVIA.Samples.TestPrepareQubits";
            }
        }
        protected ICallable<Qubit, QVoid> PrepareRandomMessage {
            get;
            set;
        }
        protected ICallable MicrosoftQuantumCanonApplyToEach {
            get;
            set;
        }
        protected ICallable MicrosoftQuantumDiagnosticsDumpMachine {
            get;
            set;
        }
        protected Microsoft.Quantum.Intrinsic.Allocate Allocate {
            get;
            set;
        }
        protected ICallable<(IQArray<Pauli>,IQArray<Qubit>), Result> MicrosoftQuantumIntrinsicMeasure {
            get;
            set;
        }
        protected Microsoft.Quantum.Intrinsic.Release Release {
            get;
            set;
        }
        protected ICallable<IQArray<Qubit>, QVoid> MicrosoftQuantumIntrinsicResetAll {
            get;
            set;
        }
        /// <summary>
        /// Body is the PrepareAndMeasure method wrapped as a delegate rather than an inline lambda.
        /// </summary>
        public override Func<QVoid, Result> Body => new Func<QVoid, Result>(PrepareAndMeasure);
        public override void Init() {
            this.PrepareRandomMessage = this.Factory.Get<ICallable<Qubit, QVoid>>(typeof(global::LANTAVIA.Samples.PrepareRandomMessage));
            // Open generic types are requested here, so these two callables are stored as untyped
            // ICallable rather than ICallable with fixed input and output types.
            this.MicrosoftQuantumCanonApplyToEach = this.Factory.Get<ICallable>(typeof(Microsoft.Quantum.Canon.ApplyToEach<>));
            this.MicrosoftQuantumDiagnosticsDumpMachine = this.Factory.Get<ICallable>(typeof(Microsoft.Quantum.Diagnostics.DumpMachine<>));
            this.Allocate = this.Factory.Get<Microsoft.Quantum.Intrinsic.Allocate>(typeof(Microsoft.Quantum.Intrinsic.Allocate));
            this.MicrosoftQuantumIntrinsicMeasure = this.Factory.Get<ICallable<(IQArray<Pauli>,IQArray<Qubit>), Result>>(typeof(Microsoft.Quantum.Intrinsic.Measure));
            this.Release = this.Factory.Get<Microsoft.Quantum.Intrinsic.Release>(typeof(Microsoft.Quantum.Intrinsic.Release));
            this.MicrosoftQuantumIntrinsicResetAll = this.Factory.Get<ICallable<IQArray<Qubit>, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.ResetAll));
        }
        public override IApplyData __dataIn(QVoid data) => data;
        public override IApplyData __dataOut(Result data) => new QTuple<Result>(data);
        public static Task<Result> Run(IOperationFactory __m__) {
            return __m__.Run<TestPrepareQubits, QVoid, Result>(QVoid.Instance);
        }
    }

    #line hidden
    /// <summary>
    /// Draws a fixed number of random bits and prints each one as text.
    /// </summary>
    public class TestQubitOrientation : Operation<QVoid, QVoid>, ICallable {
        public TestQubitOrientation(IOperationFactory m) : base(m) {
        }

        String ICallable.Name {
            get {
                return "TestQubitOrientation";
            }
        }
        String ICallable.FullName {
            get {
                return "LANTAVIA.Samples.TestQubitOrientation";
            }
        }
        protected ICallable<QVoid, Result> NextRandomBit {
            get;
            set;
        }
        protected ICallable<String, QVoid> MicrosoftQuantumIntrinsicMessage {
            get;
            set;
        }
        public override Func<QVoid, QVoid> Body => (__in__) => {
            // QRange(0, 99) includes both ends, so with 100 samples the loop runs exactly 100
            // times.
            var maxSamples = 100L;
            // testResult holds only the latest draw, and the operation returns QVoid, so the value
            // is not used after the loop.
            var testResult = Result.Zero;
            foreach (var _ in new Microsoft.Quantum.Simulation.Core.QRange(0L, (maxSamples - 1L))) {
                testResult = this.NextRandomBit.Apply(QVoid.Instance);
                // Zero prints "Zero!" and One prints "One!", so over 100 draws each count should
                // be near 50.
                if ((testResult == Result.Zero)) {
                    this.MicrosoftQuantumIntrinsicMessage.Apply("Zero!");
                } else {
                    this.MicrosoftQuantumIntrinsicMessage.Apply("One!");
                }
            }
            return QVoid.Instance;
        };
        public override void Init() {
            this.NextRandomBit = this.Factory.Get<ICallable<QVoid, Result>>(typeof(global::LANTAVIA.Samples.NextRandomBit));
            this.MicrosoftQuantumIntrinsicMessage = this.Factory.Get<ICallable<String, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Message));
        }
        public override IApplyData __dataIn(QVoid data) => data;
        public override IApplyData __dataOut(QVoid data) => data;
        /// <summary>
        /// Runs the whole sampling loop, and the task completes after all the messages have been
        /// emitted.
        /// </summary>
        public static Task<QVoid> Run(IOperationFactory __m__) {
            return __m__.Run<TestQubitOrientation, QVoid, QVoid>(QVoid.Instance);
        }
    }
}
