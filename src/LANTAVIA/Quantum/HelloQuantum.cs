/*
 * Three operations that print greetings through the Message intrinsic. HelloWorld prints a fixed
 * text, and Hello builds its text from a string argument. HelloSoldeno does not call Message
 * itself: it gets Hello from the factory like any other callable and passes it a fixed name. Each
 * operation binds its callees in Init and uses them in Body, so its properties stay null until
 * Init has run.
 */
using System.Threading.Tasks;
using Microsoft.Quantum.Intrinsic;
using Microsoft.Quantum.Simulation.Core;

namespace LANTAVIA.Quantum
{
    public class HelloWorld : Operation<QVoid, QVoid>, ICallable, IApplyData
    {
        public HelloWorld(IOperationFactory m) : base(m)
        {
        }

        string ICallable.Name => "HelloWorld";

        string ICallable.FullName => "LANTAVIA.Quantum.HelloWorld";

        protected ICallable<string, QVoid> MicrosoftQuantumIntrinsicMessage { get; set; }

        public override System.Func<QVoid, QVoid> Body => (QVoid __in__) =>
        {
            MicrosoftQuantumIntrinsicMessage.Apply("Hello, World!");
            return QVoid.Instance;
        };

        public override void Init()
        {
            MicrosoftQuantumIntrinsicMessage = Factory.Get<ICallable<string, QVoid>>(typeof(Message));
        }

        public override IApplyData __dataIn(QVoid data) => data;

        public override IApplyData __dataOut(QVoid data) => data;

        public static Task<QVoid> Run(IOperationFactory __m__)
        {
            return __m__.Run<HelloWorld, QVoid, QVoid>(QVoid.Instance);
        }
    }

    public class Hello : Operation<string, QVoid>, ICallable, IApplyData
    {
        public Hello(IOperationFactory m) : base(m)
        {
        }

        string ICallable.Name => "Hello";

        string ICallable.FullName => "LANTAVIA.Quantum.Hello";

        protected ICallable<string, QVoid> MicrosoftQuantumIntrinsicMessage { get; set; }

        public override System.Func<string, QVoid> Body => (string name) =>
        {
            // The name is inserted as given, so an empty or null name prints "Hello, " with
            // nothing after it.
            MicrosoftQuantumIntrinsicMessage.Apply($"Hello, {name}");
            return QVoid.Instance;
        };

        public override void Init()
        {
            MicrosoftQuantumIntrinsicMessage = Factory.Get<ICallable<string, QVoid>>(typeof(Message));
        }

        /// <summary>
        /// A string input is not apply data by itself, so it is wrapped in a one-element QTuple.
        /// The QVoid inputs and outputs elsewhere are returned unchanged.
        /// </summary>
        public override IApplyData __dataIn(string data) => new QTuple<string>(data);

        public override IApplyData __dataOut(QVoid data) => data;

        public static Task<QVoid> Run(IOperationFactory __m__, string name)
        {
            // The name goes straight through as the operation's input and reaches Body unchanged.
            return __m__.Run<Hello, string, QVoid>(name);
        }
    }

    public class HelloSoldeno : Operation<QVoid, QVoid>, ICallable, IApplyData
    {
        public HelloSoldeno(IOperationFactory m) : base(m)
        {
        }

        string ICallable.Name => "HelloSoldeno";

        string ICallable.FullName => "LANTAVIA.Quantum.HelloSoldeno";

        /// <summary>
        /// The property is typed only by its string-to-QVoid signature, so any such callable fits;
        /// Init binds it to the Hello operation.
        /// </summary>
        protected ICallable<string, QVoid> Hello { get; set; }

        public override System.Func<QVoid, QVoid> Body => (QVoid __in__) =>
        {
            // Passing the fixed name to Hello prints "Hello, " followed by that name through
            // Message.
            this.Hello.Apply("Mr. Soldeno");
            return QVoid.Instance;
        };

        public override void Init()
        {
            this.Hello = Factory.Get<ICallable<string, QVoid>>(typeof(LANTAVIA.Quantum.Hello));
        }

        public override IApplyData __dataIn(QVoid data) => data;

        public override IApplyData __dataOut(QVoid data) => data;

        public static Task<QVoid> Run(IOperationFactory __m__)
        {
            return __m__.Run<HelloSoldeno, QVoid, QVoid>(QVoid.Instance);
        }
    }
}
