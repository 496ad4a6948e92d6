#pragma warning disable 1591

namespace RandomeGenerator
{
    [global::Microsoft.Quantum.Simulation.Core.SourceLocation("/home/devuser/Desktop/Projects/brareto/github/QSharp_QDK/generate_random_number/randome_generator.qs", global::Microsoft.Quantum.Simulation.Core.OperationFunctor.Body, 8, -1)]
    public partial class getRandome : global::Microsoft.Quantum.Simulation.Core.Operation<(long, long), long>, global::Microsoft.Quantum.Simulation.Core.ICallable
    {
        public getRandome(global::Microsoft.Quantum.Simulation.Core.IOperationFactory m) : base (m)
        {
        }
        
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.IQArray<bool>, long> MicrosoftQuantumConvertBoolArrayAsInt { get; set; }
        
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<long, double> MicrosoftQuantumConvertIntAsDouble { get; set; }
        
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.Result, bool> MicrosoftQuantumConvertResultAsBool { get; set; }
        
        protected global::Microsoft.Quantum.Intrinsic.Allocate Allocate { get; set; }
        
        protected global::Microsoft.Quantum.Simulation.Core.IUnitary<global::Microsoft.Quantum.Simulation.Core.Qubit> MicrosoftQuantumIntrinsicH { get; set; }
        
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.Qubit, global::Microsoft.Quantum.Simulation.Core.Result> MicrosoftQuantumIntrinsicM { get; set; }
        
        protected global::Microsoft.Quantum.Intrinsic.Release Release { get; set; }
        
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.Qubit, global::Microsoft.Quantum.Simulation.Core.QVoid> MicrosoftQuantumIntrinsicReset { get; set; }
        
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<double, long> MicrosoftQuantumMathCeiling { get; set; }
        
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<double, double> MicrosoftQuantumMathLg { get; set; }
        
        string global::Microsoft.Quantum.Simulation.Core.ICallable.Name => "getRandome";
        
        string global::Microsoft.Quantum.Simulation.Core.ICallable.FullName => "RandomeGenerator.getRandome";
    }
    
    public partial class getRandome
    {
        public override void Init()
        {
            this.MicrosoftQuantumConvertBoolArrayAsInt = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.IQArray<bool>, long>>(typeof(global::Microsoft.Quantum.Convert.BoolArrayAsInt));
            this.MicrosoftQuantumConvertIntAsDouble = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<long, double>>(typeof(global::Microsoft.Quantum.Convert.IntAsDouble));
            this.MicrosoftQuantumConvertResultAsBool = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.Result, bool>>(typeof(global::Microsoft.Quantum.Convert.ResultAsBool));
            this.Allocate = this.Factory.Get<global::Microsoft.Quantum.Intrinsic.Allocate>(typeof(global::Microsoft.Quantum.Intrinsic.Allocate));
            this.MicrosoftQuantumIntrinsicH = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.IUnitary<global::Microsoft.Quantum.Simulation.Core.Qubit>>(typeof(global::Microsoft.Quantum.Intrinsic.H));
            this.MicrosoftQuantumIntrinsicM = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.Qubit, global::Microsoft.Quantum.Simulation.Core.Result>>(typeof(global::Microsoft.Quantum.Intrinsic.M));
            this.Release = this.Factory.Get<global::Microsoft.Quantum.Intrinsic.Release>(typeof(global::Microsoft.Quantum.Intrinsic.Release));
            this.MicrosoftQuantumIntrinsicReset = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.Qubit, global::Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(global::Microsoft.Quantum.Intrinsic.Reset));
            this.MicrosoftQuantumMathCeiling = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<double, long>>(typeof(global::Microsoft.Quantum.Math.Ceiling));
            this.MicrosoftQuantumMathLg = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<double, double>>(typeof(global::Microsoft.Quantum.Math.Lg));
        }
        
        public override global::System.Func<(long, long), long> Body => (__in) => 
        {
            var (lower, upper) = __in;
            var bitSize = this.MicrosoftQuantumMathCeiling.Apply(this.MicrosoftQuantumMathLg.Apply(this.MicrosoftQuantumConvertIntAsDouble.Apply(upper + 1L)));
            var result = global::Microsoft.Quantum.Simulation.Core.QArray<bool>.Create(bitSize);
            while (true)
            {
                foreach (var idxBit in new global::Microsoft.Quantum.Simulation.Core.QRange(0L, bitSize - 1L))
                {
                    var qubit = this.Allocate.Apply();
                    global::System.Runtime.ExceptionServices.ExceptionDispatchInfo error = null;
                    try
                    {
                        MicrosoftQuantumIntrinsicH.Apply(qubit);
                        var measurement = this.MicrosoftQuantumIntrinsicM.Apply(qubit);
                        this.MicrosoftQuantumIntrinsicReset.Apply(qubit);
                        result.Modify(idxBit, this.MicrosoftQuantumConvertResultAsBool.Apply(measurement));
                    }
                    catch (global::System.Exception exception)
                    {
                        error = global::System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception);
                        throw;
                    }
                    finally
                    {
                        if (error != null)
                        {
                            error.Throw();
                        }
                        this.Release.Apply(qubit);
                    }
                }
                if (this.MicrosoftQuantumConvertBoolArrayAsInt.Apply(result?.Copy()) <= upper && !((this.MicrosoftQuantumConvertBoolArrayAsInt.Apply(result?.Copy()) < lower)))
                {
                    break;
                }

                result = global::Microsoft.Quantum.Simulation.Core.QArray<bool>.Create(bitSize);
            }

            return this.MicrosoftQuantumConvertBoolArrayAsInt.Apply(result?.Copy());
        };
        
        public override global::Microsoft.Quantum.Simulation.Core.IApplyData __dataIn((long, long) data) => new In(data);
        
        public override global::Microsoft.Quantum.Simulation.Core.IApplyData __dataOut(long data) => new global::Microsoft.Quantum.Simulation.Core.QTuple<long>(data);
        
        public class In : global::Microsoft.Quantum.Simulation.Core.QTuple<(long, long)>, global::Microsoft.Quantum.Simulation.Core.IApplyData
        {
            public In((long, long) data) : base(data)
            {
            }
            
            global::System.Collections.Generic.IEnumerable<global::Microsoft.Quantum.Simulation.Core.Qubit> global::Microsoft.Quantum.Simulation.Core.IApplyData.Qubits => null;
        }
    }
    
    public partial class getRandome
    {
        /// <summary>
        ///   Shortcut for calling this operation through its operation type.
        /// </summary>
        public static global::System.Threading.Tasks.Task<long> Run(global::Microsoft.Quantum.Simulation.Core.IOperationFactory __m__, long lower, long upper)
        {
            return __m__.Run<getRandome, (long, long), long>((lower, upper));
        }
    }
}
