/*
 * Three operations for the quantum simulation framework that print greetings. Each class gets the
 * callables it depends on from its operation factory in Init, and Body then calls them. HelloPi
 * and HelloClass both pass their text to HelloQ. HelloQ wraps the text as "Hello, {name}!" and
 * emits it through the intrinsic Message operation. The static Run helpers start an operation on a
 * given factory and return a task that completes when the body finishes.
 */
namespace LANTAVIA.Samples {
    using System;
    using System.Threading.Tasks;
    using Microsoft.Quantum.Simulation.Core;
    using Microsoft.Quantum.Canon;

    #line hidden
    /// <summary>
    /// Takes a string and returns nothing, so the emitted message is its only effect.
    /// </summary>
    public class HelloQ : Operation<String, QVoid>, ICallable {
        public HelloQ(IOperationFactory m) : base(m) {
        }

        String ICallable.Name {
            get {
                return "HelloQ";
            }
        }
        String ICallable.FullName {
            get {
                return "LANTAVIA.Samples.HelloQ";
            }
        }
        /// <summary>
        /// Set by Init, and Body relies on it already being resolved when it runs.
        /// </summary>
        protected ICallable<String, QVoid> MicrosoftQuantumIntrinsicMessage {
            get;
            set;
        }
        public override Func<String, QVoid> Body => (__in__) => {
            var name = __in__;
            // For name "World" the message is "Hello, World!", and an empty name gives "Hello, !".
            this.MicrosoftQuantumIntrinsicMessage.Apply(string.Format("Hello, {0}!", name));
            return QVoid.Instance;
        };
        public override void Init() {
            this.MicrosoftQuantumIntrinsicMessage = this.Factory.Get<ICallable<String, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.Message));
        }
        /// <summary>
        /// Wraps the single string argument in a one-element tuple so the framework has IApplyData
        /// for the input, while the QVoid output is passed through unchanged.
        /// </summary>
        public override IApplyData __dataIn(String data) => new QTuple<String>(data);
        public override IApplyData __dataOut(QVoid data) => data;
        /// <summary>
        /// Starts HelloQ with the given name on __m__, and the task completes once the message has
        /// been emitted.
        /// </summary>
        public static Task<QVoid> Run(IOperationFactory __m__, String name) {
            return __m__.Run<HelloQ, String, QVoid>(name);
        }
    }

    #line hidden
    /// <summary>
    /// Turns pi into text and greets it, so the output is "Hello, " followed by the string form of
    /// pi and "!".
    /// </summary>
    public class HelloPi : Operation<QVoid, QVoid>, ICallable {
        public HelloPi(IOperationFactory m) : base(m) {
        }

        String ICallable.Name {
            get {
                return "HelloPi";
            }
        }
        String ICallable.FullName {
            get {
                return "LANTAVIA.Samples.HelloPi";
            }
        }
        protected ICallable<String, QVoid> HelloQ {
            get;
            set;
        }
        protected ICallable<Double, String> MicrosoftQuantumConvertDoubleAsString {
            get;
            set;
        }
        protected ICallable<QVoid, Double> MicrosoftQuantumMathPI {
            get;
            set;
        }
        public override Func<QVoid, QVoid> Body => (__in__) => {
            // Reads PI first, converts the double with DoubleAsString, and only then calls HelloQ,
            // so the exact digits shown depend on that conversion.
            var piString = this.MicrosoftQuantumConvertDoubleAsString.Apply(this.MicrosoftQuantumMathPI.Apply(QVoid.Instance));
            this.HelloQ.Apply(piString);
            return QVoid.Instance;
        };
        public override void Init() {
            // Gets the sibling HelloQ operation through the factory rather than constructing it
            // directly.
            this.HelloQ = this.Factory.Get<ICallable<String, QVoid>>(typeof(global::LANTAVIA.Samples.HelloQ));
            this.MicrosoftQuantumConvertDoubleAsString = this.Factory.Get<ICallable<Double, String>>(typeof(Microsoft.Quantum.Convert.DoubleAsString));
            this.MicrosoftQuantumMathPI = this.Factory.Get<ICallable<QVoid, Double>>(typeof(Microsoft.Quantum.Math.PI));
        }
        public override IApplyData __dataIn(QVoid data) => data;
        public override IApplyData __dataOut(QVoid data) => data;
        public static Task<QVoid> Run(IOperationFactory __m__) {
            return __m__.Run<HelloPi, QVoid, QVoid>(QVoid.Instance);
        }
    }

    #line hidden
    /// <summary>
    /// Greets a fixed name, producing "Hello, Class!".
    /// </summary>
    public class HelloClass : Operation<QVoid, QVoid>, ICallable {
        public HelloClass(IOperationFactory m) : base(m) {
        }

        String ICallable.Name {
            get {
                return "HelloClass";
            }
        }
        String ICallable.FullName {
            get {
                return "LANTAVIA.Samples.HelloClass";
            }
        }
        protected ICallable<String, QVoid> HelloQ {
            get;
            set;
        }
        public override Func<QVoid, QVoid> Body => (__in__) => {
            this.HelloQ.Apply("Class");
            return QVoid.Instance;
        };
        public override void Init() {
            this.HelloQ = this.Factory.Get<ICallable<String, QVoid>>(typeof(global::LANTAVIA.Samples.HelloQ));
        }
        public override IApplyData __dataIn(QVoid data) => data;
        public override IApplyData __dataOut(QVoid data) => data;
        /// <summary>
        /// Needs no argument beyond the factory and passes QVoid.Instance as the unit input.
        /// </summary>
        public static Task<QVoid> Run(IOperationFactory __m__) {
            return __m__.Run<HelloClass, QVoid, QVoid>(QVoid.Instance);
        }
    }
}
