using System;
using System.IO;
using System.Linq;
using Microsoft.Quantum.Arithmetic;
using Microsoft.Quantum.Simulation.Core;
using Microsoft.Quantum.Simulation.Simulators;
using Xunit;

// The tests read what the operations print, so they must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Runs operations as the driver does and reads what they print.</summary>
    internal static class Runs
    {
        internal static string Output(Action action)
        {
            var (writer, console) = (new StringWriter(), Console.Out);
            Console.SetOut(writer);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return writer.ToString();
        }

        internal static string[] Lines(Action action) => Output(action).Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToArray();

        /// <summary>The driver's own output for a command line, and its exit code.</summary>
        internal static (int, string) Driver(params string[] args)
        {
            var code = 0;
            var output = Output(() => code = QuantumOperations.Driver.Main(args));
            return (code, output);
        }

        internal static IQArray<Qubit> Qubits(QuantumSimulator simulator, string bits) => QuantumOperations.Driver.Allocate(simulator, bits);

        internal static long Measure(QuantumSimulator simulator, IQArray<Qubit> qubits) =>
            simulator.Get<ICallable<LittleEndian, long>>(typeof(MeasureInteger)).Apply(new LittleEndian(qubits));

        internal static T Await<T>(System.Threading.Tasks.Task<T> task) => task.GetAwaiter().GetResult();
    }
}
