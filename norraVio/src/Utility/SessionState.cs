/*
 * Lists the session phases: no session, scanning, or in progress.
 */
namespace norraVio.Utility
{
    public enum SessionState
    {
        NoSession = 0,
        Scanning = 1,
        SessionInProgress = 2,
    }
}
