/*
 * Computes the fraction of a validation set that a trained sequential classifier labels wrongly.
 * Init pulls every callable the body needs from the operation factory, so it must run before Body
 * is invoked. Body preprocesses the feature vectors and pairs each one with its label as a labeled
 * sample. It then rebuilds the model from the fixed classifier structure plus the given parameters
 * and bias, and hands everything to the library validator. The nested In type and the
 * __dataIn/__dataOut overrides wrap the inputs and the result as tuples for the factory, and Run
 * is a static entry point that executes the operation on a supplied factory.
 */
namespace Microsoft.Quantum.Kata.QuantumClassification {
    
    
    [global::Microsoft.Quantum.Simulation.Core.SourceLocation("/home/ixmedex/Desktop/Q%23/Main%202020/D5/reference.qs", global::Microsoft.Quantum.Simulation.Core.OperationFunctor.Body, 155, -1)]
    public class Validate : global::Microsoft.Quantum.Simulation.Core.Operation<global::System.ValueTuple<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.IQArray<double>>, global::Microsoft.Quantum.Simulation.Core.IQArray<long>, global::Microsoft.Quantum.Simulation.Core.IQArray<double>, double>, double>, global::Microsoft.Quantum.Simulation.Core.ICallable, global::Microsoft.Quantum.Simulation.Core.IApplyData {
        public Validate(global::Microsoft.Quantum.Simulation.Core.IOperationFactory m) : 
                base(m) {
        }
        
        /// <summary>
        /// Short name reported for this callable; FullName below adds the namespace.
        /// </summary>
        string global::Microsoft.Quantum.Simulation.Core.ICallable.Name
        {
            get
            {
                return "Validate";
            }
        }
        
        string global::Microsoft.Quantum.Simulation.Core.ICallable.FullName
        {
            get
            {
                return "Microsoft.Quantum.Kata.QuantumClassification.Validate";
            }
        }
        
        /// <summary>
        /// Held as an untyped ICallable because Mapped is generic; Body fixes the result type at
        /// the Apply call.
        /// </summary>
        protected global::Microsoft.Quantum.Simulation.Core.ICallable MicrosoftQuantumArraysMapped { get; set; }
        
        /// <summary>
        /// Passed to Mapped as the per-element function, turning one (vector, label) pair into a
        /// LabeledSample.
        /// </summary>
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<global::System.ValueTuple<global::Microsoft.Quantum.Simulation.Core.IQArray<double>, long>, global::Microsoft.Quantum.MachineLearning.LabeledSample> MicrosoftQuantumMachineLearningLabeledSample { get; set; }
        
        /// <summary>
        /// Untyped for the same reason as the Mapped field; Body supplies the array-of-pairs result
        /// type when applying it.
        /// </summary>
        protected global::Microsoft.Quantum.Simulation.Core.ICallable MicrosoftQuantumArraysZip { get; set; }
        
        /// <summary>
        /// Applied to the vectors before they are paired with labels; the sampling schedule is
        /// built from the unprocessed vectors instead.
        /// </summary>
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.IQArray<double>>, global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.IQArray<double>>> Preprocessed { get; set; }
        
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<global::System.ValueTuple<global::Microsoft.Quantum.MachineLearning.SequentialModel, global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.MachineLearning.LabeledSample>, double, long, global::Microsoft.Quantum.MachineLearning.SamplingSchedule>, global::Microsoft.Quantum.MachineLearning.ValidationResults> MicrosoftQuantumMachineLearningValidateSequentialClassifier { get; set; }
        
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<global::System.ValueTuple<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.MachineLearning.ControlledRotation>, global::Microsoft.Quantum.Simulation.Core.IQArray<double>, double>, global::Microsoft.Quantum.MachineLearning.SequentialModel> MicrosoftQuantumMachineLearningSequentialModel { get; set; }
        
        /// <summary>
        /// Takes no real input (QVoid) and supplies the fixed list of controlled rotations that the
        /// caller's parameters are combined with.
        /// </summary>
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.QVoid, global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.MachineLearning.ControlledRotation>> ClassifierStructure { get; set; }
        
        /// <summary>
        /// Builds the sampling schedule handed to the validator from the vector array.
        /// </summary>
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.IQArray<double>>, global::Microsoft.Quantum.MachineLearning.SamplingSchedule> DefaultSchedule { get; set; }
        
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<long, double> MicrosoftQuantumConvertIntAsDouble { get; set; }
        
        protected global::Microsoft.Quantum.Simulation.Core.ICallable Length { get; set; }
        
