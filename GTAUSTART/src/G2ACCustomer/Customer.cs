using System;
using System.Runtime.InteropServices;

namespace G2ACCustomer {
    /// <summary>
    /// The customer object's interfaces as the program calls them. The type library's own IIDs are
    /// not held here: these GUIDs are placeholders to be replaced by the type library's.
    /// </summary>
    [ComImport]
    [Guid("5d0f6a1e-3c47-4b8e-9a52-1f6c2e7b9d31")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Customer {
        /// <summary>Starts joining the session and returns at once; the progress reports the rest.</summary>
        JoinProgress join(string gsid, string name, string password, bool silent);
    }

    [ComImport]
    [Guid("8b2e4c70-91d5-4f3a-b6e8-0c7a5d2f1e94")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface JoinProgress {
        JoinPhase Phase { get; }
        int Value { get; }
        bool Joining { get; }
        /// <summary>The joined session, or null while joining and after a failure.</summary>
        Session Session { get; }
        /// <summary>Set when the join failed.</summary>
        JoinError Error { get; }
    }

    [ComImport]
    [Guid("c4a97f12-6e3b-4d08-8f51-2b9e7a6c0d58")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface JoinError {
        int Code { get; }
        string Text { get; }
    }

    /// <summary>A joined session; it also answers to IScreenBlank.</summary>
    [ComImport]
    [Guid("e19b3d6a-0f72-4c85-a3d4-7b6e1f9c2a07")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Session {
    }
}
