/*
 * Runs a quantum procedure on a register sized from an integer matrix, a vector and a modulus, and
 * returns three sets of measured integers. Init resolves every callable from the operation
 * factory, and Body uses them to build the register layout. For each matrix row it applies
 * coherentLWE, maps the upper register through the adjoint of QFTNormal, records a rounded bit
 * with roundMSB, then undoes those steps. After the last row it measures the aux qubit, the public
 * registers and the rounded-output qubits. In and Out wrap the argument and result tuples for the
 * runtime.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Quantum.Simulation.Core;
using Microsoft.Quantum.Intrinsic;
using Microsoft.Quantum.Canon;
using Microsoft.Quantum.Convert;
using Microsoft.Quantum.Arithmetic;
using Microsoft.Quantum.Math;


namespace RSPRounding
{
    /// <summary>
    /// Input is (matrix, y, modulus, rounding choice); output is (aux measurement, public-register
    /// measurements, rounded-output measurements).
    /// </summary>
    public class RSPMain : Operation<( IQArray<IQArray<Int64>>, IQArray<Int64>, Int64, Int64 ), (Int64, IQArray<Int64>, IQArray<Int64>)>, ICallable {

        public RSPMain(IOperationFactory m) : base(m) {
        }

        string ICallable.Name => "RSPMain";

        string ICallable.FullName => "RSPRounding.RSPMain";

        public static OperationInfo<( IQArray<IQArray<Int64>>, IQArray<Int64>, Int64, Int64 ), (Int64, IQArray<Int64>, IQArray<Int64>)> Info =>
            new OperationInfo<( IQArray<IQArray<Int64>>, IQArray<Int64>, Int64, Int64 ), (Int64, IQArray<Int64>, IQArray<Int64>)>(typeof(RSPMain));

        protected ICallable<Double, Int64> Ceiling { get; set; }
        protected ICallable<Double, Double> Lg { get; set; }
        protected ICallable<Int64, Double> IntAsDouble { get; set; }
        protected Allocate Allocate { get; set; }
        protected Release Release { get; set; }
        protected IUnitary<Qubit> H { get; set; }
        protected ICallable ApplyToEach { get; set; }
        protected IUnitary<(Qubit, IQArray<IQArray<Qubit>>, IQArray<Qubit>, Int64, IQArray<Int64>, Int64)> coherentLWE { get; set; }
        protected IUnitary<IQArray<Qubit>> QFTNormal { get; set; }
        protected ICallable<(IQArray<Qubit>, Qubit), QVoid> roundMSB { get; set; }
        protected ICallable<LittleEndian, Int64> MeasureInteger { get; set; }
        protected ICallable<IQArray<Qubit>, QVoid> ResetAll { get; set; }

        /// <summary>
        /// Must run before Body, since every callable property is null until the factory fills it
        /// here.
        /// </summary>
        public override void Init() {
            Ceiling = Factory.Get<ICallable<Double, Int64>>(typeof(Microsoft.Quantum.Math.Ceiling));
            Lg = Factory.Get<ICallable<Double, Double>>(typeof(Microsoft.Quantum.Math.Lg));
            IntAsDouble = Factory.Get<ICallable<Int64, Double>>(typeof(Microsoft.Quantum.Convert.IntAsDouble));
            Allocate = Factory.Get<Allocate>(typeof(Microsoft.Quantum.Intrinsic.Allocate));
            Release = Factory.Get<Release>(typeof(Microsoft.Quantum.Intrinsic.Release));
            H = Factory.Get<IUnitary<Qubit>>(typeof(Microsoft.Quantum.Intrinsic.H));
            ApplyToEach = Factory.Get<ICallable>(typeof(Microsoft.Quantum.Canon.ApplyToEach<>));
            coherentLWE = Factory.Get<IUnitary<(Qubit, IQArray<IQArray<Qubit>>, IQArray<Qubit>, Int64, IQArray<Int64>, Int64)>>(typeof(RSPRounding.coherentLWE));
            QFTNormal = Factory.Get<IUnitary<IQArray<Qubit>>>(typeof(RSPRounding.QFTNormal));
            roundMSB = Factory.Get<ICallable<(IQArray<Qubit>, Qubit), QVoid>>(typeof(RSPRounding.roundMSB));
            MeasureInteger = Factory.Get<ICallable<LittleEndian, Int64>>(typeof(Microsoft.Quantum.Arithmetic.MeasureInteger));
            ResetAll = Factory.Get<ICallable<IQArray<Qubit>, QVoid>>(typeof(Microsoft.Quantum.Intrinsic.ResetAll));
        }

        public override IApplyData __dataIn(( IQArray<IQArray<Int64>>, IQArray<Int64>, Int64, Int64 ) data) => new In(data);

        public override IApplyData __dataOut((Int64, IQArray<Int64>, IQArray<Int64>) data) => new Out(data);

        /// <summary>
        /// Runs the operation on the given factory or simulator and completes with the output
        /// tuple.
        /// </summary>
        public static Task<(Int64, IQArray<Int64>, IQArray<Int64>)> Run(IOperationFactory __m__, IQArray<IQArray<Int64>> A, IQArray<Int64> y, Int64 modulus, Int64 rnd) {
            return __m__.Run<RSPMain, ( IQArray<IQArray<Int64>>, IQArray<Int64>, Int64, Int64 ), (Int64, IQArray<Int64>, IQArray<Int64>)>((A, y, modulus, rnd));
        }
        
        public override Func<( IQArray<IQArray<Int64>>, IQArray<Int64>, Int64, Int64 ), (Int64, IQArray<Int64>, IQArray<Int64>)> Body => (__in) => {
            var (inMatrix, y, modulus, roundingChoice) = __in;
            var m = inMatrix.Length;
            var n = inMatrix[0].Length;
            // q is the bit width per value: ceil(lg(modulus)), so modulus 8 gives 3 and modulus 9
            // gives 4.
            var q = Ceiling.Apply(Lg.Apply(IntAsDouble.Apply(modulus)));
            // Layout is 1 aux qubit, n public registers of q qubits, one upper register of q
            // qubits, and m-1 extra output qubits. For example, q=3, n=2 and m=3 gives 12 qubits.
            var numRoundBits = (q*n + q + m);
            var roundedOutputMeasurements = QArray<Int64>.Create(m);
            Int64 c = 0L;
            var testResult = QArray<Int64>.Create(q*n);
            var register = Allocate.Apply(numRoundBits);
            // Cleared on an exception so the finally block skips Release for qubits in an unknown
            // state.
            var releaseQubits = true;
            try {
				var aux = register[0];
				var public_regs = QArray<IQArray<Qubit>>.Create(n);
				foreach (var i in new QRange(0, n-1)) {
					// Inclusive range 1+q*i..q*(i+1), so public register i holds q qubits and the
					// n registers fill indices 1..q*n. With q=3 these are 1-3 and 4-6.
					public_regs.Modify(i, register.Slice(new QRange(1+q*i, q*(i+1))));
				}
				H.Apply(aux);
				foreach (var i in new QRange(0, n-1)) {
					ApplyToEach.Apply((H, public_regs[i])); // Prepares a superpos of possible public values of secret
				}
				var upper_reg = register.Slice(new QRange(1+(n)*q,(n+1)*q)); // High-register (error+private rnd values)
				ApplyToEach.Apply((H, upper_reg)); // Adds uniformly random quantity to error
				// Takes indices (n+1)*q+1 through q*n+q+m-1 (m-1 qubits) and appends upper_reg[0],
				// giving exactly m output qubits. The last row's bit is therefore read from
				// upper_reg[0] itself.
				var joint_high_reg = QArray<Qubit>.Add(register.Slice(new QRange((n+1)*q+1,q*n+q + m -1)),new QArray<Qubit>(upper_reg[0]));
				// Covers rows 0..m-2; when m is 1 this range is empty and only the final row below
				// runs.
				foreach (var k in new QRange(0,m-2)) {
					//  Applies LWE Oracle
					coherentLWE.Apply((aux, public_regs.Copy(), upper_reg, y[k], inMatrix[k], modulus));
					// Calculates MSB of rounded output
					QFTNormal.Adjoint.Apply(upper_reg);
					// Writes row k's rounded bit into its own output qubit. The following QFT and
					// adjoint coherentLWE restore the upper register for the next row.
					roundMSB.Apply((upper_reg, joint_high_reg[k]));
					QFTNormal.Apply(upper_reg);
					coherentLWE.Adjoint.Apply((aux, public_regs.Copy(), upper_reg, y[k], inMatrix[k], modulus));
				}
				// The remaining element of the loop PLUS THE INIT just apply LWE and measure to get ready
				coherentLWE.Apply((aux, public_regs.Copy(), upper_reg, y[m-1], inMatrix[m-1], modulus));
				// The final row is not undone, so upper_reg stays in this transformed basis and
				// its first qubit serves as the last output bit.
				QFTNormal.Adjoint.Apply(upper_reg);
				// Hadamards on aux and the public registers undo the initial superposition basis
				// before measurement.
				H.Apply(aux);
				foreach (var i in new QRange(0, n-1)) {
					ApplyToEach.Apply((H, public_regs[i]));
				}
				c = MeasureInteger.Apply(new LittleEndian(new QArray<Qubit>(aux)));
				foreach (var i in new QRange(0,q*n-1)) {
					// Measures each public-register qubit singly, so each entry of testResult is 0
					// or 1, ordered by register index.
					testResult.Modify(i, MeasureInteger.Apply(new LittleEndian(new QArray<Qubit>(register[1+i]))));
				}
				foreach (var i in new QRange(0,m-1)) {
					roundedOutputMeasurements.Modify(i, MeasureInteger.Apply(new LittleEndian(new QArray<Qubit>(joint_high_reg[i]))));
				}
				// Returns all qubits to zero before the finally block releases them.
				ResetAll.Apply(register);
            }
            catch {
                releaseQubits = false;
                throw;
            }
            finally {
                if (releaseQubits) {
                    Release.Apply(register);
                }
            }
            // Copies are returned so the caller's arrays do not share storage with the local
            // arrays.
            return (c, testResult.Copy(),roundedOutputMeasurements.Copy());
        };

        public class In : QTuple<( IQArray<IQArray<Int64>>, IQArray<Int64>, Int64, Int64 )>, IApplyData {
            public In(( IQArray<IQArray<Int64>>, IQArray<Int64>, Int64, Int64 ) data) : base(data) {
            }

            /// <summary>
            /// Neither the input nor the output tuple carries qubits, so this is null.
            /// </summary>
            IEnumerable<Qubit> IApplyData.Qubits => null;
        }

        public class Out : QTuple<(Int64, IQArray<Int64>, IQArray<Int64>)>, IApplyData {
            public Out((Int64, IQArray<Int64>, IQArray<Int64>) data) : base(data) {
            }

            IEnumerable<Qubit> IApplyData.Qubits => null;
        }
    }
}