        /// <summary>
        /// Every callable field used here is null until Init assigns it, so applying Body before
        /// Init fails on the first Apply with a NullReferenceException.
        /// </summary>
        public override global::System.Func<global::System.ValueTuple<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.IQArray<double>>, global::Microsoft.Quantum.Simulation.Core.IQArray<long>, global::Microsoft.Quantum.Simulation.Core.IQArray<double>, double>, double> Body
        {
            get
            {
                return (__in__) => {
                    (global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.IQArray<double>>, global::Microsoft.Quantum.Simulation.Core.IQArray<long>, global::Microsoft.Quantum.Simulation.Core.IQArray<double>, double) __2 = __in__;
                    global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.IQArray<double>> validationVectors = __2.Item1;
                    global::Microsoft.Quantum.Simulation.Core.IQArray<long> validationLabels = __2.Item2;
                    global::Microsoft.Quantum.Simulation.Core.IQArray<double> parameters = __2.Item3;
                    double bias = __2.Item4;
            
                        // Zip pairs each preprocessed vector with the label at the same index,
                        // then Mapped applies the LabeledSample constructor to every pair, keeping
                        // the original order.
                        global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.MachineLearning.LabeledSample> samples = MicrosoftQuantumArraysMapped.Apply<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.MachineLearning.LabeledSample>>((new global::System.ValueTuple<global::Microsoft.Quantum.Simulation.Core.ICallable<global::System.ValueTuple<global::Microsoft.Quantum.Simulation.Core.IQArray<double>, long>, global::Microsoft.Quantum.MachineLearning.LabeledSample>, global::Microsoft.Quantum.Simulation.Core.IQArray<global::System.ValueTuple<global::Microsoft.Quantum.Simulation.Core.IQArray<double>, long>>>(MicrosoftQuantumMachineLearningLabeledSample, MicrosoftQuantumArraysZip.Apply<global::Microsoft.Quantum.Simulation.Core.IQArray<global::System.ValueTuple<global::Microsoft.Quantum.Simulation.Core.IQArray<double>, long>>>((new global::System.ValueTuple<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.IQArray<double>>, global::Microsoft.Quantum.Simulation.Core.IQArray<long>>(this.Preprocessed.Apply(validationVectors), validationLabels))))));
                        // These two values become the validator's third and fourth arguments; they
                        // are fixed here, so callers cannot tune them.
                        double errorsDesired = 0.005;
                        long validationBatchSize = 10000L;
                        // The model is rebuilt on every call from ClassifierStructure's output
                        // plus the caller's parameters and bias. The schedule comes from
                        // DefaultSchedule applied to the raw validationVectors, not the
                        // preprocessed ones.
                        global::Microsoft.Quantum.MachineLearning.ValidationResults results = MicrosoftQuantumMachineLearningValidateSequentialClassifier.Apply((new global::Microsoft.Quantum.MachineLearning.SequentialModel((this.ClassifierStructure.Apply(global::Microsoft.Quantum.Simulation.Core.QVoid.Instance), parameters, bias)), samples, errorsDesired, validationBatchSize, this.DefaultSchedule.Apply(validationVectors)));
                        // Both counts are converted to double before dividing, so the rate keeps
                        // its fraction: for example, 3 misclassifications over 200 samples gives
                        // 0.015 rather than the integer 0. With zero samples, the division would
                        // give NaN rather than throw.
                        double misclassificationRate = MicrosoftQuantumConvertIntAsDouble.Apply(results.NMisclassifications) / MicrosoftQuantumConvertIntAsDouble.Apply(samples.Length);
                        return misclassificationRate;
                };
            }
        }
        
