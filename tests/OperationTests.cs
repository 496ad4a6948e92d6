/*
 * Runs each group of the project's operations on a QuantumSimulator through its generated static
 * Run or through the command-line driver. Results come back through Await, and printed text is
 * captured by Output or Lines and compared line by line or by substring, including amplitude
 * listings. Operations with random outcomes are checked by range, by counts that must add up, or
 * by repeating a run until every outcome has been seen.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Quantum.Intrinsic;
using Microsoft.Quantum.Simulation.Core;
using Microsoft.Quantum.Simulation.Simulators;
using Xunit;
using static Tests.Runs;

namespace Tests
{
    /// <summary>The operations run on a QuantumSimulator through their static Run or the driver, a test for each group.</summary>
    public class OperationTests
    {
        /// <summary>
        /// xUnit creates a fresh instance per test, so each test gets its own simulator.
        /// </summary>
        private readonly QuantumSimulator sim = new QuantumSimulator();

        /// <summary>
        /// Wraps the values in a QArray&lt;long&gt;, the array type the generated Run methods take.
        /// </summary>
        private static QArray<long> Ints(params long[] values) => new QArray<long>(values);

        [Fact]
        public void BB84KeepsTheBitsWhereTheBasesAgree()
        {
            // The second and third arrays agree at positions 0 and 2, where the first array holds
            // 1 and 1, giving the expected key.
            Assert.Equal(new[] { 1L, 1L }, Await(BB84.KeyBB84.Run(sim, Ints(1, 0, 1, 1), Ints(0, 1, 1, 0), Ints(0, 0, 1, 1), 4)));
            Assert.Contains(Await(BB84.RandomBit.Run(sim)), new[] { 0L, 1L });
            Assert.Equal(new[] { " 1 0 1" }, Lines(() => Await(BB84.PrintVetorInt.Run(sim, Ints(1, 0, 1), 3))));
        }

        [Fact]
        public void DeutschTellsBalancedFromConstant()
        {
            Assert.Equal(new[] { "Deutsch Algorithm", "Is balanced!", "Deutsch Algorithm Simple", "Is balanced!", "Deutsch Jozsa Algorithm", "Is balanced!" },
                Lines(() => Await(Deutsch.DeutschAlg.Run(sim))));
            // sim.Get supplies the oracle as an ICallable so it can be passed as an operation
            // argument.
            Assert.Equal(new[] { "Is constant!" }, Lines(() => Await(Deutsch.DeutschAlgorithmSimple.Run(sim, sim.Get<ICallable>(typeof(Deutsch.PhaseOracle_One))))));
            Assert.Equal(new[] { "Is constant!" }, Lines(() => Await(Deutsch.DeutschJozsaAlgorithm.Run(sim, 3, sim.Get<ICallable>(typeof(Deutsch.OracleFx0))))));
        }

        [Fact]
        public void CoinFlipsCountEveryTrial()
        {
            Assert.Equal((100L, 0L), Await(HGate.BlindDoubleCoinFlip.Run(sim, 100)));
            Assert.Equal((100L, 0L), Await(HGate.QBitRead.Run(sim, 100)));
            // The two random flips are checked only for a total of 1000 and for each outcome
            // turning up at least once.
            foreach (var (zeroes, ones) in new[] { Await(HGate.CoinFlip.Run(sim, 1000)), Await(HGate.DoubleCoinFlip.Run(sim, 1000)) })
            {
                Assert.Equal(1000L, zeroes + ones);
                Assert.True(zeroes > 0 && ones > 0);
            }
        }

        [Fact]
        public void StateDemosDumpTheAmplitudesTheyName()
        {
            // Each demo gets a fresh simulator rather than the shared one. EndsWith requires the
            // amplitude lines and the closing dash line to be the last text printed.
            Assert.EndsWith("|0>: 0.000000 + 0.000000i\n|1>: 0.000000 + 1.000000i\n" + new string('-', 98) + "\n", Output(() => Await(SingleQubitGates.ApplyY.Run(new QuantumSimulator()))));
            Assert.Contains("|0>: 0.000000 + 0.000000i\n|1>: 1.000000 + 0.000000i", Output(() => Await(SingleQubitGates.ApplyX.Run(new QuantumSimulator()))));
            Assert.EndsWith("|0>: 1.000000 + 0.000000i\n|1>: 0.000000 + 0.000000i\n" + new string('-', 98) + "\n", Output(() => Await(SingleQubitGates.ApplyZ.Run(new QuantumSimulator()))));
            Assert.Contains("|0>: -1.000000 + 0.000000i\n|1>: 0.000000 + 0.000000i", Output(() => Await(SingleQubitGates.SignFlipOnZero.Run(new QuantumSimulator()))));
            Assert.Contains("𝑖𝛽|1\n|0>: 0.000000 + 1.000000i", Output(() => Await(PauliGates.GlobalPhaseI.Run(new QuantumSimulator()))));
            Assert.Contains("|0>: 0.707107 + 0.000000i\n|1>: -0.707107 + 0.000000i", Output(() => Await(PauliGates.PrepareMinus.Run(new QuantumSimulator()))));
            Assert.EndsWith("YZX|𝜓❭:\n|0>: 0.000000 + 0.877583i\n|1>: 0.000000 + 0.479426i\n", Output(() => Await(PauliGates.PauliGates_Demo.Run(new QuantumSimulator()))));
            Assert.Contains("State |-i⟩:\n|0>: 0.707107 + 0.000000i\n|1>: 0.000000 - 0.707107i", Output(() => Await(HelloQubit.Qubits_Demo.Run(new QuantumSimulator()))));
        }

        [Fact]
        public void GreetingsPrintTheirLines()
        {
            Assert.Equal(new[] { "Hello, World!" }, Lines(() => Await(LANTAVIA.Quantum.HelloWorld.Run(sim))));
            Assert.Equal(new[] { "Hello, Ada" }, Lines(() => Await(LANTAVIA.Quantum.Hello.Run(sim, "Ada"))));
            Assert.Equal(new[] { "Hello, Mr. Soldeno" }, Lines(() => Await(LANTAVIA.Quantum.HelloSoldeno.Run(sim))));
            Assert.Equal(new[] { "Hello, Ada!" }, Lines(() => Await(LANTAVIA.Samples.HelloQ.Run(sim, "Ada"))));
            Assert.Equal(new[] { "Hello, 3.141592653589793!" }, Lines(() => Await(LANTAVIA.Samples.HelloPi.Run(sim))));
            Assert.Equal(new[] { "Hello, Class!" }, Lines(() => Await(LANTAVIA.Samples.HelloClass.Run(sim))));
        }

        [Fact]
        public void EntangledPairsAgreeAndCountsAddUp()
        {
            Assert.EndsWith("they agreed 1000 times.", Lines(() => Await(LANTAVIA.Quantum.Entangle.Run(sim))).Single());
            // The regex pulls the two counts out of the single printed line, and the ten draws
            // must split between them.
            var counts = Regex.Match(Lines(() => Await(LANTAVIA.Quantum.QubitPlay.Run(sim))).Single(), @"There were (\d+) zeroes and (\d+) ones");
            Assert.Equal(10, int.Parse(counts.Groups[1].Value) + int.Parse(counts.Groups[2].Value));
        }

        [Fact]
        public void PreparedStatesMeasureAsPrepared()
        {
            // seen records which outcomes have occurred. The loop stops once both have, or after
            // 200 runs, and the assertion after it fails if either never appeared.
            var seen = new[] { false, false };
            for (var i = 0; i < 200 && !seen.All(s => s); i++)
            {
                var result = Result.Zero;
                // Lines returns only printed text, so the lambda stores the operation's result as
                // a side effect; the first printed line names the prepared state.
                var prepared = Lines(() => result = Await(LANTAVIA.Samples.TestPrepareQubits.Run(sim)))[0];
                // A |-> preparation must measure One, and any other preparation must measure Zero.
                Assert.Equal(prepared == "Prepared |->" ? Result.One : Result.Zero, result);
                seen[(int)result] = true;
            }
            Assert.DoesNotContain(false, seen);
            var draws = Lines(() => Await(LANTAVIA.Samples.TestQubitOrientation.Run(sim)));
            Assert.Equal(100, draws.Length);
            Assert.All(draws, line => Assert.Contains(line, new[] { "Zero!", "One!" }));
        }

        [Fact]
        public void XBasisMeasurementTellsPlusFromMinus()
        {
            var plus = Qubits(sim, "0")[0];
            // Hadamard turns |0> into |+> and |1> into |->, giving one known state of each kind.
            sim.Get<IUnitary<Qubit>>(typeof(H)).Apply(plus);
            Assert.True(Await(Microsoft.Quantum.Samples.IsPlus.Run(sim, plus)));
            var minus = Qubits(sim, "1")[0];
            sim.Get<IUnitary<Qubit>>(typeof(H)).Apply(minus);
            Assert.True(Await(Microsoft.Quantum.Samples.IsMinus.Run(sim, minus)));
            Assert.False(Await(Microsoft.Quantum.Samples.IsPlus.Run(sim, minus)));
        }

        [Fact]
        public void ClassifierValidationCountsMisclassifiedSamples()
        {
            var vectors = new QArray<IQArray<double>>(new QArray<double>(0.1, 0.9), new QArray<double>(0.9, 0.1));
            var parameters = new QArray<double>(0.0, 0.0, 0.0, 0.0);
            // With labels 1 and 0, a bias of 0.0 misclassifies one of the two samples (0.5) and a
            // bias of 0.1 misclassifies none; the results are compared to nine decimal places.
            Assert.Equal(0.5, Await(Microsoft.Quantum.Kata.QuantumClassification.Validate.Run(sim, vectors, Ints(1, 0), parameters, 0.0)), 9);
            Assert.Equal(0.0, Await(Microsoft.Quantum.Kata.QuantumClassification.Validate.Run(sim, vectors, Ints(1, 0), parameters, 0.1)), 9);
        }

        [Fact]
        public void RoundingOnAZeroMatrixLeavesTheKeyRegistersAtZero()
        {
            var zero = new QArray<IQArray<long>>(Ints(0, 0), Ints(0, 0));
            var (c, key, rounded) = Await(RSPRounding.RSPMain.Run(sim, zero, Ints(0, 0), 8, 0));
            // The tuple's ToString fixes the expected shape: a zero first value, six key entries
            // and two rounded bits.
            Assert.Equal("(0, [0, 0, 0, 0, 0, 0], [0, 0])", (c, key, rounded).ToString());
            (_, key, rounded) = Await(RSPRounding.RSPMain.Run(sim, zero, Ints(3, 5), 8, 0));
            Assert.Equal(new long[6], key);
            Assert.All(rounded, bit => Assert.InRange(bit, 0, 1));
        }

        [Fact]
        public void RandomNumbersLieWithinTheBounds()
        {
            // Fifty draws between 3 and 9 must all fall inside the bounds, with both ends
            // included.
            for (var i = 0; i < 50; i++) Assert.InRange(Await(RandomeGenerator.getRandome.Run(sim, 3, 9)), 3, 9);
            // An upper bound that is a power of two needs one bit more than its logarithm.
            Assert.Equal(new[] { 0L, 1L }, Enumerable.Range(0, 50).Select(_ => Await(RandomeGenerator.getRandome.Run(sim, 0, 1))).Distinct().OrderBy(v => v));
        }

        [Fact]
        public void DivisibilityOracleFlipsTheTargetForMultiplesOfThree()
        {
            Assert.Equal(new[] { "Nope" }, Lines(() => Await(Solution.Main.Run(sim))));
            // "110" reads as 3, a multiple of three, so the qubit after the three input qubits is
            // flipped and the state index is 8 + 3 = 11. "111" is 7 and stays at index 7.
            Assert.Contains("|11>: 1.000000 + 0.000000i", Driver("Solution.Solve", "110", "0").Item2);
            Assert.Contains("|7>: 1.000000 + 0.000000i", Driver("Solution.Solve", "111", "0").Item2);
        }

        [Fact]
        public void RegisterHelpersAddCountAndEntangle()
        {
            // "110" reads as 3 and Adder leaves it at 4, so the operation adds one.
            Assert.Contains("|4>: 1.000000 + 0.000000i", Driver("Solution.Adder", "110").Item2);
            Assert.Contains("|0>: 1.000000 + 0.000000i", Driver("Solution.Auxillary", "111").Item2);
            // 2·1 + 1·1 + 2·1 = 5, which is 2 mod 3: the second ancilla (qubit 4) alone is set.
            Assert.Contains("|23>: 1.000000 + 0.000000i", Driver("Solution.AddBitsMod3", "111", "00").Item2);
            // 6 is 0·1 + 1·2 + 1·4, giving [False, True, True] lowest bit first; 9 keeps only its
            // three lowest bits, 1, 0 and 0.
            Assert.Equal("[False, True, True]", Await(Solution.toBit.Run(sim, 6)).ToString());
            Assert.Equal("[True, False, False]", Await(Solution.toBit.Run(sim, 9)).ToString());
            var bell = Driver("Solution.makeBell", "00").Item2;
            // Starting from "00", the listing shows equal weights with opposite signs on |0> and
            // |3> and none on |1> or |2>.
            Assert.Contains("|0>: 0.707107 + 0.000000i\n|1>: 0.000000 + 0.000000i\n|2>: 0.000000 + 0.000000i\n|3>: -0.707107 + 0.000000i", bell);
        }

        [Fact]
        public void PhaseEstimationReadsEigenvalueOneAsZero()
        {
            var input = Qubits(sim, "0");
            var ancillas = Qubits(sim, "00");
            // Ry(π/4) rotates the input away from |0> before the phase estimation, and the two
            // ancillas must still read 0 afterwards.
            sim.Get<IUnitary<(double, Qubit)>>(typeof(Ry)).Apply((Math.PI / 4, input[0]));
            Await(Solution.GetPhase.Run(sim, new Microsoft.Quantum.Arithmetic.LittleEndian(input), ancillas));
            Assert.Equal(0L, Measure(sim, ancillas));
        }

        [Fact]
        public void SuperdenseCodingSendsTwoBits()
        {
            foreach (var pair in new[] { (0L, 0L), (0L, 1L), (1L, 0L), (1L, 1L) })
            {
                // Each of the four two-bit messages must come back unchanged.
                Assert.Equal(pair, Await(SuperdenseCoding.superDenseSendTest.Run(sim, pair.Item1, pair.Item2)));
            }
        }

        [Fact]
        public void NewQubitIsSetToOne() => Assert.Equal(Result.One, Await(qubit.NewQubit.Run(sim)));
    }
}
