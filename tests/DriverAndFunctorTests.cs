/*
 * Checks how the command-line driver reports failures and how the project's unitaries behave under
 * the Adjoint and Controlled functors. Driver calls go through Runs, which captures printed text
 * and the exit code, while operation calls apply instances from one simulator to registers
 * allocated from bit strings. The expected values read a bit string's first character as its
 * lowest bit, so "011" measures as 6. Runs.Measure resets the register it reads, and later checks
 * on the same qubits rely on that.
 */
using System;
using Microsoft.Quantum.Simulation.Core;
using Microsoft.Quantum.Simulation.Simulators;
using Xunit;
using static Tests.Runs;

namespace Tests
{
    /// <summary>The driver's error paths, exceptions reaching the caller, and the functors of the project's unitaries.</summary>
    public class DriverAndFunctorTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test method works on its own
        /// simulator.
        /// </summary>
        private readonly QuantumSimulator sim = new QuantumSimulator();

        /// <summary>
        /// Looks an operation up by its generated type so the test can reach its Adjoint and
        /// Controlled variants; T is the operation's input tuple.
        /// </summary>
        private IUnitary<T> Unitary<T>(Type type) => sim.Get<IUnitary<T>>(type);

        [Fact]
        public void DriverExitsWithOneOnAnUnknownOperationOrAWrongArgumentCount()
        {
            Assert.Equal(1, Driver("No.Such").Item1);
            // Hello succeeds with one argument, so calling it with none must give exit code 1.
            Assert.Equal(1, Driver("LANTAVIA.Quantum.Hello").Item1);
            Assert.Equal((0, "Hello, Ada\n"), Driver("LANTAVIA.Quantum.Hello", "Ada"));
        }

        [Fact]
        public void AnOperationsExceptionReachesTheCaller()
        {
            var bits = new QArray<long>(1, 0, 1, 1);
            // Four-element arrays with a length of 5 make the operation throw. Await unwraps the
            // task with GetResult, so the exception arrives as itself rather than inside an
            // AggregateException.
            Assert.Throws<ArgumentOutOfRangeException>(() => Await(BB84.KeyBB84.Run(sim, bits, bits, bits, 5)));
            Assert.Equal(1, Driver("BB84.KeyBB84", "[1,0,1,1]", "[0,1,1,0]", "[0,0,1,1]", "5").Item1);
        }

        [Fact]
        public void AdjointUndoesTheBody()
        {
            var qft = Unitary<IQArray<Qubit>>(typeof(RSPRounding.QFTNormal));
            var x = Qubits(sim, "101");
            qft.Apply(x);
            qft.Adjoint.Apply(x);
            Assert.Equal(5L, Measure(sim, x));

            // The additions act on a register in the Fourier basis, so it is transformed first and back last.
            var (a, b, y) = (Qubits(sim, "110"), Qubits(sim, "010"), Qubits(sim, "100"));
            var add = Unitary<(IQArray<Qubit>, IQArray<Qubit>, long, long)>(typeof(RSPRounding.addRegisters));
            var lwe = Unitary<(Qubit, IQArray<IQArray<Qubit>>, IQArray<Qubit>, long, IQArray<long>, long)>(typeof(RSPRounding.coherentLWE));
            var lweArgs = (Qubits(sim, "1")[0], (IQArray<IQArray<Qubit>>)new QArray<IQArray<Qubit>>(a, b), y, 3L, (IQArray<long>)new QArray<long>(1, 2), 8L);
            qft.Apply(y);
            // Adding and then removing the same register restores y's Fourier-basis state, and the
            // inverse QFT turns it back into "100", which reads as 1.
            add.Apply((a, y, 3, 8));
            add.Adjoint.Apply((a, y, 3, 8));
            qft.Adjoint.Apply(y);
            Assert.Equal(1L, Measure(sim, y));
            qft.Apply(y);
            // The measurement above reset y to zero, so after this round trip it must read 0.
            lwe.Apply(lweArgs);
            lwe.Adjoint.Apply(lweArgs);
            qft.Adjoint.Apply(y);
            Assert.Equal(0L, Measure(sim, y));

            var (query, ancillas) = (Qubits(sim, "111"), Qubits(sim, "00"));
            var mod3 = Unitary<(IQArray<Qubit>, IQArray<Qubit>)>(typeof(Solution.AddBitsMod3));
            mod3.Apply((query, ancillas));
            mod3.Adjoint.Apply((query, ancillas));
            Assert.Equal(0L, Measure(sim, ancillas));

            foreach (var (type, bits, value) in new[] { (typeof(Solution.Adder), "011", 6L), (typeof(Solution.makeBell), "10", 1L) })
            {
                var register = Qubits(sim, bits);
                Unitary<IQArray<Qubit>>(type).Apply(register);
                Unitary<IQArray<Qubit>>(type).Adjoint.Apply(register);
                Assert.Equal(value, Measure(sim, register));
            }
        }

        [Fact]
        public void ControlledActsOnlyWhenTheControlIsOne()
        {
            foreach (var (control, expected) in new[] { ("0", 6L), ("1", 7L) })
            {
                var register = Qubits(sim, "011");
                // With control "0" the register stays at 6; with "1" Adder adds one, giving 7.
                Unitary<IQArray<Qubit>>(typeof(Solution.Adder)).Controlled.Apply((Qubits(sim, control), register));
                Assert.Equal(expected, Measure(sim, register));
            }
            var pair = Qubits(sim, "00");
            Unitary<IQArray<Qubit>>(typeof(Solution.makeBell)).Controlled.Apply((Qubits(sim, "0"), pair));
            Assert.Equal(0L, Measure(sim, pair));
        }
    }
}