        /// <summary>
        /// Resolves each dependency from the factory by its type. Open generic types such as
        /// Mapped&lt;,&gt; and Zip&lt;,&gt; are requested without type arguments, which is why
        /// those fields are kept as untyped ICallable.
        /// </summary>
        public override void Init()
        {
            this.MicrosoftQuantumArraysMapped = base.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable>(typeof(global::Microsoft.Quantum.Arrays.Mapped<,>));
            this.MicrosoftQuantumMachineLearningLabeledSample = base.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<global::System.ValueTuple<global::Microsoft.Quantum.Simulation.Core.IQArray<double>, long>, global::Microsoft.Quantum.MachineLearning.LabeledSample>>(typeof(global::Microsoft.Quantum.MachineLearning.LabeledSample));
            this.MicrosoftQuantumArraysZip = base.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable>(typeof(global::Microsoft.Quantum.Arrays.Zip<,>));
            this.Preprocessed = base.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.IQArray<double>>, global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.IQArray<double>>>>(typeof(global::Microsoft.Quantum.Kata.QuantumClassification.Preprocessed));
            this.MicrosoftQuantumMachineLearningValidateSequentialClassifier = base.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<global::System.ValueTuple<global::Microsoft.Quantum.MachineLearning.SequentialModel, global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.MachineLearning.LabeledSample>, double, long, global::Microsoft.Quantum.MachineLearning.SamplingSchedule>, global::Microsoft.Quantum.MachineLearning.ValidationResults>>(typeof(global::Microsoft.Quantum.MachineLearning.ValidateSequentialClassifier));
            this.MicrosoftQuantumMachineLearningSequentialModel = base.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<global::System.ValueTuple<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.MachineLearning.ControlledRotation>, global::Microsoft.Quantum.Simulation.Core.IQArray<double>, double>, global::Microsoft.Quantum.MachineLearning.SequentialModel>>(typeof(global::Microsoft.Quantum.MachineLearning.SequentialModel));
            this.ClassifierStructure = base.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.QVoid, global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.MachineLearning.ControlledRotation>>>(typeof(global::Microsoft.Quantum.Kata.QuantumClassification.ClassifierStructure));
            this.DefaultSchedule = base.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.IQArray<double>>, global::Microsoft.Quantum.MachineLearning.SamplingSchedule>>(typeof(global::Microsoft.Quantum.Kata.QuantumClassification.DefaultSchedule));
            this.MicrosoftQuantumConvertIntAsDouble = base.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<long, double>>(typeof(global::Microsoft.Quantum.Convert.IntAsDouble));
            this.Length = base.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable>(typeof(global::Microsoft.Quantum.Core.Length<>));
        }

        /// <summary>
        /// Converts the input tuple <paramref name="data" /> to an instance of <see cref="In" />, whose underlying 
        /// type is a tuple.
        /// </summary>
        public override global::Microsoft.Quantum.Simulation.Core.IApplyData __dataIn(
          global::System.ValueTuple<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.IQArray<double>>, global::Microsoft.Quantum.Simulation.Core.IQArray<long>, global::Microsoft.Quantum.Simulation.Core.IQArray<double>, double> data) => new In(data);
         /// <summary>
         /// Converts the output tuple <paramref name="data" /> to an instance of <see cref="QTuple{double}" />, whose underlying 
         /// type is a tuple.
         /// </summary>
        public override global::Microsoft.Quantum.Simulation.Core.IApplyData __dataOut(
            double data) => new global::Microsoft.Quantum.Simulation.Core.QTuple<double>(data);
        #region Static methods that allow for easy invokation with custom simulator
        /// <summary>
        /// Packs the four arguments into the input tuple and runs the operation on the given
        /// factory, returning a task that completes with the misclassification rate.
        /// </summary>
        public static global::System.Threading.Tasks.Task<double> Run(global::Microsoft.Quantum.Simulation.Core.IOperationFactory __m__, global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.IQArray<double>> validationVectors, global::Microsoft.Quantum.Simulation.Core.IQArray<long> validationLabels, global::Microsoft.Quantum.Simulation.Core.IQArray<double> parameters, double bias)
        {
            return __m__.Run<global::Microsoft.Quantum.Kata.QuantumClassification.Validate, global::System.ValueTuple<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.IQArray<double>>, global::Microsoft.Quantum.Simulation.Core.IQArray<long>, global::Microsoft.Quantum.Simulation.Core.IQArray<double>, double>, double>((validationVectors, validationLabels, parameters, bias));
        }
        #endregion

        /// <summary>
        /// Represents the input type of the Q# operation <see cref="Validate" /> as a tuple, so that it can be passed to the <see cref="IOperationFactory" />.
        /// </summary>
        public class In : global::Microsoft.Quantum.Simulation.Core.QTuple<global::System.ValueTuple<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.IQArray<double>>, global::Microsoft.Quantum.Simulation.Core.IQArray<long>, global::Microsoft.Quantum.Simulation.Core.IQArray<double>, double>>, global::Microsoft.Quantum.Simulation.Core.IApplyData {
            
            /// <summary>
            /// Converts the input to its underlying tuple.
            /// </summary>
            public In(global::System.ValueTuple<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.IQArray<double>>, global::Microsoft.Quantum.Simulation.Core.IQArray<long>, global::Microsoft.Quantum.Simulation.Core.IQArray<double>, double> data) :
                        base(data) {
            }


            /// <summary>
            /// The qubits being used.
            /// </summary>
            global::System.Collections.Generic.IEnumerable<global::Microsoft.Quantum.Simulation.Core.Qubit> global::Microsoft.Quantum.Simulation.Core.IApplyData.Qubits
            { 
                get 
                {
                    // The input holds only classical arrays and a double, so there are no qubits
                    // to report.
                    return null;
                }
            }
        }
    }
}
