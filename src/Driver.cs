/*
 * Main resolves the operation, checks the argument count, lets Parse convert each argument, then
 * invokes Run with the simulator as its first argument. Parse recurses through Items for bracketed
 * lists and calls Allocate for bit strings. Every qubit allocated along the way lands in one
 * shared list, which Main dumps, resets and releases once the run succeeds. Any error prints one
 * line to standard error and gives exit code 1; success gives 0.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Quantum.Arithmetic;
using Microsoft.Quantum.Intrinsic;
using Microsoft.Quantum.Simulation.Core;
using Microsoft.Quantum.Simulation.Simulators;

namespace QuantumOperations
{
    /// <summary>
    /// The host: runs one operation, named by its full name, on a new QuantumSimulator, with the
    /// arguments converted to the parameters of its static Run, and prints what it returns.
    /// </summary>
    public static class Driver
    {
        public static int Main(string[] args)
        {
            // Invariant culture makes double.Parse read "0.5" with a dot in any locale, and
            // printed results use the same form.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // Null when there is no argument, the name is not a type in this assembly, or that
            // type has no public static Run.
            var run = args.Length == 0 ? null : typeof(Driver).Assembly.GetType(args[0])?.GetMethod("Run", BindingFlags.Public | BindingFlags.Static);
            if (run == null)
            {
                Console.Error.WriteLine(args.Length == 0 ? "usage: <Namespace.Operation> [arg ...]" : $"unknown operation: {args[0]}");
                return 1;
            }
            // Run's first parameter is the IOperationFactory that Main supplies; the rest map one
            // to one, in order, onto the arguments after the name.
            var parameters = run.GetParameters().Skip(1).ToArray();
            if (parameters.Length != args.Length - 1)
            {
                Console.Error.WriteLine($"{args[0]} takes {parameters.Length} argument(s): {string.Join(", ", parameters.Select(p => p.Name))}");
                return 1;
            }
            var simulator = new QuantumSimulator();
            var allocated = new List<Qubit>();
            try
            {
                // ToList forces every argument to be parsed, and every qubit allocated, before Run
                // is invoked; a parse error throws here and reaches the catch below.
                var values = parameters.Select((p, i) => Parse(args[i + 1], p.ParameterType, simulator, allocated)).ToList();
                // Invoke wraps an exception thrown inside Run in a TargetInvocationException,
                // which the catch unwraps; GetResult rethrows a failure of the task itself without
                // a wrapper.
                var task = (Task)run.Invoke(null, values.Prepend(simulator).ToArray());
                task.GetAwaiter().GetResult();
                // Runs only when arguments held qubits: the whole state is printed, then the
                // qubits are reset so they go to Release in |0⟩.
                if (allocated.Count > 0)
                {
                    var qubits = new QArray<Qubit>(allocated);
                    simulator.Get<ICallable>(typeof(Microsoft.Quantum.Diagnostics.DumpMachine<>)).Apply(QVoid.Instance);
                    simulator.Get<ICallable<IQArray<Qubit>, QVoid>>(typeof(ResetAll)).Apply(qubits);
                    simulator.Get<Release>(typeof(Release)).Apply(qubits);
                }
                // Run's Task<T> differs per operation, so Result is read by reflection; operations
                // returning QVoid print nothing.
                var result = task.GetType().GetProperty("Result").GetValue(task);
                if (!(result is QVoid))
                {
                    Console.WriteLine(result);
                }
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine((e as TargetInvocationException)?.InnerException?.Message ?? e.Message);
                return 1;
            }
        }

        /// <summary>
        /// Converts one argument: numbers, true/false, Zero/One, plain strings, bracketed lists, the
        /// full name of an operation, and a bit string for qubits, allocated in that basis state.
        /// </summary>
        private static object Parse(string text, Type type, QuantumSimulator simulator, List<Qubit> allocated)
        {
            if (type == typeof(long)) return long.Parse(text);
            if (type == typeof(double)) return double.Parse(text);
            if (type == typeof(bool)) return bool.Parse(text);
            if (type == typeof(Result)) return Enum.Parse<Result>(text);
            if (type == typeof(string)) return text;
            // An operation argument is the full type name of another class in this same assembly,
            // such as RSPRounding.QFTNormal; the simulator supplies the instance.
            if (typeof(ICallable).IsAssignableFrom(type))
            {
                var operation = typeof(Driver).Assembly.GetType(text) ?? throw new ArgumentException($"unknown operation: {text}");
                return simulator.Get<ICallable>(operation);
            }
            // Qubit arguments are bit strings, not bracketed lists, even for arrays: "101" as
            // LittleEndian sets qubits 0 and 2, the value 1 + 4 = 5. A single Qubit receives only
            // the first qubit, but every allocated qubit is recorded and so still reset and
            // released.
            if (type == typeof(Qubit) || type == typeof(IQArray<Qubit>) || type == typeof(LittleEndian))
            {
                var qubits = Allocate(simulator, text);
                allocated.AddRange(qubits);
                return type == typeof(Qubit) ? qubits[0] : type == typeof(LittleEndian) ? new LittleEndian(qubits) : qubits;
            }
            // Because Qubit[] matched above, a Qubit[][] such as "[01,1]" allocates one register
            // per item; Int[] "[1,2]" parses each item as Int.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IQArray<>))
            {
                var element = type.GetGenericArguments()[0];
                return Values.CastTo(Items(text).Select(item => Parse(item, element, simulator, allocated)).ToList(), type);
            }
            throw new ArgumentException($"cannot read an argument of type {type.Name}");
        }

        /// <summary>Qubits allocated in the basis state the bit string spells, character i for qubit i.</summary>
        public static IQArray<Qubit> Allocate(QuantumSimulator simulator, string bits)
        {
            if (bits.Length == 0 || bits.Any(c => c != '0' && c != '1')) throw new FormatException($"not a bit string: {bits}");
            // The qubits start in |0⟩, so an X on each position holding '1' gives the basis state.
            var qubits = simulator.Get<Allocate>(typeof(Allocate)).Apply(bits.Length);
            foreach (var q in qubits.Where((q, i) => bits[i] == '1'))
            {
                simulator.Get<IUnitary<Qubit>>(typeof(X)).Apply(q);
            }
            return qubits;
        }

        /// <summary>The items of a bracketed list, split at the commas outside nested brackets.</summary>
        private static IEnumerable<string> Items(string text)
        {
            text = text.Trim();
            if (!text.StartsWith("[") || !text.EndsWith("]")) throw new FormatException($"not a bracketed list: {text}");
            var inner = text.Substring(1, text.Length - 2);
            if (inner.Trim().Length == 0) yield break;
            // Only commas at depth 0 split: "[[1,2],3]" gives "[1,2]" and "3". A trailing comma,
            // as in "[1,]", leaves an empty last item, which the element parse rejects.
            var (depth, start) = (0, 0);
            for (var i = 0; i < inner.Length; i++)
            {
                if (inner[i] == '[') depth++;
                if (inner[i] == ']') depth--;
                if (inner[i] == ',' && depth == 0)
                {
                    yield return inner.Substring(start, i - start).Trim();
                    start = i + 1;
                }
            }
            yield return inner.Substring(start).Trim();
        }
    }
}
