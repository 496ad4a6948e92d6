namespace LANTAVIA.Samples {
    using System;
    using Microsoft.Quantum.Simulation.Core;

    /// <summary>Prepares a random |+&gt; or |-&gt; on a fresh qubit and measures it in the X basis (Zero for |+&gt;, One for |-&gt;).</summary>
    public partial class TestPrepareQubits {
        private Result PrepareAndMeasure(QVoid __in__) {
            var qubits = this.Allocate.Apply(1L);
            bool releaseQubits = true;
            try {
                this.MicrosoftQuantumCanonApplyToEach.Apply((this.PrepareRandomMessage, qubits));
                this.MicrosoftQuantumDiagnosticsDumpMachine.Apply(QVoid.Instance);
                var result = this.MicrosoftQuantumIntrinsicMeasure.Apply((new QArray<Pauli>(Pauli.PauliX), qubits));
                this.MicrosoftQuantumIntrinsicResetAll.Apply(qubits);
                return result;
            }
            catch {
                releaseQubits = false;
                throw;
            }
            finally {
                if (releaseQubits) {
                    this.Release.Apply(qubits);
                }
            }
        }
    }
}
