using System;
using System.Collections.Generic;
using Microsoft.Quantum.Simulation.Core;

namespace Deutsch {
    [global::Microsoft.Quantum.Simulation.Core.SourceLocation("/Users/sydalio/Desktop/quantum/Deutsch/Deutsch.qs", global::Microsoft.Quantum.Simulation.Core.OperationFunctor.Body, 46, 63)]
    public class DeutschJozsaAlgorithm : global::Microsoft.Quantum.Simulation.Core.Operation<(long, global::Microsoft.Quantum.Simulation.Core.ICallable), global::Microsoft.Quantum.Simulation.Core.QVoid>, global::Microsoft.Quantum.Simulation.Core.ICallable, global::Microsoft.Quantum.Simulation.Core.IApplyData {
        public DeutschJozsaAlgorithm(global::Microsoft.Quantum.Simulation.Core.IOperationFactory m) : base (m)
        {
        }

        String global::Microsoft.Quantum.Simulation.Core.ICallable.Name => "DeutschJozsaAlgorithm";
        String global::Microsoft.Quantum.Simulation.Core.ICallable.FullName => "Deutsch.DeutschJozsaAlgorithm";
        protected global::Microsoft.Quantum.Intrinsic.Allocate Allocate
        {
        get;
        set;
        }
        protected global::Microsoft.Quantum.Intrinsic.Release Release
        {
        get;
        set;
        }
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<(global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>, long), global::Microsoft.Quantum.Simulation.Core.QVoid> ApplyH
        {
        get;
        set;
        }
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<(global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>, long), System.Boolean> isConstant
        {
        get;
        set;
        }
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<string, global::Microsoft.Quantum.Simulation.Core.QVoid> MicrosoftQuantumIntrinsicMessage
        {
        get;
        set;
        }
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>, global::Microsoft.Quantum.Simulation.Core.QVoid> MicrosoftQuantumIntrinsicResetAll
        {
        get;
        set;
        }
        public override Func<(long, global::Microsoft.Quantum.Simulation.Core.ICallable), global::Microsoft.Quantum.Simulation.Core.QVoid> Body
        {
            get
            {
                return __in => 
                {
                    var (x, oracle) = __in;
                    var q = Allocate.Apply(x);
                    var __allocationSucceeded0 = true;
                    try
                    {
                        ApplyH.Apply((q, x));
                        oracle.Apply(q);
                        ApplyH.Apply((q, x));
                        var w = isConstant.Apply((q, x));
                        if (w)
                        {
                            MicrosoftQuantumIntrinsicMessage.Apply("Is constant!");
                        }
                        else
                        {
                            MicrosoftQuantumIntrinsicMessage.Apply("Is balanced!");
                        }
                        MicrosoftQuantumIntrinsicResetAll.Apply(q);
                    }
                    catch
                    {
                        __allocationSucceeded0 = false;
                        throw;
                    }
                    finally
                    {
                        if (__allocationSucceeded0)
                        {
                        Release.Apply(q);
                        }
                    }

                    return global::Microsoft.Quantum.Simulation.Core.QVoid.Instance;
                }

                ;
            }
        }

