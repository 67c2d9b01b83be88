// Stand-in for the COM customer object of a remote-support product (CLSID 211CED34-...), which
// can't be had here. GTAUSTART takes it where COM creation isn't available (Mono).
// It accepts session ids of exactly 9 digits (e.g. 123456789); any other id is refused once the
// join reaches PhaseJoining, with error code 1 and a text naming the id.
// A join advances on a background timer: every 200 ms Value grows by 20 and Phase follows it
// (Initializing, Extracting, Launching, Joining, Final).
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace G2ACCustomer {
    [Guid("211CED34-64C6-45DE-912C-DE189A3CF9D3")]
    public class CustomerStandIn : Customer {
        public const int ErrorSessionNotFound = 1;

        public JoinProgress join(string gsid, string name, string password, bool silent) {
            return new JoinProgressStandIn(gsid);
        }
    }

    public class JoinProgressStandIn : JoinProgress {
        private readonly object sync = new object();
        private readonly string gsid;
        private readonly Timer timer;
        private JoinPhase phase = JoinPhase.PhaseInitializing;
        private int value;
        private bool joining = true;
        private Session session;
        private JoinError error;

        public JoinProgressStandIn(string gsid) {
            this.gsid = gsid;
            timer = new Timer(Advance, null, 200, 200);
        }

        private static bool Accepts(string gsid) {
            if (gsid == null || gsid.Length != 9) return false;
            foreach (char c in gsid)
                if (c < '0' || c > '9') return false;
            return true;
        }

        private void Advance(object state) {
            lock (sync) {
                if (!joining) return;
                value += 20;
                if (value < 40) phase = JoinPhase.PhaseExtracting;
                else if (value < 60) phase = JoinPhase.PhaseLaunching;
                else if (value < 100) phase = JoinPhase.PhaseJoining;
                if (phase == JoinPhase.PhaseJoining && !Accepts(gsid)) {
                    error = new JoinErrorStandIn(CustomerStandIn.ErrorSessionNotFound,
                        "No session with id '" + gsid + "' (ids are 9 digits).");
                    Stop();
                }
                else if (value >= 100) {
                    value = 100;
                    phase = JoinPhase.PhaseFinal;
                    session = new SessionStandIn(gsid);
                    Stop();
                }
            }
        }

        private void Stop() {
            joining = false;
            timer.Dispose();
        }

        public JoinPhase Phase { get { lock (sync) return phase; } }
        public int Value { get { lock (sync) return value; } }
        public bool Joining { get { lock (sync) return joining; } }
        public Session Session { get { lock (sync) return session; } }
        public JoinError Error { get { lock (sync) return error; } }
    }

    public class JoinErrorStandIn : JoinError {
        public JoinErrorStandIn(int code, string text) { Code = code; Text = text; }
        public int Code { get; }
        public string Text { get; }
    }

    public class SessionStandIn : Session, IScreenBlank {
        public SessionStandIn(string gsid) { Id = gsid; }
        public string Id { get; }
        // There is no screen to blank here; the state is kept and reported back.
        public bool IsScreenBlankingAvailable { get { return true; } }
        public bool isScreenBlanked { get; set; }
    }
}
