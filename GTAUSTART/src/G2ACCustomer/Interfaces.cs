/*
 * Declares COM contracts: an interface that reports whether screen blanking is available and gets
 * or sets the blanked state, plus an enum of join progress phases.
 */
using System;
using System.Runtime.InteropServices;

namespace G2ACCustomer {
    [ComImport]
    [Guid("c271d5dd-6412-4953-a4ca-a6b6a491c70c")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier]
    public interface IScreenBlank {
        [DispId(1)]
        bool IsScreenBlankingAvailable { [DispId(1)] get; }
        [DispId(2)]
        bool isScreenBlanked { [DispId(2)] get; [param: In][DispId(2)] set; }
    }
    [Guid("FBA79E38-439B-4B35-AD49-59A49BF69F39")]
    [TypeIdentifier("369a5545-f8ec-4383-afa7-0a52fdbfc3fa", "G2ACCustomer.JoinPhase")]
    public enum JoinPhase {
        /// <summary>
        /// Numbering starts at 1, so the later phases run 2 through 7 and no member has the value
        /// 0.
        /// </summary>
        PhaseInitializing=1,
        PhaseExtracting,
        PhaseLaunching,
        PhaseJoining,
        PhaseUpgrading,
        PhaseRestarting,
        PhaseFinal
    }
}