        public override void Init()
        {
            Allocate = this.Factory.Get<global::Microsoft.Quantum.Intrinsic.Allocate>(typeof(global::Microsoft.Quantum.Intrinsic.Allocate));
            Release = this.Factory.Get<global::Microsoft.Quantum.Intrinsic.Release>(typeof(global::Microsoft.Quantum.Intrinsic.Release));
            ApplyH = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<(global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>, long), global::Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(global::Deutsch.ApplyH));
            isConstant = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<(global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>, long), System.Boolean>>(typeof(global::Deutsch.isConstant));
            MicrosoftQuantumIntrinsicMessage = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<string, global::Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(global::Microsoft.Quantum.Intrinsic.Message));
            MicrosoftQuantumIntrinsicResetAll = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>, global::Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(global::Microsoft.Quantum.Intrinsic.ResetAll));
        }

        public override global::Microsoft.Quantum.Simulation.Core.IApplyData __dataIn((long, global::Microsoft.Quantum.Simulation.Core.ICallable) data) => new In(data);
        public override global::Microsoft.Quantum.Simulation.Core.IApplyData __dataOut(global::Microsoft.Quantum.Simulation.Core.QVoid data) => data;
        public new static global::System.Threading.Tasks.Task<global::Microsoft.Quantum.Simulation.Core.QVoid> Run(global::Microsoft.Quantum.Simulation.Core.IOperationFactory __m__, long x, global::Microsoft.Quantum.Simulation.Core.ICallable oracle)
        {
            return __m__.Run<DeutschJozsaAlgorithm, (long, global::Microsoft.Quantum.Simulation.Core.ICallable), global::Microsoft.Quantum.Simulation.Core.QVoid>((x, oracle));
        }

        public class In : global::Microsoft.Quantum.Simulation.Core.QTuple<(long, global::Microsoft.Quantum.Simulation.Core.ICallable)>, global::Microsoft.Quantum.Simulation.Core.IApplyData
        {
            public In((long, global::Microsoft.Quantum.Simulation.Core.ICallable) data) : base (data)
                { }

            IEnumerable<Qubit> global::Microsoft.Quantum.Simulation.Core.IApplyData.Qubits => (this.Data.Item2 as global::Microsoft.Quantum.Simulation.Core.IApplyData)?.Qubits;
        }

    }

    [global::Microsoft.Quantum.Simulation.Core.SourceLocation("/Users/sydalio/Desktop/quantum/Deutsch/Deutsch.qs", global::Microsoft.Quantum.Simulation.Core.OperationFunctor.Body, 63, 80)]
    public class DeutschAlgorithmSimple : global::Microsoft.Quantum.Simulation.Core.Operation<global::Microsoft.Quantum.Simulation.Core.ICallable, global::Microsoft.Quantum.Simulation.Core.QVoid>, global::Microsoft.Quantum.Simulation.Core.ICallable, global::Microsoft.Quantum.Simulation.Core.IApplyData {
        public DeutschAlgorithmSimple(global::Microsoft.Quantum.Simulation.Core.IOperationFactory m) : base (m)
        {
        }

        String global::Microsoft.Quantum.Simulation.Core.ICallable.Name => "DeutschAlgorithmSimple";
        String global::Microsoft.Quantum.Simulation.Core.ICallable.FullName => "Deutsch.DeutschAlgorithmSimple";
        protected global::Microsoft.Quantum.Intrinsic.Allocate Allocate
        {
        get;
        set;
        }
        protected global::Microsoft.Quantum.Intrinsic.Release Release
        {
        get;
        set;
        }
        protected global::Microsoft.Quantum.Simulation.Core.IUnitary<global::Microsoft.Quantum.Simulation.Core.Qubit> MicrosoftQuantumIntrinsicH
        {
        get;
        set;
        }
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.Qubit, global::Microsoft.Quantum.Simulation.Core.Result> MicrosoftQuantumIntrinsicM
        {
        get;
        set;
        }
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<string, global::Microsoft.Quantum.Simulation.Core.QVoid> MicrosoftQuantumIntrinsicMessage
        {
        get;
        set;
        }
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>, global::Microsoft.Quantum.Simulation.Core.QVoid> MicrosoftQuantumIntrinsicResetAll
        {
        get;
        set;
        }
        public override Func<global::Microsoft.Quantum.Simulation.Core.ICallable, global::Microsoft.Quantum.Simulation.Core.QVoid> Body
        {
            get
            {
                return __in => 
                {
                    var oracle = __in;
                    var n = Allocate.Apply(1L);
                    var __allocationSucceeded0 = true;
                    try
                    {
                        MicrosoftQuantumIntrinsicH.Apply(n[0L]);
                        oracle.Apply(n);
                        MicrosoftQuantumIntrinsicH.Apply(n[0L]);
                        var v = MicrosoftQuantumIntrinsicM.Apply(n[0L]);
                        if (v == global::Microsoft.Quantum.Simulation.Core.Result.Zero)
                        {
                            MicrosoftQuantumIntrinsicMessage.Apply("Is constant!");
                        }
                        else
                        {
                            MicrosoftQuantumIntrinsicMessage.Apply("Is balanced!");
                        }
                        MicrosoftQuantumIntrinsicResetAll.Apply(n);
                    }
                    catch
                    {
                        __allocationSucceeded0 = false;
                        throw;
                    }
                    finally
                    {
                        if (__allocationSucceeded0)
                        {
                        Release.Apply(n);
                        }
                    }

                    return global::Microsoft.Quantum.Simulation.Core.QVoid.Instance;
                }

                ;
            }
        }

        public override void Init()
        {
            Allocate = this.Factory.Get<global::Microsoft.Quantum.Intrinsic.Allocate>(typeof(global::Microsoft.Quantum.Intrinsic.Allocate));
            Release = this.Factory.Get<global::Microsoft.Quantum.Intrinsic.Release>(typeof(global::Microsoft.Quantum.Intrinsic.Release));
            MicrosoftQuantumIntrinsicH = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.IUnitary<global::Microsoft.Quantum.Simulation.Core.Qubit>>(typeof(global::Microsoft.Quantum.Intrinsic.H));
            MicrosoftQuantumIntrinsicM = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.Qubit, global::Microsoft.Quantum.Simulation.Core.Result>>(typeof(global::Microsoft.Quantum.Intrinsic.M));
            MicrosoftQuantumIntrinsicMessage = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<string, global::Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(global::Microsoft.Quantum.Intrinsic.Message));
            MicrosoftQuantumIntrinsicResetAll = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>, global::Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(global::Microsoft.Quantum.Intrinsic.ResetAll));
        }

        public override global::Microsoft.Quantum.Simulation.Core.IApplyData __dataIn(global::Microsoft.Quantum.Simulation.Core.ICallable data) => new global::Microsoft.Quantum.Simulation.Core.QTuple<global::Microsoft.Quantum.Simulation.Core.ICallable>(data);
        public override global::Microsoft.Quantum.Simulation.Core.IApplyData __dataOut(global::Microsoft.Quantum.Simulation.Core.QVoid data) => data;
        public new static global::System.Threading.Tasks.Task<global::Microsoft.Quantum.Simulation.Core.QVoid> Run(global::Microsoft.Quantum.Simulation.Core.IOperationFactory __m__, global::Microsoft.Quantum.Simulation.Core.ICallable oracle)
        {
            return __m__.Run<DeutschAlgorithmSimple, global::Microsoft.Quantum.Simulation.Core.ICallable, global::Microsoft.Quantum.Simulation.Core.QVoid>(oracle);
        }
    }

    [global::Microsoft.Quantum.Simulation.Core.SourceLocation("/Users/sydalio/Desktop/quantum/Deutsch/Deutsch.qs", global::Microsoft.Quantum.Simulation.Core.OperationFunctor.Body, 80, 96)]
    public class DeutschAlgorithm : global::Microsoft.Quantum.Simulation.Core.Operation<global::Microsoft.Quantum.Simulation.Core.ICallable, global::Microsoft.Quantum.Simulation.Core.QVoid>, global::Microsoft.Quantum.Simulation.Core.ICallable, global::Microsoft.Quantum.Simulation.Core.IApplyData {
        public DeutschAlgorithm(global::Microsoft.Quantum.Simulation.Core.IOperationFactory m) : base (m)
        {
        }

        String global::Microsoft.Quantum.Simulation.Core.ICallable.Name => "DeutschAlgorithm";
        String global::Microsoft.Quantum.Simulation.Core.ICallable.FullName => "Deutsch.DeutschAlgorithm";
        protected global::Microsoft.Quantum.Intrinsic.Allocate Allocate
        {
        get;
        set;
        }
        protected global::Microsoft.Quantum.Intrinsic.Release Release
        {
        get;
        set;
        }
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<(global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>, long), global::Microsoft.Quantum.Simulation.Core.QVoid> ApplyH
        {
        get;
        set;
        }
        protected global::Microsoft.Quantum.Simulation.Core.IUnitary<global::Microsoft.Quantum.Simulation.Core.Qubit> MicrosoftQuantumIntrinsicH
        {
        get;
        set;
        }
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.Qubit, global::Microsoft.Quantum.Simulation.Core.Result> MicrosoftQuantumIntrinsicM
        {
        get;
        set;
        }
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<string, global::Microsoft.Quantum.Simulation.Core.QVoid> MicrosoftQuantumIntrinsicMessage
        {
        get;
        set;
        }
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>, global::Microsoft.Quantum.Simulation.Core.QVoid> MicrosoftQuantumIntrinsicResetAll
        {
        get;
        set;
        }
        public override Func<global::Microsoft.Quantum.Simulation.Core.ICallable, global::Microsoft.Quantum.Simulation.Core.QVoid> Body
        {
            get
            {
                return __in => 
                {
                    var oracle = __in;
                    var n = Allocate.Apply(2L);
                    var __allocationSucceeded0 = true;
                    try
                    {
                        ApplyH.Apply((n, 2L));
                        oracle.Apply(n);
                        MicrosoftQuantumIntrinsicH.Apply(n[1L]);
                        var v = MicrosoftQuantumIntrinsicM.Apply(n[1L]);
                        if (v == global::Microsoft.Quantum.Simulation.Core.Result.Zero)
                        {
                            MicrosoftQuantumIntrinsicMessage.Apply("Is constant!");
                        }
                        else
                        {
                            MicrosoftQuantumIntrinsicMessage.Apply("Is balanced!");
                        }
                        MicrosoftQuantumIntrinsicResetAll.Apply(n);
                    }
                    catch
                    {
                        __allocationSucceeded0 = false;
                        throw;
                    }
                    finally
                    {
                        if (__allocationSucceeded0)
                        {
                        Release.Apply(n);
                        }
                    }

                    return global::Microsoft.Quantum.Simulation.Core.QVoid.Instance;
                }

                ;
            }
        }

        public override void Init()
        {
            Allocate = this.Factory.Get<global::Microsoft.Quantum.Intrinsic.Allocate>(typeof(global::Microsoft.Quantum.Intrinsic.Allocate));
            Release = this.Factory.Get<global::Microsoft.Quantum.Intrinsic.Release>(typeof(global::Microsoft.Quantum.Intrinsic.Release));
            ApplyH = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<(global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>, long), global::Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(global::Deutsch.ApplyH));
            MicrosoftQuantumIntrinsicH = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.IUnitary<global::Microsoft.Quantum.Simulation.Core.Qubit>>(typeof(global::Microsoft.Quantum.Intrinsic.H));
            MicrosoftQuantumIntrinsicM = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.Qubit, global::Microsoft.Quantum.Simulation.Core.Result>>(typeof(global::Microsoft.Quantum.Intrinsic.M));
            MicrosoftQuantumIntrinsicMessage = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<string, global::Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(global::Microsoft.Quantum.Intrinsic.Message));
            MicrosoftQuantumIntrinsicResetAll = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>, global::Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(global::Microsoft.Quantum.Intrinsic.ResetAll));
        }

        public override global::Microsoft.Quantum.Simulation.Core.IApplyData __dataIn(global::Microsoft.Quantum.Simulation.Core.ICallable data) => new global::Microsoft.Quantum.Simulation.Core.QTuple<global::Microsoft.Quantum.Simulation.Core.ICallable>(data);
        public override global::Microsoft.Quantum.Simulation.Core.IApplyData __dataOut(global::Microsoft.Quantum.Simulation.Core.QVoid data) => data;
        public new static global::System.Threading.Tasks.Task<global::Microsoft.Quantum.Simulation.Core.QVoid> Run(global::Microsoft.Quantum.Simulation.Core.IOperationFactory __m__, global::Microsoft.Quantum.Simulation.Core.ICallable oracle)
        {
            return __m__.Run<DeutschAlgorithm, global::Microsoft.Quantum.Simulation.Core.ICallable, global::Microsoft.Quantum.Simulation.Core.QVoid>(oracle);
        }
    }

    [global::Microsoft.Quantum.Simulation.Core.SourceLocation("/Users/sydalio/Desktop/quantum/Deutsch/Deutsch.qs", global::Microsoft.Quantum.Simulation.Core.OperationFunctor.Body, 96, -1)]
    public class DeutschAlg : global::Microsoft.Quantum.Simulation.Core.Operation<global::Microsoft.Quantum.Simulation.Core.QVoid, global::Microsoft.Quantum.Simulation.Core.QVoid>, global::Microsoft.Quantum.Simulation.Core.ICallable, global::Microsoft.Quantum.Simulation.Core.IApplyData {
        public DeutschAlg(global::Microsoft.Quantum.Simulation.Core.IOperationFactory m) : base (m)
        {
        }

        String global::Microsoft.Quantum.Simulation.Core.ICallable.Name => "DeutschAlg";
        String global::Microsoft.Quantum.Simulation.Core.ICallable.FullName => "Deutsch.DeutschAlg";
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<string, global::Microsoft.Quantum.Simulation.Core.QVoid> MicrosoftQuantumIntrinsicMessage
        {
        get;
        set;
        }
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.ICallable, global::Microsoft.Quantum.Simulation.Core.QVoid> DeutschAlgorithm
        {
        get;
        set;
        }
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>, global::Microsoft.Quantum.Simulation.Core.QVoid> PhaseOracle_Xmod2
        {
        get;
        set;
        }
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.ICallable, global::Microsoft.Quantum.Simulation.Core.QVoid> DeutschAlgorithmSimple
        {
        get;
        set;
        }
        protected global::Microsoft.Quantum.Simulation.Core.ICallable<(long, global::Microsoft.Quantum.Simulation.Core.ICallable), global::Microsoft.Quantum.Simulation.Core.QVoid> DeutschJozsaAlgorithm
        {
        get;
        set;
        }
        public override Func<global::Microsoft.Quantum.Simulation.Core.QVoid, global::Microsoft.Quantum.Simulation.Core.QVoid> Body
        {
            get
            {
                return __in => 
                {
                    MicrosoftQuantumIntrinsicMessage.Apply("Deutsch Algorithm");
                    DeutschAlgorithm.Apply(this.PhaseOracle_Xmod2);
                    MicrosoftQuantumIntrinsicMessage.Apply("Deutsch Algorithm Simple");
                    DeutschAlgorithmSimple.Apply(this.PhaseOracle_Xmod2);
                    var n = 5L;
                    MicrosoftQuantumIntrinsicMessage.Apply("Deutsch Jozsa Algorithm");
                    DeutschJozsaAlgorithm.Apply((n, this.PhaseOracle_Xmod2));

                    return global::Microsoft.Quantum.Simulation.Core.QVoid.Instance;
                }

                ;
            }
        }

        public override void Init()
        {
            MicrosoftQuantumIntrinsicMessage = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<string, global::Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(global::Microsoft.Quantum.Intrinsic.Message));
            DeutschAlgorithm = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.ICallable, global::Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(global::Deutsch.DeutschAlgorithm));
            PhaseOracle_Xmod2 = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.IQArray<global::Microsoft.Quantum.Simulation.Core.Qubit>, global::Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(global::Deutsch.PhaseOracle_Xmod2));
            DeutschAlgorithmSimple = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<global::Microsoft.Quantum.Simulation.Core.ICallable, global::Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(global::Deutsch.DeutschAlgorithmSimple));
            DeutschJozsaAlgorithm = this.Factory.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<(long, global::Microsoft.Quantum.Simulation.Core.ICallable), global::Microsoft.Quantum.Simulation.Core.QVoid>>(typeof(global::Deutsch.DeutschJozsaAlgorithm));
        }

        public override global::Microsoft.Quantum.Simulation.Core.IApplyData __dataIn(global::Microsoft.Quantum.Simulation.Core.QVoid data) => data;
        public override global::Microsoft.Quantum.Simulation.Core.IApplyData __dataOut(global::Microsoft.Quantum.Simulation.Core.QVoid data) => data;
        public new static global::System.Threading.Tasks.Task<global::Microsoft.Quantum.Simulation.Core.QVoid> Run(global::Microsoft.Quantum.Simulation.Core.IOperationFactory __m__)
        {
            return __m__.Run<DeutschAlg, global::Microsoft.Quantum.Simulation.Core.QVoid, global::Microsoft.Quantum.Simulation.Core.QVoid>(global::Microsoft.Quantum.Simulation.Core.QVoid.Instance);
        }
    }
}
